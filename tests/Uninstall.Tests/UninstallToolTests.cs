/*
 * Runs UninstallTool.Uninstall against a fake installation: a temp install folder, a desktop
 * shortcut named in uninstall.ini, an uninstall registry entry and a company key. One test checks
 * that all of these are removed and that progress ends at 100. The other checks that nothing
 * happens when the uninstall entry is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Uninstall.Utilites;
using Xunit;

namespace Uninstall.Tests
{
    /// <summary>
    /// Mono's registry stands in for the Windows registry, and stubs/kernel32 for its INI call.
    /// </summary>
    public class UninstallToolTests
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        /// Sets the singleton's Company and SoftwareName, runs Uninstall and returns every
        /// EventProgress value raised, unsubscribing in finally so the shared tool keeps no test
        /// handler.
        /// </summary>
        private static List<double> Uninstall(string company, string softwareName)
        {
            var progress = new List<double>();
            Action<double> handler = p => progress.Add(p);
            var tool = UninstallTool.Instance;
            tool.Company = company;
            tool.SoftwareName = softwareName;
            tool.EventProgress += handler;
            try
            {
                tool.Uninstall();
            }
            finally
            {
                tool.EventProgress -= handler;
            }
            return progress;
        }

        [Fact]
        public void Uninstall_RemovesShortcutRegistryEntriesAndFiles()
        {
            // A fresh GUID-based name keeps runs from colliding with entries left by earlier runs.
            string name = "UninstallTest" + Guid.NewGuid().ToString("N");
            string installPath = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(Path.Combine(installPath, "data"));
            File.WriteAllText(Path.Combine(installPath, "app.dll"), "x");
            File.WriteAllText(Path.Combine(installPath, "data", "settings.json"), "{}");
            // The LNK1 key of the UNINSTALL section names the desktop shortcut that Uninstall is
            // expected to delete.
            File.WriteAllText(Path.Combine(installPath, "uninstall.ini"), "[UNINSTALL]\r\nLNK1=" + name + ".lnk\r\n");
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            string shortcut = Path.Combine(desktop, name + ".lnk");
            File.WriteAllText(shortcut, "lnk");
            using (var entry = Registry.LocalMachine.CreateSubKey(UninstallKey + name))
            {
                // InstallLocation points Uninstall at the folder whose files and subfolders must
                // be removed.
                entry.SetValue("InstallLocation", installPath);
            }
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\TestCompany\" + name).Close();

            var progress = Uninstall("TestCompany", name);

            Assert.False(Directory.Exists(installPath));
            Assert.False(File.Exists(shortcut));
            Assert.Null(Registry.LocalMachine.OpenSubKey(UninstallKey + name));
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TestCompany\" + name));
            // Only the last progress value is checked, so the intermediate steps may change
            // freely.
            Assert.Equal(100, progress[progress.Count - 1]);
        }

        [Fact]
        public void Uninstall_WithoutRegistryEntry_DeletesNothing()
        {
            string name = "UninstallTest" + Guid.NewGuid().ToString("N");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\TestCompany\" + name).Close();
            try
            {
                // With no uninstall entry, no progress is raised and the company key survives, so
                // finally deletes it.
                Assert.Empty(Uninstall("TestCompany", name));
                Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TestCompany\" + name));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\TestCompany\" + name);
            }
        }
    }
}

/*
 * Removes an installed product. Uninstall finds the product's entry under the Uninstall key in
 * HKLM, reads InstallLocation and loads shortcut names from uninstall.ini in that folder. It then
 * deletes shortcuts, registry keys and installed files, in that order. Company and SoftwareName
 * must be set first, because they name the registry keys and the shortcut folders. EventLog
 * receives text lines, and EventProgress receives a percentage that rises to 20 during a timed
 * lead-in, to 99 across file deletion, and ends at 100.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Uninstall.Utilites
{
    class UninstallTool
    {
        /// <summary>
        /// Win32 INI reader; it returns lpDefault when the section or key is missing, so ReadINI
        /// gets an empty string.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string lpAppName,
            string lpKeyName, string lpDefault, StringBuilder lpReturnedString,
            int nSize, string lpFileName);

        private static UninstallTool _instance;
        private static object _lockInit = new object();

        public event Action<string> EventLog;
        public event Action<double> EventProgress;

        private string configPath;
        // The registry view that holds the Uninstall entry; the deletes look in the same view.
        private RegistryView registryView;

        public string InstallPath { get; set; }

        public string Company;
        public string SoftwareName;
        List<string> Lnks;

        /// <summary>
        /// Percent of the progress bar filled by the lead-in before file deletion starts;
        /// DeleteInstallPath spreads the rest up to 99.
        /// </summary>
        double leadInProgress = 20.0;

        private UninstallTool()
        {

        }

        public static UninstallTool Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new UninstallTool();
                        }
                    }
                }
                return _instance;
            }
        }


        /// <summary>
        /// Reads LNK1, LNK2 and onward in order and stops at the first missing or empty key. With
        /// LNK1 and LNK2 set and LNK3 absent, Lnks holds two names; a missing LNK2 would hide every
        /// later key.
        /// </summary>
        private void ReadConfig()
        {
            Lnks = new List<string>();

            for (int i = 1; i > 0; i++)
            {
                string value = ReadINI(string.Format("LNK{0}", i));
                if (string.IsNullOrEmpty(value))
                {
                    break;
                }
                Lnks.Add(value);
            }
        }

        /// <summary>
        /// With no config path or no file this returns empty, so ReadConfig yields an empty list.
        /// Values longer than the 1024-character buffer come back cut short.
        /// </summary>
        private string ReadINI(string key)
        {
            if (!File.Exists(configPath))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(1024);
            GetPrivateProfileString("UNINSTALL", key, "", sb, 1024, configPath);
            return sb.ToString();
        }


        public void Uninstall()
        {
            try
            {
                // Tries the OS's native registry view first, then the other one, since an
                // installer can write the entry under either; the view found is kept for the later
                // deletes. Opening for write needs admin rights. Any failure, including no entry
                // in either view, returns before any progress event or deletion.
                registryView = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
                RegistryKey uninstallKey = RegistryKey.OpenBaseKey(
                        RegistryHive.LocalMachine
                        , registryView).
                    OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", true).
                    OpenSubKey(this.SoftwareName, true);
                if (uninstallKey == null)
                {
                    registryView = Environment.Is64BitOperatingSystem ? RegistryView.Registry32 : RegistryView.Registry64;
                    uninstallKey = RegistryKey.OpenBaseKey(
                        RegistryHive.LocalMachine
                        , registryView).
                    OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", true).
                    OpenSubKey(this.SoftwareName, true);
                }
                this.InstallPath = uninstallKey.GetValue("InstallLocation")?.ToString();
            }
            catch (Exception ex)
            {
                return;
            }

            // Without InstallLocation there is no uninstall.ini to read and no folder to delete.
            configPath = string.IsNullOrEmpty(InstallPath) ? null : Path.Combine(InstallPath, "uninstall.ini");
            ReadConfig();

            // Timed lead-in: 20 steps of 50 ms report 1 through 20 over about one second.
            double p = 0;
            while (p < this.leadInProgress)
            {
                Thread.Sleep(50);
                p++;
                EventProgress?.Invoke(p);
            }

            EventLog?.Invoke("install path: " + InstallPath);
            EventLog?.Invoke("delete lnks");
            DeleteLnk();
            EventLog?.Invoke("delete registry");
            DeleteRegistry();
            EventLog?.Invoke("delete file");
            DeleteInstallPath();
        }

        /// <summary>
        /// The current user's desktop loses only the listed shortcuts. The all-users desktop and
        /// the Start menu programs folder also lose their Company\SoftwareName folder.
        /// </summary>
        private void DeleteLnk()
        {
            DeleteLnk(Environment.SpecialFolder.DesktopDirectory);
            DeleteLnk(Environment.SpecialFolder.CommonDesktopDirectory, true);
            DeleteLnk(Environment.SpecialFolder.CommonPrograms, true);
        }

        private void DeleteLnk(Environment.SpecialFolder specialFolder, bool isDeleteParent = false)
        {
            string folderPath = Environment.GetFolderPath(specialFolder);
            // Deletes each listed shortcut, then the folder, even when no shortcut is listed.
            foreach (string lnk in Lnks)
            {
                this.DeleteFile(Path.Combine(folderPath, lnk));
            }

            // Only the product's own subfolder under Company is removed, and only when both names
            // are set; the Company folder itself stays. Errors are ignored.
            if (!string.IsNullOrEmpty(this.Company) && !string.IsNullOrEmpty(this.SoftwareName))
            {
                if (isDeleteParent)
                {
                    try
                    {
                        string companyLnkPath = Path.Combine(folderPath, this.Company, this.SoftwareName);
                        if (Directory.Exists(companyLnkPath))
                        {
                            Directory.Delete(companyLnkPath, true);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Removes HKLM\SOFTWARE\Company\SoftwareName when Company is set, then the Uninstall
        /// entry, both in the view that Uninstall found. This runs before files are deleted, so a
        /// failed file delete leaves files behind with no Uninstall entry.
        /// </summary>
        private void DeleteRegistry()
        {
            if (!string.IsNullOrEmpty(this.SoftwareName))
            {
                if (!string.IsNullOrEmpty(this.Company))
                {
                    this.DeleteRegistry(@"SOFTWARE\" + this.Company, this.SoftwareName);
                }
                this.DeleteRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", this.SoftwareName);
            }
        }
        private void DeleteRegistry(string name, string key)
        {
            try
            {
                // A missing parent key yields null, and the resulting exception is logged rather
                // than thrown.
                RegistryKey hKeyLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);
                RegistryKey parentKey = hKeyLocalMachine.OpenSubKey(name, true);
                // The name match ignores case. The key is deleted with its subkeys; a failure is
                // silently ignored.
                foreach (var item in parentKey.GetSubKeyNames())
                {
                    if (item.Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            parentKey.DeleteSubKeyTree(key);
                            break;
                        }
                        catch (Exception ex)
                        {
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                this.EventLog?.Invoke(ex.ToString());
            }
        }
        private void DeleteInstallPath()
        {
            if (string.IsNullOrEmpty(InstallPath) || !Directory.Exists(InstallPath))
            {
                return;
            }
            // All files in all subfolders are listed first so that progress can be split evenly.
            string[] files = Directory.GetFiles(InstallPath, "*.*", SearchOption.AllDirectories);

            double p = leadInProgress;
            // Each file adds (99 - 20) / count percent. With 79 files each step is 1, so progress
            // goes 21, 22 and on to 99, then 100. With zero files the division gives infinity, but
            // the loop never runs.
            double step = (99 - leadInProgress) / files.Length;
            foreach (var file in files)
            {
                // A file that cannot be deleted is retried once after killing running processes
                // that share its name, which covers an executable that is still running.
                if (!DeleteFile(file))
                {
                    if (KillProcess(file))
                    {
                        DeleteFile(file);
                    }
                }

                p += step;
                EventProgress?.Invoke(p);
            }
            EventProgress?.Invoke(100);
            // Short random pause after reaching 100, before the folder itself is removed.
            // Directory.Delete removes subfolders and anything left, and a failure is only logged.
            Thread.Sleep(new Random().Next(100, 300));

            try
            {
                Directory.Delete(InstallPath, true);
            }
            catch (Exception ex)
            {
                EventLog?.Invoke(ex.Message);
            }
        }

        /// <summary>
        /// Only names ending in lowercase .exe are considered, and every process with that file's
        /// base name is killed, whatever its path. Returns true only if at least one kill succeeded
        /// and none threw. The first failure logs, sets false and stops the loop.
        /// </summary>
        private bool KillProcess(string file)
        {
            bool isKill = false;
            if (file.EndsWith(".exe"))
            {
                var ps = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(file));
                List<int> pIDs = new List<int>();
                foreach (var p in ps)
                {
                    // Skips a process ID already killed in this call.
                    if (pIDs.FirstOrDefault(a => a == p.Id) == default(int))
                    {
                        try
                        {
                            p.Kill();
                            pIDs.Add(p.Id);
                            isKill = true;
                        }
                        catch (Exception ex)
                        {
                            EventLog?.Invoke(ex.Message);
                            isKill = false;
                            break;
                        }
                    }
                }
            }
            return isKill;
        }


        /// <summary>
        /// Logs before trying, so the message appears even on failure. A file that does not exist
        /// counts as deleted, and the result is false only when File.Delete throws.
        /// </summary>
        private bool DeleteFile(string file)
        {
            EventLog?.Invoke("Deleted: " + file);
            bool isDeleted = false;
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                isDeleted = true;
            }
            catch (Exception ex)
            {
            }
            return isDeleted;
        }
    }
}

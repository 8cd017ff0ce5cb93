using System.Configuration;
using System.Reflection;
using System.Windows;
using Uninstall.Utilites;
using Uninstall.Utilites.Tracing;

namespace Uninstall
{
    /// <summary>
    /// Picks the UI language, sets the tracing parameters and the product to remove, then shows
    /// the main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            LanguageTool.Instance.LoadResource();
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            TracingService.Instance.SetParameters(version, version, TracingService._appSource);
            UninstallTool.Instance.SoftwareName = ConfigurationManager.AppSettings["SoftwareName"];
            UninstallTool.Instance.Company = ConfigurationManager.AppSettings["Company"];
            new MainWindow { DataContext = CacheTool.GetMainWindowViewModel() }.Show();
        }
    }
}

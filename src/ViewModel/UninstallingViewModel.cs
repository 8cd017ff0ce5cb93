/*
 * Drives the progress screen: construction subscribes to the uninstaller's progress event and
 * starts the uninstall on a pool thread, copying each reported value into ProgressValue. When the
 * uninstall returns or throws, it logs a finished event and switches the main window to the
 * finished screen on the UI thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Uninstall.ViewModel
{
    public class UninstallingViewModel : ViewModelBase
    {
        private double progressValue;
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                OnPropertyChanged("ProgressValue");
            }
        }
        public UninstallingViewModel()
        {
            Utilites.UninstallTool.Instance.EventProgress += Instance_EvntProgress;
            // The returned task is not awaited, so the constructor returns at once and the view
            // appears while the work runs.
            Uninstall();
        }

        /// <summary>
        /// Runs on whichever thread raises the event and stores the value as given.
        /// </summary>
        private void Instance_EvntProgress(double obj)
        {
            ProgressValue = obj;
        }

        private async Task Uninstall()
        {
            await Task.Run(async () =>
            {
                await Task.Delay(200); //加一点延迟 防止卸载过快 动画不顺畅现象

                try
                {
                    Utilites.UninstallTool.Instance.Uninstall();
                }
                catch (Exception e)
                {
                    // Failures are appended to uninstalllog.txt relative to the working directory,
                    // when it can be written. The finished screen is still shown afterwards.
                    try
                    {
                        System.IO.File.AppendAllText("uninstalllog.txt", e.ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
                Utilites.Tracing.TracingService.Tracing(Utilites.Tracing.Enum.EventCategory.Uninstall_SW, Utilites.Tracing.Enum.EventAction.US_Uninstall_Finished, $"");

                // Invoke is needed because this code runs on a pool thread, and WPF views must be
                // created on the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var view = new View.UninstallFinishedView() { DataContext = new UninstallFinishedViewModel() };
                    Utilites.CacheTool.GetMainWindowViewModel().SwitchView(view);
                });
            });


        }
    }
}

/*
 * Backs the first survey screen with two commands. Keeping the program logs a click and closes the
 * application. Uninstalling anyway logs a click and swaps the main window's content to the
 * module-selection question.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows;
using Uninstall.View.Question;
using Uninstall.ViewModel.Question;

namespace Uninstall.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        public ICommand CommandUninstall { get; set; }
        public ICommand CommandKeep { get; set; }

        public MainViewModel()
        {
            CommandUninstall = new RelayCommand(OnUninstall);
            CommandKeep = new RelayCommand(OnKeep);
        }

        private void OnKeep(object obj)
        {
            Utilites.Tracing.TracingService.Tracing(Utilites.Tracing.Enum.EventCategory.Uninstall_Survey, Utilites.Tracing.Enum.EventAction.US_Show_Click, $"Click:Keep;");
            // The shutdown runs after a 300 ms pause on a pool thread and is sent back through the
            // UI dispatcher, because Shutdown must be called on the application's thread.
            Task.Run(async () =>
            {
                await Task.Delay(300);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Application.Current.Shutdown();
                });
            });
        }

        private void OnUninstall(object obj)
        {
            Utilites.Tracing.TracingService.Tracing(Utilites.Tracing.Enum.EventCategory.Uninstall_Survey, Utilites.Tracing.Enum.EventAction.US_Show_Click, $"Click:Unstall Anyway;");
            var view = new SelectedModuleView() { DataContext = new SelectedModuleViewModel() };
            // Sets a shared static label naming question 1 before the view switch.
            Utilites.Tracing.GA4Service.closelabel = $"Question:1;";
            Utilites.CacheTool.GetMainWindowViewModel().SwitchView(view);
        }
    }
}

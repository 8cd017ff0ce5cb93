/*
 * Backs the finished screen's email form: Submit checks the entered address and shows a localized
 * message in an error or highlight brush. On success it closes the application after a short
 * delay.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Uninstall.ViewModel
{
    public class UninstallFinishedViewModel : ViewModelBase
    {
        /// <summary>
        /// Null until Email is set; Submit treats null as invalid.
        /// </summary>
        private string email;
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        public ICommand CommandSubmit { get; set; }
        /// <summary>
        /// OnSubmit always sets the message text and the brush together, so the colour matches the
        /// outcome.
        /// </summary>
        private string errorText;
        public string ErrorText
        {
            get
            {
                return errorText;
            }
            set
            {
                errorText = value;
                OnPropertyChanged("ErrorText");
            }
        }

        private Brush errorForeground;
        public Brush ErrorForeground
        {
            get
            {
                return errorForeground;
            }
            set
            {
                errorForeground = value;
                OnPropertyChanged("ErrorForeground");
            }
        }


        public UninstallFinishedViewModel()
        {
            CommandSubmit = new RelayCommand(OnSubmit);
        }

        private void OnSubmit(object obj)
        {
            Utilites.Tracing.TracingService.Tracing(Utilites.Tracing.Enum.EventCategory.Uninstall_Recommend, Utilites.Tracing.Enum.EventAction.UR_Click, $"Click:Submit;");

            // The only check is that the text contains "@": null or "abc" fails and keeps the
            // window open, while "a@" passes.
            if (email?.Contains("@") != true)
            {
                ErrorText = GetResourceString("Uninstall_Completed_Uninstalled_Error");
                ErrorForeground = GetResourceBrush("Brush_Foreground_Error");
                return;
            }
            else
            {
                ErrorText = GetResourceString("Uninstall_Completed_Uninstalled_Successed");
                ErrorForeground = GetResourceBrush("Brush_Foreground_HighLight1");
                // The success text stays visible for 500 ms, and then Shutdown is sent to the UI
                // thread because it must run there.
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown();
                    });
                });
            }
        }
    }
}

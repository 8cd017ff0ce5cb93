using System.ComponentModel;
using System.Windows;
using Uninstall.Utilites.Tracing;
using Uninstall.Utilites.Tracing.Enum;

namespace Uninstall
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close event is labelled with the page on screen.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Close, GA4Service.closelabel);
        }
    }
}

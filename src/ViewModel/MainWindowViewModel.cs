/*
 * Holds the view shown in the main window's content area and raises a change notification whenever
 * it is replaced; construction logs a launch event and shows the main view first.
 */
using System;
using Uninstall.View;

namespace Uninstall.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        private Object _contentControl;
        public Object ContentControl
        {
            get
            {
                return _contentControl;
            }
            set
            {
                _contentControl = value;
                OnPropertyChanged("ContentControl");
            }
        }

        public MainWindowViewModel()
        {
            Utilites.Tracing.TracingService.Tracing(Utilites.Tracing.Enum.EventCategory.Uninstall_SW, Utilites.Tracing.Enum.EventAction.US_Launch_App, $"");

            var view = new MainView() { DataContext = new MainViewModel() };
            SwitchView(view);
        }

        /// <summary>
        /// Other view models reach this through CacheTool to move between screens.
        /// </summary>
        public void SwitchView(object view)
        {
            ContentControl = view;
        }
    }
}

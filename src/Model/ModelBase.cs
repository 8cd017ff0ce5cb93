using System;
using System.ComponentModel;

namespace Uninstall.Model
{
    /// <summary>
    /// Change notification and the checked state shared by list items and view models.
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised with the item each time IsChecked becomes true.
        /// </summary>
        public event Action<ModelBase> EvetItemChecked;

        private bool isChecked;
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                OnPropertyChanged("IsChecked");
                if (value)
                {
                    EvetItemChecked?.Invoke(this);
                }
            }
        }

        private bool isLastItem;
        public bool IsLastItem
        {
            get
            {
                return isLastItem;
            }
            set
            {
                isLastItem = value;
                OnPropertyChanged("IsLastItem");
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

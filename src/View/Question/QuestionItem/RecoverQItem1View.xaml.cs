/*
 * Turns the checked radio button in panel SP into one of four fixed labels, picked by the button's
 * position, and returns the latest label from OnSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Uninstall.View.Question.QuestionItem
{
    /// <summary>
    /// RecoverQItem1View.xaml 的交互逻辑
    /// </summary>
    public partial class RecoverQItem1View : UserControl
    {
        private List<string> _dic = new List<string>();
        /// <summary>
        /// Stays null until a button at position 0 to 3 is checked, so OnSelected can return null.
        /// </summary>
        private string _lastValue;
        public RecoverQItem1View()
        {
            InitializeComponent();
        }

        public string OnSelected()
        {
            return _lastValue;
        }
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                // Reordering SP's children in the markup changes which label each button gives;
                // any other index, including -1 when rb is not in SP, keeps the previous value.
                switch (SP.Children.IndexOf(rb))
                {
                    case 0:
                        _lastValue = "WhatsApp";
                        break;
                    case 1:
                        _lastValue = "Quick";
                        break;
                    case 2:
                        _lastValue = "Deep";
                        break;
                    case 3:
                        _lastValue = "SDCard";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}

/*
 * Tracks which check boxes in panel WP are checked as 1-based positions, and OnSelected joins them
 * in ascending order into one digit string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Uninstall.View.Question.QuestionItem
{
    /// <summary>
    /// RecoverQItem2View.xaml 的交互逻辑
    /// </summary>
    public partial class RecoverQItem2View : UserControl
    {
        /// <summary>
        /// Holds the 1-based positions of checked boxes in the order they were checked; they are
        /// sorted only when read.
        /// </summary>
        private List<int> _checkedNumbers = new List<int>();
        public RecoverQItem2View()
        {
            InitializeComponent();
        }

        public string OnSelected()
        {
            StringBuilder sb = new StringBuilder();
            if (_checkedNumbers.Count > 0)
            {

                // Numbers are appended with no separator: checking the third box and then the
                // first gives [3, 1], which sorts to 1, 3 and returns "13". With nothing checked
                // the result is "".
                foreach (int i in _checkedNumbers.OrderBy(p => p).ToList())
                { 
                    sb.Append(i);
                }
            }
            return sb.ToString();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                var index = WP.Children.IndexOf(checkBox);
                _checkedNumbers.Add(index + 1);
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                var index = WP.Children.IndexOf(checkBox);
                // Uses the same position rule as CheckBox_Checked, so the entry removed is the one
                // that was added for this box.
                _checkedNumbers.Remove(index + 1);
            }
        }
    }
}

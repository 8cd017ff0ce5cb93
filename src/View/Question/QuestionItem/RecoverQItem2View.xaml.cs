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
        private List<int> _dic = new List<int>();
        public RecoverQItem2View()
        {
            InitializeComponent();
        }

        public string OnSelected()
        {
            StringBuilder sb = new StringBuilder();
            if (_dic.Count > 0)
            {

                // The one-based numbers are sorted and joined with no separator. For example, if
                // boxes 3 and 1 are checked, this returns "13". If nothing is checked, it returns
                // an empty string.
                foreach (int i in _dic.OrderBy(p => p).ToList())
                { 
                    sb.Append(i);
                }
            }
            return sb.ToString();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var rb = sender as CheckBox;
            if (rb != null)
            {
                var index = WP.Children.IndexOf(rb);
                // Stored one-based, so the first check box records 1.
                _dic.Add(index + 1);
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var rb = sender as CheckBox;
            if (rb != null)
            {
                var index = WP.Children.IndexOf(rb);
                _dic.Remove(index + 1);
            }
        }
    }
}

/*
 * Code-behind for a survey answer view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Uninstall.View.Question.CommonQuestionItem
{
    public partial class ComQuestionItem2View : UserControl
    {
        public ComQuestionItem2View()
        {
            InitializeComponent();
        }
    }
}

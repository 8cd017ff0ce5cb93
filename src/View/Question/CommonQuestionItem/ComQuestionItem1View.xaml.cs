/*
 * Code-behind for a survey answer view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Uninstall.View.Question.CommonQuestionItem
{
    public partial class ComQuestionItem1View : UserControl
    {
        public ComQuestionItem1View()
        {
            InitializeComponent();
        }
    }
}

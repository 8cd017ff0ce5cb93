/*
 * Code-behind for a survey answer view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Uninstall.View.Question.QuestionItem
{
    public partial class QuestionItem3View : UserControl
    {
        public QuestionItem3View()
        {
            InitializeComponent();
        }
    }
}

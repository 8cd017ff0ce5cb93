using System.Windows.Controls;

namespace Uninstall.View.Question.QuestionItem
{
    /// <summary>
    /// The data categories to extract, the same check boxes as RecoverQItem2View.
    /// </summary>
    public partial class ExtractQItem1View : UserControl
    {
        public ExtractQItem1View()
        {
            InitializeComponent();
        }

        public string OnSelected()
        {
            return Categories.OnSelected();
        }
    }
}

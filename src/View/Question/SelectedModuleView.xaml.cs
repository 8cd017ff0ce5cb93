/*
 * Code-behind that only loads this view's XAML layout and holds no logic.
 */
using System.Windows.Controls;

namespace Uninstall.View.Question
{
    public partial class SelectedModuleView : UserControl
    {
        public SelectedModuleView()
        {
            InitializeComponent();
        }
    }
}

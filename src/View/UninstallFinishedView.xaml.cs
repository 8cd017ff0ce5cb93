/*
 * Code-behind that only loads this view's XAML layout and holds no logic.
 */
using System.Windows.Controls;

namespace Uninstall.View
{
    public partial class UninstallFinishedView : UserControl
    {
        public UninstallFinishedView()
        {
            InitializeComponent();
        }
    }
}

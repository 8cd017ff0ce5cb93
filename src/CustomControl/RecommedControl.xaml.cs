/*
 * Handles clicks on the recommendation panel's links: each handler records a tracing event under
 * the Uninstall_Recommend category, then opens a URL that it looks up by resource key through
 * LanguageTool.
 */
using System.Windows;
using System.Windows.Controls;
using Uninstall.Utilites;
using Uninstall.Utilites.Tracing;
using Uninstall.Utilites.Tracing.Enum;

namespace Uninstall.CustomControl
{
	public partial class RecommedControl : UserControl
	{
		public RecommedControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The "More" link is logged with the general UR_Click action, which keeps it apart from
		/// the per-product clicks.
		/// </summary>
		private void Click_More(object sender, RoutedEventArgs e)
		{
			TracingService.Tracing(EventCategory.Uninstall_Recommend, EventAction.UR_Click,
				"Click:More;");
			URLTool.OpenUrl(LanguageTool.GetResourceString("Uninstall_Completed_Product_More_URL"));
		}

		/// <summary>
		/// All four product handlers share the UR_Click_Product action and differ only in the
		/// "Product:XX;" label and the resource key; a new product needs both.
		/// </summary>
		private void Click_PRA(object sender, RoutedEventArgs e)
		{
			TracingService.Tracing(EventCategory.Uninstall_Recommend, EventAction.UR_Click_Product,
				"Product:PRA;");
			URLTool.OpenUrl(LanguageTool.GetResourceString("Uninstall_ComPleted_Product_PRA_URL"));
		}

		private void Click_PT(object sender, RoutedEventArgs e)
		{
			TracingService.Tracing(EventCategory.Uninstall_Recommend, EventAction.UR_Click_Product,
				"Product:PT;");
			URLTool.OpenUrl(LanguageTool.GetResourceString("Uninstall_ComPleted_Product_PT_URL"));
		}

		private void Click_ATI(object sender, RoutedEventArgs e)
		{
			TracingService.Tracing(EventCategory.Uninstall_Recommend, EventAction.UR_Click_Product,
				"Product:ATI;");
			URLTool.OpenUrl(LanguageTool.GetResourceString("Uninstall_ComPleted_Product_ATI_URL"));
		}

		private void Click_AU(object sender, RoutedEventArgs e)
		{
			TracingService.Tracing(EventCategory.Uninstall_Recommend, EventAction.UR_Click_Product,
				"Product:AU;");
			// The event is recorded before the URL is opened.
			URLTool.OpenUrl(LanguageTool.GetResourceString("Uninstall_ComPleted_Product_AU_URL"));
		}
	}
}

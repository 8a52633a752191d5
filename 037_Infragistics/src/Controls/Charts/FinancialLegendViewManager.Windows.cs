/*
 * Gives the financial legend view its view manager by passing the owner view straight to the
 * shared legend view-manager base constructor.
 */
namespace Infragistics.Controls.Charts
{
	internal class FinancialLegendViewManager : Infragistics.Controls.Charts.LegendBaseViewManager
	{
		public FinancialLegendViewManager(Infragistics.Controls.Charts.FinancialLegendView owner) : 
				base(owner)
		{
		}
	}
}

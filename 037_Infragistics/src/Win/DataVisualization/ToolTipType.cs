/*
 * Declares tooltip kinds; Default is value 0, so an unset field selects it.
 */
namespace Infragistics.Win.DataVisualization
{
	public enum ToolTipType
    {
        Default, Item, Category, None
    }

}

// Stands in for the suite's filter condition, as InOperatorCache reads it (the filtered column).
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A condition that filters the rows of a band on the values of one column.
	/// </summary>
	public class FilterCondition
	{
		private UltraGridColumn column;

		public FilterCondition(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// The column whose cell values the condition tests.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}
	}
}

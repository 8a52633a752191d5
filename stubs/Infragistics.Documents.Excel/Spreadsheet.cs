// Plain stand-in for the suite's spreadsheet control (Infragistics.Controls.Grids.Spreadsheet) as
// the chart adapter calls it: its resolved view creates the element that shows a chart's title.
using System.Windows.Forms;
using Infragistics.Documents.Excel.Charts;

namespace Infragistics.Controls.Grids
{
	public class Spreadsheet : Control
	{
		private SpreadsheetView _view;

		/// <summary>
		/// The view the spreadsheet shows its worksheet through.
		/// </summary>
		public SpreadsheetView ViewResolved
		{
			get
			{
				if (this._view == null)
				{
					this._view = new SpreadsheetView();
				}
				return this._view;
			}
		}
	}

	public class SpreadsheetView
	{
		/// <summary>
		/// A label with the title's text (the existing one is reused), or null for no title.
		/// </summary>
		public object CreateChartTitleElement(ChartTitle title, object existingElement)
		{
			if (title == null)
			{
				return null;
			}
			Label label = existingElement as Label ?? new Label { AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
			label.Text = title.Text;
			return label;
		}
	}
}

// Stands in for the suite grid's event arguments that the chart and gauge designers (040, 042) handle.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The row an event is about.</summary>
	public class RowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;

		public RowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);

	/// <summary>The layout the grid has just built for its data source.</summary>
	public class InitializeLayoutEventArgs : EventArgs
	{
		private readonly UltraGridLayout layout;

		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
	}

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
}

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

	/// <summary>The cell an event is about.</summary>
	public class CellEventArgs : EventArgs
	{
		private readonly UltraGridCell cell;

		public CellEventArgs(UltraGridCell cell)
		{
			this.cell = cell;
		}

		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	/// <summary>The rows about to be deleted; Cancel keeps them.</summary>
	public class BeforeRowsDeletedEventArgs : System.ComponentModel.CancelEventArgs
	{
		private readonly UltraGridRow[] rows;

		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg)
		{
			this.rows = rows;
			this.DisplayPromptMsg = displayPromptMsg;
		}

		public UltraGridRow[] Rows
		{
			get { return this.rows; }
		}

		/// <summary>Whether the grid asks the user to confirm the deletion.</summary>
		public bool DisplayPromptMsg { get; set; }
	}

	public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
}

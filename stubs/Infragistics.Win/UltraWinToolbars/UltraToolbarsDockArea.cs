// Stand-in for the suite's toolbar dock area (Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea): a
// ToolStripPanel docked on one side of the form that shows the manager's toolbars for that side.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : ToolStripPanel
	{
		private DockedPosition dockedPosition = DockedPosition.Top;
		private UltraToolbarsManager toolbarsManager;

		public UltraToolbarsDockArea()
		{
			this.Dock = DockStyle.Top;
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>Whether the application's style library styles the dock area.</summary>
		public bool UseAppStyling { get; set; } = true;

		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				switch (value)
				{
					case DockedPosition.Bottom: this.Dock = DockStyle.Bottom; break;
					case DockedPosition.Left: this.Dock = DockStyle.Left; break;
					case DockedPosition.Right: this.Dock = DockStyle.Right; break;
					default: this.Dock = DockStyle.Top; break;
				}
				if (this.toolbarsManager != null)
					this.toolbarsManager.RebuildToolbars();
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				if (this.toolbarsManager != null)
					this.toolbarsManager.UnregisterDockArea(this);
				this.ClearToolbars();
				this.toolbarsManager = value;
				if (value != null)
					value.RegisterDockArea(this);
			}
		}

		internal void ClearToolbars()
		{
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				Control strip = this.Controls[i];
				this.Controls.RemoveAt(i);
				strip.Dispose();
			}
		}

		internal void AddToolbar(ToolStrip strip)
		{
			if (this.Orientation == Orientation.Vertical)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.Join(strip, this.Rows.Length);
		}
	}
}

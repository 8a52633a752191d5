// Stand-in for the suite's toolbar (Infragistics.Win.UltraWinToolbars.UltraToolbar) and the collection of
// toolbars: a row of tools that the manager shows as a ToolStrip.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbar
	{
		private readonly ToolsCollection nonInheritedTools = new ToolsCollection();
		private string text;

		public UltraToolbar(string key)
		{
			this.Key = key;
			this.Visible = true;
		}

		public string Key { get; private set; }

		/// <summary>The toolbar's caption (its key when none is set).</summary>
		public string Text
		{
			get { return this.text ?? this.Key; }
			set { this.text = value; }
		}

		public DockedPosition DockedPosition { get; set; }

		public int DockedColumn { get; set; }

		public int DockedRow { get; set; }

		public bool Visible { get; set; }

		/// <summary>The tools on this toolbar.</summary>
		public ToolsCollection NonInheritedTools
		{
			get { return this.nonInheritedTools; }
		}

		internal ToolStrip CreateToolStrip(UltraToolbarsManager manager)
		{
			ToolStrip strip = new ToolStrip();
			strip.Text = this.Text;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			foreach (ToolBase tool in this.nonInheritedTools)
			{
				ToolStripItem item = tool.CreateItem(manager);
				if (item != null)
					strip.Items.Add(item);
			}
			return strip;
		}
	}

	public class ToolbarsCollection : Collection<UltraToolbar>
	{
		private readonly UltraToolbarsManager owner;

		internal ToolbarsCollection(UltraToolbarsManager owner)
		{
			this.owner = owner;
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
				this.Items.Add(toolbar);
			this.owner.RebuildToolbars();
		}
	}
}

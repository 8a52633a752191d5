// Stand-in for the suite's toolbar (Infragistics.Win.UltraWinToolbars.UltraToolbar) and the collection of
// toolbars: a row of tools that the manager shows as a ToolStrip.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbar
	{
		private readonly ToolsCollection nonInheritedTools = new ToolsCollection();
		private readonly ToolbarsManagerSettings settings = new ToolbarsManagerSettings();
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

		/// <summary>True: the toolbar is the form's menu bar.</summary>
		public bool IsMainMenuBar { get; set; }

		/// <summary>The toolbar's own settings; those left Default take the manager's ToolbarSettings.</summary>
		public ToolbarsManagerSettings Settings
		{
			get { return this.settings; }
		}

		/// <summary>The tools on this toolbar.</summary>
		public ToolsCollection NonInheritedTools
		{
			get { return this.nonInheritedTools; }
		}

		internal ToolStrip CreateToolStrip(UltraToolbarsManager manager)
		{
			ToolbarsManagerSettings shared = manager.ToolbarSettings;
			ToolStrip strip = this.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
			strip.Text = this.Text;
			GrabHandleStyle grab = this.settings.GrabHandleStyle != GrabHandleStyle.Default ? this.settings.GrabHandleStyle : shared.GrabHandleStyle;
			strip.GripStyle = grab == GrabHandleStyle.Standard && !manager.LockToolbars && !this.IsMainMenuBar
				? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
			strip.Stretch = ToolbarsManagerSettings.Resolve(this.settings.FillEntireRow, shared.FillEntireRow) == DefaultableBoolean.True;
			strip.ShowItemToolTips = ToolbarsManagerSettings.Resolve(this.settings.ShowToolTips, shared.ShowToolTips) != DefaultableBoolean.False;
			strip.ImageScalingSize = manager.ImageSizeSmall;
			if (manager.UseOsThemes == DefaultableBoolean.True)
				strip.RenderMode = ToolStripRenderMode.System;
			ToolDisplayStyle displayStyle = this.settings.ToolDisplayStyle != ToolDisplayStyle.Default ? this.settings.ToolDisplayStyle : shared.ToolDisplayStyle;
			TextPlacement captionPlacement = this.settings.CaptionPlacement != TextPlacement.Default ? this.settings.CaptionPlacement : shared.CaptionPlacement;
			foreach (ToolBase tool in this.nonInheritedTools)
			{
				ToolStripItem item = tool.CreateItem(manager);
				if (item == null)
					continue;
				if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0)
					strip.Items.Add(new ToolStripSeparator());
				if (manager.GetRootTool(tool).SharedProps.DisplayStyle == ToolDisplayStyle.Default && displayStyle == ToolDisplayStyle.ImageAndText)
					item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				if (captionPlacement == TextPlacement.ImageAbove)
					item.TextImageRelation = TextImageRelation.ImageAboveText;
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

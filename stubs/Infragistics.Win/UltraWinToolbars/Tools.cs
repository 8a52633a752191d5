// Stand-in for the suite's toolbar tools (Infragistics.Win.UltraWinToolbars.ToolBase, ButtonTool,
// ControlContainerTool, their shared properties and the tool collections).
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract class ToolBase
	{
		private readonly SharedProps sharedProps = new SharedProps();

		protected ToolBase(string key)
		{
			this.Key = key;
		}

		public string Key { get; private set; }

		/// <summary>The caption, image and display style the tool shows wherever it appears.</summary>
		public SharedProps SharedProps
		{
			get { return this.sharedProps; }
		}

		/// <summary>The same shared properties (designers and resources use this name).</summary>
		public SharedProps SharedPropsInternal
		{
			get { return this.sharedProps; }
		}

		/// <summary>The names of the properties that resources were applied to (kept for the designer).</summary>
		public string ForceApplyResources { get; set; }

		/// <summary>The item that shows the tool on a toolbar, or null when the tool shows nothing there.</summary>
		internal abstract ToolStripItem CreateItem(UltraToolbarsManager manager);
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			SharedProps props = manager.GetRootTool(this).SharedProps;
			ToolStripButton button = new ToolStripButton();
			button.Text = props.Caption ?? this.Key;
			button.ToolTipText = props.ToolTipText;
			button.Enabled = props.Enabled;
			button.Visible = props.Visible;
			Appearance appearance = props.AppearancesSmall.Appearance;
			button.Image = appearance != null ? appearance.ImageValue : null;
			if (appearance != null && !appearance.ForeColor.IsEmpty)
				button.ForeColor = appearance.ForeColor;
			switch (props.DisplayStyle)
			{
				case ToolDisplayStyle.ImageAndText:
					button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
					break;
				case ToolDisplayStyle.TextOnlyAlways:
					button.DisplayStyle = ToolStripItemDisplayStyle.Text;
					break;
				default:
					button.DisplayStyle = button.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
					break;
			}
			button.Click += (s, e) => manager.OnToolClick(new ToolClickEventArgs(this));
			return button;
		}
	}

	/// <summary>A tool that shows a control on a toolbar.</summary>
	public class ControlContainerTool : ToolBase
	{
		public ControlContainerTool(string key) : base(key)
		{
		}

		public Control Control { get; set; }

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			ControlContainerTool root = manager.GetRootTool(this) as ControlContainerTool;
			Control control = root != null && root.Control != null ? root.Control : this.Control;
			return control == null ? null : new ToolStripControlHost(control);
		}
	}

	/// <summary>The properties a tool shares with its copies on toolbars.</summary>
	public class SharedProps
	{
		private readonly AppearancesSmall appearancesSmall = new AppearancesSmall();

		public SharedProps()
		{
			this.Enabled = true;
			this.Visible = true;
		}

		public string Caption { get; set; }

		public string ToolTipText { get; set; }

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public ToolDisplayStyle DisplayStyle { get; set; }

		public AppearancesSmall AppearancesSmall
		{
			get { return this.appearancesSmall; }
		}
	}

	/// <summary>The appearance of a tool shown with small images.</summary>
	public class AppearancesSmall
	{
		public Appearance Appearance { get; set; }
	}

	/// <summary>The tools of a toolbar.</summary>
	public class ToolsCollection : Collection<ToolBase>
	{
		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
				this.Add(tool);
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase tool in this)
				if (tool.Key == key)
					return tool;
			return null;
		}
	}

	/// <summary>The manager's shared tools.</summary>
	public class RootToolsCollection : ToolsCollection
	{
		private readonly UltraToolbarsManager owner;

		internal RootToolsCollection(UltraToolbarsManager owner)
		{
			this.owner = owner;
		}

		public new void AddRange(ToolBase[] tools)
		{
			base.AddRange(tools);
			this.owner.RebuildToolbars();
		}
	}
}

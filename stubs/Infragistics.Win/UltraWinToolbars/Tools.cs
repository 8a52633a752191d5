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

		/// <summary>The item that shows the tool in a menu: a menu item with the shared caption whose click raises ToolClick.</summary>
		internal virtual ToolStripItem CreateMenuItem(UltraToolbarsManager manager)
		{
			SharedProps props = manager.GetRootTool(this).SharedProps;
			ToolStripMenuItem item = new ToolStripMenuItem(props.Caption ?? this.Key);
			item.Enabled = props.Enabled;
			item.Visible = props.Visible;
			Appearance appearance = props.AppearancesSmall.Appearance;
			item.Image = appearance != null ? appearance.ImageValue : null;
			item.Click += (s, e) => manager.OnToolClick(new ToolClickEventArgs(this));
			return item;
		}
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

	/// <summary>A tool that shows its tools as a menu: on a toolbar as a drop-down, or as a context menu (ShowPopup).</summary>
	public class PopupMenuTool : ToolBase
	{
		private readonly PopupMenuToolsCollection tools;
		internal UltraToolbarsManager Manager;

		public PopupMenuTool(string key) : base(key)
		{
			this.tools = new PopupMenuToolsCollection(this);
		}

		/// <summary>The tools of the menu.</summary>
		public PopupMenuToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>Shows the menu at the mouse position; a click on one of its tools raises the manager's ToolClick.</summary>
		public void ShowPopup()
		{
			this.ShowPopup(Control.MousePosition);
		}

		internal void ShowPopup(Point screenLocation)
		{
			if (this.Manager == null)
				return;
			ContextMenuStrip menu = this.CreateContextMenu(this.Manager);
			menu.Closed += (s, e) => menu.BeginInvoke(new System.Action(menu.Dispose));
			menu.Show(screenLocation);
		}

		internal ContextMenuStrip CreateContextMenu(UltraToolbarsManager manager)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (ToolBase tool in this.tools)
			{
				ToolStripItem item = tool.CreateMenuItem(manager);
				if (item != null)
					menu.Items.Add(item);
			}
			return menu;
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			ToolStripDropDownButton button = new ToolStripDropDownButton(manager.GetRootTool(this).SharedProps.Caption ?? this.Key);
			button.DropDown = this.CreateContextMenu(manager);
			return button;
		}
	}

	/// <summary>The tools of a popup menu; tools added by key are the manager's root tools.</summary>
	public class PopupMenuToolsCollection : ToolsCollection
	{
		private readonly PopupMenuTool owner;

		internal PopupMenuToolsCollection(PopupMenuTool owner)
		{
			this.owner = owner;
		}

		/// <summary>Adds the manager's root tools with the keys (the menu must be among the manager's tools).</summary>
		public void AddToolRange(string[] keys)
		{
			UltraToolbarsManager manager = this.owner.Manager;
			if (manager == null)
				throw new System.InvalidOperationException("The popup menu tool is not in a toolbars manager's tools.");
			foreach (string key in keys)
			{
				ToolBase tool = manager.Tools[key];
				if (tool == null)
					throw new System.ArgumentException("No tool has the key " + key + ".", "keys");
				this.Add(tool);
			}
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

		/// <summary>The tool with the key, or null.</summary>
		public ToolBase this[string key]
		{
			get { return this.Find(key); }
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

		protected override void InsertItem(int index, ToolBase item)
		{
			base.InsertItem(index, item);
			PopupMenuTool menu = item as PopupMenuTool;
			if (menu != null)
				menu.Manager = this.owner;
		}
	}
}

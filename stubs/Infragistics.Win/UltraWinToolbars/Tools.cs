// Stand-in for the suite's toolbar tools (Infragistics.Win.UltraWinToolbars.ToolBase, ButtonTool,
// StateButtonTool, ComboBoxTool, ControlContainerTool, their shared and instance properties and the tool
// collections).
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract class ToolBase
	{
		private readonly SharedProps sharedProps = new SharedProps();
		private readonly InstanceProps instanceProps = new InstanceProps();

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

		/// <summary>The properties of this copy of the tool alone (on one toolbar or menu).</summary>
		public InstanceProps InstanceProps
		{
			get { return this.instanceProps; }
		}

		/// <summary>The names of the properties that resources were applied to (kept for the designer).</summary>
		public string ForceApplyResources { get; set; }

		/// <summary>The item that shows the tool on a toolbar, or null when the tool shows nothing there.</summary>
		internal abstract ToolStripItem CreateItem(UltraToolbarsManager manager);

		/// <summary>The item that shows the tool in a menu: a menu item with the shared caption whose click raises ToolClick.</summary>
		internal virtual ToolStripItem CreateMenuItem(UltraToolbarsManager manager)
		{
			SharedProps props = manager.GetRootTool(this).SharedProps;
			ToolStripMenuItem item = props.Track(new ToolStripMenuItem(props.Caption ?? this.Key));
			item.Enabled = props.Enabled;
			item.Visible = props.Visible;
			Appearance appearance = props.AppearancesSmall.Appearance;
			item.Image = appearance != null ? appearance.ImageValue : null;
			item.Click += (s, e) => this.OnClick(manager);
			return item;
		}

		/// <summary>What a click on the tool does: raises the manager's ToolClick.</summary>
		internal virtual void OnClick(UltraToolbarsManager manager)
		{
			manager.OnToolClick(new ToolClickEventArgs(this));
		}
	}

	/// <summary>The properties of one copy of a tool.</summary>
	public class InstanceProps
	{
		/// <summary>True: a separator goes before the tool, when it isn't the first.</summary>
		public bool IsFirstInGroup { get; set; }
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			SharedProps props = manager.GetRootTool(this).SharedProps;
			ToolStripButton button = props.Track(new ToolStripButton());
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
			button.Click += (s, e) => this.OnClick(manager);
			return button;
		}
	}

	/// <summary>
	/// A button that stays down or up: a click toggles it. State buttons whose option set key names one of
	/// the manager's option sets are down one at a time. The copies of a tool share the state of the
	/// manager's root tool with its key.
	/// </summary>
	public class StateButtonTool : ButtonTool
	{
		private readonly System.Collections.Generic.List<ToolStripItem> items = new System.Collections.Generic.List<ToolStripItem>();
		private UltraToolbarsManager manager;
		private bool isChecked;

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			this.OptionSetKey = optionSetKey;
		}

		public string OptionSetKey { get; private set; }

		/// <summary>Whether the button is down (on a copy: whether the root tool is).</summary>
		public bool Checked
		{
			get
			{
				StateButtonTool root = this.Root;
				return root == this ? this.isChecked : root.Checked;
			}
			set
			{
				StateButtonTool root = this.Root;
				if (root != this)
				{
					root.Checked = value;
					return;
				}
				this.isChecked = value;
				OptionSet set = this.manager != null ? this.manager.OptionSets.Find(this.OptionSetKey) : null;
				if (value && set != null)
					foreach (ToolBase tool in this.manager.Tools)
					{
						StateButtonTool other = tool as StateButtonTool;
						if (other != null && other != this && other.OptionSetKey == this.OptionSetKey)
							other.Checked = false;
					}
				this.items.RemoveAll(i => i.IsDisposed);
				foreach (ToolStripItem item in this.items)
				{
					if (item is ToolStripButton)
						((ToolStripButton)item).Checked = value;
					else if (item is ToolStripMenuItem)
						((ToolStripMenuItem)item).Checked = value;
				}
			}
		}

		private StateButtonTool Root
		{
			get { return this.manager != null ? this.manager.GetRootTool(this) as StateButtonTool ?? this : this; }
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			this.manager = manager;
			ToolStripButton button = (ToolStripButton)base.CreateItem(manager);
			this.Root.Track(button, manager);
			return button;
		}

		internal override ToolStripItem CreateMenuItem(UltraToolbarsManager manager)
		{
			this.manager = manager;
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateMenuItem(manager);
			this.Root.Track(item, manager);
			return item;
		}

		private void Track(ToolStripItem item, UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.items.Add(item);
			if (item is ToolStripButton)
				((ToolStripButton)item).Checked = this.isChecked;
			else
				((ToolStripMenuItem)item).Checked = this.isChecked;
		}

		internal override void OnClick(UltraToolbarsManager manager)
		{
			this.manager = manager;
			OptionSet set = manager.OptionSets.Find(this.OptionSetKey);
			// In an option set that allows no "all up", the button that is down stays down.
			if (!(this.Checked && set != null && !set.AllowAllUp))
				this.Checked = !this.Checked;
			base.OnClick(manager);
		}
	}

	/// <summary>A tool that shows a drop-down list of the items of its value list.</summary>
	public class ComboBoxTool : ToolBase
	{
		public ComboBoxTool(string key) : base(key)
		{
		}

		/// <summary>The items the list offers.</summary>
		public ValueList ValueList { get; set; }

		/// <summary>The value of the chosen item, or null.</summary>
		public object Value { get; set; }

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			ComboBoxTool root = manager.GetRootTool(this) as ComboBoxTool ?? this;
			ToolStripComboBox combo = new ToolStripComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.ToolTipText = root.SharedProps.ToolTipText;
			if (root.ValueList != null)
				foreach (ValueListItem item in root.ValueList.ValueListItems)
				{
					combo.Items.Add(item);
					if (object.Equals(item.DataValue, root.Value))
						combo.SelectedItem = item;
				}
			combo.SelectedIndexChanged += (s, e) =>
			{
				ValueListItem chosen = combo.SelectedItem as ValueListItem;
				root.Value = chosen != null ? chosen.DataValue : null;
			};
			return combo;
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
				if (item == null)
					continue;
				if (tool.InstanceProps.IsFirstInGroup && menu.Items.Count > 0)
					menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(item);
			}
			return menu;
		}

		internal override ToolStripItem CreateItem(UltraToolbarsManager manager)
		{
			SharedProps props = manager.GetRootTool(this).SharedProps;
			ToolStripDropDownButton button = props.Track(new ToolStripDropDownButton(props.Caption ?? this.Key));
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
		private readonly System.Collections.Generic.List<ToolStripItem> items = new System.Collections.Generic.List<ToolStripItem>();
		private string caption;

		public SharedProps()
		{
			this.Enabled = true;
			this.Visible = true;
		}

		/// <summary>The caption; a new caption shows at once on the items that show the tool.</summary>
		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				this.items.RemoveAll(i => i.IsDisposed);
				foreach (ToolStripItem item in this.items)
					item.Text = value;
			}
		}

		public string ToolTipText { get; set; }

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public ToolDisplayStyle DisplayStyle { get; set; }

		public AppearancesSmall AppearancesSmall
		{
			get { return this.appearancesSmall; }
		}

		/// <summary>Keeps the item that shows the tool, so later captions reach it.</summary>
		internal T Track<T>(T item) where T : ToolStripItem
		{
			this.items.Add(item);
			return item;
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

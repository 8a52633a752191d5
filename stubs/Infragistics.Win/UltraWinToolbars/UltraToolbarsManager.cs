// Stand-in for the suite's toolbars manager (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager): it
// holds the toolbars and the shared tools, shows each toolbar as a ToolStrip in the dock area of its
// side of the form, and raises ToolClick with the clicked tool.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly ToolbarsCollection toolbars;
		private readonly RootToolsCollection tools;
		private readonly MiniToolbar miniToolbar = new MiniToolbar();
		private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		private readonly OptionSetCollection optionSets = new OptionSetCollection();
		private bool initializing;

		/// <summary>Raised when a tool on a toolbar is clicked.</summary>
		public event ToolClickEventHandler ToolClick;

		public UltraToolbarsManager()
		{
			this.toolbars = new ToolbarsCollection(this);
			this.tools = new RootToolsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public ToolbarsCollection Toolbars
		{
			get { return this.toolbars; }
		}

		/// <summary>The tools the toolbars show; a toolbar's tool takes its caption and image from the one here with its key.</summary>
		public RootToolsCollection Tools
		{
			get { return this.tools; }
		}

		public MiniToolbar MiniToolbar
		{
			get { return this.miniToolbar; }
		}

		/// <summary>The container whose dock areas show the toolbars.</summary>
		public Control DockWithinContainer { get; set; }

		public Type DockWithinContainerBaseType { get; set; }

		public int DesignerFlags { get; set; }

		/// <summary>The size the toolbars show their images at.</summary>
		public System.Drawing.Size ImageSizeSmall { get; set; } = new System.Drawing.Size(16, 16);

		/// <summary>True: the toolbars show no grab handle and can't be moved.</summary>
		public bool LockToolbars { get; set; }

		/// <summary>What the user may customize at run time (kept; the toolbars offer no customizing).</summary>
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }

		/// <summary>The delay in milliseconds before menus show their rarely used tools (kept; menus show all tools).</summary>
		public int ShowFullMenusDelay { get; set; }

		/// <summary>Whether toolbars show the quick customize button (kept; none is shown).</summary>
		public bool ShowQuickCustomizeButton { get; set; } = true;

		/// <summary>Whether the application's style library styles the toolbars.</summary>
		public bool UseAppStyling { get; set; } = true;

		/// <summary>True draws the toolbars in the system theme, otherwise in the manager's own colours.</summary>
		public DefaultableBoolean UseOsThemes { get; set; }

		/// <summary>The groups of state button tools of which only one is down at a time.</summary>
		public OptionSetCollection OptionSets
		{
			get { return this.optionSets; }
		}

		/// <summary>Shows the popup menu tool with the key at the mouse position.</summary>
		public void ShowPopup(string popupMenuKey)
		{
			PopupMenuTool menu = this.tools[popupMenuKey] as PopupMenuTool;
			if (menu == null)
				throw new ArgumentException("No popup menu tool has the key " + popupMenuKey + ".", "popupMenuKey");
			menu.ShowPopup();
		}

		private readonly ToolbarsManagerSettings menuSettings = new ToolbarsManagerSettings();
		private readonly ToolbarsManagerSettings toolbarSettings = new ToolbarsManagerSettings();
		private readonly Dictionary<Control, string> contextMenus = new Dictionary<Control, string>();

		/// <summary>The settings of the menus.</summary>
		public ToolbarsManagerSettings MenuSettings
		{
			get { return this.menuSettings; }
		}

		/// <summary>The settings of the toolbars.</summary>
		public ToolbarsManagerSettings ToolbarSettings
		{
			get { return this.toolbarSettings; }
		}

		/// <summary>Shows the popup menu tool with the key when the control is right-clicked (null or empty: none).</summary>
		public void SetContextMenuUltra(Control control, string popupMenuKey)
		{
			if (control == null)
				throw new ArgumentNullException("control");
			bool had = this.contextMenus.ContainsKey(control);
			if (string.IsNullOrEmpty(popupMenuKey))
			{
				this.contextMenus.Remove(control);
				control.MouseUp -= this.OnContextMenuControlMouseUp;
				return;
			}
			this.contextMenus[control] = popupMenuKey;
			if (!had)
				control.MouseUp += this.OnContextMenuControlMouseUp;
		}

		private void OnContextMenuControlMouseUp(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			string key;
			if (e.Button != MouseButtons.Right || !this.contextMenus.TryGetValue(control, out key))
				return;
			PopupMenuTool menu = this.tools[key] as PopupMenuTool;
			if (menu != null)
				menu.ShowPopup(control.PointToScreen(e.Location));
		}

		internal void RegisterDockArea(UltraToolbarsDockArea dockArea)
		{
			if (!this.dockAreas.Contains(dockArea))
				this.dockAreas.Add(dockArea);
			this.RebuildToolbars();
		}

		internal void UnregisterDockArea(UltraToolbarsDockArea dockArea)
		{
			this.dockAreas.Remove(dockArea);
		}

		internal void RebuildToolbars()
		{
			if (this.initializing)
				return;
			foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
				dockArea.ClearToolbars();
			foreach (UltraToolbar toolbar in this.toolbars)
			{
				UltraToolbarsDockArea dockArea = this.dockAreas.Find(d => d.DockedPosition == toolbar.DockedPosition);
				if (dockArea != null && toolbar.Visible)
					dockArea.AddToolbar(toolbar.CreateToolStrip(this));
			}
		}

		/// <summary>The shared tool with the key of the given tool, or the tool itself when none is shared.</summary>
		internal ToolBase GetRootTool(ToolBase tool)
		{
			return this.tools.Find(tool.Key) ?? tool;
		}

		protected internal virtual void OnToolClick(ToolClickEventArgs e)
		{
			if (this.ToolClick != null)
				this.ToolClick(this, e);
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.RebuildToolbars();
		}
	}

	/// <summary>Settings of the manager's menus or toolbars, or of one toolbar (Default: the manager's setting).</summary>
	public class ToolbarsManagerSettings
	{
		/// <summary>Whether the designer writes the settings even when they hold their defaults.</summary>
		public bool ForceSerialization { get; set; }

		/// <summary>Whether the user may customize the toolbar (kept; the toolbars offer no customizing).</summary>
		public DefaultableBoolean AllowCustomize { get; set; }

		/// <summary>Whether the toolbar may be floated (kept; toolbars stay docked).</summary>
		public DefaultableBoolean AllowFloating { get; set; }

		/// <summary>Whether the user may hide the toolbar (kept; toolbars stay shown).</summary>
		public DefaultableBoolean AllowHiding { get; set; }

		/// <summary>True: the toolbar takes the whole width of its row.</summary>
		public DefaultableBoolean FillEntireRow { get; set; }

		/// <summary>The grab handle the toolbar shows at its start.</summary>
		public GrabHandleStyle GrabHandleStyle { get; set; }

		/// <summary>Where a tool's caption is placed beside its image.</summary>
		public TextPlacement CaptionPlacement { get; set; }

		/// <summary>Whether the tools show their tooltips.</summary>
		public DefaultableBoolean ShowToolTips { get; set; }

		/// <summary>How the tools whose own display style is Default show their image and caption.</summary>
		public ToolDisplayStyle ToolDisplayStyle { get; set; }

		/// <summary>Whether the tools show large images (kept; tools show their small image).</summary>
		public DefaultableBoolean UseLargeImages { get; set; }

		/// <summary>This setting's value, or the other's when this one is Default.</summary>
		internal static DefaultableBoolean Resolve(DefaultableBoolean own, DefaultableBoolean manager)
		{
			return own != DefaultableBoolean.Default ? own : manager;
		}
	}

	/// <summary>A group of state button tools of which only one is down at a time.</summary>
	public class OptionSet
	{
		public OptionSet(string key)
		{
			this.Key = key;
			this.AllowAllUp = true;
		}

		public string Key { get; private set; }

		/// <summary>Whether the tool that is down may be released, leaving none down.</summary>
		public bool AllowAllUp { get; set; }
	}

	public class OptionSetCollection : System.Collections.ObjectModel.KeyedCollection<string, OptionSet>
	{
		protected override string GetKeyForItem(OptionSet item)
		{
			return item.Key;
		}

		/// <summary>The option set with the key, or null (also for a null or empty key).</summary>
		internal OptionSet Find(string key)
		{
			return !string.IsNullOrEmpty(key) && this.Contains(key) ? this[key] : null;
		}
	}

	/// <summary>The settings of the mini toolbar (kept; no mini toolbar is shown).</summary>
	public class MiniToolbar
	{
		public MiniToolbarAutoShow AutoShow { get; set; }
	}

	public class ToolClickEventArgs : EventArgs
	{
		private readonly ToolBase tool;

		public ToolClickEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public enum DockedPosition
	{
		Top = 0,
		Bottom,
		Left,
		Right,
		Floating,
	}

	public enum ToolDisplayStyle
	{
		Default = 0,
		DefaultForToolType,
		ImageOnlyOnToolbars,
		ImageAndText,
		TextOnlyAlways,
		TextOnlyInMenus,
	}

	public enum GrabHandleStyle
	{
		Default = 0,
		Standard,
		None,
		Hidden,
	}

	[Flags]
	public enum RuntimeCustomizationOptions
	{
		None = 0,
		AllowCustomizeDialog = 1,
		AllowAltClickToolDragging = 2,
		AllowToolbarsListMenu = 4,
		Default = AllowCustomizeDialog | AllowAltClickToolDragging | AllowToolbarsListMenu,
	}

	public enum MiniToolbarAutoShow
	{
		Default = 0,
		Never,
		OnSelection,
	}
}

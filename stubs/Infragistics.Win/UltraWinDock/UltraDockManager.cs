// Stand-in for the suite's dock manager (Infragistics.Win.UltraWinDock): it holds the form's dock areas
// and panes as the form's designer code lays them out; the docking areas and windows are panels that
// the designer code fills and places. It docks nothing itself (no dragging, floating or auto-hide).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation
	{
		DockedLeft,
		DockedRight,
		DockedTop,
		DockedBottom,
		Floating,
	}

	public enum DragWindowStyle
	{
		Default = 0,
		Outline,
		OutlineWithCursor,
		SolidWindow,
		LayeredWindow,
	}

	public class UltraDockManager : Component, ISupportInitialize
	{
		private readonly DockAreasCollection dockAreas = new DockAreasCollection();
		private readonly PaneSettings defaultPaneSettings = new PaneSettings();

		/// <summary>Raised after a splitter between panes was dragged (the stand-in has no splitters).</summary>
		public event PanesEventHandler AfterSplitterDrag;

		/// <summary>Raised after a pane was docked somewhere else (the stand-in moves no panes).</summary>
		public event PaneEventHandler AfterDockChange;

		public UltraDockManager()
		{
		}

		public UltraDockManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The control (usually the form) whose edges the panes dock to.</summary>
		public Control HostControl { get; set; }

		public DockAreasCollection DockAreas
		{
			get { return this.dockAreas; }
		}

		public DragWindowStyle DragWindowStyle { get; set; }

		public PaneSettings DefaultPaneSettings
		{
			get { return this.defaultPaneSettings; }
		}

		public bool ShowCloseButton { get; set; } = true;

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>Settings of the panes.</summary>
	public class PaneSettings
	{
		public DefaultableBoolean AllowClose { get; set; }
	}

	/// <summary>A pane: a docked area or a control in it.</summary>
	public abstract class DockablePaneBase
	{
		protected DockablePaneBase(Guid id)
		{
			this.Id = id;
		}

		public Guid Id { get; }

		public string Key { get; set; }

		public string Text { get; set; }

		public Size Size { get; set; }
	}

	/// <summary>A docked (or floating) area holding panes.</summary>
	public class DockAreaPane : DockablePaneBase
	{
		private readonly Collection<DockablePaneBase> panes = new Collection<DockablePaneBase>();

		public DockAreaPane(DockedLocation location, Guid id) : base(id)
		{
			this.DockedLocation = location;
		}

		public DockedLocation DockedLocation { get; set; }

		/// <summary>The area docked right after this one, by id.</summary>
		public Guid DockedBefore { get; set; }

		public Point FloatingLocation { get; set; }

		public PanesCollection Panes
		{
			get { return new PanesCollection(this.panes); }
		}
	}

	/// <summary>A pane showing one control.</summary>
	public class DockableControlPane : DockablePaneBase
	{
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id)
		{
			this.FloatingParentId = floatingParentId;
			this.DockedParentId = dockedParentId;
		}

		public Guid FloatingParentId { get; }

		public Guid DockedParentId { get; }

		public Control Control { get; set; }

		public Rectangle OriginalControlBounds { get; set; }
	}

	public class PanesCollection
	{
		private readonly Collection<DockablePaneBase> panes;

		internal PanesCollection(Collection<DockablePaneBase> panes)
		{
			this.panes = panes;
		}

		public int Count
		{
			get { return this.panes.Count; }
		}

		public DockablePaneBase this[int index]
		{
			get { return this.panes[index]; }
		}

		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase pane in panes)
				this.panes.Add(pane);
		}
	}

	public class DockAreasCollection : Collection<DockAreaPane>
	{
		public void AddRange(DockAreaPane[] areas)
		{
			foreach (DockAreaPane area in areas)
				this.Add(area);
		}
	}

	/// <summary>The panel along an edge of the host that holds docked windows.</summary>
	public class WindowDockingArea : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>The panel holding one pane's control.</summary>
	public class DockableWindow : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>The strip along an edge of the host that shows the tabs of unpinned panes.</summary>
	public class UnpinnedTabArea : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>The panel an unpinned pane slides out in.</summary>
	public class AutoHideControl : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	public class PaneEventArgs : EventArgs
	{
		public PaneEventArgs(DockablePaneBase pane)
		{
			this.Pane = pane;
		}

		public DockablePaneBase Pane { get; }
	}

	public class PanesEventArgs : EventArgs
	{
		public PanesEventArgs(DockablePaneBase[] panes)
		{
			this.Panes = panes;
		}

		public DockablePaneBase[] Panes { get; }
	}

	public delegate void PaneEventHandler(object sender, PaneEventArgs e);

	public delegate void PanesEventHandler(object sender, PanesEventArgs e);
}

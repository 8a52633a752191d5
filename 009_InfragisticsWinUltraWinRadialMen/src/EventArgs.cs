/*
 * Defines the argument types for the radial menu's events. Most carry the tool the event is about,
 * through a plain base class or a cancelable one built on CancelEventArgs. The center-button
 * arguments hold an action that handlers may replace. The perform-action pair holds a fixed key
 * action, which the Before arguments let handlers cancel.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>Event arguments of an event about one tool.</summary>
	public class RadialMenuToolEventArgs : EventArgs
	{
		/// <summary>
		/// Set once by the constructor, which takes any tool, null included, without a check.
		/// </summary>
		private readonly RadialMenuTool tool;

		public RadialMenuToolEventArgs(RadialMenuTool tool)
		{
			this.tool = tool;
		}

		/// <summary>The tool the event is about.</summary>
		public RadialMenuTool Tool { get { return this.tool; } }
	}

	/// <summary>Event arguments of a cancelable event about one tool.</summary>
	public class RadialMenuToolCancelEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Same role as the plain base class's field, but cancelable handlers can also set Cancel
		/// to stop the change.
		/// </summary>
		private readonly RadialMenuTool tool;

		public RadialMenuToolCancelEventArgs(RadialMenuTool tool)
		{
			this.tool = tool;
		}

		public RadialMenuTool Tool { get { return this.tool; } }
	}

	/// <summary>
	/// Only the type of each subclass here tells the events apart; none adds data to the tool they
	/// carry.
	/// </summary>
	public class RadialMenuToolClickEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuToolClickEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuToolDrillDownButtonClickEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuToolDrillDownButtonClickEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuToolCheckedChangedEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuToolCheckedChangedEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	/// <summary>Raised before a tool's checked state changes; cancel it to keep the state.</summary>
	public class RadialMenuToolCheckedChangingEventArgs : RadialMenuToolCancelEventArgs
	{
		public RadialMenuToolCheckedChangingEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuToolColorChangedEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuToolColorChangedEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuToolValueChangedEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuToolValueChangedEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuListToolSelectedValueChangedEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuListToolSelectedValueChangedEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuListToolSelectedValueCommittedEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuListToolSelectedValueCommittedEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	public class RadialMenuAddNewToolButtonClickEventArgs : RadialMenuToolEventArgs
	{
		public RadialMenuAddNewToolButtonClickEventArgs(RadialMenuTool tool) : base(tool) { }
	}

	/// <summary>Raised when the center button is clicked; the action it will take can be changed.</summary>
	public class CenterButtonClickEventArgs : EventArgs
	{
		private CenterButtonClickAction action;

		public CenterButtonClickEventArgs(UltraRadialMenu radialMenu)
		{
			// Reads the action the menu would take at the moment the arguments are built, so
			// handlers start from the current default. A null menu throws NullReferenceException
			// here.
			this.action = radialMenu.GetCurrentCenterButtonAction();
		}

		public CenterButtonClickAction Action
		{
			get { return this.action; }
			// Handlers may overwrite the preset action, for example turning Back into None.
			set { this.action = value; }
		}
	}

	/// <summary>Raised before a key action is performed; cancel it to skip the action.</summary>
	public class BeforeRadialMenuPerformActionEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Readonly, so a handler cannot redirect the key action; unlike the center-button
		/// arguments, it can only cancel.
		/// </summary>
		private readonly UltraRadialMenuAction action;

		public BeforeRadialMenuPerformActionEventArgs(UltraRadialMenuAction action)
		{
			this.action = action;
		}

		public UltraRadialMenuAction Action { get { return this.action; } }
	}

	public class AfterRadialMenuPerformActionEventArgs : EventArgs
	{
		private readonly UltraRadialMenuAction action;

		public AfterRadialMenuPerformActionEventArgs(UltraRadialMenuAction action)
		{
			this.action = action;
		}

		public UltraRadialMenuAction Action { get { return this.action; } }
	}
}

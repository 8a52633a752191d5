/*
 * Routes the tile view's events through one entry point that gates, counts and dispatches them. A
 * caller passes an event id and its argument object to RaiseEvent. If the inherited enabled check
 * passes, the id's in-progress count is raised. A switch then casts the arguments to that id's own
 * type and calls the matching On method of the owning control, and the count is lowered again in a
 * finally block. The control reference set at construction is the only per-instance state, while
 * the event key objects are static and shared by all instances.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region UltraWinLiveTileViewEventManager Class

	/// <summary>
	/// Class used to manage pre/post processing on an event raised in UltraLiveTileView.
	/// </summary>
	public class UltraLiveTileViewEventManager : EventManagerBase
	{
		#region Private Members

		/// <summary>
		/// Owning control given to the constructor. Every dispatch in RaiseEvent calls back into
		/// it, so it must be non-null before any enabled id is raised.
		/// </summary>
		private UltraLiveTileView control;

		#endregion //Private Members 

		#region Events

		/// <summary>
		/// Each key is a distinct new object, so keys compared by reference never collide even
		/// though they carry no data.
		/// </summary>
		internal static object EVENT_TileSelectionChanging = new object();
		internal static object EVENT_TileSelectionChanged = new object();
		internal static object EVENT_TileActivating = new object();
		internal static object EVENT_TileActivated = new object();
		internal static object EVENT_GroupSelectionChanging = new object();
		internal static object EVENT_GroupSelectionChanged = new object();
		internal static object EVENT_GroupActivating = new object();
		internal static object EVENT_GroupActivated = new object();
		internal static object EVENT_TileClick = new object();
		internal static object EVENT_GroupClick = new object();
		internal static object EVENT_ExpandedStateChanging = new object();
		internal static object EVENT_ExpandedStateChanged = new object();
		internal static object EVENT_TileDragging = new object();
		internal static object EVENT_TileDragComplete = new object();
		internal static object EVENT_GroupDragging = new object();
		internal static object EVENT_GroupDragComplete = new object();
		internal static object EVENT_ApplicationBarInitializing = new object();
		internal static object EVENT_ApplicationBarButtonClick = new object();
		internal static object EVENT_ApplicationBarButtonValueListDisplaying = new object();
		internal static object EVENT_ApplicationBarButtonValueListItemSelected = new object();
		internal static object EVENT_GroupEnteringEditMode = new object();
		internal static object EVENT_GroupExitingEditMode = new object();
		internal static object EVENT_GroupEnteredEditMode = new object();
		internal static object EVENT_GroupExitedEditMode = new object();

		#endregion Events

		#region Constructor


		/// <summary>
		/// Passes 24 to the base, the same as the number of event key objects declared above. The
		/// constructor is internal, so instances are made only from within the assembly.
		/// </summary>
		internal UltraLiveTileViewEventManager(UltraLiveTileView control)
			: base(24)
		{
			this.control = control;
		}

		#endregion //Constructor

		#region RaiseEvent

		internal void RaiseEvent(UltraLiveTileViewEventIds id, EventArgs e)
		{
			// The id enum is cast to int because the inherited enable and counter methods take
			// ints. A disabled id returns before the counter is touched, so no decrement is owed
			// for it.
			if (!IsEnabled((int)id))
				return;

			// Raised before the handler runs and lowered in the finally below, so the in-progress
			// count for this id is balanced for every call that gets past the enabled check.
			this.IncrementInProgress((int)id);

			try
			{
				// For example, TileClick with a TileClickEventArgs passes the check, bumps the
				// count, reaches OnTileClick on the control and then drops the count. Arguments of
				// the wrong type make the cast throw InvalidCastException, and the finally block
				// still runs.
				switch (id)
				{
					case UltraLiveTileViewEventIds.TileSelectionChanging:
						this.control.OnTileSelectionChanging((TileSelectionChangingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileSelectionChanged:
						this.control.OnTileSelectionChanged((TileSelectionChangedEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileActivating:
						this.control.OnTileActivating((TileActivatingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileActivated:
						this.control.OnTileActivated((TileActivatedEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupActivating:
						this.control.OnGroupActivating((GroupActivatingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupActivated:
						this.control.OnGroupActivated((GroupActivatedEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileClick:
						this.control.OnTileClick((TileClickEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupClick:
						this.control.OnGroupClick((GroupClickEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ExpandedStateChanging:
						this.control.OnExpandedStateChanging((ExpandedStateChangingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ExpandedStateChanged:
						this.control.OnExpandedStateChanged((ExpandedStateChangedEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileDragging:
						this.control.OnTileDragging((TileDraggingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.TileDragComplete:
						this.control.OnTileDragComplete((TileDragCompleteEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupDragging:
						this.control.OnGroupDragging((GroupDraggingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupDragComplete:
						this.control.OnGroupDragComplete((GroupDragCompleteEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ApplicationBarInitializing:
						this.control.OnApplicationBarInitializing((ApplicationBarInitializingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ApplicationBarButtonClick:
						this.control.OnApplicationBarButtonClick((ApplicationBarButtonClickEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ApplicationBarButtonValueListDisplaying:
						this.control.OnApplicationBarButtonValueListDisplaying((ApplicationBarButtonValueListDisplayingEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.ApplicationBarButtonValueListItemSelected:
						this.control.OnApplicationBarButtonValueListItemSelected((ApplicationBarButtonValueListItemSelectedEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupEnteringEditMode:
						this.control.OnGroupEnteringEditMode((GroupEnteringEditModeEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupEnteredEditMode:
						this.control.OnGroupEnteredEditMode((GroupEnteredEditModeEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupExitingEditMode:
						this.control.OnGroupExitingEditMode((GroupExitingEditModeEventArgs)e);
						break;
					case UltraLiveTileViewEventIds.GroupExitedEditMode:
						this.control.OnGroupExitedEditMode((GroupExitedEditModeEventArgs)e);
						break;
				}
			}
			finally
			{
				// Runs even when a cast or a handler throws, so an exception never leaves the id
				// counted as in progress after this call ends.
				this.DecrementInProgress((int)id);
			}
		}
		#endregion RaiseEvent
	} 

	#endregion Infragistics.Win.UltraWinLiveTileView.UltraLiveTileViewEventManager Class
}

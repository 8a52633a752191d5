using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	#region States
	/// <summary>
	/// Identifies the visual states of an element.
	/// </summary>
	[Flags]
	internal enum States
	{
		/// <summary>
		/// The element is in its normal state.
		/// </summary>
		None = 0,

		/// <summary>
		/// The mouse is over the element.
		/// </summary>
		HotTracking = 1,

		/// <summary>
		/// The element is selected.
		/// </summary>
		Selected = 2,

		/// <summary>
		/// The element is pressed.
		/// </summary>
		Pressed = 4,
	}
	#endregion // States

	#region UltraOfficeNavBarEventIds enum
	/// <summary>
	/// Identifies the events exposed by <see cref="UltraOfficeNavBar"/>.
	/// </summary>
	/// <seealso cref="UltraOfficeNavBarEventIds"/>
	/// <seealso cref="DragItemStart"/>
	/// <seealso cref="DragItemEnd"/>
	/// <seealso cref="ItemClicked"/>
	/// <seealso cref="ItemContextMenuInitializing"/>
	/// <seealso cref="ItemMoving"/>
	/// <seealso cref="ItemMoved"/>
	/// <seealso cref="OverflowMenuInitializing"/>
	/// <seealso cref="PeekClosed"/>
	/// <seealso cref="PeekOpening"/>
	/// <seealso cref="PeekOpened"/>
	/// <seealso cref="SelectedItemChanging"/>
	/// <seealso cref="SelectedItemChanged"/>
	/// <seealso cref="PeekButtonClicked"/>    
	/// <seealso cref="CustomizationDialogDisplaying"/>
	/// <seealso cref="CustomizationDialogClosed"/>
	public enum UltraOfficeNavBarEventIds : int
	{
		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.DragItemStart"/> event.
		/// </summary>
		DragItemStart,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.DragItemEnd"/> event.
		/// </summary>
		DragItemEnd,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.DragItemCancel"/> event.
		/// </summary>
		DragItemCancel,


		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.SelectedItemChanging"/> event.
		/// </summary>
		SelectedItemChanging,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.SelectedItemChanged"/> event.
		/// </summary>
		SelectedItemChanged,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.ItemClicked"/> event.
		/// </summary>
		ItemClicked,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.ItemMoving"/> event.
		/// </summary>
		ItemMoving,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.ItemMoved"/> event.
		/// </summary>
		ItemMoved,
		

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.PeekOpening"/> event.
		/// </summary>
		PeekOpening,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.PeekOpened"/> event.
		/// </summary>
		PeekOpened,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.PeekClosed"/> event.
		/// </summary>
		PeekClosed,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.PeekButtonClicked"/> event.
		/// </summary>
		PeekButtonClicked,


		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.ItemContextMenuInitializing"/> event.
		/// </summary>
		ItemContextMenuInitializing,
		
		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.OverflowMenuInitializing"/> event.
		/// </summary>
		OverflowMenuInitializing,


		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.CustomizationDialogDisplaying"/> event.
		/// </summary>
		CustomizationDialogDisplaying,

		/// <summary>
		/// Identifies the <see cref="UltraOfficeNavBar.CustomizationDialogClosed"/> event.
		/// </summary>
		CustomizationDialogClosed,

		/// <summary>
		/// Must be last event
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		EventCount,
	} 
	#endregion // UltraOfficeNavBarEventIds
}

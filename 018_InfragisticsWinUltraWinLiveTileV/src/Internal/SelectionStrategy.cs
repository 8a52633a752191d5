/*
 * Base of the selection strategies. ItemSelection drives whether the strategy reports single or
 * multiple selection, and a right-button press on an item records it as pending in
 * SelectionManager. Mouse messages are never reported as handled, and the navigation and keyboard
 * hooks return true without acting.
 */
#region Using directives
using System;
using Infragistics.Shared;
using System.Windows.Forms;
#endregion //Using directives

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	// actually many of these methods should be public on SelectionManager/ISelectableCollection but
	// since we control the selectable items we are fine
	internal abstract class SelectionStrategy : ISelectionStrategy
	{
		/// <summary>
		/// None makes both IsMultiSelect and IsSingleSelect false.
		/// </summary>
		internal enum Selection
		{
			None,
			Single,
			Extended
		}

		#region Members

		private UltraLiveTileView control;

		#endregion //Members

		#region Constructor
		internal SelectionStrategy(UltraLiveTileView control)
		{
			this.control = control;
		}
		#endregion //Constructor

		#region ItemSelection
		internal UltraLiveTileView Control
		{
			get { return this.control; }
		} 
		#endregion //ItemSelection

		#region ItemSelection
		protected abstract Selection ItemSelection { get; }
		#endregion //ItemSelection

		// ISelectionStrategy

		#region Not Used (yet)

		bool ISelectionStrategy.CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
		{
			return true;
		}


		bool ISelectionStrategy.IsMultiSelect
		{
			get 
			{
				return this.ItemSelection == Selection.Extended;
			}
		}

		bool ISelectionStrategy.IsSingleSelect
		{
			get
			{
				return this.ItemSelection == Selection.Single;
			}
		}

		void ISelectionStrategy.OnCancelMode()
		{
		}


		/// <summary>
		/// The selection is not applied here. It is only recorded, so that the following mouse up
		/// toggles it.
		/// </summary>
		bool ISelectionStrategy.OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msg)
		{
            if (item != null && msg.Buttons == MouseButtons.Right &&
                    msg.MouseMessageType == MouseMessageType.Down)
            {
                this.control.SelectionManager.SetPendingSelection(item);
            }

			// don't handle the message
			return false;
		}
		#endregion //Not Used (yet)

		#region Not Applicable

		/// <summary>
		/// Both overloads report success and change nothing.
		/// </summary>
		bool ISelectionStrategy.ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			return true;
		}

		bool ISelectionStrategy.ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			return true;
		}

		#endregion //Not Applicable
	}
}

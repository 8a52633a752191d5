/*
 * Builds the default keyboard shortcut table for the live tile view control and wraps it in a
 * typed collection, enumerator and mapping class. LoadDefaultMappings declares an array of
 * mappings and adds it to the collection in order. Each mapping pairs a key and an action with a
 * disallowed state mask, a required state mask, and disallowed and required modifier keys. The
 * indexer, GetEnumerator and CopyTo each call VerifyMappingsAreLoaded before they touch the stored
 * items. CreateActionStateMappingsCollection supplies the action and state pairs that the base
 * class uses for trailing actions. The mapping class keeps its values in the base class as long
 * masks and casts them back to the control's enums on read.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{

	/// <summary>
	/// Collection of UltraLiveTileViewKeyActionMapping objects.
	/// </summary>
	public class UltraLiveTileViewKeyActionMappings : KeyActionMappingsBase
	{

		/// <summary>
		/// Initializes a new collection of UltraLiveTileViewKeyActionMapping
		/// </summary>
		public UltraLiveTileViewKeyActionMappings() : base(10)
		{
		}

		/// <summary>
		/// Loads the default array of UltraLiveTileViewKeyActionMapping items
		/// </summary>
		#region LoadDefaultMappings
		public override void LoadDefaultMappings()
		{
            // Alt is the modifier that most rows here pass as their only disallowed special key,
            // with no required special key. Rows that must ignore every modifier pass
            // SpecialKeys.All instead, and the few Shift and Ctrl variants list those keys
            // explicitly.
            const SpecialKeys altKey = SpecialKeys.Alt;
            // Holds both drag flags in one mask. Any row that ORs in dragging therefore lists
            // IsDraggingTile and IsDraggingGroup as disallowed together, and neither flag needs to
            // be repeated in the row.
            const UltraLiveTileViewStates dragging = UltraLiveTileViewStates.IsDraggingTile | UltraLiveTileViewStates.IsDraggingGroup;
            // Shared disallowed mask for the tile shortcuts: both drags, Collapsed,
            // ApplicationBarFocused and IsEditingGroupText. Some tile rows OR extra flags onto it.
            // Up adds ActiveTileOnFirstRow, and the TileAreaFocused rows add ActiveTile, so those
            // rows only apply while no tile is active. All three locals are const, so their masks
            // are fixed when the code compiles.
            const UltraLiveTileViewStates disallowedForTileActions = dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ApplicationBarFocused | UltraLiveTileViewStates.IsEditingGroupText;
			// Each row is built from the same six arguments: key, action, stateDisallowed,
			// stateRequired, specialKeysDisallowed and specialKeysRequired. One key appears in
			// many rows and is told apart only by these masks. For example, Escape maps to
			// CancelGroupTextEdit when IsEditingGroupText is required, to HideApplicationBar when
			// ApplicationBarVisible is required, and to CloseValueList when ValueListOpen is
			// required. The three rows at the top map Tab, Left and Right to action None while a
			// value list is open. Their object initializer sets ByPassTrailingActions after the
			// constructor runs. Modifier pairs are expressed the same way: for Tab with
			// FocusTileArea, one row requires LastButtonActive and disallows Shift, while the
			// other requires FirstButtonActive and requires Shift. For OemMinus with Collapse, the
			// three rows cover Ctrl, Ctrl+Shift, and the key with no modifier, since that last row
			// disallows All.
			UltraLiveTileViewKeyActionMapping[] defaultMapping = 
			{ 
				// -------- Process STATE_VALUELIST_OPEN
                new UltraLiveTileViewKeyActionMapping(Keys.Tab, UltraLiveTileViewAction.None, UltraLiveTileViewStates.None, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ) { ByPassTrailingActions = true },
                new UltraLiveTileViewKeyActionMapping(Keys.Left, UltraLiveTileViewAction.None, UltraLiveTileViewStates.None, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ) { ByPassTrailingActions = true },
                new UltraLiveTileViewKeyActionMapping(Keys.Right, UltraLiveTileViewAction.None, UltraLiveTileViewStates.None, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ) { ByPassTrailingActions = true },

                // ----------------- ApplicationBar shortcuts
                new UltraLiveTileViewKeyActionMapping(Keys.Home, UltraLiveTileViewAction.ActivateButtonFirst, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText | UltraLiveTileViewStates.FirstButtonActive, UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping(Keys.End, UltraLiveTileViewAction.ActivateButtonLast, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText | UltraLiveTileViewStates.LastButtonActive, UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping(Keys.Right, UltraLiveTileViewAction.ActivateButtonRight, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ApplicationBarVisible | UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping(Keys.Left, UltraLiveTileViewAction.ActivateButtonLeft, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ApplicationBarVisible | UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping(Keys.Return, UltraLiveTileViewAction.ClickActiveButton, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping(Keys.Space, UltraLiveTileViewAction.ClickActiveButton, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ActiveButton, altKey, SpecialKeys.None ),
            
                // ----------------- ValueListOpen
                new UltraLiveTileViewKeyActionMapping( Keys.Home, UltraLiveTileViewAction.SelectFirstValueListItem, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.End, UltraLiveTileViewAction.SelectLastValueListItem, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Down, UltraLiveTileViewAction.SelectNextValueListItem, dragging | UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Up, UltraLiveTileViewAction.SelectPreviousValueListItem, dragging | UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.CommitValueListItemSelection, dragging | UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Space, UltraLiveTileViewAction.CommitValueListItemSelection, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.CommitGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsEditingGroupText, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Up, UltraLiveTileViewAction.CommitGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsEditingGroupText, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Down, UltraLiveTileViewAction.CommitGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsEditingGroupText, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.CancelGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsEditingGroupText, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.HideApplicationBar, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ApplicationBarVisible, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.CloseValueList, dragging | UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.ValueListOpen, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.ExitCustomizeMode, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen | UltraLiveTileViewStates.ApplicationBarVisible, UltraLiveTileViewStates.CustomizeMode, SpecialKeys.All, SpecialKeys.None ),
            

				// ----------------- Tile shortcuts
				new UltraLiveTileViewKeyActionMapping( Keys.Left, UltraLiveTileViewAction.ActivateTileLeft, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Right, UltraLiveTileViewAction.ActivateTileRight, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Up, UltraLiveTileViewAction.ActivateTileUp, disallowedForTileActions | UltraLiveTileViewStates.ActiveTileOnFirstRow, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Down, UltraLiveTileViewAction.ActivateTileDown, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Home, UltraLiveTileViewAction.ActivateTileFirst, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Left, UltraLiveTileViewAction.ActivateTileFirst, disallowedForTileActions | UltraLiveTileViewStates.ActiveTile, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Right, UltraLiveTileViewAction.ActivateTileFirst, disallowedForTileActions | UltraLiveTileViewStates.ActiveTile, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Up, UltraLiveTileViewAction.ActivateTileFirst, disallowedForTileActions | UltraLiveTileViewStates.ActiveTile, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Down, UltraLiveTileViewAction.ActivateTileFirst, disallowedForTileActions | UltraLiveTileViewStates.ActiveTile, UltraLiveTileViewStates.TileAreaFocused, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.End, UltraLiveTileViewAction.ActivateTileLast, disallowedForTileActions, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Prior, UltraLiveTileViewAction.ActivateTilePreviousPage, disallowedForTileActions, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Next, UltraLiveTileViewAction.ActivateTileNextPage, disallowedForTileActions, UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Space, UltraLiveTileViewAction.InvertActiveTileSelectedState, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.InvertActiveTileSelectedState, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile | UltraLiveTileViewStates.CustomizeMode, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Apps, UltraLiveTileViewAction.InvertActiveTileSelectedState, disallowedForTileActions, UltraLiveTileViewStates.ActiveTile | UltraLiveTileViewStates.CustomizeMode, altKey, SpecialKeys.None ),


				// ----------------- Group shortcuts
                new UltraLiveTileViewKeyActionMapping( Keys.OemMinus, UltraLiveTileViewAction.Collapse, UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.Expanded, altKey, SpecialKeys.Ctrl ),
                new UltraLiveTileViewKeyActionMapping( Keys.OemMinus, UltraLiveTileViewAction.Collapse, UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.Expanded, altKey, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new UltraLiveTileViewKeyActionMapping( Keys.OemMinus, UltraLiveTileViewAction.Collapse, UltraLiveTileViewStates.Collapsed, UltraLiveTileViewStates.Expanded, SpecialKeys.All, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Oemplus, UltraLiveTileViewAction.Expand, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.Collapsed, altKey, SpecialKeys.Ctrl ),
                new UltraLiveTileViewKeyActionMapping( Keys.Oemplus, UltraLiveTileViewAction.Expand, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.Collapsed, altKey, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new UltraLiveTileViewKeyActionMapping( Keys.Oemplus, UltraLiveTileViewAction.Expand, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.Collapsed, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Left, UltraLiveTileViewAction.ActivateGroupLeft, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ActiveGroup, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Right, UltraLiveTileViewAction.ActivateGroupRight, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ActiveGroup, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Home, UltraLiveTileViewAction.ActivateGroupFirst, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.End, UltraLiveTileViewAction.ActivateGroupLast, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Left, UltraLiveTileViewAction.ActivateGroupFirst, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.ActiveGroup | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Right, UltraLiveTileViewAction.ActivateGroupFirst, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.ActiveGroup | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Next, UltraLiveTileViewAction.ScrollLargeIncrement, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.HasScrollBar, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Prior, UltraLiveTileViewAction.ScrollLargeDecrement, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.HasScrollBar, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.ClickActiveTile, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.ActiveTile, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.ClickActiveGroup, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.ActiveGroup, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.ClearSelectedTiles, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsDraggingTile | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.HasSelectedTiles, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.CancelTileDrag, UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsDraggingTile, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Escape, UltraLiveTileViewAction.CancelGroupDrag, UltraLiveTileViewStates.Expanded, UltraLiveTileViewStates.IsDraggingGroup, SpecialKeys.All, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Return, UltraLiveTileViewAction.Expand, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.ActiveGroup, UltraLiveTileViewStates.Collapsed, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Prior, UltraLiveTileViewAction.ActivateGroupFirst, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.HasScrollBar, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Next, UltraLiveTileViewAction.ActivateGroupLast, UltraLiveTileViewStates.Expanded | UltraLiveTileViewStates.HasScrollBar, UltraLiveTileViewStates.None, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Up, UltraLiveTileViewAction.StartGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.IsEditingGroupText, UltraLiveTileViewStates.CustomizeMode | UltraLiveTileViewStates.ActiveTileOnFirstRow, altKey, SpecialKeys.None ),
				new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.CommitGroupTextEdit, dragging | UltraLiveTileViewStates.Collapsed | UltraLiveTileViewStates.ValueListOpen, UltraLiveTileViewStates.IsEditingGroupText, SpecialKeys.All, SpecialKeys.None ),

            
				// ----------------- ApplicationBarFocused
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.FocusApplicationBar, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.IsEditingGroupText | UltraLiveTileViewStates.ApplicationBarVisible | UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.FocusApplicationBar, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.ApplicationBarVisible | UltraLiveTileViewStates.TileAreaFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.FocusApplicationBar, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.IsEditingGroupText | UltraLiveTileViewStates.ApplicationBarVisible, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.ActivateButtonFirst, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.ApplicationBarVisible | UltraLiveTileViewStates.TileAreaFocused, SpecialKeys.Shift, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.ActivateButtonFirst, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.IsEditingGroupText | UltraLiveTileViewStates.ApplicationBarVisible, SpecialKeys.Shift, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.ActivateButtonLast, UltraLiveTileViewStates.ApplicationBarFocused, UltraLiveTileViewStates.TileAreaFocused, SpecialKeys.None, SpecialKeys.Shift ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.ActivateButtonRight, UltraLiveTileViewStates.TileAreaFocused | UltraLiveTileViewStates.LastButtonActive, UltraLiveTileViewStates.ActiveButton | UltraLiveTileViewStates.ApplicationBarFocused, SpecialKeys.Shift, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.ActivateButtonLeft, UltraLiveTileViewStates.TileAreaFocused | UltraLiveTileViewStates.FirstButtonActive, UltraLiveTileViewStates.ActiveButton | UltraLiveTileViewStates.ApplicationBarFocused, SpecialKeys.None, SpecialKeys.Shift ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.FocusTileArea, UltraLiveTileViewStates.TileAreaFocused, UltraLiveTileViewStates.LastButtonActive, SpecialKeys.Shift, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Tab, UltraLiveTileViewAction.FocusTileArea, UltraLiveTileViewStates.TileAreaFocused, UltraLiveTileViewStates.FirstButtonActive, SpecialKeys.None, SpecialKeys.Shift ),
                new UltraLiveTileViewKeyActionMapping( Keys.Left, UltraLiveTileViewAction.ActivateButtonFirst, UltraLiveTileViewStates.ActiveButton, UltraLiveTileViewStates.ApplicationBarFocused, altKey, SpecialKeys.None ),
                new UltraLiveTileViewKeyActionMapping( Keys.Right, UltraLiveTileViewAction.ActivateButtonFirst, UltraLiveTileViewStates.ActiveButton, UltraLiveTileViewStates.ApplicationBarFocused, altKey, SpecialKeys.None )
			};

			// Walks the array from index zero to the end. The collection's index order therefore
			// matches the row order written above, so inserting or moving a row changes the index
			// of every later mapping.
			for( int i = 0; i < defaultMapping.Length; i++ )
			{
				// Each mapping goes through the base class Add, one at a time, so whatever Add
				// does for a single item applies to every default row as well.
				this.Add( defaultMapping[i] );
			}
		}
		#endregion // LoadDefaultMappings

		/// <summary>
		/// Returns/Sets the specified mapping
		/// </summary>
		public UltraLiveTileViewKeyActionMapping this[ int index ]
		{
			// Returns the mapping stored at the given position.
			get
			{
				// Called before the read. The indexer setter, GetEnumerator and CopyTo make the
				// same call, so every public access in this class passes through it before
				// reaching the stored items.
				this.VerifyMappingsAreLoaded();
				// The as cast yields null instead of throwing when the stored item is not an
				// UltraLiveTileViewKeyActionMapping. Callers of this getter can therefore receive
				// null for such an entry.
				return this.GetItem( index ) as UltraLiveTileViewKeyActionMapping;
			}
			// Stores a mapping at an existing position.
			set
			{
				// Runs the same verification as the getter before the write, so a write never
				// reaches the list ahead of that step.
				this.VerifyMappingsAreLoaded();
				// Assigns through the list indexer rather than Add. The entry at that position is
				// replaced in place, so the count and the positions of the other mappings stay the
				// same.
				this.List[ index ] = value;
			}
		}

		/// <summary>
		/// Returns enumerator for the collection
		/// </summary>
		/// <returns></returns>
		public UltraLiveTileViewKeyActionMappingEnumerator GetEnumerator( )
		{
			// Calls the verification step before the enumerator is created, so the enumerator is
			// built over the collection only after it.
			this.VerifyMappingsAreLoaded( );
			// The return type is the typed enumerator, so a foreach over this collection binds to
			// this public method and receives UltraLiveTileViewKeyActionMapping items through its
			// typed Current.
			return new UltraLiveTileViewKeyActionMappingEnumerator( this );
		}
		
		/// <summary>
		/// Copies the contents of the UltraLiveTileViewKeyActionMappings array to an array of UltraLiveTileViewKeyActionMapping
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( UltraLiveTileViewKeyActionMapping[] array, int index)
		{
			// Calls the same verification as the other accessors before copying.
			this.VerifyMappingsAreLoaded( );
			// The typed array is cast to Array so that the base class copy overload is called.
			// Index is the position in the destination array where the first mapping is written.
			base.CopyTo( (Array)array, index );
		}
		/// <summary>
		/// Enumerator for the LiveTileView key bindings collection
		/// </summary>
		public class UltraLiveTileViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of <see cref="UltraLiveTileViewKeyActionMappingEnumerator"/>.
			/// </summary>
			/// <param name="mappings"></param>
			public UltraLiveTileViewKeyActionMappingEnumerator( UltraLiveTileViewKeyActionMappings mappings ) 
				: base( mappings ) 
			{
			}

			/// <summary>
			/// Gets the current <see cref="UltraLiveTileViewKeyActionMappings"/> being enumerated.
			/// </summary>
			public UltraLiveTileViewKeyActionMapping Current
			{
				// Reads the base enumerator's Current through the non-generic IEnumerator
				// interface and casts it explicitly. Unlike the collection indexer's as cast, an
				// item of another type here throws InvalidCastException instead of yielding null.
				get { return (UltraLiveTileViewKeyActionMapping)((IEnumerator)this).Current; }
			}
		}

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Creates the collection of the key action mapping pairs used for calculating trailing actions.
		/// </summary>
		/// <returns></returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			// NOTE: Whenever we add any action mappings that have multiple required or
			// disallowed states, we need to make sure that we put in action state mapping
			// pairs corresponding to each one of the individual states. For example,
			// if we add a mapping for a new action that'll atake HasSelectedTiles state 
			// as disallowed state, then we'll needto put another pair for that action and
			// HasSelectedTiles is the action state. Otherwise, the code that figures out 
			// which action state mappings pairs are going to generate trailing actions will
			// not have any matching action state mapping pairs for HasSelectedTiles.
			ActionStateMapping[] colAStateColID = new ActionStateMapping[] {
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileLeft, 513L, 8L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileRight, 513L, 8L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileUp, 513L, 8L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileDown, 513L, 8L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileFirst, 513L, 0 ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateTileLast, 513L, 0 ),
				new ActionStateMapping( UltraLiveTileViewAction.InvertActiveTileSelectedState, 513L, 8L ),
				new ActionStateMapping( UltraLiveTileViewAction.ClearSelectedTiles, (long)UltraLiveTileViewStates.Collapsed, 16L ),

				new ActionStateMapping( UltraLiveTileViewAction.Expand, (long)UltraLiveTileViewStates.Expanded, (long)UltraLiveTileViewStates.Collapsed ),
				new ActionStateMapping( UltraLiveTileViewAction.Collapse, (long)UltraLiveTileViewStates.Collapsed, (long)UltraLiveTileViewStates.Expanded ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateButtonFirst, (long)UltraLiveTileViewStates.Collapsed, 512L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateButtonLast, (long)UltraLiveTileViewStates.Collapsed, 512L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateButtonRight, (long)UltraLiveTileViewStates.Collapsed, 1536L ),
				new ActionStateMapping( UltraLiveTileViewAction.ActivateButtonLeft, (long)UltraLiveTileViewStates.Collapsed, 1536L )
			};
			
			// The array goes to ActionStateMappingsCollection as built, in the order written. Each
			// entry pairs an action with two long masks: some are written as casts of the state
			// enum, the rest as literal numbers. A new action with several disallowed or required
			// states needs its own entries here, as the note above describes.
			return new ActionStateMappingsCollection( colAStateColID );
		}
		#endregion //CreateActionStateMappingsCollection
	}

	// Provides a wrapper for the actionCode and 
	// stateDisallowed/stateRequired properites
	/// <summary>
	/// UltraLiveTileViewKeyActionMapping
	/// </summary>
	public class UltraLiveTileViewKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of UltraLiveTileViewKeyActionMapping
		/// </summary>
		/// <param name="keyCode"></param>
		/// <param name="actionCode"></param>
		/// <param name="stateDisallowed"></param>
		/// <param name="stateRequired"></param>
		/// <param name="specialKeysDisallowed"></param>
		/// <param name="specialKeysRequired"></param>
		public UltraLiveTileViewKeyActionMapping( Keys keyCode,
												  UltraLiveTileViewAction actionCode,
												  UltraLiveTileViewStates stateDisallowed,
												  UltraLiveTileViewStates stateRequired,
												  SpecialKeys specialKeysDisallowed,
												  SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// Returns action code
		/// </summary>
		public UltraLiveTileViewAction ActionCode
		{
			// Reads the action kept by the base class.
			get
			{
				// Casts the base class value back to the control's action enum. The cast does not
				// check that the value is defined.
				return (UltraLiveTileViewAction)base.ActionCode;
			}
			// Accepts only actions that are named members of the enum.
			set
			{
				// Enum.IsDefined is true only for values that equal a named member. An action
				// produced by casting an integer that matches no member fails this check.
				if ( Enum.IsDefined(typeof(UltraLiveTileViewAction), value) == false )
				{
					// The exception is thrown before the base class is touched, so a rejected
					// value leaves the previous action in place. The message comes from the SR
					// resource lookup.
					throw new ArgumentException(SR.GetString("LE_ArgumentException_13"));
				}
				// Reached only for a named member, so this property never passes an unnamed action
				// to the base class.
				base.ActionCode = value;
			}
		}

		/// <summary>
		/// Returns state disallowed
		/// </summary>
		public UltraLiveTileViewStates StateDisallowed
		{
			// Reads the disallowed state mask kept by the base class.
			get
			{
				// Casts the base class long back to the state enum. A mask combining several flags
				// comes back as that combination.
				return (UltraLiveTileViewStates)base.StateDisallowed;
			}
			// Stores a new disallowed state mask.
			set
			{
				// Converts the enum to the long that the base class stores. This is the same
				// representation the constructor passes for stateDisallowed.
				base.StateDisallowed = (long)(int)(long)value;
			}
		}

		/// <summary>
		/// Returns state required
		/// </summary>
		public UltraLiveTileViewStates StateRequired
		{
			// Reads the required state mask kept by the base class.
			get
			{
				// Casts the base class long back to the state enum, in the same way as
				// StateDisallowed.
				return (UltraLiveTileViewStates)base.StateRequired;
			}
			// Stores a new required state mask.
			set
			{
				// Converts the enum to the long stored by the base class, using the same
				// conversion as the StateDisallowed setter, so both masks are kept in one
				// representation.
				base.StateRequired = (long)(int)(long)value;
			}
		}
	}
}

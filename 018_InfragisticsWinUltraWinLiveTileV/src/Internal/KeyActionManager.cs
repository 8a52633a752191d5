using Infragistics.Win.UIActionNotification;
using System;
using System.Windows.Forms;

// hide from documentation
namespace Infragistics.Win.UltraWinLiveTileView.Internal 
{
	#region KeyActionManager class

	/// <summary>
	/// Maps keys and actions to navigation. Each subclass handles one area: tiles, groups or
	/// toolbar buttons.
	/// </summary>
	internal abstract class KeyActionManager
	{
		#region Methods

		#region ProcessKey [ method ]

		public abstract bool ProcessKey( UltraLiveTileView control, Keys keyCode );


		/// <summary>
		/// Lets actions reuse key handling. An unmapped action becomes Keys.None, which no subclass
		/// handles, so the call returns false.
		/// </summary>
		public bool ProcessKey(UltraLiveTileView control, UltraLiveTileViewAction action)
		{
			Keys keyCode = KeyActionManager.KeyCodeFromAction(action);
			return this.ProcessKey(control, keyCode);
		}

		#endregion // ProcessKey [ method ]

		#region DirectionFromKeyCode [ method ]

		/// <summary>
		/// Any key not listed maps to None, which callers treat as not handled.
		/// </summary>
		internal static NavigationDirection DirectionFromKeyCode( Keys keyCode )
		{
			NavigationDirection result = NavigationDirection.None;

			switch (keyCode)
			{
				case Keys.Home:
					result = NavigationDirection.First;
					break;
				case Keys.End:
					result = NavigationDirection.Last;
					break;
				case Keys.Left:
					result = NavigationDirection.Left;
					break;
				case Keys.Right:
					result = NavigationDirection.Right;
					break;
				case Keys.Up:
					result = NavigationDirection.Up;
					break;
				case Keys.Down:
					result = NavigationDirection.Down;
					break;
				case Keys.PageUp:
					result = NavigationDirection.PageUp;
					break;
				case Keys.PageDown:
					result = NavigationDirection.PageDown;
					break;
			}

			return result;
		}

		#endregion // DirectionFromKeyCode [ method ]

		#region KeyCodeFromAction [ method ]

		/// <summary>
		/// Tile, group and button actions share keys; the caller's manager type decides which area
		/// moves. Only tiles have Up, Down and Space.
		/// </summary>
		internal static Keys KeyCodeFromAction( UltraLiveTileViewAction action )
		{
			Keys result = Keys.None;

			switch( action )
			{
				case UltraLiveTileViewAction.ActivateTileFirst:
				case UltraLiveTileViewAction.ActivateGroupFirst:
				case UltraLiveTileViewAction.ActivateButtonFirst:
					result = Keys.Home;
					break;

				case UltraLiveTileViewAction.ActivateTileLast:
				case UltraLiveTileViewAction.ActivateGroupLast:
				case UltraLiveTileViewAction.ActivateButtonLast:
					result = Keys.End;
					break;

				case UltraLiveTileViewAction.ActivateTileLeft:
				case UltraLiveTileViewAction.ActivateGroupLeft:
				case UltraLiveTileViewAction.ActivateButtonLeft:
					result = Keys.Left;
					break;

				case UltraLiveTileViewAction.ActivateTileRight:
				case UltraLiveTileViewAction.ActivateGroupRight:
				case UltraLiveTileViewAction.ActivateButtonRight:
					result = Keys.Right;
					break;

				case UltraLiveTileViewAction.ActivateTileUp:
					result = Keys.Up;
					break;

				case UltraLiveTileViewAction.ActivateTileDown:
					result = Keys.Down;
					break;

				case UltraLiveTileViewAction.ActivateTilePreviousPage:
				case UltraLiveTileViewAction.ActivateGroupPreviousPage:
					result = Keys.PageUp;
					break;

				case UltraLiveTileViewAction.ActivateTileNextPage:
				case UltraLiveTileViewAction.ActivateGroupNextPage:
					result = Keys.PageDown;
					break;

				case UltraLiveTileViewAction.InvertActiveTileSelectedState:
					result = Keys.Space;
					break;

                default:
                    TileViewUtilities.DebugFail_UnrecognizedConstant(typeof(UltraLiveTileViewAction), action.ToString());
                    break;
			}

			return result;
		}

		#endregion // KeyCodeFromAction [ method ]

		#endregion // Methods
	}

	#endregion // KeyActionManager class

	#region TileKeyActionManager class

	internal class TileKeyActionManager : KeyActionManager
	{
		#region Private Members

		/// <summary>
		/// Indexed [column, row]. Every cell a tile covers points to that tile, so a multi-cell
		/// tile appears several times.
		/// </summary>
		private TileBase[,] grid;

		#endregion // Private Members

		#region Initialize [ method ]

		internal void Initialize( System.Collections.Generic.List<Tuple<TileBase, System.Drawing.Point>> gridPositions, int tileRows, int totalColumns )
		{
			this.BuildKeyNavigationMap( gridPositions, tileRows, totalColumns );
		}

		#endregion // Initialize [ method ]

		#region BuildKeyNavigationMap [ method ]
		
		/// <summary>
		/// A 2x2 tile at (3,1) fills columns 3 to 4 and rows 1 to 2. That gives maxWidth 5, so the
		/// grid has at least 6 columns, one more than the tiles use.
		/// </summary>
		private void BuildKeyNavigationMap( System.Collections.Generic.List<Tuple<TileBase, System.Drawing.Point>> gridPositions, int tileRows, int totalColumns )
		{
			int maxHeight = 0;
			int maxWidth = 0;

			// determine the widest and highest tiles in the entire grid
			foreach ( Tuple<TileBase, System.Drawing.Point> item in gridPositions )
			{
				TileBase tile = item.Item1;
				System.Drawing.Point cell = item.Item2;

				maxHeight = Math.Max( maxHeight, cell.Y + tile.LayoutDimensions.Height );
				maxWidth = Math.Max( maxWidth, cell.X + tile.LayoutDimensions.Width );
			}

			// make sure we have something here
			tileRows = Math.Max( tileRows, maxHeight + 1 );
			totalColumns = Math.Max( totalColumns, maxWidth + 1 );

			// this wasn't getting set by the above, so force it to be at least two rows so 
			// that one group with the first row of tiles can be navigated
			tileRows = Math.Max( tileRows, 2 );

			// create a 2d array accounting for tile layout space
			this.grid = new TileBase[ totalColumns, tileRows ];

			// now fill in the 2d array accounting for multiple rows and columns
			foreach ( Tuple<TileBase, System.Drawing.Point> item in gridPositions )
			{
				TileBase tile = item.Item1;
				System.Drawing.Point cell = item.Item2;

				for ( int h = 0; h < tile.LayoutDimensions.Height; h++ )
				{
					for ( int w = 0; w < tile.LayoutDimensions.Width; w++ )
					{
						// NOTE: We should subtract 1 from LayoutDimensions.Width and LayoutDimensions.Height
						//       since a 1X1 tile has dimensions of 1,1 and GridPosition is 0 based,
						//       but we need to do it in the GetNearestTile call to obey the direction.
						this.grid[ cell.X + w, cell.Y + h ] = tile;
					} 
				}
			}
		}

		#endregion // BuildKeyNavigationMap [ method ]

		#region GetNearestTile [ method ]

		/// <summary>
		/// pos is the top-left cell of the current tile. Right and Down jump by the tile's span to
		/// leave it; Left and Up step one cell, and Normalize later snaps to the top-left of the
		/// tile found.
		/// </summary>
		private static void GetNearestTile( ref System.Drawing.Point pos, UltraLiveTileView control, System.Drawing.Point originalPos, TileBase[,] grid, NavigationDirection direction, int lastCol, int lastRow, System.Drawing.Point span )
		{
			switch ( direction )
			{
				case NavigationDirection.First: // Jump to first.
					{
						if ( TileKeyActionManager.GetFirstLastTile( control, true, out pos ) == null )
						{
							pos = originalPos;
							return;
						}
					}
					break;
				case NavigationDirection.Last: // Jump to last.
					{
						if ( TileKeyActionManager.GetFirstLastTile( control, false, out pos ) == null )
						{
							pos = originalPos;
							return;
						}
					}
					break;
				case NavigationDirection.PageUp: // Page up.
				case NavigationDirection.PageDown: // Page down.
					{
						bool next = direction == NavigationDirection.PageDown;
						TileKeyActionManager.GetTileOnNextOrPreviousPage( control, grid, next, out pos );

						// No tile at the page target, so the opposite paging direction is tried.
						if ( grid[ pos.X, pos.Y ] == null )
						{
							// If we couldn't find one on page down, then try paging back up.
							direction = next ? NavigationDirection.PageUp : NavigationDirection.PageDown;

							// Try the new direction once; keep the original position if nothing is found.
							TileKeyActionManager.GetTileOnNextOrPreviousPage( control, grid, !next, out pos );
							if ( grid[ pos.X, pos.Y ] == null )
								pos = originalPos;
							return;
						}
					}
					
					break;
				case NavigationDirection.Left: // Left.
					// Stepping left from column 0 goes out of bounds, so the original position is
					// kept.
					pos = new System.Drawing.Point( pos.X - 1, pos.Y );
					break;
				case NavigationDirection.Right: // Right.
					pos = new System.Drawing.Point( pos.X + span.X, pos.Y );
					break;
				case NavigationDirection.Up: // Up.
					pos = new System.Drawing.Point( pos.X, pos.Y - 1 );
					break;
				case NavigationDirection.Down: // Down.
					pos = new System.Drawing.Point( pos.X, pos.Y + span.Y );
					break;
				case NavigationDirection.None: // Unknown direction, don't move.
					break;
                default:
                    TileViewUtilities.DebugFail_UnrecognizedConstant( typeof( NavigationDirection ), direction.ToString() );
                    break;
			}


				// If we have gone out of bounds our calculation in the grid, set the
				// tile back to our original tile and don't change the selection.
				if ( pos.X < 0 || pos.X > lastCol || pos.Y < 0 || pos.Y > lastRow )
				{
					// Move pos back to the original position so we don't keep normalizing
					// and any callers don't use this position.
					pos = originalPos;
					return;
				}

				// If there is nothing there, return the prior item, we don't have anything new.
				TileBase nextTile = grid[ pos.X, pos.Y ];
				if ( nextTile == null )
				{
					// Empty cell: keep stepping one cell in the same direction until a tile or the
					// edge is reached.
					TileKeyActionManager.GetNearestTile( ref pos, control, originalPos, grid, direction, lastCol, lastRow, new System.Drawing.Point( 1, 1 ) );
				}
		}

		#endregion // GetNearestTile [ method ]

		#region Normalize [ method ]

		/// <summary>
		/// Moves pos to the top-left cell of the tile covering it. A 2x2 tile at (3,1) with pos
		/// (4,2) gives (3,1). Positions outside the grid are left unchanged.
		/// </summary>
		private static void Normalize( ref System.Drawing.Point pos, TileBase[,] grid)
		{
			// Nothing to adjust?
			if (grid == null)
				return;

			int lastCol = grid.GetLength( 0 ) - 1;
			int lastRow = grid.GetLength( 1 ) - 1;

			// Row/Col position out of bounds?
			if ( pos.X < 0 || pos.X > lastCol || pos.Y < 0 || pos.Y > lastRow)
				return;

			// Start at pos where tile we move around... we know that isn't null, because we would
			// hit the calling code that checks for a default value.
			int x = pos.X;
			int y = pos.Y;
			TileBase test = grid[ x, y ];

			// Move pointer left until we get to a tile that isn't the one we want.
			do
			{
				x--;
				if ( x < 0 || grid[ x, y ] != test )
				{
                    // No matter what we need to back up.
					x++;
					break;
				}
			}
			while ( x >= 0 );

			// Move pointer up until we get to a tile that isn't the one we want.
			do
			{
				y--;
				if ( y < 0 || grid[ x, y ] != test )
				{
                    // No matter what we need to back up.
					y++;
					break;
				}
			}
			while ( y >= 0 );

			pos = new System.Drawing.Point( x, y );
		}

		#endregion // Normalize [ method ]

		#region HandleNavigation [ method ]

		/// <summary>
		/// Returns true only when the key was handled.
		/// </summary>
		public override bool ProcessKey( UltraLiveTileView control, Keys keyCode )
		{
			bool result = false;

			switch ( keyCode )
			{
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					result = this.ProcessNavigationKey( control, keyCode );
					break;
				case Keys.Space:
					result = this.InvertActiveTileSelectedState( control );
					break;
			}

			return result;
		}

		#endregion //HandleNavigation [ method ]

		#region InvertActiveTileSelectedState [ method ]

		private bool InvertActiveTileSelectedState( UltraLiveTileView control )
		{
			TileBase activeItem = control.ActiveTile;

			if ( activeItem == null )
				return false;

			// Space toggles the active tile, so it needs an active tile and returns false without
			// one.
			bool select = !activeItem.State.HasFlag( TileStates.Selected );
			
			return control.SelectionManager.ApplySelectionChange( activeItem, select, UIAction.Keyboard );
		}

		#endregion // InvertActiveTileSelectedState [ method ]
	
		#region ProcessNavigationKey [ method ]

		private bool ProcessNavigationKey( UltraLiveTileView control, Keys keyCode )
		{
			if ( control == null )
				return false;

			// Extract the active item
			TileBase controlActiveTile = control.ActiveTile;

			// Extract direction
			NavigationDirection direction = DirectionFromKeyCode(keyCode);

			// Require a direction
			if ( direction == NavigationDirection.None )
				return false;

			// With no active tile, navigation starts from cell (0,0).
			System.Drawing.Point pt = controlActiveTile!= null ? controlActiveTile.GridPosition : System.Drawing.Point.Empty;
			System.Drawing.Point newPos = pt;

			TileBase result = this.GetTile( control, pt, direction, out newPos );

			return control.SetActiveTileHelper( result, UIAction.Keyboard, true, false);
		}	// ProcessNavigationKey
		

		#endregion // ProcessNavigationKey [ method ]

		#region GetTile [ method ]

		private TileBase GetTile( UltraLiveTileView control, System.Drawing.Point currentPos, NavigationDirection direction )
		{
			System.Drawing.Point empty = System.Drawing.Point.Empty;
			return this.GetTile( control, currentPos, direction, out empty );
		}

		private TileBase GetTile( UltraLiveTileView control, System.Drawing.Point currentPos, NavigationDirection direction, out System.Drawing.Point newPos )
		{
			// Prepare return position.
			newPos = currentPos;

			// Null until Initialize builds the map.
			if ( this.grid == null || this.grid.Length <= 0 )
				return null;

			// Get the grid end.
			int lastCol = this.grid.GetLength( 0 ) - 1;
			int lastRow = this.grid.GetLength( 1 ) - 1;

			// Walk the grid and search for the nearest tile that we can select.
			// Hit the grid and get the next TileBase
			TileBase tile = this.grid[currentPos.X, currentPos.Y];
			// An empty start cell behaves like a 1x1 tile.
			System.Drawing.Size tileDimensions = tile != null ? tile.LayoutDimensions : new System.Drawing.Size( 1, 1 );
			System.Drawing.Point span = new System.Drawing.Point( tileDimensions.Width, tileDimensions.Height);

			// Update the new position to the next tile.
			TileKeyActionManager.GetNearestTile( ref newPos, control, newPos, this.grid, direction, lastCol, lastRow, span );
			TileKeyActionManager.Normalize( ref newPos, this.grid );

			// Store the new item.
			return this.grid[ newPos.X, newPos.Y ];
		}

		#endregion // GetTile [ method ]

		#region GetFirstLastTile [ method ]
		private static TileBase GetFirstLastTile( UltraLiveTileView control, bool first, out System.Drawing.Point gridPosition )
		{
			// Prepare return location.
			gridPosition = System.Drawing.Point.Empty;

			// Ensure at least one group.
			TileGroupsCollection groups = control.Groups;
			int count = groups.Count;

			if ( count <= 0 )
				return null;

			// Max group bounds check.
			int max = count - 1;

			// Index forward or backwards.
			int index = first ? 0 : count - 1;
			TileGroup parentGroup = groups[index];

			TileBase tile = null;
			// Skips empty groups, walking forward for first or backward for last. Returns null,
			// with position (0,0), if every group is empty.
			while ( tile == null )
			{
				// Get the group at index, advancing by -1 or + 1, based on first.
				parentGroup = groups[index];

				if ( parentGroup.Tiles.Count > 0 )
				{
					// Get the first or last tile, based on first - otherwise, will continue
					// to check.
					tile = first ? parentGroup.Tiles[ 0 ] : parentGroup.Tiles[ parentGroup.Tiles.Count - 1 ];
				}

				// Transfer the index by one, or negative one.
				index += first ? 1 : -1;

				// Memory safety check.
				if ( index < 0 || index > max )
					break;
			}

			// Store the grid position, if we found a tile.
			if ( tile != null )
				gridPosition = tile.GridPosition;

			return tile;
		}
		#endregion // GetFirstLastTile [ method ]

		#region GetTileOnNextOrPreviousPage [ method ]

		private static TileBase GetTileOnNextOrPreviousPage( UltraLiveTileView control, TileBase[,] grid, bool next, out System.Drawing.Point gridPosition )
		{
			// Prepare return location.
			gridPosition = System.Drawing.Point.Empty;

			// Get the tile metrics for the current layout.
			ResolutionIndependentMetrics metrics = control.Metrics.Current;
            System.Drawing.Size controlSize = control.InternalMetrics.GetControlSize(false);
            // Page width is measured in medium-tile columns including spacing.
            int tileDims = metrics.TileSizeMedium.Width + metrics.TileSpacing;

			// Cannot possibly calc.
			if ( tileDims == 0 )
				return null;

			// Calculate the cells in a page, and advance forward one, because we don't
			// want to just show the bottom of the page after paging again.
			int cellsInPage = Math.Max( controlSize.Width / tileDims, 1 );
			cellsInPage++;

			// Start at the end of the top row.
			TileBase tile = control.ActiveTile;
			System.Drawing.Point origin = tile != null ? tile.GridPosition : System.Drawing.Point.Empty;

			// Calculate bounds.
			int boundsX = grid.GetLength( 0 ) - 1;
			int boundsY = grid.GetLength( 1 ) - 1;

			// Calculate the new X and clamp to bounds.
			int newIndex = next ? origin.X + cellsInPage : origin.X - cellsInPage;
			newIndex = Math.Max( newIndex, 0 );
			newIndex = Math.Min( newIndex, boundsX );

			tile = null;

			int delta = next ? 1 : -1;
			while ( tile == null )
			{
				// Only the top row is searched, moving away from the start column.
				tile = grid[ newIndex, 0 ];
				if ( tile != null )
					break;
				newIndex += delta;

				// Quit traversing if we are out of bounds.
				if ( newIndex < 0 || newIndex > boundsX )
					break;
			}

			// Clamp the grid position to bounds, and store in input parameter.
			// NOTE: We do this so if we are searching for an object on a page and
			// it doesn't exist, the selection logic will default to behavior similar
			// to Windows 8 Start Screen.
			newIndex = Math.Max( newIndex, 0 );
			newIndex = Math.Min( newIndex, boundsX );
			gridPosition = new System.Drawing.Point( newIndex, 0 );

			// Normalize if valid.
			if ( tile != null )
				TileKeyActionManager.Normalize( ref gridPosition, grid );

			return tile;
		}
		#endregion // GetTileOnNextOrPreviousPage [ method ]
	}

	#endregion // TileKeyActionManager class

	#region GroupKeyActionManager class

	internal class GroupKeyActionManager : KeyActionManager
	{
		#region HandleNavigation [ method ]

		public override bool ProcessKey(UltraLiveTileView control, Keys keyCode)
		{
			bool result = false;

			switch (keyCode)
			{
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Right:
					result = this.ProcessNavigationKey(control, keyCode);
					break;
			}

			return result;
		}

		#endregion //HandleNavigation [ method ]

		#region ProcessNavigationKey [ method ]

		private bool ProcessNavigationKey( UltraLiveTileView control, Keys keyCode )
		{
			if ( control == null )
				return false;

			// Ensure at least one group exists.
			TileGroupsCollection groups = control.Groups;

			if ( groups.Count == 0 )
				return false;

			TileGroup activeGroup = control.ActiveGroup;

			// Calculate max index.
			int maxIndex = groups.Count - 1;

			// Set an explicit override, rather than returning on a switch case.
			int? index = null;
			switch ( keyCode )
			{
				case Keys.Home:
					index = 0;
					break;
				case Keys.End:
					index = maxIndex;
					break;
				case Keys.Left:
					// Without an active group, Left and Right select the first group.
					index = activeGroup != null ? activeGroup.Index - 1 : 0;
					break;
				case Keys.Right:
					index = activeGroup != null ? activeGroup.Index + 1 : 0;
					break;
			}

			// Did we get an override?
			if ( index != null )
			{
				// Bounds check index.
				index = Math.Max( index.Value, 0 );
				// Clamped, so Left at the first group and Right at the last keep the same group.
				index = Math.Min( index.Value, maxIndex );

				return control.SetActiveGroupHelper( groups[ index.Value ], UIAction.Keyboard, true );
			}

			return false;
		}
		#endregion // ProcessNavigationKey [ method ]
	}
	#endregion // GroupKeyActionManager class

	#region ApplicationBarKeyActionManager class

	internal class ApplicationBarKeyActionManager : KeyActionManager
	{
		#region ProcessKey [ method ]

		public override bool ProcessKey( UltraLiveTileView control, Keys keyCode )
		{
			if ( control == null )
				return false;

			bool result = false;

			switch( keyCode )
			{
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Right:
					// Only horizontal keys, Home and End move between buttons.
					result = control.ApplicationBar.ProcessNavigationKey( keyCode );
					break;
				case Keys.Enter:
				case Keys.Space:
					// Enter and Space are always reported as handled, even though the click itself
					// is left to the toolbar.
					control.ApplicationBar.DoButtonClick( control.ApplicationBar.ActiveButton, UIAction.Keyboard );
					result = true;
					break;
			}

			return result;
		}

		#endregion // ProcessKey [ method ]
	}

	#endregion // ApplicationBarKeyActionManager class
}

using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar; 
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
	/// <summary>
	/// Represents the live tile view element
	/// </summary>
	public class UltraLiveTileViewUIElement : ControlUIElementBase
	{
		internal UltraLiveTileViewUIElement( UltraLiveTileView control )
			: base( control, control )
		{
		}

		internal UltraLiveTileView TileView
		{
			get
			{
				return this.Control as UltraLiveTileView; 
			}
		}

		/// <summary>
		/// Gets the border style of the control
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
			     return this.TileView.BorderStyle;
			}
		}

		#region CurrentState

		/// <summary>
		/// Returns the current call state of the tile view
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				UltraLiveTileView tileView = this.TileView;

				if ( tileView == null )
					return 0;

				return (long)tileView.CurrentState;
			} 
		}

		#endregion // CurrentState

		#region UIRole

		/// <summary>
		/// Resolves the <see cref="Infragistics.Win.AppStyling.UIRole"/> applicable to the element based on the existing<see cref="Infragistics.Win.AppStyling.StyleResolutionContext"/> instance
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.TileView, StyleUtils.Role.LiveTileView);
			}
		}

		#endregion //UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept as a recycle pool and the collection is reset, so each
			// element type reused below is taken from the pool instead of allocated again;
			// anything not reclaimed is dropped.
			UIElementsCollection recycled = this.ChildElements;
			this.childElementsCollection = null;
			this.PositionChildElements( this.TileView, recycled, this.RectInsideBorders );
		}

		private void PositionChildElements( UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders )
		{
			DragManager dragManager = control.DragManager;
			AnimationManager animationManager = control.AnimationManager;
			Metrics im = control.InternalMetrics;
			TileGroupsCollection groups = control.Groups;
			TileMap tileMap = im.Bounds;
			ScrollManager scrollManager = control.ScrollManager;
			bool expanded = control.Expanded;
			bool collapsed = !expanded;

			// Only the horizontal scroll offset matters; groups and tiles are laid out left to
			// right in scrollable coordinates.
			int scrollPos = scrollManager.ScrollPos.X;
			// Right edge of the visible window in scrollable coordinates, e.g. scroll 300 and
			// inside right 800 give 1100.
			int rightBorderX = scrollPos + rectInsideBorders.Right;

			Padding textAreaMargins = Padding.Empty;
			int textAreaHeight = im.GetGroupTextAreaHeight( out textAreaMargins );

			// Initialize the group elements
			for ( int i = 0, count = groups.Count; i < count; i++ )
			{
				TileGroup group = groups[i];

                // A group being dragged or selected is skipped here and added later as a separate
                // element at the drag or selection bounds.
                if (!dragManager.IsDragging(group) && !dragManager.IsSelecting(group))
                {
                    Rectangle rect = tileMap[group];

                    // Skip over any group that isn't visible
                    if (rect.IsEmpty || scrollPos > rect.Right)
                        continue;

                    // Stop if we've gone past the point of the last visible element
                    if (rect.Left > rightBorderX)
                        break;

                    // Offset the rect by the scroll pos so that the child element appears relative 
                    // to the visible portion of the scrollable area
                    Rectangle relativeRect = rect;
                    // Converts to element coordinates, e.g. a group at X 1000 with scroll 300 is
                    // placed at X 700.
                    relativeRect.X -= scrollPos;

                    TileGroupUIElement tileGroupUIElement = UIElementBase.Recycle(recycled, typeof(TileGroupUIElement)) as TileGroupUIElement;
                    if (tileGroupUIElement == null)
                    { 
                        tileGroupUIElement = new TileGroupUIElement(this, group); 
                    }
                    else
                    {
                        tileGroupUIElement.Initialize(group);
                    }

                    tileGroupUIElement.Rect = relativeRect;
                    
                    this.ChildElements.Add(tileGroupUIElement);
                }
			}

			Rectangle scrollRect = rectInsideBorders;
			bool hasCollapseButton = false;
			int collapsedButtonWidth = 0; 
			// With AutoHideScrollBar off, the strip height becomes the collapse button width and
			// the button is always shown, even when the scroll bar would be hidden.
			int scrollBarHeight = control.ScrollManager.GetScrollBarHeightForDisplay( out collapsedButtonWidth, out hasCollapseButton );
            if (!TileView.AutoHideScrollBar)
            {
                scrollBarHeight = collapsedButtonWidth; 
                hasCollapseButton = true; 
            }

            if (scrollBarHeight > 0)
            {
                // The scroll bar is narrowed by the button width plus one pixel so it does not
                // overlap the square button in the lower right corner.
                if (hasCollapseButton)
                    scrollRect.Width -= collapsedButtonWidth + 1;

                scrollRect.Y = rectInsideBorders.Bottom - scrollBarHeight;
                scrollRect.Height = scrollBarHeight;
                ScrollBarUIElement scrollBarUIElement = UIElementBase.Recycle(recycled, typeof(ScrollBarUIElement)) as ScrollBarUIElement;
                if (scrollBarUIElement == null)
                    scrollBarUIElement = new ScrollBarUIElement(this, scrollManager.HScroll);
                scrollBarUIElement.Rect = scrollRect;

                this.ChildElements.Add(scrollBarUIElement);
            }

            if (hasCollapseButton)
            {
                ExpandCollapseButtonUIElement ecBtnUIElement = UIElementBase.Recycle(recycled, typeof(ExpandCollapseButtonUIElement)) as ExpandCollapseButtonUIElement;
                if (ecBtnUIElement == null)
                    ecBtnUIElement = new ExpandCollapseButtonUIElement(this);
                // The collapse button is square, with its side equal to collapsedButtonWidth, and
                // anchored to the bottom right inside the borders.
                Rectangle ecRect = new Rectangle(rectInsideBorders.Right - collapsedButtonWidth, rectInsideBorders.Bottom - collapsedButtonWidth, collapsedButtonWidth, collapsedButtonWidth);
                ecBtnUIElement.Rect = ecRect;

                this.ChildElements.Add(ecBtnUIElement);
            }

            // The dragged or selected item is added after the groups and the scroll bar, so it is
            // placed later in the child collection. When expanded it is a tile; otherwise it is a
            // group.
            if (expanded)
			{
                TileBase selectedtile = null; 
				// While visible, determine the tiles to initialize
                if (dragManager.IsDraggingTile(out selectedtile))
                {

                    int indicatorGroupIndex = -1;
                    Rectangle indicatorBounds = Rectangle.Empty; 

					// The add group indicator is shown only while a tile is dragged, at the index
					// and bounds supplied by the drag manager.
					if ( dragManager.ShowAddGroupElement( out indicatorGroupIndex, out indicatorBounds ) )
					{
                        AddGroupIndicatorUIElement dragUIElement = UIElementBase.Recycle(recycled, typeof(AddGroupIndicatorUIElement)) as AddGroupIndicatorUIElement;
                        if (dragUIElement == null)
                        {
                            dragUIElement = new AddGroupIndicatorUIElement(this, indicatorGroupIndex);
                        }
                        else
                        {
                            dragUIElement.Initialize(indicatorGroupIndex);
                        }

                        dragUIElement.Rect = indicatorBounds;
                        this.ChildElements.Add(dragUIElement);
					}

					TileUIElement elem = UIElementBase.Recycle( recycled, typeof( TileUIElement ) ) as TileUIElement;

                    if (elem == null)
                    {
                        elem = new TileUIElement(this, selectedtile); 
                    }
                    else
                    {
                        elem = new TileUIElement(this, selectedtile);
                    }
	
					// A dragged tile is placed at the drag manager's bounds as given, without the
					// scroll offset applied to the groups above.
					elem.Rect = dragManager.DragItemBounds;

                    this.ChildElements.Add(elem);
				}
                else if (dragManager.IsSelectingTile(out selectedtile))
                {
                    TileUIElement elem = UIElementBase.Recycle(recycled, typeof(TileUIElement)) as TileUIElement;
                    
                    if (elem == null)
                    {
                        elem = new TileUIElement(this, selectedtile);
                    }
                    else
                    {
                        elem = new TileUIElement(this, selectedtile);
                    }
                    Rectangle rect = dragManager.SelectItemBounds; 
                    elem.Rect = rect;

                    this.ChildElements.Add(elem);

                    // The state overlay is added only when the tile has a state other than None.
                    if (selectedtile.State != TileStates.None)
                    { 
                        StateDepictionUIElement.AddStateDepictionElement(this, selectedtile, rect, control, recycled, true); 
                    }
                }
			}
			else
			{
                TileGroup seledtedGroup = null; 
                // While visible, determine the tiles to initialize
                if (dragManager.IsDraggingGroup(out seledtedGroup))
                {
                    TileGroupUIElement elem = UIElementBase.Recycle(recycled, typeof(TileGroupUIElement)) as TileGroupUIElement;

                    if (elem == null)
                    {
                        elem = new TileGroupUIElement(this, seledtedGroup);
                    }
                    else
                    {
                        elem = new TileGroupUIElement(this, seledtedGroup);
                    }

                    elem.Rect = dragManager.DragItemBounds;

                    this.ChildElements.Add(elem);
                } 
                else if ( dragManager.IsSelectingGroup(out seledtedGroup))
                {
                    TileGroupUIElement elem = UIElementBase.Recycle(recycled, typeof(TileGroupUIElement)) as TileGroupUIElement;

                    if (elem == null)
                    {
                        elem = new TileGroupUIElement(this, seledtedGroup);
                    }
                    else
                    {
                        elem = new TileGroupUIElement(this, seledtedGroup);
                    }

                    Rectangle rect = dragManager.SelectItemBounds;
                    elem.Rect = rect;

                    this.ChildElements.Add(elem);

                    if (seledtedGroup.State != GroupStates.None)
                    {
                        StateDepictionUIElement.AddStateDepictionElement(this, seledtedGroup, rect, control, recycled, false); 
                    }
                }
			}

			// Always show the App Bar if we are animating for moving the App Bar up or down
			ApplicationBar appBar = control.ApplicationBar;
			// The app bar element is created whenever an animation manager exists, even if the bar
			// is hidden; its rect then comes from the animation, or stays empty if neither
			// applies.
			if ( animationManager != null || appBar.Visible )
			{
				Rectangle rect = Rectangle.Empty;

				// Check for animating 
				//
				if ( animationManager == null || !animationManager.IsAnimatingAppBar( rectInsideBorders, out rect ) )
				{
					if ( appBar.Visible )
					{
						rect = rectInsideBorders;
						int appBarHeight = appBar.Height;
						// When not animating, the bar is docked to the bottom inside the borders
						// at its own height.
						rect.Y = rectInsideBorders.Bottom - appBarHeight;
						rect.Height = appBarHeight;
					}
				}

				ApplicationBarUIElement appBarElem = UIElementBase.Recycle( recycled, typeof( ApplicationBarUIElement ) ) as ApplicationBarUIElement;

				if ( appBarElem == null )
					appBarElem = new ApplicationBarUIElement( this );

				appBarElem.Rect = rect;

				this.ChildElements.Add( appBarElem );
			} 
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraLiveTileView control = this.TileView;
			control.AppearanceManager.ResolveControlAppearance( control, ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region OnPreMouseDown

		/// <summary>
		/// Called by a focus changeable element before it processes a left mouse button down to give the control an opportunity to take the focus. 
		/// </summary>
		/// <param name="msgInfo">The <see cref="MouseMessageInfo"/> mouse message info.</param>
		/// <returns>Returns true if the element should continue to handle the mouse message, false if the message should be discarded.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{ 
			UltraLiveTileView liveTileView = this.TileView;

			if (liveTileView.Enabled)
			{
				if (!liveTileView.ContainsFocus)
				{
					try
					{
						// Focusing without scrolling into view is used only when the control type
						// carries the same public key; other types fall back to a plain Focus
						// call. Focus failures are swallowed so a mouse down never throws here.
						if (DisposableObject.HasSamePublicKey(liveTileView.GetType()))
							Utilities.FocusControlWithoutScrollingIntoView(liveTileView);
						else
							liveTileView.Focus();
					}
					catch
					{
					}
				}
			}

			// Returning false discards this mouse message once focus has been handled.
			return false;
		}

		#endregion // OnPreMouseDown 

		#region OnMouseDown

		/// <summary>
		/// Called by UIElementBase when it receives a left mouse button down.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(
			System.Windows.Forms.MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement)
		{
            if (e.Button == MouseButtons.Left)
            {
                UltraLiveTileView tileView = this.TileView;

                // Records that the left button went down on the control surface itself, so OnClick
                // reacts only to clicks that also started here.
                if (tileView != null)
                    tileView.lastButtonDownObject = tileView;
            }

            return base.OnMouseDown(  e, adjustableArea, ref captureMouseForElement );
		} 
 
		#endregion // OnMouseDown

        #region OnClick

        /// <summary>
        /// Overriden. Called by UIElementBase when it receives a click notification.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            UltraLiveTileView tileView = this.TileView;

            if (tileView != null && tileView.lastButtonDownObject == tileView)
            {
                // The click is hit tested again at the current cursor position, converted to
                // client coordinates, to decide what was clicked.
                Point mousePos = tileView.PointToClient(Control.MousePosition);

                UIElement uiElement = null;
                HitTestFlags hitTestFlags = tileView.InternalMetrics.HitTest(mousePos, out uiElement);

                tileView.OnClick(hitTestFlags, uiElement);
            }
        }

        #endregion //OnClick

        #region IsElementCaptured
        internal bool IsElementCaptured(UIElement element)
        {
            return element != null && element == this.ElementWithMouseCapture;
        }
		#endregion // IsElementCaptured

        #region SupportsSelection

        /// <summary>
        /// Determines if the specified element supports selection by the rubber band control.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="mouseDownEventArgs"></param>
        protected override bool SupportsSelection(UIElement element, MouseEventArgs mouseDownEventArgs)
        {
            // Only allow selection via the right button. The left button will
            // capture the element and thus won't start the selection operation.
            return mouseDownEventArgs.Button == MouseButtons.Right;
        }
        #endregion //SupportsSelection

		#region Add 12.1 Keyboard Support

		#region KeyActionMappings

		/// <summary>
		/// Returns the key actions for the LiveTileView.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				UltraLiveTileView liveTileView = this.TileView;

				return liveTileView != null ? liveTileView.KeyActionMappings : null;
			}
		}
		#endregion // KeyActionMappings

		#region PerformKeyAction

		/// <summary>
		/// Executes the specified action. 
		/// </summary>
		/// <param name="actionCode">The action to be performed.</param>
		/// <param name="shift">Extends the action if the Shift key is pressed.</param>
		/// <param name="control">Extends the action if the Control key is pressed.</param>
		/// <returns>True if the action was executed.</returns>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			// The cast assumes the mappings only produce UltraLiveTileViewAction codes.
			return this.TileView.PerformKeyAction((UltraLiveTileViewAction)actionCode, shift, control);
		} 
		#endregion // PerformKeyAction

		#endregion // Add 12.1 Keyboard Support
	}
}

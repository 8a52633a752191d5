using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Printing;

using Infragistics.Win.UltraWinOfficeNavBar.Internal;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinOfficeNavBar.UIElements
{
    /// <summary>
    /// Element for displaying NavBarItem.
    /// </summary>
    public class NavBarItemUIElement : ImageAndTextButtonUIElement
    {
        /// <summary>
        /// Can be null when the element is built for a bar that has no items; members that
        /// dereference it without a check assume an item has been assigned.
        /// </summary>
        private NavBarItem item;
        /// <summary>
        /// While set, IsPressed reports false, so anything drawn during that time looks unpressed.
        /// </summary>
        internal bool isGeneratingBitmap;
        /// <summary>
        /// An empty rectangle means no drag can start. It is set only on a single left-button press
        /// when item dragging is allowed, and it is cleared on mouse up.
        /// </summary>
        internal Rectangle dragStartRectangle = Rectangle.Empty;

		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="NavBarItemUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="item">The NavBarItem that is the primary context of the element.</param>
		public NavBarItemUIElement( UltraOfficeNavBarUIElement parent, NavBarItem item )
            : base( parent )
		{
            this.Initialize(item);
		}
		#endregion //Constructor

		#region Methods

        #region Initialize

        /// <summary>
        /// Associates the element with the specified item.
        /// </summary>
        /// <param name="item">The NavBarItem that becomes the primary context of the element.</param>
        public void Initialize(NavBarItem item)
        {
            // Elements are recycled between layouts, so this is the path that rebinds an existing
            // element to a different item.
            this.item = item;
            this.PrimaryContext = this.item;
        }
        #endregion Initialize

        #region ButtonClick
        /// <summary>
        /// Performs a click of the button
        /// </summary>
        /// <returns></returns>
        protected override bool ButtonClick()
        {
            NavBarItem navBarItem = this.Item;
			UltraOfficeNavBar navBar = this.NavBar;
            if (navBarItem != null && navBar != null)
				navBar.RaiseItemClick(navBarItem, UIAction.MouseClick);
            
            // Always reports the click as handled, even when there is no item or bar to raise the
            // event on.
            return true;
        }

        #endregion ButtonClick

        #region DrawBackColor

        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> struct that was pre-initialized for this element
        /// in its current state.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);

            NavBarItem navBarItem = this.Item;
			UltraOfficeNavBar navBar = this.NavBar;
            // Unlike ButtonClick, this path assumes both the item and the bar are non-null.
            NavBarStyle navBarStyle = navBar.StyleResolved;

			switch (navBarStyle)
            {
                case NavBarStyle.Office2010:
                    // In Office2010 the glow is drawn only in non-flat mode and only while the
                    // item is not pressed. The glow runs toward the inside of the bar:
                    // bottom-to-top for a horizontal bar and right-to-left for a vertical one.
                    if (!navBar.UseFlatModeResolved && (!navBarItem.IsPressed))
                    {
                        if (navBarItem.IsHotTracking || navBarItem.IsSelected)
                            DrawUtility.DrawGlowGradient(drawParams.ElementDrawingRect, navBar.OrientationResolved == NavBarOrientation.Horizontal ? GlowOrientation.BottomToTop : GlowOrientation.RightToLeft, drawParams.Graphics, navBar.ColorTable.OfficeNavBarItemGlowColor,  Color.Transparent, 50, 30, 100 ); 
                    }
                    break;

                // WindowsVista style glow
                case NavBarStyle.WindowsVista:
                    DrawUtility.DrawWindowsVistaToolbarButtonOverlay(
                                                    ref drawParams,
                                                    this.Enabled,
                                                    this.IsPressed,
                                                    true,
                                                    this.item.IsSelected,
                                                    this.IsHotTracked);
                    break;

            }
        }

        #endregion DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Draws the necessary borders for this element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> struct that was pre-initialized for this element
        /// in its current state.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
			// The style-specific borders apply only when the item uses the bar's default border
			// style. An explicit border style falls through to the generic border drawing.
			if (this.BorderStyle == this.NavBar.DefaultItemBorderStyleResolved)
			{
				switch (this.NavBar.StyleResolved)
				{
					case NavBarStyle.ScenicRibbon:
						DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, this.ButtonState); 
						return;

                    case NavBarStyle.WindowsVista:
                        DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, Corners.All); 
                        return;
				}
			}
            
            drawParams.DrawBorders();
        }

        #endregion DrawBorders

		#region DrawTheme
		// This is not really a themed button and should ignore the theme support
        /// <summary>
        /// Returns false to prevent drawing of the control by the theme.
        /// </summary>
        /// <param name="drawParams">A struct that contains properties and resources used for
        /// drawing elements</param>
        /// <returns></returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            return false;
        }
		#endregion //DrawTheme

        #region Enabled

        /// <summary>
        /// Indicates whether we can mouse over the control and its enabled result.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // An element with no item is reported as disabled.
                if (this.item == null)
                    return false;

                return this.item.EnabledResolved;
            }
            set
            {
                base.Enabled = value;
            }
        }
        #endregion Enabled

        #region InitAppearance

        /// <summary>
        /// Initializes appearance information
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraOfficeNavBar navBar = this.NavBar;

            // Resolve the item appearance.
            this.Item.ResolveAppearance(ref appearance, ref requestedProps);

            // In Windows XP the font is made small when the element is down.
            // We emulate it by making the font 1 point smaller.
            //
            if (this.IsPressed && this.Item.UsePressAnimationResolved)
            {
                // Example: a 9-point font draws at 8 points while the item is pressed. The change
                // applies only to this resolve pass, so the font returns to its normal size once
                // the item is no longer pressed.
                appearance.FontData.SizeInPoints -= 1;
            }
        }

        #endregion InitAppearance

        #region IsElementDrawn
        /// <summary>
        /// Indicates whether the element is currently being drawn.
        /// </summary>
        /// <value></value>
        public override bool IsElementDrawn
        {
            get
            {
                // The element being dragged is hidden in place while it is dragged.
                return !this.item.IsDragging;
            }
        }
        #endregion IsElementDrawn

        #region IsPressed

        /// <summary>
        /// Gets whether the element is currently pressed (depressed).
        /// </summary>
        public override bool IsPressed
        {
            get
            {
                if (this.isGeneratingBitmap)
                    return false;

                return base.IsPressed;
            }
        }
        #endregion IsPressed

        #region OnMouseDown
        
        /// <summary>
        /// Processes the mouse down event.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        /// <param name="adjustableArea">Whether to adjust the element's border area in preference to the element's content (e.g. like border sizing in a Grid).</param>
        /// <param name="captureMouseForElement">If a UIElement is returned, the element will be given mouse capture.</param>
        protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            if ( !this.NavBar.HasCustomizationSettings 
                || this.NavBar.CustomizationSettings.AllowItemDragging )
            {
                // A double-click never sets up a drag. The drag rectangle is one system drag size
                // centred on the press point; for example, with a 4x4 drag size and a press at
                // (10,10), the rectangle is (8,8,4,4).
                if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left && 1 == e.Clicks )
                {
                    Size dragSize = ScaledSystemInformation.GetDragSize( this.NavBar );
                    this.dragStartRectangle = new Rectangle( new Point( e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2 ), dragSize );
                }
            }
		
			// The pressed flag is cached before the image size and padding are reapplied, so that
			// both resolve with their pressed values.
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
				this.item.CachedPressedFlag = true;

            this.ScaledImageSize = this.item.ImageSizeResolved;

            // Also set the Padding on the element since we are now using a different effective padding when
            // i.e. using press animation 
            //
            this.Padding = this.item.ItemPaddingResolved;

            // Size and padding must be refreshed before the base handles the press, so that the
            // pressed layout is used right away.
            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );            
        }
        #endregion OnMouseDown

        #region OnMouseEnter
        /// <summary>
        /// Processes the the mouse entering the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            NavBarItem item = this.Item;

            if (item != null && item.SettingsResolved.DisplayPeekOnHover)
                item.InitiatePeekShowing();
        }
        #endregion OnMouseEnter

        #region OnMouseLeave
        /// <summary>
        /// Processes the the mouse leaving the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            NavBarItem item = this.Item;

            if (item != null)
                item.HaltPeekShowing();
        }
        #endregion OnMouseLeave

        #region OnMouseMove
        
        /// <summary>
        /// Processes the mouse move event.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
        {
            // A drag starts only after the pointer leaves the drag rectangle while the left button
            // is still down. Until then the move is treated as an ordinary press.
            if ( !this.dragStartRectangle.IsEmpty 
                && ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left ) )
            {
                DragManager dragManager = this.NavBar.DragManager;

                if ( dragManager.IsDragging )
                    dragManager.DragMove( e.Location );
                else if ( !this.dragStartRectangle.Contains( e.Location ) )
                {
					// The pressed look is cleared before the drag starts, so the item returns to
					// its unpressed size and padding.
					if (this.item.CachedPressedFlag)
					{
						this.item.CachedPressedFlag = false;

						this.ScaledImageSize = this.item.ImageSizeResolved;

						// Also set the Padding on the element since we are now using a different effective padding when
						// i.e. using press animation 
						//
						this.Padding = this.item.ItemPaddingResolved;
					}
                    dragManager.DragStart( this.item, e.Location );
                }
            }

            base.OnMouseMove( e );
        }
        #endregion OnMouseMove

        #region OnMouseUp

        /// <summary>
        /// Processes the mouse up event.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            // Right mouse button up shows the context menu of the item.
            //
            if ( e.Button == MouseButtons.Right )
            {
                NavBarItem item = this.Item;
                UltraOfficeNavBar navBar = this.NavBar;
                if ( null != item && null != navBar )
                {
                    // For a right-button release, the base handling runs first and then the
                    // context menu is shown. The method returns early and skips the pressed-state
                    // reset below.
                    bool retVal = base.OnMouseUp( e );
                    navBar.ShowContextMenuHelper(item, e.Location);
                    return retVal;
                }
            }
            else if ( !this.dragStartRectangle.IsEmpty )
            {
                // The drag rectangle is cleared whether or not a drag actually started. The drag
                // ends only if the bar reports that one is in progress.
                this.dragStartRectangle = Rectangle.Empty;

                UltraOfficeNavBar navBar = this.NavBar;
                if ( null != navBar && navBar.IsDragInProgress )
                    navBar.DragManager.DragEnd( e.Location );
            }

            bool returnValue = base.OnMouseUp( e );
			// The pressed flag is cleared after the base handling, and the size and padding are
			// then resolved from the unpressed state.
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
				this.item.CachedPressedFlag = false;

			this.ScaledImageSize = this.item.ImageSizeResolved;

			// Also set the Padding on the element since we are now using a different effective padding when
			// i.e. using press animation 
			//
			this.Padding = this.item.ItemPaddingResolved;
            return returnValue;
        }
        #endregion OnMouseUp

        #region PositionChildElements
        /// <summary>
        /// Positions the child elements of the ButtonUIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
            States state = States.None;
            if (this.item.IsHotTracking)
                state |= States.HotTracking;
            if (this.item.IsPressed)
                state |= States.Pressed;
            if (this.item.IsSelected)
                state |= States.Selected;

            ItemDisplayStyle displayStyle = this.item.SettingsResolved.DisplayStyle;

            UltraOfficeNavBar navBar = this.NavBar;

            TextPlacement textPlacement = navBar.TextPlacementResolved;

            // Only ImageAndText uses the bar's text placement; every other display style forces
            // DescriptionAbove.
            this.TextPlacement = displayStyle == ItemDisplayStyle.ImageAndText ? textPlacement : TextPlacement.DescriptionAbove;

            // Cache the padding so we can reset it on mouse up while still processing the prop get
            //
            this.Padding = this.IsPressed && this.Item.UsePressAnimationResolved ?
                            Constants.PressedItemPadding : Constants.ItemPadding;

            if (displayStyle == ItemDisplayStyle.Image ||
                displayStyle == ItemDisplayStyle.ImageAndText)
            {
                this.ScaleImage = ScaleImage.OnlyWhenNeeded;                

                this.item.SettingsResolved.ResolveAppearance(ref appearanceData, ref requestedProps, state, this.UIRole );
                
                Image image = appearanceData.GetImage( this.NavBar.ImageList );
                // When the appearance resolves no image, the bar's default item image is used
                // instead.
                if (image == null)
                    image = navBar.DefaultItemImage;
                this.Image = image;

                ((ImageUIElementBase)this.ImageAndTextElement.ImageElement).ColorMaps =
                    navBar.GetImageColorMapTable(appearanceData.Image, 
						this.Enabled ? appearanceData.ForeColor : appearanceData.ForeColorDisabled); 
            }
            else
                this.Image = null;

            if (displayStyle == ItemDisplayStyle.Text ||
                 displayStyle == ItemDisplayStyle.ImageAndText)
            {
                this.Text = this.item.TextResolved;
                this.RotateText = navBar.IsTextRotated();
            }
            else
                this.Text = null;

            base.PositionChildElements();
        }
        #endregion PositionChildElements

        #region Region

        /// <summary>
        /// Gets the drawing region for the element.
        /// </summary>
        public override Region Region
        {
            get
            {
                // Rounded border styles get a region cut to the border shape; ClipSelf clips
                // children to the element for the same styles.
                if (NavBarUtilities.IsRoundedBorderStyle(this.BorderStyle))
                    return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle, Corners.All);

                return base.Region;
            }
        }
        #endregion Region

        #endregion Methods

        #region Properties

        #region BorderSides

        /// <summary>
        /// Gets or sets which sides of the element to draw a border on.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // For the Office2003, Office2007 and VisualStudio2005 styles, a hot-tracked or
                // selected item with a solid border, on a bar that has a border of its own, draws
                // borders only on the sides across the bar's direction. The bar's own border
                // supplies the other two sides.
                if (this.BorderStyle == UIElementBorderStyle.Solid &&
                    (this.IsHotTracked || this.Item.IsSelected))
                {
                    UltraOfficeNavBar navBar = this.NavBar;
                    NavBarStyle navBarStyle = navBar.StyleResolved;
                    if ((navBarStyle == NavBarStyle.Office2003 || 
						navBarStyle == NavBarStyle.Office2007 ||
						navBarStyle == NavBarStyle.VisualStudio2005) &&
						navBar.BorderStyleResolved != UIElementBorderStyle.None)
                    {
                        if (navBar.OrientationResolved == NavBarOrientation.Horizontal)
                            return Border3DSide.Left | Border3DSide.Right;
                        else
                            return Border3DSide.Top | Border3DSide.Bottom;
                    }
                }

                return base.BorderSides;
            }
            set
            {
                base.BorderSides = value;
            }
        }
        #endregion BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the current border style for the element.  This is called to resolve the element's border style if the
        /// element's propertybasedborderstyle flag is not set to indicated it was explicitly set.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                NavBarItem navBarItem = this.Item;

                if ( null == navBarItem )
                    return UIElementBorderStyle.None;

                return navBarItem.SettingsResolved.BorderStyle;
            }
        }
        #endregion BorderStyle

        #region ButtonStyle

        /// <summary>
        /// Gets the button style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.Button3DSoft; }
        }
        #endregion ButtonStyle

        #region ClipSelf
        /// <summary>
        /// Returns or sets a boolean indicating if the drawing of children elements should be clipped
        /// to the rect of this element.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                if (NavBarUtilities.IsRoundedBorderStyle(this.BorderStyle))
                    return true;

                return base.ClipSelf;
            }
        }
        #endregion ClipSelf

        #region NavBar
        /// <summary>
        /// The owning NavBar of the Item
        /// </summary>
        public UltraOfficeNavBar NavBar
        {
            get
            {
                // For the ui builder, which requires a 0-item navbar in visual studio 2003...
                if (null == this.item)
                    return this.Control as UltraOfficeNavBar;
                return this.item.Control;
            }
        }
        #endregion NavBar

        #region Item
        /// <summary>
        /// The NavBarItem that is the primary context of this element
        /// </summary>
        public NavBarItem Item 
        { 
            get { return this.item; }
        }
        #endregion Item

		#region UIRole

		/// <summary>
		/// Returns the UIRole that dictates the uerole that the element is to abide by. 
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( null == this.item )
					return null;

				return this.item.UIRole;
			}
		}
		#endregion //UIRole

        #region WantsMouseHoverNotification

        /// <summary>
        /// Indicates that the element wants to be notified when the mouse hovers over it.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }
        #endregion WantsMouseHoverNotification
        
		#endregion Properties
    }
}

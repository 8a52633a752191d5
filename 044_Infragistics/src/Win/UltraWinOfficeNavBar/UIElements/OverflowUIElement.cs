using Infragistics.Win.UltraWinOfficeNavBar.Internal;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinOfficeNavBar.UIElements
{
    /// <summary>
    /// Element for displaying the overflow button of the NavBar.
    /// </summary>
    public class OverflowUIElement : ButtonUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Created on demand by the parent element and then reused across layouts.
        /// </summary>
        internal OverflowUIElement(UIElement parent) : base(parent) { }
        #endregion Constructor

        #region ButtonStyle

        /// <summary>
        /// Gets the button style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.Button3DSoft; }
        }
        #endregion ButtonStyle

        #region BorderStyle

        /// <summary>
        /// Returns the current border style for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraOfficeNavBar navBar = this.Control as UltraOfficeNavBar;
                // The overflow button uses the same border style as the bar's items, so the two
                // match.
                if (navBar != null)
                    return navBar.ItemSettingsResolved.BorderStyle;

                return UIElementBorderStyle.None;
            }
        }
        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Gets or sets which sides of the element to draw a border on.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                if (this.BorderStyle == UIElementBorderStyle.Solid &&
                    this.IsHotTracked)
                {
                    UltraOfficeNavBar navBar = this.NavBar;
                    NavBarStyle navBarStyle = navBar.StyleResolved;
                    if ((navBarStyle == NavBarStyle.Office2003 || 
						navBarStyle == NavBarStyle.Office2007 ||
						navBarStyle == NavBarStyle.VisualStudio2005) &&
						navBar.BorderStyleResolved != UIElementBorderStyle.None)
                    {
                        if (navBar.OrientationResolved == NavBarOrientation.Horizontal)
                            return System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Right;
                        else
                            return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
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

        #region DrawBackColor
        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> struct that was pre-initialized for this element
        /// in its current state.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor( ref drawParams );

            UltraOfficeNavBar navBar = this.NavBar;
            NavBarStyle navBarStyle = navBar.StyleResolved;
			
			switch (navBarStyle) {
                case NavBarStyle.Office2010:
                    // In Office2010 the overflow button always glows bottom-to-top and only while
                    // hot-tracked and not pressed.
                    if (!this.IsPressed && this.IsHotTracked)
                        DrawUtility.DrawGlowGradient(drawParams.ElementDrawingRect, GlowOrientation.BottomToTop, drawParams.Graphics, navBar.ColorTable.OfficeNavBarItemGlowColor, Color.Transparent, 30, 30, 100 ); 
                    break;

                    // WindowsVista style glow
                case NavBarStyle.WindowsVista:
                    // Passes false for the selected state, since the overflow button is never
                    // shown as selected.
                    DrawUtility.DrawWindowsVistaToolbarButtonOverlay(
                                                    ref drawParams,
                                                    this.Enabled,
                                                    this.IsPressed,
                                                    true,
                                                    false,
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

        #region DrawForeground

        /// <summary>
        /// Draws the foreground (text) of the element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> struct that was pre-initialized for this element
        /// in its current state.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            Image image = drawParams.AppearanceData.GetImage( this.NavBar.ImageList );
            
            // Three dots are drawn only when the appearance supplies no image.
            if (null == image)
            {
                // draw the ellipsis if we can't draw the image
                //
                Rectangle r = drawParams.ElementDrawingRect;

                // Calculate the center based on the element rect and not the client rect
                // so we get the correct result in flat mode
                Point center = new Point(r.X + r.Width/2, r.Y + r.Height/2);

                // The dots are placed closer together when the element is pressed and press animation is used.
                //
                int offset = this.NavBar.ItemSettingsResolved.UsePressAnimation && this.IsPressed ? 7 : 8;

                // At a zoom factor of 1, the dots are 4 pixels wide and 8 pixels apart, or 7 apart
                // when pressed with press animation. The middle dot sits on the centre and the
                // outer dots are one offset to each side.
                offset = Infragistics.Win.Utilities.GetZoomedValue(offset, drawParams.ZoomFactor, false);

                int size = Infragistics.Win.Utilities.GetZoomedValue(4, drawParams.ZoomFactor, false);

                // The caller's smoothing mode is restored even if a fill fails.
                SmoothingMode oldSmoothingMode = drawParams.Graphics.SmoothingMode;
                try
                {
                    drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    Rectangle dotRect = new Rectangle(center.X - offset - size / 2, center.Y - size / 2, size, size);
                    drawParams.Graphics.FillEllipse(drawParams.TextBrush, dotRect);
                    dotRect.X += offset;
                    drawParams.Graphics.FillEllipse(drawParams.TextBrush, dotRect);
                    dotRect.X += offset;
                    drawParams.Graphics.FillEllipse(drawParams.TextBrush, dotRect);
                }
                finally
                {
                    drawParams.Graphics.SmoothingMode = oldSmoothingMode;
                }
            }
        }
        #endregion DrawForeground

        #region DrawImage
        /// <summary>
        /// Draws the image of the element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> struct that was pre-initialized for this element
        /// in its current state.</param>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            Image image = drawParams.AppearanceData.GetImage( this.NavBar.ImageList );
            Color imageColor = drawParams.AppearanceData.ForeColor;

            // The image is drawn only when there is a foreground color to remap it to. Without a
            // foreground color, nothing is drawn here at all.
            if (null != image && !imageColor.IsEmpty)
            {
                using (ImageAttributes ia = new ImageAttributes())
                {
                    // Use the GetImageColorMapTable method to get a ColorMap set with the appropriate color mappings.
                    //
                    ia.SetRemapTable(this.NavBar.GetImageColorMapTable(image, imageColor));

                    drawParams.DrawImage(image, this.RectInsideBorders, false, ia);
                }
            }
        }
        #endregion DrawImage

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

        #region InitAppearance
        /// <summary>
        /// Initializes the element's appearance.
        /// </summary>
        /// <param name="appearanceData">appearance structure that needs to be initialized.</param>
        /// <param name="requestedProps">Appearance props requested.</param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            UltraOfficeNavBar navBar = this.Control as UltraOfficeNavBar;
            if ( null != navBar )
                navBar.ResolveOverflowAppearance( ref appearanceData, ref requestedProps, this.GetState(), this.UIRole );

            base.InitAppearance(ref appearanceData, ref requestedProps);
		}
        #endregion InitAppearance

        #region OnMouseUp
        /// <summary>
        /// Processes the mouse up event on the element and shows the overflow menu.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            UltraOfficeNavBar navBar = this.NavBar;
            bool retVal = base.OnMouseUp( e );
            // The overflow menu opens on every mouse up, whichever button was released. It opens
            // after the base has finished handling the release.
            navBar.ShowOverflowMenuHelper( e.Location );
            return retVal;
        }
        #endregion OnMouseUp

        #region Region

        /// <summary>
        /// Gets the drawing region for the element.
        /// </summary>
        public override Region Region
        {
            get
            {
                if (NavBarUtilities.IsRoundedBorderStyle(this.BorderStyle))
                    return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle, Corners.All);

                return base.Region;
            }
        }
        #endregion Region

        #region UIRole

        /// <summary>
        /// Gets the UIRole with which the element is associated.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraOfficeNavBar navBar = this.NavBar;

                if (navBar == null)
                    return null;

                return navBar.GetUIRole("OfficeNavBarOverflowItem");
            }
        }
        #endregion UIRole

        #region NavBar

        /// <summary>
        /// Gets the OfficeNavBar control associated with the element.
        /// </summary>
        public UltraOfficeNavBar NavBar
        {
            get { return this.Control as UltraOfficeNavBar; }
        }
        #endregion NavBar

        #region Methods

        /// <summary>
        /// Supplies the state used to resolve the overflow appearance. Selected is never set for
        /// the overflow button.
        /// </summary>
        internal States GetState()
		{
			States state = States.None;
			if ( this.IsHotTracked )
				state |= States.HotTracking;
			if ( this.IsPressed )
				state |= States.Pressed;
			return  state;
		}
        #endregion Methods
    }
}

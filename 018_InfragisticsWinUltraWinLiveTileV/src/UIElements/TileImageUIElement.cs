/*
 * Draws a tile image inside the element's bounds, scaled, aligned, clipped and optionally
 * bordered. The Initialize overloads store the image, scaling mode, alpha and an optional
 * transparent-color map, and reset border sides and logo clipping. At paint time the instance
 * DrawImage resolves the alpha and hands everything to the static DrawImage, which asks ScaleRect
 * for the drawn size and offset, can re-center the image above the logo area, clips to the bounds
 * minus that area and the parent's rectangle, draws, restores the clip and then draws black border
 * lines. ScaleRect picks natural size, natural size at the origin or proportional scaling, using
 * GetScaleDimension and GetOffset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    #region TileImageUIElement

    /// <summary>
    /// Extends <see cref="ImageUIElement "/> returned when calling <see cref="ITileDesignResolver.CreateImageElement"/> that can
    /// be used to provide custom implementation of <see cref="IWin_Tile"/> or <see cref="IWin_TileGroup"/> 
    /// </summary>
    /// <seealso cref="IWin_Tile"/>
    /// <seealso cref="IWin_TileGroup"/>
    /// <seealso cref="ITileDesignResolver.CreateImageElement"/>
    public class TileImageUIElement : ImageUIElement
    {
        #region Private Members

        /// <summary>
        /// Sides that get a one-pixel black line after the image is drawn; set only through
        /// SetBorderSides and cleared by every Initialize.
        /// </summary>
        private Border3DSide borderSides;
        /// <summary>
        /// When true, the static DrawImage keeps the image out of the logo strip at the bottom of
        /// the bounds; cleared by every Initialize.
        /// </summary>
        private bool clipToLogoArea;
        /// <summary>
        /// Alpha passed to the drawing call; the default 0 is replaced by 255 when painting.
        /// </summary>
        private short alpha;
        /// <summary>
        /// Flags read by ScaleRect; this initial value is overwritten by every Initialize call.
        /// </summary>
        private ImageScaling scaling = ImageScaling.FillWhenLarger;

        #endregion Private Members
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TileImageUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="image">The <see cref="TileImage"/>.</param>
        /// <param name="alpha">The alpha value to use when drawing the image (0-255).</param>
        public TileImageUIElement(UIElement parent, TileImage image, short alpha = 0)
            : base(parent, (Image)null)
        {
            // Image, scaling and transparent color all come from the TileImage, so a null image
            // argument throws here before anything is stored.
            this.Initialize(image.ImageResolved, image.Scaling, image.TransparentColorResolved, alpha);
        }

        internal TileImageUIElement(UIElement parent, Image image, ImageScaling scaling, Color transparentColor, short alpha = 0)
            : base(parent, (Image)null)
        {
            this.Initialize(image, scaling, transparentColor, alpha);
        }

        /// <summary>
        /// Re-initializes a recycled element from a TileImage with the same field resets as a new
        /// one.
        /// </summary>
        internal void Initialize(TileImage image, short alpha = 0)
        {
            this.Initialize(image.ImageResolved, image.Scaling, image.TransparentColorResolved, alpha);
        }

        /// <summary>
        /// Each field that affects drawing is set here, so a recycled element carries nothing over
        /// from its previous use; callers must call SetBorderSides or SetClipToLogoArea again after
        /// this if they need them.
        /// </summary>
        internal void Initialize(Image image, ImageScaling scaling, Color transparentColor, short alpha)
        {
            this.Image = image;
            this.scaling = scaling;
            this.alpha = alpha;

            // Cleared first so a map from a previous use does not survive when the new color is
            // empty or transparent.
            base.ColorMaps = null;

            // An empty or transparent color means that no color is mapped to transparent.
            if (!transparentColor.IsEmpty && transparentColor != Color.Transparent)
            {
                // Pixels of the given color are remapped to transparent when the image is drawn
                // through the ImageAttributes built from this map.
                var colorMap = new ColorMap { OldColor = transparentColor, NewColor = Color.Transparent };
                base.ColorMaps = new ColorMap[] { colorMap };
            }

            this.borderSides = 0;
            this.clipToLogoArea = false;
        }

        internal TileImageUIElement(UIElement parent, UltraLiveTileView control, LiveTileContentImageElement imageElement)
            : base(parent, (Image)null)
        {
            this.Initialize(control, imageElement);
        }

        /// <summary>
        /// The content element becomes the primary context, and the image variant matching the
        /// control's ResolutionScale is used with the alpha stored on the element's image.
        /// </summary>
        internal void Initialize(UltraLiveTileView control, LiveTileContentImageElement imageElement)
        {
            this.PrimaryContext = imageElement;

            var image = imageElement.Image[control.ResolutionScale];
            this.Initialize(image, imageElement.Image.Alpha);
        }
        #endregion // Constructor

        #region Properties

        #region BorderSides

        /// <summary>
        /// Gets a value indicating the sides of the TileImageUIElement that a border should be drawn on.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return this.borderSides; }
        }


        #endregion //BorderSides

        #region SetBorderSides

        /// <summary>
        /// Sets the sides of the element that a border should be drawn on.
        /// </summary>
        internal void SetBorderSides(Border3DSide value)
        {
            this.borderSides = value;
        }
        #endregion //SetBorderSides	

        #region ClipToLogoArea

        /// <summary>
        /// Sets a boolean value indicating whether the image will be diplayed within the logo area
        /// </summary>
        internal void SetClipToLogoArea(bool value)
        {
            this.clipToLogoArea = value;
        }
        #endregion //ClipToLogoArea	

        #endregion //Properties

        #region Methods

        #region ClipImage

        /// <summary>
        /// Draws the image of the element.
        /// </summary>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            var control = this.Control as UltraLiveTileView;
            var rect = this.Rect;
            // A stored alpha of 0 means "unset" and is drawn as 255; any positive value is passed
            // through unchanged.
            var alpha = this.alpha > 0 ? this.alpha : (short)255;

            AnimatedImageManager.AnimateImage(this.Image, this);

            DrawImage(
                this.Image, 
                drawParams.Graphics, 
                this.Rect, 
                control, 
                drawParams.AppearanceData, 
                this.scaling, 
                this.ColorMaps, 
                this.clipToLogoArea, 
                alpha,
                this.parentElement,
                this.BorderSides);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void DrawImage(
            Image image, 
            Graphics g, 
            Rectangle bounds, 
            UltraLiveTileView control, 
            AppearanceData appData, 
            ImageScaling scaling, 
            ColorMap[] colorMaps, 
            bool clipToLogoArea = false, 
            short alpha = 255, 
            UIElement parentElement = null,
            Border3DSide borderSides = 0)
        {
            // Without an image or a Graphics nothing is drawn, including the border lines.
            if (image == null || g == null)
                return;

            var metrics = control != null ? control.Metrics : null;
            // Without a control the scale falls back to the utility's current scale, but metrics
            // stays null, so no logo area is reserved.
            var scale = control != null ? control.ResolutionScale : TileViewUtilities.CurrentResolutionScale;

            int logoAreaHeight = 0;

            if (clipToLogoArea && metrics != null)
                logoAreaHeight = metrics[scale].LogoAreaHeight;

            Point offset = Point.Empty;
            // ScaleRect returns the size to draw and fills offset with the image's position
            // relative to the bounds' top-left corner.
            Size size = ScaleRect(image.Size, bounds.Size, scaling, ref appData, out offset);
            ImageAttributes attrib = GetImageAttributes(colorMaps);

            // current location
            Rectangle rectImage = new Rectangle(bounds.X + offset.X, bounds.Y + offset.Y, size.Width, size.Height);

            // Used as the source height, so the source rectangle always covers the full image.
            int logoHeight = image.Size.Height;

            // LogoAreaHeight, if any, to adjust for.            
            if (logoAreaHeight > 0)
            {
                // The logo strip is removed from the bottom of the available height before
                // re-centering.
                Rectangle fullRect = bounds;
                fullRect.Height -= logoAreaHeight;

                // This recomputes offset.Y after rectImage was already built, so rectImage is
                // moved to the recomputed location.
                if (size.Height < fullRect.Height)
                {
                    // Re-centers vertically in the space above the logo, ignoring VAlign: bounds
                    // height 150, logo 30 and image height 60 give 120 / 2 - 60 / 2 = 30, so the
                    // image starts 30 pixels below bounds.Y. Images at least as tall as that space
                    // keep ScaleRect's offset.
                    offset.Y = fullRect.Height / 2 - size.Height / 2;
                    rectImage.Y = bounds.Y + offset.Y;
                }
            }

            // Save the original clip so it can be restored.
            var origClip = g.Clip;
            try
            {
                // Restrict the image to the area above the logo area.
                RectangleF rectImageClip = bounds;
                // The clip excludes the logo strip; with no logo area this subtracts 0 and the
                // clip is the full bounds.
                rectImageClip.Height -= logoAreaHeight;

                // Keep the image from drawing outside of the element that is rendering the image.
                //
                Rectangle rectParent;
                if (parentElement != null)
                {
                    rectParent = parentElement.Rect;
                    // Intersecting with the parent's rectangle keeps a scaled or offset image from
                    // painting outside the parent; an empty intersection means nothing is drawn.
                    rectImageClip.Intersect(rectParent);
                }
                
                // The new Region is assigned as the clip and disposed after drawing; the finally
                // block puts the saved clip back whether or not drawing throws.
                using (Region newClip = g.Clip = new Region(rectImageClip))
                {
                    Rectangle rectSource = new Rectangle(0, 0, image.Size.Width, logoHeight);
                    // The whole source image is mapped onto rectImage, which may be larger than
                    // the bounds in fill modes; the clip trims the excess.
                    DrawUtility.DrawImage(g, image, alpha, rectImage, rectSource, bounds, attrib, false);
                }
            }
            finally
            {
                // restore the clip
                g.Clip = origClip;
            }

            // Borders are drawn after the clip is restored, so they are not cut by the logo or
            // parent clipping; each line runs along the inner edge, ending at Right - 1 or Bottom
            // - 1.
            if (borderSides != 0)
            {
                Point start = Point.Empty;
                Point end = Point.Empty;

                using (Pen pen = new Pen(Color.Black))
                {
                    if ((borderSides & Border3DSide.Left) == Border3DSide.Left)
                    {
                        start = bounds.Location;
                        end = start;
                        end.Offset(0, bounds.Height - 1);
                        g.DrawLine(pen, start, end);
                    }

                    if ((borderSides & Border3DSide.Top) == Border3DSide.Top)
                    {
                        start = bounds.Location;
                        end = start;
                        end.Offset(bounds.Width - 1, 0);
                        g.DrawLine(pen, start, end);
                    }

                    if ((borderSides & Border3DSide.Right) == Border3DSide.Right)
                    {
                        start = new Point(bounds.Right - 1, bounds.Top);
                        end = new Point(bounds.Right - 1, bounds.Bottom - 1);
                        g.DrawLine(pen, start, end);
                    }

                    if ((borderSides & Border3DSide.Bottom) == Border3DSide.Bottom)
                    {
                        start = new Point(bounds.Left, bounds.Bottom - 1);
                        end = new Point(bounds.Right - 1, bounds.Bottom - 1);
                        g.DrawLine(pen, start, end);
                    }
                }
            }
        }

        /// <summary>
        /// Aligns an unscaled image: Left and Top, or any other value, leave 0, Center and Middle
        /// use half the spare space, Right and Bottom use all of it. A 60-wide image in a 100-wide
        /// area with Center gets X = 20.
        /// </summary>
        private static Point GetOffset(Size size, Size fitTo, HAlign hAlign, VAlign vAlign)
        {
            Point offset = Point.Empty;
            int width = fitTo.Width - size.Width;
            int height = fitTo.Height - size.Height;

            switch (hAlign)
            {
                case HAlign.Center:
                    offset.X = (int)(width / 2.0);
                    break;
                case HAlign.Right:
                    offset.X = width;
                    break;
            }

            switch (vAlign)
            {
                case VAlign.Middle:
                    offset.Y = (int)(height / 2.0);
                    break;
                case VAlign.Bottom:
                    offset.Y = height;
                    break;
            }

            return offset;
        }

        private static Size ScaleRect(Size size, Size fitTo, ImageScaling scaling, ref AppearanceData appData, out Point offset)
        {
            offset = Point.Empty;

            // A zero dimension is returned unchanged, which also avoids dividing by zero in the
            // percent calculation below.
            if (size.Width == 0 || size.Height == 0)
                return size;

            int scaledWidth = 0, scaledHeight = 0;
            var fillWhenSmaller = (scaling & ImageScaling.FillWhenSmaller) == ImageScaling.FillWhenSmaller;
            var fillWithLarger = (scaling & ImageScaling.FillWhenLarger) == ImageScaling.FillWhenLarger;

            bool needsNoScaling = size.Width <= fitTo.Width && size.Height <= fitTo.Height;
            // Because && binds tighter than ||, this is true when the image overflows and
            // FillWhenLarger is set, or whenever ScaleToFit is set.
            bool requiresScale = !needsNoScaling && fillWithLarger || (scaling & ImageScaling.ScaleToFit) == ImageScaling.ScaleToFit;

            // An image that fits and is not asked to grow keeps its natural size and is placed by
            // the appearance's ImageHAlign and ImageVAlign.
            if (!fillWhenSmaller && needsNoScaling)
            {
                offset = GetOffset(size, fitTo, appData.ImageHAlign, appData.ImageVAlign);
                return size;
            }
            else if (!needsNoScaling && !requiresScale)
            {
                offset = Point.Empty;
                return size;
            }

            // These absolute size differences matter only when the image fits and is being
            // enlarged.
            scaledWidth = Math.Abs(size.Width - fitTo.Width);
            scaledHeight = Math.Abs(size.Height - fitTo.Height);

            bool sameDimension = fitTo.Width == fitTo.Height;
            bool scaleWidth = true;
            Size rect;
            int wOff;

            // For a small image: a square target scales by width when the image is taller than
            // wide; otherwise the axis with the larger gap wins. 40x20 into 100x50 has gaps 60 and
            // 30, so it scales by width, 2.5 times, to 100x50.
            if (needsNoScaling)
                scaleWidth = sameDimension ? size.Width < size.Height : (scaledWidth > scaledHeight);
            else if (fillWithLarger)
            {
                Orientation dimension = GetScaleDimension(size, fitTo);
                scaleWidth = dimension == Orientation.Horizontal;
            }
            else
            {
                // Pure ScaleToFit on an overflowing image: a square image follows the wider target
                // side, any other image its longer side.
                scaleWidth = size.Width == size.Height ? fitTo.Width > fitTo.Height : size.Width > size.Height;
            }

            rect = ScaleRect(size, fitTo, scaleWidth);

            // With only ScaleToFit, a result that overflows is redone on the other axis: 200x100
            // into 100x20 first scales by width to 100x50, which is too tall, then by height, 0.2
            // times, to 40x20.
            if (requiresScale && !fillWhenSmaller && !fillWithLarger)
            {
                if (rect.Width > fitTo.Width || rect.Height > fitTo.Height)
                {
                    scaleWidth = !scaleWidth;
                    rect = ScaleRect(size, fitTo, scaleWidth);
                }
            }

            // Centered by default; the offset goes negative when the scaled size exceeds fitTo, so
            // the overflow is split evenly and clipped.
            offset.X = (fitTo.Width - rect.Width) / 2;
            offset.Y = (fitTo.Height - rect.Height) / 2;
            wOff = 0;

            // Scaling by width leaves any spare room vertical, so only VAlign can move the image,
            // and only when that room is positive; scaling by height likewise uses HAlign.
            if (scaleWidth && appData.ImageVAlign != VAlign.Middle)
            {
                wOff = fitTo.Height - rect.Height;

                if (wOff > 0)
                    offset.Y = appData.ImageVAlign == VAlign.Top ? 0 : wOff;
            }
            else if (!scaleWidth && appData.ImageHAlign != HAlign.Center)
            {
                wOff = fitTo.Width - rect.Width;

                if (wOff > 0)
                    offset.X = appData.ImageHAlign == HAlign.Left ? 0 : wOff;
            }

            return rect;
        }

        private static Size ScaleRect(Size size, Size fitTo, bool scaleWidth)
        {
            // Uniform factor from the chosen axis; both results are rounded up, so a side may
            // exceed fitTo by a pixel.
            double percent = scaleWidth ? fitTo.Width / (double)size.Width : fitTo.Height / (double)size.Height;

            int w = (int)Math.Ceiling(size.Width * percent);
            int h = (int)Math.Ceiling(size.Height * percent);

            return new Size(w, h);
        }

        /// <summary>
        /// Chooses the axis for FillWhenLarger so the scaled image covers fitTo in both dimensions.
        /// For 200x100 into 100x100 the first choice is horizontal, giving 100x50, which leaves a
        /// vertical gap, so it switches to vertical: 200x100, later cropped by the clip.
        /// </summary>
        private static Orientation GetScaleDimension(Size size, Size fitTo)
        {
            Orientation dimension = Orientation.Horizontal;

            if (size.Width < fitTo.Width)
                dimension = Orientation.Horizontal;
            else if (size.Height < fitTo.Height)
                dimension = Orientation.Vertical;

            double percent = dimension == Orientation.Horizontal ? fitTo.Width / (double)size.Width : fitTo.Height / (double)size.Height;

            int w = (int)Math.Ceiling(size.Width * percent);
            int h = (int)Math.Ceiling(size.Height * percent);
            Size rect = new Size(w, h);

            if (rect.Width < fitTo.Width || rect.Height < fitTo.Height)
                dimension = dimension == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;

            return dimension;
        }

        #endregion //ClipImage

        #region InitAppearance

        /// <summary>
        /// This method is called to reset the appearance arguments prior to the calls
        /// to the UIElements GetAppearance method.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The base appearance is resolved first so the designer cursor set below is not
            // replaced.
            base.InitAppearance(ref appearance, ref requestedProps);

            IDesignerElement designerElement = this.parentElement as IDesignerElement;
            if (designerElement != null)
            {
                // if this is the designer element then default various properties to allow it 
                // to be shifted around using the mouse
                appearance.Cursor = Cursors.SizeAll;
                // Clearing the flag marks the cursor as resolved, so later resolution keeps the
                // SizeAll cursor shown inside a designer element.
                requestedProps &= ~AppearancePropFlags.Cursor;
            }
        }

        #endregion //InitAppearance
        #endregion //Methods
	}
    #endregion TileImageUIElement
}

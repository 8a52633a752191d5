using System;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// UIElement for an application bar button. 
    /// </summary>
    public class ApplicationBarButtonUIElement : UIElementBase
    {
        /// <summary>
        /// Creates a new ApplicationBarButtonUIElement. 
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="button">The button context.</param>
        public ApplicationBarButtonUIElement(UIElement parent, ApplicationBarButton button)
            : base(parent)
        {
            Initialize(button);
        }

        /// <summary>
        /// Initializes the element. 
        /// </summary>
        /// <param name="button">The button context.</param>
        public void Initialize(ApplicationBarButton button)
        {
            this.PrimaryContext = button;
        }

        /// <summary>
        /// The button context.
        /// </summary>
        public ApplicationBarButton Button
        {
            get { return this.PrimaryContext as ApplicationBarButton; }
        }

        /// <summary>
        /// Indicates whether the element wants to handle the MouseDown event.
        /// </summary>
        protected override bool HandlesMouseDown
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the current state for this element.
        /// </summary>
        public RoleState State
        {
            // Combines the flags. Pressed is only added while the element is also hot-tracked, and
            // Checked is added when this button is the bar's active button. With no button it is
            // always Normal.
            get
            {
                var button = this.Button;
                if (button == null)
                    return RoleState.Normal;

                RoleState s = RoleState.Normal;
                if (this.IsHotTracking)
                {
                    s |= RoleState.HotTracked;
                    if (this.IsLeftButtonDown)
                        s |= RoleState.Pressed;
                }

                ApplicationBar appBar = button.ApplicationBar;
                ApplicationBarButton active = appBar != null ? appBar.ActiveButton : null;
                if (appBar != null && active != null && active == button)
                    s |= RoleState.Checked; 

                return s;
            }
        }

        /// <summary>
        /// Border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.TwoColor;
            }
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        /// <param name="control">The incoming control.</param>
        /// <param name="recycled">The incoming collection of elements to recycle (if any)</param>
        /// <param name="rectInsideBorders">The connent area for the element.</param>
        /// <param name="isScrolling">Indicates whether the view is currently scrolling.</param>
        internal override void PositionChildElements(UltraLiveTileView control,
            UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
        {
            // add a single child element which fills the interior of the tile and 
            // is where the image and/or text is rendered. 
            var button = this.Button;

            if (button == null)
                return; 

            string text = button.Text;
            bool hasText = !string.IsNullOrEmpty(text);

            // Only the image flags are requested; they are the only values needed to decide
            // whether an image child is made.
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageTransparentColor; 
            AppearanceData appearance = new AppearanceData();
            this.InitAppearance(ref appearance, ref flags);

            var image = appearance.Image as Image; 

            // A button with neither text nor image gets no children.
            if (!hasText && image == null)
                return; 

            // set the text rect appropriately.
            var m = control.InternalMetrics;
            var padding = control.Metrics.ApplicationBarTextPadding; 
            // The text band is sized for two lines plus bottom padding. For example, a 15-pixel
            // line with 4 pixels of bottom padding gives a band of 34.
            var lineHeight = m.AppBarButtonTextSize[null].Height;

            // account for 2 lines of text.
            lineHeight *= 2;

            // add the padding for the bottom of the text. 
            lineHeight += padding.Bottom; 

            Rectangle textRect = rectInsideBorders;
            // The band sits at the bottom of the button and is shifted down by the top padding.
            textRect.Y = rectInsideBorders.Bottom - lineHeight + padding.Top;
            textRect.X += padding.Left; 
            textRect.Height = lineHeight;
            textRect.Width = rectInsideBorders.Width - padding.Size.Width; 

            if (image != null)
            {
                ImageUIElement child = UIElementBase.Recycle(recycled, typeof(ImageUIElement), null) as ImageUIElement;

                if (child == null)
                {
                    child = new ImageUIElement(this, image);
                }
                else
                {
                    child.Image = image; 
                }

                child.Scaled = true;
                
                // account for the inflation of the text. 
                var childRect = rectInsideBorders;
                // The image gets what is left above the text band. It is reduced even when the
                // button has no text.
                childRect.Height -= lineHeight + padding.Top; 

                // get the image size, and shrink it while the button is pressed.
                Size size = button.ImageSize;
                // A pressed button draws its image 2 pixels smaller in each dimension, so it looks
                // pushed in.
                if ((this.State & RoleState.Pressed) == RoleState.Pressed) 
                { 
                    size.Width -= 2; 
                    size.Height -= 2; 
                }

                // ensure the image is no bigger than the supplied area 
                size.Width = Math.Min(size.Width, childRect.Width);
                // The size is clamped to the available area so the image never spills into the
                // text band.
                size.Height = Math.Min(size.Height, childRect.Height);

                // get the image rect
                Rectangle imageRect = childRect;

                // center the image horizontally
                imageRect.X += childRect.Width / 2;
                // Centres the image. For example, an area 80 wide with a 32-wide image gives X +
                // 40 - 16 = X + 24.
                imageRect.X -= size.Width / 2;

                // center the image vertically
                imageRect.Y += childRect.Height / 2;
                imageRect.Y -= size.Height / 2;

                imageRect.Size = size;

                child.Rect = imageRect;

                this.ChildElements.Add(child);
            }

            if (!string.IsNullOrEmpty(text))
            {
                TextUIElement textElement = UIElementBase.Recycle(recycled, typeof(TextUIElement), null) as TextUIElement;

                if (textElement == null)
                {
                    textElement = new TextUIElement(this, text);
                }
                else
                {
                    textElement.Text = text;
                }

                textElement.Rect = textRect;
                
                // align text 
                textElement.TextHAlign = HAlign.Center;
                textElement.TextVAlign = VAlign.Top;

                // enable wrapping. 
                textElement.MultiLine = true;
                textElement.WrapText = true;
                this.ChildElements.Add(textElement);
            }
        }

        /// <summary>
        /// Resolves the appearance of the button.
        /// </summary>
        internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager,
            ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            // State is passed so that pressed, hot and checked buttons resolve different
            // appearances.
            appearanceManager.ResolveApplicationBarButtonAppearance(ref appearance, ref flags, this.Button, this.State);

            // exclude image/font-related properties since they are resolved from the component role directly
            // and not it's corresponding element role. 
            flags &= ~AppearancePropFlags.ImageTransparentColor; 
            // These flags are cleared after resolving, so image transparent colour and font are
            // left for the component role to resolve.
            flags &= ~AppearancePropFlags.FontData;
        }

        /// <summary>
        /// Overridden to ensure the mouse up event is captured, allowing for the click action of the button to run. 
        /// </summary>
        /// <param name="e">The MouseEventArgs.</param>
        /// <param name="adjustableArea">Adjustable area.</param>
        /// <param name="captureMouseForElement">The captureMouseForElement object.</param>
        /// <returns>True if the element consumed the event.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // capture the mouse, so the OnMouseUp and OnClick members are called.
            // ElementMouseCaptureRestricted isn't necessary since we handle the hot-tracking. 
            captureMouseForElement = this; 
            
            // dirty the child elements to re-create them
            this.DirtyChildElements(); 

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Overridden. Re-creates the child elements when the mouse is released. 
        /// </summary>
        /// <param name="e">The mouse event args.</param>
        /// <returns></returns>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // dirty the child elements to re-create them
            this.DirtyChildElements();

            // Rebuilding the children restores the image to full size after release.
            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Only a left click runs the button's action. It returns false when there is no bar, which
        /// leaves the event unhandled.
        /// </summary>
        internal override bool OnMouseClick(System.Windows.Forms.MouseButtons mouseButton)
        {
            if (mouseButton == System.Windows.Forms.MouseButtons.Left)
            {
                var button = this.Button;
                var appBar = button != null ? button.ApplicationBar : null; 

                if (appBar == null)
                    return false;

                return appBar.DoButtonClick(this, UIActionNotification.UIAction.Primary);
            }

            return false; 
        }

        /// <summary>
        /// Returns the UIRole for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Throws if no button is set.
                return this.Button.UIRole;
            }
        }
    }
}

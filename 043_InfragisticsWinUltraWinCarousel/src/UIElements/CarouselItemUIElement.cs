using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinCarousel.Internal;

namespace Infragistics.Win.UltraWinCarousel.UIElements
{
    /// <summary>
    /// The element of a carousel item: its image, scaled to the item's size on the path, with its
    /// text below, in the item's resolved appearance. A click clicks, activates or selects the item.
    /// </summary>
    public class CarouselItemUIElement : ButtonUIElementBase
    {
        private CarouselItem item;
        private short alphaLevel = 255;
        private float scaleFactor = 1f;
        private ParsedFormattedTextValue value;

        internal CarouselItemUIElement(UIElement parent, CarouselItem item)
            : base(parent)
        {
            this.item = item;
        }

        internal void Initialize(CarouselItem item)
        {
            this.item = item;
            this.DirtyChildElements(false);
        }

        /// <summary>The item the element shows.</summary>
        public CarouselItem Item
        {
            get { return this.item; }
        }

        public override object PrimaryContext
        {
            get { return this.item; }
        }

        /// <summary>The opacity the item is drawn with (0 to 255).</summary>
        public short AlphaLevel
        {
            get { return this.alphaLevel; }
            set { this.alphaLevel = value; }
        }

        /// <summary>The item's size relative to the control's item size.</summary>
        public float ScaleFactor
        {
            get { return this.scaleFactor; }
            set { this.scaleFactor = value; }
        }

        /// <summary>The item's text (its markup parsed).</summary>
        public ParsedFormattedTextValue Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        internal VisibleItemInfo ItemInfo { get; set; }

        /// <summary>Whether the appearance's text placement is used; when false the text goes below the image.</summary>
        public bool UseTextPlacement { get; set; }

        /// <summary>When the image is scaled to the space it has.</summary>
        public ScaleImage ScaleImage { get; set; }

        public override bool Enabled
        {
            get { return this.item != null && this.item.SettingsResolved.Enabled && base.Enabled; }
        }

        public override ISelectableItem SelectableItem
        {
            get { return this.item; }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.item != null)
                this.item.ResolveAppearance(ref appearance, ref requestedProps);
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (!drawParams.AppearanceData.BackColor.IsEmpty)
                base.DrawBackColor(ref drawParams);
        }

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if (!drawParams.AppearanceData.BorderColor.IsEmpty)
                base.DrawBorders(ref drawParams);
        }

        /// <summary>The rectangle of the text: a line (at the scaled font) at the bottom, or the whole element with text placement.</summary>
        private Rectangle GetTextRect(ref UIElementDrawParams drawParams, Font font)
        {
            Rectangle rect = this.RectInsideBorders;
            if (this.UseTextPlacement || this.value == null || this.value.PlainText.Length == 0)
                return rect;
            int height = Math.Min(rect.Height, font.Height + 2);
            return new Rectangle(rect.X, rect.Bottom - height, rect.Width, height);
        }

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            Image image = this.GetImage(ref drawParams);
            if (image == null)
                return;

            Rectangle rect = this.RectInsideBorders;
            using (Font font = this.GetScaledFont(ref drawParams))
            {
                if (!this.UseTextPlacement && this.value != null && this.value.PlainText.Length > 0)
                    rect.Height -= this.GetTextRect(ref drawParams, font).Height;
            }
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            Size size = image.Size;
            bool scale = this.ScaleImage == ScaleImage.Always
                || (this.ScaleImage != ScaleImage.Never && (size.Width > rect.Width || size.Height > rect.Height));
            if (scale)
            {
                double ratio = Math.Min(rect.Width / (double)size.Width, rect.Height / (double)size.Height);
                size = new Size(Math.Max(1, (int)(size.Width * ratio)), Math.Max(1, (int)(size.Height * ratio)));
            }
            Rectangle imageRect = DrawUtility.AlignRect(rect, size, HAlign.Center, VAlign.Middle);
            UltraCarousel carousel = this.item == null ? null : this.item.Control;
            Color transparent = carousel == null ? Color.Transparent : carousel.ImageTransparentColorResolved;
            DrawUtility.DrawImage(drawParams.Graphics, image, imageRect, transparent, this.Enabled);
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            if (this.value == null || this.value.PlainText.Length == 0)
                return;
            AppearanceData appearance = drawParams.AppearanceData;
            using (Font font = this.GetScaledFont(ref drawParams))
            {
                Rectangle rect = this.GetTextRect(ref drawParams, font);
                DrawUtility.DrawString(drawParams.Graphics, this.value.PlainText, font, drawParams.TextBrush, rect, ref appearance, this.UseTextPlacement);
            }
        }

        /// <summary>The item's image: its bound image, else its appearance's (from the control's image list).</summary>
        private Image GetImage(ref UIElementDrawParams drawParams)
        {
            if (this.item == null)
                return null;
            Image image;
            if (this.item.GetBoundImage(out image) && image != null)
                return image;
            UltraCarousel carousel = this.item.Control;
            return drawParams.AppearanceData.GetImage(carousel == null ? null : carousel.ImageList);
        }

        private Font GetScaledFont(ref UIElementDrawParams drawParams)
        {
            Font font = drawParams.Font;
            float size = Math.Max(1f, font.Size * (this.scaleFactor <= 0 ? 1f : this.scaleFactor));
            return new Font(font.FontFamily, size, font.Style, font.Unit);
        }

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
            this.DirtyChildElements(true);
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
            this.DirtyChildElements(true);
        }

        /// <summary>With no selection the click raises ItemClick (and activates the item); otherwise it selects by the mouse and modifier keys.</summary>
        protected override bool ButtonClick()
        {
            UltraCarousel carousel = this.item == null ? null : this.item.Control;
            if (carousel == null || !this.Enabled)
                return false;

            if (carousel.SelectionTypeResolved == SelectionType.None)
            {
                carousel.RaiseItemClick(this.item, UIActionNotification.UIAction.Mouse);
                return true;
            }

            Keys modifiers = Control.ModifierKeys;
            carousel.SelectionManager.SelectionStrategy.ProcessKeyBoardItem(this.item, (modifiers & Keys.Shift) != 0, (modifiers & Keys.Control) != 0);
            carousel.SetActiveItem(this.item, true, UIActionNotification.UIAction.Mouse);
            return true;
        }
    }
}

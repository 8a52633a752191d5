using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCarousel.UIElements
{
    /// <summary>
    /// The carousel's scroll buttons: for each spin button type a backward and a forward button, laid
    /// out along the scrolling orientation as first, previous page, previous item, next item, next page,
    /// last.
    /// </summary>
    public class CarouselButtonsUIElement : UIElement
    {
        /// <summary>
        /// Ordered from outermost to innermost. The backward pass walks this array as it stands and
        /// the forward pass walks it reversed, which gives first, previous page, previous item,
        /// next item, next page, last.
        /// </summary>
        private static readonly SpinButtonTypes[] Order = { SpinButtonTypes.FirstLast, SpinButtonTypes.NextPage, SpinButtonTypes.NextItem };

        internal CarouselButtonsUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>The spin buttons shown.</summary>
        public SpinButtonTypes SpinButtonTypes { get; set; }

        /// <summary>Horizontal: the buttons side by side; vertical: one above the other.</summary>
        public Orientation Orientation { get; set; }

        protected override bool DrawsBackground
        {
            get { return false; }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        /// <summary>
        /// Rebuilds the child list on each layout. An existing button of the same type and
        /// direction is reused, so the same element object is kept across layouts.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            // The old children stay in oldElements for matching, and only the buttons placed below
            // are added back.
            this.childElementsCollection = null;

            UltraCarousel carousel = this.Control as UltraCarousel;
            // 24 by 24 is used when the element is not hosted in an UltraCarousel.
            Size buttonSize = carousel != null ? carousel.ScrollButtonSize : new Size(24, 24);
            Rectangle rect = this.Rect;
            int offset = 0;

            // Backward buttons from the outermost in, then forward buttons from the innermost out.
            for (int pass = 0; pass < 2; pass++)
            {
                bool forward = pass == 1;
                for (int i = 0; i < Order.Length; i++)
                {
                    SpinButtonTypes type = Order[forward ? Order.Length - 1 - i : i];
                    // A type is shown only when all of its bits are set in SpinButtonTypes.
                    if ((this.SpinButtonTypes & type) != type)
                        continue;

                    CarouselScrollButtonUIElement button = null;
                    foreach (UIElement old in oldElements)
                    {
                        CarouselScrollButtonUIElement candidate = old as CarouselScrollButtonUIElement;
                        if (candidate != null && candidate.ButtonType == type && candidate.Forward == forward)
                        {
                            button = candidate;
                            break;
                        }
                    }
                    if (button == null)
                        button = new CarouselScrollButtonUIElement(this, type, forward);

                    button.Rect = this.Orientation == Orientation.Horizontal
                        ? new Rectangle(rect.X + offset, rect.Y, buttonSize.Width, buttonSize.Height)
                        : new Rectangle(rect.X, rect.Y + offset, buttonSize.Width, buttonSize.Height);
                    // Buttons are packed edge to edge from the element's origin, with no wrapping
                    // or clipping. Six 24-pixel buttons sit at offsets 0, 24, 48, 72, 96 and 120.
                    offset += this.Orientation == Orientation.Horizontal ? buttonSize.Width : buttonSize.Height;
                    this.ChildElements.Add(button);
                }
            }
        }
    }

    /// <summary>
    /// One scroll button of the carousel: it draws an arrow (a double arrow for a page, an arrow to a
    /// bar for first and last) and scrolls the carousel when clicked.
    /// </summary>
    public class CarouselScrollButtonUIElement : ButtonUIElementBase
    {
        private readonly SpinButtonTypes buttonType;
        private readonly bool forward;

        internal CarouselScrollButtonUIElement(UIElement parent, SpinButtonTypes buttonType, bool forward)
            : base(parent)
        {
            this.buttonType = buttonType;
            this.forward = forward;
        }

        /// <summary>The kind of the button.</summary>
        public new SpinButtonTypes ButtonType
        {
            get { return this.buttonType; }
        }

        /// <summary>True for the next/last button, false for the previous/first button.</summary>
        public bool Forward
        {
            get { return this.forward; }
        }

        private UltraCarousel Carousel
        {
            get { return this.Control as UltraCarousel; }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Appearances are merged in this order: pressed, then hot-tracked, then the plain
            // scroll button appearance. The built-in colors below fill only a requested property
            // that none of these set, and clearing its flag marks it resolved.
            UltraCarousel carousel = this.Carousel;
            if (carousel != null)
            {
                if (this.IsPressed && carousel.HasScrollButtonPressedAppearance)
                    carousel.ScrollButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
                if (this.IsHotTracked && carousel.HasScrollButtonHotTrackedAppearance)
                    carousel.ScrollButtonHotTrackedAppearance.MergeData(ref appearance, ref requestedProps);
                if (carousel.HasScrollButtonAppearance)
                    carousel.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // When the button is both pressed and hot-tracked, the pressed color is used.
                appearance.BackColor = this.IsPressed ? Color.FromArgb(76, 170, 255) : this.IsHotTracked ? Color.FromArgb(40, 80, 140) : Color.FromArgb(20, 45, 90);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = Color.White;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = Color.FromArgb(76, 170, 255);
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Rectangle rect = this.RectInsideBorders;
            // The glyph area is the inner rectangle shrunk by a quarter on each side, which leaves
            // half its size: 20 by 20 gives 10 by 10 at offset 5. A side under 4 pixels is not
            // shrunk, because the integer division gives 0. Nothing is drawn when a side is zero
            // or less.
            rect.Inflate(-rect.Width / 4, -rect.Height / 4);
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            // The arrows follow the carousel's ScrollingOrientation. Outside a carousel they are
            // horizontal.
            bool horizontal = this.Carousel == null || this.Carousel.ScrollingOrientation == Orientation.Horizontal;
            int arrows = this.buttonType == SpinButtonTypes.NextPage ? 2 : 1;
            using (SolidBrush brush = new SolidBrush(drawParams.ForeColor))
            {
                // Each arrow gets an equal slot along the orientation, and first/last reserves one
                // extra slot for the bar. On a 12-pixel glyph, next page draws two 6-pixel arrows,
                // next item one 12-pixel arrow, and first/last one 6-pixel arrow.
                int step = (horizontal ? rect.Width : rect.Height) / (arrows + (this.buttonType == SpinButtonTypes.FirstLast ? 1 : 0));
                for (int i = 0; i < arrows; i++)
                {
                    Rectangle arrowRect = horizontal
                        ? new Rectangle(rect.X + i * step, rect.Y, step, rect.Height)
                        : new Rectangle(rect.X, rect.Y + i * step, rect.Width, step);
                    drawParams.Graphics.FillPolygon(brush, Arrow(arrowRect, horizontal, this.forward));
                }
                if (this.buttonType == SpinButtonTypes.FirstLast)
                {
                    // The 2-pixel bar sits at the far end (right or bottom) for a forward button
                    // and at the near end otherwise.
                    Rectangle bar = horizontal
                        ? new Rectangle(this.forward ? rect.Right - 2 : rect.X, rect.Y, 2, rect.Height)
                        : new Rectangle(rect.X, this.forward ? rect.Bottom - 2 : rect.Y, rect.Width, 2);
                    drawParams.Graphics.FillRectangle(brush, bar);
                }
            }
        }

        /// <summary>
        /// Returns a triangle filling r. Horizontal arrows point right when forward and left
        /// otherwise; vertical ones point down when forward and up otherwise.
        /// </summary>
        private static Point[] Arrow(Rectangle r, bool horizontal, bool forward)
        {
            if (horizontal)
                return forward
                    ? new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top + r.Height / 2), new Point(r.Left, r.Bottom) }
                    : new[] { new Point(r.Right, r.Top), new Point(r.Left, r.Top + r.Height / 2), new Point(r.Right, r.Bottom) };
            return forward
                ? new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Left + r.Width / 2, r.Bottom) }
                : new[] { new Point(r.Left, r.Bottom), new Point(r.Right, r.Bottom), new Point(r.Left + r.Width / 2, r.Top) };
        }

        protected override bool ButtonClick()
        {
            UltraCarousel carousel = this.Carousel;
            // Outside an UltraCarousel nothing is scrolled and false is returned.
            if (carousel == null)
                return false;
            // With InvertScrolling, the button scrolls the opposite way to the arrow it draws.
            bool forward = carousel.InvertScrolling ? !this.forward : this.forward;
            carousel.ScrollButtonClicked(forward, this.buttonType);
            return true;
        }
    }
}

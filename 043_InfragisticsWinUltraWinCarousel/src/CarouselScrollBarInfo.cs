using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The scroll position of the carousel: a scroll bar that is never shown, whose value is the
    /// position on the virtual path that the visible range is centred on.
    /// </summary>
    internal class CarouselScrollBarInfo : ScrollBarInfo
    {
        private readonly UltraCarousel carousel;

        internal CarouselScrollBarInfo(UltraCarousel carousel, Orientation orientation, AppearancesCollection appearances)
            : base(carousel, orientation, appearances)
        {
            this.carousel = carousel;
        }

        internal UltraCarousel Carousel
        {
            get { return this.carousel; }
        }
    }
}

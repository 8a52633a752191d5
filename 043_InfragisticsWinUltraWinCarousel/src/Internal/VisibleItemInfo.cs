using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
    /// <summary>
    /// An item placed in the visible range: which visible item it is, its position on the virtual path,
    /// and where, how large and how opaque it is drawn. A wrapped item appears as a further info with
    /// another position.
    /// </summary>
    internal class VisibleItemInfo
    {
        internal VisibleItemInfo(CarouselItem item)
            : this(item.VisibleIndex, item.VirtualPosition)
        {
        }

        internal VisibleItemInfo(int visibleItemIndex, int actualPosition)
        {
            this.VisibleItemIndex = visibleItemIndex;
            this.ActualPosition = actualPosition;
            this.Scale = 1f;
            this.Alpha = 255;
        }

        internal int VisibleItemIndex { get; private set; }

        internal int ActualPosition { get; private set; }

        /// <summary>The position as a fraction (0 to 1) of the visible range.</summary>
        internal float Percentage { get; set; }

        internal Point PointOnPath { get; set; }

        internal float Scale { get; set; }

        internal Size Size { get; set; }

        internal short Alpha { get; set; }

        /// <summary>Least opaque first, so the most opaque item draws last (on top).</summary>
        internal sealed class AlphaSortComparer : IComparer<VisibleItemInfo>
        {
            internal static readonly AlphaSortComparer Instance = new AlphaSortComparer();

            public int Compare(VisibleItemInfo x, VisibleItemInfo y)
            {
                int result = x.Alpha.CompareTo(y.Alpha);
                return result != 0 ? result : x.ActualPosition.CompareTo(y.ActualPosition);
            }
        }

        /// <summary>Smallest first, so the largest item draws last (on top).</summary>
        internal sealed class ScaleSortComparer : IComparer<VisibleItemInfo>
        {
            internal static readonly ScaleSortComparer Instance = new ScaleSortComparer();

            public int Compare(VisibleItemInfo x, VisibleItemInfo y)
            {
                int result = x.Scale.CompareTo(y.Scale);
                return result != 0 ? result : x.ActualPosition.CompareTo(y.ActualPosition);
            }
        }

        /// <summary>In order along the path.</summary>
        internal sealed class ActualPositionComparer : IComparer<VisibleItemInfo>
        {
            internal static readonly ActualPositionComparer Instance = new ActualPositionComparer();

            public int Compare(VisibleItemInfo x, VisibleItemInfo y)
            {
                return x.ActualPosition.CompareTo(y.ActualPosition);
            }
        }
    }
}

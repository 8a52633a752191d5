using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using WinTouch = Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
    /// <summary>
    /// The carousel's answers to the touch gesture framework: a pan scrolls the items along the
    /// scrolling orientation, one item per item width (or height).
    /// </summary>
    internal static class GestureConsumer
    {
        /// <summary>
        /// One item is AnimationFramesResolved units; with 10 frames, 3 items give 30. Without a
        /// carousel, units equal items.
        /// </summary>
        internal static int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
        {
            UltraCarousel carousel = containerElement == null ? null : containerElement.Control as UltraCarousel;
            return carousel == null ? items : items * carousel.Metrics.AnimationFramesResolved;
        }

        internal static int ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
        {
            UltraCarousel carousel = containerElement == null ? null : containerElement.Control as UltraCarousel;
            if (carousel == null)
                return pixels;
            int itemExtent = orientation == Orientation.Horizontal ? carousel.ItemSize.Width : carousel.ItemSize.Height;
            // With 10 frames, 150 pixels over 100-pixel-wide items give 15 units. Integer division
            // truncates, and a zero or negative extent gives 0 instead of dividing.
            return itemExtent <= 0 ? 0 : pixels * carousel.Metrics.AnimationFramesResolved / itemExtent;
        }

        internal static WinTouch.GestureInfo GetGestureInfo(UltraCarousel carousel, Point clientPos)
        {
            UIElement element = carousel.UIElement;
            return new WinTouch.GestureInfo(element, GetSupportedPanningActions(element, clientPos));
        }

        internal static bool StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
        {
            initialSelection = null;
            selectableItemType = typeof(CarouselItem);
            return false;
        }

        internal static bool SupportsPressAndHold(UltraCarousel carousel, Point clientPos)
        {
            return false;
        }

        internal static WinTouch.SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            UltraCarousel carousel = containerElement == null ? null : containerElement.Control as UltraCarousel;
            // Panning is offered only along the scrolling orientation, and not at all when
            // gestures are off.
            if (carousel == null || !carousel.GesturesEnabledResolved)
                return WinTouch.SupportedPanningActions.None;
            return carousel.ScrollingOrientation == Orientation.Horizontal
                ? WinTouch.SupportedPanningActions.ScrollHorizontal
                : WinTouch.SupportedPanningActions.ScrollVertical;
        }

        internal static bool PerformDefaultAction(WinTouch.GestureEventArgs eventArgs)
        {
            return false;
        }

        internal static void StartGesture(UltraCarousel carousel, WinTouch.Gesture gesture)
        {
            // Scrolling in progress is stopped so the pan alone moves the items.
            if (gesture == WinTouch.Gesture.Pan)
                carousel.PerformAction(UltraCarouselAction.StopScrolling);
        }
    }
}

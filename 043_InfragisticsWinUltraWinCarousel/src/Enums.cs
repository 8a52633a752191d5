using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>How items wrap around the ends of the path.</summary>
    public enum ItemWrappingMode
    {
        /// <summary>Items don't wrap; the scroll stops at the first and last item.</summary>
        None,
        /// <summary>Same as None.</summary>
        NoWrapping = None,
        /// <summary>Items wrap; with fewer items than slots the empty slots are skipped.</summary>
        Standard,
        /// <summary>Items wrap and may appear more than once at the same time.</summary>
        RepeatItems,
    }

    /// <summary>The scroll buttons the carousel shows.</summary>
    [Flags]
    public enum CarouselScrollButtonTypes
    {
        /// <summary>No buttons.</summary>
        None = 0,
        /// <summary>Next and previous item.</summary>
        NextOrPreviousItem = 1,
        /// <summary>Next and previous page.</summary>
        NextOrPreviousPage = 2,
        /// <summary>First and last item.</summary>
        FirstOrLast = 4,
    }

    /// <summary>The spin buttons of the scroll buttons element (the same bits as <see cref="CarouselScrollButtonTypes"/>).</summary>
    [Flags]
    public enum SpinButtonTypes
    {
        /// <summary>Next and previous item.</summary>
        NextItem = 1,
        /// <summary>Next and previous page.</summary>
        NextPage = 2,
        /// <summary>First and last item.</summary>
        FirstLast = 4,
    }

    /// <summary>How items are selected.</summary>
    public enum SelectionType
    {
        /// <summary>No selection; a click clicks the item.</summary>
        None,
        /// <summary>One item at a time.</summary>
        Single,
        /// <summary>Several items, with Ctrl and Shift.</summary>
        Extended,
    }

    /// <summary>The order in which items are drawn (later items draw over earlier ones).</summary>
    public enum ItemRenderingOrder
    {
        /// <summary>By opacity, else by scale, where the path has such stops.</summary>
        Default,
        /// <summary>Along the path.</summary>
        Linear,
        /// <summary>The most opaque item last.</summary>
        Opacity,
        /// <summary>The largest item last.</summary>
        Scale,
    }

    /// <summary>The state of the control for appearance resolution.</summary>
    [Flags]
    public enum States
    {
        /// <summary>No state.</summary>
        None = 0,
    }

    /// <summary>The state of an item for appearance resolution.</summary>
    [Flags]
    public enum ItemStates
    {
        /// <summary>No state.</summary>
        None = 0,
        /// <summary>The mouse is over the item.</summary>
        HotTracking = 1,
        /// <summary>The mouse is pressed on the item.</summary>
        Pressed = 2,
        /// <summary>The item is the active item.</summary>
        Active = 4,
        /// <summary>The item is selected.</summary>
        Selected = 8,
    }

    /// <summary>The unit the active item moves by.</summary>
    internal enum Units
    {
        Item,
        Page,
        RangeBound,
    }

    /// <summary>The actions the carousel performs for keys and buttons.</summary>
    public enum UltraCarouselAction
    {
        /// <summary>Clicks (or selects) the active item.</summary>
        ClickActiveItem,
        /// <summary>Stops the animation.</summary>
        StopScrolling,
        /// <summary>Activates the previous item.</summary>
        ActivatePreviousItem,
        /// <summary>Activates the next item.</summary>
        ActivateNextItem,
        /// <summary>Activates the item a page back.</summary>
        ScrollBackwardPageActivateItem,
        /// <summary>Activates the item a page on.</summary>
        ScrollForwardPageActivateItem,
        /// <summary>Activates the first item.</summary>
        ActivateFirstItem,
        /// <summary>Activates the last item.</summary>
        ActivateLastItem,
        /// <summary>Activates the first item in view.</summary>
        ActivateFirstVisibleItem,
        /// <summary>Activates the last item in view.</summary>
        ActivateLastVisibleItem,
        /// <summary>Scrolls back one item.</summary>
        ScrollBackwardItem,
        /// <summary>Scrolls on one item.</summary>
        ScrollForwardItem,
        /// <summary>Scrolls back one page.</summary>
        ScrollBackwardPage,
        /// <summary>Scrolls on one page.</summary>
        ScrollForwardPage,
        /// <summary>Scrolls to the first item.</summary>
        ScrollToBeginning,
        /// <summary>Scrolls to the last item.</summary>
        ScrollToEnd,
        /// <summary>Keeps scrolling forward.</summary>
        AutoRotateForward,
        /// <summary>Keeps scrolling backward.</summary>
        AutoRotateBackward,
    }

    /// <summary>The events of the carousel.</summary>
    public enum UltraCarouselEventIds
    {
        /// <summary>AnimationStarting</summary>
        AnimationStarting,
        /// <summary>AnimationCompleted</summary>
        AnimationCompleted,
        /// <summary>DataItemsCollectionPopulated</summary>
        DataItemsCollectionPopulated,
        /// <summary>DataItemsCollectionPopulating</summary>
        DataItemsCollectionPopulating,
        /// <summary>InitializeDataItem</summary>
        InitializeDataItem,
        /// <summary>ItemActivating</summary>
        ItemActivating,
        /// <summary>ItemActivated</summary>
        ItemActivated,
        /// <summary>ItemClick</summary>
        ItemClick,
        /// <summary>ItemSelectionChanging</summary>
        ItemSelectionChanging,
        /// <summary>ItemSelectionChanged</summary>
        ItemSelectionChanged,
        /// <summary>GestureQueryStatus</summary>
        GestureQueryStatus,
        /// <summary>GestureStarting</summary>
        GestureStarting,
        /// <summary>GestureCompleted</summary>
        GestureCompleted,
        /// <summary>PanGesture</summary>
        PanGesture,
        /// <summary>ZoomGesture</summary>
        ZoomGesture,
        /// <summary>RotateGesture</summary>
        RotateGesture,
        /// <summary>PressAndTapGesture</summary>
        PressAndTapGesture,
        /// <summary>TwoFingerTapGesture</summary>
        TwoFingerTapGesture,
        /// <summary>PressAndHoldGesture</summary>
        PressAndHoldGesture,
    }

    /// <summary>The paths <see cref="UltraCarousel.GetPredefinedPath(PredefinedPath)"/> builds.</summary>
    public enum PredefinedPath
    {
        /// <summary>An ellipse whose front is at the bottom.</summary>
        EllipseBottom,
        /// <summary>An ellipse whose front is at the top.</summary>
        EllipseTop,
        /// <summary>An ellipse whose front is on the right.</summary>
        EllipseRight,
        /// <summary>An ellipse whose front is on the left.</summary>
        EllipseLeft,
        /// <summary>A horizontal line.</summary>
        HorizontalLine,
        /// <summary>A vertical line.</summary>
        VerticalLine,
        /// <summary>A U open to the upper right.</summary>
        LowerLeftU,
        /// <summary>An arch.</summary>
        InverseParabola,
        /// <summary>An arc on the right.</summary>
        RightArc,
        /// <summary>Back and forth across the area.</summary>
        Zigzag,
        /// <summary>A spiral.</summary>
        Spiral,
        /// <summary>A spiral with fewer turns.</summary>
        Spiral_Lite,
        /// <summary>A heart.</summary>
        Heart,
    }

    /// <summary>The opacity stops GetPredefinedPathOpacityStops builds.</summary>
    public enum PredefinedPathOpacityStops
    {
        /// <summary>No stops.</summary>
        None,
        /// <summary>Opaque at the start, half at the end.</summary>
        FadeOut,
        /// <summary>Half at the start, opaque at the end.</summary>
        FadeIn,
        /// <summary>Opaque in the middle, half at the ends.</summary>
        FadeFromMiddle,
    }

    /// <summary>The scaling stops GetPredefinedPathScalingStops builds.</summary>
    public enum PredefinedPathScalingStops
    {
        /// <summary>No stops.</summary>
        None,
        /// <summary>Full size at the start, half at the end.</summary>
        Shrinking,
        /// <summary>Half size at the start, full at the end.</summary>
        Growing,
        /// <summary>Full size in the middle, half at the ends.</summary>
        ShrinkFromMiddle,
    }

    /// <summary>The points of the path the carousel marks (at design time).</summary>
    [Flags]
    public enum PathPointType
    {
        /// <summary>None.</summary>
        None = 0,
        /// <summary>The first point.</summary>
        PathStart = 1,
        /// <summary>The last point.</summary>
        PathEnd = 2,
        /// <summary>The points between.</summary>
        PathPoint = 4,
        /// <summary>The scaling stops.</summary>
        ScalingStop = 8,
        /// <summary>The opacity stops.</summary>
        OpacityStop = 16,
        /// <summary>The centres of the item slots.</summary>
        ItemSlot = 32,
    }

    /// <summary>The groups of properties that are saved, loaded and reset together.</summary>
    [Flags]
    public enum PropertyCategories
    {
        /// <summary>The path's general settings.</summary>
        PathGeneral = 1,
        /// <summary>The path's opacity stops.</summary>
        PathOpacityStops = 2,
        /// <summary>The path's scaling stops.</summary>
        PathScalingStops = 4,
        /// <summary>The path's points.</summary>
        PathData = 8,
        /// <summary>The whole path.</summary>
        Path = PathGeneral | PathOpacityStops | PathScalingStops | PathData,
        /// <summary>The animation settings.</summary>
        AnimationSettings = 16,
        /// <summary>The items.</summary>
        Data = 32,
        /// <summary>The layout settings.</summary>
        LayoutSettings = 64,
        /// <summary>The opacity settings.</summary>
        OpacityAttributes = 128,
        /// <summary>The scaling settings.</summary>
        ScalingAttributes = 256,
        /// <summary>The look of the control.</summary>
        Style = 512,
        /// <summary>Everything.</summary>
        All = Path | AnimationSettings | Data | LayoutSettings | OpacityAttributes | ScalingAttributes | Style,
    }

    /// <summary>The property ids of the carousel and its sub-objects.</summary>
    public enum PropertyIds
    {
        /// <summary>None</summary>
        None,
        AnimationFrames, Appearance, Appearances, AutoScrollItem, DataMember, DataSource, GesturesEnabled, ImageList,
        ImageTransparentColor, InvertScrolling, ItemAdded, ItemRemoved, ItemRenderingOrder, ItemSelectionStrategyFilter,
        ItemSettings, ItemSize, ItemSlots, ItemWrapping, Items, ItemsCollectionCleared, Name, Opacity, OpacityStops, Path,
        PathColor, PathData, PathMargin, PathThickness, Percentage, Scaling, ScalingStops, ScrollButtonAppearance,
        ScrollButtonHotTrackedAppearance, ScrollButtonPressedAppearance, ScrollButtonSize, ScrollButtons,
        ScrollButtonsAlignment, ScrollingOrientation, SelectedItems, SelectionType, ShowPath, SnapToPosition,
        SynchronizeCurrencyManager, Text, UseActiveAppearance, UseHotTracking, UseHotTrackingTransitions, Visible,
        ActiveAppearance, HotTrackAppearance, PressedAppearance, SelectedAppearance, Enabled, DisplayMember, ImageMember,
    }
}

// The live tile view's public enumerations (named and valued from their callers in this part).
using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>Whether the application bar animates when it is shown or hidden.</summary>
	public enum AppBarAnimation { None, Show, Hide }

	/// <summary>The buttons the application bar supplies itself.</summary>
	public enum DefaultApplicationBarButtonType { Customize, Resize, ClearSelection, TurnLiveTileOn, TurnLiveTileOff }

	/// <summary>The phase of a tile or group drag operation.</summary>
	public enum DragPhase { Start, Move, End }

	/// <summary>When the expand/collapse button is shown.</summary>
	public enum ExpandCollapseButtonVisibility { MouseMove, Always, Never }

	/// <summary>Options of a group-from-point search.</summary>
	[Flags]
	public enum GroupFromPointFlags { None = 0, ExcludeSpace = 1, ExtendVertically = 2 }

	/// <summary>The state of a tile group.</summary>
	[Flags]
	public enum GroupStates { None = 0, HotTracking = 0x02 }

	/// <summary>What a hit test may return.</summary>
	[Flags]
	public enum HitTestFlags { None = 0, Control = 1, ScrollBar = 2, Group = 4, GroupTextArea = 8, Tile = 16, ApplicationBar = 32 }

	/// <summary>How an image is fitted into its area.</summary>
	public enum ImageScaling { ScaleToFit, Fill, FillWhenLarger, FillWhenSmaller }

	/// <summary>What a left click on a tile does in customize mode.</summary>
	public enum LeftClickInCustomizeModeBehavior { ToggleSelection, Click }

	/// <summary>A direction of keyboard navigation.</summary>
	public enum NavigationDirection { None, Left, Right, Up, Down, First, Last, PageUp, PageDown }

	/// <summary>What a pan gesture does.</summary>
	public enum PanAction { Scroll, Drag }

	/// <summary>The display scale a tile image is designed for.</summary>
	public enum ResolutionScale
	{
		Scale80Percent,
		Scale100Percent,
		Scale100pct = Scale100Percent,
		Scale140Percent,
		Scale180Percent,
	}

	/// <summary>How text is rendered.</summary>
	public enum TextRenderingMode { Default, GDI, GDIPlus }

	/// <summary>The glyph a tile's badge shows.</summary>
	public enum TileBadgeGlyph { None, Activity, Alert, Attention, Available, Away, Busy, Error, NewMessage, Paused, Playing, Unavailable }

	/// <summary>How a live tile moves from one frame to the next.</summary>
	public enum TileFrameAnimation { None, Fade, SlideFromTop, SlideFromBottom, SlideFromLeft, SlideFromRight }

	/// <summary>How tiles may be selected.</summary>
	public enum TileSelection { None, Single, Extended, ExtendedWithinGroup }

	/// <summary>The size of a tile.</summary>
	public enum TileSize { Small, Medium, Wide, Large }

	/// <summary>The sizes a tile may take.</summary>
	[Flags]
	public enum TileSizing
	{
		None = 0,
		Small = 1,
		Medium = 2,
		Wide = 4,
		Large = 8,
		Wide2x1 = Wide,
		Large4x4 = Large,
		All = Small | Medium | Wide | Large,
	}

	/// <summary>The state of a tile.</summary>
	[Flags]
	public enum TileStates { None = 0, Normal = 0, Active = 0x01, HotTracking = 0x02, Selected = 0x04 }

	/// <summary>The size of a template's text.</summary>
	public enum TileTemplateTextSize { Small, Normal, Heading, Block }

	/// <summary>The actions the key mappings perform.</summary>
	public enum UltraLiveTileViewAction
	{
		None,
		ActivateButtonFirst, ActivateButtonLast, ActivateButtonLeft, ActivateButtonRight,
		ActivateGroupFirst, ActivateGroupLast, ActivateGroupLeft, ActivateGroupRight, ActivateGroupNextPage, ActivateGroupPreviousPage,
		ActivateTileDown, ActivateTileFirst, ActivateTileLast, ActivateTileLeft, ActivateTileRight, ActivateTileUp, ActivateTileNextPage, ActivateTilePreviousPage,
		CancelGroupDrag, CancelGroupTextEdit, CancelTileDrag, ClearSelectedTiles,
		ClickActiveButton, ClickActiveGroup, ClickActiveTile,
		CloseValueList, Collapse, Expand, InvertExpandedState, CommitGroupTextEdit, CommitValueListItemSelection,
		ExitCustomizeMode, FocusApplicationBar, FocusTileArea, HideApplicationBar, InvertActiveTileSelectedState,
		NavigateBackward, NavigateForward,
		ScrollLargeDecrement, ScrollLargeIncrement, ScrollSmallDecrement, ScrollSmallIncrement,
		SelectFirstValueListItem, SelectLastValueListItem, SelectNextValueListItem, SelectPreviousValueListItem,
		StartGroupTextEdit,
	}

	/// <summary>The control's states that the key mappings test.</summary>
	[Flags]
	public enum UltraLiveTileViewStates : long
	{
		None = 0,
		ActiveTile = 1L << 0,
		ActiveGroup = 1L << 1,
		ActiveButton = 1L << 2,
		ActiveTileOnFirstRow = 1L << 3,
		ApplicationBarFocused = 1L << 4,
		ApplicationBarVisible = 1L << 5,
		Collapsed = 1L << 6,
		Expanded = 1L << 7,
		CustomizeMode = 1L << 8,
		FirstButtonActive = 1L << 9,
		LastButtonActive = 1L << 10,
		HasScrollBar = 1L << 11,
		HasSelectedTiles = 1L << 12,
		IsDraggingGroup = 1L << 13,
		IsDraggingTile = 1L << 14,
		IsEditingGroupText = 1L << 15,
		TileAreaFocused = 1L << 16,
		ValueListOpen = 1L << 17,
	}

	/// <summary>The events of the control, for the event manager.</summary>
	public enum UltraLiveTileViewEventIds
	{
		ApplicationBarButtonClick, ApplicationBarButtonValueListDisplaying, ApplicationBarButtonValueListItemSelected, ApplicationBarInitializing,
		ExpandedStateChanged, ExpandedStateChanging,
		GroupActivated, GroupActivating, GroupClick, GroupDragComplete, GroupDragging,
		GroupEnteredEditMode, GroupEnteringEditMode, GroupExitedEditMode, GroupExitingEditMode,
		TileActivated, TileActivating, TileClick, TileDragComplete, TileDragging, TileSelectionChanged, TileSelectionChanging,
	}

	/// <summary>The app styling roles of the control, in the order of <see cref="StyleUtils.Role"/>.</summary>
	internal enum LiveTileViewAppStylingRole
	{
		LiveTileView = StyleUtils.Role.LiveTileView,
		LiveTileViewGroup = StyleUtils.Role.LiveTileViewGroup,
		LiveTileViewGroupTextArea = StyleUtils.Role.LiveTileViewGroupTextArea,
		LiveTileViewTile = StyleUtils.Role.LiveTileViewTile,
		LiveTileViewStaticTile = StyleUtils.Role.LiveTileViewStaticTile,
		LiveTileViewLiveTile = StyleUtils.Role.LiveTileViewLiveTile,
		LiveTileViewApplicationBar = StyleUtils.Role.LiveTileViewApplicationBar,
		LiveTileViewApplicationBarButton = StyleUtils.Role.LiveTileViewApplicationBarButton,
		LiveTileViewAddGroupIndicator = StyleUtils.Role.LiveTileViewAddGroupIndicator,
		LiveTileViewExpandCollapseButton = StyleUtils.Role.LiveTileViewExpandCollapseButton,
	}
}

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	/// <summary>The kind of logo or badge a tile content shows.</summary>
	public enum LogoType { None, Image, Text }

	/// <summary>The animation running on a tile.</summary>
	public enum TileAnimation { None, MouseDown, MouseUp, FrameTransition }

	/// <summary>The part of the control that has the keyboard focus.</summary>
	public enum KeyboardFocusArea { None, TileArea, ApplicationBar }

	/// <summary>The side a pressed tile tilts towards.</summary>
	public enum Tilt { Left, Top, Right, Bottom }

	/// <summary>Options of bringing an item into view.</summary>
	[Flags]
	public enum BringIntoViewFlags { None = 0, BringIntoView = 1, LeftAlign = 2, AnimateScroll = 4 }

	/// <summary>The visual state used to resolve appearances (one appearance per value).</summary>
	[Flags]
	public enum UIStates { Normal = 0, Active = 0x01, HotTracking = 0x02, Selected = 0x04, Editing = 0x08, Pressed = 0x10 }

	/// <summary>The states of an appearance set, one appearance each (sequential: the sets index by value).</summary>
	public enum State { Normal, Active, HotTracking, Selected, Pressed, Editing, Expanded, Collapsed }

	/// <summary>The image sizes of the tile templates.</summary>
	public enum TileImageSize
	{
		None, Default, Small, Large, Wide,
		Small45x65, Small60x60, Small80x80, SmallPortrait,
		ImageCollectionMain, ImageCollectionSmall, LargeImageCollection,
	}

	/// <summary>The large (square, 4x4) tile templates.</summary>
	public enum TileTemplateLarge
	{
		TileLargeBlockAndText01, TileLargeBlockAndText02, TileLargeImage, TileLargeImageAndText01, TileLargeImageAndText02,
		TileLargeImageAndTextOverlay01, TileLargeImageAndTextOverlay02, TileLargeImageAndTextOverlay03,
		TileLargeImageCollection, TileLargeImageCollectionAndText01, TileLargeImageCollectionAndText02,
		TileLargeSmallImagesAndTextList01, TileLargeSmallImagesAndTextList02, TileLargeSmallImagesAndTextList03, TileLargeSmallImagesAndTextList04,
		TileLargeText01,
	}

	/// <summary>The wide (2x1) tile templates.</summary>
	public enum TileTemplateWide
	{
		TileWideBlockAndText01, TileWideBlockAndText02, TileWideImage, TileWideImageAndText01, TileWideImageAndText02, TileWideImageCollection,
		TileWideSmallImageAndText01, TileWideSmallImageAndText02, TileWideSmallImageAndText03, TileWideSmallImageAndText04, TileWideSmallImageAndText05,
		TileWideText11,
	}

	/// <summary>The medium (square) tile templates.</summary>
	public enum TileTemplateMedium { TileMediumBlock, TileMediumImage, TileMediumText01 }

	/// <summary>The stock images of the default application bar buttons, embedded as Images.&lt;name&gt;.png.</summary>
	internal enum StockImages { Customize, Resize, ClearSelection, TurnLiveTileOn, TurnLiveTileOff }
}

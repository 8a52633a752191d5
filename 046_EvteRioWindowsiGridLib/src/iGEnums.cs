// Enumerations of the grid library: the values its own code and the program use.
using System;

namespace EvteRio.Windows.iGridLib
{
	public enum iGActions
	{
		CollapseAll,
		DeselectAllCells,
		DeselectAllRows,
		ExpandAll,
		GoFirstCol,
		GoFirstRow,
		GoLastCol,
		GoLastRow,
		GoNextPage,
		GoPrevPage,
		PasteRows,
		SelectAllCells,
		SelectAllRows
	}

	public enum iGArrowDirection
	{
		Up,
		Down,
		Left,
		Right
	}

	/// <summary>
	/// Each event is its own bit, so triggers combine, for example OnAddCol | OnResizeCol = 5.
	/// </summary>
	[Flags]
	public enum iGAutoHeightEvents
	{
		None = 0,
		OnAddCol = 1,
		OnRemoveCol = 2,
		OnResizeCol = 4,
		OnRemoveRow = 8,
		OnContentsChange = 16,
		OnThemeChange = 32
	}

	public enum iGAutoHeightRowMode
	{
		Cells,
		RowHdrAndCells
	}

	/// <summary>
	/// Directions are separate bits, so a diagonal move combines them, for example Left | Up = 5.
	/// </summary>
	[Flags]
	public enum iGAutoScrollMoveDirection
	{
		None = 0,
		Left = 1,
		Right = 2,
		Up = 4,
		Down = 8
	}

	[Flags]
	public enum iGAutoWidthColMode
	{
		Header = 1,
		Cells = 2,
		/// <summary>
		/// Equals Header | Cells (1 | 2 = 3).
		/// </summary>
		HeaderAndCells = 3,
		/// <summary>
		/// ResetAllColumns is 7, which is Header (1), Cells (2) and a further bit 4, so a test for
		/// Header or for Cells is also true for it.
		/// </summary>
		ResetAllColumns = 7
	}

	/// <summary>
	/// NotSet is 0, so a field that was never assigned reads NotSet, not False.
	/// </summary>
	public enum iGBool
	{
		NotSet,
		True,
		False
	}

	public enum iGBorderStyle
	{
		None,
		Flat,
		System
	}

	public enum iGCellDrawType
	{
		Text,
		Check
	}

	[Flags]
	public enum iGCellDrawTypeFlags
	{
		None = 0,
		HasEllipsisButton = 1,
		NoTextEdit = 2,
		Password = 4,
		HideComboButton = 8
	}

	[Flags]
	public enum iGCellFitContentsInViewport
	{
		None = 0,
		Horizontally = 1,
		Vertically = 2
	}


	public enum iGCellType
	{
		NotSet,
		Text,
		Check
	}

	public enum iGColDisposition
	{
		Normal,
		Auxiliary,
		RowText,
		AboveRowText,
		GroupedTreeCol
	}

	public enum iGColHdrKind
	{
		Normal,
		RowHdr,
		Extra,
		RowText
	}

	public enum iGContentAlignment
	{
		NotSet,
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public enum iGControlPaintAppearance
	{
		StyleFlat,
		Style3D,
		StyleOffice2007
	}

	public enum iGControlState
	{
		Normal,
		Hot,
		Pressed,
		HotPressed,
		Disabled
	}

	[Flags]
	public enum iGCustomDrawFlags
	{
		None = 0,
		Background = 1,
		Foreground = 2
	}

	public enum iGEditResult
	{
		Default,
		Cancel,
		Proceed
	}

	public enum iGEditType
	{
		Default,
		Custom
	}

	public enum iGElemControl
	{
		None,
		CheckBox,
		ComboButton,
		EllipsisButton,
		TreeButton,
		XButton
	}

	public enum iGFooterCellKind
	{
		Normal,
		RowHdr,
		Extra
	}

	public enum iGGridLinesMode
	{
		/// <summary>
		/// Default is the 0 value and is separate from None.
		/// </summary>
		Default,
		None,
		Horizontal,
		Vertical,
		Both,
		Normal
	}

	public enum iGGridLinesZOrder
	{
		HorizontalOverVertical,
		VerticalOverHorizontal
	}

	public enum iGGridSection
	{
		Cells,
		Header,
		Footer
	}

	[Flags]
	public enum iGHdrHotTrackFlags
	{
		None = 0,
		Background = 1,
		Text = 2,
		Icon = 4,
		SortInfo = 8
	}

	public enum iGHeaderPart
	{
		Item,
		ItemRight,
		SortInfoUp,
		SortInfoDown,
		XButton
	}

	[Flags]
	public enum iGHighlightSelCellItems
	{
		None = 0,
		Controls = 1,
		Images = 2
	}

	public enum iGMatchRule
	{
		StartsWith,
		Contains,
		Custom
	}

	public enum iGMouseArea
	{
		None,
		Cells,
		Header,
		Footer,
		RowHdr,
		RowResize,
		PressedSelection
	}


	public enum iGOrientation
	{
		Horizontal,
		Vertical
	}

	public enum iGPressedMouseMoveMode
	{
		None,
		Selection
	}

	public enum iGRowHdrGlyph
	{
		None,
		CurRow,
		Editing
	}

	public enum iGRowResizeMode
	{
		None,
		RowHdr,
		Cells
	}

	public enum iGRowSelectionInCellModeTypes
	{
		None,
		SingleRow,
		MultipleRows
	}

	public enum iGRowType
	{
		Normal,
		ManualGroupRow,
		AutoGroupRow
	}

	public enum iGScrollBarVisibility
	{
		OnDemand,
		Always,
		Hide
	}

	public enum iGSearchAsTypeMode
	{
		None,
		Seek,
		Cell,
		MultiColumn,
		Filter
	}

	public enum iGSelectionMode
	{
		None,
		One,
		MultiSimple,
		MultiExtended
	}

	public enum iGSizeableElemControl
	{
		CheckBox,
		TreeButton,
		CellButton
	}

	public enum iGSortArrowDirection
	{
		Up,
		Down
	}

	public enum iGSortOrder
	{
		None,
		Ascending,
		Descending
	}

	public enum iGSortType
	{
		None,
		Auto,
		ByText,
		ByValue
	}

	public enum iGTreeBranchState
	{
		/// <summary>
		/// NotSpecified is the 0 value and is separate from None, so a default value does not mean
		/// None.
		/// </summary>
		NotSpecified,
		None,
		Unused,
		Up,
		Down,
		Full
	}

	public enum iGTreeButtonState
	{
		Absent,
		Hidden,
		Visible
	}

	public enum iGUnmergeCellsRequiredReason
	{
		Sorting,
		Grouping
	}

	/// <summary>
	/// NotSet is one high bit (0x40000000), kept clear of the low bits 1 to 32, so it can be tested
	/// on its own. Values 1 to 8 equal those of iGCellDrawTypeFlags, so a cast between the two
	/// enums keeps those bits.
	/// </summary>
	[Flags]
	public enum iGCellTypeFlags
	{
		None = 0,
		HasEllipsisButton = 1,
		NoTextEdit = 2,
		Password = 4,
		HideComboButton = 8,
		ComboPreferValue = 16,
		ReadOnly = 32,
		/// <summary>The flags are taken from the next style (row, then column).</summary>
		NotSet = 0x40000000
	}

	/// <summary>What a cell displays.</summary>
	[Flags]
	public enum iGCellFlags
	{
		None = 0,
		DisplayText = 1,
		DisplayImage = 2,
		/// <summary>The flags are taken from the next style.</summary>
		NotSet = 0x40000000
	}

	/// <summary>
	/// DisplayText (1) and DisplayImage (2) have the same values as in iGCellFlags, but there is no
	/// NotSet bit here.
	/// </summary>
	[Flags]
	public enum iGCellDrawFlags
	{
		None = 0,
		DisplayText = 1,
		DisplayImage = 2
	}

	public enum iGTextPosToImage
	{
		NotSet,
		Horizontally,
		Vertically
	}

	/// <summary>What an empty string typed in a cell is stored as.</summary>
	public enum iGEmptyStringAs
	{
		NotSet,
		EmptyString,
		Null,
		DBNull
	}

	[Flags]
	public enum iGExtendGridLinesMode
	{
		None = 0,
		Right = 1,
		Bottom = 2,
		/// <summary>
		/// Equals Right | Bottom (1 | 2 = 3).
		/// </summary>
		Both = 3
	}
}

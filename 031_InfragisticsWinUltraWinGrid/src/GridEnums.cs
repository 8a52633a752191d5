// Stands in for the suite's grid enumerations that the program's ManageUsers sets.
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Members take values in declaration order after the explicit 0. Inserting or reordering
	/// members changes the numbers of those after it.
	/// </summary>
	public enum AutoFitStyle
	{
		None = 0,
		ResizeAllColumns,
		ExtendLastColumn,
	}

	public enum CellClickAction
	{
		Default = 0,
		Edit,
		RowSelect,
		CellSelect,
		EditAndSelectText,
	}

	public enum HeaderClickAction
	{
		Default = 0,
		Select,
		SortSingle,
		SortMulti,
		ExternalSortSingle,
		ExternalSortMulti,
	}

	public enum SelectType
	{
		Default = 0,
		None,
		Single,
		Extended,
		SingleAutoDrag,
		ExtendedAutoDrag,
	}

	public enum SortIndicator
	{
		Default = 0,
		None,
		Ascending,
		Descending,
		Disabled,
	}

	public enum AllowAddNew
	{
		Default = 0,
		Yes,
		No,
		TemplateOnBottom,
		TemplateOnTop,
		FixedAddRowOnTop,
		FixedAddRowOnBottom,
		TemplateOnTopWithTabRepeat,
	}

	public enum RowSelectorHeaderStyle
	{
		Default = 0,
		None,
		ExtendFirstColumn,
		SeparateElement,
		ColumnChooserButton,
	}

	public enum ScrollBounds
	{
		Default = 0,
		ScrollToLastItem,
		ScrollToFill,
	}

	public enum ScrollStyle
	{
		Default = 0,
		Deferred,
		Immediate,
	}

	/// <summary>
	/// SingleBand is 0, so default(ViewStyle) is SingleBand.
	/// </summary>
	public enum ViewStyle
	{
		SingleBand,
		MultiBand,
	}
}

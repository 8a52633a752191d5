using System;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>The parts of the menu as a whole whose paths the menu metrics build.</summary>
	public enum MenuParts
	{
		CenterButton,
		CenterButtonInnerBorder,
		InnerRing,
		Menu,
		OuterRing,
	}

	/// <summary>The parts of one wedge whose paths the wedge metrics build.</summary>
	public enum WedgeParts
	{
		ColorWellColor,
		ColorWellHitTest,
		ColorWellParentPreview,
		DrillDownButton,
		HighlightArc,
		InnerToolArea,
		NumericGaugeArea,
		NumericGaugeTrack,
		NumericGaugeTrackIncludingTickMarks,
		ToolArea,
		ToolFocusRect,
		Wedge,
	}

	/// <summary>How many child tools of a tool may be checked at once.</summary>
	public enum ChildToolCheckBehavior
	{
		None,
		Any,
		One,
		OneOrNone,
	}

	/// <summary>How the child tools of a tool are shown.</summary>
	public enum ChildToolDisplayStyle
	{
		None,
		DrillDown,
		AsSiblingsWhenChecked,
	}

	/// <summary>Where the child tools of a tool start when drilled into.</summary>
	public enum ChildToolRelativeOrigin
	{
		None,
		AlignLastToggledToolToParent,
	}

	/// <summary>What a click on the center button does.</summary>
	public enum CenterButtonClickAction
	{
		None,
		Back,
		ToggleExpansion,
	}

	/// <summary>The actions that keys are mapped to.</summary>
	public enum UltraRadialMenuAction
	{
		ClickCurrentItem,
		Close,
		Collapse,
		DecrementNumericGauge,
		DrillDown,
		IncrementNumericGauge,
		NavigateBack,
		NextItem,
		PreviousItem,
		ToggleExpansion,
	}

	/// <summary>The states of the menu that key mappings require or disallow.</summary>
	[Flags]
	public enum UltraRadialMenuStates : long
	{
		None = 0,
		ActiveTool = 1,
		CanDrillDown = 2,
		CanNavigateBack = 4,
		CenterButtonActive = 8,
		Expanded = 16,
		ListTool = 32,
		NumericGaugeTool = 64,
	}

	/// <summary>The events of the menu.</summary>
	public enum RadialMenuEventIds
	{
		AfterPerformAction,
		BeforePerformAction,
		CenterButtonClick,
		DrillDownButtonClick,
		ListToolSelectedValueChanged,
		ListToolSelectedValueCommitted,
		ToolCheckedChanged,
		ToolCheckedChanging,
		ToolClick,
		ToolColorChanged,
		ToolValueChanged,
		AddNewToolButtonClick,
	}

	public enum ToolPropertyIds
	{
		None, Checkable, Checked, ChildToolCheckBehavior, ChildToolDisplayStyle, ChildToolRelativeOrigin, Color,
		ColorToolReplaceableColor, DrillDownButtonEnabled, Enabled, KeyTip, Text, Tickmarks, ToolTipText, Tools,
		UseAppearanceOfLastToggledChildTool, UseToolTipTextOfLastToggledChildTool, Visible, VisiblePosition, WedgeSpan,
		Value,
	}

	public enum NumericGaugeTickmarkPropertyIds
	{
		LabelAppearance, ShowLabel, TickmarkColor, TickmarkSettings, Value,
	}

	/// <summary>The ids of the menu's own properties in its change notifications.</summary>
	public enum PropertyIds
	{
		AutoGenerateKeyTips,
		CenterTool,
		CreationFilter,
		CursorFilter,
		DrawFilter,
		Expanded,
		ImageList,
		ImageTransparentColor,
		MenuSettings,
		ScrollBarLook,
		ToolSettings,
	}
}

namespace Infragistics.Win.UltraWinRadialMenu.Internal
{
	public enum ToolSettingsPropertyIds
	{
		Appearance, BorderStyle, BorderStyleInner, BorderStyleOuter, CenterBackButtonAppearance, CenterBackButtonHotTrackAppearance,
		CenterButtonAppearance, CenterButtonHotTrackAppearance, CenterToggleButtonAppearance, CenterToggleButtonHotTrackAppearance,
		DrillDownButtonAppearance, DrillDownButtonHotTrackAppearance, HotTrackAppearance, InnerToolAreaAppearance,
		InnerToolAreaCheckedAppearance, InnerToolAreaHotTrackAppearance, NumericGaugeToolHotTrackNeedleColor,
		NumericGaugeToolTickmarkColor, NumericGaugeToolTickmarkLabelAppearance, NumericGaugeToolTrackColor1,
		NumericGaugeToolTrackColor2, NumericGaugeToolValueNeedleColor, NumericToolValueAppearance, NumericToolValueLabelOffset,
		NumericToolValueLabelVisible, ShowToolTips, ToolTipAppearance, ValueListAppearance,
	}

	public enum MenuSettingsPropertyIds
	{
		Appearance, BorderStyle, BorderStyleCenterButton, BorderStyleInnerRing, BorderStyleOuterRing, CenterButtonImageSize,
		CenterButtonKeyTip, InnerRingAppearance, OuterRingAppearance, OuterRingThickness, RotationAsPercentageOfWedge,
		RotationInDegrees, Size, WedgeCount, WedgeSpacingInDegrees,
	}

	public enum OneNoteMxColorCategories
	{
		Fill,
		Font,
		Highlight,
	}

	[Flags]
	public enum DirtyFlags
	{
		None = 0,
		UIElements = 1,
	}

	/// <summary>The images the menu draws for itself (back and root center buttons, tools and colour tools).</summary>
	public enum CachedImages
	{
		DefaultBackButton,
		DefaultRootButton,
		DefaultTool,
		FillColorTool,
		FontColorTool,
		HighlightColorTool,
	}
}

using System;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	#region AppearanceResolutionCallback

	/// <summary>
	/// Used to resolve the appearance for a given state.
	/// </summary>
	/// <param name="appearance">The refreence to the appearance to initialize</param>
	/// <param name="flags">An enumeration specifying the properties that need to be set initially (AppearancePropFlags).</param>
	/// <param name="state">An enumeration specifying the state of the element (States).</param>
	/// <param name="context">An object that provides additional context information.</param>
	/// <seealso cref="Infragistics.Win.AppearanceResolutionCallback"/>	
	/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>	
	/// <seealso cref="Infragistics.Win.UltraWinOfficeNavBar.States"/>	
	/// <seealso cref="Infragistics.Win.AppearanceData"/>	
	internal delegate void AppearanceResolutionCallback(ref AppearanceData appearance, ref AppearancePropFlags flags, States state, object context);
	#endregion //AppearanceResolutionCallback

	#region IItemSettingsOwner

	/// <summary>
	/// Implemented by objects that own item settings and belong to a navigation bar control.
	/// </summary>
	internal interface IItemSettingsOwner
	{
		/// <summary>
		/// Returns the owning control.
		/// </summary>
		UltraOfficeNavBar Control
		{
			// Read-only. An owner is tied to one control and exposes no way to reassign it.
			get;
		}
	}

	#endregion //IItemSettingsOwner

	#region ItemDisplayStyle

	/// <summary>
	/// Specifies the display style of the the item.
	/// </summary>
	public enum ItemDisplayStyle
	{
		/// <summary>
		/// Default. The setting of the containing controls DisplayStyle property is used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Automatic. The setting of the Browser Theme Color settings used to determine the DisplayStyle. If they are set to Blue then TextAndImage is used otherwise Image is used. 
		/// </summary>
		Automatic = 1,

		/// <summary>
		/// Image. The item is displayed in image only mode.
		/// </summary>
		Image = 2,

		/// <summary>
		/// Text. The item is displayed in text only mode.
		/// </summary>
		Text = 3,

		/// <summary>
		/// ImageAndText. The item is displayed in a combined image and text mode.
		/// </summary>
		ImageAndText = 4,
	}

	#endregion //ItemDisplayStyle

	#region Alignment

	/// <summary>
	/// Specifies how the text is displayed on the item.
	/// </summary>
	public enum Alignment
	{
		/// <summary>
		/// Default. Value of the parent controls DisplayStyleDefault.TextPlacement is used.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Left or top alignment.
		/// </summary>
		Near = 1,
		/// <summary>
		/// Center
		/// </summary>
		Center = 2,
		/// <summary>
		/// Right or Bottom alignment.
		/// </summary>
		Far = 3,
	}

	#endregion //Alignment

	#region NavBarOrientation

	/// <summary>
	/// Specifies the orientation of the control.
	/// </summary>
	public enum NavBarOrientation
	{
		/// <summary>
		/// Default. Value is resolved from the containing controls Orientation.
		/// </summary>
		Default = 0,

		/// <summary>
		/// The items are aligned vertically with a horizontal overflow menu and item text.
		/// </summary>
		Horizontal = 1,

		/// <summary>
		/// The items are aligned horizontally with a vertical overflow menu and item text.
		/// </summary>
		Vertical = 2,
	}

	#endregion //NavBarOrientation

	#region NavBarStyle

	/// <summary>
	/// Specifies the style of the control.
	/// </summary>
	public enum NavBarStyle
	{
		/// <summary>
		/// Default. The style is resolved via the parent controls Style setting and the value of the BrowserTheme style setting.
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// The navbar resembles the look and feel of an Office2003 navbar.
		/// </summary>		
		Office2003 = 1,

		/// <summary>
		/// The navbar resembles the look and feel of an Office2007 navbar.
		/// </summary>		
		Office2007 = 2,

		/// <summary>
		/// The navbar resembles the look and feel of an Office2010 navbar.
		/// </summary>		
		Office2010 = 3,

		/// <summary>
		/// The navbar resembles the look and feel of an Office 2013 navbar.
		/// </summary>
		Office2013 = 4,

		/// <summary>
		/// The navbar resembles the look and feel of a Scenic Ribbon navbar.
		/// </summary>		
		ScenicRibbon = 5,

		/// <summary>
		/// The navbar resembles the look and feel of a VS 2005 navbar.
		/// </summary>		
		VisualStudio2005 = 6,

		/// <summary>
		/// The navbar resembles the look and feel of a Windows Vista navbar.
		/// </summary>		
		WindowsVista = 7,
	}

	#endregion //NavBarStyle

	#region OverflowLocation
	/// <summary>
	/// Specifies the location of the overflow relative to the visible items.
	/// </summary>
	public enum OverflowLocation
	{
		/// <summary>
		/// The overflow appears at the beginning or top of the item list.
		/// </summary>
		BeforeItems = 0,
		/// <summary>
		/// The overflow appears at the end or bottom of the item list.
		/// </summary>
		AfterItems = 1,
	}
	#endregion // OverflowLocation

	#region OverflowVisibility
	/// <summary>
	/// Specifies if and when the overflow button will be visible.
	/// </summary>
	public enum OverflowVisibility : int
	{		
		/// <summary>
		/// Always display the overflow button.
		/// </summary>
		Always = 0,

		/// <summary>
		/// Never display the overflow button. Disables the <see cref="UltraOfficeNavBar.CascadeOnOverflow"/> property.
		/// </summary>
		Never = 1,

		/// <summary>
		/// Only display the overflow button when necessary.
		/// </summary>
		OnlyWhenNecessary = 2,
	}

	#endregion //OverflowVisibility

	#region PropertyCategories
	/// <summary>
	/// Flags enum. All is every bit set (-1 as int), so it also covers categories added later.
	/// General and Items must stay distinct powers of two.
	/// </summary>
	[Flags]
	public enum PropertyCategories
	{
		/// <summary>
		/// All control level properties
		/// </summary>
		General = 0x00000001,

		/// <summary>
		/// All item collection properties
		/// </summary>
		Items = 0x00000002,

		/// <summary>
		/// All properties
		/// </summary>
		All = unchecked((int)0xFFFFFFFF),
	} 
	#endregion // PropertyCategories

	#region PropertyIds
	/// <summary>
	/// Identifies the properties of the control that can be serialized.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// Members after None take implicit consecutive values starting at 1. These values identify
		/// serialized properties, so inserting, removing or reordering a member shifts every later
		/// value and mismatches previously saved data. New members belong at the end.
		/// </summary>
		None = 0,

		// control properties
		Appearance,
		HotTrackedAppearance,
		PressedAppearance,
		SelectedAppearance,
		Appearances,
		Items,
		Item,
		TransparentColor,
		ImageTransparentColor,
		ImageReplacementColor,
		ImageReplacementAlpha,
		BorderStyle,
		Visible,
		// events
		ItemAdded,
		/// <summary>
		/// Event identifiers share this numbering with the property identifiers.
		/// </summary>
		ItemRemoved,
		ItemsCollectionCleared,
		// item properties
		Enabled,
		Text,
		ItemSettings,
		ImageList,
		ImageSize,
		Style,
		ItemAppearances,
		OverflowMenuItemAppearances,
		MenuAppearances,
		SelectedItemAppearances,
		PeekAppearance,
		PeekCaptionAppearance,
		DisplayPeekOnHover,
		UsePressAnimation,
		CustomizationText,
		PeekPreferredLocation,
		PeekCaption,
		AutoHideDelay,
		AutoShowDelay,
		MaxVisibleItems,
		MaxVisibleItemsDefault,
		OverflowLocation,
		OverflowVisibility,
		TextPlacement,
		DisplayStyle,
		DisplayStyleDefault,
		ItemAlignment,
		// misc
		Orientation,
		SelectedItem,
		PeekContent,
		CustomizationSettings,
		AllowCustomizations,
		AllowChangeMaxVisibleItems,
		AllowReorder,
		AllowChangeItemDisplayStyle,
		AllowedDisplayStyleValues,
		AllowItemDragging,
		CustomizationDialogCaption,
		TextOrientation,
		PeekOffset,
		PeekCaptionMargin,
		PeekContentMargin,
		PeekButtonStyle,
		PeekCaptionButtonsLeft,
		PeekCaptionButtonsRight,
		/// <summary>
		/// The last member. Append new identifiers after it to keep existing values stable.
		/// </summary>
		OverflowAppearances,
	} 
	#endregion // PropertyIds

	#region SerializationFormat enumeration
	/// <summary>
	/// Serialization format
	/// </summary>
	public enum SerializationFormat
	{		
		/// <summary>
		/// Binary
		/// </summary>
		Binary,
		
		/// <summary>
		/// Xml.
		/// </summary>
		XML
	} 
	#endregion // SerializationFormat enumeration

	#region CustomizationDisplayStyleFlags

	/// <summary>
	/// A flags enum used to restrict the available display styles when customizing the <see cref="UltraOfficeNavBar"/>.
	/// </summary>
	[Flags]
	public enum CustomizationDisplayStyleFlags
	{
		/// <summary>
		/// The <see cref="ItemDisplayStyle.Default"/> style.
		/// </summary>
		Default = 1 << 0,

		/// <summary>
		/// The <see cref="ItemDisplayStyle.Text"/> style.
		/// </summary>
		Text = 1 << 1,

		/// <summary>
		/// The <see cref="ItemDisplayStyle.Image"/> style.
		/// </summary>
		Image		= 1 << 2,
	
		/// <summary>
		/// The <see cref="ItemDisplayStyle.ImageAndText"/> style.
		/// </summary>
		ImageAndText = 1 << 3,
	}

	#endregion //CustomizationDisplayStyleFlags

	#region TextOrientation

	/// <summary>
	/// Specifies the rotation of the text.
	/// </summary>
	public enum TextOrientation
	{
		/// <summary>
		/// Default. Value is determined by parent controls TextOrientation based on the value of the navbars Orientation.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Text is rotated 90 degrees clockwise.
		/// </summary>
		DefaultPlus90 = 1,

		/// <summary>
		/// Text is rotated 180 degrees clockwise.
		/// </summary>
		DefaultPlus180 = 2,

		/// <summary>
		/// Text is rotated 270 degrees or -90 degrees clockwise.
		/// </summary>
		DefaultPlus270 = 3,

		/// <summary>
		/// Text is displayed in normal orientation. SelectedOverflowPlacement becomes Default
		/// </summary>
		Horizontal = 4,

		/// <summary>
		/// Text is displayed in horizontal orientation and flipped upside down. SelectedOverflowPlacement becomes HorizontalPlus180.
		/// </summary>
		HorizontalPlus180 = 5,

		/// <summary>
		/// Text is flipped on its side with the top going towards the left. SelectedOverflowPlacement becomes DefaultPlus90.
		/// </summary>
		Vertical = 6,

		/// <summary>
		/// Text is flipped on its side with the bottom going toward the left. SelectedOverflowPlacement becomes DefaultPlus270.
		/// </summary>
		VerticalPlus180 = 7,
	}

	#endregion //TextOrientation
}

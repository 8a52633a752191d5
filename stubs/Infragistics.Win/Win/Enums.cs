// Stand-in for the suite's core enumerations (Infragistics.Win) that the program's forms set.
namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2,
	}

	public enum Alpha
	{
		Default = 0,
		UseAlphaLevel = 1,
		Opaque = 2,
		Transparent = 3,
	}

	public enum GradientStyle
	{
		Default = 0,
		None,
		Vertical,
		Horizontal,
		Circular,
		Elliptical,
		Rectangular,
		BackwardDiagonal,
		ForwardDiagonal,
		VerticalBump,
		HorizontalBump,
		GlassTop37,
		GlassTop50,
		VerticalWithGlassTop50,
		ReflectSunken,
		VerticalSolid,
	}

	public enum GradientAlignment
	{
		Default = 0,
		Element,
		Client,
		Form,
		Container,
	}

	public enum HAlign
	{
		Default = 0,
		Left,
		Center,
		Right,
	}

	public enum VAlign
	{
		Default = 0,
		Top,
		Middle,
		Bottom,
	}

	public enum TextTrimming
	{
		Default = 0,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath,
		LetterCharacterEllipsis,
	}

	public enum UIElementBorderStyle
	{
		Default = 0,
		None,
		Solid,
		Dotted,
		Dashed,
		Inset,
		Raised,
		InsetSoft,
		RaisedSoft,
		Rounded1,
		/// <summary>A one-pixel line (as Solid).</summary>
		Single,
		/// <summary>Rounded corners with a thick line.</summary>
		Rounded4Thick,
		/// <summary>A line of the border colour inside one of the second border colour.</summary>
		TwoColor,
		WindowsVista,
	}

	/// <summary>The direction a glow gradient fades in.</summary>
	public enum GlowOrientation
	{
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft,
	}

	/// <summary>The corners of a rectangle.</summary>
	[System.Flags]
	public enum Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		All = TopLeft | TopRight | BottomLeft | BottomRight,
	}

	/// <summary>When an element scales its image to the space it has.</summary>
	public enum ScaleImage
	{
		Never,
		Always,
		OnlyWhenNeeded,
	}

	public enum UIElementButtonStyle
	{
		Default = 0,
		Flat,
		Button,
		Button3D,
		Button3DSoft,
		PopupBorderless,
		Borderless,
		WindowsToolbarRadioButton,
	}

	public enum ButtonDisplayStyle
	{
		Always = 0,
		OnMouseEnter,
		OnMouseEnterOrFocus,
		OnFocus,
		Never,
	}

	public enum HeaderStyle
	{
		Default = 0,
		Standard,
		WindowsXPCommand,
		XPThemed,
	}

	public enum DropDownStyle
	{
		Default = 0,
		DropDown,
		DropDownList,
	}

	public enum EditCheckStyle
	{
		Default = 0,
		CheckBox,
		RadioButton,
		Button,
	}

	public enum ToolTipDisplayStyle
	{
		Default = 0,
		Standard,
		BalloonTip,
		Office2007,
		Office2013,
	}

	public enum ToolTipImage
	{
		Default = 0,
		None,
		Info,
		Warning,
		Error,
		Custom,
	}

	/// <summary>How an element drawn with a level of alpha is blended onto the surface.</summary>
	public enum AlphaBlendMode
	{
		Optimized = 0,
		Standard,
		Disabled,
		NonPremultipled,
	}
}

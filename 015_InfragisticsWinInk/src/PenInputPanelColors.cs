/*
 * Supplies the pen input panel's colors from fixed per-theme tables. Each color has a three-entry
 * array, one entry per theme, in the order blue, green, silver. The static constructor fills every
 * array once. Each property then picks an entry through CurrentThemeIndex, which is worked out
 * again on every read. No result is cached, so a color read after the theme changes follows the
 * new theme. The private constructor leaves the type with static members only.
 */
#region Using directives
using System.Drawing;

#endregion //using directives


namespace Infragistics.Win.Ink
{
	/// <summary>
	/// A static class representing various colors for the <see cref="UltraPenInputPanelBase"/>.
	/// Currently, each of these colors is dependant upon the XP Theme and
	/// determines the most appropriate <see cref="System.Drawing.Color"/> to return.
	/// </summary>
	public class PenInputPanelColors
	{
		#region Member Variables

		/// <summary>
		/// Every array in this group holds exactly three colors, indexed by the theme constants
		/// below. Adding a theme means adding a column to every array, or the lookups in the
		/// getters go out of range.
		/// </summary>
		private static Color[] controlBorderLeftOuter;
		private static Color[] controlBorderLeftInner;
		private static Color[] controlBorderTopOuter;
		private static Color[] controlBorderTopInner;
		private static Color[] controlBorderRightOuter;
		private static Color[] controlBorderRightInner;
		private static Color[] controlBorderBottomOuter;
		private static Color[] controlBorderBottomInner;
		/// <summary>
		/// In the green and silver columns, all these arrays share one value per theme except the
		/// four inner border arrays, which share a second value. Only the blue column varies from
		/// color to color.
		/// </summary>
		private static Color[] controlBackground;
		private static Color[] mainAreaBackground;
		private static Color[] textAreaBackground;
		private static Color[] keyboardAreaBackground;
		private static Color[] inkAreaBackground;
		private static Color[] systemButtonAreaBackground;
		private static Color[] textAreaBorder;
		private static Color[] inkCollectorBorder;
		/// <summary>
		/// The light entry and the three dark entries are four separate colors that any gradient
		/// drawing can pick from; this class only returns them.
		/// </summary>
		private static Color[] inkCollectorGradientLight;
		private static Color[] inkCollectorGradientDark;
		private static Color[] inkCollectorGradientDark2;
		private static Color[] inkCollectorGradientDark3;

		/// <summary>
		/// These indices must match the column order used in the static constructor: the blue value
		/// first, then green, then silver.
		/// </summary>
		private static readonly int BLUE_THEME   = 0;
		private static readonly int GREEN_THEME  = 1;
		private static readonly int SILVER_THEME = 2;

		/// <summary>
		/// Theme names are compared with ==, which is ordinal and case-sensitive. A themed app
		/// reporting any other non-empty name falls through to the blue column.
		/// </summary>
		private const string SILVER_COLOR_SCHEME = "Metallic";
		private const string GREEN_COLOR_SCHEME = "HomeStead";
		private const string BLUE_COLOR_SCHEME = "NormalColor";

		#endregion // Member Variables

		#region Static Constructor

		/// <summary>
		/// Runs once, before any member of the class is first used, so the getters never see a null
		/// array.
		/// </summary>
		static PenInputPanelColors()
		{
			// For example, under the green theme, ControlBorderLeftOuter returns the second entry
			// of this array, index 1.
			PenInputPanelColors.controlBorderLeftOuter		= new Color[] { Color.FromArgb(0x8,0x31,0xD9), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.controlBorderLeftInner		= new Color[] { Color.FromArgb(0x8,0x55,0xDD), Color.FromArgb(0xB7,0xC6,0x91), Color.FromArgb(0x99,0x97,0xB5) };
		
			PenInputPanelColors.controlBorderTopOuter		= new Color[] { Color.FromArgb(0x00,0x5C,0xE9), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.controlBorderTopInner		= new Color[] { Color.FromArgb(0x3D,0x95,0xFF), Color.FromArgb(0xB7,0xC6,0x91), Color.FromArgb(0x99,0x97,0xB5) };
		
			PenInputPanelColors.controlBorderRightOuter		= new Color[] { Color.FromArgb(0x61,0x6E,0xBB), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.controlBorderRightInner		= new Color[] { Color.FromArgb(0x00,0x2A,0xB7), Color.FromArgb(0xB7,0xC6,0x91), Color.FromArgb(0x99,0x97,0xB5) };
		
			PenInputPanelColors.controlBorderBottomOuter	= new Color[] { Color.FromArgb(0x00,0x1E,0xA1), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.controlBorderBottomInner	= new Color[] { Color.FromArgb(0x00,0x48,0xF1), Color.FromArgb(0xB7,0xC6,0x91), Color.FromArgb(0x99,0x97,0xB5) };
		
			PenInputPanelColors.controlBackground			= new Color[] { Color.FromArgb(0xCB,0xDA,0xF0), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.mainAreaBackground			= new Color[] { Color.FromArgb(0xFF,0xFF,0xFF), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.textAreaBackground			= new Color[] { Color.FromArgb(0xFF,0xFF,0xFF), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.keyboardAreaBackground		= new Color[] { Color.FromArgb(0xFF,0xFF,0xFF), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.inkAreaBackground			= new Color[] { Color.FromArgb(0xFF,0xFF,0xFF), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.systemButtonAreaBackground	= new Color[] { Color.FromArgb(0x00,0x4D,0xE3), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
				
			PenInputPanelColors.textAreaBorder				= new Color[] { Color.FromArgb(0x31,0x6A,0xC5), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.inkCollectorBorder			= new Color[] { Color.FromArgb(0x31,0x6A,0xC5), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.inkCollectorGradientLight	= new Color[] { Color.FromArgb(0xF9,0xF9,0xF9), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };

			PenInputPanelColors.inkCollectorGradientDark	= new Color[] { Color.FromArgb(0xCB,0xDA,0xF0), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.inkCollectorGradientDark2	= new Color[] { Color.FromArgb(0xBD,0xD0,0xEC), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
			PenInputPanelColors.inkCollectorGradientDark3	= new Color[] { Color.FromArgb(0xB1,0xC8,0xE9), Color.FromArgb(0xF4,0xF7,0xDE), Color.FromArgb(0xF3,0xF4,0xFA) };
		}
		#endregion //Static Constructor
        
		#region Constructor (private)
		/// <summary>
		/// Private so that no instance can be made; all state and members are static.
		/// </summary>
		private PenInputPanelColors()
		{
		}
		#endregion

		#region CurrentThemeIndex

		/// <summary>
		/// Computed from XPThemes on every call with no caching. Each color property therefore
		/// costs one theme check per read.
		/// </summary>
		private static int CurrentThemeIndex
		{
			get
			{
				// All four conditions must hold before the name is used at all. The null test
				// comes before Length, so a null name never reaches the length check.
				if ( XPThemes.IsAppThemed			&& 
					 XPThemes.AppControlsThemeThemed &&
					 XPThemes.CurrentThemeName != null &&
					 XPThemes.CurrentThemeName.Length > 0 )
				{
					string themeName = XPThemes.CurrentThemeName;

					// Example: a CurrentThemeName of "HomeStead" yields 1, so every getter returns
					// the second entry of its array.
					if ( themeName == GREEN_COLOR_SCHEME )
						return GREEN_THEME;
					if ( themeName == SILVER_COLOR_SCHEME )
						return SILVER_THEME;

					// Any themed name other than the green and silver scheme names is treated as
					// blue.
					return BLUE_THEME;
				}

				// Silver is the fallback for an unthemed app, for themed apps whose controls are
				// not themed, and for an empty or null theme name.
				return SILVER_THEME;
			}
		}
		#endregion //CurrentThemeIndex

		#region ControlBorderLeftOuter
        
		/// <summary>
		/// Color for the left border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderLeftOuter
		{
			// Like every getter here, this reads the current theme index and returns that column
			// of the array.
			get { return PenInputPanelColors.controlBorderLeftOuter[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderLeftOuter

		#region ControlBorderLeftInner

		/// <summary>
		/// Color for the inner left border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderLeftInner
		{
			// The four inner border colors share one value per theme for green and silver, and
			// differ only under blue.
			get { return PenInputPanelColors.controlBorderLeftInner[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderLeftInner
        
		#region ControlBorderTopOuter

		/// <summary>
		/// Color for the top border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderTopOuter
		{
			get { return PenInputPanelColors.controlBorderTopOuter[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderTopOuter

		#region ControlBorderTopInner

		/// <summary>
		/// Color for the inner top border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderTopInner
		{
			get { return PenInputPanelColors.controlBorderTopInner[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderTopInner

		#region ControlBorderRightOuter

		/// <summary>
		/// Color for the right border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderRightOuter
		{
			// Under green or silver, this returns the same color as ControlBackground, because the
			// outer border entries match the background entries for those themes.
			get { return PenInputPanelColors.controlBorderRightOuter[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion // ControlBorderRightOuter

		#region ControlBorderRightInner

		/// <summary>
		/// Color for the inner right border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderRightInner
		{
			get { return PenInputPanelColors.controlBorderRightInner[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderRightInner

		#region ControlBorderBottomOuter

		/// <summary>
		/// Color for the bottom border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderBottomOuter
		{
			get { return PenInputPanelColors.controlBorderBottomOuter[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderBottomOuter

		#region ControlBorderBottomInner

		/// <summary>
		/// Color for the inner bottom border on the <see cref="UltraPenInputPanelBase"/>
		/// </summary>
		internal static Color ControlBorderBottomInner
		{
			get { return PenInputPanelColors.controlBorderBottomInner[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBorderBottomInner

		#region ControlBackground
        
		/// <summary>
		/// Background color of the entire control.
		/// </summary>
		internal static Color ControlBackground
		{
			// Under blue this entry is also the first entry of inkCollectorGradientDark; the two
			// arrays differ only in name.
			get { return PenInputPanelColors.controlBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //ControlBackground

		#region InkCollectorBorder
        
		/// <summary>
		/// Border color of the <see cref="Microsoft.Ink.InkCollector"/>
		/// </summary>
		internal static Color InkCollectorBorder
		{
			// Shares all three entries with TextAreaBorder, so changing one array alone makes the
			// two borders differ.
			get { return PenInputPanelColors.inkCollectorBorder[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkCollectorBorder

		#region InkAreaBackground

		/// <summary>
		/// Background color of the <see cref="Microsoft.Ink.InkEdit"/>
		/// </summary>
		internal static Color InkAreaBackground
		{
			// Under blue this returns the same value as MainAreaBackground, TextAreaBackground and
			// KeyboardAreaBackground.
			get { return PenInputPanelColors.inkAreaBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkAreaBackground

		#region InkCollectorGradientDark

		/// <summary>
		/// Border of <see cref="Microsoft.Ink.InkCollector"/>
		/// </summary>
		internal static Color InkCollectorGradientDark
		{
			// The three dark gradient getters differ only under blue; under green or silver they
			// return the single background value for that theme.
			get { return PenInputPanelColors.inkCollectorGradientDark[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkCollectorGradientDark

		#region InkCollectorGradientDark2
        
		/// <summary>
		/// Border of <see cref="Microsoft.Ink.InkCollector"/>
		/// </summary>
		internal static Color InkCollectorGradientDark2
		{
			get { return PenInputPanelColors.inkCollectorGradientDark2[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkCollectorGradientDark2

		#region InkCollectorGradientDark3

		/// <summary>
		/// Border of <see cref="Microsoft.Ink.InkCollector"/>
		/// </summary>
		internal static Color InkCollectorGradientDark3
		{
			get { return PenInputPanelColors.inkCollectorGradientDark3[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkCollectorGradientDark3

		#region InkCollectorGradientLight

		/// <summary>
		/// Border of <see cref="Microsoft.Ink.InkCollector"/>
		/// </summary>
		internal static Color InkCollectorGradientLight
		{
			// Under green or silver this light entry equals the dark entries, so anything drawn
			// between them shows a single flat color.
			get { return PenInputPanelColors.inkCollectorGradientLight[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //InkCollectorGradientLight

		#region KeyboardAreaBackground
        
		/// <summary>
		/// Background of the <see cref="KeyboardAreaUIElement"/>
		/// </summary>
		internal static Color KeyboardAreaBackground
		{
			get { return PenInputPanelColors.keyboardAreaBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //KeyboardAreaBackground

		#region MainAreaBackground

		/// <summary>
		/// Background of the <see cref="MainAreaUIElement"/>
		/// </summary>
		internal static Color MainAreaBackground
		{
			get { return PenInputPanelColors.mainAreaBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //MainAreaBackground

		#region SystemButtonAreaBackground

		/// <summary>
		/// Background of the <see cref="SystemButtonAreaUIElement"/>
		/// </summary>
		internal static Color SystemButtonAreaBackground
		{
			// Under blue this is the only area background that is not the first entry shared by
			// the other area backgrounds.
			get { return PenInputPanelColors.systemButtonAreaBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //SystemButtonAreaBackground

		#region TextAreaBackground

		/// <summary>
		/// Background of the <see cref="TextAreaUIElement"/>
		/// </summary>
		internal static Color TextAreaBackground
		{
			get { return PenInputPanelColors.textAreaBackground[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //TextAreaBackground

		#region TextAreaBorder

		/// <summary>
		/// Border of the <see cref="TextAreaUIElement"/>
		/// </summary>
		internal static Color TextAreaBorder
		{
			// Same theme lookup as the rest; the silver column is returned whenever the app or its
			// controls are not themed.
			get { return PenInputPanelColors.textAreaBorder[ PenInputPanelColors.CurrentThemeIndex ]; }
		}
		#endregion //TextAreaBorder
	}
}

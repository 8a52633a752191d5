// Stand-in for the suite's colour tables (Infragistics.Win.MicrosoftColorTable): the colours a
// control draws with in one of the Office-like styles, derived from the style's base and accent colours.
using System.Drawing;

namespace Infragistics.Win
{
	public class MicrosoftColorTable
	{
		private readonly Color baseColor;
		private readonly Color accent;
		private readonly Color text;

		/// <param name="baseColor">The bar's background.</param>
		/// <param name="accent">The colour of hot-tracked, pressed and selected items.</param>
		/// <param name="text">The text colour.</param>
		public MicrosoftColorTable(Color baseColor, Color accent, Color text)
		{
			this.baseColor = baseColor;
			this.accent = accent;
			this.text = text;
		}

		/// <summary>The colour mixed with white (amount &gt; 0) or black (amount &lt; 0), amount in -1..1.</summary>
		public static Color Blend(Color color, double amount)
		{
			Color target = amount < 0 ? Color.Black : Color.White;
			double a = System.Math.Min(1d, System.Math.Abs(amount));
			return Color.FromArgb(color.A,
				(int)(color.R + (target.R - color.R) * a),
				(int)(color.G + (target.G - color.G) * a),
				(int)(color.B + (target.B - color.B) * a));
		}

		public Color OfficeNavBarBackColor { get { return this.baseColor; } }
		public Color OfficeNavBarBackColor2 { get { return Blend(this.baseColor, -0.08); } }
		public Color OfficeNavBarBorderColor { get { return Blend(this.baseColor, -0.35); } }
		public Color OfficeNavBarForeColor { get { return this.text; } }

		public Color OfficeNavBarItemGlowColor { get { return Blend(this.accent, 0.5); } }

		public Color OfficeNavBarItemHotTrackedBackColor { get { return Blend(this.accent, 0.7); } }
		public Color OfficeNavBarItemHotTrackedBackColor2 { get { return Blend(this.accent, 0.5); } }
		public Color OfficeNavBarItemHotTrackedBorderColor { get { return Blend(this.accent, 0.2); } }
		public Color OfficeNavBarItemHotTrackedBorderColor2 { get { return this.accent; } }
		public Color OfficeNavBarItemHotTrackedForeColor { get { return this.text; } }

		public Color OfficeNavBarItemPressedBackColor { get { return Blend(this.accent, 0.3); } }
		public Color OfficeNavBarItemPressedBackColor2 { get { return this.accent; } }
		public Color OfficeNavBarItemPressedBorderColor { get { return Blend(this.accent, -0.2); } }
		public Color OfficeNavBarItemPressedBorderColor2 { get { return Blend(this.accent, -0.35); } }
		public Color OfficeNavBarItemPressedForeColor { get { return this.text; } }

		public Color OfficeNavBarItemSelectedBackColor { get { return Blend(this.accent, 0.55); } }
		public Color OfficeNavBarItemSelectedBackColor2 { get { return Blend(this.accent, 0.35); } }
		public Color OfficeNavBarItemSelectedBorderColor { get { return this.accent; } }
		public Color OfficeNavBarItemSelectedBorderColor2 { get { return Blend(this.accent, -0.2); } }
		public Color OfficeNavBarItemSelectedForeColor { get { return Blend(this.accent, -0.6); } }

		public Color OfficeNavBarMenuBackColor { get { return Blend(this.baseColor, 0.6); } }
		public Color OfficeNavBarMenuBorderColor { get { return Blend(this.baseColor, -0.35); } }
		public Color OfficeNavBarMenuForeColor { get { return this.text; } }
		public Color OfficeNavBarMenuSeparatorColor { get { return Blend(this.baseColor, -0.2); } }

		public Color OfficeNavBarHotTrackedMenuItemBackColor { get { return Blend(this.accent, 0.7); } }
		public Color OfficeNavBarHotTrackedMenuItemBackColor2 { get { return Blend(this.accent, 0.5); } }
		public Color OfficeNavBarHotTrackedMenuItemBorderColor { get { return this.accent; } }
		public Color OfficeNavBarHotTrackedMenuItemBorderColor2 { get { return Blend(this.accent, -0.2); } }
		public Color OfficeNavBarHotTrackedMenuItemForeColor { get { return this.text; } }

		public Color OfficeNavBarPeekBackColor { get { return Blend(this.baseColor, 0.8); } }
		public Color OfficeNavBarPeekBorderColor { get { return Blend(this.baseColor, -0.35); } }
	}

	/// <summary>Colour helpers.</summary>
	public static class ColorSelector
	{
		/// <summary>True when both colours are empty, or both are set with the same ARGB value (named or not).</summary>
		public static bool IsSameColor(Color color1, Color color2)
		{
			if (color1.IsEmpty || color2.IsEmpty)
				return color1.IsEmpty && color2.IsEmpty;
			return color1.ToArgb() == color2.ToArgb();
		}
	}
}

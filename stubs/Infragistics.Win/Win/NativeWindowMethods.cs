// Stand-in for the suite's window-message helpers (Infragistics.Win.NativeWindowMethods), the colour
// helper XPItemColor and IUltraControlElement. Window relations are read from WinForms, not user32.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class NativeWindowMethods
	{
		public const int WM_KEYDOWN = 0x100;
		public const int WM_KEYUP = 0x101;
		public const int WM_SYSKEYDOWN = 0x104;
		public const int WM_SYSKEYUP = 0x105;
		public const int GWL_HWNDPARENT = -8;

		/// <summary>For GWL_HWNDPARENT: the handle of the window's owner (or parent), else zero.</summary>
		public static IntPtr GetWindowLong(IntPtr hWnd, int index)
		{
			if (index != GWL_HWNDPARENT)
				return IntPtr.Zero;
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return IntPtr.Zero;
			Form form = control as Form;
			Control next = form != null && form.Owner != null ? form.Owner : control.Parent;
			return next == null || !next.IsHandleCreated ? IntPtr.Zero : next.Handle;
		}
	}

	/// <summary>A control whose element tree starts at a main element.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	public static class XPItemColor
	{
		/// <summary>The colour of a hue (degrees), lightness and saturation (0 to 1).</summary>
		public static Color ColorFromHLS(float hue, float lightness, float saturation)
		{
			lightness = Math.Max(0f, Math.Min(1f, lightness));
			saturation = Math.Max(0f, Math.Min(1f, saturation));
			if (saturation == 0f)
			{
				int grey = (int)Math.Round(lightness * 255);
				return Color.FromArgb(grey, grey, grey);
			}
			float q = lightness < 0.5f ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
			float p = 2 * lightness - q;
			float h = ((hue % 360f) + 360f) % 360f / 360f;
			return Color.FromArgb(
				(int)Math.Round(255 * HueToRgb(p, q, h + 1f / 3)),
				(int)Math.Round(255 * HueToRgb(p, q, h)),
				(int)Math.Round(255 * HueToRgb(p, q, h - 1f / 3)));
		}

		private static float HueToRgb(float p, float q, float t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			if (t < 1f / 6) return p + (q - p) * 6 * t;
			if (t < 0.5f) return q;
			if (t < 2f / 3) return p + (q - p) * (2f / 3 - t) * 6;
			return p;
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A toolbars manager that may take a message before the focused control does.</summary>
	public interface IToolbarsManager
	{
		bool ProcessPreFilterMessage(ref Message msg);
	}
}

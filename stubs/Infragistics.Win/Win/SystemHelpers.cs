// Stand-in for the suite's system helpers (Infragistics.Win): the operating system's visual theme
// (XPThemes), system metrics scaled for a control's DPI (ScaledSystemInformation) and the pen kinds
// of the drawing cache (DrawCache.PenType).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The operating system's visual styles.</summary>
	public static class XPThemes
	{
		public static bool IsAppThemed
		{
			get { return Application.RenderWithVisualStyles; }
		}

		public static bool AppControlsThemeThemed
		{
			get { return Application.VisualStyleState == System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled
				|| Application.VisualStyleState == System.Windows.Forms.VisualStyles.VisualStyleState.ClientAreaEnabled; }
		}

		/// <summary>The colour scheme of the current theme (e.g. NormalColor), null when not themed.</summary>
		public static string CurrentThemeName
		{
			get { return IsAppThemed ? System.Windows.Forms.VisualStyles.VisualStyleInformation.ColorScheme : null; }
		}
	}

	/// <summary>System metrics scaled to a control's DPI.</summary>
	public static class ScaledSystemInformation
	{
		private static float Scale(Control control)
		{
			if (control == null || !control.IsHandleCreated)
				return 1f;
			using (Graphics g = control.CreateGraphics())
				return g.DpiX / 96f;
		}

		public static int GetHorizontalScrollBarHeight(Control control)
		{
			return (int)(SystemInformation.HorizontalScrollBarHeight * Scale(control));
		}

		public static int GetVerticalScrollBarWidth(Control control)
		{
			return (int)(SystemInformation.VerticalScrollBarWidth * Scale(control));
		}

		public static Size GetDragSize(Control control)
		{
			float scale = Scale(control);
			Size size = SystemInformation.DragSize;
			return new Size((int)(size.Width * scale), (int)(size.Height * scale));
		}
	}

	/// <summary>The drawing cache's pens.</summary>
	public static class DrawCache
	{
		public enum PenType
		{
			Default,
			ItemAreaBorder,
		}
	}
}

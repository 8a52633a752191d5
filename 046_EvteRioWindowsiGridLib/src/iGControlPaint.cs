using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The drawing functions a custom control paint object declares it draws itself.
	/// </summary>
	[Flags]
	public enum iGControlPaintFunctions
	{
		None = 0,
		TreeButton = 1,
		CheckBox = 2,
		Button = 4,
		Header = 8
	}

	/// <summary>
	/// Draws the elementary controls of the grid: header items and their glyphs, tree buttons,
	/// check boxes and cell buttons.
	/// </summary>
	public interface IiGControlPaint
	{
		iGControlPaintFunctions SupportedFunctions { get; }
		bool HeaderHasBorder { get; }
		/// <summary>
		/// Draws a header part. For an item, color is its back colour (empty: the system colour);
		/// for a glyph (sort arrow, X button), color is the glyph colour.
		/// </summary>
		void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, Color color, Color hotBackColor, Color pressedBackColor, bool drawBackground, bool drawSystemBackground, bool rightToLeft);
		iGIndent GetHeaderIndent(bool rightToLeft);
		Size GetHeaderSortIconSize(Size suggestedSize);
		void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded);
		Size GetTreeButtonSize(Size suggestedSize);
		void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState checkState, iGControlState state);
		Size GetCheckBoxSize(Size suggestedSize);
		/// <summary>Draws a cell button with a drop-down (combo) or ellipsis glyph.</summary>
		void DrawCellButton(Graphics g, int x, int y, int width, int height, bool ellipsis, iGControlState state);
	}

	internal interface IiGControlPaintInternal : IiGControlPaint
	{
		Color ControlsBackColor { get; set; }
		Color ControlsForeColor { get; set; }
	}

	/// <summary>
	/// The flat look: one-pixel frames in the control-dark colour, hot and pressed items tinted.
	/// The "XP" and Office looks are drawn with it too.
	/// </summary>
	internal class iGControlPaintFlat : IiGControlPaintInternal
	{
		private Color fControlsBackColor = Color.Empty;
		private Color fControlsForeColor = Color.Empty;

		public Color ControlsBackColor
		{
			get { return fControlsBackColor; }
			set { fControlsBackColor = value; }
		}

		public Color ControlsForeColor
		{
			get { return fControlsForeColor; }
			set { fControlsForeColor = value; }
		}

		protected Color BackColor
		{
			get { return fControlsBackColor.IsEmpty ? SystemColors.Control : fControlsBackColor; }
		}

		protected Color ForeColor
		{
			get { return fControlsForeColor.IsEmpty ? SystemColors.ControlText : fControlsForeColor; }
		}

		public virtual iGControlPaintFunctions SupportedFunctions
		{
			get { return iGControlPaintFunctions.TreeButton | iGControlPaintFunctions.CheckBox | iGControlPaintFunctions.Button | iGControlPaintFunctions.Header; }
		}

		public virtual bool HeaderHasBorder
		{
			get { return true; }
		}

		public void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, Color color, Color hotBackColor, Color pressedBackColor, bool drawBackground, bool drawSystemBackground, bool rightToLeft)
		{
			if (width <= 0 || height <= 0)
				return;
			switch (part)
			{
				case iGHeaderPart.SortInfoUp:
				case iGHeaderPart.SortInfoDown:
					iGDrawGridItem.DrawSortArrow(g, color.IsEmpty ? ForeColor : color, x, y, width, height,
						part == iGHeaderPart.SortInfoUp ? iGSortArrowDirection.Up : iGSortArrowDirection.Down);
					return;
				case iGHeaderPart.XButton:
					if (state == iGControlState.Hot || state == iGControlState.Pressed)
						DrawFrame(g, x, y, width, height, state, BackColor, state == iGControlState.Pressed);
					iGDrawGridItem.DrawXButtonGlyph(g, color.IsEmpty ? ForeColor : color, x, y, width, height);
					return;
			}
			if (drawBackground)
			{
				Color back = color;
				if (state == iGControlState.Hot && !hotBackColor.IsEmpty)
					back = hotBackColor;
				else if (state == iGControlState.Pressed && !pressedBackColor.IsEmpty)
					back = pressedBackColor;
				if (back.IsEmpty && drawSystemBackground)
					back = BackColor;
				if (!back.IsEmpty)
					using (Brush brush = new SolidBrush(back))
						g.FillRectangle(brush, x, y, width, height);
			}
			DrawHeaderBorder(g, x, y, width, height, state, rightToLeft);
		}

		protected virtual void DrawHeaderBorder(Graphics g, int x, int y, int width, int height, iGControlState state, bool rightToLeft)
		{
			using (Pen pen = new Pen(iGColorManager.GetColorControlDark(BackColor)))
			{
				g.DrawLine(pen, x, y + height - 1, x + width - 1, y + height - 1);
				int lineX = rightToLeft ? x : x + width - 1;
				g.DrawLine(pen, lineX, y, lineX, y + height - 1);
			}
		}

		public virtual iGIndent GetHeaderIndent(bool rightToLeft)
		{
			return rightToLeft ? new iGIndent(1, 0, 0, 1) : new iGIndent(0, 0, 1, 1);
		}

		public Size GetHeaderSortIconSize(Size suggestedSize)
		{
			return iGDrawGridItem.GetSortArrowSize(suggestedSize);
		}

		public void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded)
		{
			iGDrawGridItem.DrawTreeButton(g, x, y, width, height, expanded, SystemColors.Window, ForeColor);
		}

		public Size GetTreeButtonSize(Size suggestedSize)
		{
			iGDrawGridItem.MakeTreeButtonSideLengthOdd(ref suggestedSize);
			return suggestedSize;
		}

		public void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState checkState, iGControlState state)
		{
			if (width <= 0 || height <= 0)
				return;
			int side = Math.Min(width, height);
			Color back = state == iGControlState.Disabled ? SystemColors.Control : SystemColors.Window;
			if (state == iGControlState.Hot || state == iGControlState.Pressed)
				back = iGColorManager.GetColorControlLight(back);
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, x, y, side, side);
			DrawFrame(g, x, y, side, side, state, back, false);
			Color markColor = state == iGControlState.Disabled ? SystemColors.GrayText : ForeColor;
			if (checkState == CheckState.Checked)
				iGDrawGridItem.DrawCheckMark(g, markColor, x, y, side, 1);
			else if (checkState == CheckState.Indeterminate)
				using (Brush brush = new SolidBrush(SystemColors.ControlDark))
					g.FillRectangle(brush, x + 3, y + 3, side - 6, side - 6);
		}

		public Size GetCheckBoxSize(Size suggestedSize)
		{
			return suggestedSize;
		}

		public void DrawCellButton(Graphics g, int x, int y, int width, int height, bool ellipsis, iGControlState state)
		{
			if (width <= 0 || height <= 0)
				return;
			Color back = BackColor;
			if (state == iGControlState.Hot)
				back = iGColorManager.GetColorControlLight(back);
			else if (state == iGControlState.Pressed)
				back = iGColorManager.GetColorControlDark(back);
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, x, y, width, height);
			DrawFrame(g, x, y, width, height, state, BackColor, state == iGControlState.Pressed);
			Color glyph = state == iGControlState.Disabled ? SystemColors.GrayText : ForeColor;
			if (ellipsis)
				iGDrawGridItem.DrawEllipsisGlyph(g, glyph, x, y, width, height);
			else
				iGDrawGridItem.DrawDropDownGlyph(g, glyph, x, y, width, height);
		}

		/// <summary>Draws the frame of a button, check box or header item.</summary>
		protected virtual void DrawFrame(Graphics g, int x, int y, int width, int height, iGControlState state, Color backColor, bool pressed)
		{
			using (Brush brush = new SolidBrush(iGColorManager.GetColorControlDark(backColor)))
				iGDrawGridItem.DrawRectangleWithBrush(g, brush, x, y, width, height);
		}
	}

	/// <summary>
	/// The 3D look: raised frames (sunken while pressed) for header items and buttons.
	/// </summary>
	internal class iGControlPaint3D : iGControlPaintFlat
	{
		protected override void DrawHeaderBorder(Graphics g, int x, int y, int width, int height, iGControlState state, bool rightToLeft)
		{
			DrawFrame(g, x, y, width, height, state, BackColor, state == iGControlState.Pressed);
		}

		public override iGIndent GetHeaderIndent(bool rightToLeft)
		{
			return new iGIndent(1, 1, 1, 1);
		}

		protected override void DrawFrame(Graphics g, int x, int y, int width, int height, iGControlState state, Color backColor, bool pressed)
		{
			if (width <= 0 || height <= 0)
				return;
			ControlPaint.DrawBorder3D(g, x, y, width, height, pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
		}
	}

	/// <summary>
	/// The settings of how the grid's header or cell controls are drawn: the appearance, the
	/// colours, and the paint object that follows from them.
	/// </summary>
	internal class iGControlPaintStyle : IDisposable
	{
		private iGControlPaintAppearance fAppearance = iGControlPaintAppearance.StyleFlat;
		private bool fUseXPStyles = true;
		private Color fControlsBackColor = Color.Empty;
		private Color fControlsForeColor = Color.Empty;
		private IiGControlPaintInternal fControlPaint;

		public iGControlPaintAppearance Appearance
		{
			get { return fAppearance; }
			set
			{
				fAppearance = value;
				fControlPaint = null;
			}
		}

		public bool UseXPStyles
		{
			get { return fUseXPStyles; }
			set
			{
				fUseXPStyles = value;
				fControlPaint = null;
			}
		}

		/// <summary>
		/// Whether the system visual styles are drawn. The grid draws its own flat look for them,
		/// so this holds only while XP styles are asked for and the system renders them.
		/// </summary>
		public bool RenderWithXPStyles
		{
			get { return fUseXPStyles && Application.RenderWithVisualStyles && Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		public Color ControlsBackColor
		{
			get { return fControlsBackColor; }
			set
			{
				fControlsBackColor = value;
				if (fControlPaint != null)
					fControlPaint.ControlsBackColor = value;
			}
		}

		public Color ControlsForeColor
		{
			get { return fControlsForeColor; }
			set
			{
				fControlsForeColor = value;
				if (fControlPaint != null)
					fControlPaint.ControlsForeColor = value;
			}
		}

		public IiGControlPaint ControlPaint
		{
			get
			{
				if (fControlPaint == null)
				{
					if (fAppearance == iGControlPaintAppearance.Style3D && !RenderWithXPStyles)
						fControlPaint = new iGControlPaint3D();
					else
						fControlPaint = new iGControlPaintFlat();
					fControlPaint.ControlsBackColor = fControlsBackColor;
					fControlPaint.ControlsForeColor = fControlsForeColor;
				}
				return fControlPaint;
			}
		}

		public void OnThemeChange()
		{
			fControlPaint = null;
		}

		public void Dispose()
		{
			fControlPaint = null;
		}
	}
}

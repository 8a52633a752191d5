// Stand-in for the suite's tooltip window (Infragistics.Win.ToolTip): a borderless top-level window
// that shows a title and text inside margins, sizes itself to them, and is shown at a given rectangle.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum ToolTipBorderStyle
	{
		Default = 0,
		None,
		Solid,
		Raised,
	}

	public enum ToolTipTextStyle
	{
		Default = 0,
		Raw,
		Formatted,
	}

	public class ToolTip : IDisposable
	{
		private readonly Control ownerControl;
		private readonly ComponentRole componentRole;
		private ToolTipWindow window;
		private Form owner;
		private Font font;

		public ToolTip(Control ownerControl)
			: this(ownerControl, null)
		{
		}

		public ToolTip(Control ownerControl, ComponentRole componentRole)
		{
			this.ownerControl = ownerControl;
			this.componentRole = componentRole;
			this.BackColor = SystemColors.Info;
			this.ForeColor = SystemColors.InfoText;
			this.BorderColor = SystemColors.WindowFrame;
			this.LeftMargin = this.TopMargin = this.RightMargin = this.BottomMargin = 2;
		}

		public int LeftMargin { get; set; }
		public int TopMargin { get; set; }
		public int RightMargin { get; set; }
		public int BottomMargin { get; set; }
		public ToolTipDisplayStyle DisplayStyle { get; set; }
		public ToolTipBorderStyle BorderStyle { get; set; }
		public string ToolTipTitle { get; set; }
		public string ToolTipText { get; set; }
		public ToolTipTextStyle ToolTipTextStyle { get; set; }
		public int InitialDelay { get; set; }
		public int AutoPopDelay { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color BorderColor { get; set; }

		/// <summary>The font of the text; the tooltip keeps a copy of it, since its caller may dispose the one it gives.</summary>
		public Font Font
		{
			get { return this.font; }
			set
			{
				if (this.font != null)
					this.font.Dispose();
				this.font = value == null ? null : (Font)value.Clone();
			}
		}

		public bool UseAppStyling { get; set; }

		public ComponentRole ComponentRole
		{
			get { return this.componentRole; }
		}

		/// <summary>The form that owns the tooltip window (it stays above it).</summary>
		public Form Owner
		{
			get { return this.owner; }
			set
			{
				this.owner = value;
				if (this.window != null && !this.window.IsDisposed)
					this.window.Owner = value;
			}
		}

		public bool IsVisible
		{
			get { return this.window != null && !this.window.IsDisposed && this.window.Visible; }
		}

		private Font ResolvedFont
		{
			get { return this.Font ?? (this.ownerControl != null ? this.ownerControl.Font : Control.DefaultFont); }
		}

		private int BorderWidth
		{
			get { return this.BorderStyle == ToolTipBorderStyle.None ? 0 : 1; }
		}

		private string DisplayText
		{
			get
			{
				// In this stub, Formatted text only has its tags stripped and is drawn as plain
				// text; the suite renders the markup.
				string text = this.ToolTipText ?? string.Empty;
				// Formatted text carries simple markup; the window shows its plain text.
				if (this.ToolTipTextStyle == ToolTipTextStyle.Formatted)
					text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
				return text;
			}
		}

		/// <summary>The size the window needs for its title and text plus the margins and border.</summary>
		public Size CalcRequiredSize()
		{
			Font font = this.ResolvedFont;
			Size text = TextRenderer.MeasureText(this.DisplayText, font, Size.Empty, TextFormatFlags.NoPrefix);
			int width = text.Width;
			int height = text.Height;
			if (!string.IsNullOrEmpty(this.ToolTipTitle))
			{
				using (Font bold = new Font(font, FontStyle.Bold))
				{
					Size title = TextRenderer.MeasureText(this.ToolTipTitle, bold, Size.Empty, TextFormatFlags.NoPrefix);
					width = Math.Max(width, title.Width);
					height += title.Height;
				}
			}
			int border = this.BorderWidth * 2;
			return new Size(width + this.LeftMargin + this.RightMargin + border, height + this.TopMargin + this.BottomMargin + border);
		}

		/// <summary>Shows the tooltip at the screen rectangle (its size is the calculated one when the rectangle is empty).</summary>
		public void Show(Rectangle screenRect, bool activate)
		{
			if (screenRect.Width <= 0 || screenRect.Height <= 0)
				screenRect.Size = this.CalcRequiredSize();
			if (this.window == null || this.window.IsDisposed)
				this.window = new ToolTipWindow(this);
			this.window.Owner = this.owner;
			this.window.Bounds = screenRect;
			this.window.Invalidate();
			if (!this.window.Visible)
			{
				if (activate)
					this.window.Show();
				else
					this.window.ShowNoActivate();
			}
		}

		public void Show(Point screenLocation)
		{
			this.Show(new Rectangle(screenLocation, this.CalcRequiredSize()), false);
		}

		public void Hide()
		{
			if (this.IsVisible)
				this.window.Hide();
		}

		public void Dispose()
		{
			if (this.window != null)
			{
				this.window.Dispose();
				this.window = null;
			}
			this.Font = null;
		}

		private void Paint(Graphics g, Rectangle bounds)
		{
			using (SolidBrush back = new SolidBrush(this.BackColor))
				g.FillRectangle(back, bounds);
			int border = this.BorderWidth;
			if (border > 0)
			{
				using (Pen pen = new Pen(this.BorderColor))
					g.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
			}
			Font font = this.ResolvedFont;
			int x = border + this.LeftMargin;
			int y = border + this.TopMargin;
			if (!string.IsNullOrEmpty(this.ToolTipTitle))
			{
				using (Font bold = new Font(font, FontStyle.Bold))
				{
					TextRenderer.DrawText(g, this.ToolTipTitle, bold, new Point(x, y), this.ForeColor, TextFormatFlags.NoPrefix);
					y += TextRenderer.MeasureText(this.ToolTipTitle, bold, Size.Empty, TextFormatFlags.NoPrefix).Height;
				}
			}
			TextRenderer.DrawText(g, this.DisplayText, font, new Point(x, y), this.ForeColor, TextFormatFlags.NoPrefix);
		}

		private sealed class ToolTipWindow : Form
		{
			private readonly ToolTip toolTip;
			private bool showWithoutActivation;

			public ToolTipWindow(ToolTip toolTip)
			{
				this.toolTip = toolTip;
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.TopMost = true;
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			}

			protected override bool ShowWithoutActivation
			{
				get { return this.showWithoutActivation; }
			}

			public void ShowNoActivate()
			{
				this.showWithoutActivation = true;
				try { this.Show(); }
				finally { this.showWithoutActivation = false; }
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				this.toolTip.Paint(e.Graphics, this.ClientRectangle);
			}
		}
	}
}

/*
 * Splits the control into one horizontal band per entry in names, tracks which band the mouse is
 * over and which was clicked, and paints each band with a background, highlight or click brush.
 * After filling a band, painting calls a virtual hook that subclasses override to draw the band's
 * content. Load must run before Paint or MouseMove, because it sets backBrush and the entries of
 * rects. ToString reports the clicked band's name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Summary description for StyleCtrl.
	/// </summary>
	[ToolboxItem(false)]
	public class StyleCtrl : ChartEditorControlBase 
	{
		private Brush backBrush;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must hold at least names.Length entries, and each entry lines up by index with names.
		/// </summary>
		public System.Drawing.Rectangle[] rects;
		public SolidBrush hilightBrush = new SolidBrush(Color.Coral);
		public SolidBrush clickBrush = new SolidBrush(Color.Beige);
		protected Pen blackPen = new Pen(Color.Black, 2);
		public string[] names = new string[]{ "Style" };
		/// <summary>
		/// Index into names of the band under the mouse, or -1 before the mouse has entered any
		/// band.
		/// </summary>
		public int hoverId = -1;
		public int clickId = -1;

		public StyleCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public StyleCtrl(ChartUIEditorBase ed) : base(ed)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// StyleCtrl
			// 
			this.Name = "StyleCtrl";
			this.Size = new System.Drawing.Size(128, 224);
			this.Click += new System.EventHandler(this.StyleCtrl_Click);
			this.Load += new System.EventHandler(this.LineStyleCtrl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LineStyleCtrl_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LineStyleCtrl_MouseMove);
		}

		#endregion

		private void LineStyleCtrl_Paint(object sender, PaintEventArgs e)
		{
			for (int i = 0; i < names.Length; i++)
			{
				// A band that is neither hovered nor clicked gets the background. A band that is
				// both gets the hover fill first and the click fill over it.
				if (i != hoverId && i != clickId)
				{
					e.Graphics.FillRectangle(backBrush, rects[i]);
					DrawRectUnHilight(e.Graphics, rects[i], i);
				}

				if (i == hoverId)
				{
					e.Graphics.FillRectangle(hilightBrush, rects[i]);
					DrawRectHilight(e.Graphics, rects[i], i);
				}

				if (i == clickId)
				{
					e.Graphics.FillRectangle(clickBrush, rects[i]);
					DrawRectClick(e.Graphics, rects[i], i);
				}
			}
		}

		private void LineStyleCtrl_Load(object sender, System.EventArgs e)
		{
			// divide the space into names.Length parts
			int delta = 5;
			int height = this.Size.Height;
			int width = this.Size.Width;

			// With 5-pixel gaps and the default 128×224 size, one name gives h = (224 − 5) / 1 =
			// 219. Two names give h = 107, with the second band at y = 112.
			int h = (height - delta * names.Length) / names.Length;
			for (int i = 0; i < names.Length; i++)
			{
				rects[i] = new Rectangle(0, (h + delta) * i, width, h);
			}
			backBrush = new SolidBrush(this.BackColor);
		}

		private void LineStyleCtrl_MouseMove(object sender, MouseEventArgs e)
		{
			int id = -1;
			for (int i = 0; i < names.Length; i++)
			{
				if (rects[i].Contains(e.X, e.Y))
				{
					id = i;
					break;
				}
			}
			// Leaving every band keeps the last hoverId, and the control repaints only when the
			// hovered band changes.
			if (id > -1 && hoverId != id)
			{
				hoverId = id;
				Invalidate();
			}
		}

		private void StyleCtrl_Click(object sender, System.EventArgs e)
		{
			// Selects whichever band was last hovered, so a click made outside every band still
			// picks that band once any band has been hovered.
			clickId = hoverId;

			if (clickId > -1) 
				Invalidate();
		}

		protected virtual void DrawRectHilight(Graphics g, Rectangle rect, int n)
		{
		}

		protected virtual void DrawRectUnHilight(Graphics g, Rectangle rect, int n)
		{
		}
		protected virtual void DrawRectClick(Graphics g, Rectangle rect, int n)
		{
		}


		public override string ToString()
		{
			if (names == null)
				return "";
			
			// A clickId of -1, meaning nothing has been clicked, gives an empty string.
			if (clickId >= names.Length || clickId < 0)
				return "";

			return names[clickId];
		}
	}
}

namespace Infragistics.UltraGauge.Design.Editor
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.UltraGauge.Resources.Editor;

	/// <summary>
	/// A colour picker of three tabs: a palette of custom colours, the web colours and the system
	/// colours. Clicking a colour (or Enter on it) commits it.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class TabbedColorSelector : UserControl
	{
		private static readonly Color[] PaletteColors =
		{
			Color.White, Color.Silver, Color.Gray, Color.Black, Color.Red, Color.Maroon, Color.Yellow, Color.Olive,
			Color.Lime, Color.Green, Color.Aqua, Color.Teal, Color.Blue, Color.Navy, Color.Fuchsia, Color.Purple,
			Color.Orange, Color.Brown, Color.Pink, Color.Gold, Color.SkyBlue, Color.LightGreen, Color.Lavender, Color.Transparent,
		};

		private readonly TabControl tabs = new TabControl();
		private readonly ListBox palette = new ListBox();
		private readonly ListBox web = new ListBox();
		private readonly ListBox system = new ListBox();
		private Color color = Color.Empty;

		/// <summary>Raised when the user chooses a colour.</summary>
		internal event ColorSelectionCommittedEventHandler ColorSelectionCommitted;

		public TabbedColorSelector()
		{
			List<Color> webColors = new List<Color>();
			List<Color> systemColors = new List<Color>();
			// Every known colour goes to one tab: system colours to System, the rest to Web.
			// Colours with zero alpha, such as Transparent, are left out of Web and appear only in
			// the Custom palette.
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color c = Color.FromKnownColor(known);
				if (c.IsSystemColor)
					systemColors.Add(c);
				else if (c.A > 0)
					webColors.Add(c);
			}
			this.AddTab("Custom", this.palette, PaletteColors);
			this.AddTab("Web", this.web, webColors.ToArray());
			this.AddTab("System", this.system, systemColors.ToArray());
			this.tabs.Dock = DockStyle.Fill;
			this.Controls.Add(this.tabs);
			this.Size = new Size(200, 220);
		}

		/// <summary>The chosen colour.</summary>
		public Color Color
		{
			get { return this.color; }
			set
			{
				// Setting Color only moves the selection. It never raises ColorSelectionCommitted.
				this.color = value;
				this.SelectColorsOnTabs(value);
			}
		}

		/// <summary>Selects the colour on every tab that lists it, and shows the first such tab.</summary>
		public void SelectColorsOnTabs(Color color)
		{
			bool shown = false;
			for (int i = 0; i < this.tabs.TabPages.Count; i++)
			{
				// This relies on each page holding its list as its only control, as AddTab builds
				// it.
				ListBox list = (ListBox)this.tabs.TabPages[i].Controls[0];
				int index = -1;
				// Matches by ARGB value, so a colour built from numbers selects the named item
				// with the same components. The first match wins.
				for (int item = 0; item < list.Items.Count && index < 0; item++)
					if (((Color)list.Items[item]).ToArgb() == color.ToArgb())
						index = item;
				// -1 clears the selection on lists that do not hold the colour.
				list.SelectedIndex = index;
				// Only the first matching tab is brought forward, in Custom, Web, System order.
				if (index >= 0 && !shown)
				{
					this.tabs.SelectedIndex = i;
					shown = true;
				}
			}
		}

		private void AddTab(string text, ListBox list, Color[] colors)
		{
			list.Dock = DockStyle.Fill;
			list.DrawMode = DrawMode.OwnerDrawFixed;
			list.IntegralHeight = false;
			foreach (Color c in colors)
				list.Items.Add(c);
			list.DrawItem += new DrawItemEventHandler(this.list_DrawItem);
			// Each handler captures its own list, so a click commits that tab's selection.
			list.MouseClick += delegate { this.Commit(list); };
			list.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					this.Commit(list);
			};
			TabPage page = new TabPage(text);
			page.Controls.Add(list);
			this.tabs.TabPages.Add(page);
		}

		private void Commit(ListBox list)
		{
			// Enter, or a click with nothing selected, commits nothing.
			if (list.SelectedIndex < 0)
				return;
			this.color = (Color)list.SelectedItem;
			if (this.ColorSelectionCommitted != null)
				this.ColorSelectionCommitted(this, new ColorSelectionCommittedEventArgs(this.color));
		}

		private void list_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when an empty list draws its focus, so there is no item to paint.
			if (e.Index < 0)
				return;
			ListBox list = (ListBox)sender;
			Color c = (Color)list.Items[e.Index];
			e.DrawBackground();
			// The swatch is 20 px wide and inset 2 px, so a row h high gives a swatch h - 4 high.
			Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
			using (Brush brush = new SolidBrush(c))
				e.Graphics.FillRectangle(brush, swatch);
			// The outline keeps white and transparent swatches visible against the background.
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
			// Text starts 4 px right of the swatch, 26 px into the row.
			TextRenderer.DrawText(e.Graphics, c.Name, list.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
			e.DrawFocusRectangle();
		}
	}

	/// <summary>
	/// A colour swatch that drops down a <see cref="TabbedColorSelector"/>: choosing a colour sets
	/// Color (raising ValueChanged) and closes the drop-down (raising ClosedUp).
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class TabbedColorSelectorDropDown : Control
	{
		private readonly TabbedColorSelector selector = new TabbedColorSelector();
		private readonly ToolStripDropDown dropDown = new ToolStripDropDown();
		private Color color = Color.Empty;

		/// <summary>Raised when Color changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised when the drop-down closes.</summary>
		public event EventHandler ClosedUp;

		public TabbedColorSelectorDropDown()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
			// With AutoSize off, the host takes the selector's size of 200 by 220.
			ToolStripControlHost host = new ToolStripControlHost(this.selector);
			host.AutoSize = false;
			host.Size = this.selector.Size;
			this.dropDown.Items.Add(host);
			// Color is set before closing, so ValueChanged (raised only if the colour differs)
			// comes before ClosedUp.
			this.selector.ColorSelectionCommitted += delegate(object sender, ColorSelectionCommittedEventArgs e)
			{
				this.Color = e.Color;
				this.dropDown.Close();
			};
			// Closed fires on every close, including when the user dismisses without choosing, so
			// ClosedUp does not mean a new value was set.
			this.dropDown.Closed += delegate
			{
				if (this.ClosedUp != null)
					this.ClosedUp(this, EventArgs.Empty);
			};
			this.Size = new Size(100, 21);
		}

		public Color Color
		{
			get { return this.color; }
			set
			{
				// Color equality also compares names and known-colour identity. Red and an unnamed
				// colour with Red's components count as different and raise ValueChanged.
				if (this.color == value)
					return;
				this.color = value;
				this.Invalidate();
				if (this.ValueChanged != null)
					this.ValueChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Matches the selector's selection and visible tab to the current colour before it is
			// shown.
			this.selector.Color = this.color;
			// Opens just below this control's bottom edge.
			this.dropDown.Show(this, new Point(0, this.Height));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The outline covers one pixel beyond the rectangle's width and height, and Width - 5
			// keeps it inside. At 100 by 21 it spans x 2 to 97 and y 2 to 18.
			Rectangle swatch = new Rectangle(2, 2, this.Width - 5, this.Height - 5);
			using (Brush brush = new SolidBrush(this.color))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
		}
	}
}

// Stand-in for the suite's status bar (Infragistics.Win.UltraWinStatusBar.UltraStatusBar and its panels):
// a StatusBar showing its visible panels, text panels as text and progress panels drawn as a bar with
// their label.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	public class UltraStatusBar : StatusBar, ISupportInitialize
	{
		private readonly StatusPanelsCollection panels;

		public UltraStatusBar()
		{
			this.panels = new StatusPanelsCollection(this);
			this.ShowPanels = true;
			this.SizingGrip = false;
		}

		/// <summary>The panels, shown from left to right (hidden ones take no room).</summary>
		public new StatusPanelsCollection Panels
		{
			get { return this.panels; }
		}

		/// <summary>Shows the visible panels again after panels were added, removed, shown or hidden.</summary>
		internal void OnPanelsChanged()
		{
			base.Panels.Clear();
			foreach (UltraStatusPanel panel in this.panels)
			{
				panel.Owner = this;
				if (panel.Visible)
					base.Panels.Add(panel.BarPanel);
			}
		}

		protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdievent)
		{
			base.OnDrawItem(sbdievent);
			foreach (UltraStatusPanel panel in this.panels)
			{
				if (panel.BarPanel == sbdievent.Panel && panel.Style == PanelStyle.Progress)
					panel.DrawProgress(sbdievent.Graphics, sbdievent.Bounds, this.Font);
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	public class StatusPanelsCollection : Collection<UltraStatusPanel>
	{
		private readonly UltraStatusBar owner;

		internal StatusPanelsCollection(UltraStatusBar owner)
		{
			this.owner = owner;
		}

		public void AddRange(UltraStatusPanel[] panels)
		{
			foreach (UltraStatusPanel panel in panels)
				this.Items.Add(panel);
			this.owner.OnPanelsChanged();
		}

		protected override void InsertItem(int index, UltraStatusPanel item)
		{
			base.InsertItem(index, item);
			this.owner.OnPanelsChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.owner.OnPanelsChanged();
		}

		protected override void SetItem(int index, UltraStatusPanel item)
		{
			base.SetItem(index, item);
			this.owner.OnPanelsChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.owner.OnPanelsChanged();
		}
	}

	/// <summary>One panel of the status bar: text, or a progress bar when <see cref="Style"/> is Progress.</summary>
	public class UltraStatusPanel
	{
		private readonly StatusBarPanel barPanel = new StatusBarPanel();
		private readonly ProgressBarInfo progressBarInfo;
		private bool visible = true;
		private PanelStyle style = PanelStyle.Text;
		private PanelSizingMode sizingMode = PanelSizingMode.Fixed;

		public UltraStatusPanel()
		{
			this.progressBarInfo = new ProgressBarInfo(this);
			this.barPanel.BorderStyle = StatusBarPanelBorderStyle.Sunken;
			this.barPanel.Text = string.Empty;
		}

		internal UltraStatusBar Owner { get; set; }

		internal StatusBarPanel BarPanel
		{
			get { return this.barPanel; }
		}

		public string Text
		{
			get { return this.barPanel.Text; }
			set { this.barPanel.Text = value ?? string.Empty; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;
				this.visible = value;
				if (this.Owner != null)
					this.Owner.OnPanelsChanged();
			}
		}

		public int Width
		{
			get { return this.barPanel.Width; }
			set { this.barPanel.Width = value; }
		}

		public PanelStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.barPanel.Style = value == PanelStyle.Progress ? StatusBarPanelStyle.OwnerDraw : StatusBarPanelStyle.Text;
			}
		}

		public PanelSizingMode SizingMode
		{
			get { return this.sizingMode; }
			set
			{
				this.sizingMode = value;
				this.barPanel.AutoSize = value == PanelSizingMode.Spring ? StatusBarPanelAutoSize.Spring
					: value == PanelSizingMode.Automatic ? StatusBarPanelAutoSize.Contents : StatusBarPanelAutoSize.None;
			}
		}

		/// <summary>The range, value and label of a progress panel.</summary>
		public ProgressBarInfo ProgressBarInfo
		{
			get { return this.progressBarInfo; }
		}

		internal void OnProgressChanged()
		{
			if (this.Owner != null && this.visible && this.style == PanelStyle.Progress)
				this.Owner.Invalidate();
		}

		internal void DrawProgress(Graphics g, Rectangle bounds, Font font)
		{
			ProgressBarInfo info = this.progressBarInfo;
			int range = info.Maximum - info.Minimum;
			int fillWidth = range <= 0 ? 0 : (int)((long)bounds.Width * (info.Value - info.Minimum) / range);
			g.FillRectangle(SystemBrushes.Window, bounds);
			if (fillWidth > 0)
				g.FillRectangle(SystemBrushes.Highlight, bounds.X, bounds.Y, fillWidth, bounds.Height);
			string text = UltraProgressBar.FormatText(info.Label, info.Minimum, info.Maximum, info.Value);
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, font, SystemBrushes.ControlText, bounds, format);
		}
	}

	/// <summary>The range, value and label of a progress panel; the value is kept within the range.</summary>
	public class ProgressBarInfo
	{
		private readonly UltraStatusPanel owner;
		private int minimum;
		private int maximum = 100;
		private int value;
		private string label = "[Formatted]";

		internal ProgressBarInfo(UltraStatusPanel owner)
		{
			this.owner = owner;
		}

		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;
				if (this.maximum < value)
					this.maximum = value;
				this.value = Math.Max(this.value, value);
				this.owner.OnProgressChanged();
			}
		}

		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;
				if (this.minimum > value)
					this.minimum = value;
				this.value = Math.Min(this.value, value);
				this.owner.OnProgressChanged();
			}
		}

		/// <summary>The text shown over the bar ("[Formatted]", "[Percent]", "[Value]", "[Minimum]", "[Maximum]" are replaced).</summary>
		public string Label
		{
			get { return this.label; }
			set { this.label = value ?? string.Empty; this.owner.OnProgressChanged(); }
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				this.value = Math.Max(this.minimum, Math.Min(this.maximum, value));
				this.owner.OnProgressChanged();
			}
		}
	}

	public enum PanelStyle
	{
		Text = 0,
		AutoStatusText,
		Button,
		ControlContainer,
		Date,
		Time,
		Progress,
		/// <summary>The same style as <see cref="Progress"/>.</summary>
		ProgressBar = Progress,
	}

	public enum PanelSizingMode
	{
		Fixed = 0,
		Adjustable,
		Automatic,
		Spring,
	}
}

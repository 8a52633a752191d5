// Stand-in for the suite's status bar (Infragistics.Win.UltraWinStatusBar.UltraStatusBar and its panels):
// a StatusStrip showing one item per panel, a text label or, for a progress panel, a progress bar.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public class UltraStatusBar : StatusStrip, ISupportInitialize
	{
		private readonly StatusPanelsCollection panels;

		public UltraStatusBar()
		{
			this.panels = new StatusPanelsCollection(this);
			this.SizingGrip = false;
		}

		public StatusPanelsCollection Panels
		{
			get { return this.panels; }
		}

		internal void OnPanelsChanged()
		{
			this.Items.Clear();
			foreach (UltraStatusPanel panel in this.panels)
				this.Items.Add(panel.CreateItem());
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

	/// <summary>One panel of the status bar: text, or a progress bar when <see cref="Style"/> is ProgressBar.</summary>
	public class UltraStatusPanel
	{
		private string text = string.Empty;
		private bool visible = true;
		private int width = 100;
		private PanelStyle style = PanelStyle.Text;
		private PanelSizingMode sizingMode = PanelSizingMode.Fixed;
		private readonly ProgressBarInfo progressBarInfo;
		private ToolStripItem item;

		public UltraStatusPanel()
		{
			this.progressBarInfo = new ProgressBarInfo(this);
		}

		public string Key { get; set; }

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; this.Apply(); }
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.Apply(); }
		}

		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.Apply(); }
		}

		public PanelStyle Style
		{
			get { return this.style; }
			set { this.style = value; this.item = null; }
		}

		public PanelSizingMode SizingMode
		{
			get { return this.sizingMode; }
			set { this.sizingMode = value; this.Apply(); }
		}

		/// <summary>The range and value of a progress panel.</summary>
		public ProgressBarInfo ProgressBarInfo
		{
			get { return this.progressBarInfo; }
		}

		internal ToolStripItem CreateItem()
		{
			if (this.style == PanelStyle.ProgressBar)
				this.item = new ToolStripProgressBar();
			else
				this.item = new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			this.item.AutoSize = false;
			this.Apply();
			return this.item;
		}

		internal void Apply()
		{
			if (this.item == null)
				return;
			this.item.Visible = this.visible;
			this.item.Width = this.width;
			ToolStripStatusLabel label = this.item as ToolStripStatusLabel;
			if (label != null)
			{
				label.Text = this.text;
				label.Spring = this.sizingMode == PanelSizingMode.Spring;
				label.AutoSize = this.sizingMode == PanelSizingMode.Automatic;
			}
			ToolStripProgressBar bar = this.item as ToolStripProgressBar;
			if (bar != null)
			{
				bar.Minimum = this.progressBarInfo.Minimum;
				bar.Maximum = this.progressBarInfo.Maximum;
				bar.Value = this.progressBarInfo.Value;
			}
		}
	}

	/// <summary>The range and value of a progress panel; the value is kept within the range.</summary>
	public class ProgressBarInfo
	{
		private readonly UltraStatusPanel owner;
		private int minimum;
		private int maximum = 100;
		private int value;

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
				this.owner.Apply();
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
				this.owner.Apply();
			}
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				this.value = Math.Max(this.minimum, Math.Min(this.maximum, value));
				this.owner.Apply();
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
		ProgressBar,
	}

	public enum PanelSizingMode
	{
		Fixed = 0,
		Adjustable,
		Automatic,
		Spring,
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Messaging;
using CustomContentUpdateInfo = Infragistics.Portable.CustomContentUpdateInfo;
using Point = Infragistics.Portable.Point;
using Visibility = Infragistics.Portable.Components.UI.Visibility;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A sparkline for Windows Forms: a small chart of one series of values, as a line, area,
	/// columns or win/loss, with optional axes and a tooltip of its first, last, highest and
	/// lowest value.
	/// </summary>
	[ToolboxItem(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraSparkline : DVBaseControl, IWidgetExternalObject, IUltraLicensedComponent
	{
		internal readonly XamSparkline Implementation;
		private UltraLicense license;
		private readonly SparklineTooltipContent tooltipContent = new SparklineTooltipContent();
		private readonly CustomContentUpdateInfo tooltipUpdateInfo = new CustomContentUpdateInfo();
		private Brush brush;
		private Brush negativeBrush;
		private SparklineFormatLabelEventHandler formatLabel;

		public UltraSparkline()
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraSparkline), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			this.Implementation = new XamSparkline();
			this.Implementation.ExternalObject = this;
			this.tooltipContent.GetSparklineContent = (s, e) =>
			{
				SparklineTooltipContentHandler handler = this.GetTooltipContent;
				if (handler != null)
				{
					handler(this, e);
				}
			};

			this.BackColor = System.Drawing.Color.White;
			this.Proxy = new GDIComponentProxy(this);
			this.Proxy.OnResize(this.Width, this.Height);
			this.Implementation.ProvideContainer(this.Proxy);
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return this.Implementation; }
		}

		protected override System.Drawing.Size GetDefaultSize()
		{
			return new System.Drawing.Size(200, 50);
		}

		#region Data

		/// <summary>
		/// The items whose values are plotted.
		/// </summary>
		[DefaultValue(null)]
		public IEnumerable DataSource
		{
			get { return this.Implementation.ItemsSource; }
			set { this.Implementation.ItemsSource = value; }
		}

		/// <summary>
		/// The property of the items that holds the value.
		/// </summary>
		[DefaultValue(null)]
		public string ValueMemberPath
		{
			get { return this.Implementation.ValueMemberPath; }
			set { this.Implementation.ValueMemberPath = value; }
		}

		/// <summary>
		/// The property of the items that holds the label the horizontal axis shows.
		/// </summary>
		[DefaultValue(null)]
		public string LabelMemberPath
		{
			get { return this.Implementation.LabelMemberPath; }
			set { this.Implementation.LabelMemberPath = value; }
		}

		/// <summary>
		/// Reads the data source again after its items changed.
		/// </summary>
		public void RefreshData()
		{
			this.Implementation.ReadData();
		}

		#endregion // Data

		#region Appearance

		[DefaultValue(SparklineDisplayType.Line)]
		public SparklineDisplayType DisplayType
		{
			get { return (SparklineDisplayType)(int)this.Implementation.DisplayType; }
			set { this.Implementation.DisplayType = (Infragistics.Controls.Charts.SparklineDisplayType)(int)value; this.Implementation.Refresh(); }
		}

		/// <summary>
		/// The line, area or columns' brush.
		/// </summary>
		public Brush Brush
		{
			get { return this.brush; }
			set { this.brush = value; this.Implementation.Brush = Brush.ToBrush(value); this.Implementation.Refresh(); }
		}

		/// <summary>
		/// The brush of the columns of negative values (the Brush when null).
		/// </summary>
		public Brush NegativeBrush
		{
			get { return this.negativeBrush; }
			set { this.negativeBrush = value; this.Implementation.NegativeBrush = Brush.ToBrush(value); this.Implementation.Refresh(); }
		}

		[DefaultValue(1.5)]
		public double LineThickness
		{
			get { return this.Implementation.LineThickness; }
			set { this.Implementation.LineThickness = value; this.Implementation.Refresh(); }
		}

		/// <summary>
		/// The bottom of the value scale; NaN takes the smallest value.
		/// </summary>
		[DefaultValue(double.NaN)]
		public double Minimum
		{
			get { return this.Implementation.Minimum; }
			set { this.Implementation.Minimum = value; this.Implementation.Refresh(); }
		}

		[DefaultValue(double.NaN)]
		public double Maximum
		{
			get { return this.Implementation.Maximum; }
			set { this.Implementation.Maximum = value; this.Implementation.Refresh(); }
		}

		/// <summary>
		/// Whether the horizontal axis (the first and last label) is shown.
		/// </summary>
		[DefaultValue(false)]
		public bool HorizontalAxisVisible
		{
			get { return this.Implementation.HorizontalAxisVisibility == Visibility.Visible; }
			set { this.Implementation.HorizontalAxisVisibility = value ? Visibility.Visible : Visibility.Collapsed; this.Implementation.Refresh(); }
		}

		/// <summary>
		/// Whether the vertical axis (the minimum and maximum) is shown.
		/// </summary>
		[DefaultValue(false)]
		public bool VerticalAxisVisible
		{
			get { return this.Implementation.VerticalAxisVisibility == Visibility.Visible; }
			set { this.Implementation.VerticalAxisVisibility = value ? Visibility.Visible : Visibility.Collapsed; this.Implementation.Refresh(); }
		}

		#endregion // Appearance

		#region Events

		/// <summary>
		/// Gives the text of an axis label.
		/// </summary>
		public event SparklineFormatLabelEventHandler FormatLabel
		{
			add
			{
				if (this.formatLabel == null)
				{
					this.Implementation.FormatLabel += this.Implementation_FormatLabel;
				}
				this.formatLabel += value;
				this.Implementation.Refresh();
			}
			remove
			{
				this.formatLabel -= value;
				if (this.formatLabel == null)
				{
					this.Implementation.FormatLabel -= this.Implementation_FormatLabel;
				}
				this.Implementation.Refresh();
			}
		}

		private void Implementation_FormatLabel(object sender, Infragistics.Controls.Charts.SparklineFormatLabelEventArgs e)
		{
			SparklineFormatLabelEventHandler handler = this.formatLabel;
			if (handler != null)
			{
				handler(this, (SparklineFormatLabelEventArgs)((IWidgetInternalObject)e).ExternalObject);
			}
		}

		/// <summary>
		/// Lets the tooltip's content be replaced or its values changed before it is shown.
		/// </summary>
		public event SparklineTooltipContentHandler GetTooltipContent;

		#endregion // Events

		#region Tooltip

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ToolTipMessage message = this.Implementation.CreateToolTipMessage(new Point(e.X, e.Y));
			if (message == null)
			{
				this.HideTooltip();
				return;
			}
			this.tooltipContent.UpdateContent(message, this.tooltipUpdateInfo);
			Control content = this.tooltipContent.NativeContent as Control;
			if (content == null)
			{
				return;
			}
			if (this.tooltipContent.IsNewNativeContent || content.Parent != this)
			{
				this.Controls.Clear();
				this.Controls.Add(content);
			}
			// Beside the pointer, kept inside the control.
			int x = Math.Max(0, Math.Min(e.X + 15, this.Width - content.Width));
			int y = Math.Max(0, Math.Min(e.Y + 15, this.Height - content.Height));
			content.Location = new System.Drawing.Point(x, y);
			content.Visible = true;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
			{
				this.HideTooltip();
			}
		}

		private void HideTooltip()
		{
			Control content = this.tooltipContent.NativeContent as Control;
			if (content != null)
			{
				content.Visible = false;
			}
		}

		#endregion // Tooltip
	}
}

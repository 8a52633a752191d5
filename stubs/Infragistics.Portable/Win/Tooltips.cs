// Stand-in for the suite's data-visualisation tooltips in Windows Forms
// (Infragistics.Win.DataVisualization): the tooltip content base that a control's tooltip
// builder derives from, the event data its handlers get, and the default tooltip control that
// lists name/value rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CustomContent = Infragistics.Portable.CustomContent;
using CustomContentUpdateInfo = Infragistics.Portable.CustomContentUpdateInfo;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Which parts of the default tooltip take the series' own colour.
	/// </summary>
	[Flags]
	public enum DefaultTooltipSeriesSpecificStyles
	{
		None = 0,
		SeriesColorAsBackground = 1,
		SeriesColorAsFontColor = 2,
		SeriesColorAsBorder = 4,
	}

	/// <summary>
	/// Which parts of the default tooltip the layer styles itself.
	/// </summary>
	[Flags]
	public enum DefaultTooltipLayerSpecificStyles
	{
		None = 0,
		FontColor = 1,
		ControlsColor = 2,
		BorderColor = 4,
		BackgroundColor = 8,
	}

	/// <summary>
	/// Builds a tooltip's content control; UpdateContentCore is given the data and the control
	/// shown last time.
	/// </summary>
	public abstract class TooltipContentBase : CustomContent
	{
		protected override object UpdateNativeContent(object data, object currentContent, CustomContentUpdateInfo updateInfo)
		{
			return this.UpdateContentCore(data, currentContent, updateInfo);
		}

		protected abstract object UpdateContentCore(object currenData, object currentContent, CustomContentUpdateInfo updateInfo);
	}

	/// <summary>
	/// What a tooltip content handler gets: the control to show (it may replace it) and why the
	/// tooltip is updated.
	/// </summary>
	public class TooltipContentEventArgsBase : EventArgs
	{
		public Control CurrentContent { get; set; }

		public CustomContentUpdateInfo UpdateInfo { get; set; }
	}

	/// <summary>
	/// The rows a default tooltip shows (name and value, in order) and the series' colour.
	/// </summary>
	public class DefaultTooltipInfo
	{
		public DefaultTooltipInfo()
		{
			this.DataDictionary = new Dictionary<string, object>();
		}

		public Dictionary<string, object> DataDictionary { get; private set; }

		public Color SeriesColor { get; set; }

		public DefaultTooltipSeriesSpecificStyles ContentStyling { get; set; }

		/// <summary>
		/// Adds the value of the item's property at the member path as a row (under the label, else
		/// the path); an item without that property adds nothing.
		/// </summary>
		public void InterrogateAndAdd(string memberPath, object item, string label = null)
		{
			if (string.IsNullOrEmpty(memberPath) || item == null)
			{
				return;
			}
			System.Reflection.PropertyInfo property = item.GetType().GetProperty(memberPath);
			if (property != null)
			{
				this.DataDictionary[label ?? memberPath] = property.GetValue(item, null);
			}
		}
	}

	/// <summary>
	/// A small bordered panel listing "name: value" rows.
	/// </summary>
	public class DefaultTooltipControl : Control
	{
		private DefaultTooltipInfo _info;
		private DefaultTooltipLayerSpecificStyles _layerStyles;

		public DefaultTooltipControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			this.BackColor = Color.White;
			this.ForeColor = Color.Black;
		}

		/// <summary>
		/// The text of each row, as shown.
		/// </summary>
		public IList<string> Lines { get; private set; }

		public void SetTooltipStyling(DefaultTooltipLayerSpecificStyles styles)
		{
			_layerStyles = styles;
		}

		/// <summary>
		/// Shows the info's rows; the control is resized to fit them. Unchanged rows are kept
		/// unless forceRefresh.
		/// </summary>
		public void UpdateTooltip(DefaultTooltipInfo info, bool forceRefresh)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> row in info.DataDictionary)
			{
				lines.Add(row.Key + ": " + Convert.ToString(row.Value, CultureInfo.CurrentCulture));
			}
			if (!forceRefresh && this.Lines != null && string.Join("\n", this.Lines) == string.Join("\n", lines) && _info != null)
			{
				return;
			}
			_info = info;
			this.Lines = lines;
			Size size = Size.Empty;
			foreach (string line in lines)
			{
				Size s = TextRenderer.MeasureText(line, this.Font);
				size = new Size(Math.Max(size.Width, s.Width), size.Height + s.Height);
			}
			this.Size = new Size(size.Width + 8, size.Height + 6);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Lines == null)
			{
				return;
			}
			bool seriesBorder = _info != null && (_info.ContentStyling & DefaultTooltipSeriesSpecificStyles.SeriesColorAsBorder) != 0;
			Color border = seriesBorder ? _info.SeriesColor : (_layerStyles & DefaultTooltipLayerSpecificStyles.BorderColor) != 0 ? Color.DimGray : this.ForeColor;
			using (Pen pen = new Pen(border))
			{
				e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
			}
			int y = 3;
			foreach (string line in this.Lines)
			{
				TextRenderer.DrawText(e.Graphics, line, this.Font, new Point(4, y), this.ForeColor);
				y += TextRenderer.MeasureText(line, this.Font).Height;
			}
		}
	}
}

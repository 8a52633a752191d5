/*
 * Draws the vertical axis of a sparkline: the formatted actual minimum and maximum as
 * right-aligned labels, with an axis line along the right edge. Messages from the rendering
 * channel are routed by runtime type to handlers registered in the constructor. RenderLabels runs
 * in two passes. On a ContainerResizedMessage it runs with render false to build and measure the
 * labels and settle MaxWidth, which decides how much width is taken from the plot. On an
 * AxisRenderMessage it runs with render true to position and draw those same TextBlocks, and it
 * draws nothing until a measuring pass has created them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Infragistics.Controls.Charts.Util;
using Infragistics.Controls.Charts.Messaging;
using Infragistics.Portable;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.VisualData;
using Infragistics.Portable.Components.UI.Controls;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
	internal class VerticalAxisView
	{
		/// <summary>
		/// Measured label widths including 3 units of padding; -1 until the first measuring pass.
		/// </summary>
		double minLabelWidth = -1;
		double maxLabelWidth = -1;
		String _minLabelString;
		String _maxLabelString;
		TextBlock MinLabel, MaxLabel;
		private double _thickness = -1;

		private Line _axisLine;
		[Weak]
		private XamSparkline Sparkline;

		private Infragistics.RenderingContext RenderingContext;

		/// <summary>
		/// The widest label width, kept across measuring passes. It grows to any wider label and
		/// shrinks to the wider of the current two when both are narrower.
		/// </summary>
		double MaxWidth;
		internal double ViewportWidth, ViewportHeight;
		private FontInfo Font;
		private double FontHeight;

		private XamSparklineView View;

		private bool cssSet = false;

		private string[] css = new[] { "border-top-width", "border-top-color", "color", "text-align" };
		[Weak]
		private ServiceProvider _serviceProvider;
		private MessageChannel _renderingMessages;
		private MessageChannel _interactionMessages;

		private Dictionary<Type, MessageEventHandler> _messageHandlers = new Dictionary<Type, MessageEventHandler>();
		private double _currentPixelRatio = 1.0d;

		public VerticalAxisView(XamSparkline sparkline)
		{
			MessageHandlers[typeof(AxisRenderMessage)] = m =>
			{
				RenderAxisMessageReceived(m as AxisRenderMessage);
			};
			MessageHandlers[typeof(ContainerResizedMessage)] = m =>
			{
				ContainerResizedMessageReceived(m as ContainerResizedMessage);
			};
			MessageHandlers[typeof(ViewportChangedMessage)] = m =>
			{
				ViewportChangedMessageReceived(m as ViewportChangedMessage);
			};
			MessageHandlers[typeof(PixelRatioMessage)] = m =>
			{
				PixelRatioChanged(m as PixelRatioMessage);
			};

			Sparkline = sparkline;
		}

		/// <summary>
		/// Falls back to 1 whenever _thickness is negative, as it is at its initial -1.
		/// </summary>
		private double Thickness()
		{
			double thickness = this._thickness;

			return (thickness >= 0 ? thickness : 1);
		}

		#region Messaging
		internal ServiceProvider ServiceProvider
		{
			get
			{
				return this._serviceProvider;
			}
			set
			{
				var oldValue = this._serviceProvider;
				this._serviceProvider = value;
				this.View = value != null ? value.GetService("View") as XamSparklineView : null;
				this.OnServiceProviderChanged(oldValue, this._serviceProvider);
			}
		}
		internal Dictionary<Type, MessageEventHandler> MessageHandlers
		{
			get
			{
				return this._messageHandlers;
			}
			set
			{
				this._messageHandlers = value;
			}
		}

		internal MessageChannel RenderingMessages
		{
			get
			{
				return this._renderingMessages;
			}
			set
			{
				this._renderingMessages = value;
			}
		}
		internal MessageChannel InteractionMessages
		{
			get
			{
				return this._interactionMessages;
			}
			set
			{
				this._interactionMessages = value;
			}
		}
		private void MessageReceived(Message m)
		{
			MessageEventHandler handler;
			if (this.MessageHandlers.TryGetValue(m.GetType(), out handler))
			{
				handler(m);
			}
		}
		/// <summary>
		/// Detaching runs before RenderingMessages is replaced, so the target is removed from the
		/// old provider's channel.
		/// </summary>
		private void OnServiceProviderChanged(ServiceProvider oldValue, ServiceProvider newValue)
		{
			if (oldValue != null)
			{
				this.RenderingMessages.DetachTarget(MessageReceived);
			}
			if (newValue != null)
			{
				this.RenderingMessages = newValue.GetService("RenderingMessages") as MessageChannel;
				this.InteractionMessages = newValue.GetService("InteractionMessages") as MessageChannel;
				this.RenderingMessages.AttachTarget(MessageReceived);
			}
		}
		#endregion // Messaging

		/// <summary>
		/// Measuring happens here rather than at render time, so the plot width can be reduced by
		/// MaxWidth before anything is drawn.
		/// </summary>
		private void ContainerResizedMessageReceived(ContainerResizedMessage message)
		{
			this.RenderingContext = message.VerticalAxisContext;

			Font = this.Sparkline.GetFontInfo();
			if (this.RenderingContext != null)
			{
				this.RenderingContext.SetFontInfo(Font);
			}
			FontHeight = Infragistics.Portable.FontUtil.GetCurrentFontHeight(Font);
			if (this.Sparkline != null && this.Sparkline.VerticalAxisVisibility != Visibility.Collapsed)
			{
				RenderLabels(false);
				message.Width = message.Width - MaxWidth; //we could render so many labels, that it overwrites the sparkline itself, but it's best to give Y label as much space as it needs.
				// ViewportWidth here is MaxWidth when the measuring pass changed it; otherwise it
				// is the value left by the last viewport change, which includes the thickness.
				message.VerticalAxisWidth = ViewportWidth;
			}
		}

		/// <summary>
		/// Width is the measured MaxWidth plus the line thickness, e.g. 24 + 1 = 25, so the line
		/// sits just right of the widest label.
		/// </summary>
		private void ViewportChangedMessageReceived(ViewportChangedMessage message)
		{
			ViewportWidth = MaxWidth + Thickness();
			ViewportHeight = message.NewHeight;
		}

		/// <summary>
		/// A true result from RenderLabels is announced on the rendering channel as a ClearMessage
		/// with AxisVisibilityChanged set.
		/// </summary>
		private void RenderAxisMessageReceived(AxisRenderMessage message)
		{
			if (RenderLabels(message.RenderInCanvas))
			{
				var clear = new ClearMessage();
				clear.AxisVisibilityChanged = true;
				this.RenderingMessages.SendMessage(clear);
			}
		}
		/// <summary>
		/// Returns whether this call changed MaxWidth, and only the measuring branch sets that
		/// flag. It returns false at once when there is no sparkline or context, the context should
		/// not render, or a draw is requested before any measure has created MaxLabel.
		/// </summary>
		private bool RenderLabels(bool render)
		{
			_axisLine = null;

			if (Sparkline == null || this.RenderingContext == null || !this.RenderingContext.ShouldRender ||
				(render && MaxLabel == null))
				return false;

			var renderer = this.RenderingContext;

			// Only the draw pass clears, and it clears before the collapsed check, leaving a
			// collapsed axis blank.
			if (render)
				renderer.ClearRectangle(0, 0, renderer.Container.Width, renderer.Container.Height);

			if (this.Sparkline.VerticalAxisVisibility == Visibility.Collapsed)
			{
				return false;
			}

			Font = this.Sparkline.GetFontInfo();
			FontHeight = Infragistics.Portable.FontUtil.GetCurrentFontHeight(Font);

			var naturalWidthGrew = false;

			if (this.RenderingContext != null && Font != null)
			{
				this.RenderingContext.SetFontInfo(Font);
			}


			if (!render)
			{
				MinLabel = new TextBlock();
				MaxLabel = new TextBlock();

				var minValue = GetLabelValue(this.Sparkline.ActualMinimum);
				MinLabel.Text = this._minLabelString = minValue == null ? "" : minValue.ToString();

				var maxValue = GetLabelValue(this.Sparkline.ActualMaximum);

				MaxLabel.Text = this._maxLabelString = maxValue == null ? "" : maxValue.ToString();

				if (renderer != null)
				{
					this.minLabelWidth = renderer.MeasureTextWidth(this._minLabelString) + 3;
					if (this.minLabelWidth > MaxWidth)
					{
						naturalWidthGrew = true;
						this.MaxWidth = this.minLabelWidth;
					}
					this.maxLabelWidth = renderer.MeasureTextWidth(this._maxLabelString) + 3;
					if (this.maxLabelWidth > MaxWidth)
					{
						naturalWidthGrew = true;
						this.MaxWidth = this.maxLabelWidth;
					}
				}

				// Example: labels "0" and "100" measuring 7 and 21 give widths 10 and 24, so
				// MaxWidth grows 0 → 10 → 24. If the maximum later becomes "50" at width 14,
				// neither 10 nor 17 exceeds 24, so this step shrinks MaxWidth to 17 and still
				// reports a change.
				if (!naturalWidthGrew)
				{
					double lastWidth = Math.Max(this.minLabelWidth, this.maxLabelWidth);
					if (lastWidth < this.MaxWidth)
					{
						this.MaxWidth = lastWidth;
						naturalWidthGrew = true;
					}
				}
				if (naturalWidthGrew)
				{
					this.ViewportWidth = this.MaxWidth;
				}

			}
			else
			{
				if (renderer != null)
				{
					// The scale is restored both at the end and on the early return for a thin
					// line.
					if (_currentPixelRatio != 1.0d)
					{
						renderer.Save();
						renderer.Scale(_currentPixelRatio, _currentPixelRatio);
					}

					Brush b = Sparkline.VerticalAxisBrush;
					double defaultOpacity = 1;

					// Labels are right-aligned against MaxWidth with 1 unit of margin: with
					// MaxWidth 24, a max label 24 wide starts at 1 and a min label 10 wide at 15.
					// The max label sits 2 below the top and the min label FontHeight + 2 above
					// the bottom.
					MaxLabel.CanvasTop = 2;
					MaxLabel.CanvasLeft = (MaxWidth - maxLabelWidth * defaultOpacity) + 1;

					MinLabel.CanvasLeft = (MaxWidth - minLabelWidth * defaultOpacity) + 1;
					MinLabel.CanvasTop = ViewportHeight - FontHeight - 2;

					var textBrush = Sparkline.TextColor ?? XamSparkline.GetDefaultTextBrush();

					MinLabel.Fill = MaxLabel.Fill = textBrush;
					renderer.RenderTextBlock(MinLabel);
					renderer.RenderTextBlock(MaxLabel);

					double thickness = Thickness(), halfthick = thickness / 2;
					// Lines thinner than 0.5 are skipped, leaving _axisLine null for export.
					if (thickness < 0.5)
					{
						if (_currentPixelRatio != 1.0d)
						{
							renderer.Restore();
						}
						return naturalWidthGrew;
					}

					_axisLine = new Line();
					b = Sparkline.VerticalAxisBrush;


					_axisLine.X1 = ViewportWidth - halfthick;
					_axisLine.X2 = ViewportWidth - halfthick;
					_axisLine.Y1 = 0;
					_axisLine.Y2 = ViewportHeight;
					_axisLine.Stroke = b;
					_axisLine.StrokeThickness = thickness;
					renderer.RenderLine(_axisLine);

					if (_currentPixelRatio != 1.0d)
					{
						renderer.Restore();
					}

				}
			}

			return naturalWidthGrew;
		}

		/// <summary>
		/// The vertical binding formatter runs first, but when a FormatLabel handler exists, it
		/// overrides that result and receives the raw value; if both give null, the raw value is
		/// returned.
		/// </summary>
		internal virtual object GetLabelValue(object dataItem_)
		{
			object dataItem = null;
			if (Sparkline.VerticalBindingFormatter != null)
			{
				dataItem = Sparkline.VerticalBindingFormatter.Format(dataItem_);
			}

			if (Sparkline.HasFormatLabel())
			{
				dataItem = Sparkline.RaiseFormatLabel(dataItem_);
			}

			return dataItem ?? dataItem_;
		}

		#region Export
		/// <summary>
		/// Exports the labels built by the latest measuring pass, plus the line only if the latest
		/// RenderLabels drew one, all with the font last read.
		/// </summary>
		public SparklineAxisVisualData ExportViewShapes()
		{
			var result = new SparklineAxisVisualData();
			if (_axisLine != null)
				result.AxisLine = new LineVisualData("VerticalAxisLine", this._axisLine);
			if (MinLabel != null)
			{
				result.MinLabel = AppearanceHelper.FromTextElement(this.MinLabel, this.Font);
			}
			if (MaxLabel != null)
			{
				result.MaxLabel = AppearanceHelper.FromTextElement(this.MaxLabel, this.Font);
			}


			return result;
		}
		#endregion // Export

		/// <summary>
		/// Only stores the ratio; the next draw pass applies it as a uniform scale.
		/// </summary>
		private void PixelRatioChanged(PixelRatioMessage pixelRatioMessage)
		{
			this._currentPixelRatio = pixelRatioMessage.PixelRatio;
		}
	}
}

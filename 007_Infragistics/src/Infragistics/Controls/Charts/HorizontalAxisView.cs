/*
 * Draws the horizontal axis of a sparkline. It shows the first and last entries of the label
 * column as text at the bottom of its rendering context, with an axis line above them. It does
 * nothing until a ServiceProvider is assigned, which attaches it to the rendering message channel;
 * messages are then routed by runtime type to the handlers registered in the constructor. A
 * ContainerResizedMessage supplies the rendering context and reserves height, a
 * ViewportChangedMessage supplies width, left offset and total height, and an AxisRenderMessage
 * draws from those stored values.
 */
using System;
using System.Collections.Generic;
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
	internal class HorizontalAxisView
	{
		private double _thickness = -1;
		[Weak]
		private XamSparkline Sparkline;

		internal Infragistics.RenderingContext RenderingContext;
		private FontInfo Font;
		private double FontHeight;

		internal double ViewportWidth, ViewportHeight;
		private XamSparklineView View;

		private TextBlock MinLabel, MaxLabel;

		private Line _axisLine;
		[Weak]
		private ServiceProvider _serviceProvider;

		private MessageChannel _renderingMessages;
		private MessageChannel _interactionMessages;
		private double _currentPixelRatio = 1.0d;

		/// <summary>
		/// Keyed by exact message type, so a message whose type only derives from a registered key
		/// finds no entry and MessageReceived ignores it.
		/// </summary>
		private Dictionary<Type, MessageEventHandler> _messageHandlers = new Dictionary<Type, MessageEventHandler>();

		private double TotalHeight, ViewportLeft;

		public HorizontalAxisView(XamSparkline sparkline)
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
		/// Falls back to 1 whenever _thickness is negative, as it is at its initial -1, so the
		/// reserved height and line width default to 1.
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
				// A null value clears View and still reaches OnServiceProviderChanged, so the
				// provider can be cleared through this setter.
				this.View = value == null ? null : value.GetService("View") as XamSparklineView;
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
		/// Detaching runs before RenderingMessages is replaced, so MessageReceived is removed from
		/// the old provider's channel rather than from the new one.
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
		/// Adopts the horizontal-axis context, applies the sparkline font to it and, unless the
		/// axis is collapsed, reserves room below the plot.
		/// </summary>
		private void ContainerResizedMessageReceived(ContainerResizedMessage message)
		{
			this.RenderingContext = message.HorizontalAxisContext;
			Font = this.Sparkline.GetFontInfo();
			if (this.RenderingContext != null)
			{
				this.RenderingContext.SetFontInfo(Font);
			}
			FontHeight = Infragistics.Portable.FontUtil.GetCurrentFontHeight(Font);

			ViewportHeight = FontHeight + Thickness();

			if (this.Sparkline != null && this.Sparkline.HorizontalAxisVisibility != Visibility.Collapsed)
			{
				// The plot loses one font height, while the axis reports font height plus
				// thickness, or 0 when there are no labels; for example, FontHeight 14 takes 14
				// from Height and reports HorizontalAxisHeight 15.
				message.Height = message.Height - FontHeight;
				bool showEmptyLabels = this.Sparkline.LabelColumn == null || this.Sparkline.LabelColumn.Count == 0;
				message.HorizontalAxisHeight = showEmptyLabels ? 0 : ViewportHeight;
			}
		}

		/// <summary>
		/// TotalHeight comes from the container rather than the message, so labels and line are
		/// placed from the bottom of the whole context; it is 0 until a resize has supplied a
		/// context.
		/// </summary>
		private void ViewportChangedMessageReceived(ViewportChangedMessage message)
		{
			ViewportWidth = message.NewWidth;
			ViewportLeft = message.NewLeft;
			TotalHeight = this.RenderingContext == null ? 0 : this.RenderingContext.Container.Height;
			ViewportHeight = FontHeight + Thickness();
		}

		private void RenderAxisMessageReceived(AxisRenderMessage message)
		{
			RenderLabels(message.RenderInCanvas);
		}

		/// <summary>
		/// Draws only when render is true, the sparkline is set and the context reports
		/// ShouldRender; _axisLine is cleared first, so an export after a skipped or lineless
		/// render reports no line.
		/// </summary>
		private void RenderLabels(bool render)
		{
			_axisLine = null;
			var renderer = !render || Sparkline == null ? null : RenderingContext;
			if (renderer == null || !renderer.ShouldRender)
				return;

			// Clearing happens before the collapsed check, so a collapsed axis leaves an empty
			// context.
			renderer.ClearRectangle(0, 0, renderer.Container.Width, renderer.Container.Height);
			Font = this.Sparkline.GetFontInfo();
			FontHeight = Infragistics.Portable.FontUtil.GetCurrentFontHeight(Font);
			ViewportHeight = FontHeight + Thickness();
			if (Font != null)
			{
				renderer.SetFontInfo(Font);
			}
			if (this.Sparkline.HorizontalAxisVisibility == Visibility.Collapsed)
			{
				return;
			}

			// This save pairs with the conditional restore at the end and keeps the scale separate
			// from the translation saved next.
			if (_currentPixelRatio != 1.0d)
			{
				renderer.Save();
				renderer.Scale(_currentPixelRatio, _currentPixelRatio);
			}

			renderer.Save();
			renderer.Translate(ViewportLeft, 0);

			double thickness = Thickness();

			bool showEmptyLabels = this.Sparkline.LabelColumn == null || this.Sparkline.LabelColumn.Count == 0;

			// With an empty or missing label column ViewportHeight drops to 0, so the empty labels
			// and the line sit at the very bottom of the context.
			if (showEmptyLabels)
			{
				ViewportHeight = 0;
			}

			// Only the first and last label column entries are shown, each passed through
			// GetLabelValue.
			object minValue = showEmptyLabels ? null : this.GetLabelValue(Sparkline.LabelColumn[0]);

			var minText = minValue == null ? "" : minValue.ToString();

			MinLabel = new TextBlock();

			MinLabel.Text = minText;
			MinLabel.CanvasLeft = 2;

			MaxLabel = new TextBlock();
			object maxValue = showEmptyLabels ? null : this.GetLabelValue(Sparkline.LabelColumn[Sparkline.LabelColumn.Count - 1]);

			String maxText = maxValue == null ? "" : maxValue.ToString();
			MaxLabel.Text = maxText;

			// Example: TotalHeight 100, FontHeight 14 and thickness 1 give ViewportHeight 15, so
			// the labels start at y 86, just below the line at y 85.
			MaxLabel.CanvasTop = MinLabel.CanvasTop = TotalHeight - ViewportHeight + thickness;

			// Right-aligns the max label 4 in from the viewport's right edge; with ViewportWidth
			// 200 and a text 30 wide, it starts at 166.
			MaxLabel.CanvasLeft = ViewportWidth - renderer.MeasureTextWidth(maxText) - 4;

			Brush b = Sparkline.HorizontalAxisBrush;

			var textBrush = Sparkline.TextColor ?? XamSparkline.GetDefaultTextBrush();

			MinLabel.Fill = MaxLabel.Fill = textBrush;

			renderer.RenderTextBlock(MinLabel);
			renderer.RenderTextBlock(MaxLabel);

			// Lines thinner than 0.5 are not drawn, and _axisLine stays null for export.
			if (thickness < 0.5)
			{
				return;
			}

			_axisLine = new Line();
			b = Sparkline.HorizontalAxisBrush;

			_axisLine.X1 = 0;
			_axisLine.X2 = ViewportWidth;
			_axisLine.Y1 = _axisLine.Y2 = TotalHeight - ViewportHeight;
			_axisLine.Stroke = b;
			_axisLine.StrokeThickness = thickness;
			renderer.RenderLine(_axisLine);

			if (_currentPixelRatio != 1.0d)
			{
				renderer.Restore();
			}
			renderer.Restore();
		}

		/// <summary>
		/// The binding formatter runs first, but when a FormatLabel handler exists, its result
		/// replaces the formatter's, and it receives the raw item rather than the formatted one; if
		/// both give null, the raw item is returned.
		/// </summary>
		internal virtual object GetLabelValue(object dataItem_)
		{
			object dataItem = null;
			if (Sparkline.HorizontalBindingFormatter != null)
			{
				dataItem = Sparkline.HorizontalBindingFormatter.Format(dataItem_);
			}

			if (Sparkline.HasFormatLabel())
			{
				dataItem = Sparkline.RaiseFormatLabel(dataItem_);
			}

			return dataItem ?? dataItem_;
		}

		#region Export
		/// <summary>
		/// Builds export data from the shapes kept by the latest RenderLabels, using the font read
		/// then; labels stay from earlier renders, while the line is present only if the latest
		/// render drew it.
		/// </summary>
		public SparklineAxisVisualData ExportViewShapes()
		{
			var result = new SparklineAxisVisualData();
			if (_axisLine != null)
				result.AxisLine = new LineVisualData("HorizontalAxisLine", this._axisLine);
			var savedFont = this.Font;

			if (MinLabel != null)
			{
				result.MinLabel = AppearanceHelper.FromTextElement(this.MinLabel, savedFont);
			}
			if (MaxLabel != null)
			{
				result.MaxLabel = AppearanceHelper.FromTextElement(this.MaxLabel, savedFont);
			}

			return result;
		}

		#endregion // Export
		/// <summary>
		/// Only stores the ratio; it takes effect on the next render as a uniform scale.
		/// </summary>
		private void PixelRatioChanged(PixelRatioMessage pixelRatioMessage)
		{
			this._currentPixelRatio = pixelRatioMessage.PixelRatio;
		}
	}
}

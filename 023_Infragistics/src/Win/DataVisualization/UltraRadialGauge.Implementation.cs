using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Controls.Gauges;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Gauges.VisualData;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;
using System.IO;

namespace Infragistics.Win.DataVisualization
{
	public partial class UltraRadialGauge : DVBaseControl, ISupportInitialize, IWidgetExternalObject
	{
		#region Members

		/// <summary>
		/// Fixed at construction; every property below reads or writes through it, and it must hold
		/// this control as its ExternalObject for events to map back.
		/// </summary>
		internal readonly XamRadialGauge _implementation;

		private UltraLicense license;

		/// <summary>
		/// The brushes below are kept here as given because the gauge holds only the converted
		/// form; the getters return these fields, not the gauge's values.
		/// </summary>
		private Brush _backingBrush;
		private Brush _backingOutline;
		private Brush _fontBrush;
		private Brush _minorTickBrush;
		private Brush _needleBrush;
		private Brush _needleOutline;
		private Brush _needlePivotBrush;
		private Brush _needlePivotOutline;
		private Brush _scaleBrush;
		private Brush _tickBrush;

		#endregion // Members

		#region Events

		/// <summary>
		/// Local handler chains; the gauge event is hooked only while one of these is non-null.
		/// </summary>
		private AlignRadialGaugeLabelHandler _alignLabel;
		private FormatRadialGaugeLabelHandler _formatLabel;

		#endregion // Events

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraRadialGauge"/>.
		/// </summary>
		public UltraRadialGauge() : this(new XamRadialGauge())
		{
		}

		internal UltraRadialGauge(XamRadialGauge impl)
		{
			// A missing license file is swallowed so the control can still be created; license
			// then stays null.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraRadialGauge), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}

			// Must be set before OnCreateImplementation, which gives this gauge its container and
			// font.
			this._implementation = impl;
			// Lets gauge-side objects map back to this control, which
			// WidgetUtilities.ToExternalObject relies on when events fire.
			this._implementation.ExternalObject = this;
			this.OnCreateImplementation();
		}

		#endregion // Constructor

		#region Properties

		#region ActualMaximumValue

		/// <summary>
		/// Returns the maximum value to which <see cref="Value"/> will be clamped.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualMaximumValue
		{
			get { return this._implementation.ActualMaximumValue; }
		}

		#endregion // ActualMaximumValue

		#region ActualMinimumValue

		/// <summary>
		/// Returns the minimum value to which <see cref="Value"/> will be clamped.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualMinimumValue
		{
			get { return this._implementation.ActualMinimumValue; }
		}

		#endregion // ActualMinimumValue

		#region Animating

		/// <summary>
		/// Returns if the value is currently being transitioned from one value to another.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Animating
		{
			get { return this._implementation.Animating; }
		}

		#endregion // Animating

		#region BackingBrush

		/// <summary>
		/// Gets or sets the color of the widget border.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush BackingBrush
		{
			get { return this._backingBrush; }
			// Changing only when the reference differs avoids reconverting the same brush; null is
			// converted too, clearing the gauge's brush.
			set
			{
				if (this._backingBrush != value)
				{
					this._backingBrush = value;
					this._implementation.BackingBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if BackingBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingBrush()
		{
			// Null means the gauge's own default is used, so only an explicitly assigned brush is
			// serialized.
			return this.BackingBrush != null;
		}

		/// <summary>
		/// Resets BackingBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingBrush()
		{
			this.BackingBrush = null;
		}

		#endregion // BackingBrush

		#region BackingCornerRadius

		/// <summary>
		/// Gets or sets the corner radius of the gauge border.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingCornerRadius")]
		[LocalizedCategory("LC_Appearance")]
		public double BackingCornerRadius
		{
			get { return this._implementation.BackingCornerRadius; }
			set { this._implementation.BackingCornerRadius = value; }
		}

		/// <summary>
		/// Determines if BackingCornerRadius should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingCornerRadius()
		{
			// 4.0 must match ResetBackingCornerRadius; both must also match the gauge's initial
			// value or a new control serializes it.
			return this.BackingCornerRadius != 4.0;
		}

		/// <summary>
		/// Resets BackingCornerRadius to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingCornerRadius()
		{
			this.BackingCornerRadius = 4.0;
		}

		#endregion // BackingCornerRadius

		#region BackingInnerExtent

		/// <summary>
		/// Gets or sets how far inside the scale the inner arc of the radial gauge's background is drawn. This is represented as a ratio of the radial gauge's radius.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingInnerExtent")]
		[LocalizedCategory("LC_Appearance")]
		public double BackingInnerExtent
		{
			get { return this._implementation.BackingInnerExtent; }
			set { this._implementation.BackingInnerExtent = value; }
		}

		/// <summary>
		/// Determines if BackingInnerExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingInnerExtent()
		{
			// Default of 0.12 of the radius, shared with the reset below.
			return this.BackingInnerExtent != 0.12;
		}

		/// <summary>
		/// Resets BackingInnerExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingInnerExtent()
		{
			this.BackingInnerExtent = 0.12;
		}

		#endregion // BackingInnerExtent

		#region BackingOuterExtent

		/// <summary>
		/// Gets or sets how far outside the scale the outer arc of the radial gauge's background is drawn. This is represented as a ratio of the radial gauge's radius.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingOuterExtent")]
		[LocalizedCategory("LC_Appearance")]
		public double BackingOuterExtent
		{
			get { return this._implementation.BackingOuterExtent; }
			set { this._implementation.BackingOuterExtent = value; }
		}

		/// <summary>
		/// Determines if BackingOuterExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingOuterExtent()
		{
			// Default of 0.82 of the radius, shared with the reset below.
			return this.BackingOuterExtent != 0.82;
		}

		/// <summary>
		/// Resets BackingOuterExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingOuterExtent()
		{
			this.BackingOuterExtent = 0.82;
		}

		#endregion // BackingOuterExtent

		#region BackingOutline

		/// <summary>
		/// Gets or sets the color of the widget border.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingOutline")]
		[LocalizedCategory("LC_Appearance")]
		public Brush BackingOutline
		{
			get { return this._backingOutline; }
			// Same pattern as BackingBrush: store the given brush, pass the converted one to the
			// gauge.
			set
			{
				if (this._backingOutline != value)
				{
					this._backingOutline = value;
					this._implementation.BackingOutline = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if BackingOutline should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingOutline()
		{
			return this.BackingOutline != null;
		}

		/// <summary>
		/// Resets BackingOutline to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingOutline()
		{
			this.BackingOutline = null;
		}

		#endregion // BackingOutline

		#region BackingOversweep

		/// <summary>
		/// Gets or sets how far beyond the <see cref="ScaleStartAngle"/> and <see cref="ScaleEndAngle"/> the backing is drawn.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingOversweep")]
		[LocalizedCategory("LC_Appearance")]
		public double BackingOversweep
		{
			get { return this._implementation.BackingOversweep; }
			set { this._implementation.BackingOversweep = value; }
		}

		/// <summary>
		/// Determines if BackingOversweep should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingOversweep()
		{
			// Default oversweep of 3.0, shared with the reset below.
			return this.BackingOversweep != 3.0;
		}

		/// <summary>
		/// Resets BackingOversweep to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingOversweep()
		{
			this.BackingOversweep = 3.0;
		}

		#endregion // BackingOversweep

		#region BackingShape

		/// <summary>
		/// Gets or sets the shape and location of the widget visual.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingShape")]
		[LocalizedCategory("LC_Appearance")]
		public RadialGaugeBackingShape BackingShape
		{
			get
			{
				// The public and gauge enums are cast by number, so their members must keep the
				// same order and values.
				return (RadialGaugeBackingShape)this._implementation.BackingShape;
			}
			set
			{
				this._implementation.BackingShape = (Infragistics.Controls.Gauges.RadialGaugeBackingShape)value;
			}
		}

		/// <summary>
		/// Determines if BackingShape should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingShape()
		{
			return this.BackingShape != RadialGaugeBackingShape.Circular;
		}

		/// <summary>
		/// Resets BackingShape to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingShape()
		{
			this.BackingShape = RadialGaugeBackingShape.Circular;
		}

		#endregion // BackingShape

		#region BackingStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of the outline of the widget background
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_BackingStrokeThickness")]
		[LocalizedCategory("LC_Appearance")]
		public double BackingStrokeThickness
		{
			get { return this._implementation.BackingStrokeThickness; }
			set { this._implementation.BackingStrokeThickness = value; }
		}

		/// <summary>
		/// Determines if BackingStrokeThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackingStrokeThickness()
		{
			// 12.0 here and 12 in the reset are the same default.
			return this.BackingStrokeThickness != 12.0;
		}

		/// <summary>
		/// Resets BackingStrokeThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingStrokeThickness()
		{
			this.BackingStrokeThickness = 12;
		}

		#endregion // BackingStrokeThickness

		#region CenterX

		/// <summary>
		/// Gets or sets the horizontal center origin of the radial gauge
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_CenterX")]
		[LocalizedCategory("LC_Behavior")]
		public double CenterX
		{
			get { return this._implementation.CenterX; }
			set { this._implementation.CenterX = value; }
		}

		/// <summary>
		/// Determines if CenterX should be serialized.
		/// </summary>
		protected bool ShouldSerializeCenterX()
		{
			// 0.5 places the center at the middle of the control, assuming a relative coordinate.
			return this.CenterX != 0.5;
		}

		/// <summary>
		/// Resets CenterX to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterX()
		{
			this.CenterX = 0.5;
		}

		#endregion // CenterX

		#region CenterY

		/// <summary>
		/// Gets or sets the vertical center origin of the radial gauge
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_CenterY")]
		[LocalizedCategory("LC_Behavior")]
		public double CenterY
		{
			get { return this._implementation.CenterY; }
			set { this._implementation.CenterY = value; }
		}

		/// <summary>
		/// Determines if CenterY should be serialized.
		/// </summary>
		protected bool ShouldSerializeCenterY()
		{
			return this.CenterY != 0.5;
		}

		/// <summary>
		/// Resets CenterY to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterY()
		{
			this.CenterY = 0.5;
		}

		#endregion // CenterY

		#region DuplicateLabelOmissionStrategy

		/// <summary>
		/// Gets or sets how to handle possibly duplicate labels (when <see cref="LabelInterval"/> is non-zero and 360 degrees is not divisible by it).
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_DuplicateLabelOmissionStrategy")]
		[LocalizedCategory("LC_Behavior")]
		public RadialGaugeDuplicateLabelOmissionStrategy DuplicateLabelOmissionStrategy
		{
			get
			{
				// Cast by number between matching enums, as with BackingShape.
				return (RadialGaugeDuplicateLabelOmissionStrategy)this._implementation.DuplicateLabelOmissionStrategy;
			}
			set
			{
				this._implementation.DuplicateLabelOmissionStrategy = (Infragistics.Controls.Gauges.RadialGaugeDuplicateLabelOmissionStrategy)value;
			}
		}

		/// <summary>
		/// Determines if DuplicateLabelOmissionStrategy should be serialized.
		/// </summary>
		protected bool ShouldSerializeDuplicateLabelOmissionStrategy()
		{
			return this.DuplicateLabelOmissionStrategy != RadialGaugeDuplicateLabelOmissionStrategy.OmitLast;
		}

		/// <summary>
		/// Resets DuplicateLabelOmissionStrategy to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDuplicateLabelOmissionStrategy()
		{
			this.DuplicateLabelOmissionStrategy = RadialGaugeDuplicateLabelOmissionStrategy.OmitLast;
		}

		#endregion // DuplicateLabelOmissionStrategy

		#region FontBrush

		/// <summary>
		/// Gets or sets the color of the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">This color will be applied to the following parts of the widget if the specific part's color hasn't been assigned:
		/// <ul>
		/// <li><see cref="XamLinearGauge.Ranges"/>.<see cref="LinearGaugeRange.FontBrush"/></li>
		/// <li><see cref="XamLinearGauge.Scales"/>.<see cref="LinearGaugeScale.FontBrush"/></li>
		/// <li><see cref="XamLinearGauge.Pointers"/>.<see cref="GaugePointer.FontBrush"/></li>
		/// </ul>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_FontBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush FontBrush
		{
			get
			{
				return this._fontBrush;
			}
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._fontBrush != value)
				{
					this._fontBrush = value;
					this._implementation.FontBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if FontBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeFontBrush()
		{
			return this.FontBrush != null;
		}

		/// <summary>
		/// Resets FontBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontBrush()
		{
			this.FontBrush = null;
		}

		#endregion // FontBrush

		#region FontFamily

		/// <summary>
		/// Gets or sets the font family of the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">This value will be applied to the following parts of the widget if the specific part's color hasn't been assigned:
		/// <ul>
		/// <li><see cref="XamLinearGauge.Ranges"/>.<see cref="LinearGaugeRange.FontFamilyName"/></li>
		/// <li><see cref="XamLinearGauge.Scales"/>.<see cref="LinearGaugeScale.FontFamilyName"/></li>
		/// <li><see cref="XamLinearGauge.Pointers"/>.<see cref="GaugePointer.FontFamilyName"/></li>
		/// </ul>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_FontFamily")]
		[Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
		public string FontFamily
		{
			get
			{
				// Reads the family out of the gauge's font string, falling back to Verdana when
				// absent.
				return Infragistics.APIConverters.GetFontFamily(this.Implementation.Font, DEFAULT_FONT_FAMILY);
			}
			set
			{
				// The font is one combined value, so setting the family rebuilds it with the
				// default size and style as fallbacks for parts not already set.
				this.Implementation.Font = 
					Infragistics.APIConverters.SetFontFamily(this.Implementation.Font, value, DEFAULT_FONT_SIZE, DEFAULT_FONT_STYLE);
			}
		}

		/// <summary>
		/// Determines if FontFamily should be serialized.
		/// </summary>
		protected bool ShouldSerializeFontFamily()
		{
			// A family set back to Verdana explicitly is not serialized, since it equals the
			// default.
			return this.FontFamily != DEFAULT_FONT_FAMILY;
		}

		/// <summary>
		/// Resets FontFamily to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontFamily()
		{
			this.FontFamily = DEFAULT_FONT_FAMILY;
		}

		#endregion // FontFamily

		#region FontSize

		/// <summary>
		/// Gets or sets the font size of the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">This value will be applied to the following parts of the widget if the specific part's color hasn't been assigned:
		/// <ul>
		/// <li><see cref="XamLinearGauge.Ranges"/>.<see cref="LinearGaugeRange.FontSize"/></li>
		/// <li><see cref="XamLinearGauge.Scales"/>.<see cref="LinearGaugeScale.FontSize"/></li>
		/// <li><see cref="XamLinearGauge.Pointers"/>.<see cref="GaugePointer.FontSize"/></li>
		/// </ul>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_FontSize")]
		public double FontSize
		{
			get
			{
				return Infragistics.APIConverters.GetFontSize(this.Implementation.Font, DEFAULT_FONT_SIZE);
			}
			set
			{
				// Rebuilds the combined font, keeping the current family and style where present.
				this.Implementation.Font =
					Infragistics.APIConverters.SetFontSize(this.Implementation.Font, value, DEFAULT_FONT_FAMILY, DEFAULT_FONT_STYLE);
			}
		}

		/// <summary>
		/// Determines if FontSize should be serialized.
		/// </summary>
		protected bool ShouldSerializeFontSize()
		{
			// Exact double comparison; 11.0 stored as 11 still compares equal.
			return this.FontSize != DEFAULT_FONT_SIZE;
		}

		/// <summary>
		/// Resets FontSize to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontSize()
		{
			this.FontSize = DEFAULT_FONT_SIZE;
		}

		#endregion // FontSize

		#region FontStyle

		/// <summary>
		/// Gets or sets the font style of the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">This value will be applied to the following parts of the widget if the specific part's color hasn't been assigned:
		/// <ul>
		/// <li><see cref="XamLinearGauge.Ranges"/>.<see cref="LinearGaugeRange.FontStyle"/></li>
		/// <li><see cref="XamLinearGauge.Scales"/>.<see cref="LinearGaugeScale.FontStyle"/></li>
		/// <li><see cref="XamLinearGauge.Pointers"/>.<see cref="GaugePointer.FontStyle"/></li>
		/// </ul>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_FontStyle")]
		public System.Drawing.FontStyle FontStyle
		{
			get
			{
				return Infragistics.APIConverters.GetFontStyle(this.Implementation.Font, DEFAULT_FONT_STYLE);
			}
			set
			{
				// Rebuilds the combined font, keeping current family and size where present.
				this.Implementation.Font =
					Infragistics.APIConverters.SetFontStyle(this.Implementation.Font, value, DEFAULT_FONT_FAMILY, DEFAULT_FONT_SIZE);
			}
		}

		/// <summary>
		/// Determines if FontStyle should be serialized.
		/// </summary>
		protected bool ShouldSerializeFontStyle()
		{
			return this.FontStyle != DEFAULT_FONT_STYLE;
		}

		/// <summary>
		/// Resets FontStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontStyle()
		{
			this.FontStyle = DEFAULT_FONT_STYLE;
		}

		#endregion // FontStyle

		#region Implementation

		internal XamRadialGauge Implementation
		{
			get { return this._implementation; }
		}

		#endregion // Implementation

		#region Interval

		/// <summary>
		/// Gets or sets the interval at which tick marks are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">It is very similar to <see cref="LabelInterval"/>, and they can both be used but do produce different interpretations of your exact intentions.</para>
		/// <para class="body">Both <b>Interval</b> and <see cref="LabelInterval"/> are related to each other and for most cases you can set just one JSON for them to define your own scale.</para>
		/// <para class="body">What you might not realize is that when you specify an interval the exact values may not be what you specified but rather what takes into account the Maximum and Minimum properties.</para>
		/// <para class="body">For example, if you specify 100 for the Maximum and 0 for the Minimum then an increment of 22 will be altered to 20 then added to 0 starting at the Minimum. Therefore giving you 0,20,40,60,80, and 100.</para>
		/// <para class="body">See <see cref="LabelInterval"/> for an additional scenario where either the <b>Label</b> or <b>Tick</b> intervals can be separated from each other.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_Interval")]
		[LocalizedCategory("LC_Behavior")]
		public double Interval
		{
			get { return this._implementation.Interval; }
			set { this._implementation.Interval = value; }
		}

		/// <summary>
		/// Determines if Interval should be serialized.
		/// </summary>
		protected bool ShouldSerializeInterval()
		{
			// NaN never equals NaN with ==, so Equals is needed to treat an unset interval as
			// default.
			return !this.Interval.Equals(double.NaN);
		}

		/// <summary>
		/// Resets Interval to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterval()
		{
			this.Interval = double.NaN;
		}

		#endregion // Interval

		#region IsNeedleDraggingConstrained

		/// <summary>
		/// Gets or sets whether the maximum angle a user may drag the needle to is constrained by <see cref="ScaleStartAngle"/> and <see cref="ScaleOversweep"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_IsNeedleDraggingConstrained")]
		public bool IsNeedleDraggingConstrained
		{
			get { return this._implementation.IsNeedleDraggingConstrained; }
			set { this._implementation.IsNeedleDraggingConstrained = value; }
		}

		/// <summary>
		/// Determines if IsNeedleDraggingConstrained should be serialized.
		/// </summary>
		protected bool ShouldSerializeIsNeedleDraggingConstrained()
		{
			// The default is true, so only false is serialized.
			return !this.IsNeedleDraggingConstrained;
		}

		/// <summary>
		/// Resets IsNeedleDraggingConstrained to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsNeedleDraggingConstrained()
		{
			this.IsNeedleDraggingConstrained = true;
		}

		#endregion // IsNeedleDraggingConstrained

		#region IsNeedleDraggingEnabled

		/// <summary>
		/// Gets or sets whether the user can drag the needles in the UI.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_IsNeedleDraggingEnabled")]
		public bool IsNeedleDraggingEnabled
		{
			get { return this._implementation.IsNeedleDraggingEnabled; }
			set { this._implementation.IsNeedleDraggingEnabled = value; }
		}

		/// <summary>
		/// Determines if IsNeedleDraggingEnabled should be serialized.
		/// </summary>
		protected bool ShouldSerializeIsNeedleDraggingEnabled()
		{
			// The default is false, so only true is serialized.
			return this.IsNeedleDraggingEnabled;
		}

		/// <summary>
		/// Resets IsNeedleDraggingEnabled to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsNeedleDraggingEnabled()
		{
			this.IsNeedleDraggingEnabled = false;
		}

		#endregion // IsNeedleDraggingEnabled

		#region LabelExtent

		/// <summary>
		/// Gets or sets how far inside and outside the scale the scale labels are drawn. This is represented as a ratio of the radial gauge's radius.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_LabelExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double LabelExtent
		{
			get { return this._implementation.LabelExtent; }
			set { this._implementation.LabelExtent = value; }
		}

		/// <summary>
		/// Determines if LabelExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeLabelExtent()
		{
			// Default of 0.65 of the radius, shared with the reset below.
			return this.LabelExtent != 0.65;
		}

		/// <summary>
		/// Resets LabelExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelExtent()
		{
			this.LabelExtent = 0.65;
		}

		#endregion // LabelExtent

		#region LabelFormat

		/// <summary>
		/// Gets or sets the string used to format the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">You can specify values to be inserted in your format using curly brackets {} such as {0} for the value of the first item provided by the <see cref="LabelFormatSpecifiers"/>, and {1} for the value of the second item.</para>
		/// <para class="body">If you want to provide currency, percent, or larger/smaller intervals you can provide those values within the brackets which will produce the following results:</para>
		/// <para class="body">
		/// <table class="xmldoc" style="background-color:white">
		/// <tr>
		/// <th>String Format</th>
		/// <th>Description</th>
		/// </tr>
		/// <tr>
		/// <td>{0:#.0}</td>
		/// <td>Produces the first item formatted to contain one tenth's precision.</td>
		/// </tr>
		/// <tr>
		/// <td>{0:#.0}{1:#.0}</td>
		/// <td>Produces the first item using one tenth's precision followed by the second item using one tenth's precision.</td>
		/// </tr>
		/// <tr>
		/// <td>{0:D}</td>
		/// <td>Produces the first item formatted to be a whole number. (the above format without decimals)</td>
		/// </tr>
		/// <tr>
		/// <td>{0:F2}</td>
		/// <td>For numbers that are already using hundredths (for example 454.2332) this format will give you 454.23. : Notice only two decimal places are displayed.</td>
		/// </tr>
		/// <tr>
		/// <td>{0:C}</td>
		/// <td>Produces the first item as a currency using your system's local currency format. (determined by your Operating System). Most European systems produce Euros using this format. USA systems produce dollars when using this format.</td>
		/// </tr>
		/// <tr>
		/// <td>{0:C2}</td>
		/// <td>The same as above but to the 100K's place instead (currency uses two decimal places unless otherwise specified).</td>
		/// </tr>
		/// <tr>
		/// <td>{0:C0}</td>
		/// <td>The same as the first example but as a currency. (currency uses two decimal places unless otherwise specified)</td>
		/// </tr>
		/// <tr>
		/// <td>{0:P1}</td>
		/// <td>Produces the first item formatted as a percent to one tenth's precision.</td>
		/// </tr>
		/// <tr>
		/// <td>{0:P2}</td>
		/// <td>Produces the first item formatted as a percent to one hundredth's precision.</td>
		/// </tr>
		/// </table>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_LabelFormat")]
		public string LabelFormat
		{
			get { return this._implementation.LabelFormat; }
			set { this._implementation.LabelFormat = value; }
		}

		/// <summary>
		/// Determines if LabelFormat should be serialized.
		/// </summary>
		protected bool ShouldSerializeLabelFormat()
		{
			// Null means no custom format; any string, including empty, is serialized.
			return this.LabelFormat != null;
		}

		/// <summary>
		/// Resets LabelFormat to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelFormat()
		{
			this.LabelFormat = null;
		}

		#endregion // LabelFormat

		#region LabelFormatSpecifiers

		/// <summary>
		/// Gets or sets the constant values that are inserted into the <see cref="LabelFormat"/> as values inserted into the {#} values.
		/// </summary>
		[Infragistics.Portable.Runtime.JsonAPITreatAsCollection("FormatSpecifier")]
		[LocalizedDescription("LD_UltraRadialGauge_P_LabelFormatSpecifiers")]
		public object[] LabelFormatSpecifiers
		{
			get { return this._implementation.LabelFormatSpecifiers; }
			set { this._implementation.LabelFormatSpecifiers = value; }
		}

		/// <summary>
		/// Determines if LabelFormatSpecifiers should be serialized.
		/// </summary>
		protected bool ShouldSerializeLabelFormatSpecifiers()
		{
			// Null means no specifiers; an empty array is still serialized.
			return this.LabelFormatSpecifiers != null;
		}

		/// <summary>
		/// Resets LabelFormatSpecifiers to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelFormatSpecifiers()
		{
			this.LabelFormatSpecifiers = null;
		}

		#endregion // LabelFormatSpecifiers

		#region LabelInterval

		/// <summary>
		/// Gets or sets the interval at which labels are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">It is very similar to <see cref="Interval"/>, and they can both be used but do produce different interpretations of your exact intentions.</para>
		/// <para class="body">Both <see cref="Interval"/> and <b>LabelInterval</b> are related to each other and for most cases you can set just one JSON for them to define your own scale.</para>
		/// <para class="body">What you might not realize is that when you specify an interval the exact values may not be what you specified but rather what takes into account the Maximum and Minimum properties.</para>
		/// <para class="body">For example, if you specify 100 for the Maximum and 0 for the Minimum then an increment of 22 will be altered to 20 then added to 0 starting at the Minimum. Therefore giving you 0,20,40,60,80, and 100.</para>
		/// <para class="body">One scenario that you might encounter is after you've specified your own LabelFormat & LabelFormatSpecifiers you might want the displayed labels on the gauge to be whole numbers when another part of the gauge (like the TickStartExtent) is displayed as a percentage or any other decimal number. In this case simply specify the values for the LabelInterval whereas you're referencing the <see cref="Interval"/> in the LabelFormatSpecifiers and as a result everything else will be done for you automatically.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_LabelInterval")]
		[LocalizedCategory("LC_Behavior")]
		public double LabelInterval
		{
			get { return this._implementation.LabelInterval; }
			set { this._implementation.LabelInterval = value; }
		}

		/// <summary>
		/// Determines if LabelInterval should be serialized.
		/// </summary>
		protected bool ShouldSerializeLabelInterval()
		{
			// Equals is used because NaN, the unset value, is never equal to itself under ==.
			return !this.LabelInterval.Equals(double.NaN);
		}

		/// <summary>
		/// Resets LabelInterval to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelInterval()
		{
			this.LabelInterval = double.NaN;
		}

		#endregion // LabelInterval

		#region MaximumValue

		/// <summary>
		/// Gets or sets the highest value displayed by the radial gauge.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_MaximumValue")]
		[LocalizedCategory("LC_Behavior")]
		public double MaximumValue
		{
			get { return this._implementation.MaximumValue; }
			set { this._implementation.MaximumValue = value; }
		}

		/// <summary>
		/// Determines if MaximumValue should be serialized.
		/// </summary>
		protected bool ShouldSerializeMaximumValue()
		{
			// The default range is 0 to 100; MinimumValue and MaximumValue are serialized
			// independently.
			return this.MaximumValue != 100;
		}

		/// <summary>
		/// Resets MaximumValue to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumValue()
		{
			this.MaximumValue = 100;
		}

		#endregion // MaximumValue

		#region MinimumValue

		/// <summary>
		/// Gets or sets the lowest value displayed by the radial gauge.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinimumValue")]
		[LocalizedCategory("LC_Behavior")]
		public double MinimumValue
		{
			get { return this._implementation.MinimumValue; }
			set { this._implementation.MinimumValue = value; }
		}

		/// <summary>
		/// Determines if MinimumValue should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinimumValue()
		{
			return this.MinimumValue != 0;
		}

		/// <summary>
		/// Resets MinimumValue to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumValue()
		{
			this.MinimumValue = 0;
		}

		#endregion // MinimumValue

		#region MinorTickBrush

		/// <summary>
		/// Gets or sets the color of minor ticks.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinorTickBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush MinorTickBrush
		{
			get { return this._minorTickBrush; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._minorTickBrush != value)
				{
					this._minorTickBrush = value;
					this._implementation.MinorTickBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if MinorTickBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinorTickBrush()
		{
			return this.MinorTickBrush != null;
		}

		/// <summary>
		/// Resets MinorTickBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickBrush()
		{
			this.MinorTickBrush = null;
		}

		#endregion // MinorTickBrush

		#region MinorTickCount

		/// <summary>
		/// Gets or sets the number of minor ticks, or -1 if minor ticks are disabled.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinorTickCount")]
		[LocalizedCategory("LC_Behavior")]
		public double MinorTickCount
		{
			get { return this._implementation.MinorTickCount; }
			set { this._implementation.MinorTickCount = value; }
		}

		/// <summary>
		/// Determines if MinorTickCount should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinorTickCount()
		{
			// 3.0 minor ticks between majors is the default; -1 disables them.
			return this.MinorTickCount != 3.0;
		}

		/// <summary>
		/// Resets MinorTickCount to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickCount()
		{
			this.MinorTickCount = 3.0;
		}

		#endregion // MinorTickCount

		#region MinorTickEndExtent

		/// <summary>
		/// Gets or sets how far outside the scale the end of minor tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be greater than <see cref="MinorTickStartExtent"/> in order for the minor ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinorTickEndExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double MinorTickEndExtent
		{
			get { return this._implementation.MinorTickEndExtent; }
			set { this._implementation.MinorTickEndExtent = value; }
		}

		/// <summary>
		/// Determines if MinorTickEndExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinorTickEndExtent()
		{
			// Default 0.57, the same as TickEndExtent and ScaleEndExtent.
			return this.MinorTickEndExtent != 0.57;
		}

		/// <summary>
		/// Resets MinorTickEndExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickEndExtent()
		{
			this.MinorTickEndExtent = 0.57;
		}

		#endregion // MinorTickEndExtent

		#region MinorTickStartExtent

		/// <summary>
		/// Gets or sets how far outside the scale the start of minor tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be greater than <see cref="MinorTickEndExtent"/> in order for the minor ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinorTickStartExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double MinorTickStartExtent
		{
			get { return this._implementation.MinorTickStartExtent; }
			set { this._implementation.MinorTickStartExtent = value; }
		}

		/// <summary>
		/// Determines if MinorTickStartExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinorTickStartExtent()
		{
			// Default 0.54 is below the 0.57 end extent, so minor ticks draw as a short mark.
			return this.MinorTickStartExtent != 0.54;
		}

		/// <summary>
		/// Resets MinorTickStartExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickStartExtent()
		{
			this.MinorTickStartExtent = 0.54;
		}

		#endregion // MinorTickStartExtent

		#region MinorTickStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of of minor tick marks.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_MinorTickStrokeThickness")]
		[LocalizedCategory("LC_Appearance")]
		public double MinorTickStrokeThickness
		{
			get { return this._implementation.MinorTickStrokeThickness; }
			set { this._implementation.MinorTickStrokeThickness = value; }
		}

		/// <summary>
		/// Determines if MinorTickStrokeThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinorTickStrokeThickness()
		{
			// Default minor tick thickness 2.0, narrower than the 3.0 for major ticks.
			return this.MinorTickStrokeThickness != 2.0;
		}

		/// <summary>
		/// Resets MinorTickStrokeThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickStrokeThickness()
		{
			this.MinorTickStrokeThickness = 2.0;
		}

		#endregion // MinorTickStrokeThickness

		#region NeedleBaseFeatureExtent

		/// <summary>
		/// Gets or sets how far inside the scale the needle's base is.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleBaseFeatureExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double NeedleBaseFeatureExtent
		{
			get { return this._implementation.NeedleBaseFeatureExtent; }
			set { this._implementation.NeedleBaseFeatureExtent = value; }
		}

		/// <summary>
		/// Determines if NeedleBaseFeatureExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleBaseFeatureExtent()
		{
			// NaN means unset, letting the gauge pick its own base extent; Equals is needed to
			// detect it.
			return !this.NeedleBaseFeatureExtent.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleBaseFeatureExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleBaseFeatureExtent()
		{
			this.NeedleBaseFeatureExtent = double.NaN;
		}

		#endregion // NeedleBaseFeatureExtent

		#region NeedleBaseFeatureWidthRatio

		/// <summary>
		/// Gets or sets how wide the needle's base appears.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of its overall width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleBaseFeatureWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedleBaseFeatureWidthRatio
		{
			get { return this._implementation.NeedleBaseFeatureWidthRatio; }
			set { this._implementation.NeedleBaseFeatureWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedleBaseFeatureWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleBaseFeatureWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedleBaseFeatureWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleBaseFeatureWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleBaseFeatureWidthRatio()
		{
			this.NeedleBaseFeatureWidthRatio = double.NaN;
		}

		#endregion // NeedleBaseFeatureWidthRatio

		#region NeedleBrush

		/// <summary>
		/// Gets or sets the color of the needle's body.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush NeedleBrush
		{
			get { return this._needleBrush; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._needleBrush != value)
				{
					this._needleBrush = value;
					this._implementation.NeedleBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if NeedleBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleBrush()
		{
			return this.NeedleBrush != null;
		}

		/// <summary>
		/// Resets NeedleBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleBrush()
		{
			this.NeedleBrush = null;
		}

		#endregion // NeedleBrush

		#region NeedleEndExtent

		/// <summary>
		/// Gets or sets how far outside the scale the needle ends.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleEndExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double NeedleEndExtent
		{
			get { return this._implementation.NeedleEndExtent; }
			set { this._implementation.NeedleEndExtent = value; }
		}

		/// <summary>
		/// Determines if NeedleEndExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleEndExtent()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedleEndExtent.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleEndExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleEndExtent()
		{
			this.NeedleEndExtent = double.NaN;
		}

		#endregion // NeedleEndExtent

		#region NeedleEndWidthRatio

		/// <summary>
		/// Gets or sets how wide the needle's end appears.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of its overall width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleEndWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedleEndWidthRatio
		{
			get { return this._implementation.NeedleEndWidthRatio; }
			set { this._implementation.NeedleEndWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedleEndWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleEndWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedleEndWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleEndWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleEndWidthRatio()
		{
			this.NeedleEndWidthRatio = double.NaN;
		}

		#endregion // NeedleEndWidthRatio

		#region NeedleOutline

		/// <summary>
		/// Gets or sets the color of the needle's outline.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleOutline")]
		[LocalizedCategory("LC_Appearance")]
		public Brush NeedleOutline
		{
			get { return this._needleOutline; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._needleOutline != value)
				{
					this._needleOutline = value;
					this._implementation.NeedleOutline = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if NeedleOutline should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleOutline()
		{
			return this.NeedleOutline != null;
		}

		/// <summary>
		/// Resets NeedleOutline to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleOutline()
		{
			this.NeedleOutline = null;
		}

		#endregion // NeedleOutline

		#region NeedlePivotBrush

		/// <summary>
		/// Gets or sets the color of the needle pivot.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush NeedlePivotBrush
		{
			get { return this._needlePivotBrush; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._needlePivotBrush != value)
				{
					this._needlePivotBrush = value;
					this._implementation.NeedlePivotBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if NeedlePivotBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotBrush()
		{
			return this.NeedlePivotBrush != null;
		}

		/// <summary>
		/// Resets NeedlePivotBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotBrush()
		{
			this.NeedlePivotBrush = null;
		}

		#endregion // NeedlePivotBrush

		#region NeedlePivotInnerWidthRatio

		/// <summary>
		/// Gets or sets how wide the inner section of the pivot shape appears.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the needle pivot's width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotInnerWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedlePivotInnerWidthRatio
		{
			get { return this._implementation.NeedlePivotInnerWidthRatio; }
			set { this._implementation.NeedlePivotInnerWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedlePivotInnerWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotInnerWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedlePivotInnerWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedlePivotInnerWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotInnerWidthRatio()
		{
			this.NeedlePivotInnerWidthRatio = double.NaN;
		}

		#endregion // NeedlePivotInnerWidthRatio

		#region NeedlePivotOutline

		/// <summary>
		/// Gets or sets the color of the needle pivot's outline.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotOutline")]
		[LocalizedCategory("LC_Appearance")]
		public Brush NeedlePivotOutline
		{
			get { return this._needlePivotOutline; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._needlePivotOutline != value)
				{
					this._needlePivotOutline = value;
					this._implementation.NeedlePivotOutline = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if NeedlePivotOutline should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotOutline()
		{
			return this.NeedlePivotOutline != null;
		}

		/// <summary>
		/// Resets NeedlePivotOutline to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotOutline()
		{
			this.NeedlePivotOutline = null;
		}

		#endregion // NeedlePivotOutline

		#region NeedlePivotShape

		/// <summary>
		/// Gets or sets the shape of the needle's pivot.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotShape")]
		[LocalizedCategory("LC_Appearance")]
		public RadialGaugePivotShape NeedlePivotShape
		{
			// Cast by number between matching enums; member order must stay aligned.
			get { return (RadialGaugePivotShape)this._implementation.NeedlePivotShape; }
			set { this._implementation.NeedlePivotShape = (Infragistics.Controls.Gauges.RadialGaugePivotShape)value; }
		}

		/// <summary>
		/// Determines if NeedlePivotShape should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotShape()
		{
			return this.NeedlePivotShape != RadialGaugePivotShape.CircleOverlay;
		}

		/// <summary>
		/// Resets NeedlePivotShape to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotShape()
		{
			this.NeedlePivotShape = RadialGaugePivotShape.CircleOverlay;
		}

		#endregion // NeedlePivotShape

		#region NeedlePivotStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of the needle pivot's outline
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotStrokeThickness")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedlePivotStrokeThickness
		{
			get { return this._implementation.NeedlePivotStrokeThickness; }
			set { this._implementation.NeedlePivotStrokeThickness = value; }
		}

		/// <summary>
		/// Determines if NeedlePivotStrokeThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotStrokeThickness()
		{
			// 1.0 here and 1 in the reset are the same default.
			return this.NeedlePivotStrokeThickness != 1.0;
		}

		/// <summary>
		/// Resets NeedlePivotStrokeThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotStrokeThickness()
		{
			this.NeedlePivotStrokeThickness = 1;
		}

		#endregion // NeedlePivotStrokeThickness

		#region NeedlePivotWidthRatio

		/// <summary>
		/// Gets or sets how wide the needle pivot appears.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the needle pivot's width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePivotWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedlePivotWidthRatio
		{
			get { return this._implementation.NeedlePivotWidthRatio; }
			set { this._implementation.NeedlePivotWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedlePivotWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePivotWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedlePivotWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedlePivotWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePivotWidthRatio()
		{
			this.NeedlePivotWidthRatio = double.NaN;
		}

		#endregion // NeedlePivotWidthRatio

		#region NeedlePointFeatureExtent

		/// <summary>
		/// Gets or sets how far inside and outside the scale the needle's shaft's maximum width is.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePointFeatureExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double NeedlePointFeatureExtent
		{
			get { return this._implementation.NeedlePointFeatureExtent; }
			set { this._implementation.NeedlePointFeatureExtent = value; }
		}

		/// <summary>
		/// Determines if NeedlePointFeatureExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePointFeatureExtent()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedlePointFeatureExtent.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedlePointFeatureExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePointFeatureExtent()
		{
			this.NeedlePointFeatureExtent = double.NaN;
		}

		#endregion // NeedlePointFeatureExtent

		#region NeedlePointFeatureWidthRatio

		/// <summary>
		/// Gets or sets how wide the needle's shaft can become.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of its overall width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedlePointFeatureWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedlePointFeatureWidthRatio
		{
			get { return this._implementation.NeedlePointFeatureWidthRatio; }
			set { this._implementation.NeedlePointFeatureWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedlePointFeatureWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedlePointFeatureWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedlePointFeatureWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedlePointFeatureWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedlePointFeatureWidthRatio()
		{
			this.NeedlePointFeatureWidthRatio = double.NaN;
		}

		#endregion // NeedlePointFeatureWidthRatio

		#region NeedleShape

		/// <summary>
		/// Gets or sets the shape of the needle's body.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleShape")]
		[LocalizedCategory("LC_Appearance")]
		public RadialGaugeNeedleShape NeedleShape
		{
			// Cast by number between matching enums; member order must stay aligned.
			get { return (RadialGaugeNeedleShape)this._implementation.NeedleShape; }
			set { this._implementation.NeedleShape = (Infragistics.Controls.Gauges.RadialGaugeNeedleShape)value; }
		}

		/// <summary>
		/// Determines if NeedleShape should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleShape()
		{
			return this.NeedleShape != RadialGaugeNeedleShape.Trapezoid;
		}

		/// <summary>
		/// Resets NeedleShape to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleShape()
		{
			this.NeedleShape = RadialGaugeNeedleShape.Trapezoid;
		}

		#endregion // NeedleShape

		#region NeedleStartExtent

		/// <summary>
		/// Gets or sets how far inside the scale the needle begins.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleStartExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double NeedleStartExtent
		{
			get { return this._implementation.NeedleStartExtent; }
			set { this._implementation.NeedleStartExtent = value; }
		}

		/// <summary>
		/// Determines if NeedleStartExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleStartExtent()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedleStartExtent.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleStartExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleStartExtent()
		{
			this.NeedleStartExtent = double.NaN;
		}

		#endregion // NeedleStartExtent

		#region NeedleStartWidthRatio

		/// <summary>
		/// Gets or sets how wide the needle's begining appears.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of its overall width.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleStartWidthRatio")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedleStartWidthRatio
		{
			get { return this._implementation.NeedleStartWidthRatio; }
			set { this._implementation.NeedleStartWidthRatio = value; }
		}

		/// <summary>
		/// Determines if NeedleStartWidthRatio should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleStartWidthRatio()
		{
			// NaN means unset; compared with Equals because NaN != NaN.
			return !this.NeedleStartWidthRatio.Equals(double.NaN);
		}

		/// <summary>
		/// Resets NeedleStartWidthRatio to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleStartWidthRatio()
		{
			this.NeedleStartWidthRatio = double.NaN;
		}

		#endregion // NeedleStartWidthRatio

		#region NeedleStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of the needle's outline.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_NeedleStrokeThickness")]
		[LocalizedCategory("LC_Appearance")]
		public double NeedleStrokeThickness
		{
			get { return this._implementation.NeedleStrokeThickness; }
			set { this._implementation.NeedleStrokeThickness = value; }
		}

		/// <summary>
		/// Determines if NeedleStrokeThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeNeedleStrokeThickness()
		{
			// 1.0 here and 1 in the reset are the same default.
			return this.NeedleStrokeThickness != 1.0;
		}

		/// <summary>
		/// Resets NeedleStrokeThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNeedleStrokeThickness()
		{
			this.NeedleStrokeThickness = 1;
		}

		#endregion // NeedleStrokeThickness

		#region RadiusMultiplier

		/// <summary>
		/// Gets or sets a value that is used to modify how big the radial gauge renders within its space.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_RadiusMultiplier")]
		[LocalizedCategory("LC_Appearance")]
		public double RadiusMultiplier
		{
			get { return this._implementation.RadiusMultiplier; }
			set { this._implementation.RadiusMultiplier = value; }
		}

		/// <summary>
		/// Determines if RadiusMultiplier should be serialized.
		/// </summary>
		protected bool ShouldSerializeRadiusMultiplier()
		{
			// 1 draws the gauge at its normal size within the control.
			return this.RadiusMultiplier != 1;
		}

		/// <summary>
		/// Resets RadiusMultiplier to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusMultiplier()
		{
			this.RadiusMultiplier = 1;
		}

		#endregion // RadiusMultiplier

		#region ScaleBrush

		/// <summary>
		/// Gets or sets the brush to use to fill the scale.  The scale is only visible when ScaleOversweep is non-zero.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush ScaleBrush
		{
			get { return this._scaleBrush; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._scaleBrush != value)
				{
					this._scaleBrush = value;
					this._implementation.ScaleBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if ScaleBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleBrush()
		{
			return this.ScaleBrush != null;
		}

		/// <summary>
		/// Resets ScaleBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleBrush()
		{
			this.ScaleBrush = null;
		}

		#endregion // ScaleBrush

		#region ScaleEndAngle

		/// <summary>
		/// Gets or sets the angle the scale ends at in the scale's coordinate system's local space in degrees.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleEndAngle")]
		[LocalizedCategory("LC_Behavior")]
		public double ScaleEndAngle
		{
			get { return this._implementation.ScaleEndAngle; }
			set { this._implementation.ScaleEndAngle = value; }
		}

		/// <summary>
		/// Determines if ScaleEndAngle should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleEndAngle()
		{
			// Default end at 45 with a start at 135 gives a 270 degree clockwise sweep.
			return this.ScaleEndAngle != 45;
		}

		/// <summary>
		/// Resets ScaleEndAngle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleEndAngle()
		{
			this.ScaleEndAngle = 45;
		}

		#endregion // ScaleEndAngle

		#region ScaleEndExtent

		/// <summary>
		/// Gets or sets how far outside the scale the end of major tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be greater than <see cref="ScaleStartExtent"/> in order for the major ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleEndExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double ScaleEndExtent
		{
			get { return this._implementation.ScaleEndExtent; }
			set { this._implementation.ScaleEndExtent = value; }
		}

		/// <summary>
		/// Determines if ScaleEndExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleEndExtent()
		{
			// Default 0.57, matching TickEndExtent.
			return this.ScaleEndExtent != 0.57;
		}

		/// <summary>
		/// Resets ScaleEndExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleEndExtent()
		{
			this.ScaleEndExtent = 0.57;
		}

		#endregion // ScaleEndExtent

		#region ScaleOversweep

		/// <summary>
		/// Gets or sets how far beyond the <see cref="ScaleStartAngle"/> and <see cref="ScaleEndAngle"/> the scale is drawn, and therefore how much overlap beyond <see cref="MinimumValue"/> and <see cref="MaximumValue"/> over <see cref="Value"/> may be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleOversweep")]
		[LocalizedCategory("LC_Behavior")]
		public double ScaleOversweep
		{
			get { return this._implementation.ScaleOversweep; }
			set { this._implementation.ScaleOversweep = value; }
		}

		/// <summary>
		/// Determines if ScaleOversweep should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleOversweep()
		{
			// Default 2.8, slightly less than the 3.0 backing oversweep so the backing extends
			// past the scale.
			return this.ScaleOversweep != 2.8;
		}

		/// <summary>
		/// Resets ScaleOversweep to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleOversweep()
		{
			this.ScaleOversweep = 2.8;
		}

		#endregion // ScaleOversweep

		#region ScaleOversweepShape

		/// <summary>
		/// Gets or sets how the scale oversweep is drawn.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleOversweepShape")]
		[LocalizedCategory("LC_Appearance")]
		public RadialGaugeScaleOversweepShape ScaleOversweepShape
		{
			get
			{
				// Cast by number between matching enums; member order must stay aligned.
				return (RadialGaugeScaleOversweepShape)this._implementation.ScaleOversweepShape;
			}
			set
			{
				this._implementation.ScaleOversweepShape = (Infragistics.Controls.Gauges.RadialGaugeScaleOversweepShape)value;
			}
		}

		/// <summary>
		/// Determines if ScaleOversweepShape should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleOversweepShape()
		{
			return this.ScaleOversweepShape != RadialGaugeScaleOversweepShape.Auto;
		}

		/// <summary>
		/// Resets ScaleOversweepShape to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleOversweepShape()
		{
			this.ScaleOversweepShape = RadialGaugeScaleOversweepShape.Auto;
		}

		#endregion // ScaleOversweepShape

		#region ScaleStartAngle

		/// <summary>
		/// Gets or sets the angle the scale starts at in the scale's coordinate system's local space in degrees.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleStartAngle")]
		[LocalizedCategory("LC_Behavior")]
		public double ScaleStartAngle
		{
			get { return this._implementation.ScaleStartAngle; }
			set { this._implementation.ScaleStartAngle = value; }
		}

		/// <summary>
		/// Determines if ScaleStartAngle should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleStartAngle()
		{
			// Default start at 135; with the end at 45 clockwise the scale spans 270 degrees.
			return this.ScaleStartAngle != 135;
		}

		/// <summary>
		/// Resets ScaleStartAngle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleStartAngle()
		{
			this.ScaleStartAngle = 135;
		}

		#endregion // ScaleStartAngle

		#region ScaleStartExtent

		/// <summary>
		/// Gets or sets how far inside the scale the beginning of major tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be less than <see cref="ScaleEndExtent"/> in order for the major ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleStartExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double ScaleStartExtent
		{
			get { return this._implementation.ScaleStartExtent; }
			set { this._implementation.ScaleStartExtent = value; }
		}

		/// <summary>
		/// Determines if ScaleStartExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleStartExtent()
		{
			// Default 0.5, matching TickStartExtent.
			return this.ScaleStartExtent != 0.5;
		}

		/// <summary>
		/// Resets ScaleStartExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleStartExtent()
		{
			this.ScaleStartExtent = 0.5;
		}

		#endregion // ScaleStartExtent

		#region ScaleSweepDirection

		/// <summary>
		/// Gets or sets the direction the scale progresses from its start angle to its end angle.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_ScaleSweepDirection")]
		[LocalizedCategory("LC_Behavior")]
		public SweepDirection ScaleSweepDirection
		{
			get { return this._implementation.ScaleSweepDirection; }
			set { this._implementation.ScaleSweepDirection = value; }
		}

		/// <summary>
		/// Determines if ScaleSweepDirection should be serialized.
		/// </summary>
		protected bool ShouldSerializeScaleSweepDirection()
		{
			// Clockwise is the default that pairs with the 135 to 45 default angles.
			return this.ScaleSweepDirection != SweepDirection.Clockwise;
		}

		/// <summary>
		/// Resets ScaleSweepDirection to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleSweepDirection()
		{
			this.ScaleSweepDirection = SweepDirection.Clockwise;
		}

		#endregion // ScaleSweepDirection

		#region TickBrush

		/// <summary>
		/// Gets or sets the color of major tick marks.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_TickBrush")]
		[LocalizedCategory("LC_Appearance")]
		public Brush TickBrush
		{
			get { return this._tickBrush; }
			// Same store-and-convert pattern as BackingBrush.
			set
			{
				if (this._tickBrush != value)
				{
					this._tickBrush = value;
					this._implementation.TickBrush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Determines if TickBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeTickBrush()
		{
			return this.TickBrush != null;
		}

		/// <summary>
		/// Resets TickBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickBrush()
		{
			this.TickBrush = null;
		}

		#endregion // TickBrush

		#region TickEndExtent

		/// <summary>
		/// Gets or sets how far outside the scale the end of tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be greater than <see cref="TickStartExtent"/> in order for the ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_TickEndExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double TickEndExtent
		{
			get { return this._implementation.TickEndExtent; }
			set { this._implementation.TickEndExtent = value; }
		}

		/// <summary>
		/// Determines if TickEndExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeTickEndExtent()
		{
			// Default 0.57, so default major ticks span 0.5 to 0.57 of the radius.
			return this.TickEndExtent != 0.57;
		}

		/// <summary>
		/// Resets TickEndExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickEndExtent()
		{
			this.TickEndExtent = 0.57;
		}

		#endregion // TickEndExtent

		#region TickStartExtent

		/// <summary>
		/// Gets or sets how far outside the scale the start of tick marks extend.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is expressed as a ratio of the radial gauge's radius, and should be less than <see cref="TickEndExtent"/> in order for the ticks to show up.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_P_TickStartExtent")]
		[LocalizedCategory("LC_Behavior")]
		public double TickStartExtent
		{
			get { return this._implementation.TickStartExtent; }
			set { this._implementation.TickStartExtent = value; }
		}

		/// <summary>
		/// Determines if TickStartExtent should be serialized.
		/// </summary>
		protected bool ShouldSerializeTickStartExtent()
		{
			// Default 0.5, the inner end of the default major ticks.
			return this.TickStartExtent != 0.5;
		}

		/// <summary>
		/// Resets TickStartExtent to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickStartExtent()
		{
			this.TickStartExtent = 0.5;
		}

		#endregion // TickStartExtent

		#region TickStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of tick marks.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_TickStrokeThickness")]
		[LocalizedCategory("LC_Appearance")]
		public double TickStrokeThickness
		{
			get { return this._implementation.TickStrokeThickness; }
			set { this._implementation.TickStrokeThickness = value; }
		}

		/// <summary>
		/// Determines if TickStrokeThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeTickStrokeThickness()
		{
			// 3.0 here and 3 in the reset are the same default.
			return this.TickStrokeThickness != 3.0;
		}

		/// <summary>
		/// Resets TickStrokeThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickStrokeThickness()
		{
			this.TickStrokeThickness = 3;
		}

		#endregion // TickStrokeThickness

		#region TransitionDuration

		/// <summary>
		/// Gets or sets the amount of time (in milliseconds) to animate value changes over.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_TransitionDuration")]
		[LocalizedCategory("LC_Behavior")]
		public int TransitionDuration
		{
			get { return this._implementation.TransitionDuration; }
			set { this._implementation.TransitionDuration = value; }
		}

		/// <summary>
		/// Determines if TransitionDuration should be serialized.
		/// </summary>
		protected bool ShouldSerializeTransitionDuration()
		{
			// Zero by default, so value changes jump without animating regardless of the easing
			// type.
			return this.TransitionDuration != 0;
		}

		/// <summary>
		/// Resets TransitionDuration to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransitionDuration()
		{
			this.TransitionDuration = 0;
		}

		#endregion // TransitionDuration

		#region TransitionProgress

		/// <summary>
		/// Returns the percentage progress of the transition between <see cref="PreviousValue"/> and <see cref="Value"/>.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>This value is really only useful for the notifications because by the time you get the value the <see cref="Value"/> has changed again possibly.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double TransitionProgress
		{
			get { return this._implementation.TransitionProgress; }
		}

		#endregion // TransitionProgress

		#region Value

		/// <summary>
		/// Gets or sets the value displayed by the radial gauge's needle.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		public double Value
		{
			get { return this._implementation.Value; }
			set { this._implementation.Value = value; }
		}

		/// <summary>
		/// Determines if Value should be serialized.
		/// </summary>
		protected bool ShouldSerializeValue()
		{
			// Zero by default, the same as MinimumValue's default.
			return this.Value != 0.0;
		}

		/// <summary>
		/// Resets Value to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.Value = 0.0;
		}

		#endregion // Value
		#endregion // Properties

		#region Methods
		#region Public Methods

		/// <summary>
		/// Forces the control to update its content based on changes that were made to its container.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The widget is refreshing its content based on service changes.
		/// </para>
		/// </remarks>
		public void ContainerResized()
		{
			this._implementation.ContainerResized();
		}

		/// <summary>
		/// Releases all resources consumed by the widget.
		/// </summary>
		public void Destroy()
		{
			this._implementation.Destroy();
		}

		/// <summary>
		/// Returns visual data for rendering the gauge for print or export.
		/// </summary>
		/// <returns>A <see cref="GaugeVisualData"/> object.</returns>
		public GaugeVisualData ExportVisualData()
		{
			return this._implementation.ExportVisualData();
		}

		/// <summary>
		/// Synchronously recalculates and redraws the content that is invalid inside the control.
		/// </summary>
		public void Flush()
		{
			this._implementation.Flush();
		}

		/// <summary>
		/// Returns the point in object space (relative to the entire gauge) corresponding to a particular point on the scale.
		/// </summary>
		/// <param name="value">A value between the <see cref="MinimumValue"/> and <see cref="MaximumValue"/>.</param>
		/// <param name="extent">A value between -1 and 1, where 0 indicates a point at the center of scale's arc, 1 indicates a point at the outer limit of the scale, and -1 indicates a point at the inner limit of the scale.</param>
		/// <returns>A <see cref="Point"/> representing a position in the object space of the entire gauge that corresponds to the point on the scale as defined by the <paramref name="value"/> and <paramref name="extent"/> parameters.</returns>
		public System.Drawing.Point GetPointForValue(double value, double extent)
		{
			// Converts between the gauge's point type and System.Drawing.Point in both directions.
			return DVAPIConverters.ConvertPoint(this._implementation.GetPointForValue(value, extent));
		}

		/// <summary>
		/// Returns the closest value to a provided point.
		/// </summary>
		/// <param name="point">A <see cref="Point"/> representing a position in the gauge's coordinate space.</param>
		/// <returns>The closest value to the provided point on the pointer.</returns>
		public double GetValueForPoint(System.Drawing.Point point)
		{
			return this._implementation.GetValueForPoint(DVAPIConverters.ConvertPoint(point));
		}

		/// <summary>
		/// Determines whether the specified point contains the needle for mouse interaction like hover, select, and drag.
		/// </summary>
		/// <param name="point">A point in the coordinate space of the gauge.</param>
		/// <returns>True when the needle and its hit area contains the provided point; otherwise, it returns false.</returns>
		public bool NeedleContainsPoint(System.Drawing.Point point)
		{
			return this._implementation.NeedleContainsPoint(DVAPIConverters.ConvertPoint(point));
		}

		/// <summary>
		/// Determines whether the specified point logically contains the requested thickness of the needle for mouse interaction like hover, select, and drag.
		/// </summary>
		/// <param name="point">A point in the coordinate space of the gauge.</param>
		/// <param name="isFinger">A value indicating whether to use the <see cref="NeedleStrokeThickness"/> or the <see cref="FingerModeNeedleStrokeThickness"/>.., true, false.</param>
		/// <returns>True when the needle and its hit area contains the provided point; otherwise, it returns false.</returns>
		public bool NeedleContainsPoint(System.Drawing.Point point, bool isFinger)
		{
			return this._implementation.NeedleContainsPoint(DVAPIConverters.ConvertPoint(point), isFinger);
		}

		#endregion // Public Methods
		#region Private Methods

		private void OnCreateImplementation()
		{
			// Set before the proxy is created so rendering starts on white.
			this.BackColor = Color.White;

			// The proxy must exist and be sized before ProvideContainer, since the gauge renders
			// into it.
			this.Proxy = new GDIComponentProxy(this);
			this.Proxy.OnResize(this.Width, this.Height);
			_implementation.ProvideContainer(Proxy);

			// The gauge starts with the same font string the Font* properties treat as default, so
			// a fresh control serializes no font settings.
			this.Implementation.Font = DEFAULT_FONT;

			// Created here, in the constructor path, before any lazy brush getter can add to it.
			this.brushesToSync = new List<BrushCollection>();
		}

		#endregion // Private Methods
		#region Public Methods

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset()
		{
			// Each Reset goes through the public setter, so the gauge gets every default value
			// even when it already held it.
			this.ResetBackingBrush();
			this.ResetBackingCornerRadius();
			this.ResetBackingInnerExtent();
			this.ResetBackingOuterExtent();
			this.ResetBackingOutline();
			this.ResetBackingOversweep();
			this.ResetBackingShape();
			this.ResetBackingStrokeThickness();
			this.ResetCenterX();
			this.ResetCenterY();
			this.ResetDuplicateLabelOmissionStrategy();
			this.ResetFontBrush();
			this.ResetFontFamily();
			this.ResetFontSize();
			this.ResetFontStyle();
			this.ResetInterval();
			this.ResetIsNeedleDraggingConstrained();
			this.ResetIsNeedleDraggingEnabled();
			this.ResetLabelExtent();
			this.ResetLabelFormat();
			this.ResetLabelFormatSpecifiers();
			this.ResetLabelInterval();
			this.ResetMaximumValue();
			this.ResetMinimumValue();
			this.ResetMinorTickBrush();
			this.ResetMinorTickCount();
			this.ResetMinorTickEndExtent();
			this.ResetMinorTickStartExtent();
			this.ResetMinorTickStrokeThickness();
			this.ResetNeedleBaseFeatureExtent();
			this.ResetNeedleBaseFeatureWidthRatio();
			this.ResetNeedleBrush();
			this.ResetNeedleEndExtent();
			this.ResetNeedleEndWidthRatio();
			this.ResetNeedleOutline();
			this.ResetNeedlePivotBrush();
			this.ResetNeedlePivotInnerWidthRatio();
			this.ResetNeedlePivotOutline();
			this.ResetNeedlePivotShape();
			this.ResetNeedlePivotStrokeThickness();
			this.ResetNeedlePivotWidthRatio();
			this.ResetNeedlePointFeatureExtent();
			this.ResetNeedlePointFeatureWidthRatio();
			this.ResetNeedleShape();
			this.ResetNeedleStartExtent();
			this.ResetNeedleStartWidthRatio();
			this.ResetNeedleStrokeThickness();
			this.ResetRadiusMultiplier();
			this.ResetScaleBrush();
			this.ResetScaleEndAngle();
			this.ResetScaleEndExtent();
			this.ResetScaleOversweep();
			this.ResetScaleOversweepShape();
			this.ResetScaleStartAngle();
			this.ResetScaleStartExtent();
			this.ResetScaleSweepDirection();
			this.ResetTickBrush();
			this.ResetTickEndExtent();
			this.ResetTickStartExtent();
			this.ResetTickStrokeThickness();
			this.ResetTransitionDuration();
			this.ResetValue();

			// also reset internal only properties
			this.ResetInternal();
		}

		private void ResetInternal()
		{
			this.ResetRanges();
			this.ResetRangeBrushes();
			this.ResetRangeOutlines();
			// The type is reset before the function; with the type at None, clearing the function
			// does not touch the gauge's easing again.
			this.ResetTransitionEasingFunctionType();
			this.ResetCustomEasingFunction();
		}

		/// <summary>
		/// Returns the angle in degrees that a particular value results in an angle for the gauge angle properties like <see cref="NeedleEndExtent"/>.
		/// </summary>
		/// <param name="value">A value between the <see cref="MinimumValue"/> and <see cref="MaximumValue"/>.</param>
		/// <returns>Angle in degrees. A value of 0 indicates east. Values increase counter-clockwise.</returns>
		public double ScaleValue(double value)
		{
			return this._implementation.ScaleValue(value);
		}

		/// <summary>
		/// Causes the control to refetch style props from the style service and update visual properties on the control.
		/// </summary>
		public void StyleUpdated()
		{
			this._implementation.StyleUpdated();
		}

		/// <summary>
		/// Returns the value in domain units that a particular point on the gauge results in.
		/// </summary>
		/// <param name="angle">The angle in degrees. A value of 0 indicates east. Values increase counter-clockwise.</param>
		/// <returns>A value between the <see cref="MinimumValue"/> and <see cref="MaximumValue"/>.</returns>
		public double UnscaleValue(double angle)
		{
			return this._implementation.UnscaleValue(angle);
		}

		#endregion // Public Methods
		#region Internal Object Methods

		private void OnAlignLabel(object sender, Infragistics.Controls.Gauges.AlignRadialGaugeLabelEventArgs args)
		{
			// The gauge's arguments are mapped to this assembly's type through the ExternalObject
			// link before user handlers see them.
			this.OnAlignLabel((Infragistics.Win.DataVisualization.AlignRadialGaugeLabelEventArgs)WidgetUtilities.ToExternalObject(args));
		}

		/// <summary>
		/// Occurs when a label is about to be positioned.
		/// </summary>
		/// <param name="e"><see cref="AlignRadialGaugeLabelEventArgs"/></param>
		/// <remarks>
		/// <para class="body">Handle this event to programmatically override the value of the <see cref="AlignRadialGaugeLabelEventArgs.CenteredExtent"/> for any tick's label.</para>
		/// </remarks>
		protected virtual void OnAlignLabel(AlignRadialGaugeLabelEventArgs e)
		{
			// Copied to a local so a handler removed from another thread mid-call cannot null the
			// field between the check and the call.
			AlignRadialGaugeLabelHandler eh = this._alignLabel;

			if (eh != null)
			{ 
				eh(this, e);
			}
		}

		private void OnFormatLabel(object sender, Infragistics.Controls.Gauges.FormatRadialGaugeLabelEventArgs args)
		{
			// Maps the gauge's arguments to the public type, as in OnAlignLabel.
			this.OnFormatLabel((Infragistics.Win.DataVisualization.FormatRadialGaugeLabelEventArgs)WidgetUtilities.ToExternalObject(args));
		}

		/// <summary>
		/// Occurs when a label needs to be formatted.
		/// </summary>
		/// <param name="e"><see cref="FormatRadialGaugeLabelEventArgs"/></param>
		/// <remarks>
		/// <para class="body">Handle this event to provide custom text for the tick labels on the gauge.</para>
		/// </remarks>
		protected virtual void OnFormatLabel(FormatRadialGaugeLabelEventArgs e)
		{
			// Copied to a local for the same reason as in OnAlignLabel.
			FormatRadialGaugeLabelHandler eh = this._formatLabel;

			if (eh != null)
			{ 
				eh(this, e);
			}
		}

		#endregion // Internal Object Methods
		#endregion // Methods

		#region Events (Public)

		/// <summary>
		/// Occurs when a label is about to be positioned.
		/// </summary>
		/// <remarks>
		/// <para class="body">Handle this event to programmatically override the value of the <see cref="AlignRadialGaugeLabelEventArgs.CenteredExtent"/> for any tick's label.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_E_AlignLabel")]
		public event AlignRadialGaugeLabelHandler AlignLabel
		{
			add 
			{
				// The gauge event is hooked only on the first subscriber, so OnAlignLabel runs
				// once per label however many handlers are added.
				AlignRadialGaugeLabelHandler previous = this._alignLabel;
				this._alignLabel += value;

				// Adding null leaves the chain null, so no gauge hook is made.
				if (this._alignLabel != null && previous == null)
                    this._implementation.AlignLabel += new Infragistics.Controls.Gauges.AlignRadialGaugeLabelHandler(this.OnAlignLabel);
			}
			remove 
			{
				// The gauge hook is removed only when the last subscriber goes; a fresh delegate
				// works for removal because delegate equality compares target and method.
				AlignRadialGaugeLabelHandler previous = this._alignLabel;
				this._alignLabel -= value;

				if (this._alignLabel == null && previous != null)
					this._implementation.AlignLabel -= new Infragistics.Controls.Gauges.AlignRadialGaugeLabelHandler(this.OnAlignLabel);
			}
		}

		/// <summary>
		/// Occurs when a label needs to be formatted.
		/// </summary>
		/// <remarks>
		/// <para class="body">Handle this event to provide custom text for the tick labels on the gauge.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraRadialGauge_E_FormatLabel")]
		public event FormatRadialGaugeLabelHandler FormatLabel
		{
			add 
			{
				// The gauge event is hooked only on the first subscriber, as for AlignLabel.
				FormatRadialGaugeLabelHandler previous = this._formatLabel;
				this._formatLabel += value;

				if (this._formatLabel != null && previous == null)
                    this._implementation.FormatLabel += new Infragistics.Controls.Gauges.FormatRadialGaugeLabelHandler(this.OnFormatLabel);
			}
			remove 
			{
				// Unhooked only when the last subscriber is removed, as for AlignLabel.
				FormatRadialGaugeLabelHandler previous = this._formatLabel;
				this._formatLabel -= value;

				if (this._formatLabel == null && previous != null)
					this._implementation.FormatLabel -= new Infragistics.Controls.Gauges.FormatRadialGaugeLabelHandler(this.OnFormatLabel);
			}
		}

		#endregion // Events (Public)

		#region Design Support

		#region About

		/// <summary>
		/// Always null; it exists only so the designer shows an About entry whose editor opens the
		/// dialog.
		/// </summary>
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[LocalizedDescription("LD_UltraRadialGauge_P_About")]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		public object About { get { return null; } }

		#endregion // About

		#endregion // Design Support

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Null when the license file was missing at construction.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // IUltraLicensedComponent Members

		#region IWidgetExternalObject Members

		/// <summary>
		/// Returns the gauge itself so shared code can reach it through this control.
		/// </summary>
		object IWidgetExternalObject.InternalObject
		{
			get { return this.Implementation; }
		}

		#endregion // IWidgetExternalObject Members
	}
}

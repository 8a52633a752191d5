using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Controls.Gauges;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;

using DataItem = System.Object;
using Infragistics.Portable.Gauges.VisualData;
using System.Drawing.Design;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// UltraLinearGauge
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The <c>UltraLinearGauge</c> contains a single linear scale that represents a range of values.
    /// A linear scale can be oriented either horizontally or vertically in the gauge.
    /// </para>
    /// </remarks>
    /// <seealso cref="Orientation"/>
    [UltraLicense("UltraLinearGauge")]
    [DefaultProperty("Ranges")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer("Infragistics.Win.DataVisualization.Design.DVBaseControlDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [ToolboxBitmap(typeof(UltraLinearGauge), "ToolboxBitmaps.CLR4.UltraLinearGauge.png")]
    [ToolboxItem(true)]
    public class UltraLinearGauge : DVBaseControl, IWidgetExternalObject, IUltraLicensedComponent, ISupportInitialize
    {
        #region Member Variables

        internal readonly XamLinearGauge _implementation;
        private UltraLicense license;

        // Defaults for painted scale properties
        internal static System.Drawing.Size DEFAULT_GAUGE_SIZE = new System.Drawing.Size(400, 100);

        // Brush objects
        private Brush _backingBrush;
        private Brush _backingOutline;
        private Brush _fontBrush;
        private Brush _minorTickBrush;
        private Brush _needleBrush;
        private Brush _needleOutline;
        private Brush _scaleBrush;
        private Brush _scaleOutline;
        private Brush _tickBrush;

        // Event handlers
        private AlignLinearGraphLabelHandler _alignLabel;
        private FormatLinearGraphLabelHandler _formatLabel;

        // State and properties
        private const double DEFAULT_FONT_SIZE = 11d;
        private const string DEFAULT_FONT_FAMILY = "Verdana";
        private const FontStyle DEFAULT_FONT_STYLE = FontStyle.Regular;
        /// <summary>
        /// This is the initial font string given to the implementation. Its family and size must
        /// agree with DEFAULT_FONT_FAMILY and DEFAULT_FONT_SIZE, so that the Reset and
        /// ShouldSerialize methods for font treat it as the default.
        /// </summary>
        private const string DEFAULT_FONT = "FontFamily;" + DEFAULT_FONT_FAMILY + ";FontSize;11";

        private bool isInitializing = false;
        private LinearGraphRangeCollection ranges;
        private BrushCollection rangeBrushes;
        private BrushCollection rangeOutlines;
        private BrushCollection defaultRangeBrushes;
        private BrushCollection defaultRangeOutlines;

        private List<BrushCollection> brushesToSync;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes an instance of <see cref="UltraLinearGauge"/>.
        /// </summary>
        public UltraLinearGauge()
            : this(new XamLinearGauge())
        {
            
        }

        internal UltraLinearGauge(XamLinearGauge impl)
        {
            // When the license file is missing, the exception is swallowed and construction
            // continues with license left null. The License property then returns null.
            try
            {
                license = LicenseManager.Validate(typeof(UltraLinearGauge), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            _implementation = impl;
            // The implementation is linked back to this control before OnCreateImplementation
            // runs, so it can map its objects back to this wrapper.
            _implementation.ExternalObject = this;
            OnCreateImplementation();
        }

        #endregion Constructor

        #region Properties

        #region Public

        /// <summary>
        /// Provides read-only access to the highest value from a valid range. This property may not equal the Maximum value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ActualMaximumValue { get { return this.Implementation.ActualMaximumValue; } }

        /// <summary>
        /// Provides read-only access to the lowest value from a valid range. This property may not equal the Minimum value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ActualMinimumValue { get { return this.Implementation.ActualMinimumValue; } }

        /// <summary>
        /// Indicates whether a Transition is currently being animated on the UltraLinearGauge.
        /// </summary>
        /// <value>
        /// If <c>true</c>, then a transition animation is currently in progress. Otherwise <c>false</c> and the transition animation has completed or no transition has been enabled.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Animating { get { return this.Implementation.Animating; } }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> to fill the backing.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_BackingBrush")]
        public Brush BackingBrush
        {
            get { return _backingBrush; }
            set
            {
                // The comparison is by reference. Assigning the same Brush instance again skips
                // converting it with ToBrush and pushing it to the implementation.
                if (_backingBrush != value)
                {
                    _backingBrush = value;
                    // The local field keeps the caller's Brush for the getter, while the
                    // implementation receives the converted form. Setting null clears both.
                    this.Implementation.BackingBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the BackingBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the BackingBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeBackingBrush()
        {
            return this.BackingBrush != null;
        }

        /// <summary>
        /// Resets the value of the BackingBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackingBrush()
        {
            this.BackingBrush = null;
        }

        /// <summary>
        /// Gets/sets the size of the inner extent of the backing. 
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_BackingInnerExtent")]
        public double BackingInnerExtent
        {
            get { return this.Implementation.BackingInnerExtent; }
            set { this.Implementation.BackingInnerExtent = value; }
        }

        /// <summary>
        /// Determines whether the BackingInnerExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the BackingInnerExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeBackingInnerExtent()
        {
            return !this.BackingInnerExtent.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the BackingInnerExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackingInnerExtent()
        {
            this.BackingInnerExtent = 0d;
        }

        /// <summary>
        /// Gets/sets the size of the outer extent of the gauge's backing.
        /// Default: <c>1</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_BackingOuterExtent")]
        public double BackingOuterExtent
        {
            get { return this.Implementation.BackingOuterExtent; }
            set { this.Implementation.BackingOuterExtent = value; }
        }

        /// <summary>
        /// Determines whether the BackingOuterExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the BackingOuterExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeBackingOuterExtent()
        {
            return !this.BackingOuterExtent.Equals(1.0);
        }

        /// <summary>
        /// Resets the value of the BackingOuterExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackingOuterExtent()
        {
            this.BackingOuterExtent = 1.0;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> to fill the outline of the backing.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_BackingOutline")]
        public Brush BackingOutline
        {
            get { return _backingOutline; }
            set
            {
                if (_backingOutline != value)
                {
                    _backingOutline = value;
                    this.Implementation.BackingOutline = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the BackingOutline property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the BackingOutline property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeBackingOutline()
        {
            return this.BackingOutline != null;
        }

        /// <summary>
        /// Resets the value of the BackingOutline property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackingOutline()
        {
            this.BackingOutline = null;
        }

        /// <summary>
        /// Gets/sets the size of the backing's outline stroke.
        /// Default: <c>2</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_BackingStrokeThickness")]
        public double BackingStrokeThickness
        {
            get { return this.Implementation.BackingStrokeThickness; }
            set { this.Implementation.BackingStrokeThickness = value; }
        }

        /// <summary>
        /// Determines whether the BackingStrokeThickness property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the BackingStrokeThickness property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeBackingStrokeThickness()
        {
            return !this.BackingStrokeThickness.Equals(2.0);
        }

        /// <summary>
        /// Resets the value of the BackingStrokeThickness property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackingStrokeThickness()
        {
            this.BackingStrokeThickness = 2.0;
        }

        /// <summary>
        /// Gets/sets the brush to fill the font displayed on the gauge.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_FontBrush")]
        public Brush FontBrush
        {
            get { return _fontBrush; }
            set
            {
                if (_fontBrush != value)
                {
                    _fontBrush = value;
                    this.Implementation.FontBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the FontBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the FontBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeFontBrush()
        {
            return this.FontBrush != null;
        }

        /// <summary>
        /// Resets the value of the FontBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFontBrush()
        {
            this.FontBrush = null;
        }

        /// <summary>
        /// Gets/sets the <see cref="FontFamily"/> name to use in scale labels.
        /// Default: Verdana
        /// </summary>
        [Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
        [LocalizedDescription("LD_UltraLinearGauge_P_FontFamily")]
        public string FontFamily
        {
            get
            {
                // The family is read from the implementation's font string and falls back to
                // Verdana when none is present.
                return APIConverters.GetFontFamily(this.Implementation.Font, DEFAULT_FONT_FAMILY);
            }
            set
            {
                // The whole font is rebuilt. The default size and style are supplied for any part
                // the current font does not specify.
                this.Implementation.Font = APIConverters.SetFontFamily(this.Implementation.Font, value, DEFAULT_FONT_SIZE, DEFAULT_FONT_STYLE);
            }
        }

        /// <summary>
        /// Determines whether the FontFamily property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the FontFamily property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeFontFamily()
        {
            return this.FontFamily != DEFAULT_FONT_FAMILY;
        }

        /// <summary>
        /// Resets the value of the FontFamily property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFontFamily()
        {
            this.FontFamily = DEFAULT_FONT_FAMILY;
        }

        /// <summary>
        /// Gets/sets the font size for the scale labels in pixels.
        /// Default: 11
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_FontSize")]
        public double FontSize
        {
            get
            {
                return APIConverters.GetFontSize(this.Implementation.Font, DEFAULT_FONT_SIZE);
            }
            set
            {
                // Setting the size rebuilds the font, using the default family and style where the
                // current font lacks them.
                this.Implementation.Font = APIConverters.SetFontSize(this.Implementation.Font, value, DEFAULT_FONT_FAMILY, DEFAULT_FONT_STYLE);
            }
        }

        /// <summary>
        /// Determines whether the FontSize property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the FontSize property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeFontSize()
        {
            // This is an exact double comparison against 11. For example, 11.0 is not serialized
            // but 11.0001 is.
            return this.FontSize != DEFAULT_FONT_SIZE;
        }

        /// <summary>
        /// Resets the value of the FontSize property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFontSize()
        {
            this.FontSize = DEFAULT_FONT_SIZE;
        }

        /// <summary>
        /// Gets/sets the <see cref="FontStyle"/> name to use in scale labels.
        /// Default: Regular
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_FontStyle")]
        public FontStyle FontStyle
        {
            get
            {
                return APIConverters.GetFontStyle(this.Implementation.Font, DEFAULT_FONT_STYLE);
            }
            set
            {
                // Setting the style rebuilds the font, using the default family and size where the
                // current font lacks them.
                this.Implementation.Font = APIConverters.SetFontStyle(this.Implementation.Font, value, DEFAULT_FONT_FAMILY, DEFAULT_FONT_SIZE);
            }
        }

        /// <summary>
        /// Determines whether the FontStyle property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the FontStyle property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeFontStyle()
        {
            return this.FontStyle != DEFAULT_FONT_STYLE;
        }

        /// <summary>
        /// Resets the value of the FontStyle property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFontStyle()
        {
            this.FontStyle = DEFAULT_FONT_STYLE;
        }

        internal XamLinearGauge Implementation { get { return _implementation; } }

        /// <summary>
        /// Gets/sets the interval over which to draw scale values. This value must be a positive integer.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is valid for both continuous and banded ranges.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_UltraLinearGauge_P_Interval")]
        public double Interval
        {
            get { return this.Implementation.Interval; }
            set { this.Implementation.Interval = value; }
        }

        /// <summary>
        /// Determines whether the Interval property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the Interval property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeInterval()
        {
            // Double.Equals treats NaN as equal to NaN, whereas != against NaN would always be
            // true. Using Equals means the NaN default is not serialized.
            return !this.Interval.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the Interval property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetInterval()
        {
            this.Interval = Double.NaN;
        }

        /// <summary>
        /// Gets/sets whether user can move the needle by mouse.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_IsNeedleDraggingEnabled")]
        public bool IsNeedleDraggingEnabled
        {
            get { return this.Implementation.IsNeedleDraggingEnabled; }
            set { this.Implementation.IsNeedleDraggingEnabled = value; }
        }

        /// <summary>
        /// Determines whether the IsNeedleDraggingEnabled property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the IsNeedleDraggingEnabled property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeIsNeedleDraggingEnabled()
        {
            return this.IsNeedleDraggingEnabled;
        }

        /// <summary>
        /// Resets the value of the IsNeedleDraggingEnabled property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsNeedleDraggingEnabled()
        {
            this.IsNeedleDraggingEnabled = false;
        }

        /// <summary>
        /// Gets/sets whether the scale is inverted.
        /// Default: <c>false</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_IsScaleInverted")]
        public bool IsScaleInverted
        {
            get { return this.Implementation.IsScaleInverted; }
            set { this.Implementation.IsScaleInverted = value; }
        }

        /// <summary>
        /// Determines whether the IsScaleInverted property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the IsScaleInverted property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeIsScaleInverted()
        {
            return this.IsScaleInverted;
        }

        /// <summary>
        /// Resets the value of the IsScaleInverted property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsScaleInverted()
        {
            this.IsScaleInverted = false;
        }

        object IWidgetExternalObject.InternalObject { get { return this.Implementation; } }

        /// <summary>
        /// Gets/sets the distance outside the gauge where tick labels are drawn.
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelExtent")]
        public double LabelExtent
        {
            get { return this.Implementation.LabelExtent; }
            set { this.Implementation.LabelExtent = value; }
        }

        /// <summary>
        /// Determines whether the LabelExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelExtent()
        {
            return !this.LabelExtent.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the LabelExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelExtent()
        {
            this.LabelExtent = 0d;
        }

        /// <summary>
        /// Gets/sets the format string for tick labels. 
        /// Default: <c>null</c>
        /// </summary>
        /// <remarks>
        /// If set to a format string, Format labels will use this value instead of LabelFormatSpecifiers.
        /// </remarks>
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelFormat")]
        public string LabelFormat
        {
            get { return this.Implementation.LabelFormat; }
            set { this.Implementation.LabelFormat = value; }
        }

        /// <summary>
        /// Determines whether the LabelFormat property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelFormat property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelFormat()
        {
            return this.LabelFormat != null;
        }

        /// <summary>
        /// Resets the value of the LabelFormat property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelFormat()
        {
            this.LabelFormat = null;
        }

        /// <summary>
        /// Gets/sets the array of <see cref="FormatSpecifier"/> strings for tick labels. 
        /// Default: <c>null</c>
        /// </summary>
        [JsonAPITreatAsCollection("FormatSpecifier")]
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelFormatSpecifiers")]
        public DataItem[] LabelFormatSpecifiers
        {
            get { return this.Implementation.LabelFormatSpecifiers; }
            set { this.Implementation.LabelFormatSpecifiers = value; }
        }

        /// <summary>
        /// Determines whether the LabelFormatSpecifiers property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelFormatSpecifiers property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelFormatSpecifiers()
        {
            return this.LabelFormatSpecifiers != null;
        }

        /// <summary>
        /// Resets the value of the LabelFormatSpecifiers property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelFormatSpecifiers()
        {
            this.LabelFormatSpecifiers = null;
        }

        /// <summary>
        /// Gets/sets the interval at which label values are placed along the scale.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelInterval")]
        public double LabelInterval
        {
            get { return this.Implementation.LabelInterval; }
            set { this.Implementation.LabelInterval = value; }
        }

        /// <summary>
        /// Determines whether the LabelInterval property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelInterval property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelInterval()
        {
            return !this.LabelInterval.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the LabelInterval property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelInterval()
        {
            this.LabelInterval = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the number of ticks to append after the major ticks. Valid Range: 0 to MajorTickCount.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelsPostInitial")]
        public double LabelsPostInitial
        {
            get { return this.Implementation.LabelsPostInitial; }
            set { this.Implementation.LabelsPostInitial = value; }
        }

        /// <summary>
        /// Determines whether the LabelsPostInitial property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelsPostInitial property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelsPostInitial()
        {
            return !this.LabelsPostInitial.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the LabelsPostInitial property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelsPostInitial()
        {
            this.LabelsPostInitial = 0d;
        }

        /// <summary>
        /// Gets/sets the number of major ticks to prepend before the minor ticks. Valid Range: 0 to MajorTickCount.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_LabelsPreTerminal")]
        public double LabelsPreTerminal
        {
            get { return this.Implementation.LabelsPreTerminal; }
            set { this.Implementation.LabelsPreTerminal = value; }
        }

        /// <summary>
        /// Determines whether the LabelsPreTerminal property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the LabelsPreTerminal property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeLabelsPreTerminal()
        {
            return !this.LabelsPreTerminal.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the LabelsPreTerminal property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelsPreTerminal()
        {
            this.LabelsPreTerminal = 0d;
        }

        /// <summary>
        /// Gets/sets the maximum scale value.
        /// Default: <c>100</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MaximumValue")]
        public double MaximumValue
        {
            get { return this.Implementation.MaximumValue; }
            set { this.Implementation.MaximumValue = value; }
        }

        /// <summary>
        /// Determines whether the MaximumValue property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MaximumValue property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMaximumValue()
        {
            return !this.MaximumValue.Equals(100d);
        }

        /// <summary>
        /// Resets the value of the MaximumValue property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumValue()
        {
            this.MaximumValue = 100d;
        }

        /// <summary>
        /// Gets/sets the minimum scale value.
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinimumValue")]
        public double MinimumValue
        {
            get { return this.Implementation.MinimumValue; }
            set { this.Implementation.MinimumValue = value; }
        }

        /// <summary>
        /// Determines whether the MinimumValue property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinimumValue property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinimumValue()
        {
            return !this.MinimumValue.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the MinimumValue property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumValue()
        {
            this.MinimumValue = 0d;
        }

        /// <summary>
        /// Gets/sets the brush used to fill minor ticks.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinorTickBrush")]
        public Brush MinorTickBrush
        {
            get { return _minorTickBrush; }
            set
            {
                if (_minorTickBrush != value)
                {
                    _minorTickBrush = value;
                    this.Implementation.MinorTickBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the MinorTickBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinorTickBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinorTickBrush()
        {
            return this.MinorTickBrush != null;
        }

        /// <summary>
        /// Resets the value of the MinorTickBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinorTickBrush()
        {
            this.MinorTickBrush = null;
        }

        /// <summary>
        /// Gets/sets the number of minor ticks.
        /// Default: <c>4</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinorTickCount")]
        public double MinorTickCount
        {
            get { return this.Implementation.MinorTickCount; }
            set { this.Implementation.MinorTickCount = value; }
        }

        /// <summary>
        /// Determines whether the MinorTickCount property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinorTickCount property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinorTickCount()
        {
            return this.MinorTickCount != 4d;
        }

        /// <summary>
        /// Resets the value of the MinorTickCount property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinorTickCount()
        {
            this.MinorTickCount = 4d;
        }

        /// <summary>
        /// Gets/sets the end extent of the minor ticks.
        /// Default: <c>.35</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinorTickEndExtent")]
        public double MinorTickEndExtent
        {
            get { return this.Implementation.MinorTickEndExtent; }
            set { this.Implementation.MinorTickEndExtent = value; }
        }

        /// <summary>
        /// Determines whether the MinorTickEndExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinorTickEndExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinorTickEndExtent()
        {
            return !this.MinorTickEndExtent.Equals(0.35);
        }

        /// <summary>
        /// Resets the value of the MinorTickEndExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinorTickEndExtent()
        {
            this.MinorTickEndExtent = 0.35;
        }

        /// <summary>
        /// Gets/sets the start extent of the minor ticks.
        /// Default: <c>.05</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinorTickStartExtent")]
        public double MinorTickStartExtent
        {
            get { return this.Implementation.MinorTickStartExtent; }
            set { this.Implementation.MinorTickStartExtent = value; }
        }

        /// <summary>
        /// Determines whether the MinorTickStartExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinorTickStartExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinorTickStartExtent()
        {
            return !this.MinorTickStartExtent.Equals(0.05);
        }

        /// <summary>
        /// Resets the value of the MinorTickStartExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinorTickStartExtent()
        {
            this.MinorTickStartExtent = 0.05;
        }

        /// <summary>
        /// Gets/sets the stroke thickness of minor ticks.
        /// Default: <c>1</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_MinorTickStrokeThickness")]
        public double MinorTickStrokeThickness
        {
            get { return this.Implementation.MinorTickStrokeThickness; }
            set { this.Implementation.MinorTickStrokeThickness = value; }
        }

        /// <summary>
        /// Determines whether the MinorTickStrokeThickness property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the MinorTickStrokeThickness property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeMinorTickStrokeThickness()
        {
            return !this.MinorTickStrokeThickness.Equals(1.0);
        }

        /// <summary>
        /// Resets the value of the MinorTickStrokeThickness property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinorTickStrokeThickness()
        {
            this.MinorTickStrokeThickness = 1.0;
        }

        /// <summary>
        /// Gets/sets the width of the needle.
        /// Default: <c>6</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleBreadth")]
        public double NeedleBreadth
        {
            get { return this.Implementation.NeedleBreadth; }
            set { this.Implementation.NeedleBreadth = value; }
        }

        /// <summary>
        /// Determines whether the NeedleBreadth property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleBreadth property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleBreadth()
        {
            return !this.NeedleBreadth.Equals(6d);
        }

        /// <summary>
        /// Resets the value of the NeedleBreadth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleBreadth()
        {
            this.NeedleBreadth = 6d;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> that fills the needle.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleBrush")]
        public Brush NeedleBrush
        {
            get { return _needleBrush; }
            set
            {
                if (_needleBrush != value)
                {
                    _needleBrush = value;
                    this.Implementation.NeedleBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the NeedleBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleBrush()
        {
            return this.NeedleBrush != null;
        }

        /// <summary>
        /// Resets the value of the NeedleBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleBrush()
        {
            this.NeedleBrush = null;
        }

        /// <summary>
        /// Gets/sets the inner base width of the needle.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleInnerBaseWidth")]
        public double NeedleInnerBaseWidth
        {
            get { return this.Implementation.NeedleInnerBaseWidth; }
            set { this.Implementation.NeedleInnerBaseWidth = value; }
        }

        /// <summary>
        /// Determines whether the NeedleInnerBaseWidth property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleInnerBaseWidth property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleInnerBaseWidth()
        {
            // Equals is used so that a NaN value counts as the default. Comparing with == NaN
            // would never match.
            return !this.NeedleInnerBaseWidth.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleInnerBaseWidth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleInnerBaseWidth()
        {
            this.NeedleInnerBaseWidth = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the inner extent of the needle where <c>NaN</c> means the extent will be determined by the algorithm.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleInnerExtent")]
        public double NeedleInnerExtent
        {
            get { return this.Implementation.NeedleInnerExtent; }
            set { this.Implementation.NeedleInnerExtent = value; }
        }

        /// <summary>
        /// Determines whether the NeedleInnerExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleInnerExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleInnerExtent()
        {
            return !this.NeedleInnerExtent.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleInnerExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleInnerExtent()
        {
            this.NeedleInnerExtent = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the inner point extent of the needle.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleInnerPointExtent")]
        public double NeedleInnerPointExtent
        {
            get { return this.Implementation.NeedleInnerPointExtent; }
            set { this.Implementation.NeedleInnerPointExtent = value; }
        }

        /// <summary>
        /// Determines whether the NeedleInnerPointExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleInnerPointExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleInnerPointExtent()
        {
            return !this.NeedleInnerPointExtent.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleInnerPointExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleInnerPointExtent()
        {
            this.NeedleInnerPointExtent = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the inner point width of the needle.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleInnerPointWidth")]
        public double NeedleInnerPointWidth
        {
            get { return this.Implementation.NeedleInnerPointWidth; }
            set { this.Implementation.NeedleInnerPointWidth = value; }
        }

        /// <summary>
        /// Determines whether the NeedleInnerPointWidth property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleInnerPointWidth property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleInnerPointWidth()
        {
            return !this.NeedleInnerPointWidth.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleInnerPointWidth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleInnerPointWidth()
        {
            this.NeedleInnerPointWidth = Double.NaN;
        }

        /// <summary>
        /// Gets/sets an identifier that can be used later to address this particular needle.
        /// Default: <c>null</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleName")]
        public string NeedleName
        {
            get { return this.Implementation.NeedleName; }
            set { this.Implementation.NeedleName = value; }
        }

        /// <summary>
        /// Determines whether the NeedleName property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleName property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleName()
        {
            return this.NeedleName != null;
        }

        /// <summary>
        /// Resets the value of the NeedleName property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleName()
        {
            this.NeedleName = null;
        }

        /// <summary>
        /// Gets/sets the outer base width of the needle.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleOuterBaseWidth")]
        public double NeedleOuterBaseWidth
        {
            get { return this.Implementation.NeedleOuterBaseWidth; }
            set { this.Implementation.NeedleOuterBaseWidth = value; }
        }

        /// <summary>
        /// Determines whether the NeedleOuterBaseWidth property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleOuterBaseWidth property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleOuterBaseWidth()
        {
            return !this.NeedleOuterBaseWidth.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleOuterBaseWidth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleOuterBaseWidth()
        {
            this.NeedleOuterBaseWidth = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the outer extent of the needle where <c>NaN</c> means the extent will be determined by the algorithm.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleOuterExtent")]
        public double NeedleOuterExtent
        {
            get { return this.Implementation.NeedleOuterExtent; }
            set { this.Implementation.NeedleOuterExtent = value; }
        }

        /// <summary>
        /// Determines whether the NeedleOuterExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleOuterExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleOuterExtent()
        {
            return !this.NeedleOuterExtent.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleOuterExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleOuterExtent()
        {
            this.NeedleOuterExtent = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the outer point extent of the needle.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleOuterPointExtent")]
        public double NeedleOuterPointExtent
        {
            get { return this.Implementation.NeedleOuterPointExtent; }
            set { this.Implementation.NeedleOuterPointExtent = value; }
        }

        /// <summary>
        /// Determines whether the NeedleOuterPointExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleOuterPointExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleOuterPointExtent()
        {
            return !this.NeedleOuterPointExtent.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleOuterPointExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleOuterPointExtent()
        {
            this.NeedleOuterPointExtent = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the outer point width of the needle.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleOuterPointWidth")]
        public double NeedleOuterPointWidth
        {
            get { return this.Implementation.NeedleOuterPointWidth; }
            set { this.Implementation.NeedleOuterPointWidth = value; }
        }

        /// <summary>
        /// Determines whether the NeedleOuterPointWidth property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleOuterPointWidth property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleOuterPointWidth()
        {
            return !this.NeedleOuterPointWidth.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the NeedleOuterPointWidth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleOuterPointWidth()
        {
            this.NeedleOuterPointWidth = Double.NaN;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> that fills the outline of the needle.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleOutline")]
        public Brush NeedleOutline
        {
            get { return _needleOutline; }
            set
            {
                if (_needleOutline != value)
                {
                    _needleOutline = value;
                    this.Implementation.NeedleOutline = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the NeedleOutline property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleOutline property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleOutline()
        {
            return this.NeedleOutline != null;
        }

        /// <summary>
        /// Resets the value of the NeedleOutline property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleOutline()
        {
            this.NeedleOutline = null;
        }

        /// <summary>
        /// Gets/sets the shape of the needle.
        /// Default: <see cref="LinearGraphNeedleShape.Needle"/>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleShape")]
        public LinearGraphNeedleShape NeedleShape
        {
            // This is a direct enum cast between the public and implementation types, so the two
            // enums must keep matching underlying values.
            get { return (LinearGraphNeedleShape)this.Implementation.NeedleShape; }
            set { this.Implementation.NeedleShape = (Infragistics.Controls.Gauges.LinearGraphNeedleShape)value; }
        }

        /// <summary>
        /// Determines whether the NeedleShape property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleShape property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleShape()
        {
            return this.NeedleShape != LinearGraphNeedleShape.Needle;
        }

        /// <summary>
        /// Resets the value of the NeedleShape property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleShape()
        {
            this.NeedleShape = LinearGraphNeedleShape.Needle;
        }

        /// <summary>
        /// Gets/sets the size of the needle outline's stroke.
        /// Default: <c>1</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_NeedleStrokeThickness")]
        public double NeedleStrokeThickness
        {
            get { return this.Implementation.NeedleStrokeThickness; }
            set { this.Implementation.NeedleStrokeThickness = value; }
        }

        /// <summary>
        /// Determines whether the NeedleStrokeThickness property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the NeedleStrokeThickness property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeNeedleStrokeThickness()
        {
            return !this.NeedleStrokeThickness.Equals(1.0);
        }

        /// <summary>
        /// Resets the value of the NeedleStrokeThickness property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNeedleStrokeThickness()
        {
            this.NeedleStrokeThickness = 1.0;
        }

        /// <summary>
        /// Gets/sets the orientation style of the scale, either Horizontal or Vertical.
        /// Default: <see cref="LinearScaleOrientation.Horizontal"/>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_Orientation")]
        public LinearScaleOrientation Orientation
        {
            // This is a direct enum cast between the public and implementation types, so their
            // numeric values must stay aligned.
            get { return (LinearScaleOrientation)this.Implementation.Orientation; }
            set { this.Implementation.Orientation = (Infragistics.Controls.Gauges.LinearScaleOrientation)value; }
        }

        /// <summary>
        /// Determines whether the Orientation property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the Orientation property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeOrientation()
        {
            return this.Orientation != LinearScaleOrientation.Horizontal;
        }

        /// <summary>
        /// Resets the value of the Orientation property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOrientation()
        {
            this.Orientation = LinearScaleOrientation.Horizontal;
        }

        /// <summary>
        /// Gets/sets the inner extent of the ranges.
        /// Default: <c>0.05</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_RangeInnerExtent")]
        public double RangeInnerExtent
        {
            get { return this.Implementation.RangeInnerExtent; }
            set { this.Implementation.RangeInnerExtent = value; }
        }

        /// <summary>
        /// Determines whether the RangeInnerExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the RangeInnerExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeRangeInnerExtent()
        {
            return !this.RangeInnerExtent.Equals(0.05);
        }

        /// <summary>
        /// Resets the value of the RangeInnerExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRangeInnerExtent()
        {
            this.RangeInnerExtent = 0.05;
        }

        /// <summary>
        /// Gets/sets the outer extent of the ranges.
        /// Default: <c>0.65</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_RangeOuterExtent")]
        public double RangeOuterExtent
        {
            get { return this.Implementation.RangeOuterExtent; }
            set { this.Implementation.RangeOuterExtent = value; }
        }

        /// <summary>
        /// Determines whether the RangeOuterExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the RangeOuterExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeRangeOuterExtent()
        {
            return !this.RangeOuterExtent.Equals(0.65);
        }

        /// <summary>
        /// Resets the value of the RangeOuterExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRangeOuterExtent()
        {
            this.RangeOuterExtent = 0.65;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> that fills the scale rectangle.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleBrush")]
        public Brush ScaleBrush
        {
            get { return _scaleBrush; }
            set
            {
                if (_scaleBrush != value)
                {
                    _scaleBrush = value;
                    this.Implementation.ScaleBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the ScaleBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleBrush()
        {
            return this.ScaleBrush != null;
        }

        /// <summary>
        /// Resets the value of the ScaleBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleBrush()
        {
            this.ScaleBrush = null;
        }

        /// <summary>
        /// Gets/sets the end extent of the scale.
        /// Default: <c>.95</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleEndExtent")]
        public double ScaleEndExtent
        {
            get { return this.Implementation.ScaleEndExtent; }
            set { this.Implementation.ScaleEndExtent = value; }
        }

        /// <summary>
        /// Determines whether the ScaleEndExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleEndExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleEndExtent()
        {
            return !this.ScaleEndExtent.Equals(0.95);
        }

        /// <summary>
        /// Resets the value of the ScaleEndExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleEndExtent()
        {
            this.ScaleEndExtent = 0.95;
        }

        /// <summary>
        /// Gets/sets the start extent of the inner scale rectangle.
        /// Default: <c>.05</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleInnerExtent")]
        public double ScaleInnerExtent
        {
            get { return this.Implementation.ScaleInnerExtent; }
            set { this.Implementation.ScaleInnerExtent = value; }
        }

        /// <summary>
        /// Determines whether the ScaleInnerExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleInnerExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleInnerExtent()
        {
            return !this.ScaleInnerExtent.Equals(0.05);
        }

        /// <summary>
        /// Resets the value of the ScaleInnerExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleInnerExtent()
        {
            this.ScaleInnerExtent = 0.05;
        }

        /// <summary>
        /// Gets/sets the end extent of the outer scale rectangle.
        /// Default: <c>.65</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleOuterExtent")]
        public double ScaleOuterExtent
        {
            get { return this.Implementation.ScaleOuterExtent; }
            set { this.Implementation.ScaleOuterExtent = value; }
        }

        /// <summary>
        /// Determines whether the ScaleOuterExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleOuterExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleOuterExtent()
        {
            return !this.ScaleOuterExtent.Equals(0.65);
        }

        /// <summary>
        /// Resets the value of the ScaleOuterExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleOuterExtent()
        {
            this.ScaleOuterExtent = 0.65;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> of the scale's outline.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleOutline")]
        public Brush ScaleOutline
        {
            get { return _scaleOutline; }
            set
            {
                if (_scaleOutline != value)
                {
                    _scaleOutline = value;
                    this.Implementation.ScaleOutline = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the ScaleOutline property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleOutline property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleOutline()
        {
            return this.ScaleOutline != null;
        }

        /// <summary>
        /// Resets the value of the ScaleOutline property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleOutline()
        {
            this.ScaleOutline = null;
        }

        /// <summary>
        /// Gets/sets the start extent of the scale.
        /// Default: <c>.05</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleStartExtent")]
        public double ScaleStartExtent
        {
            get { return this.Implementation.ScaleStartExtent; }
            set { this.Implementation.ScaleStartExtent = value; }
        }

        /// <summary>
        /// Determines whether the ScaleStartExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleStartExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleStartExtent()
        {
            return !this.ScaleStartExtent.Equals(0.05);
        }

        /// <summary>
        /// Resets the value of the ScaleStartExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleStartExtent()
        {
            this.ScaleStartExtent = 0.05;
        }

        /// <summary>
        /// Gets/sets the stroke thickness of the scale's outline.
        /// Default: <c>1</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_ScaleStrokeThickness")]
        public double ScaleStrokeThickness
        {
            get { return this.Implementation.ScaleStrokeThickness; }
            set { this.Implementation.ScaleStrokeThickness = value; }
        }

        /// <summary>
        /// Determines whether the ScaleStrokeThickness property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the ScaleStrokeThickness property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeScaleStrokeThickness()
        {
            return !this.ScaleStrokeThickness.Equals(1.0);
        }

        /// <summary>
        /// Resets the value of the ScaleStrokeThickness property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleStrokeThickness()
        {
            this.ScaleStrokeThickness = 1.0;
        }

        /// <summary>
        /// Gets/sets the <see cref="Brush"/> that fills the ticks.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TickBrush")]
        public Brush TickBrush
        {
            get { return _tickBrush; }
            set
            {
                if (_tickBrush != value)
                {
                    _tickBrush = value;
                    this.Implementation.TickBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the TickBrush property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TickBrush property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTickBrush()
        {
            return this.TickBrush != null;
        }

        /// <summary>
        /// Resets the value of the TickBrush property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTickBrush()
        {
            this.TickBrush = null;
        }

        /// <summary>
        /// Gets/sets the end extent of the ticks.
        /// Default: <c>.65</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TickEndExtent")]
        public double TickEndExtent
        {
            get { return this.Implementation.TickEndExtent; }
            set { this.Implementation.TickEndExtent = value; }
        }

        /// <summary>
        /// Determines whether the TickEndExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TickEndExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTickEndExtent()
        {
            return !this.TickEndExtent.Equals(0.65);
        }

        /// <summary>
        /// Resets the value of the TickEndExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTickEndExtent()
        {
            this.TickEndExtent = 0.65;
        }

        /// <summary>
        /// Gets/sets the number of major ticks to append after the minor ticks. Valid Range: 0 to MajorTickCount.
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TicksPostInitial")]
        public double TicksPostInitial
        {
            get { return this.Implementation.TicksPostInitial; }
            set { this.Implementation.TicksPostInitial = value; }
        }

        /// <summary>
        /// Determines whether the TicksPostInitial property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TicksPostInitial property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTicksPostInitial()
        {
            return !this.TicksPostInitial.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the TicksPostInitial property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTicksPostInitial()
        {
            this.TicksPostInitial = 0d;
        }

        /// <summary>
        /// Gets/sets the number of minor ticks to prepend before the major ticks. Valid Range: 0 to MinorTickCount.
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TicksPreTerminal")]
        public double TicksPreTerminal
        {
            get { return this.Implementation.TicksPreTerminal; }
            set { this.Implementation.TicksPreTerminal = value; }
        }

        /// <summary>
        /// Determines whether the TicksPreTerminal property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TicksPreTerminal property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTicksPreTerminal()
        {
            return !this.TicksPreTerminal.Equals(0d);
        }

        /// <summary>
        /// Resets the value of the TicksPreTerminal property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTicksPreTerminal()
        {
            this.TicksPreTerminal = 0d;
        }

        /// <summary>
        /// Gets/sets the start extent of the ticks.
        /// Default: <c>.05</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TickStartExtent")]
        public double TickStartExtent
        {
            get { return this.Implementation.TickStartExtent; }
            set { this.Implementation.TickStartExtent = value; }
        }

        /// <summary>
        /// Determines whether the TickStartExtent property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TickStartExtent property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTickStartExtent()
        {
            return !this.TickStartExtent.Equals(0.05);
        }

        /// <summary>
        /// Resets the value of the TickStartExtent property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTickStartExtent()
        {
            this.TickStartExtent = 0.05;
        }

        /// <summary>
        /// Gets/sets the stroke thickness of the ticks.
        /// Default: <c>2</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TickStrokeThickness")]
        public double TickStrokeThickness
        {
            get { return this.Implementation.TickStrokeThickness; }
            set { this.Implementation.TickStrokeThickness = value; }
        }

        /// <summary>
        /// Determines whether the TickStrokeThickness property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TickStrokeThickness property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTickStrokeThickness()
        {
            return !this.TickStrokeThickness.Equals(2.0);
        }

        /// <summary>
        /// Resets the value of the TickStrokeThickness property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTickStrokeThickness()
        {
            this.TickStrokeThickness = 2.0;
        }

        /// <summary>
        /// Gets/sets the duration of the Transition in milliseconds.
        /// Default: <c>0</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_TransitionDuration")]
        public int TransitionDuration
        {
            get { return this.Implementation.TransitionDuration; }
            set { this.Implementation.TransitionDuration = value; }
        }

        /// <summary>
        /// Determines whether the TransitionDuration property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the TransitionDuration property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeTransitionDuration()
        {
            return this.TransitionDuration != 0;
        }

        /// <summary>
        /// Resets the value of the TransitionDuration property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTransitionDuration()
        {
            this.TransitionDuration = 0;
        }

        /// <summary>
        /// Provides read-only access to the progress of the Transition animation and the Transition's AnimationTimeTrigger.IterationValue.
        /// </summary>
        /// <value>
        /// Returns the double which indicates the completion of the transition animation. 0 is no progress, .9999 close to completion, and 1 is when a cycle of then animation completes.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double TransitionProgress { get { return this.Implementation.TransitionProgress; } }

        /// <summary>
        /// Gets/sets the value to be drawn on the gauge.
        /// Default: <c>NaN</c>
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_P_Value")]
        public double Value
        {
            get { return this.Implementation.Value; }
            set { this.Implementation.Value = value; }
        }

        /// <summary>
        /// Determines whether the Value property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the Value property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeValue()
        {
            // NaN means no value is set. Equals(NaN) returns true only for NaN, so any real value
            // is serialized.
            return !this.Value.Equals(Double.NaN);
        }

        /// <summary>
        /// Resets the value of the Value property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValue()
        {
            this.Value = Double.NaN;
        }

        #endregion Public

        #region Infragistics Internal

        internal bool IsInitializing
        {
            get { return this.isInitializing; }
        }

        internal bool IsDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        internal XamRadialGauge Gauge { get; set; }

        #endregion Infragistics Internal

        #region Private

        #region Backing Field Properties

        private BrushCollection DefaultRangeBrushes
        {
            get
            {
                // Built once from the implementation and cached. It serves as the reference for
                // the serialization check and as the source for resets.
                if (this.defaultRangeBrushes == null)
                {
                    this.defaultRangeBrushes = new BrushCollection(this.Implementation.GetDefaultRangeBrushes());
                }
                return this.defaultRangeBrushes;
            }
        }

        private BrushCollection DefaultRangeOutlines
        {
            get
            {
                if (this.defaultRangeOutlines == null)
                {
                    this.defaultRangeOutlines = new BrushCollection(this.Implementation.GetDefaultRangeOutlines());
                }
                return this.defaultRangeOutlines;
            }
        }
        /// <summary>
        /// Collections created while this is false defer their brush sync until EndInit.
        /// </summary>
        private bool SyncImmediately => !this.isInitializing || !this.IsDesignMode;

        #endregion Backing Field Properties

        #endregion Private

        #endregion Properties

        #region Methods

        #region Public

        /// <summary>
        /// Returns the default size for this element.
        /// </summary>
        /// <returns>Default size object.</returns>
        protected override System.Drawing.Size GetDefaultSize()
		{
			// The default size is 400 by 100.
			return DEFAULT_GAUGE_SIZE;
		}

        /// <summary>
        /// Notifies the proxy of a change to the ContainerSize so resize can be called after the control is created.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The handle is created after construction. The proxy is resized again here so the
            // implementation lays out at the control's actual size.
            base.Proxy.OnResize(this.Width, this.Height);
		}

        /// <summary>
        /// This API is unavailable at this time.
        /// </summary>
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// This API is unavailable at this time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// This API is unavailable at this time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// This API is unavailable at this time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Describes a collection of GaugeRange objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraLinearGauge_P_Ranges")]
        [LocalizedCategory("LC_Collection")]
        public LinearGraphRangeCollection Ranges { get { return this.ranges ?? (this.ranges = new LinearGraphRangeCollection(this.Implementation.Ranges)); } }

        /// <summary>
        /// Determines whether the Ranges property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the Ranges property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeRanges()
        {
            // The field is tested instead of the property, so the check never creates the Ranges
            // wrapper. A null or empty collection is not serialized.
            return this.ranges != null && this.ranges.Count > 0;
        }

        /// <summary>
        /// Resets the value of the Ranges property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRanges()
        {
            // Nothing is cleared when the collection was never created or is already empty.
            if (this.ShouldSerializeRanges())
                this.ranges.Clear();
        }

        /// <summary>
        /// Gets/sets the collection describing all the <see cref="Brush"/> objects that are rendered for the ranges in the scale.
        /// </summary>
        [LocalizedCategory("LC_Collection")]
        [LocalizedDescription("LD_UltraLinearGauge_P_RangeBrushes")]
        public BrushCollection RangeBrushes
        {
            get
            {
                if (this.rangeBrushes == null)
                {
                    // The wrapper is built around the implementation's current collection.
                    // SyncImmediately is false between BeginInit and EndInit in design mode.
                    this.rangeBrushes = new BrushCollection(this.Implementation.RangeBrushes, this.SyncImmediately);
                    // While initializing in design mode, the collection is created without
                    // immediate sync and is queued in brushesToSync so EndInit can sync it later.
                    // brushesToSync is created in OnCreateImplementation, so it exists before any
                    // designer BeginInit.
                    if (!this.SyncImmediately)
                        this.brushesToSync.Add(this.rangeBrushes);
                }
                return this.rangeBrushes;
            }

            set
            {
                if (this.rangeBrushes != value)
                {
                    this.rangeBrushes = value;
                    if (this.rangeBrushes != null)
                    {
                        // The implementation is given the wrapper's Target, so later edits through
                        // the wrapper reach the same underlying collection.
                        this.Implementation.RangeBrushes = this.rangeBrushes.Target;
                    }
                    else
                    {
                        // Assigning null also clears the implementation's collection rather than
                        // leaving the old brushes in place.
                        this.Implementation.RangeBrushes = null;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the RangeBrushes property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the RangeBrushes property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeRangeBrushes()
        {
            // Reading RangeBrushes here creates the wrapper if it does not exist yet. The
            // comparison is against defaults that the implementation builds lazily.
            return !(BrushCollection.IsSameAs(this.RangeBrushes, this.DefaultRangeBrushes));
        }

        /// <summary>
        /// Resets the value of the RangeBrushes property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRangeBrushes()
        {
            // A clone is assigned so the cached default collection is never handed out and then
            // modified through RangeBrushes.
            this.RangeBrushes = this.DefaultRangeBrushes.CloneInternal();
        }

        /// <summary>
        /// Gets/sets the collection describing all the <see cref="Brush"/> objects that are rendered for the outlines of the ranges in the scale.
        /// </summary>
        [LocalizedCategory("LC_Collection")]
        [LocalizedDescription("LD_UltraLinearGauge_P_RangeOutlines")]
        public BrushCollection RangeOutlines
        {
            get
            {
                if (this.rangeOutlines == null)
                {
                    this.rangeOutlines = new BrushCollection(this.Implementation.RangeOutlines, this.SyncImmediately);
                    // Same deferral as RangeBrushes: while initializing in design mode, the outlines
                    // collection is queued so that EndInit can sync it.
                    if (!this.SyncImmediately)
                        this.brushesToSync.Add(this.rangeOutlines);
                }
                
                return this.rangeOutlines;
            }
            set
            {
                if (this.rangeOutlines != value)
                {
                    this.rangeOutlines = value;
                    if (this.rangeOutlines != null)
                    {
                        this.Implementation.RangeOutlines = this.rangeOutlines.Target;
                    }
                    else
                    {
                        this.Implementation.RangeOutlines = null;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the RangeOutlines property should be serialized at design time.
        /// </summary>
        /// <returns>
        /// True, if the value of the RangeOutlines property has been modified and should be serialized; otherwise, false.
        /// </returns>
        protected bool ShouldSerializeRangeOutlines()
        {
            // Serialized only when the outlines differ from the implementation's defaults. Reading
            // the property creates the wrapper on first use.
            return !(BrushCollection.IsSameAs(this.RangeOutlines, this.DefaultRangeOutlines));
        }

        /// <summary>
        /// Resets the value of the RangeOutlines property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRangeOutlines()
        {
            // A clone is assigned so the cached default outlines stay unchanged when RangeOutlines
            // is later edited.
            this.RangeOutlines = this.DefaultRangeOutlines.CloneInternal();
        }

        /// <summary>
        /// Signals that the container has changed and provides an updated size.
        /// </summary>
        public void ContainerResized()
        {
            this.Implementation.ContainerResized();
        }

        /// <summary>
        /// Destroys the runtime object.
        /// </summary>
        public void Destroy()
        {
            this.Implementation.Destroy();
        }

        /// <summary>
        /// Exports the different visual parameters of the runtime object.
        /// </summary>
        public LinearGaugeVisualData ExportVisualData()
        {
            return this.Implementation.ExportVisualData();
        }

        /// <summary>
        /// Flushes all internal caches.
        /// </summary>
        public void Flush()
        {
            this.Implementation.Flush();
        }

        /// <summary>
        /// Calculates the value for the specified point.
        /// </summary>
        public double GetValueForPoint(Point point)
        {
            // The System.Drawing point is converted to the implementation's point type before the
            // value is computed.
            return this.Implementation.GetValueForPoint(DVAPIConverters.ConvertPoint(point));
        }

        /// <summary>
        /// Checks if the specified point is inside the needle.
        /// </summary>
        public bool NeedleContainsPoint(Point point)
        {
            return this.Implementation.NeedleContainsPoint(DVAPIConverters.ConvertPoint(point));
        }

        /// <summary>
        /// Checks if the specified point is inside the needle.  The sensitivity is greater when isFinger is set to true for the needle for either inner or outer extents.
        /// </summary>
        public bool NeedleContainsPoint(Point point, bool isFinger)
        {
            return this.Implementation.NeedleContainsPoint(DVAPIConverters.ConvertPoint(point), isFinger);
        }

        /// <summary>
        /// Resets all properties to default values.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetBackingBrush();
            this.ResetBackingInnerExtent();
            this.ResetBackingOuterExtent();
            this.ResetBackingOutline();
            this.ResetBackingStrokeThickness();
            this.ResetFontBrush();
            this.ResetFontFamily();
            this.ResetFontSize();
            this.ResetFontStyle();
            this.ResetInterval();
            this.ResetIsNeedleDraggingEnabled();
            this.ResetIsScaleInverted();
            this.ResetLabelExtent();
            this.ResetLabelFormat();
            this.ResetLabelFormatSpecifiers();
            this.ResetLabelInterval();
            this.ResetLabelsPostInitial();
            this.ResetLabelsPreTerminal();
            this.ResetMaximumValue();
            this.ResetMinimumValue();
            this.ResetMinorTickBrush();
            this.ResetMinorTickCount();
            this.ResetMinorTickEndExtent();
            this.ResetMinorTickStartExtent();
            this.ResetMinorTickStrokeThickness();
            this.ResetNeedleBreadth();
            this.ResetNeedleBrush();
            this.ResetNeedleInnerBaseWidth();
            this.ResetNeedleInnerExtent();
            this.ResetNeedleInnerPointExtent();
            this.ResetNeedleInnerPointWidth();
            this.ResetNeedleName();
            this.ResetNeedleOuterBaseWidth();
            this.ResetNeedleOuterExtent();
            this.ResetNeedleOuterPointExtent();
            this.ResetNeedleOuterPointWidth();
            this.ResetNeedleOutline();
            this.ResetNeedleShape();
            this.ResetNeedleStrokeThickness();
            this.ResetOrientation();
            this.ResetRangeInnerExtent();
            this.ResetRangeOuterExtent();
            this.ResetScaleBrush();
            this.ResetScaleEndExtent();
            this.ResetScaleInnerExtent();
            this.ResetScaleOuterExtent();
            this.ResetScaleOutline();
            this.ResetScaleStartExtent();
            this.ResetScaleStrokeThickness();
            this.ResetTickBrush();
            this.ResetTickEndExtent();
            this.ResetTicksPostInitial();
            this.ResetTicksPreTerminal();
            this.ResetTickStartExtent();
            this.ResetTickStrokeThickness();
            this.ResetTransitionDuration();
            this.ResetValue();
            // Ranges and range brush collections are reset last, after all scalar properties.
            this.ResetInternal();
        }

        private void ResetInternal()
        {
            // Ranges are cleared first, and then the range brushes and outlines are replaced with
            // fresh clones of the defaults.
            this.ResetRanges();
            this.ResetRangeBrushes();
            this.ResetRangeOutlines();
        }

        /// <summary>
        /// Signals that the style has been updated and provides a new valid style.
        /// </summary>
        public void StyleUpdated()
        {
            this.Implementation.StyleUpdated();
        }

        #endregion Public
        #region Private

        private void OnCreateImplementation()
        {
            // The proxy is created after BackColor is set and is sized to the current control
            // size. It is then supplied as the container before the font is set.
            this.BackColor = Color.White;

        	this.Proxy = new GDIComponentProxy(this);
            this.Proxy.OnResize(this.Width, this.Height);
            this.Implementation.ProvideContainer(this.Proxy);

            this.Implementation.Font = DEFAULT_FONT;
            // This list must exist before any designer BeginInit, because the RangeBrushes and
            // RangeOutlines getters add to it while initializing.
            this.brushesToSync = new List<BrushCollection>();
        }
        #endregion Private

        #region Infragistics Internal

        /// <summary>
        /// Provides the container to the runtime object.
        /// </summary>
        public void ProvideContainer(object container)
		{
			this.Implementation.ProvideContainer(container);
        }

        #endregion Infragistics Internal

        #endregion Methods

        #region Events

        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;
            if(this.IsDesignMode)
            {
                // Only in design mode are range brush collections created during initialization
                // synced here, once the designer has finished assigning properties. The list is
                // not cleared afterwards.
                foreach (var brushes in this.brushesToSync)
                    brushes.SyncCachedBrushes();
            }
        }

        private void OnAlignLabel(object sender, Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs args)
        {
            // The implementation's event args are converted to their external wrapper type before
            // public handlers see them. The cast assumes that conversion returns
            // AlignLinearGraphLabelEventArgs.
            this.OnAlignLabel((AlignLinearGraphLabelEventArgs)WidgetUtilities.ToExternalObject(args)); 
        }

        /// <summary>
        /// Called when the label for a tick, minor major, or terminal is about to be aligned. This occurs at run-time when the needle is moved.
        /// </summary>
        /// <param name="e">Argument class structure containing all relevant information on the underlying event.</param>
        protected virtual void OnAlignLabel(AlignLinearGraphLabelEventArgs e)
        {
            // The delegate is copied first so that a concurrent removal cannot null it between the
            // check and the call.
            var handler = this._alignLabel;
            if (handler != null)
                handler(this, e);

        }

        /// <summary>
        /// Occurs when a the label for a tick, minor major, or terminal is about to be aligned. This occurs at run-time when the needle is moved.
        /// </summary>
        [LocalizedDescription("LD_UltraLinearGauge_E_AlignLabel")]
        public event AlignLinearGraphLabelHandler AlignLabel
        {
            add 
            { 
                var oldHandler = this._alignLabel;
                this._alignLabel += value;
                // The control subscribes to the implementation only when the first handler is
                // added, so the implementation sees a single handler however many are attached
                // here.
                if(this._alignLabel != null && oldHandler == null)
                    this.Implementation.AlignLabel += this.OnAlignLabel;
            }
            remove 
            {
                var oldHandler = this._alignLabel;
                this._alignLabel -= value;
                // The control unsubscribes from the implementation only when the last handler is
                // removed. Removing a handler that was never added leaves the subscription in
                // place.
                if (this._alignLabel == null && oldHandler != null)
                    this.Implementation.AlignLabel -= this.OnAlignLabel;
            }
        }

        private void OnFormatLabel(object sender, Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs args)
        {
            // The implementation's args are converted to the external
            // FormatLinearGraphLabelEventArgs, so handlers act on the wrapper type.
            this.OnFormatLabel((FormatLinearGraphLabelEventArgs)WidgetUtilities.ToExternalObject(args));
        }

        /// <summary>
        /// Called when the label for a tick, minor major, or terminal is about to be formatted.
        /// </summary>
        /// <param name="e">Argument class structure containing all relevant information on the underlying event.</param>
        /// <remarks>
        /// <para>This event is used to override the formatting of labels on the UltraLinearGauge.</para>
        /// </remarks>
        protected virtual void OnFormatLabel(FormatLinearGraphLabelEventArgs e)
        {
            var handler = this._formatLabel;
            if (handler != null)
                handler(this, e);

        }

        /// <summary>
        /// Occurs when a the label for a tick, minor major, or terminal is about to be formatted.
        /// </summary>
        /// <remarks>
        /// <para>This event is used to override the formatting of labels on the UltraLinearGauge.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraLinearGauge_E_FormatLabel")]
        public event FormatLinearGraphLabelHandler FormatLabel
        {
            add
            {
                var oldHandler = this._formatLabel;
                this._formatLabel += value;
                // The implementation event is hooked only on the transition from no handlers to at
                // least one.
                if (this._formatLabel != null && oldHandler == null)
                    this.Implementation.FormatLabel += this.OnFormatLabel;
            }
            remove
            {
                var oldHandler = this._formatLabel;
                this._formatLabel -= value;
                // The implementation event is unhooked only when the handler list becomes empty.
                if (this._formatLabel == null && oldHandler != null)
                    this.Implementation.FormatLabel -= this.OnFormatLabel;
            }
        } 

        #endregion Events

        #region IUltraLicensedComponent Members
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraLinearGauge_P_About")]
        [LocalizedCategory("LC_Design")]
        [ParenthesizePropertyName(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        public object About { get { return null; } }
        /// <summary>
        /// This is null when license validation threw FileNotFoundException in the constructor.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

        #endregion IUltraLicensedComponent Members
    }
}

/*
 * Defines a gauge range as a dependency object whose values (name, fill and outline brushes, start
 * and end values, inner and outer extents, stroke thickness) are stored through GetValue and
 * SetValue rather than fields. Every registered property has a change callback that routes into
 * OnPropertyChanged with that property's name constant. That method runs the overridable
 * PropertyUpdateOverride hook first and then raises PropertyChanged. A separate wrapper object is
 * exposed through IWidgetInternalObject and is built on demand when the ExternalObject field holds
 * nothing.
 */
using System;
using System.ComponentModel;
using Infragistics.Portable;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The class derives from DependencyObject, so each property below has no backing field; its
	/// value lives in the dependency property system and is read back by the matching static
	/// DependencyProperty key.
	/// </summary>
	[Widget("Range")]
	[TSWidget("RadialGaugeRange")]
	[XamWrapperWidget("RadialGaugeRange")]
	[XamiOSWidget("RadialGaugeRange")]
    [XamAndroidWidget("RadialGaugeRange")]
	[XamWrapper]
	[WFWidget("RadialGaugeRange")]
	[WidgetDependencyProperty]
	[WfWidgetDescription(true)]
	[MainWidget("RadialGaugeRange")]
    internal class XamRadialGaugeRange : DependencyObject, IWidgetInternalObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Nothing in this class assigns this field, so it stays null unless set from outside;
        /// while it is null, the interface getter below returns a newly created wrapper on every
        /// read and does not store that wrapper here.
        /// </summary>
        internal Infragistics.Win.DataVisualization.RadialGaugeRange ExternalObject;
        #region Members

        #region Name

        /// <summary>
        /// Each name constant is used twice, once in DependencyProperty.Register and once in the
        /// change callback, so the name reported by PropertyChanged always matches the registered
        /// property name; renaming a constant renames both at once.
        /// </summary>
        internal const string NamePropertyName = "Name";

        #endregion //Name
        
        #endregion

        #region Brush

        internal const string BrushPropertyName = "Brush";

        #endregion

        #region Outline

        internal const string OutlinePropertyName = "Outline";

        #endregion

        #region StartValue

        /// <summary>
        /// StartValue and EndValue share the NaN default used by the extent properties, so a range
        /// that is never assigned values reads back NaN from both getters.
        /// </summary>
        internal const string StartValuePropertyName = "StartValue";

        #endregion

        #region EndValue

        internal const string EndValuePropertyName = "EndValue";

        #endregion

        #region InnerStartExtent

        internal const string InnerStartExtentPropertyName = "InnerStartExtent";

        #endregion

        #region InnerEndExtent

        internal const string InnerEndExtentPropertyName = "InnerEndExtent";

        #endregion

        #region OuterStartExtent

        internal const string OuterStartExtentPropertyName = "OuterStartExtent";

        #endregion

        #region OuterEndExtent

        internal const string OuterEndExtentPropertyName = "OuterEndExtent";

        #endregion

        #region StrokeThickness
        internal const string StrokeThicknessPropertyName = "StrokeThickness";
        #endregion

        /// <summary>
        /// Virtual so a subclass can supply a different wrapper; the wrapper is handed this
        /// instance so it can reach back to the dependency property values held here.
        /// </summary>
        internal virtual Infragistics.Win.DataVisualization.RadialGaugeRange CreateExternalObject()
		{
		    return new Infragistics.Win.DataVisualization.RadialGaugeRange ( this );
		}

        #region IWidgetInternalObject Members

        System.Object IWidgetInternalObject.ExternalObject
        {
            get
            {
                // The null-coalescing operator means callers always receive a wrapper: the
                // existing one if the field is set, otherwise the result of CreateExternalObject.
                return this.ExternalObject ?? this.CreateExternalObject();
            }
        }

        #endregion //IWidgetInternalObject Members
        

		#region Constructor

        /// <summary>
        /// No setup is needed here, because every property default comes from the PropertyMetadata
        /// passed at registration rather than from constructor code.
        /// </summary>
        public XamRadialGaugeRange()
            : base()
		{
		}

		#endregion //Constructor

        #region Events

        #region Property Change Notifications

        /// <summary>
        /// Handles notifications of changes to internal properties
        /// </summary>
        /// <param name="propertyName">Name of the property that was changed</param>
        /// <param name="oldValue">Previous value of the property.</param>
        /// <param name="newValue">New value of the property.</param>
        protected virtual void PropertyUpdateOverride(string propertyName, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Shared target of every property change callback in this class; oldValue and newValue
        /// reach only the override hook, since PropertyChangedEventArgs carries just the property
        /// name.
        /// </summary>
        private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            // The hook runs before the event is raised, so a subclass sees the change and can
            // react before any outside subscriber is notified.
            this.PropertyUpdateOverride(propertyName, oldValue, newValue);

            // With no subscribers the event is null, and this check skips raising it instead of
            // throwing a NullReferenceException.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion //Property Change Notifications

        #endregion

		#region Properties
		#region Public Properties
		#region Name

		/// <remarks>
		/// <para class="body">Each Range or TickSet within a gauge should have a unique name. This name may be used for animation and form targeting of gauge components.</para>
		/// </remarks>
		[WidgetDefaultString("null")]
        public string Name
		{
			get
			{
                // The cast to string assumes the stored value matches the type given at
                // registration; a null default casts to null without error.
                return (string)this.GetValue(XamRadialGaugeRange.NameProperty);
			}
			set
			{
                this.SetValue(XamRadialGaugeRange.NameProperty, value);
			}
		}

        /// <summary>
        /// The callback lambda casts the sender to XamRadialGaugeRange, which holds because this
        /// type is given as the owner type at registration; the default value is null.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(NamePropertyName, typeof(string), typeof(XamRadialGaugeRange),
            new PropertyMetadata(null, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(NamePropertyName, e.OldValue, e.NewValue))));
		#endregion //Name
        #region Brush
        /// <remarks>
        /// <para class="body">Gets/Sets the background brush used to paint elements of the Range.</para>
        /// </remarks>
        [WFWidgetCategory("Appearance")]
        public Brush Brush
        {
            get
            {
                return (Brush)this.GetValue(XamRadialGaugeRange.BrushProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.BrushProperty, value);
            }
        }

        /// <summary>
        /// Brush and Outline both default to null, so a range with neither assigned carries no
        /// brush for fill or stroke.
        /// </summary>
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(BrushPropertyName, typeof(Brush), typeof(XamRadialGaugeRange),
            new PropertyMetadata(null, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(BrushPropertyName, e.OldValue, e.NewValue))));
        #endregion //Brush
        #region Outline
        /// <remarks>
        /// <para class="body">Gets/Sets the outline brush used to stroke elements of the Range.</para>
        /// </remarks>
        [WFWidgetCategory("Appearance")]
        public Brush Outline
        {
            get
            {
                return (Brush)this.GetValue(XamRadialGaugeRange.OutlineProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.OutlineProperty, value);
            }
        }

        public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register(OutlinePropertyName, typeof(Brush), typeof(XamRadialGaugeRange),
            new PropertyMetadata(null, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(OutlinePropertyName, e.OldValue, e.NewValue))));
        #endregion //Outline
        #region StartValue
        /// <remarks>
        /// <para class="body">Gets/Sets the numeric start value for the Range.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double StartValue
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.StartValueProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.StartValueProperty, value);
            }
        }

        /// <summary>
        /// The metadata default of NaN matches the WidgetDefaultNumber attribute above, so the
        /// declared default and the value read before any assignment agree.
        /// </summary>
        public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register(StartValuePropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(StartValuePropertyName, e.OldValue, e.NewValue))));
        #endregion //StartValue
        #region EndValue
        /// <remarks>
        /// <para class="body">Gets/Sets the numeric end value for the Range.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double EndValue
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.EndValueProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.EndValueProperty, value);
            }
        }

        /// <summary>
        /// Follows the same registration pattern as StartValue, with NaN as the unset value.
        /// </summary>
        public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register(EndValuePropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(EndValuePropertyName, e.OldValue, e.NewValue))));
        #endregion //EndValue
        #region InnerStartExtent
        /// <remarks>
        /// <para class="body">Gets/Sets the starting extent of the inner boundary of the Range. If Double.NaN is specified the inner start extent of the Range Collection is used.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double InnerStartExtent
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.InnerStartExtentProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.InnerStartExtentProperty, value);
            }
        }

        /// <summary>
        /// Per the remark above, NaN here means the inner start extent of the range collection
        /// applies; the four extent properties all default to NaN so each can fall back
        /// independently.
        /// </summary>
        public static readonly DependencyProperty InnerStartExtentProperty = DependencyProperty.Register(InnerStartExtentPropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(InnerStartExtentPropertyName, e.OldValue, e.NewValue))));
        #endregion //InnerStartExtent
        #region InnerEndExtent
        /// <remarks>
        /// <para class="body">Gets/Sets the ending extent of the inner boundary of the Range. If Double.NaN is specified the inner end extent of the Range Collection is used.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double InnerEndExtent
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.InnerEndExtentProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.InnerEndExtentProperty, value);
            }
        }

        public static readonly DependencyProperty InnerEndExtentProperty = DependencyProperty.Register(InnerEndExtentPropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(InnerEndExtentPropertyName, e.OldValue, e.NewValue))));
        #endregion //InnerEndExtent
        #region OuterStartExtent
        /// <remarks>
        /// <para class="body">Gets/Sets the starting extent of the outer boundary of the Range. If Double.NaN is specified the outer start extent of the Range Collection is used.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double OuterStartExtent
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.OuterStartExtentProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.OuterStartExtentProperty, value);
            }
        }

        /// <summary>
        /// A range can set the outer start extent and leave the outer end extent as NaN, so the two
        /// ends of one boundary may come from different sources.
        /// </summary>
        public static readonly DependencyProperty OuterStartExtentProperty = DependencyProperty.Register(OuterStartExtentPropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(OuterStartExtentPropertyName, e.OldValue, e.NewValue))));
        #endregion //OuterStartExtent
        #region OuterEndExtent
        /// <remarks>
        /// <para class="body">Gets/Sets the ending extent of the outer boundary of the Range. If Double.NaN is specified the outer end extent of the Range Collection is used.</para>
        /// </remarks>
        [WFWidgetCategory("Behavior")]
        [WidgetDefaultNumber(Double.NaN)]
        public double OuterEndExtent
        {
            get
            {
                return (double)this.GetValue(XamRadialGaugeRange.OuterEndExtentProperty);
            }
            set
            {
                this.SetValue(XamRadialGaugeRange.OuterEndExtentProperty, value);
            }
        }

        public static readonly DependencyProperty OuterEndExtentProperty = DependencyProperty.Register(OuterEndExtentPropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(OuterEndExtentPropertyName, e.OldValue, e.NewValue))));
        #endregion //OuterEndExtent
        #region StrokeThickness
		/// <remarks>
		/// Returns/Sets the pen thickness for the gauge <see cref="Outline"/>.
		/// </remarks>
        /// <seealso cref="Outline"/>
		[JAVASuppressWidgetMember]
		[WidgetDefaultNumber(1.0)]
        [TreatAsDP]
		[WFWidgetCategory( "Appearance" )]
		public double StrokeThickness
		{
			get
            {
                // Reads the same static StrokeThicknessProperty field as the setter; only the
                // spelling differs, since the setter qualifies it with the class name.
                return (double)this.GetValue(StrokeThicknessProperty);
            }
			set
			{
                this.SetValue(XamRadialGaugeRange.StrokeThicknessProperty, value);
			}
		}
		
		/// <summary>
		/// Static field initializers run in textual order, so this value must stay declared above
		/// StrokeThicknessProperty; if it moved below, the registration would read it while still
		/// 0.0. It holds one unit passed through DeviceUtils.ToPixelUnits, so it can differ from
		/// the 1.0 stated in WidgetDefaultNumber.
		/// </summary>
		internal static readonly double StrokeThicknessDefaultValue = DeviceUtils.ToPixelUnits( 1 );

        /// <summary>
        /// The metadata default is the converted pixel value computed just above, not the literal
        /// 1.0, so an unset range reports that converted thickness from its getter.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(StrokeThicknessPropertyName, typeof(double), typeof(XamRadialGaugeRange),
            new PropertyMetadata(StrokeThicknessDefaultValue, new PropertyChangedCallback((o, e) => ((XamRadialGaugeRange)o).OnPropertyChanged(StrokeThicknessPropertyName, e.OldValue, e.NewValue))));
        #endregion //StrokeThickness
		#endregion //Public Properties
		#endregion //Properties
    }
}

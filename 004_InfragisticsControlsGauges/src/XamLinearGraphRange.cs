/*
 * Describes one range on a linear graph and the tooltip data shown for graph items.
 * XamLinearGraphRange keeps its name, fill brush, outline, start and end values, inner and outer
 * start and end extents, and stroke thickness as dependency properties. Every registered change
 * callback goes through one method, which first calls an overridable hook and then raises
 * PropertyChanged with just the property name. LinearGraphRangeCollection holds ranges in an
 * observable list. LinearGraphTooltipDataContext exposes bindable tooltip values the same way, and
 * ToolTipInfo bundles a tooltip's type, index, point and data context.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;
using Infragistics.Win.DataVisualization;
using IWidgetInternalObject = Infragistics.Portable.Runtime.IWidgetInternalObject;
using DependencyObject = Infragistics.Portable.Components.DependencyObject;
using DependencyProperty = Infragistics.Portable.Components.DependencyProperty;
using PropertyMetadata = Infragistics.Portable.Components.PropertyMetadata;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Defaults come from the registrations below: NaN for the two values and four extents, null
	/// for Name, Brush and Outline, and 1 for StrokeThickness. NaN never equals itself, so code
	/// testing for an unset number must use double.IsNaN rather than ==.
	/// </summary>
	[WidgetDependencyProperty]
	[Widget("Range")]
	[MainWidget("LinearGraphRange")]
	[XamWrapper]
	[XamWrapperWidget("LinearGraphRange")]
	[XamiOSWidget("LinearGraphRange")]
	[XamiOSTreatAsDouble]
	[XamAndroidWidget("LinearGraphRange")]
    [WFWidget("LinearGraphRange")]
    [SwiftWidget("LinearGraphRange")]
    [JAVAWidget("LinearGraphRange")]
    [BlazorElement]
    [WfWidgetDescription(true)]
    [TSWidget("LinearGraphRange")]
    [UwpWidget("XamLinearGraphRange")]
    internal class XamLinearGraphRange : DependencyObject, INotifyPropertyChanged, IWidgetInternalObject
	{
		#region Constants

		/// <summary>
		/// These strings become PropertyChangedEventArgs.PropertyName through OnPropertyChanged.
		/// Each one equals the matching CLR property name, so renaming either side breaks listeners
		/// that match on the name.
		/// </summary>
		internal const string NamePropertyName = "Name";
		internal const string BrushPropertyName = "Brush";
		internal const string OutlinePropertyName = "Outline";
		internal const string StartValuePropertyName = "StartValue";
		internal const string EndValuePropertyName = "EndValue";
		internal const string InnerStartExtentPropertyName = "InnerStartExtent";
		internal const string InnerEndExtentPropertyName = "InnerEndExtent";
		internal const string OuterStartExtentPropertyName = "OuterStartExtent";
		internal const string OuterEndExtentPropertyName = "OuterEndExtent";
		internal const string StrokeThicknessPropertyName = "StrokeThickness";

		#endregion Constants

		/// <summary>
		/// Assigned from outside this class. While it is null, reads through IWidgetInternalObject
		/// create a new LinearGraphRange each time.
		/// </summary>
		internal LinearGraphRange ExternalObject;

		#region Constructor

		/// <summary>
		/// Nothing to set up here: every property starts from the default given in its
		/// PropertyMetadata.
		/// </summary>
		public XamLinearGraphRange()
		{
		}

		#endregion Constructor

		#region Methods

		#region Protected

		/// <summary>
		/// Subclass hook that receives the old and new values before PropertyChanged fires, so an
		/// override sees each change ahead of listeners. The base does nothing.
		/// </summary>
		protected virtual void PropertyUpdateOverride(string propertyName, object oldValue, object newValue)
		{
		}

		#endregion Protected

		#region Private

	    /// <summary>
	    /// This is the shared target of all ten change callbacks in this class. The hook runs
	    /// first, then listeners are told. The old and new values reach only the hook; the event
	    /// carries just the name.
	    /// </summary>
	    private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
	    {
	        this.PropertyUpdateOverride(propertyName, oldValue, newValue);
		    if (PropertyChanged != null)
		    {
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		    }
	    }

		#endregion Private

		#endregion Methods

		#region Properties

		#region Public
		public event PropertyChangedEventHandler PropertyChanged;

		#region Name

		/// <summary>
		/// Each registration follows one pattern: a name constant, the value type, the owner, a
		/// default, and a lambda. The lambda casts the sender back to XamLinearGraphRange and
		/// forwards the change with the same name constant.
		/// </summary>
		public static readonly DependencyProperty NameProperty = DependencyProperty.Register(NamePropertyName,
			typeof(string),
			typeof(XamLinearGraphRange),
			new PropertyMetadata((object)null, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(NamePropertyName, e.OldValue, e.NewValue); }));

        [XamWPSuppressWidgetMember]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public string Name
		{
			get { return (string)this.GetValue(NameProperty); }
			set { this.SetValue(NameProperty, value); }
		}

		#endregion Name

		#region Brush

		/// <summary>
		/// Brush and Outline default to null, so code that reads them must allow for a missing
		/// brush.
		/// </summary>
		public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(BrushPropertyName,
			typeof(Infragistics.Portable.Graphics.Media.Brush),
			typeof(XamLinearGraphRange),
			new PropertyMetadata((object)null, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(BrushPropertyName, e.OldValue, e.NewValue); }));

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public Infragistics.Portable.Graphics.Media.Brush Brush
		{
			get { return (Infragistics.Portable.Graphics.Media.Brush)this.GetValue(BrushProperty); }
			set { this.SetValue(BrushProperty, value); }
		}

		#endregion Brush

		#region Outline

		public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register(OutlinePropertyName,
			typeof(Infragistics.Portable.Graphics.Media.Brush),
			typeof(XamLinearGraphRange),
			new PropertyMetadata((object)null, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(OutlinePropertyName, e.OldValue, e.NewValue); }));

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public Infragistics.Portable.Graphics.Media.Brush Outline
		{
			get { return (Infragistics.Portable.Graphics.Media.Brush)this.GetValue(OutlineProperty); }
			set { this.SetValue(OutlineProperty, value); }
		}

		#endregion Outline

		#region StartValue

		/// <summary>
		/// StartValue and EndValue default to NaN. The setters accept any double, including an
		/// EndValue below StartValue, for example 80 to 20.
		/// </summary>
		public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register(StartValuePropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(StartValuePropertyName, e.OldValue, e.NewValue); }));

		/// <summary>
		/// The attribute repeats the metadata default of NaN; keep the two in step if either
		/// changes.
		/// </summary>
		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double StartValue
		{
			get { return (double)this.GetValue(StartValueProperty); }
			set { this.SetValue(StartValueProperty, value); }
		}

		#endregion StartValue

		#region EndValue

		public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register(EndValuePropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(EndValuePropertyName, e.OldValue, e.NewValue); }));

		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double EndValue
		{
			get { return (double)this.GetValue(EndValueProperty); }
			set { this.SetValue(EndValueProperty, value); }
		}

		#endregion EndValue

		#region InnerStartExtent

		/// <summary>
		/// The four extent properties also default to NaN and, like the values, are stored without
		/// any range check.
		/// </summary>
		public static readonly DependencyProperty InnerStartExtentProperty = DependencyProperty.Register(
			InnerStartExtentPropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(InnerStartExtentPropertyName, e.OldValue, e.NewValue); }));

		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double InnerStartExtent
		{
			get { return (double)this.GetValue(InnerStartExtentProperty); }
			set { this.SetValue(InnerStartExtentProperty, value); }
		}

		#endregion InnerStartExtent

		#region InnerEndExtent

		public static readonly DependencyProperty InnerEndExtentProperty = DependencyProperty.Register(InnerEndExtentPropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(InnerEndExtentPropertyName, e.OldValue, e.NewValue); }));

		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double InnerEndExtent
		{
			get { return (double)this.GetValue(InnerEndExtentProperty); }
			set { this.SetValue(InnerEndExtentProperty, value); }
		}

		#endregion InnerEndExtent

		#region OuterStartExtent

		public static readonly DependencyProperty OuterStartExtentProperty = DependencyProperty.Register(OuterStartExtentPropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(OuterStartExtentPropertyName, e.OldValue, e.NewValue); }));

		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double OuterStartExtent
		{
			get { return (double)this.GetValue(OuterStartExtentProperty); }
			set { this.SetValue(OuterStartExtentProperty, value); }
		}

		#endregion OuterStartExtent

		#region OuterEndExtent

		public static readonly DependencyProperty OuterEndExtentProperty = DependencyProperty.Register(OuterEndExtentPropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(Double.NaN, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(OuterEndExtentPropertyName, e.OldValue, e.NewValue); }));

		[WidgetDefaultNumber(Double.NaN)]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used via reflection")]
		public double OuterEndExtent
		{
			get { return (double)this.GetValue(OuterEndExtentProperty); }
			set { this.SetValue(OuterEndExtentProperty, value); }
		}

		#endregion OuterEndExtent
	    #region StrokeThickness
        /// <summary>
        /// The default is written as 1d so that the stored default is a boxed double; the getter's
        /// (double) unboxing would throw on a boxed int.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
			StrokeThicknessPropertyName,
			typeof(double),
			typeof(XamLinearGraphRange),
			new PropertyMetadata(1d, (o, e) => { ((XamLinearGraphRange)o).OnPropertyChanged(StrokeThicknessPropertyName, e.OldValue, e.NewValue); }));

        /// <summary>
        /// WidgetDefaultNumber mirrors the metadata default of 1, so change them together.
        /// </summary>
        [JAVASuppressWidgetMember]
		[WidgetDefaultNumber(1d)]
		[TreatAsDP(nameof(XamRadialGaugeCommonParams.LinearGaugeCommonParams_StrokeThickness), nameof(StrokeThickness))]
        public double StrokeThickness
        {
            get { return (double)this.GetValue(StrokeThicknessProperty); }
            set { this.SetValue(StrokeThicknessProperty, value); }
        }

        #endregion StrokeThickness
        #endregion Public

        #region IWidgetInternalObject Implementation

        /// <summary>
        /// This method is virtual so a subclass can supply its own wrapper type. Each call wraps
        /// this instance in a new LinearGraphRange.
        /// </summary>
        internal virtual LinearGraphRange CreateExternalObject()
        {
            return new LinearGraphRange(this);
        }

        /// <summary>
        /// Returns the stored wrapper when ExternalObject is set. Otherwise it returns a fresh one
        /// from CreateExternalObject, which is not saved back into the field.
        /// </summary>
        object IWidgetInternalObject.ExternalObject
        {
            get { return this.ExternalObject ?? this.CreateExternalObject(); }
        }

        #endregion IWidgetInternalObject Implementation

        #endregion Properties
    }

    #region LinearGraphRangeCollection

    /// <summary>
    /// Keeps the ranges in order. As an ObservableCollection it raises CollectionChanged on add,
    /// remove, replace and clear. Edits to a range's own properties arrive only through that
    /// range's PropertyChanged.
    /// </summary>
    internal class LinearGraphRangeCollection : ObservableCollection<XamLinearGraphRange>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGraphRangeCollection"/> class.
		/// </summary>
		public LinearGraphRangeCollection()
			: base() { }

		#endregion Constructors
	}

	#endregion LinearGraphRangeCollection

	#region LinearGraphTooltipDataContext

	/// <summary>
	/// Defines the members of an item that represents linear graph tooltip content object for data binding.
	/// </summary>
	[DontObfuscate]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphTooltipDataContext : DependencyObject, INotifyPropertyChanged
	{
		/// <summary>
		/// The Thickness and Outline registrations use these constants for both the registered name
		/// and the reported change; the other properties here pass string literals.
		/// </summary>
		internal const string ThicknessPropertyName = "Thickness";
		internal const string OutlinePropertyName = "Outline";

		#region Properties

		#region Public

		#region Item

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.Item"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemProperty =
			DependencyProperty.Register("Item", typeof(object), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(null,
				(d, e) =>
				{
					(d as LinearGraphTooltipDataContext).RaisePropertyChanged("Item", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Returns the item to which the tooltip is bound.
		/// </summary>
		[Weak]
		public object Item
		{
			get
			{
				return base.GetValue(ItemProperty);
			}
			set
			{
				base.SetValue(ItemProperty, value);
			}
		}

		#endregion Item

		#region ItemName

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.ItemName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemNameProperty =
			DependencyProperty.Register("ItemName", typeof(object), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(null,
				(d, e) =>
				{
					(d as LinearGraphTooltipDataContext).RaisePropertyChanged("ItemName", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Gets or sets the tooltip customized name of the item associated with the tooltip.
		/// </summary>
		public string ItemName
		{
			// ItemName is registered with type object, while this getter casts to string. Values
			// set through this property are strings or null, which the cast reads back unchanged.
			get
			{
				return (string)this.GetValue(ItemNameProperty);
			}
			set
			{
				this.SetValue(ItemNameProperty, value);
			}
		}

		#endregion ItemName.

		#region Outline

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.Outline"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OutlineProperty =
			DependencyProperty.Register("Outline", typeof(Infragistics.Portable.Graphics.Media.Brush), typeof(LinearGraphTooltipDataContext),
				new PropertyMetadata(null,
				(sender, e) =>
				{
					(sender as LinearGraphTooltipDataContext).RaisePropertyChanged(OutlinePropertyName, e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Returns the item's outline brush.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush Outline
		{
			get { return (Infragistics.Portable.Graphics.Media.Brush)GetValue(OutlineProperty); }
			set { SetValue(OutlineProperty, value); }
		}

		#endregion Outline

		#region Brush

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.Brush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemBrushProperty =
			DependencyProperty.Register("ItemBrush", typeof(Infragistics.Portable.Graphics.Media.Brush), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(null,
				(d, e) =>
				{
					(d as LinearGraphTooltipDataContext).RaisePropertyChanged("ItemBrush", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Returns the item's brush.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush Brush
		{
			// The backing property is registered as "ItemBrush", so a change to this value is
			// reported in PropertyChanged as "ItemBrush", not "Brush". Listeners keyed on the name
			// must use ItemBrush.
			get
			{
				return (Infragistics.Portable.Graphics.Media.Brush)this.GetValue(ItemBrushProperty);
			}
			set
			{
				this.SetValue(ItemBrushProperty, value);
			}
		}

		#endregion Brush

		#region Thickness

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.Thickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ThicknessProperty = DependencyProperty.
				Register(ThicknessPropertyName,
				typeof(double),
				typeof(LinearGraphTooltipDataContext),
				new PropertyMetadata(0.0, (d, e) => (d as LinearGraphTooltipDataContext).RaisePropertyChanged(ThicknessPropertyName, e.OldValue, e.NewValue)));

		/// <summary>
		/// Returns the item's thickness.
		/// </summary>
		public double Thickness
		{
			// Thickness defaults to 0.0, a double literal, so the (double) unboxing in this getter
			// also works before any value is set.
			get { return (double)GetValue(ThicknessProperty); }
			set { SetValue(ThicknessProperty, value); }
		}

		#endregion Thickness

		#region Label

		/// <summary>
		/// Identifies the <see cref="Infragistics.Controls.Gauges.LinearGraphTooltipDataContext.Label"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty LabelProperty =
			DependencyProperty.Register("Label", typeof(string), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(null,
				(d, e) =>
				{
					(d as LinearGraphTooltipDataContext).RaisePropertyChanged("Label", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Gets or sets the label of the item associated with the tooltip.
		/// </summary>
		public string Label
		{
			get
			{
				return (string)this.GetValue(LabelProperty);
			}
			set
			{
				this.SetValue(LabelProperty, value);
			}
		}

		#endregion Label

		#endregion Public

		#endregion Properties

		#region Events / Methods / Delegates


		/// <summary>
		/// The callbacks for all six properties route here. The old and new values are passed in
		/// but not used by this base. An override can read them, but one that skips the base call
		/// stops PropertyChanged from firing.
		/// </summary>
		protected virtual void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
		{
			if (this.PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion Events / Methods / Delegates

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs when the value of a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
	}
	#endregion LinearGraphTooltipDataContext

	#region ToolTipInfo

	/// <summary>
	/// Plain holder for one tooltip: a Type string, an Index, a Point and the
	/// LinearGraphTooltipDataContext to show. It has no behavior or validation of its own.
	/// </summary>
	internal class ToolTipInfo
	{
		public string Type { get; set; }
		public int Index { get; set; }
		public Infragistics.Portable.Point Point { get; set; }
		public LinearGraphTooltipDataContext DataContext { get; set; }
	}

	#endregion ToolTipInfo
}

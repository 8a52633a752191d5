using System;
using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
using Infragistics.Portable.Runtime;
using System.Collections.ObjectModel;
using Infragistics.Portable.Components;
using Infragistics.Portable.Graphics.Media;

/// <summary>
/// Internal model for one colored range on a linear gauge. Each value lives in a dependency
/// property whose change callback funnels into OnPropertyChanged, so listeners hear about every
/// change made through the property or through SetValue directly.
/// </summary>
[Widget("Range")]
[MainWidget("LinearGraphRange")]
[BlazorElement]
[XamWrapperWidget("LinearGraphRange")]
[XamiOSWidget("LinearGraphRange")]
[XamAndroidWidget("LinearGraphRange")]
[XamiOSTreatAsDouble]
[XamWrapper]
[WidgetDependencyProperty]
[WFWidget("LinearGraphRange")]
[WfWidgetDescription(true)]
[TSWidget("LinearGraphRange")]
[UwpWidget("XamLinearGraphRange")]
internal class XamLinearGraphRange : DependencyObject, INotifyPropertyChanged, IWidgetInternalObject
{
	#region Members
	/// <summary>
	/// These constants must match the names passed to DependencyProperty.Register and to
	/// OnPropertyChanged below; PropertyChanged carries only the name, so a mismatch leaves
	/// listeners unable to tell which value moved.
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

    /// <summary>
    /// Wrapper exposed to the platform side. It stays null until assigned; the interface getter
    /// below builds a new wrapper on each read while it is null.
    /// </summary>
    internal Win.DataVisualization.LinearGraphRange ExternalObject;

	#endregion 
	#region Constructor
	public XamLinearGraphRange()
	{		
	}

    #endregion
        
    #region Events

    /// <summary>
    /// Called before a property is updated.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="oldValue">Old value.</param>
    /// <param name="newValue">New value.</param>
    protected virtual void PropertyUpdateOverride(string propertyName, object oldValue, object newValue) { }

    /// <summary>
    /// Runs the override hook first, then raises PropertyChanged, so a subclass sees the old and
    /// new values before any listener is told. Only the property name reaches listeners; the old
    /// and new values go to the hook alone.
    /// </summary>
    private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
    {
        this.PropertyUpdateOverride(propertyName, oldValue, newValue);

        // Nobody may be subscribed, so the event is checked for null before it is invoked.
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Raised to notify clients that a property value has changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
		    #region Properties

    /// <summary>
    /// Identifies the <see cref="Name"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name",
        typeof(string), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(null, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("Name", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="Name"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [XamWPSuppressWidgetMember]
    public string Name
    {
        get
        {
            return (string)this.GetValue(NameProperty);
        }
        set
        {
            this.SetValue(NameProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="Brush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty BrushProperty = DependencyProperty.Register("Brush",
        typeof(Brush), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(null, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("Brush", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="Brush"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    public Brush Brush
    {
        get
        {
            return (Brush)this.GetValue(BrushProperty);
        }
        set
        {
            this.SetValue(BrushProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="Outline"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register("Outline",
        typeof(Brush), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(null, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("Outline", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="Outline"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    public Brush Outline
    {
        get
        {
            return (Brush)this.GetValue(OutlineProperty);
        }
        set
        {
            this.SetValue(OutlineProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="StartValue"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register("StartValue",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("StartValue", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="StartValue"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double StartValue
    {
        // StartValue and EndValue default to NaN, meaning unset; code reading them has to test
        // with double.IsNaN, because NaN never equals itself.
        get
        {
            return (double)this.GetValue(StartValueProperty);
        }
        set
        {
            this.SetValue(StartValueProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="EndValue"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register("EndValue",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("EndValue", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="EndValue"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double EndValue
    {
        get
        {
            return (double)this.GetValue(EndValueProperty);
        }
        set
        {
            this.SetValue(EndValueProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="InnerStartExtent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty InnerStartExtentProperty = DependencyProperty.Register("InnerStartExtent",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("InnerStartExtent", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="InnerStartExtent"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double InnerStartExtent
    {
        // All four extents default to NaN as well, so an extent left unset is not zero and must
        // not be used in arithmetic without a NaN check, since NaN spreads through every sum or
        // product.
        get
        {
            return (double)this.GetValue(InnerStartExtentProperty);
        }
        set
        {
            this.SetValue(InnerStartExtentProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="InnerEndExtent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty InnerEndExtentProperty = DependencyProperty.Register("InnerEndExtent",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("InnerEndExtent", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="InnerEndExtent"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double InnerEndExtent
    {
        get
        {
            return (double)this.GetValue(InnerEndExtentProperty);
        }
        set
        {
            this.SetValue(InnerEndExtentProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="OuterStartExtent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty OuterStartExtentProperty = DependencyProperty.Register("OuterStartExtent",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("OuterStartExtent", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="OuterStartExtent"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double OuterStartExtent
    {
        get
        {
            return (double)this.GetValue(OuterStartExtentProperty);
        }
        set
        {
            this.SetValue(OuterStartExtentProperty, value);
        }
    }
    /// <summary>
    /// Identifies the <see cref="OuterEndExtent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty OuterEndExtentProperty = DependencyProperty.Register("OuterEndExtent",
        typeof(double), 
		typeof(XamLinearGraphRange),
        new PropertyMetadata(double.NaN, (o, e) => 
            {
                ((XamLinearGraphRange)o).OnPropertyChanged("OuterEndExtent", e.OldValue, e.NewValue);
            }));

    /// <summary>
    /// Gets or sets the <see cref="OuterEndExtent"/> for this <see cref="XamLinearGraphRange"/>
    /// </summary>
    [WidgetDefaultNumber(Double.NaN)]
    public double OuterEndExtent
    {
        get
        {
            return (double)this.GetValue(OuterEndExtentProperty);
        }
        set
        {
            this.SetValue(OuterEndExtentProperty, value);
        }
    }
	
	/// <summary>
	/// Identifies the <see cref="StrokeThickness"/> dependency property.
	/// </summary>
	public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", 
		typeof(double), typeof(XamLinearGraphRange), new PropertyMetadata(1d, (o, e) =>
			{
				((XamLinearGraphRange)o).OnPropertyChanged("StrokeThickness", e.OldValue, e.NewValue);
			}));
	/// <summary>
	/// Gets or sets the <see cref="StrokeThickness"/> for this <see cref="XamLinearGraphRange"/>
	/// </summary>
	[WidgetDefaultNumber(1)]
	[TreatAsDP()]
	[JAVASuppressWidgetMember]
	public double StrokeThickness
	{
		// Unlike the other numeric values this defaults to 1, not NaN, so a new range is stroked
		// one unit wide until it is changed.
		get
		{
			return (double)this.GetValue(StrokeThicknessProperty);
		}
		set
		{
			this.SetValue(StrokeThicknessProperty, value);
		}
	}
    #endregion		
	#region IWidgetInternalObject Members
    /// <summary>
    /// Virtual so a subclass can return its own wrapper type; the wrapper is built around this
    /// instance.
    /// </summary>
    internal virtual Win.DataVisualization.LinearGraphRange CreateExternalObject()
    {
        return new Win.DataVisualization.LinearGraphRange(this);
    }
    /// <summary>
    /// Falls back to a new wrapper when none is stored. The result is not kept in ExternalObject,
    /// so two reads without an assignment give two different objects.
    /// </summary>
    object IWidgetInternalObject.ExternalObject
    {
        get { return this.ExternalObject ?? this.CreateExternalObject(); }
    }
	#endregion
}
// ---------------------------------------------------------------------------

/// <summary>
/// A collection class for <see cref="XamLinearGraphRange"/> items.
/// </summary>
internal class LinearGraphRangeCollection : ObservableCollection<XamLinearGraphRange>
{
    #region Constructors
    /// <summary>
    /// Holds no extra logic; it exists so ranges can be passed as one named collection type that
    /// still raises collection-change notifications.
    /// </summary>
    public LinearGraphRangeCollection() : base()
    {
    }

    #endregion // Constructors
}
// ---------------------------------------------------------------------------
}

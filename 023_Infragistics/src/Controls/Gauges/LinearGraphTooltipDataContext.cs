using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
using Infragistics.Portable.Components;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;

// This is the data context for the tooltip of the chart.
[EditorBrowsable(EditorBrowsableState.Never)]
[DontObfuscate]
internal class LinearGraphTooltipDataContext : DependencyObject, INotifyPropertyChanged
{
	#region Members
    /// <summary>
    /// Must match the names given when Thickness and Outline are registered below, because
    /// listeners tell the properties apart by this name alone.
    /// </summary>
    internal const string ThicknessPropertyName = "Thickness";
    internal const string OutlinePropertyName = "Outline";
	#endregion 

	#region Properties

			// Identifies the <see cref="LinearGraphTooltipDataContext.Label"/> dependency property.
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(LinearGraphTooltipDataContext),
			new PropertyMetadata(null, (o, e) =>
			{
				(o as LinearGraphTooltipDataContext).RaisePropertyChanged("Label", e.OldValue, e.NewValue);

			}));

        // Identifies the <see cref="LinearGraphTooltipDataContext.Item"/> dependency property.
        public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
            "Item", typeof(object), typeof(LinearGraphTooltipDataContext),
			new PropertyMetadata(null, (o, e) =>
			{
				(o as LinearGraphTooltipDataContext).RaisePropertyChanged("Item", e.OldValue, e.NewValue);
			}));

        // Identifies the <see cref="LinearGraphTooltipDataContext.ItemName"/> dependency property.
        public static readonly DependencyProperty ItemNameProperty = DependencyProperty.Register(
            "ItemName", typeof(object), typeof(LinearGraphTooltipDataContext),
			new PropertyMetadata(null, (o, e) =>
			{
				(o as LinearGraphTooltipDataContext).RaisePropertyChanged("ItemName", e.OldValue, e.NewValue);
			}));

		// Identifies the <see cref="LinearGraphTooltipDataContext.Brush"/> dependency property.
        public static readonly DependencyProperty ItemBrushProperty = DependencyProperty.Register(
            "ItemBrush", typeof(Brush), typeof(LinearGraphTooltipDataContext),
			new PropertyMetadata(null, (o, e) =>
				{
					(o as LinearGraphTooltipDataContext).RaisePropertyChanged("ItemBrush", e.OldValue, e.NewValue);
				}));

		/// <summary>
		/// Gets or sets the underlying item to display in the tooltip.
		/// </summary>
		[Weak()]
		public object Item
		{
			// Marked weak, which suggests the tooltip should not be what keeps the item alive; a
			// reader may find it gone and should handle null.
			get
			{
                return this.GetValue(ItemProperty);
			}
            set
            {
                this.SetValue(ItemProperty, value);
            }
		}

		/// <summary>
		/// Gets or sets the ItemName's value to display in the tooltip.
		/// </summary>
		public string ItemName
		{
			// ItemNameProperty is registered as object, so a non-string value set through SetValue
			// would make this cast throw.
			get { 
                return (string)this.GetValue(ItemNameProperty); 
            }
			set { 
                this.SetValue(ItemNameProperty, value); 
            }
		}

		/// <summary>
		/// Gets or sets the color that the tooltip item outline should be.
		/// </summary>
		public Brush Outline
		{
			get { 
                return (Brush)this.GetValue(OutlineProperty); 
            }
			set { 
                this.SetValue(OutlineProperty, value); 
            }
		}

		/// <summary>
		/// Gets or sets the color that the tooltip item should be.
		/// </summary>
		public Brush Brush
		{
			// The CLR name is Brush, but the dependency property and the change notification use
			// "ItemBrush"; listeners must watch for "ItemBrush", not "Brush".
			get { 
                return (Brush)this.GetValue(ItemBrushProperty); 
            }
			set { 
                this.SetValue(ItemBrushProperty, value); 
            }
		}

        /// <summary>
        /// Identifies the <see cref="Thickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty = DependencyProperty.Register("Thickness", typeof(double), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(0d, (o, e) =>
        {
            ((o as LinearGraphTooltipDataContext)).RaisePropertyChanged("Thickness", e.OldValue, e.NewValue);
        }));

        /// <summary>
        /// Gets or sets the <see cref="Thickness"/>
        /// </summary>
        public double Thickness
        {
            // Defaults to 0, not 1 as on the range, so a tooltip swatch has no outline width until
            // one is set.
            get
            {
                return (double)this.GetValue(LinearGraphTooltipDataContext.ThicknessProperty);
            }
            set
            {
                this.SetValue(LinearGraphTooltipDataContext.ThicknessProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Outline"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register("Outline", typeof(Brush), typeof(LinearGraphTooltipDataContext), new PropertyMetadata(null, (sender, e) =>
        {
            ((sender as LinearGraphTooltipDataContext)).RaisePropertyChanged("Outline", e.OldValue, e.NewValue);
        }));

    /// <summary>
    /// Gets or sets the <see cref="Label"/> displayed in the Tooltip
    /// </summary>
    public string Label
    {
        get
        {
            return (string)this.GetValue(LinearGraphTooltipDataContext.LabelProperty);
        }
        set
        {
            this.SetValue(LinearGraphTooltipDataContext.LabelProperty, value);
        }
    }
	#endregion
	#region Methods

	/// <summary>
	/// Raises the Property Changed method
	/// </summary>
	/// <param name="propertyName">Name of the property.</param>
	/// <param name="oldValue">Old value.</param>
	/// <param name="newValue">New value.</param>
	protected virtual void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
	{
		// Only the property name is forwarded; the old and new values are there for overrides to
		// use and are dropped here.
		if (null != this.PropertyChanged)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	#endregion
	#region Events
	/// <summary>
	/// Raised when a property value has changed.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	#endregion

}
}

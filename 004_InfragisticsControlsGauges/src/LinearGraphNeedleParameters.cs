/*
 * Holds the settings that describe a linear gauge needle: its extents along the scale, its widths
 * at the base and at the point, a default width, and a shape. Each field-backed setter raises
 * PropertyChanged only when the stored value actually changes. LinearGraphNeedlePreparer reads an
 * instance, replaces NaN values with defaults that depend on the shape, and writes the results
 * back into the same object. It then builds the needle outline from those values.
 */
using System.ComponentModel;
namespace Infragistics.Controls.Gauges
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LinearGraphNeedleParameters : INotifyPropertyChanged
	{
		/// <summary>
		/// Every geometry value starts as NaN, which marks it as unset. The preparer later replaces
		/// each NaN with a default derived from NeedleShape and DefaultWidth.
		/// </summary>
		private double _outerExtent = double.NaN;
		private double _innerExtent = double.NaN;
		private double _innerBaseWidth = double.NaN;
		private double _outerBaseWidth = double.NaN;
		private double _innerPointWidth = double.NaN;
		private double _outerPointWidth = double.NaN;
		private double _innerPointExtent = double.NaN;
		private double _outerPointExtent = double.NaN;
		/// <summary>
		/// This is the base size for any width left as NaN. If DefaultWidth is also NaN, those
		/// widths stay NaN.
		/// </summary>
		private double _defaultWidth = double.NaN;
		private LinearGraphNeedleShape _needleShape = LinearGraphNeedleShape.Needle;

		/// <summary>
		/// These two have no backing field and raise no change notification. The preparer reads
		/// ScaleOrientation to choose between the horizontal and vertical point layouts.
		/// </summary>
		public LinearScaleOrientation ScaleOrientation { get; set; }
		public bool IsScaleInverted { get; set; }

		public double OuterExtent
		{
			get { return _outerExtent; }
			set
			{
				// The comparison suppresses notification for an unchanged value. Because NaN never
				// equals NaN, assigning NaN to a field that is already NaN still raises
				// PropertyChanged.
				if (_outerExtent != value)
				{
					_outerExtent = value;
					this.OnPropertyChanged("OuterExtent");
				}
			}
		}

		public double InnerExtent
		{
			get { return _innerExtent; }
			set
			{
				if (_innerExtent != value)
				{
					_innerExtent = value;
					this.OnPropertyChanged("InnerExtent");
				}
			}
		}

		public double InnerBaseWidth
		{
			get { return _innerBaseWidth; }
			set
			{
				if (_innerBaseWidth != value)
				{
					_innerBaseWidth = value;
					this.OnPropertyChanged("InnerBaseWidth");
				}
			}
		}

		public double OuterBaseWidth
		{
			get { return _outerBaseWidth; }
			set
			{
				if (_outerBaseWidth != value)
				{
					_outerBaseWidth = value;
					this.OnPropertyChanged("OuterBaseWidth");
				}
			}
		}

		public double InnerPointWidth
		{
			get { return _innerPointWidth; }
			set
			{
				if (_innerPointWidth != value)
				{
					_innerPointWidth = value;
					this.OnPropertyChanged("InnerPointWidth");
				}
			}
		}

		public double OuterPointWidth
		{
			get { return _outerPointWidth; }
			set
			{
				if (_outerPointWidth != value)
				{
					_outerPointWidth = value;
					this.OnPropertyChanged("OuterPointWidth");
				}
			}
		}

		public double InnerPointExtent
		{
			get { return _innerPointExtent; }
			set
			{
				if (_innerPointExtent != value)
				{
					_innerPointExtent = value;
					this.OnPropertyChanged("InnerPointExtent");
				}
			}
		}

		public double OuterPointExtent
		{
			get { return _outerPointExtent; }
			set
			{
				if (_outerPointExtent != value)
				{
					_outerPointExtent = value;
					this.OnPropertyChanged("OuterPointExtent");
				}
			}
		}

		public double DefaultWidth
		{
			get { return _defaultWidth; }
			set
			{
				if (_defaultWidth != value)
				{
					_defaultWidth = value;
					this.OnPropertyChanged("DefaultWidth");
				}
			}
		}

		public LinearGraphNeedleShape NeedleShape
		{
			get { return _needleShape; }
			set
			{
				if (_needleShape != value)
				{
					_needleShape = value;
					this.OnPropertyChanged("NeedleShape");
				}
			}
		}

		/// <summary>
		/// Copies the ten field-backed values. ScaleOrientation and IsScaleInverted are not
		/// assigned, so the copy keeps their default values. The copy's setters raise no events
		/// here because nothing has subscribed to it yet.
		/// </summary>
		internal LinearGraphNeedleParameters Clone()
		{
			return new LinearGraphNeedleParameters()
			{
				OuterExtent = this.OuterExtent,
				InnerExtent = this.InnerExtent,
				InnerBaseWidth = this.InnerBaseWidth,
				OuterBaseWidth = this.OuterBaseWidth,
				InnerPointExtent = this.InnerPointExtent,
				OuterPointExtent = this.OuterPointExtent,
				InnerPointWidth = this.InnerPointWidth,
				OuterPointWidth = this.OuterPointWidth,
				NeedleShape = this.NeedleShape,
				DefaultWidth = this.DefaultWidth
			};
		}


		#region INotifyPropertyChanged Implementation

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion INotifyPropertyChanged Implementation
	}
}

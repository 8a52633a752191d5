using System;
using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
    /// <summary>
    /// Needle geometry inputs. Every numeric value starts as NaN, meaning unset, and
    /// LinearGraphNeedlePreparer replaces NaN with a shape-dependent default. ScaleOrientation and
    /// IsScaleInverted are plain auto-properties and raise no change notification.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class LinearGraphNeedleParameters : INotifyPropertyChanged
    {
        #region Members
        private double _outerExtent = double.NaN;
        private double _innerExtent = double.NaN;
        private double _innerBaseWidth = double.NaN;
        private double _outerBaseWidth = double.NaN;
        private double _innerPointWidth = double.NaN;
        private double _outerPointWidth = double.NaN;
        private double _innerPointExtent = double.NaN;
        private double _outerPointExtent = double.NaN;
        private double _defaultWidth = double.NaN;
        /// <summary>
        /// The default shape is Needle, which also selects the 0.45 inner point default in the
        /// preparer.
        /// </summary>
        private LinearGraphNeedleShape _needleShape = LinearGraphNeedleShape.Needle;
        #endregion // Members
        #region Properties
        /// <summary>
        /// Gets or sets the orientation of the linear scale.
        /// </summary>
        /// <value>The orientation of the linear scale.</value>
        public LinearScaleOrientation ScaleOrientation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the scale axis is inverted.
        /// </summary>
        public bool IsScaleInverted { get; set; }
        /// <summary>
        /// Gets or sets the outer extent.
        /// </summary>
        public double OuterExtent
        {
            get { return _outerExtent; }
            set
            {
                // Equality guard: an event is raised only on a real change. A NaN value never
                // compares equal, so setting NaN again still raises the event.
                if (_outerExtent != value)
                {
                    _outerExtent = value;
                    OnPropertyChanged("OuterExtent");
                }
            }
        }
        /// <summary>
        /// Gets or sets the inner extent.
        /// </summary>
        public double InnerExtent
        {
            get { return _innerExtent; }
            set
            {
                if (_innerExtent != value)
                {
                    _innerExtent = value;
                    OnPropertyChanged("InnerExtent");
                }
            }
        }
        /// <summary>
        /// Gets or sets the inner base width.
        /// </summary>
        public double InnerBaseWidth
        {
            get { return _innerBaseWidth; }
            set
            {
                if (_innerBaseWidth != value)
                {
                    _innerBaseWidth = value;
                    OnPropertyChanged("InnerBaseWidth");
                }
            }
        }
        /// <summary>
        /// Gets or sets the outer base width.
        /// </summary>
        public double OuterBaseWidth
        {
            get { return _outerBaseWidth; }
            set
            {
                if (_outerBaseWidth != value)
                {
                    _outerBaseWidth = value;
                    OnPropertyChanged("OuterBaseWidth");
                }
            }
        }
        /// <summary>
        /// Gets or sets the inner point width.
        /// </summary>
        public double InnerPointWidth
        {
            get { return _innerPointWidth; }
            set
            {
                if (_innerPointWidth != value)
                {
                    _innerPointWidth = value;
                    OnPropertyChanged("InnerPointWidth");
                }
            }
        }
        /// <summary>
        /// Gets or sets the outer point width.
        /// </summary>
        public double OuterPointWidth
        {
            get { return _outerPointWidth; }
            set
            {
                if (_outerPointWidth != value)
                {
                    _outerPointWidth = value;
                    OnPropertyChanged("OuterPointWidth");
                }
            }
        }
        /// <summary>
        /// Gets or sets the inner point extent.
        /// </summary>
        public double InnerPointExtent
        {
            get { return _innerPointExtent; }
            set
            {
                if (_innerPointExtent != value)
                {
                    _innerPointExtent = value;
                    OnPropertyChanged("InnerPointExtent");
                }
            }
        }
        /// <summary>
        /// Gets or sets the outer point extent.
        /// </summary>
        public double OuterPointExtent
        {
            get { return _outerPointExtent; }
            set
            {
                if (_outerPointExtent != value)
                {
                    _outerPointExtent = value;
                    OnPropertyChanged("OuterPointExtent");
                }
            }
        }
        /// <summary>
        /// Gets or sets the default width.
        /// </summary>
        public double DefaultWidth
        {
            get { return _defaultWidth; }
            set
            {
                if (_defaultWidth != value)
                {
                    _defaultWidth = value;
                    OnPropertyChanged("DefaultWidth");
                }
            }
        }
        /// <summary>
        /// Gets or sets the needle shape.
        /// </summary>
        public LinearGraphNeedleShape NeedleShape
        {
            get { return _needleShape; }
            set
            {
                if (_needleShape != value)
                {
                    _needleShape = value;
                    OnPropertyChanged("NeedleShape");
                }
            }
        }
        #endregion //Properties
        #region Methods
        /// <summary>
        /// Returns a clone of this LinearGraphNeedleParameters.
        /// </summary>
        /// <returns>A <see cref="Infragistics.Controls.Gauges.LinearGraphNeedleParameters"/>.</returns>
        internal LinearGraphNeedleParameters Clone()
        {
            // ScaleOrientation and IsScaleInverted are not copied, so a clone always has their
            // default values. Because the object initializer goes through the setters, change
            // events are raised on the new instance, which has no handlers yet.
            return (new LinearGraphNeedleParameters()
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
                DefaultWidth = this.DefaultWidth,
            });
        }
        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(String propertyName)
        {
            // The local null check is required because the event has no handlers until something
            // subscribes.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion //Methods
        #region Events
        /// <summary>
        /// Occurs when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion //Events
    }
}

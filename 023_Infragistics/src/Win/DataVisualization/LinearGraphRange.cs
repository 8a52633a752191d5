using System;
using System.ComponentModel;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Represents a range of values within a linear graph.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The range is represented by a highlighted portion of a linear graph.
    /// </para>
    /// </remarks>
    public class LinearGraphRange : Infragistics.Portable.Runtime.IWidgetExternalObject
    {
        /// <summary>
        /// Every property except Brush and Outline is stored only on this wrapped range; the field
        /// is readonly so the pairing cannot change.
        /// </summary>
        internal readonly Infragistics.Controls.Gauges.XamLinearGraphRange _implementation;

        /// <summary>
        /// Brushes are cached here because the wrapped range holds a converted copy, and the getter
        /// must return the object the caller set.
        /// </summary>
        private Brush _brush;
        private Brush _outline;
        private PropertyChangedEventHandler _propertyChanged;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of LinearGraphRange.
        /// </summary>
        public LinearGraphRange()
            : this(new Infragistics.Controls.Gauges.XamLinearGraphRange())
        {
        } 
        #endregion

        #region Internal Constructor

        internal LinearGraphRange(Infragistics.Controls.Gauges.XamLinearGraphRange impl)
        {
            _implementation = impl;
            // This back-reference lets code holding only the wrapped range find its wrapper.
            _implementation.ExternalObject = this;
        } 
        #endregion

        /// <summary>
        /// Gets or sets the brush that used to fill the range.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_Brush")]
        public Brush Brush
        {
            get
            {
                return _brush;
            }
            set
            {
                // The conversion is skipped when the same reference is set again; an equal but
                // different brush is still converted.
                if (_brush != value)
                {
                    _brush = value;
                    // The wrapped range receives the converted brush from ToBrush; the original is
                    // kept in _brush for the getter.
                    Implementation.Brush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="Brush"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeBrush()
        {
            // Null is the default, so only a set brush is written out.
            return Brush != null;
        }

        /// <summary>
        /// Resets the <see cref="Brush"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBrush()
        {
            Brush = null;
        }

        /// <summary>
        /// Gets or sets the end limit of the range.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_EndValue")]
        public double EndValue
        {
            get
            {
                return Implementation.EndValue;
            }
            set
            {
                Implementation.EndValue = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="EndValue"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeEndValue()
        {
            // NaN is the default here, and Equals is used because NaN == NaN is false while
            // NaN.Equals(NaN) is true.
            return !EndValue.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="EndValue"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEndValue()
        {
            // NaN marks the value as unset; it is the value that ShouldSerializeEndValue treats as
            // the default.
            EndValue = double.NaN;
        }

        internal Infragistics.Controls.Gauges.XamLinearGraphRange Implementation
        {
            get
            {
                return this._implementation;
            }
        }

        /// <summary>
        /// Gets or sets the position of the end of the range measured from the start, relative to the length of the graph bar.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_InnerEndExtent")]
        public double InnerEndExtent
        {
            get
            {
                return Implementation.InnerEndExtent;
            }
            set
            {
                Implementation.InnerEndExtent = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="InnerEndExtent"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeInnerEndExtent()
        {
            // Equals is needed for the NaN check, since comparing with == would always report a
            // change.
            return !InnerEndExtent.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="InnerEndExtent"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetInnerEndExtent()
        {
            InnerEndExtent = double.NaN;
        }

        /// <summary>
        /// Gets or sets the position of the start of the range, relative to the length of the graph bar.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_InnerStartExtent")]
        public double InnerStartExtent
        {
            get
            {
                return Implementation.InnerStartExtent;
            }
            set
            {
                Implementation.InnerStartExtent = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="InnerStartExtent"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeInnerStartExtent()
        {
            return !InnerStartExtent.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="InnerStartExtent"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetInnerStartExtent()
        {
            InnerStartExtent = double.NaN;
        }

        object Infragistics.Portable.Runtime.IWidgetExternalObject.InternalObject
        {
            get
            {
                return this.Implementation;
            }
        }

        /// <summary>
        /// Gets or sets the name as a reference for property bindings.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_Name")]
        public string Name
        {
            get
            {
                return Implementation.Name;
            }
            set
            {
                Implementation.Name = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="Name"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeName()
        {
            return Name != null;
        }

        /// <summary>
        /// Resets the <see cref="Name"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetName()
        {
            Name = null;
        }

        /// <summary>
        /// Gets or sets the fixed outer end margin of the range, without considering other factors
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_OuterEndExtent")]
        public double OuterEndExtent
        {
            get
            {
                return Implementation.OuterEndExtent;
            }
            set
            {
                Implementation.OuterEndExtent = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="OuterEndExtent"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeOuterEndExtent()
        {
            return !OuterEndExtent.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="OuterEndExtent"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOuterEndExtent()
        {
            OuterEndExtent = double.NaN;
        }

        /// <summary>
        /// Gets or sets the fixed outer start margin of the range, without considering other factors
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_OuterStartExtent")]
        public double OuterStartExtent
        {
            get
            {
                return Implementation.OuterStartExtent;
            }
            set
            {
                Implementation.OuterStartExtent = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="OuterStartExtent"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeOuterStartExtent()
        {
            return !OuterStartExtent.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="OuterStartExtent"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOuterStartExtent()
        {
            OuterStartExtent = double.NaN;
        }

        /// <summary>
        /// Gets or sets the brush used to outline the range.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_Outline")]
        public Brush Outline
        {
            get
            {
                return _outline;
            }
            set
            {
                // As with Brush, only a new reference triggers the conversion, and the original is
                // kept for the getter.
                if (_outline != value)
                {
                    _outline = value;
                    Implementation.Outline = Brush.ToBrush(value);

                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="Outline"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeOutline()
        {
            return Outline != null;
        }

        /// <summary>
        /// Resets the <see cref="Outline"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOutline()
        {
            Outline = null;
        }

        /// <summary>
        /// Gets or sets the start limit of the range.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_StartValue")]
        public double StartValue
        {
            get
            {
                return Implementation.StartValue;
            }
            set
            {
                Implementation.StartValue = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="StartValue"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeStartValue()
        {
            return !StartValue.Equals(double.NaN);
        }

        /// <summary>
        /// Resets the <see cref="StartValue"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStartValue()
        {
            StartValue = double.NaN;
        }

        /// <summary>
        /// Gets or sets the thickness of the border used to outline the range.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_P_StrokeThickness")]
        public double StrokeThickness
        {
            get
            {
                return Implementation.StrokeThickness;
            }
            set
            {
                Implementation.StrokeThickness = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="StrokeThickness"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeStrokeThickness()
        {
            // The default thickness is 1, matching ResetStrokeThickness; any other value,
            // including 0, is written out.
            return !StrokeThickness.Equals(1d);
        }

        /// <summary>
        /// Resets the <see cref="StrokeThickness"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStrokeThickness()
        {
            StrokeThickness = 1d;
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public virtual void Reset()
        {
            // Each reset goes through its property setter, so the wrapped range is updated too,
            // not just this wrapper's fields.
            ResetBrush();
            ResetEndValue();
            ResetInnerEndExtent();
            ResetInnerStartExtent();
            ResetName();
            ResetOuterEndExtent();
            ResetOuterStartExtent();
            ResetOutline();
            ResetStartValue();
            ResetStrokeThickness(); 
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so a handler removed between the null check and the
            // call cannot cause a null call.
            var propertyChanged = _propertyChanged;
            if (propertyChanged != null)
            {
                // No setter in this class calls this method, so PropertyChanged is only raised
                // when a derived class calls it.
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        [LocalizedDescription("LD_LinearGraphRange_E_PropertyChanged")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The event is backed by a plain delegate field with no locking, so adding and
                // removing from several threads at once can lose a handler.
                this._propertyChanged = (PropertyChangedEventHandler)System.Delegate.Combine(this._propertyChanged, value);
            }
            remove
            {
                this._propertyChanged = (PropertyChangedEventHandler)System.Delegate.Remove(this._propertyChanged, value);
            }
        }
    }
}

using System;
using Infragistics.Controls.Charts;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.DataVisualization.UltraWinDataChart.Design;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Represents an abstract class for horizontally anchored category series.
    /// </summary>
	public abstract class HorizontalAnchoredCategorySeries : AnchoredCategorySeries
	{
        #region Fields
        /// <summary>
        /// Wrapper of the x axis, filled lazily from the implementation's axis when unset, so axes
        /// assigned only on the implementation side are still returned.
        /// </summary>
        private CategoryAxisBase _xAxis;
        private NumericYAxis _yAxis;
        /// <summary>
        /// Ids are kept apart from the axis links so a designer-loaded chart can store them before
        /// its axes exist; Empty means no axis is expected.
        /// </summary>
        private System.Guid _xAxisId = System.Guid.Empty;
        private System.Guid _yAxisId = System.Guid.Empty;
        #endregion Fields

        internal HorizontalAnchoredCategorySeries(Infragistics.Controls.Charts.HorizontalAnchoredCategorySeries impl)
			: base(impl)
		{

		}

		internal Infragistics.Controls.Charts.HorizontalAnchoredCategorySeries Implementation
		{
			get
			{
				return (Infragistics.Controls.Charts.HorizontalAnchoredCategorySeries)_implementation;
			}
		}

        #region Properties
        /// <summary>
        /// Gets or sets the XAxis.
        /// </summary>
        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(UITypeEditor))]
        [TypeConverter(typeof(AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_HorizontalAnchoredCategorySeries_P_XAxis")]
        [LocalizedCategory("LC_Behavior")]
        public CategoryAxisBase XAxis
        {
            get 
            {
                if (this._xAxis == null && 
                    this.Implementation.XAxis != null)
                {
                    // The cast yields null when the implementation's axis wraps something other
                    // than a CategoryAxisBase, and the lookup then repeats on every get.
                    this._xAxis = this.Implementation.XAxis.ExternalObject as CategoryAxisBase;
                }

                return this._xAxis;

            }
            set 
            {
                this._xAxis = value;
                if (this._xAxis == null)
                {
                    this.Implementation.XAxis = null;
                    // Clearing the id as well keeps FixupAxisReferences from reattaching the
                    // removed axis on a later pass.
                    this._xAxisId = System.Guid.Empty;
                }
                else
                {
                    // The wrapper and the implementation must point at the same axis; assigning
                    // only the field would leave the drawn series on the old axis.
                    this.Implementation.XAxis = this._xAxis.Implementation;
                }
            }
        }

        /// <summary>
        /// Retrieves whether the XAxis property was changed from the default value and needs to be serialized.
        /// </summary>
		/// <returns>A bool indicating whether or not to serialize.</returns>
        protected bool ShouldSerializeXAxis()
        {
            // Reads through the getter, so an axis set only on the implementation also counts as
            // set.
            return this.XAxis != null;
        }

		/// <summary>
		/// Resets the Axis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}

		/// <summary>
		/// Gets or sets the YAxis.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[TypeConverter(typeof(AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_HorizontalAnchoredCategorySeries_P_YAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericYAxis YAxis
        {
			get 
            {
                if (this._yAxis == null &&
                    this.Implementation.YAxis != null)
                {
                    this._yAxis = this.Implementation.YAxis.ExternalObject as NumericYAxis;
                }

                return this._yAxis;

			}
            set
            {
                this._yAxis = value;
                if (this._yAxis == null)
                {
                    this.Implementation.YAxis = null;
                    this._yAxisId = System.Guid.Empty;
                }
                else
                {
                    this.Implementation.YAxis = this._yAxis.Implementation;
                }
            }
		}

		/// <summary>
		/// Returns whether the YAxis property changed from the default value and requires serialization.
		/// </summary>
		/// <returns>A bool indicating whether or not to serialize.</returns>
		protected bool ShouldSerializeYAxis()
		{
			return this.YAxis != null;
		}

		/// <summary>
		/// Resets the axis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}

		/// <summary>
		/// Gets or sets the value for the x axis id
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public System.Guid XAxisId
        {
            // A linked axis's own Id wins over the stored one, so the serialized id follows the
            // current axis even if it was never copied into the field.
            get 
            {
                if (this.XAxis != null)
                {
                    return this.XAxis.Id;
                }

                return this._xAxisId; 
            }
            set { this._xAxisId = value; }
        }

		/// <summary>
		/// Returns whether the XAxisId property changed from the default value and requires serialization.
		/// </summary>
		/// <returns>A bool indicating whether or not to serialize.</returns>
		protected internal bool ShouldSerializeXAxisId()
		{
			return (!object.Equals(this.XAxisId, System.Guid.Empty));
		}

		/// <summary>
		/// Gets or sets the value for the y axis id
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public System.Guid YAxisId
        {
            get 
            {
                if (this.YAxis != null)
                {
                    return this.YAxis.Id;
                }

                return this._yAxisId; 
            }
            set { this._yAxisId = value; }
        }

		/// <summary>
		/// Returns whether the YAxisId property changed from the default value and requires serialization.
		/// </summary>
		/// <returns>A bool indicating whether or not to serialize.</returns>
		protected internal bool ShouldSerializeYAxisId()
		{
			return (!object.Equals(this.YAxisId, System.Guid.Empty));
		}

        #endregion Properties

        #region Overrides

		/// <summary>
		/// Called after loading to turn the stored ids into axis links; an axis with an Empty id is
		/// skipped and keeps its current link.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
        {
			Axis axis = null;
            if (this.ShouldSerializeXAxisId())
            {
                // The current axis is passed along with the id, presumably as a fallback when no
                // axis in the collection matches.
                axis = Series.AxisFromId(axes, this.XAxisId, this.XAxis);
				// A found axis of the wrong kind becomes null, which also clears the stored id
				// through the setter.
				this.XAxis = axis as CategoryAxisBase;
            }

			if (this.ShouldSerializeYAxisId())
			{
				axis = Series.AxisFromId(axes, this.YAxisId, this.YAxis);
				this.YAxis = axis as NumericYAxis;
			}	
        }

		/// <summary>
		/// setId false links the axis but leaves the stored id untouched, for callers that manage
		/// ids themselves.
		/// </summary>
		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			if (propName == "XAxis")
			{
				this.XAxis = result as CategoryAxisBase;

				if (setId)
				{
					// result is dereferenced here, so a null result with setId true throws after
					// the axis has already been cleared.
					this.XAxisId = result.Id;
				}

			}
			else if (propName == "YAxis")
			{
				this.YAxis = result as NumericYAxis;

				if (setId)
				{
					this.YAxisId = result.Id;
				}
			}
		}

        /// <summary>
        /// Resets the properties of the series to their default value.
        /// </summary>
		public override void Reset()
		{
			// The axis links are cleared before the base reset runs, so the base code no longer
			// sees these axes.
			this.ResetInternal();
			base.Reset();
		}

		private void ResetInternal()
		{
			this.ResetXAxis();
			this.ResetYAxis();
		}
		#endregion Overrides

	}
}

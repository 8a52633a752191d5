/*
 * Wraps a horizontal range category series from the chart engine so a Windows Forms designer can
 * edit and persist its two axes: a category x-axis and a numeric y-axis. Each axis property caches
 * a wrapper and passes that wrapper's engine axis to the engine series. A parallel Guid id lets
 * the designer persist each axis by reference. After loading, FixupAxisReferences turns the stored
 * ids back into axes from the chart's axes collection. Reset clears both axes, and with them their
 * stored ids, before the base reset runs.
 */
using Axis = Infragistics.Controls.Charts.Axis;
using HorizontalRangeCategorySeries = Infragistics.Controls.Charts.HorizontalRangeCategorySeries;
using Series = Infragistics.Controls.Charts.Series;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Portable;
using Infragistics.Win.DataVisualization.UltraWinDataChart.Design;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Contract which describes the members exposed by series which should be marked as horizontal
	/// </summary>
	public abstract class HorizontalRangeCategorySeries : RangeCategorySeries
	{
		#region Constructor
		/// <summary>
		/// A stored id is only read back while no axis is attached; once an axis is set, XAxisId
		/// and YAxisId report that axis's own Id instead.
		/// </summary>
		private Guid _xAxisId = Guid.Empty;
		private Guid _yAxisId = Guid.Empty;

		internal HorizontalRangeCategorySeries(Infragistics.Controls.Charts.HorizontalRangeCategorySeries impl)
			: base(impl)
		{

		}
		#endregion // Constructor

		#region Implementation
		internal new Infragistics.Controls.Charts.HorizontalRangeCategorySeries Implementation
		{
			// Re-types the base implementation so that the engine series' XAxis and YAxis members
			// can be reached.
			get { return (Infragistics.Controls.Charts.HorizontalRangeCategorySeries)this._implementation; }
		}
		#endregion // Implementation

		#region Properties

		#region XAxis

		private CategoryAxisBase _xAxis;

		/// <summary>
		/// The x-axis associated with this <see cref="Series" />.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_HorizontalRangeCategorySeries_P_XAxis")]
		[LocalizedCategory("LC_Behavior")]
		public CategoryAxisBase XAxis
		{
			get
			{
				// Adopts the wrapper attached to the engine axis when none is cached. If that
				// wrapper is not a CategoryAxisBase, the field stays null and the lookup repeats
				// on every read.
				if (_xAxis == null && this.Implementation.XAxis != null)
					this._xAxis = this.Implementation.XAxis.ExternalObject as CategoryAxisBase;

				return this._xAxis;
			}
			set
			{
				// A null value detaches the engine axis and forgets the stored id, so
				// ShouldSerializeXAxisId then returns false. A non-null value leaves the stored id
				// alone, because XAxisId reads the attached axis's Id first.
				this._xAxis = value;

				if (this._xAxis == null)
				{
					this.Implementation.XAxis = null;
					this._xAxisId = Guid.Empty;
				}
				else
					this.Implementation.XAxis = this._xAxis.Implementation;
			}
		}

		/// <summary>
		/// Returns whether or not the <see cref="P:XAxis" /> property has changed from its default value.
		/// </summary>
		protected bool ShouldSerializeXAxis()
		{
			return (this.XAxis != null);
		}

		/// <summary>
		/// Resets the <see cref="P:XAxis" /> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}
		#endregion // XAxis

		#region YAxis

		private NumericYAxis _yAxis;

		/// <summary>
		/// The y-axis associated with this <see cref="Series" />.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_HorizontalRangeCategorySeries_P_YAxis")]
		[LocalizedCategory("LC_Behavior")]
		public NumericYAxis YAxis
		{
			get
			{
				// Same lazy adoption as XAxis, but the engine axis's wrapper must be a
				// NumericYAxis to be cached.
				if (_yAxis == null && this.Implementation.YAxis != null)
					this._yAxis = this.Implementation.YAxis.ExternalObject as NumericYAxis;

				return this._yAxis;
			}
			set
			{
				this._yAxis = value;

				if (this._yAxis == null)
				{
					this.Implementation.YAxis = null;
					this._yAxisId = Guid.Empty;
				}
				else
					this.Implementation.YAxis = this._yAxis.Implementation;
			}
		}

		/// <summary>
		/// Returns whether or not the <see cref="P:YAxis" /> property has changed from its default value.
		/// </summary>
		protected bool ShouldSerializeYAxis()
		{
			return (this.YAxis != null);
		}

		/// <summary>
		/// Resets the <see cref="P:YAxis" /> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}
		#endregion // YAxis

		#region XAxisId
		/// <summary>
		/// Hidden from the property grid yet serialized visibly, unlike XAxis whose serialization
		/// is hidden, so designer code persists the axis as a Guid that FixupAxisReferences
		/// resolves later.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Guid XAxisId
		{
			get
			{
				if (XAxis != null)
				{
					return XAxis.Id;
				}
				return _xAxisId;
			}
			set
			{
				// Only records the id; no axis is looked up until FixupAxisReferences runs.
				_xAxisId = value;
			}
		}

		/// <summary>
		/// Determines whether <see cref="XAxisId"/> should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeXAxisId()
		{
			// An empty Guid means there is neither an attached axis nor a stored id, which also
			// tells FixupAxisReferences to leave that axis untouched.
			return !XAxisId.Equals(Guid.Empty);
		}

		#endregion // XAxisId

		#region YAxisId
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Guid YAxisId
		{
			get
			{
				if (YAxis != null)
				{
					return YAxis.Id;
				}
				return _yAxisId;
			}
			set
			{
				_yAxisId = value;
			}
		}

		/// <summary>
		/// Determines whether <see cref="YAxisId"/> should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeYAxisId()
		{
			return !YAxisId.Equals(Guid.Empty);
		}

		#endregion // YAxisId
		#endregion // Properties

		#region Methods
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis result = null;
			// Each axis is resolved only when its id is non-empty, and the current axis is passed
			// along with the id. Example: after loading, XAxisId holds G and XAxis is null, so
			// whatever AxisFromId(axes, G, null) returns is attached. A result of the wrong axis
			// type casts to null, and the setter then also clears the stored id.
			if (ShouldSerializeXAxisId())
			{
				result = Series.AxisFromId(axes, XAxisId, XAxis);
				this.XAxis = result as CategoryAxisBase;
			}
			if (ShouldSerializeYAxisId())
			{
				result = Series.AxisFromId(axes, YAxisId, YAxis);
                this.YAxis = result as NumericYAxis;
			}
		}

        internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
        {
            // Dispatches on the property name; names other than "XAxis" and "YAxis" do nothing.
            // With setId true the id is copied from result after the axis is set, so the id is
            // kept even when the cast failed and the axis became null.
            if (propName == "XAxis")
            {
                this.XAxis = result as CategoryAxisBase;
                if (setId)
                {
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

		#endregion // Methods

		#region Reset

		/// <summary>
		/// Resets the properties of this control.
		/// </summary>
		public override void Reset()
		{
			// Clears the axes first, which also empties their stored ids, and then lets the base
			// class reset its own properties.
			this.ResetInternal();
			base.Reset();
		}
		private void ResetInternal()
		{
			this.ResetXAxis();
			this.ResetYAxis();
		}

		#endregion //Reset
	}
}

/*
 * Wraps a horizontal stacked series from the chart engine, exposing a category x-axis and a
 * numeric y-axis for the Windows Forms designer. Each axis setter caches the wrapper and pushes
 * its engine axis into the engine series, while each getter can recover the wrapper from the
 * engine axis. Guid ids stand in for the axes during designer serialization. FixupAxisReferences
 * later matches those ids against the chart's axes collection and reattaches the axes. Reset
 * detaches both axes before the base class resets.
 */
using Axis = Infragistics.Controls.Charts.Axis;
using HorizontalStackedSeriesBase = Infragistics.Controls.Charts.HorizontalStackedSeriesBase;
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
	public abstract class HorizontalStackedSeriesBase : StackedSeriesBase
	{
		#region Constructor
		/// <summary>
		/// Fallback ids used only while the matching axis property is null; setting an axis to null
		/// resets its id here to Guid.Empty.
		/// </summary>
		private Guid _xAxisId = Guid.Empty;
		private Guid _yAxisId = Guid.Empty;

		internal HorizontalStackedSeriesBase(Infragistics.Controls.Charts.HorizontalStackedSeriesBase impl)
			: base(impl)
		{

		}
		#endregion // Constructor

		#region Implementation
		internal new Infragistics.Controls.Charts.HorizontalStackedSeriesBase Implementation
		{
			// Exposes the engine series as its horizontal stacked type so its axis members are
			// reachable.
			get { return (Infragistics.Controls.Charts.HorizontalStackedSeriesBase)this._implementation; }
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
		[LocalizedDescription("LD_HorizontalStackedSeriesBase_P_XAxis")]
		[LocalizedCategory("LC_Behavior")]
		public CategoryAxisBase XAxis
		{
			get
			{
				// When nothing is cached, takes the wrapper stored on the engine axis. If that
				// wrapper is not a CategoryAxisBase, the field stays null and the check runs again
				// on the next read.
				if (_xAxis == null && this.Implementation.XAxis != null)
					this._xAxis = this.Implementation.XAxis.ExternalObject as CategoryAxisBase;

				return this._xAxis;
			}
			set
			{
				this._xAxis = value;

				// Clearing the axis also empties the stored id so nothing is serialized for it.
				// Assigning an axis does not touch the stored id, since XAxisId prefers the
				// attached axis's Id.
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
		[LocalizedDescription("LD_HorizontalStackedSeriesBase_P_YAxis")]
		[LocalizedCategory("LC_Behavior")]
		public NumericYAxis YAxis
		{
			get
			{
				// The engine y-axis wrapper is adopted only if it is a NumericYAxis.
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
		/// The designer writes this Guid instead of the axis object, because XAxis has hidden
		/// serialization.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Guid XAxisId
		{
			// The attached axis's Id wins over the stored value, so a stale stored id is ignored
			// while an axis is set.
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
				_xAxisId = value;
			}
		}

		/// <summary>
		/// Determines whether <see cref="XAxisId"/> should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeXAxisId()
		{
			// True whenever an attached axis or a stored id yields a non-empty Guid.
			// FixupAxisReferences uses the same test to decide whether to resolve the axis.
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
			// Resolves each axis only when it has an id, passing the id and the current axis to
			// AxisFromId. For instance, a loaded YAxisId of G with YAxis null gives
			// AxisFromId(axes, G, null), and the result is attached if it is a NumericYAxis.
			// Otherwise the axis and its stored id are cleared.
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
            // Property names other than "XAxis" and "YAxis" are ignored. When setId is true,
            // result's Id is written after the axis assignment, so it stays stored even if the
            // cast produced null.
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
			// Axes and their ids are cleared before the base class resets the rest of the series.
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

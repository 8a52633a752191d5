using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics;
using Infragistics.Controls.Charts;
using System.Runtime.InteropServices;
using System;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents an abstract base class for category series with vertical anchoring.
	/// </summary>
	public abstract class VerticalAnchoredCategorySeries : AnchoredCategorySeries
	{
		#region Members

		/// <summary>
		/// Cached wrapper for the engine's X axis. It is filled lazily by the getter and stays null
		/// until an axis is found or set.
		/// </summary>
		NumericXAxis _xAxis;
		CategoryYAxis _yAxis;
		/// <summary>
		/// This holds the X axis id read back from designer serialization until FixupAxisReferences
		/// resolves it. It is cleared when XAxis is set to null.
		/// </summary>
		System.Guid _xAxisId = System.Guid.Empty;
		System.Guid _yAxisId = System.Guid.Empty;

		#endregion Members

		#region Constructor

		internal VerticalAnchoredCategorySeries(Controls.Charts.VerticalAnchoredCategorySeries impl) : base(impl)
		{
		}

		#endregion Constructor

		#region Properties
		#region Internal

		internal Controls.Charts.VerticalAnchoredCategorySeries Implementation
		{
			get { return (Controls.Charts.VerticalAnchoredCategorySeries)this._implementation; }
		}

		#endregion Internal
		#region Public

		/// <summary>
		/// Gets or sets a <see cref="Win.DataVisualization.NumericXAxis"/> to be used with the series.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_VerticalAnchoredCategorySeries_P_XAxis")]
		[LocalizedCategory("LC_Behavior")]
		public NumericXAxis XAxis
		{
			get
			{
				// If an axis was assigned on the engine, this lookup recovers its wrapper through
				// ExternalObject. It is cached only when the wrapper is a NumericXAxis.
				if (this._xAxis == null)
				{
					__IAxis o = this.Implementation.XAxis as __IAxis;
					if (o != null)
					{
						this._xAxis = o.ExternalObject as NumericXAxis;
					}
				}

				return this._xAxis;
			}
			set
			{
				this._xAxis = value;

				if (this._xAxis == null)
				{
					this.Implementation.XAxis = null;
					// The pending id is cleared along with the axis. Otherwise XAxisId would
					// return the old id and a later fixup would restore the removed axis.
					this._xAxisId = System.Guid.Empty;
				}
				else
				{
					this.Implementation.XAxis = this._xAxis.Implementation;
				}
			}
		}
		/// <summary>
		/// Returns true or false indicating whether the XAxis property requires serialization.
		/// </summary>
		protected bool ShouldSerializeXAxis()
		{
			return this.XAxis != null;
		}

		/// <summary>
		/// Resets XAxis to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}

		/// <summary>
		/// Gets or sets a <see cref="CategoryYAxis"/> to be used with the series.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_VerticalAnchoredCategorySeries_P_YAxis")]
		[LocalizedCategory("LC_Behavior")]
		public CategoryYAxis YAxis
		{
			get
			{
				if (this._yAxis == null)
				{
					__IAxis o = this.Implementation.YAxis as __IAxis;
					if (o != null)
					{
						this._yAxis = o.ExternalObject as CategoryYAxis;
					}
				}

				return this._yAxis;
			}
			set
			{
				this._yAxis = value;

				if (this._yAxis == null)
				{
					this.Implementation.YAxis = null;
					// The pending id is cleared with the axis, so fixup cannot bring back a Y axis
					// that was removed.
					this._yAxisId = System.Guid.Empty;
				}
				else
				{
					this.Implementation.YAxis = this._yAxis.Implementation;
				}
			}
		}
		/// <summary>
		/// Returns true or false indicating whether the YAxis property requires serialization.
		/// </summary>
		protected bool ShouldSerializeYAxis()
		{
			return this.YAxis != null;
		}

		/// <summary>
		/// Resets YAxis to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}

		/// <summary>
		/// Stores axis identifier to be used later on in the fixup operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Guid XAxisId
		{
			get
			{
				// A live axis id overrides the stored id, so the serialized id always reflects the
				// current axis.
				if (this.XAxis != null)
				{
					return this.XAxis.Id;
				}
				else
				{
					return this._xAxisId;
				}
			}
			set
			{
				_xAxisId = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the XAxisId property requires serialization.
		/// </summary>
		protected internal bool ShouldSerializeXAxisId()
		{
			return !object.Equals(this.XAxisId, Guid.Empty);
		}

		/// <summary>
		/// Stores axis identifier to be used later on in the fixup operation.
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
				else
				{
					return this._yAxisId;
				}
			}
			set
			{
				_yAxisId = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the YAxisId property requires serialization.
		/// </summary>
		protected internal bool ShouldSerializeYAxisId()
		{
			return !object.Equals(this.YAxisId, Guid.Empty);
		}

		/// <summary>
		/// This resolves the stored ids into axes after designer load. An empty id leaves that axis
		/// alone. A resolved axis of the wrong type becomes null through the as-cast, which clears
		/// both the axis and its id.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axis = null;

			if (this.ShouldSerializeXAxisId())
			{
				axis = Series.AxisFromId(axes, this.XAxisId, this.XAxis);
				this.XAxis = axis as NumericXAxis;
			}
			if (this.ShouldSerializeYAxisId())
			{
				axis = Series.AxisFromId(axes, this.YAxisId, this.YAxis);
				this.YAxis = axis as CategoryYAxis;
			}
		}

		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			// Unknown property names are ignored. When setId is true, result must not be null.
			if (propName == "XAxis")
			{
				this.XAxis = result as NumericXAxis;
				if (setId)
					this.XAxisId = result.Id;
			}
			else if (propName == "YAxis")
			{
				this.YAxis = result as CategoryYAxis;
				if (setId)
					this.YAxisId = result.Id;
			}
		}

		#endregion Public
		#endregion Properties

		#region Methods
		#region Public

		/// <summary>
		/// Returns whether an axis can be assigned to the XAxis.
		/// </summary>
		/// <param name="axis"></param>
		public bool CanUseAsXAxis(object axis)
		{
			return this.Implementation.CanUseAsXAxis(axis);
		}

		/// <summary>
		/// Returns whether an axis can be assigned to the YAxis.
		/// </summary>
		/// <param name="axis"></param>
		public bool CanUseAsYAxis(object axis)
		{
			return this.Implementation.CanUseAsYAxis(axis);
		}

		/// <summary>
		/// <see cref="Series.Reset"/>
		/// </summary>
		public override void Reset()
		{
			// Only the axes are cleared here. Every other setting is reset by the base class.
			this.ResetInternal();

			base.Reset();
		}

		private void ResetInternal()
		{
			this.ResetXAxis();
			this.ResetYAxis();
		}

		#endregion Public
		#endregion Methods
	}
}

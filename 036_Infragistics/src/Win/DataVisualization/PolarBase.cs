using System;
using Infragistics.Collections;
using Infragistics.Shared;
using Infragistics.Attributes;
using Infragistics.Controls.Charts;
using Infragistics.Collections.Serialization;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Util;
using Infragistics.Win.DataVisualization;
using Infragistics.Win.DataVisualization.Design;
using System.Drawing.Design;
using Infragistics.Win.DataVisualization.UltraWinDataChart.Design;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Base for polar series: it links numeric angle and radius axes, holds angle and radius member
	/// paths and trend-line settings, and forwards them to the wrapped polar series.
	/// </summary>
	public abstract class PolarBase : MarkerSeries
	{
		#region Constructor

		internal PolarBase(Infragistics.Controls.Charts.PolarBase impl) : base(impl)
		{
		
		}

		#endregion Constructor

		#region Properties

		#region Public Properties

		#region ActualTrendLineBrush
		
		/// <summary>
		/// Returns the resolved TrendLineBrush.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public Brush ActualTrendLineBrush
		{
			get
			{
				return Infragistics.Win.DataVisualization.Brush.FromBrush( this.Implementation.ActualTrendLineBrush );
			}
		}
		#endregion //ActualTrendLineBrush

		#region AngleAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_PolarBase_P_AngleAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericAngleAxis AngleAxis
		{
		
			get
			{
				// The cache is filled lazily from the wrapped axis's ExternalObject. Here the
				// angle axis must be a NumericAngleAxis, not the category angle axis used by
				// radial series.
				if ( this._angleAxis == null && this.Implementation.AngleAxis != null )
				{
					this._angleAxis = ( this.Implementation.AngleAxis.ExternalObject as NumericAngleAxis );
				}
				return this._angleAxis;
			}
			set
			{
				this._angleAxis = value;

                // Clearing the axis also clears its id, so it is not linked again after loading.
                if (this._angleAxis == null)
                {
                    this.Implementation.AngleAxis = null;
                    this._angleAxisId = Guid.Empty;
                }
                else
                {
				    this.Implementation.AngleAxis = this._angleAxis.Implementation;
                }
			}
		}

		private NumericAngleAxis _angleAxis;

		/// <summary>
		/// This method should be used to determine whether to serialize the <b>AngleAxis</b> property.
		/// </summary>
		protected bool ShouldSerializeAngleAxis()
		{
			return ( this.AngleAxis != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAngleAxis()
		{
			this.AngleAxis = null;
		}

		#endregion // AngleAxis

		#region AngleMemberPath

        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_PolarBase_P_AngleMemberPath")]
		public string AngleMemberPath
		{
		
			get
			{
				return this.Implementation.AngleMemberPath;
			}
			set
			{
				this.Implementation.AngleMemberPath = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>AngleMemberPath</b> property.
		/// </summary>
		protected bool ShouldSerializeAngleMemberPath()
		{
			return ( this.AngleMemberPath != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAngleMemberPath()
		{
			this.AngleMemberPath = null;
		}

		#endregion // AngleMemberPath




		#region ClipSeriesToBounds

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PolarBase_P_ClipSeriesToBounds")]
		public bool ClipSeriesToBounds
		{
		
			get
			{
				return this.Implementation.ClipSeriesToBounds;
			}
			set
			{
				this.Implementation.ClipSeriesToBounds = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>ClipSeriesToBounds</b> property.
		/// </summary>
		protected bool ShouldSerializeClipSeriesToBounds()
		{
			// The default is false, so only true is written.
			return this.ClipSeriesToBounds;
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetClipSeriesToBounds()
		{
			this.ClipSeriesToBounds = false;
		}

		#endregion // ClipSeriesToBounds

		#region Implementation

		/// <summary>
		/// Narrows Implementation to the polar type given to the constructor.
		/// </summary>
		internal new Infragistics.Controls.Charts.PolarBase Implementation
		{
		
			get
			{
				return (Infragistics.Controls.Charts.PolarBase)this._implementation;
			}
		}


		#endregion // Implementation




		#region MaximumMarkers

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PolarBase_P_MaximumMarkers")]
		public int MaximumMarkers
		{
		
			get
			{
				return this.Implementation.MaximumMarkers;
			}
			set
			{
				this.Implementation.MaximumMarkers = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>MaximumMarkers</b> property.
		/// </summary>
		protected bool ShouldSerializeMaximumMarkers()
		{
			// 400 must stay equal to the value ResetMaximumMarkers restores.
			return !( this.MaximumMarkers == 400 );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaximumMarkers()
		{
			this.MaximumMarkers = 400;
		}

		#endregion // MaximumMarkers

		#region RadiusAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_PolarBase_P_RadiusAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericRadiusAxis RadiusAxis
		{
		
			get
			{
				// Filled lazily from the wrapped radius axis; if that object is not a
				// NumericRadiusAxis, the getter returns null.
				if ( this._radiusAxis == null && this.Implementation.RadiusAxis != null )
				{
					this._radiusAxis = ( this.Implementation.RadiusAxis.ExternalObject as NumericRadiusAxis );
				}
				return this._radiusAxis;
			}
			set
			{
				this._radiusAxis = value;

                // A null radius axis also resets its id to Guid.Empty.
                if (this._radiusAxis == null)
                {
                    this.Implementation.RadiusAxis = null;
                    this._radiusAxisId = Guid.Empty;
                }
                else
                {
				    this.Implementation.RadiusAxis = this._radiusAxis.Implementation;
                }
			}
		}

		private NumericRadiusAxis _radiusAxis;

		/// <summary>
		/// This method should be used to determine whether to serialize the <b>RadiusAxis</b> property.
		/// </summary>
		protected bool ShouldSerializeRadiusAxis()
		{
			return ( this.RadiusAxis != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRadiusAxis()
		{
			this.RadiusAxis = null;
		}

		#endregion // RadiusAxis

		#region RadiusMemberPath

        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_PolarBase_P_RadiusMemberPath")]
		public string RadiusMemberPath
		{
		
			get
			{
				return this.Implementation.RadiusMemberPath;
			}
			set
			{
				this.Implementation.RadiusMemberPath = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>RadiusMemberPath</b> property.
		/// </summary>
		protected bool ShouldSerializeRadiusMemberPath()
		{
			return ( this.RadiusMemberPath != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRadiusMemberPath()
		{
			this.RadiusMemberPath = null;
		}

		#endregion // RadiusMemberPath




		#region TrendLineBrush

		private Brush _trendLineBrush;

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PolarBase_P_TrendLineBrush")]
		public Brush TrendLineBrush
		{
		
			get
			{
				return this._trendLineBrush;
			}
			set
			{
                // The wrapper brush is kept for the getter, and its converted form is sent down
                // only when the reference changes.
                if (this._trendLineBrush != value)
                {
                    this._trendLineBrush = value;


                    this.Implementation.TrendLineBrush = Infragistics.Win.DataVisualization.Brush.ToBrush(value);

                }
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>TrendLineBrush</b> property.
		/// </summary>
		protected bool ShouldSerializeTrendLineBrush()
		{
			return ( this.TrendLineBrush != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLineBrush()
		{
			this.TrendLineBrush = null;
		}

		#endregion // TrendLineBrush

		#region TrendLinePeriod

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PolarBase_P_TrendLinePeriod")]
		public int TrendLinePeriod
		{
		
			get
			{
				return this.Implementation.TrendLinePeriod;
			}
			set
			{
				this.Implementation.TrendLinePeriod = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>TrendLinePeriod</b> property.
		/// </summary>
		protected bool ShouldSerializeTrendLinePeriod()
		{
			return !( this.TrendLinePeriod == 7 );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLinePeriod()
		{
			this.TrendLinePeriod = 7;
		}

		#endregion // TrendLinePeriod




		#region TrendLineThickness

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PolarBase_P_TrendLineThickness")]
		public double TrendLineThickness
		{
		
			get
			{
				return this.Implementation.TrendLineThickness;
			}
			set
			{
				this.Implementation.TrendLineThickness = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>TrendLineThickness</b> property.
		/// </summary>
		protected bool ShouldSerializeTrendLineThickness()
		{
			// An exact compare against 1.5, the value that ResetTrendLineThickness restores.
			return !( this.TrendLineThickness.Equals( 1.5 ) );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLineThickness()
		{
			this.TrendLineThickness = 1.5;
		}

		#endregion // TrendLineThickness



		#region TrendLineType

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PolarBase_P_TrendLineType")]
		public Win.DataVisualization.TrendLineType TrendLineType
		{
		
			get
			{
				return ( Win.DataVisualization.TrendLineType )this.Implementation.TrendLineType;
			}
			set
			{
				this.Implementation.TrendLineType = ( Infragistics.Controls.Charts.TrendLineType )value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>TrendLineType</b> property.
		/// </summary>
		protected bool ShouldSerializeTrendLineType()
		{
			return ( this.TrendLineType != Infragistics.Win.DataVisualization.TrendLineType.None );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLineType()
		{
			this.TrendLineType = Infragistics.Win.DataVisualization.TrendLineType.None;
		}

		#endregion // TrendLineType



		#region TrendLineZIndex

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PolarBase_P_TrendLineZIndex")]
		public int TrendLineZIndex
		{
		
			get
			{
				return this.Implementation.TrendLineZIndex;
			}
			set
			{
				this.Implementation.TrendLineZIndex = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>TrendLineZIndex</b> property.
		/// </summary>
		protected bool ShouldSerializeTrendLineZIndex()
		{
			// For polar series the z-index default is 1, unlike 1001 on scatter series. This check
			// and ResetTrendLineZIndex must use the same value.
			return !( this.TrendLineZIndex == 1 );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLineZIndex()
		{
			this.TrendLineZIndex = 1;
		}

		#endregion // TrendLineZIndex




		#region UseCartesianInterpolation

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_PolarBase_P_UseCartesianInterpolation")]
		public bool UseCartesianInterpolation
		{
		
			get
			{
				return this.Implementation.UseCartesianInterpolation;
			}
			set
			{
				this.Implementation.UseCartesianInterpolation = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>UseCartesianInterpolation</b> property.
		/// </summary>
		protected bool ShouldSerializeUseCartesianInterpolation()
		{
			// The default is true, so only false is serialized.
			return !( this.UseCartesianInterpolation );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetUseCartesianInterpolation()
		{
			this.UseCartesianInterpolation = true;
		}

		#endregion // UseCartesianInterpolation

		#endregion Public Properties

		#region Internal Properties

		#region AngleAxisId

		private Guid _angleAxisId = Guid.Empty;

		/// <summary>
		/// Setting/Getting the axis id to be used for serialization 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid AngleAxisId
		{
			get
			{
				// A linked axis overrides the stored id.
				if (this.AngleAxis != null)
				{
					return this.AngleAxis.Id;
				}

				return this._angleAxisId;
			}
			set
			{
				this._angleAxisId = value;
			}
		}

		/// <summary>
		/// Returns whether the <b>AngleAxisId</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAngleAxisId()
		{
			return !Object.Equals(this.AngleAxisId, Guid.Empty);
		}

		#endregion // AngleAxisId

		#region RadiusAxisId

		private Guid _radiusAxisId = Guid.Empty;

		/// <summary>
		/// Setting/Getting the axis id to be used for serialization 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid RadiusAxisId
		{
			get
			{
				// A linked radius axis overrides the stored id.
				if (this.RadiusAxis != null)
				{
					return this.RadiusAxis.Id;
				}

				return this._radiusAxisId;
			}
			set
			{
				this._radiusAxisId = value;
			}
		}

		/// <summary>
		/// Returns whether the <b>RadiusAxisId</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeRadiusAxisId()
		{
			return !Object.Equals(this.RadiusAxisId, Guid.Empty);
		}

		#endregion // RadiusAxisId

		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Public Methods


		#region CanUseAsAngleAxis

		/// <summary>
		/// Returns boolean value indicating whether the passed axis can be used as angle axis for the series
		/// </summary>
		/// <returns> value indicating whether the passed axis can be used as angle axis for the series</returns>
		/// <param name="axis">An instance of <b>Axis</b> object</param>
		public bool CanUseAsAngleAxis(object axis)
		{
			return this.Implementation.CanUseAsAngleAxis(axis);
		}

		#endregion // CanUseAsAngleAxis

		#region CanUseAsRadiusAxis

		/// <summary>
		/// Returns boolean value indicating whether the passed axis can be used as radius axis for the series
		/// </summary>
		/// <returns> value indicating whether the passed axis can be used as radius axis for the series</returns>
		/// <param name="axis">An instance of <b>Axis</b> object</param>
		public bool CanUseAsRadiusAxis(object axis)
		{
			return this.Implementation.CanUseAsRadiusAxis(axis);
		}

		#endregion // CanUseAsRadiusAxis

		#region Reset

		/// <summary>
		/// This methods resets all the properties of the object.
		/// </summary>
		public override void Reset()
		{
			// Plain properties are reset first, then the axes (which also clears their ids), then
			// the base class.
			this.ResetAngleMemberPath();
			this.ResetClipSeriesToBounds();
			this.ResetMaximumMarkers();
			this.ResetRadiusMemberPath();
			this.ResetTrendLineBrush();
			this.ResetTrendLinePeriod();
			this.ResetTrendLineThickness();
			this.ResetTrendLineType();
			this.ResetTrendLineZIndex();
			this.ResetUseCartesianInterpolation();
			this.ResetInternal();
			base.Reset();
		}

		private void ResetInternal()
		{
			this.ResetAngleAxis();
			this.ResetRadiusAxis();
		}

		#endregion // Reset



		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Links the axes again by id after loading. An axis that is not found or has the wrong
		/// type leaves the property null and clears its id.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axis = null;
			if (this.ShouldSerializeAngleAxisId())
			{
				axis = Series.AxisFromId(axes, this.AngleAxisId, this.AngleAxis);
				this.AngleAxis = axis as NumericAngleAxis;
			}
			if (this.ShouldSerializeRadiusAxisId())
			{
				axis = Series.AxisFromId(axes, this.RadiusAxisId, this.RadiusAxis);
				this.RadiusAxis = axis as NumericRadiusAxis;
			}
		}

		/// <summary>
		/// Only "AngleAxis" and "RadiusAxis" are handled. When setId is true, result must not be
		/// null.
		/// </summary>
		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			if (propName == "AngleAxis")
			{
				this.AngleAxis = result as NumericAngleAxis;

				if (setId)
					this.AngleAxisId = result.Id;
			}
			else if (propName == "RadiusAxis")
			{
				this.RadiusAxis = result as NumericRadiusAxis;

				if (setId)
					this.RadiusAxisId = result.Id;
			}
		}

		#endregion // Internal Methods
		#endregion Methods
	}
}

using System;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Infragistics.Shared;
using Infragistics.Controls;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Base for scatter series: a wrapper that forwards each property to the wrapped chart series
	/// and adds designer serialization, reset and axis-by-id linking on top.
	/// </summary>
	public abstract class ScatterBase : MarkerSeries
	{
		#region Constructor

		internal ScatterBase(Infragistics.Controls.Charts.ScatterBase impl) : base(impl)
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


		#region Implementation

		/// <summary>
		/// Narrows the base Implementation to the scatter type; the cast assumes the constructor
		/// was given this type, which its signature enforces.
		/// </summary>
		internal new Infragistics.Controls.Charts.ScatterBase Implementation
		{
		
			get
			{
				return (Infragistics.Controls.Charts.ScatterBase)this._implementation;
			}
		}

		#endregion // Implementation




		#region MaximumMarkers

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ScatterBase_P_MaximumMarkers")]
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
			// 400 is the default that ResetMaximumMarkers restores, so only other values are
			// written by the designer.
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

		#region TrendLineBrush

		private Brush _trendLineBrush;

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ScatterBase_P_TrendLineBrush")]
		public Brush TrendLineBrush
		{
		
			get
			{
				return this._trendLineBrush;
			}
			set
			{
                // The wrapper brush is kept here and only its converted form is passed down, so
                // the getter returns the same object that was set rather than a converted copy.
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
        [LocalizedDescription("LD_ScatterBase_P_TrendLinePeriod")]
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
			// 7 must match the value ResetTrendLinePeriod restores, or a reset value would still
			// be serialized.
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
        [LocalizedDescription("LD_ScatterBase_P_TrendLineThickness")]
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
			// An exact floating-point compare against 1.5; any other value, even a close one, is
			// serialized.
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
        [LocalizedDescription("LD_ScatterBase_P_TrendLineType")]
		public Win.DataVisualization.TrendLineType TrendLineType
		{
		
			get
			{
				return ( Win.DataVisualization.TrendLineType )this.Implementation.TrendLineType;
			}
			set
			{
				this.Implementation.TrendLineType = ( Win.DataVisualization.TrendLineType )value;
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
        [LocalizedDescription("LD_ScatterBase_P_TrendLineZIndex")]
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
			// 1001 is the default that ResetTrendLineZIndex restores for this series family.
			return !( this.TrendLineZIndex == 1001 );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTrendLineZIndex()
		{
			this.TrendLineZIndex = 1001;
		}

		#endregion // TrendLineZIndex




		#region XAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_ScatterBase_P_XAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericXAxis XAxis
		{
		
			get
			{
				// The cached wrapper is filled lazily from the wrapped axis's ExternalObject, so
				// an axis assigned directly on the wrapped series still shows up here. If that
				// object is not a NumericXAxis, the cast gives null and the getter keeps returning
				// null.
				if ( this._xAxis == null && this.Implementation.XAxis != null )
				{
					this._xAxis = ( this.Implementation.XAxis.ExternalObject as NumericXAxis );
				}
				return this._xAxis;
			}
			set
			{
				this._xAxis = value;

                // Clearing the axis also clears the stored id, so a cleared axis is not restored
                // by FixupAxisReferences after loading.
                if (this._xAxis == null)
                {
                    this.Implementation.XAxis = null;
                    this._xAxisId = Guid.Empty;
                }
                else
                {
				    this.Implementation.XAxis = this._xAxis.Implementation;
                }
			}
		}

		private NumericXAxis _xAxis;

		/// <summary>
		/// This method should be used to determine whether to serialize the <b>XAxis</b> property.
		/// </summary>
		protected bool ShouldSerializeXAxis()
		{
			// The axis object itself is hidden from designer serialization; this only reports that
			// an axis is set, and the link is written through XAxisId instead.
			return ( this.XAxis != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}

		#endregion // XAxis

		#region XMemberPath

        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_ScatterBase_P_XMemberPath")]
		public string XMemberPath
		{
		
			get
			{
				return this.Implementation.XMemberPath;
			}
			set
			{
				this.Implementation.XMemberPath = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>XMemberPath</b> property.
		/// </summary>
		protected bool ShouldSerializeXMemberPath()
		{
			return ( this.XMemberPath != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetXMemberPath()
		{
			this.XMemberPath = null;
		}

		#endregion // XMemberPath




		#region YAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_ScatterBase_P_YAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericYAxis YAxis
		{
		
			get
			{
				if ( this._yAxis == null && this.Implementation.YAxis != null )
				{
					this._yAxis = ( this.Implementation.YAxis.ExternalObject as NumericYAxis );
				}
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
                {
				    this.Implementation.YAxis = this._yAxis.Implementation;
                }
			}
		}

		private NumericYAxis _yAxis;

		/// <summary>
		/// This method should be used to determine whether to serialize the <b>YAxis</b> property.
		/// </summary>
		protected bool ShouldSerializeYAxis()
		{
			return ( this.YAxis != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}

		#endregion // YAxis

		#region YMemberPath

        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_ScatterBase_P_YMemberPath")]
		public string YMemberPath
		{
		
			get
			{
				return this.Implementation.YMemberPath;
			}
			set
			{
				this.Implementation.YMemberPath = value;
			}
		}


		/// <summary>
		/// This method should be used to determine whether to serialize the <b>YMemberPath</b> property.
		/// </summary>
		protected bool ShouldSerializeYMemberPath()
		{
			return ( this.YMemberPath != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetYMemberPath()
		{
			this.YMemberPath = null;
		}

		#endregion //YMemberPath

		#endregion Public Properties

		#region Internal Properties

		#region XAxisId

		private Guid _xAxisId = Guid.Empty;

		/// <summary>
		/// Setting/Getting the axis id to be used for serialization 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid XAxisId
		{
			get
			{
				// A linked axis takes priority over the stored id, so the id always follows the
				// current axis. The field is only used while no axis is linked, for example
				// between loading and FixupAxisReferences.
				if (this.XAxis != null)
				{
					return this.XAxis.Id;
				}

				return this._xAxisId;
			}
			set
			{
				this._xAxisId = value;
			}
		}

		/// <summary>
		/// Returns whether the <b>XAxisId</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeXAxisId()
		{
			// Guid.Empty means "no axis", so an unlinked series writes no id.
			return !Object.Equals(this.XAxisId, Guid.Empty);
		}

		#endregion // XAxisId

		#region YAxisId

		private Guid _yAxisId = Guid.Empty;

		/// <summary>
		/// Setting/Getting the axis id to be used for serialization 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid YAxisId
		{
			get
			{
				if (this.YAxis != null)
				{
					return this.YAxis.Id;
				}

				return this._yAxisId;
			}
			set
			{
				this._yAxisId = value;
			}
		}

		/// <summary>
		/// Returns whether the <b>YAxisId</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeYAxisId()
		{
			return !Object.Equals(this.YAxisId, Guid.Empty);
		}

		#endregion // YAxisId

		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region Reset

		/// <summary>
		/// This methods resets all the properties of the object.
		/// </summary>
		public override void Reset()
		{
			// Plain properties are reset first and the axes after them, then the base class resets
			// the properties it owns.
			this.ResetMaximumMarkers();
			this.ResetTrendLineBrush();
			this.ResetTrendLinePeriod();
			this.ResetTrendLineThickness();
			this.ResetTrendLineType();
			this.ResetTrendLineZIndex();
			this.ResetXMemberPath();	
			this.ResetYMemberPath();
			this.ResetInternal();
			base.Reset();
		}

		/// <summary>
		/// Clearing both axes also sets both stored ids to Guid.Empty, through the XAxis and YAxis
		/// setters.
		/// </summary>
		private void ResetInternal()
		{
			this.ResetXAxis();
			this.ResetYAxis();
		}

		#endregion // Reset



		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Called after loading to turn the stored ids back into axis objects from the chart's
		/// axes. Each axis is handled only if it has a non-empty id. If the found axis is not of
		/// the expected type, the cast gives null and the link and its id are cleared.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axis = null;
			if (this.ShouldSerializeXAxisId())
			{
				// The current axis is passed in along with the id, for AxisFromId to use when
				// looking up the axis.
				axis = Series.AxisFromId(axes, this.XAxisId, this.XAxis);
				this.XAxis = axis as NumericXAxis;
			}
			if (this.ShouldSerializeYAxisId())
			{
				axis = Series.AxisFromId(axes, this.YAxisId, this.YAxis);
				this.YAxis = axis as NumericYAxis;
			}
		}

		/// <summary>
		/// Links an axis by property name. Names other than "XAxis" and "YAxis" are ignored. When
		/// setId is true, result must not be null, because its Id is read.
		/// </summary>
		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			if (propName == "XAxis")
			{
				this.XAxis = result as NumericXAxis;

				// Stores the id in addition to the link. If the XAxis setter cleared the id
				// because the cast gave null, this puts it back.
				if (setId)
					this.XAxisId = result.Id;
			}
			else if (propName == "YAxis")
			{
				this.YAxis = result as NumericYAxis;

				if (setId)
					this.YAxisId = result.Id;
			}
		}

		#endregion // Internal Methods
		#endregion Methods
	}
}

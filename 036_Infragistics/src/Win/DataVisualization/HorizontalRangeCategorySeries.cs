namespace Infragistics.Win.DataVisualization
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using Infragistics.Controls.Charts;
	using Infragistics.Serialization;
	using Infragistics.Win.DataVisualization.UltraWinDataChart.Design;
	using System.ComponentModel.Design.Serialization;
	
	
	/// <summary>
	/// This class inherits from RangeCategorySeries and screens its properties to expose only those that are contextually significant for the HorizontalRangeCategorySeries. Set properties of this class to configure the display of the series.
	/// </summary>
	public abstract class HorizontalRangeCategorySeries :  RangeCategorySeries
	{	
	
	// BACKING FIELDS
		#region Backing Fields

		private CategoryAxisBase _xAxis;
		/// <summary>
		/// The wrapper caches the chart's axis wrappers here; the getters can also fill these
		/// lazily from the implementation's axes.
		/// </summary>
		private NumericYAxis _yAxis;
		/// <summary>
		/// Holds the axis Id read back by the designer until FixupAxisReferences can resolve it
		/// against the chart's axes.
		/// </summary>
		private Guid _xAxisId = Guid.Empty;
		private Guid _yAxisId = Guid.Empty;


		#endregion // Backing Fields

	// CTOR
		#region Constructor
		internal HorizontalRangeCategorySeries(Infragistics.Controls.Charts.HorizontalRangeCategorySeries impl) : base(impl)
		{
		}
		#endregion //Constructor	

		#region ISeriesImpl
		internal Infragistics.Controls.Charts.HorizontalRangeCategorySeries Implementation
		{
			// The cast holds because the only constructor takes an implementation of this exact
			// type.
			get { return (Infragistics.Controls.Charts.HorizontalRangeCategorySeries)this._implementation; }
		}
		#endregion //ISeriesImpl

	#region Base Class Overrides

		#region XAxis

		#region Property

		/// <summary>
		/// Gets or sets the <see cref="CategoryAxisBase"/> to bind the HorizontalRangeCategorySeries to.
		/// </summary>
		[TypeConverter(typeof(AxisConverter))]
		[System.ComponentModel.Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_HorizontalRangeCategorySeries_P_XAxis")]
		public CategoryAxisBase XAxis
		{
			get
			{
				// Lazily recover the wrapper from the implementation's ExternalObject, so an axis
				// set directly on the implementation still shows here. If the cast fails the field
				// stays null and the next read tries again.
				if (_xAxis == null && this.Implementation.XAxis != null)
				{
					_xAxis = this.Implementation.XAxis.ExternalObject as CategoryAxisBase;
				}
				return _xAxis;
			}
			set
			{
				// The wrapper field is set before the implementation is updated, so the getter
				// reflects the new value even on the null path.
				_xAxis = value;

				if (_xAxis == null)
				{
					// Clearing the axis also clears the stored Id; otherwise a stale Id would keep
					// ShouldSerializeXAxisId true and a later fixup would rebind the old axis.
					this.Implementation.XAxis = null;

					// Serialization
					_xAxisId = Guid.Empty;
				}
				else
				{
					this.Implementation.XAxis = _xAxis.Implementation;
				}
			}
		}

		protected bool ShouldSerializeXAxis()
		{
			// The axis itself is Hidden from designer serialization, so this only affects the
			// property grid's bold or reset state; the Id carries persistence.
			return this.XAxis != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetXAxis()
		{
			this.XAxis = null;
		}		

		#endregion //Property
					
		#endregion //XAxis

		#region YAxis

		#region Property

		/// <summary>
		/// Gets or sets the <see cref="NumericYAxis"/> to bind the HorizontalRangeCategorySeries to.
		/// </summary>
		[TypeConverter(typeof(AxisConverter))]
		[System.ComponentModel.Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_HorizontalRangeCategorySeries_P_YAxis")]
		public NumericYAxis YAxis
		{
			get
			{
				if (_yAxis == null && this.Implementation.YAxis != null)
				{
					_yAxis = this.Implementation.YAxis.ExternalObject as NumericYAxis;
				}
				return _yAxis;
			}
			set
			{
				_yAxis = value;

				if (_yAxis == null)
				{
					this.Implementation.YAxis = null;

					// Serialization
					_yAxisId = Guid.Empty;
				}
				else
				{
					this.Implementation.YAxis = _yAxis.Implementation;
				}
			}
		}

		protected bool ShouldSerializeYAxis()
		{
			return this.YAxis != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYAxis()
		{
			this.YAxis = null;
		}		

		#endregion //Property
					
		#endregion //YAxis

	#endregion //Base Class Overrides

	#region Properties

		#region Public

		#region HorizontalRangeCategorySeries-Specific

		#region XAxisId

		/// <summary>
		/// Identifies the serialized <see cref="CategoryAxisBase"/> assigned to the HorizontalRangeCategorySeries. 
		/// </summary>
		/// <remarks>
		/// The <see cref="XAxis"/> property should not be set at the same time as XAxisId.
		/// </remarks>
		/// <seealso cref="YAxis"/>
		/// <seealso cref="YAxisId"/>
		/// <seealso cref="XAxis"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Guid XAxisId
		{
			get 
			{
				// A bound axis always wins over the stored field, so after fixup the serialized Id
				// tracks the live axis. The setter only writes the field and does not rebind.
				if (this.XAxis != null)
				{
					return this.XAxis.Id;
				}

				return _xAxisId;
			}
			set 
			{
				_xAxisId = value;
			}
		}		

		#endregion //XAxisId

		#region YAxisId

		/// <summary>
		/// Identifies the serialized <see cref="NumericYAxis"/> assigned to the HorizontalRangeCategorySeries.
		/// </summary>
		/// <remarks>
		/// The <see cref="YAxis"/> property should not be set at the same time as YAxisId.
		/// </remarks>
		/// <seealso cref="YAxis"/>
		/// <seealso cref="XAxisId"/>
		/// <seealso cref="XAxis"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Guid YAxisId
		{
			get
			{
				if (this.YAxis != null)
				{
					return this.YAxis.Id;
				}

				return _yAxisId;
			}
			set
			{
				_yAxisId = value;
			}
		}		
		

		#endregion //YAxisId

		#endregion //HorizontalRangeCategorySeries-Specific

		#endregion //Public

	#endregion //Properties	

	#region Methods
		#region Public

		#region ShouldSerializeXAxisId
		
		/// <summary>
		/// Returns true if XAxisId should be serialized.
		/// </summary>
		/// <returns>A <see cref="System.Boolean"/> indicating whether the XAxisId property should be serialized.</returns>
		protected internal bool ShouldSerializeXAxisId()
		{
			// Guid.Empty means "no axis", so an unbound series writes no Id and fixup skips it.
			return !object.Equals(this.XAxisId, Guid.Empty);
		}
		#endregion //ShouldSerializeXAxisId

		#region ShouldSerializeYAxisId

		/// <summary>
		/// Returns true if YAxisId should be serialized.
		/// </summary>
		/// <returns>A <see cref="System.Boolean"/> indicating whether the YAxisId property should be serialized.</returns>
		protected internal bool ShouldSerializeYAxisId()
		{
			return !object.Equals(this.YAxisId, Guid.Empty);
		}
		#endregion //ShouldSerializeYAxisId

		#region Reset
		/// <summary>
		///  Reverts all properties on this series to their default values.
		/// </summary>
		public override void Reset()
		{
			// Axes are cleared before the base reset, so the base sees a series with no axes
			// bound.
			this.ResetInternal();
			base.Reset();
		}
		#endregion //Reset


	#endregion //Public

	#region Private
		#region ResetInternal

		private void ResetInternal()
		{
			this.ResetXAxis();
			this.ResetYAxis();
		}

		#endregion //ResetInternal
		#endregion // Private

		#region Internal

		#region FixupAxisReferences

		/// <summary>
		/// Runs after loading. Each stored Id is matched to an axis in the collection; the current
		/// axis is passed as a fallback. An axis of the wrong kind becomes null through the as
		/// cast, which also clears its Id.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axisResult = null;

			if (this.ShouldSerializeXAxisId())
			{
				axisResult = Series.AxisFromId(axes, this.XAxisId, this.XAxis);
				this.XAxis = axisResult as CategoryAxisBase;
			}

			if (this.ShouldSerializeYAxisId())
			{
				// The X result is reused here, but it was already applied above, so overwriting it
				// is harmless.
				axisResult = AxisFromId(axes, this.YAxisId, this.YAxis);
				this.YAxis = axisResult as NumericYAxis;
			}
		}

		#endregion //FixupAxisReferences	
		
		#region SetAxisProperty
		/// <summary>
		/// Sets the axis property named by <paramref name="propName"/> to <paramref name="result"/>, and optionally its Id property.
		/// </summary>
		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			// Only the names "XAxis" and "YAxis" have an effect; any other name is ignored. With
			// setId, result must be non-null, because its Id is read.
			if (propName == "XAxis")
			{
				this.XAxis = result as CategoryAxisBase;
				if (setId)
				{
					// Writing the Id after the axis changes nothing while the axis is bound,
					// because the getter then returns XAxis.Id. It only matters if the cast
					// produced null.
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
		#endregion SetAxisProperty

		#endregion //Internal

	#endregion // Methods
	}
}

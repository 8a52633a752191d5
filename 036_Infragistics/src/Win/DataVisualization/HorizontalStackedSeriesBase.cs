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
	/// Represents a base for all stacked series that stack horizontally.
	/// </summary>
	public abstract class HorizontalStackedSeriesBase :  StackedSeriesBase
	{	
	// BACKING FIELDS
		#region Backing Fields

		private NumericYAxis _yAxis;
		/// <summary>
		/// Same caching scheme as the range series: wrapper fields are filled lazily from the
		/// implementation, and the Id fields keep designer-loaded Ids until fixup.
		/// </summary>
		private CategoryAxisBase _xAxis;
		private Guid _xAxisId = Guid.Empty;
		private Guid _yAxisId = Guid.Empty;


		#endregion // Backing Fields

	// CTOR
		#region Constructor
		internal HorizontalStackedSeriesBase(Infragistics.Controls.Charts.HorizontalStackedSeriesBase impl) : base(impl)
		{
		}
		#endregion //Constructor	

		#region ISeriesImpl
		internal Infragistics.Controls.Charts.HorizontalStackedSeriesBase Implementation
		{
			// The cast holds because the only constructor takes an implementation of this exact
			// type.
			get { return (Infragistics.Controls.Charts.HorizontalStackedSeriesBase)this._implementation; }
		}
		#endregion //ISeriesImpl

	#region Base Class Overrides

		#region XAxis

		#region Property

		/// <summary>
		/// Gets or sets the category axis bound with the series. 
		/// </summary>
		[TypeConverter(typeof(AxisConverter))]
		[System.ComponentModel.Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_HorizontalStackedSeriesBase_P_XAxis")]
		public CategoryAxisBase XAxis
		{
			get
			{
				// Recovers the wrapper from the implementation's ExternalObject when it isn't
				// cached. If the cast fails the field stays null and is retried on the next read.
				if (_xAxis == null && this.Implementation.XAxis != null)
				{
					_xAxis = this.Implementation.XAxis.ExternalObject as CategoryAxisBase;
				}
				return _xAxis;
			}
			set
			{
				_xAxis = value;

				if (_xAxis == null)
				{
					// The Id is reset along with the axis, so a cleared series neither serializes
					// nor rebinds an old Id.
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
		/// Gets or sets the numeric Y axis bound with the series. 
		/// </summary>
		[TypeConverter(typeof(AxisConverter))]
		[System.ComponentModel.Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_HorizontalStackedSeriesBase_P_YAxis")]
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

		#region HorizontalStackedSeriesBase-Specific

		#region XAxisId

		/// <summary>
		/// Identifies the serialized <see cref="CategoryAxisBase"/> assigned to the HorizontalStackedSeriesBase. 
		/// </summary>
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
				// Prefers the live axis's Id. The stored field is used only while no axis is
				// bound, such as between designer load and fixup.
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
		/// Identifies the serialized <see cref="NumericYAxis"/> assigned to the HorizontalStackedSeriesBase.
		/// </summary>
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

		#endregion //HorizontalStackedSeriesBase-Specific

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
			// An empty Guid marks "unbound". It also gates FixupAxisReferences.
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
			// The axes are reset first; the base reset then runs against a series with no bound
			// axes.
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
		/// Resolves the Ids loaded by the designer into the chart's axis objects. An Id that
		/// resolves to the wrong axis kind leaves the property null and its Id empty.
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
			// Names other than "XAxis" and "YAxis" are ignored. When setId is true, a null result
			// would throw on the Id read.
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
		#endregion SetAxisProperty

		#endregion //Internal

	#endregion // Methods
	}
}

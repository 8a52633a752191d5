using System;
using Infragistics.Shared;
using Infragistics.Controls.Charts;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.DataVisualization;
using System.Drawing.Design;
using Point = System.Drawing.Point;
using Infragistics.Win.DataVisualization.UltraWinDataChart.Design;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Base for radial series: it links a category angle axis and a numeric radius value axis and
	/// forwards its properties to the wrapped radial series.
	/// </summary>
	public abstract class RadialBase : MarkerSeries
	{
		#region Constructor

		internal RadialBase(Infragistics.Controls.Charts.RadialBase impl) : base(impl)
		{
		
		}


		#endregion Constructor

		#region Properties

		#region Public Properties

		#region AngleAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_RadialBase_P_AngleAxis")]
        [LocalizedCategory("LC_Behavior")]
		public CategoryAngleAxis AngleAxis
		{
		
			get
			{
				// The cache is filled lazily from the wrapped axis's ExternalObject. If that
				// object is not a CategoryAngleAxis, the getter returns null.
				if ( this._angleAxis == null && this.Implementation.AngleAxis != null )
				{
					this._angleAxis = ( this.Implementation.AngleAxis.ExternalObject as CategoryAngleAxis );
				}
				return this._angleAxis;
			}
			set
			{
				this._angleAxis = value;

                // A null axis also clears its stored id, so FixupAxisReferences will not link it
                // again.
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

		private CategoryAngleAxis _angleAxis;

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




		#region ClipSeriesToBounds

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialBase_P_ClipSeriesToBounds")]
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
			// The default is false, so the value is serialized only when it is true.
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
		/// Narrows Implementation to the radial type given to the constructor.
		/// </summary>
		internal new Infragistics.Controls.Charts.RadialBase Implementation
		{
		
			get
			{
				return (Infragistics.Controls.Charts.RadialBase)this._implementation;
			}
		}


		#endregion // Implementation




		#region ValueAxis

        [Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_RadialBase_P_ValueAxis")]
        [LocalizedCategory("LC_Behavior")]
		public NumericRadiusAxis ValueAxis
		{
		
			get
			{
				if ( this._valueAxis == null && this.Implementation.ValueAxis != null )
				{
					this._valueAxis = ( this.Implementation.ValueAxis.ExternalObject as NumericRadiusAxis );
				}
				return this._valueAxis;
			}
			set
			{
				this._valueAxis = value;

                if (this._valueAxis == null)
                {
                    this.Implementation.ValueAxis = null;
                    this._valueAxisId = Guid.Empty;
                }
                else
                {
				    this.Implementation.ValueAxis = this._valueAxis.Implementation;
                }
			}
		}

		private NumericRadiusAxis _valueAxis;

		/// <summary>
		/// This method should be used to determine whether to serialize the <b>ValueAxis</b> property.
		/// </summary>
		protected bool ShouldSerializeValueAxis()
		{
			return ( this.ValueAxis != null );
		}

		/// <summary>
		/// This method resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValueAxis()
		{
			this.ValueAxis = null;
		}

		#endregion // ValueAxis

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
				// A linked axis overrides the stored id; the field only matters while no axis is
				// linked, for example during loading.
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
			// Guid.Empty means "no axis linked".
			return !Object.Equals(this.AngleAxisId, Guid.Empty);
		}

		#endregion // AngleAxisId

		#region ValueAxisId

		private Guid _valueAxisId = Guid.Empty;

		/// <summary>
		/// Setting/Getting the axis id to be used for serialization 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid ValueAxisId
		{
			get
			{
				if (this.ValueAxis != null)
				{
					return this.ValueAxis.Id;
				}

				return this._valueAxisId;
			}
			set
			{
				this._valueAxisId = value;
			}
		}

		/// <summary>
		/// Returns whether the <b>ValueAxisId</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeValueAxisId()
		{
			return !Object.Equals(this.ValueAxisId, Guid.Empty);
		}

		#endregion // ValueAxisId

		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region GetAngleFromWorld

		/// <summary>
		/// Returns the angle for the passed in point
		/// </summary>
		/// <param name="world">point in world space</param>
		/// <returns>angle for the passed in point in world space</returns>
		public double GetAngleFromWorld(Point world)
		{
			return this.Implementation.GetAngleFromWorld(Infragistics.Drawing.DVAPIConverters.ConvertPoint(world));
		}

		#endregion // GetAngleFromWorld

		#region GetCategoryWidth

		/// <summary>
		/// Returns the category width of the axis.
		/// </summary>		
		/// <returns>category width of the axis.</returns>
		public double GetCategoryWidth()
		{
			return this.Implementation.GetCategoryWidth();
		}

		#endregion // GetCategoryWidth

		#region GetOffsetValue

		/// <summary>
		/// Returns the offset value of the series.
		/// </summary>
		/// <returns>offset value of the series</returns>
		public double GetOffsetValue()
		{
			return this.Implementation.GetOffsetValue();
		}


		#endregion // GetOffsetValue

		#region Reset

		/// <summary>
		/// This methods resets all the properties of the object.
		/// </summary>
		public override void Reset()
		{
			// Resetting the axes through the setters also clears their ids before the base class
			// reset runs.
			this.ResetClipSeriesToBounds();
			this.ResetInternal();
			base.Reset();
		}

		private void ResetInternal()
		{
			this.ResetAngleAxis();
			this.ResetValueAxis();
		}

		#endregion // Reset



		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Links the axes again by id after loading. An id that is not found, or an axis of the
		/// wrong type, leaves the property null and clears its id.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axis = null;
			if (this.ShouldSerializeAngleAxisId())
			{
				axis = Series.AxisFromId(axes, this.AngleAxisId, this.AngleAxis);
				this.AngleAxis = axis as CategoryAngleAxis;
			}
			if (this.ShouldSerializeValueAxisId())
			{
				axis = Series.AxisFromId(axes, this.ValueAxisId, this.ValueAxis);
				this.ValueAxis = axis as NumericRadiusAxis;
			}
		}

		/// <summary>
		/// Only "AngleAxis" and "ValueAxis" are handled. When setId is true, result must not be
		/// null.
		/// </summary>
		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			if (propName == "AngleAxis")
			{
				this.AngleAxis = result as CategoryAngleAxis;

				if (setId)
					this.AngleAxisId = result.Id;
			}
			else if (propName == "ValueAxis")
			{
				this.ValueAxis = result as NumericRadiusAxis;

				if (setId)
					this.ValueAxisId = result.Id;
			}
		}

		#endregion // Internal Methods
		#endregion Methods
	}
}

using System;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a data series of shapes on a <see cref="GeographicMap"/>.
	/// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute( "Infragistics.Controls.Charts.ScatterPolygonSeries" )]
	public class GeographicShapeSeries : GeographicShapeSeriesBase
	{
		#region Implementation
		internal new Infragistics.Controls.Maps.GeographicShapeSeries Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicShapeSeries)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		/// <summary>
		/// Creates a GeographicShapeSeries.
		/// </summary>
		public GeographicShapeSeries() : this(new Infragistics.Controls.Maps.GeographicShapeSeries())
		{
		}

		/// <summary>
		/// Defaults are applied after the base constructor has stored the engine object.
		/// </summary>
		internal GeographicShapeSeries(Infragistics.Controls.Maps.GeographicShapeSeries impl) : base(impl)
		{
            this.OnCreateImplementation();
		}
		#endregion Constructor

		#region Indirect Properties

		/// <summary>
		/// Keeps the caller's brush so the getter returns it unchanged, while the engine receives
		/// the converted form.
		/// </summary>
		private Brush _markerBrush = null;
		/// <summary>
		/// Gets or sets the brush that is used to fill the symbol interiors.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerBrush")]
		public Brush MarkerBrush
		{
			get
			{
				return this._markerBrush;
			}
			set
			{
				if (this._markerBrush != value)
				{
					this._markerBrush = value;
                    this.Implementation.MarkerBrush = Brush.ToBrush( value );
				}
			}
		}
		/// <summary>
		/// Returns whether the MarkerBrush should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerBrush()
		{
			return (this.MarkerBrush != null);
		}
		/// <summary>
		/// Resets the MarkerBrush by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerBrush()
		{
			this.MarkerBrush = null;
		}

		/// <summary>
		/// Gets or sets a value that selects which logic is applied when resolving collisions of the markers in the series. 
		/// By default, no collision avoidance is applied. This property is ignored if the MarkerTemplate property is set.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerCollisionAvoidance")]
		public CollisionAvoidanceType MarkerCollisionAvoidance
		{
			get
			{
				return this.Implementation.MarkerCollisionAvoidance;
			}
			set
			{
				this.Implementation.MarkerCollisionAvoidance = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerCollisionAvoidance should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerCollisionAvoidance()
		{
            // None is both the reset value and the value left out of serialization.
            return this.MarkerCollisionAvoidance != CollisionAvoidanceType.None;
		}
		/// <summary>
		/// Resets the MarkerCollisionAvoidance by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerCollisionAvoidance()
		{
			this.MarkerCollisionAvoidance = CollisionAvoidanceType.None;
		}

		private Brush _markerOutline = null;
		/// <summary>
		/// Gets or sets the brush that is used to stroke the symbol outlines on the map.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerOutline")]
		public Brush MarkerOutline
		{
			get
			{
				return this._markerOutline;
			}
			set
			{
				if (this._markerOutline != value)
				{
					this._markerOutline = value;
                    this.Implementation.MarkerOutline = Brush.ToBrush( value );
				}
			}
		}
		/// <summary>
		/// Returns whether the MarkerOutline should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerOutline()
		{
			return (this.MarkerOutline != null);
		}
		/// <summary>
		/// Resets the MarkerOutline by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutline()
		{
			this.MarkerOutline = null;
		}

		/// <summary>
		/// Gets or sets the template used to draw the markers.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerTemplate")]
        public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
		{
			get
			{
                return Infragistics.APIConverters.ConvertDataTemplate( this.Implementation.MarkerTemplate );
			}
			set
			{
                this.Implementation.MarkerTemplate = Infragistics.APIConverters.ConvertDataTemplate( value );
			}
		}
		/// <summary>
		/// Returns whether the MarkerTemplate should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerTemplate()
		{
			return (this.MarkerTemplate != null);
		}
		/// <summary>
		/// Resets the MarkerTemplate by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerTemplate()
		{
			this.MarkerTemplate = null;
		}

		/// <summary>
		/// Gets or sets the thickness of the outline.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerThickness")]
		public double MarkerThickness
		{
			get
			{
				return this.Implementation.MarkerThickness;
			}
			set
			{
				this.Implementation.MarkerThickness = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerThickness should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerThickness()
		{
			return (!this.MarkerThickness.Equals(0.0d));
		}
		/// <summary>
		/// Resets the MarkerThickness by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerThickness()
		{
			this.MarkerThickness = 0;
		}

		/// <summary>
		/// Gets or sets the geometry to use to draw the shape in a <see cref="GeographicMap"/>.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_MarkerType")]
		public Infragistics.Win.DataVisualization.MarkerType MarkerType
		{
			get
			{
				return (MarkerType)(this.Implementation.MarkerType);
			}
			set
			{
				this.Implementation.MarkerType = (Infragistics.Controls.Charts.MarkerType)(value);
			}
		}
		/// <summary>
		/// Returns whether the MarkerType should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerType()
		{
			// None is the reset value for this series, unlike the Unset used by the proportional
			// symbol series.
			return this.MarkerType != MarkerType.None;
		}
		/// <summary>
		/// Resets the MarkerType by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerType()
		{
			this.MarkerType = MarkerType.None;
		}

		private Style _shapeStyle = null;
		/// <summary>
		/// Pushes a fresh conversion of the whole style to the engine on any change to the wrapper
		/// style, because the engine holds a converted copy.
		/// </summary>
		private void ShapeStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Infragistics.Win.DataVisualization.Style value = this._shapeStyle;
            this.Implementation.ShapeStyle = Style.ToStyle( value );
		}
		/// <summary>
		/// Gets or sets the style applied to the shapes.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_ShapeStyle")]
		public Infragistics.Win.DataVisualization.Style ShapeStyle
		{
			get
			{
				if (this._shapeStyle == null)
				{
					// Built lazily from the engine's style, or an empty Style if there is none, so
					// the getter never returns null and the designer can edit its content in
					// place.
					this._shapeStyle = Infragistics.Win.DataVisualization.Style.FromStyle(this.Implementation.ShapeStyle) ?? new Infragistics.Win.DataVisualization.Style();
					// Subscribes so that later edits to the lazily created style still reach the
					// engine.
					this._shapeStyle.PropertyChanged += new PropertyChangedEventHandler(ShapeStyle_PropertyChanged);
				}
				return this._shapeStyle;
			}
			set
			{
				if (this._shapeStyle != value)
				{
					// Unhooks the old style first so edits to a discarded style no longer
					// overwrite the engine's style.
					if (this._shapeStyle != null)
					{
						this._shapeStyle.PropertyChanged -= new PropertyChangedEventHandler(this.ShapeStyle_PropertyChanged);
					}
					
					this._shapeStyle = value;
                    // Setting null clears the engine style, but the next read of ShapeStyle lazily
                    // creates a new one.
                    this.Implementation.ShapeStyle = Style.ToStyle( value );
					if (this._shapeStyle != null)
					{
						this._shapeStyle.PropertyChanged += new PropertyChangedEventHandler(this.ShapeStyle_PropertyChanged);
					}
				}
			}
		}
		/// <summary>
		/// Returns whether the ShapeStyle should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeStyle()
		{
			// Because the getter never returns null, this is always true, so the style is always
			// serialized.
			return (this.ShapeStyle != null);
		}
		/// <summary>
		/// Resets the ShapeStyle by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShapeStyle()
		{
			this.ShapeStyle = null;
		}

		/// <summary>
		/// Gets or sets a callback that determines the style to be applied to each object that the series creates.
		/// </summary>
		[Infragistics.Portable.Runtime.JsonAPITreatAsRefAttribute]
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeries_P_ShapeStyleSelector")]
		public Infragistics.Win.DataVisualization.StyleSelector ShapeStyleSelector
		{
			get
			{
                return (Infragistics.Win.DataVisualization.StyleSelector)(Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(this.Implementation.ShapeStyleSelector));
			}
			set
			{
                this.Implementation.ShapeStyleSelector = (Infragistics.Controls.Charts.StyleSelector)(Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value));
			}
		}
		/// <summary>
		/// Returns whether the ShapeStyleSelector should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeStyleSelector()
		{
			return (this.ShapeStyleSelector != null);
		}
		/// <summary>
		/// Resets the ShapeStyleSelector by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShapeStyleSelector()
		{
			this.ShapeStyleSelector = null;
		}

		#endregion // Indirect Properties

        #region Disposal

        /// <summary>
        /// Detaches from the wrapper style so the series is not kept reachable through the style's
        /// PropertyChanged handler.
        /// </summary>
        private void DisposeStyles()
        {
            if (this._shapeStyle != null)
            {
                this._shapeStyle.PropertyChanged -= new PropertyChangedEventHandler(this.ShapeStyle_PropertyChanged);
            }
        }
        #endregion // Disposal

        // Default values for properties that are not null
        private void OnCreateImplementation()
        {
            // Going through the setter also hooks PropertyChanged on the new style and pushes it
            // to the engine.
            this.ShapeStyle = new Style();

            this.ShapeStyleSelector = new StyleSelector();
        }

        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            this.ResetMarkerBrush();

            this.ResetMarkerCollisionAvoidance();

            this.ResetMarkerOutline();

            this.ResetMarkerTemplate();

            this.ResetMarkerThickness();

            this.ResetMarkerType();

            this.ResetShapeStyle();

            this.ResetShapeStyleSelector();

            // Runs after this class's own resets so the shape base classes reset last.
            base.Reset();
        }
        #endregion // Reset
	}

}

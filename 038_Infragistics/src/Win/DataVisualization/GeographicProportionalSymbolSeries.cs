using System;
using System.ComponentModel;
using System.Windows;
using Infragistics.Controls.Maps;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a data series of proportional shapes on a <see cref="GeographicMap"/>.
	/// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute( "Infragistics.Controls.Charts.BubbleSeries" )]
	public class GeographicProportionalSymbolSeries : GeographicProportionalSymbolSeriesBase
	{
		#region Implementation
		/// <summary>
		/// The wrapped engine object is held in the base field and cast here, so every property in
		/// this class reads and writes that one instance directly.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicProportionalSymbolSeries Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		/// <summary>
		/// Creates a GeographicProportionalSymbolSeries.
		/// </summary>
		public GeographicProportionalSymbolSeries() : this(new Infragistics.Controls.Maps.GeographicProportionalSymbolSeries())
		{
		}

		/// <summary>
		/// Wraps an existing engine series, so the public constructor and any internal caller share
		/// the same setup path, including the default scales.
		/// </summary>
		internal GeographicProportionalSymbolSeries(Infragistics.Controls.Maps.GeographicProportionalSymbolSeries impl) 
            : base( impl )
		{
            // Runs after the base constructor so the engine object is already stored in
            // _implementation before the scale setters reach it.
            this.OnCreateImplementation();
		}
		#endregion Constructor

		#region Indirect Properties

		/// <summary>
		/// Gets or sets the name of the data member where the fill values will be obtained.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_FillMemberPath")]
		public string FillMemberPath
		{
			get
			{
				return this.Implementation.FillMemberPath;
			}
			set
			{
				this.Implementation.FillMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the FillMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeFillMemberPath()
		{
			// A null path is the cleared state, so only a set path is written by the designer.
			return (this.FillMemberPath != null);
		}
		/// <summary>
		/// Resets the FillMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillMemberPath()
		{
			this.FillMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the brush scale used for the fill values.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_FillScale")]
		public Infragistics.Win.DataVisualization.BrushScale FillScale
		{
			get
			{
                // The engine stores its own scale type; the conversion hands back the wrapper
                // object so callers see the same public type they assigned.
                return (Infragistics.Win.DataVisualization.BrushScale)(Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(this.Implementation.FillScale));
			}
			set
			{
                this.Implementation.FillScale = (Infragistics.Controls.Charts.BrushScale)(Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value));
			}
		}
		/// <summary>
		/// Returns whether the FillScale should be serialized.
		/// </summary>
		protected bool ShouldSerializeFillScale()
		{
			// The constructor assigns a ValueBrushScale, so a freshly created series serializes
			// this property until it is reset to null.
			return (this.FillScale != null);
		}
		/// <summary>
		/// Resets the FillScale by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillScale()
		{
			this.FillScale = null;
		}

		/// <summary>
		/// Gets or sets whether to use the global values to scale the sizes of the markers. The default is false.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool FillScaleUseGlobalValues
		{
			get
			{
				return this.Implementation.FillScaleUseGlobalValues;
			}
			set
			{
				this.Implementation.FillScaleUseGlobalValues = value;
			}
		}
		/// <summary>
		/// Returns whether the FillScaleUseGlobalValues should be serialized.
		/// </summary>
		protected bool ShouldSerializeFillScaleUseGlobalValues()
		{
			// False is the reset value, so only true is written out.
			return this.FillScaleUseGlobalValues;
		}
		/// <summary>
		/// Resets the FillScaleUseGlobalValues by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillScaleUseGlobalValues()
		{
			this.FillScaleUseGlobalValues = false;
		}

		/// <summary>
		/// Gets or sets the name of the data member where the marker labels will be obtained.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_LabelMemberPath")]
		public string LabelMemberPath
		{
			get
			{
				return this.Implementation.LabelMemberPath;
			}
			set
			{
				this.Implementation.LabelMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the LabelMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeLabelMemberPath()
		{
			return (this.LabelMemberPath != null);
		}
		/// <summary>
		/// Resets the LabelMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelMemberPath()
		{
			this.LabelMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the path to the data member to use as the Latitude property on the data items. 
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_LatitudeMemberPath")]
		public string LatitudeMemberPath
		{
			get
			{
				return this.Implementation.LatitudeMemberPath;
			}
			set
			{
				this.Implementation.LatitudeMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the LatitudeMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeLatitudeMemberPath()
		{
			return (this.LatitudeMemberPath != null);
		}
		/// <summary>
		/// Resets the LatitudeMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLatitudeMemberPath()
		{
			this.LatitudeMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the path to the data member to use as the Longitude property on the data items. 
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_LongitudeMemberPath")]
		public string LongitudeMemberPath
		{
			get
			{
				return this.Implementation.LongitudeMemberPath;
			}
			set
			{
				this.Implementation.LongitudeMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the LongitudeMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeLongitudeMemberPath()
		{
			return (this.LongitudeMemberPath != null);
		}
		/// <summary>
		/// Resets the LongitudeMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLongitudeMemberPath()
		{
			this.LongitudeMemberPath = null;
		}


		/// <summary>
		/// The wrapper keeps the brush it was given because the engine receives a converted brush,
		/// and the getter must return the caller's original object.
		/// </summary>
		private Brush _markerBrush = null;
		/// <summary>
		/// Gets or sets the brush that is used to paint the symbol interiors on the map.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MarkerBrush")]
		public Brush MarkerBrush
		{
			get
			{
				return this._markerBrush;
			}
			set
			{
				// Skips the conversion and the engine update when the same reference is assigned
				// again.
				if (this._markerBrush != value)
				{
					this._markerBrush = value;
                    // The engine gets a converted copy; changes made later to the wrapper brush
                    // are not pushed through by this setter.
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
		/// Gets or sets the brightness of the <see cref="MarkerBrush"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkerBrushBrightness
		{
			get
			{
				return this.Implementation.MarkerBrushBrightness;
			}
			set
			{
				this.Implementation.MarkerBrushBrightness = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerBrushBrightness should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerBrushBrightness()
		{
			// Zero is both the reset value and the value that is not serialized, so the two must
			// stay in step.
			return (!this.MarkerBrushBrightness.Equals(0.0d));
		}
		/// <summary>
		/// Resets the MarkerBrushBrightness by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerBrushBrightness()
		{
			this.MarkerBrushBrightness = 0;
		}

		private Brush _markerOutline = null;
		/// <summary>
		/// Gets or sets the brush that is used to stroke the symbol outlines on the map.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MarkerOutline")]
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
		/// Gets or sets the brightness of the outline color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkerOutlineBrightness
		{
			get
			{
				return this.Implementation.MarkerOutlineBrightness;
			}
			set
			{
				this.Implementation.MarkerOutlineBrightness = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerOutlineBrightness should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerOutlineBrightness()
		{
			return (!this.MarkerOutlineBrightness.Equals(0.0d));
		}
		/// <summary>
		/// Resets the MarkerOutlineBrightness by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineBrightness()
		{
			this.MarkerOutlineBrightness = 0;
		}

		/// <summary>
		/// Gets or sets whether to use the <see cref="FillScale"/> to determine the brush used to color the marker outline.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MarkerOutlineUsesFillScale
		{
			get
			{
				return this.Implementation.MarkerOutlineUsesFillScale;
			}
			set
			{
				this.Implementation.MarkerOutlineUsesFillScale = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerOutlineUsesFillScale should be serialized.
		/// </summary>
		protected bool ShouldSerializeMarkerOutlineUsesFillScale()
		{
			return this.MarkerOutlineUsesFillScale;
		}
		/// <summary>
		/// Resets the MarkerOutlineUsesFillScale by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineUsesFillScale()
		{
			this.MarkerOutlineUsesFillScale = false;
		}

		/// <summary>
		/// Gets or sets the template used to draw the marker.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MarkerTemplate")]
        public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
		{
			get
			{
                // Templates are converted in both directions, so the object read back need not be
                // the same instance that was assigned.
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
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MarkerThickness")]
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
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MarkerType")]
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
            // Unset is the reset value here, unlike GeographicShapeSeries where None plays that
            // role.
            return this.MarkerType != MarkerType.Unset;
		}
		/// <summary>
		/// Resets the MarkerType by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerType()
		{
			this.MarkerType = MarkerType.Unset;
		}

		/// <summary>
		/// Gets or sets the maximum number of markers that will be displayed at a given time.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_MaximumMarkers")]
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
		/// Returns whether the MaximumMarkers should be serialized.
		/// </summary>
		protected bool ShouldSerializeMaximumMarkers()
		{
			// 400 is the reset value and must match ResetMaximumMarkers, or a reset series would
			// still be written out by the designer.
			return (this.MaximumMarkers != 400);
		}

		/// <summary>
		/// Resets the MaximumMarkers by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumMarkers()
		{
			this.MaximumMarkers = 400;
		}

		/// <summary>
		/// Gets or sets the name of the data member where the radius values will be obtained.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_RadiusMemberPath")]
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
		/// Returns whether the RadiusMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeRadiusMemberPath()
		{
			return (this.RadiusMemberPath != null);
		}
		/// <summary>
		/// Resets the RadiusMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusMemberPath()
		{
			this.RadiusMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the scale used for determining the size of marker based on the radius value.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicProportionalSymbolSeries_P_RadiusScale")]
		public Infragistics.Win.DataVisualization.SizeScale RadiusScale
		{
			get
			{
                // Same two-way conversion as FillScale, so the getter returns the wrapper type
                // rather than the engine SizeScale.
                return (Infragistics.Win.DataVisualization.SizeScale)(Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(this.Implementation.RadiusScale));
			}
			set
			{
                this.Implementation.RadiusScale = (Infragistics.Controls.Charts.SizeScale)(Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value));
			}
		}
		/// <summary>
		/// Returns whether the RadiusScale should be serialized.
		/// </summary>
		protected bool ShouldSerializeRadiusScale()
		{
			// The constructor assigns a SizeScale, so a new series serializes this until it is
			// reset to null.
			return (this.RadiusScale != null);
		}
		/// <summary>
		/// Resets the RadiusScale by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusScale()
		{
			this.RadiusScale = null;
		}

		/// <summary>
		/// Gets or sets whether to use the global values to scale the sizes of the markers. The default is false.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RadiusScaleUseGlobalValues
		{
			get
			{
				return this.Implementation.RadiusScaleUseGlobalValues;
			}
			set
			{
				this.Implementation.RadiusScaleUseGlobalValues = value;
			}
		}
		/// <summary>
		/// Returns whether the RadiusScaleUseGlobalValues should be serialized.
		/// </summary>
		protected bool ShouldSerializeRadiusScaleUseGlobalValues()
		{
			return this.RadiusScaleUseGlobalValues;
		}
		/// <summary>
		/// Resets the RadiusScaleUseGlobalValues by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusScaleUseGlobalValues()
		{
			this.RadiusScaleUseGlobalValues = false;
		}

		#endregion // Indirect Properties

        // Default values for  Scales properties
        private void OnCreateImplementation()
        {
            // These defaults make both scales non-null on a new series; Reset clears them to null
            // instead of restoring these instances.
            this.RadiusScale = new SizeScale();

            this.FillScale = new ValueBrushScale();
        }

        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            // Each property is reset before base.Reset so the derived values are cleared first and
            // the base classes then clear their own.
            this.ResetFillMemberPath();

            this.ResetFillScale();

            this.ResetFillScaleUseGlobalValues();

            this.ResetLabelMemberPath();

            this.ResetLatitudeMemberPath();

            this.ResetLongitudeMemberPath();

            this.ResetMarkerBrush();

            this.ResetMarkerBrushBrightness();

            this.ResetMarkerOutline();

            this.ResetMarkerOutlineBrightness();

            this.ResetMarkerOutlineUsesFillScale();

            this.ResetMarkerTemplate();

            this.ResetMarkerThickness();

            this.ResetMarkerType();

            this.ResetMaximumMarkers();

            this.ResetRadiusMemberPath();

            this.ResetRadiusScale();

            this.ResetRadiusScaleUseGlobalValues();

            // Must stay last so the base classes reset their properties after this class's.
            base.Reset();
        }
        #endregion // Reset
	}
}

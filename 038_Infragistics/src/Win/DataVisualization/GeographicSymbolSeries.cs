using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region GeographicSymbolSeries

    /// <summary>
    /// Provides the properties related to the GeographicSymbolSeries.
    /// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.ScatterSeries")]
    public class GeographicSymbolSeries : GeographicSymbolSeriesBase
    {
        #region Members

        /// <summary>
        /// Holds the Windows Forms brush exactly as the caller set it; the engine only gets a
        /// converted copy, so the getter returns this field rather than reading back from the
        /// engine.
        /// </summary>
        private Brush _markerBrush;

        /// <summary>
        /// Same rule as the marker brush: the caller's brush is kept here and the engine holds only
        /// the converted form.
        /// </summary>
        private Brush _markerOutline;
        #endregion

        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="GeographicSymbolSeries"/> class.
        /// </summary>
        public GeographicSymbolSeries()
            : this(new Infragistics.Controls.Maps.GeographicSymbolSeries())
        {
        }

        /// <summary>
        /// Lets a caller wrap an engine series it already has; the public constructor routes
        /// through here with a new engine series.
        /// </summary>
        internal GeographicSymbolSeries(Infragistics.Controls.Maps.GeographicSymbolSeries impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Hides the base property with a typed view of the same engine object. The cast only
        /// succeeds because every constructor stores an engine symbol series in the base field.
        /// </summary>
        internal new Infragistics.Controls.Maps.GeographicSymbolSeries Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicSymbolSeries)this._implementation;
            }
        }

        #endregion    //Constructor

        
        #region Public Properties

        #region LatitudeMemberPath

        /// <summary>
        /// Gets or sets the property path on the source to use for latitudes to represent the markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_LatitudeMemberPath")]
        public string LatitudeMemberPath
        {
            get
            {
                return Implementation.LatitudeMemberPath;
            }
            set
            {
                Implementation.LatitudeMemberPath = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeLatitudeMemberPath()
        {
            // Null counts as the default, so a path that was never set stays out of generated
            // layout code.
            return this.LatitudeMemberPath != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetLatitudeMemberPath()
        {
            // Null is the default that the serialization check above expects, so a reset path is
            // not written out.
            this.LatitudeMemberPath = null;
        }

        #endregion //LatitudeMemberPath

        #region LongitudeMemberPath

        /// <summary>
        /// Gets or sets the property path on the source to use for longitudes to represent the markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_LongitudeMemberPath")]
        public string LongitudeMemberPath
        {
            get
            {
                return Implementation.LongitudeMemberPath;
            }
            set
            {
                Implementation.LongitudeMemberPath = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeLongitudeMemberPath()
        {
            // Same rule as the latitude path: only a non-null path is persisted.
            return this.LongitudeMemberPath != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetLongitudeMemberPath()
        {
            this.LongitudeMemberPath = null;
        }

        #endregion //LongitudeMemberPath

        #region MarkerBrush

        /// <summary>
        /// Gets or sets the background brush for symbol markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerBrush")]
        public Brush MarkerBrush
        {
            get
            {
                return _markerBrush;
            }
            set
            {
                // Compares references, not brush contents, so setting the same brush instance
                // again never converts or pushes it to the engine a second time. A different
                // instance with equal settings is still pushed.
                if ((object)_markerBrush != (object)value)
                {
                    _markerBrush = value;
                    // The engine cannot use a Windows Forms brush directly, so the converted brush
                    // is what it receives. The wrapper field above and the engine are only updated
                    // together, here.
                    Implementation.MarkerBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerBrush()
        {
            // The cast to object forces a plain reference test against null, whatever equality
            // operators the brush type may define.
            return (object)this.MarkerBrush != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerBrush()
        {
            // Goes through the setter, so the engine also gets the converted form of null, not
            // just the field.
            this.MarkerBrush = null;
        }

        #endregion //MarkerBrush
	
        #region MarkerCollisionAvoidance

        /// <summary>
        /// Gets or sets how colliding markers are handled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerCollisionAvoidance")]
        public CollisionAvoidanceType MarkerCollisionAvoidance
        {
            get
            {
                return Implementation.MarkerCollisionAvoidance;
            }
            set
            {
                Implementation.MarkerCollisionAvoidance = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerCollisionAvoidance()
        {
            // None is treated as the default, and Reset sets the same value; the two must stay in
            // step or a reset value would still be saved.
            return this.MarkerCollisionAvoidance != Infragistics.Win.DataVisualization.CollisionAvoidanceType.None;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerCollisionAvoidance()
        {
            this.MarkerCollisionAvoidance = Infragistics.Win.DataVisualization.CollisionAvoidanceType.None;
        }

        #endregion //MarkerCollisionAvoidance

        #region MarkerOutline

        /// <summary>
        /// Gets or sets the Brush used to outline the markers on the map.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerOutline")]
        public Brush MarkerOutline
        {
            get
            {
                return _markerOutline;
            }
            set
            {
                // Reference comparison again: only a different instance is converted and passed to
                // the engine.
                if ((object)_markerOutline != (object)value)
                {
                    _markerOutline = value;
                    Implementation.MarkerOutline = Brush.ToBrush(value);
                }
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerOutline()
        {
            // Only a non-null outline counts as a change from the default.
            return (object)this.MarkerOutline != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerOutline()
        {
            this.MarkerOutline = null;
        }

        #endregion //MarkerOutline	

        #region MarkerTemplate

        /// <summary>
        /// Gets or sets the Template to use when drawing markers.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerTemplate")]
        public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
        {
            get
            {
                // The engine holds its own template type, so the value is converted on every get
                // and every set. The getter can therefore return a new object each time, not the
                // instance that was set.
                return Infragistics.APIConverters.ConvertDataTemplate(Implementation.MarkerTemplate);
            }
            set
            {
                Implementation.MarkerTemplate = Infragistics.APIConverters.ConvertDataTemplate(value);
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerTemplate()
        {
            // Persistence depends only on whether the converted template is non-null.
            return (object)this.MarkerTemplate != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerTemplate()
        {
            this.MarkerTemplate = null;
        }

        #endregion //MarkerTemplate

        #region MarkerThickness

        /// <summary>
        /// Gets or sets the thickness of the Markers.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerThickness")]
        public double MarkerThickness
        {
            get
            {
                return Implementation.MarkerThickness;
            }
            set
            {
                Implementation.MarkerThickness = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerThickness()
        {
            // Zero is the assumed default and is what Reset writes. Equals is used, so NaN
            // compares equal to NaN and is still persisted because it is not zero.
            return !this.MarkerThickness.Equals(0.0);
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerThickness()
        {
            this.MarkerThickness = 0.0;
        }

        #endregion //MarkerThickness	

        #region MarkerType

        /// <summary>
        /// Gets or sets the type of Marker to use when drawing markers.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerType")]
        public MarkerType MarkerType
        {
            get
            {
                return Implementation.MarkerType;
            }
            set
            {
                Implementation.MarkerType = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMarkerType()
        {
            // None is both the serialization default and the reset value.
            return this.MarkerType != Infragistics.Win.DataVisualization.MarkerType.None;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMarkerType()
        {
            this.MarkerType = Infragistics.Win.DataVisualization.MarkerType.None;
        }

        #endregion //MarkerType	

        #region MaximumMarkers

        /// <summary>
        /// Gets or sets the upper limit of markers to display while panning or zooming.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MaximumMarkers")]
        public int MaximumMarkers
        {
            get
            {
                return Implementation.MaximumMarkers;
            }
            set
            {
                Implementation.MaximumMarkers = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeMaximumMarkers()
        {
            // 400 is the default here and in Reset; changing one without the other would make a
            // reset map save a value. For example, 400 is left out of the layout, while 401 or 0
            // is written.
            return this.MaximumMarkers != 400;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetMaximumMarkers()
        {
            this.MaximumMarkers = 400;
        }

        #endregion //MaximumMarkers	

        
        #endregion // Public Properties

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the GeographicSymbolSeries to their default values.
        /// </summary>
        public override void Reset()
        {
            // Each property is reset through its own reset method and setter, so the engine
            // receives every default value. The base properties are reset last.
            this.ResetLatitudeMemberPath();
            this.ResetLongitudeMemberPath();
            this.ResetMarkerBrush();
            this.ResetMarkerCollisionAvoidance();
            this.ResetMarkerOutline();
            this.ResetMarkerTemplate();
            this.ResetMarkerThickness();
            this.ResetMarkerType();
            this.ResetMaximumMarkers();
            // The base reset runs after this class's properties have been reset.
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // GeographicSymbolSeries
}

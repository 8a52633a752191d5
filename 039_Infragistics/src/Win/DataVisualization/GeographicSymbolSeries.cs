namespace Infragistics.Win.DataVisualization
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using Infragistics.Graphics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Controls.Maps;
    using Infragistics.Controls.Charts;
    using Infragistics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a series that renders data exposed via an IEnumerable source in the form of markers.
    /// </summary>
    /// <remarks>
    /// 	<para class="body">
    /// With a <see cref="GeographicSymbolSeries" />, data is represented in the form of markers. These markers
    /// can exist on their own, as was the case in scatter charts, or with related data points visualized by lines that span between markers, which was
    /// true in scatter line charts. Line charts, however do not make any sense in the context of a geographic map, and so scatter charts are offered in
    /// the form <see cref="GeographicSymbolSeries" />.
    /// </para>
    /// 	<para class="note"><b>Note: </b>For more information about how to use markers within a <see cref="GeographicSymbolSeries" /> see <see cref="MarkerType" />.</para>
    /// </remarks>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.ScatterSeries")]
    
    
    
    public class GeographicSymbolSeries : GeographicSymbolSeriesBase
    {
        /// <summary>
        /// Cached wrapper brush, kept because the inner series holds only the converted brush from
        /// Brush.ToBrush, so the getter hands back the same object the caller set.
        /// </summary>
        private Brush _markerBrush;
        /// <summary>
        /// Cached wrapper outline brush, kept for the same reason as _markerBrush.
        /// </summary>
        private Brush _markerOutline;
        
        /// <summary>
        /// Wrapper-side handler list; the inner series is subscribed only while this list is
        /// non-null, so one forwarding hook serves any number of handlers.
        /// </summary>
        private AssigningScatterMarkerStyleEventHandler _assigningScatterMarkerStyle;
        private AssigningScatterStyleEventHandler _assigningScatterStyle;
        /// <summary>
        /// Creates its own inner map series and wraps it; every property below reads and writes
        /// that inner object.
        /// </summary>
        public GeographicSymbolSeries()
            : this(new Infragistics.Controls.Maps.GeographicSymbolSeries())
        {
        }

        /// <summary>
        /// Wraps an existing inner series. The base stores it in _implementation, which
        /// Implementation casts back to this concrete type.
        /// </summary>
        internal GeographicSymbolSeries(Infragistics.Controls.Maps.GeographicSymbolSeries impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Typed view of _implementation. The cast holds because both constructors pass an inner
        /// GeographicSymbolSeries.
        /// </summary>
        internal Infragistics.Controls.Maps.GeographicSymbolSeries Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.GeographicSymbolSeries)this._implementation;
            }
        }

        #region Properties
        #region IsCustomScatterMarkerStyleAllowed
        /// <summary>
        /// Returns or sets a value that indicates whether you want to enable per-point styling of the markers 
        /// with the AssigningScatterMarkerStyle event.
        /// </summary>
        /// <value><c>true</c> to enable the AssigningScatterMarkerStyle event; <c>false</c> to disable it.</value>
        /// The AssigningScatterMarkerStyle event can have a performance impact because it is called
        /// for every marker that is rendered. For this reason, the default value of this 
        /// property is <c>false</c>. Thus, you must explicitly set it to <c>true</c> 
        /// if you want to style each marker in the AssigningScatterMarkerStyle event 
        /// handler.


        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_IsCustomScatterMarkerStyleAllowed")]
        
        public bool IsCustomScatterMarkerStyleAllowed
        {
            get
            {
                return this.Implementation.IsCustomScatterMarkerStyleAllowed;
            }
            set
            {
                this.Implementation.IsCustomScatterMarkerStyleAllowed = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeIsCustomScatterMarkerStyleAllowed()
        {
            // The default is false, so only true is written out. This must agree with
            // ResetIsCustomScatterMarkerStyleAllowed.
            return this.IsCustomScatterMarkerStyleAllowed;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsCustomScatterMarkerStyleAllowed()
        {
            this.IsCustomScatterMarkerStyleAllowed = false;
        }
        #endregion // IsCustomScatterMarkerStyleAllowed
        #region IsCustomScatterStyleAllowed
        /// <summary>
        /// Returns or sets a value that indicates whether you want to enable per-point styling of lines or markers 
        /// with the AssigningScatterStyle event.
        /// </summary>
        /// <value><c>true</c> to enable the AssigningScatterStyle event; <c>false</c> to disable it.</value>
        /// The AssigningScatterStyle event can have a performance impact because it is called
        /// up to twice for every data point. For this reason, the default value of this 
        /// property is <c>false</c>. Thus, you must explicitly set it to <c>true</c> 
        /// if you want to style each segment or marker in the AssigningScatterStyle event 
        /// handler.


        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_IsCustomScatterStyleAllowed")]
        
        public bool IsCustomScatterStyleAllowed
        {
            get
            {
                return this.Implementation.IsCustomScatterStyleAllowed;
            }
            set
            {
                this.Implementation.IsCustomScatterStyleAllowed = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeIsCustomScatterStyleAllowed()
        {
            // The default is false, so only true is written out. This must agree with
            // ResetIsCustomScatterStyleAllowed.
            return this.IsCustomScatterStyleAllowed;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsCustomScatterStyleAllowed()
        {
            this.IsCustomScatterStyleAllowed = false;
        }
        #endregion // IsCustomScatterStyleAllowed
        #region ItemSearchMode
        /// <summary>
        /// Gets or sets the item search mode used by the <see cref="GeographicSymbolSeries" />.
        /// </summary>
        /// <value>
        /// <see cref="ScatterItemSearchMode" /> enumeration specifies the valid item search modes. Default is ScatterItemSearchMode.Unknown.
        /// </value>
        /// <remarks>
        /// For ScatterItemSearchMode.Unknown option the chart will use exact search up to <see cref="ItemSearchThreshold" />.
        /// </remarks>


        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_ItemSearchMode")]
        
        public ScatterItemSearchMode ItemSearchMode
        {
            get
            {
                return (Infragistics.Win.DataVisualization.ScatterItemSearchMode)this.Implementation.ItemSearchMode;
            }
            set
            {
                this.Implementation.ItemSearchMode = (Infragistics.Controls.Charts.ScatterItemSearchMode)value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeItemSearchMode()
        {
            // Unknown is treated as the default; change this together with ResetItemSearchMode.
            return this.ItemSearchMode != ScatterItemSearchMode.Unknown;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSearchMode()
        {
            this.ItemSearchMode = ScatterItemSearchMode.Unknown;
        }
        #endregion // ItemSearchMode
        #region ItemSearchThreshold
        /// <summary>
        /// Gets or sets the item count threshold under which to use exact item search.
        /// </summary>
        /// <remarks>
        /// This threshold is used when ItemSearchMode is set to <see cref="ScatterItemSearchMode.Unknown" />.
        /// </remarks>


        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_ItemSearchThreshold")]
        
        public int ItemSearchThreshold
        {
            get
            {
                return this.Implementation.ItemSearchThreshold;
            }
            set
            {
                this.Implementation.ItemSearchThreshold = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeItemSearchThreshold()
        {
            // 10000 is the default threshold here and in ResetItemSearchThreshold; the two must
            // stay equal or a reset value will still be serialized.
            return !(this.ItemSearchThreshold == 10000);
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSearchThreshold()
        {
            this.ItemSearchThreshold = 10000;
        }
        #endregion // ItemSearchThreshold
        #region LatitudeMemberPath
        /// <summary>
        /// Gets or sets the data member path for the latitude property.
        /// </summary>
        /// <value>The data member path for the latitude.</value>
        /// <remarks>



        /// <para class="body">
        /// For Geographic maps latitude specifies the vertical geographic coordinate expressed in degrees. 
        /// If latitude values are not logarithmic, use a numeric data type such as System.Double. The latitude 
        /// values can also be logarithmic. Values must be convertible to System.Double.
        /// </para>

        /// <para class="body">
        /// For Xam maps the LatitudeMemberPath defines the property used for the latitude used in the GetCoordinate method of the 
        /// geographic map to create a map coordinate.
        /// </para>
        /// <para class="body">
        /// Latitude and longitude describe the position of the item in the map based on the underlying data source.
        /// </para>



        /// <para class="body">
        /// For more information about how to bind xamMap data, 
        /// see 'How to Bind Data' in your Ultimate UI for WPF help installation.
        /// </para></remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_LatitudeMemberPath")]
        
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

        /// <exclude/>
        protected bool ShouldSerializeLatitudeMemberPath()
        {
            // Null means unset; an empty string is not null, so it is still serialized.
            return LatitudeMemberPath != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLatitudeMemberPath()
        {
            LatitudeMemberPath = null;
        }
        #endregion // LatitudeMemberPath
        #region LongitudeMemberPath
        /// <summary>
        /// Gets or sets the data member path for the longitude property.
        /// </summary>
        /// <value>The data member path for the longitude.</value>
        /// <remarks>



        /// <para class="body">
        /// For Geographic maps longitude specifies the horizontal geographic coordinate expressed in degrees. 
        /// If longitude values are not logarithmic, use a numeric data type such as System.Double. The longitude
        /// values can also be logarithmic. Values must be convertible to System.Double.
        /// </para>
        /// <para class="body">
        /// For Xam maps
        /// the LongitudeMemberPath defines the property used for the longitude used in the GetCoordinate method of the 
        /// geographic map to create a map coordinate.
        /// </para>
        /// <para class="body">
        /// Latitude and longitude describe the position of the item in the map based on the underlying data source.
        /// </para>



        /// <para class="body">
        /// For more information about how to bind xamMap data, 
        /// see 'How to Bind Data' in your Ultimate UI for WPF help installation.
        /// </para></remarks>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_LongitudeMemberPath")]
        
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

        /// <exclude/>
        protected bool ShouldSerializeLongitudeMemberPath()
        {
            // Null means unset; an empty string is not null, so it is still serialized.
            return LongitudeMemberPath != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLongitudeMemberPath()
        {
            LongitudeMemberPath = null;
        }
        #endregion // LongitudeMemberPath
        #region MarkerBrush
        /// <summary>
        /// Gets or sets a brush object used to style the symbol markers within the GeographicSymbolSeries.
        /// </summary>
        /// <remarks>
        /// To use <see cref="MarkerBrush"/>, make sure the <see cref="MarkerType"/> property is set to a value that from the <see cref="MarkerType"/> enumeration that contains a symbol. Then
        /// change the foreground using the <see cref="MarkerBrush"/> property. This style will then cascade all of the symbol markers within the series unless a marker template
        /// or a style has been used to style individual markers.
        /// </remarks>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerBrush")]
        
        public Brush MarkerBrush
        {
            get
            {
                return this._markerBrush;
            }
            set
            {
                // Reference comparison only: setting the same brush instance again skips the
                // conversion and the push to the inner series.
                if (this._markerBrush != value)
                {
                    this._markerBrush = value;
                    // The inner series gets a converted brush, not the wrapper instance; a null
                    // value is passed to Brush.ToBrush as is.
                    this.Implementation.MarkerBrush = Brush.ToBrush(value);
                }
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerBrush()
        {
            // Tests the cached wrapper brush, not the inner series value, so a brush set directly
            // on the inner series is not serialized.
            return this.MarkerBrush != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerBrush()
        {
            this.MarkerBrush = null;
        }
        #endregion // MarkerBrush
        #region MarkerCollisionAvoidance
        /// <summary>
        /// Returns or sets a value that indicates whether you want low-impact markers or collision detection.
        /// </summary>
        /// <value>
        /// Available values may come from the following enumeration.
        /// <see cref="CollisionAvoidanceType"/> specifies the valid value for the <see cref="MarkerCollisionAvoidance" /> property.
        /// </value>
        /// <remarks>
        /// When marker collision avoidance is enabled, the ContentPanel of 
        /// the MapScatterSeries is an LoweImpactContentPanel, which draws all of 
        /// markers in an image. Collision avoidance is not enabled by default, but you can enable it by 
        /// setting the MarkerCollisionAvoidance property to Fade or Hide.
        /// </remarks>
        /// <seealso cref="CollisionAvoidanceType"/>


        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerCollisionAvoidance")]
        
        public CollisionAvoidanceType MarkerCollisionAvoidance
        {
            get
            {
                // Read straight from the inner series; nothing is cached on the wrapper.
                return (Infragistics.Win.DataVisualization.CollisionAvoidanceType)this.Implementation.MarkerCollisionAvoidance;
            }
            set
            {
                this.Implementation.MarkerCollisionAvoidance = (Infragistics.Controls.Charts.CollisionAvoidanceType)value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerCollisionAvoidance()
        {
            // None is the default; change this together with ResetMarkerCollisionAvoidance.
            return this.MarkerCollisionAvoidance != CollisionAvoidanceType.None;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerCollisionAvoidance()
        {
            this.MarkerCollisionAvoidance = CollisionAvoidanceType.None;
        }
        #endregion // MarkerCollisionAvoidance
        #region MarkerFillMode
        /// <summary>
        /// Returns or sets a value that indicates whether a symbol marker is filled with a solid color or hollow.
        /// </summary>
        /// <value>
        /// <see cref="MarkerFillMode"/> enumeration specifies the valid <see cref="MarkerFillMode"/> modes. 
        /// Default is <see cref="MarkerFillMode.Solid"/>.
        /// </value>
        /// <remarks>

        /// <para class="body">
        /// To Fade a symbol marker use <see cref="MarkerFillMode.Clear"/>.
        /// </para>

        /// <para class="body">
        /// To specify the color to fill the symbol marker use <see cref="GeographicSymbolSeries.MarkerBrush" />.
        /// </para></remarks>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerFillMode")]
        
        public MarkerFillMode MarkerFillMode
        {
            get
            {
                return (Infragistics.Win.DataVisualization.MarkerFillMode)this.Implementation.MarkerFillMode;
            }
            set
            {
                this.Implementation.MarkerFillMode = (Infragistics.Controls.Charts.MarkerFillMode)value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerFillMode()
        {
            // Solid is the default; change this together with ResetMarkerFillMode.
            return this.MarkerFillMode != MarkerFillMode.Solid;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerFillMode()
        {
            this.MarkerFillMode = MarkerFillMode.Solid;
        }
        #endregion // MarkerFillMode
        #region MarkerOutline
        /// <summary>
        /// Gets or sets a brush that draws the outline of a symbol marker.
        /// </summary>
        /// <remarks>

        /// <para class="body">
        /// For example you can outline a path symbol marker with a Crimson brush using Crimson for the outline.
        /// </para>
        /// <para class="body">
        /// The brush used to draw with, or color the outline. Setting this property will result in the altering of the <see cref="MarkerOutlineMode" /> property.
        /// </para></remarks>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerOutline")]
        
        public Brush MarkerOutline
        {
            get
            {
                return this._markerOutline;
            }
            set
            {
                // Same reference check as MarkerBrush, so reassigning the same instance does not
                // touch the inner series.
                if (this._markerOutline != value)
                {
                    this._markerOutline = value;
                    // The inner series gets a converted brush, not the wrapper instance; a null
                    // value is passed to Brush.ToBrush as is.
                    this.Implementation.MarkerOutline = Brush.ToBrush(value);
                }
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerOutline()
        {
            // Tests the cached wrapper brush, not the inner series value, so a brush set directly
            // on the inner series is not serialized.
            return this.MarkerOutline != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerOutline()
        {
            this.MarkerOutline = null;
        }
        #endregion // MarkerOutline
        #region MarkerOutlineMode
        /// <summary>
        /// Returns or sets a value that indicates whether the outline of a symbol marker should be solid or hollow.
        /// </summary>
        /// <value>
        /// <see cref="MarkerOutlineMode"/> enumeration specifies the valid <see cref="MarkerOutlineMode"/> modes. 
        /// Default is <see cref="MarkerOutlineMode.Solid"/>.
        /// </value>
        /// <remarks>

        /// <para class="body">
        /// If this property is is set to Solid then <see cref="GeographicSymbolSeries.MarkerOutline" /> is used to outline a symbol marker.
        /// If this property is is set to Clear then <see cref="GeographicSymbolSeries.MarkerFillMode" /> is used to outline a symbol marker.
        /// </para></remarks>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerOutlineMode")]
        
        public MarkerOutlineMode MarkerOutlineMode
        {
            get
            {
                return (Infragistics.Win.DataVisualization.MarkerOutlineMode)this.Implementation.MarkerOutlineMode;
            }
            set
            {
                this.Implementation.MarkerOutlineMode = (Infragistics.Controls.Charts.MarkerOutlineMode)value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerOutlineMode()
        {
            // Solid is the default; change this together with ResetMarkerOutlineMode.
            return this.MarkerOutlineMode != MarkerOutlineMode.Solid;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerOutlineMode()
        {
            this.MarkerOutlineMode = MarkerOutlineMode.Solid;
        }
        #endregion // MarkerOutlineMode
        #region MarkerTemplate
        /// <summary>
        /// Gets or sets the data template used to template symbol markers for the GeographicSymbolSeries.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Marker templates provide a more flexible mechanism for styling symbol markers within scatter charts. 
        /// Use this mechanism to create something other than predefined scatter marker symbols. You can also use the marker templates to create new shapes that can be bound to data. 
        /// The template can be shared across symbol markers within a map scatter series. 
        /// Using custom templates for scatter markers can affect rendering performance if you decide to style thousands of symbol markers. By default, the chart will use more efficient marker rendering if no template is used.
        /// Drawing complex shapes as the ones provided above requires more resources that drawing a simple ball symbol. In such scenarios choosing a different drawing technique might help.
        /// </para>
        /// <para class="body">
        /// If you want to style the marker based on data, already plotted on the map, that is located in a custom data item, use the <see cref="GeographicSymbolSeries.AssigningScatterMarkerStyle" /> event.
        /// The <see cref="GeographicSymbolSeries.AssigningScatterMarkerStyle" /> event provides an opportunity to customize the symbol marker appearance. In the event you have access to a the
        /// <see cref="ScatterMarkerStyle" /> class which specifies the marker appearance information. Information such as Brush, Outline, etc.
        /// </para>
        /// </remarks>


        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerTemplate")]
        
        public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
        {
            get
            {
                // Converted on every get, so callers should not rely on getting back the same
                // template instance they set.
                return APIConverters.ConvertDataTemplate(this.Implementation.MarkerTemplate);
            }
            set
            {
                // The template is converted into the inner series' own template type before it is
                // stored.
                this.Implementation.MarkerTemplate = APIConverters.ConvertDataTemplate(value);
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerTemplate()
        {
            // Null means no custom template, which is the default.
            return this.MarkerTemplate != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerTemplate()
        {
            this.MarkerTemplate = null;
        }
        #endregion // MarkerTemplate
        #region MarkerThickness
        /// <summary>
        /// Gets or sets the thickness of the outline drawn around a symbol marker.
        /// </summary>
        /// <remarks>



        /// <para class="note"><b>Note: </b>This property must be set to a value greater than zero for the outline to be drawn.</para></remarks>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerThickness")]
        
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

        /// <exclude/>
        protected bool ShouldSerializeMarkerThickness()
        {
            // Exact comparison with 0.0; any nonzero thickness, including a negative one, is
            // serialized.
            return this.MarkerThickness != 0.0;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerThickness()
        {
            this.MarkerThickness = 0.0;
        }
        #endregion // MarkerThickness
        #region MarkerType
        /// <summary>
        /// Returns or sets a symbol type for displaying symbol markers.
        /// </summary>
        /// <value>
        /// Available symbol markers come from the <see cref="MarkerType" /> enumeration.
        /// </value>
        /// <seealso cref="MarkerType"/>


        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MarkerType")]
        
        public MarkerType MarkerType
        {
            get
            {
                return (Infragistics.Win.DataVisualization.MarkerType)this.Implementation.MarkerType;
            }
            set
            {
                this.Implementation.MarkerType = (Infragistics.Controls.Charts.MarkerType)value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeMarkerType()
        {
            // Circle is the default; change this together with ResetMarkerType.
            return this.MarkerType != MarkerType.Circle;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMarkerType()
        {
            this.MarkerType = MarkerType.Circle;
        }
        #endregion // MarkerType
        #region MaximumMarkers
        /// <summary>
        /// Gets or sets the maximum amount of symbol markers that can be placed into view.
        /// </summary>
        /// <value>
        /// The maximum amount of symbol markers that can be visible. Default is 400.
        /// </value>
        /// <seealso cref="MarkerCollisionAvoidance"/>
        /// <seealso cref="MarkerType"/>
        /// <seealso cref="MarkerTemplate"/>
        /// <seealso cref="MarkerThickness"/>
        /// <seealso cref="MarkerOutline"/>
        /// <seealso cref="MarkerFillMode"/>
        /// <seealso cref="MarkerOutlineMode"/>
        /// <remarks>

        /// <para class="body">
        /// MarkerCollisionAvoidance, MarkerType MarkerTemplate, MarkerThickness, MarkerOutline, MarkerFillMode, MarkerOutlineMode
        /// are all properties that have an effect on performance.
        /// </para>
        /// </remarks>


        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicSymbolSeries_P_MaximumMarkers")]
        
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

        /// <exclude/>
        protected bool ShouldSerializeMaximumMarkers()
        {
            // 400 is the default and also appears in ResetMaximumMarkers; the two must stay equal.
            return this.MaximumMarkers != 400;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumMarkers()
        {
            this.MaximumMarkers = 400;
        }
        #endregion // MaximumMarkers
        #endregion // Properties
        /// <exclude/>
        public override void Reset()
        {
            // Resets each property declared on this class first, then lets the base classes reset
            // their own properties.
            this.ResetIsCustomScatterMarkerStyleAllowed();
            this.ResetIsCustomScatterStyleAllowed();
            this.ResetItemSearchMode();
            this.ResetItemSearchThreshold();
            this.ResetLatitudeMemberPath();
            this.ResetLongitudeMemberPath();
            this.ResetMarkerBrush();
            this.ResetMarkerCollisionAvoidance();
            this.ResetMarkerFillMode();
            this.ResetMarkerOutline();
            this.ResetMarkerOutlineMode();
            this.ResetMarkerTemplate();
            this.ResetMarkerThickness();
            this.ResetMarkerType();
            this.ResetMaximumMarkers();
            // Runs last, so base-class properties are restored after this class's own.
            base.Reset();
        }
        #region FakeEvents

        /// <summary>
        /// Forwards the inner series event. The arguments are swapped for their wrapper object so
        /// handlers get the wrapper args type, and the sender becomes this wrapper.
        /// </summary>
        private void OnAssigningScatterMarkerStyle(object sender, Infragistics.Controls.Charts.AssigningScatterMarkerStyleEventArgs args)
        {
            this.OnAssigningScatterMarkerStyle((AssigningScatterMarkerStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject((object)args));
        }
        /// <summary>
        /// Raises the AssigningScatterMarkerStyle event and expects an AssigningScatterMarkerStyleEventArgs.
        /// </summary>
        /// <param name="e">Defined AssigningScatterMarkerStyleEventArgs to pass to event handler.</param>
        protected virtual void OnAssigningScatterMarkerStyle(AssigningScatterMarkerStyleEventArgs e)
        {
			// Copied to a local so a remove on another thread between the null check and the call
			// cannot cause a null call.
			AssigningScatterMarkerStyleEventHandler handler = this._assigningScatterMarkerStyle;
			if (handler != null)
			{
				handler.Invoke(this, e);
			}
        }
        /// <summary>
        /// Triggered when the marker style is to be assigned for each element in the series.
		/// This allows customizing the appearance of each marker on a per item basis.
		/// </summary>
		[LocalizedDescription("LD_GeographicSymbolSeries_E_AssigningScatterMarkerStyle")]
        
        public event AssigningScatterMarkerStyleEventHandler AssigningScatterMarkerStyle
        {
            add
            {
				// The handler list is captured before the change so only the first add, moving
				// from null to non-null, subscribes to the inner series.
				AssigningScatterMarkerStyleEventHandler oldHandler = this._assigningScatterMarkerStyle;
				this._assigningScatterMarkerStyle += value;
				if (this._assigningScatterMarkerStyle != null && oldHandler == null)
				{
					// The inner series is subscribed at most once; later adds only extend the
					// wrapper's own list.
					this.Implementation.AssigningScatterMarkerStyle += new Infragistics.Controls.Charts.AssigningScatterMarkerStyleEventHandler(this.OnAssigningScatterMarkerStyle);
				}
            }

            remove
            {
				// The list is captured before removal, so the inner hook is dropped only when the
				// last handler goes.
				AssigningScatterMarkerStyleEventHandler oldHandler = this._assigningScatterMarkerStyle;
				this._assigningScatterMarkerStyle -= value;
				if (this._assigningScatterMarkerStyle == null && oldHandler != null)
				{
					// Removing a new delegate instance works because delegate equality compares
					// target and method, and both point at this.OnAssigningScatterMarkerStyle.
					this.Implementation.AssigningScatterMarkerStyle -= new Infragistics.Controls.Charts.AssigningScatterMarkerStyleEventHandler(this.OnAssigningScatterMarkerStyle);
				}
            }
        }

        /// <summary>
        /// Forwards the inner series event. The arguments are swapped for their wrapper object so
        /// handlers get the wrapper args type, and the sender becomes this wrapper.
        /// </summary>
        private void OnAssigningScatterStyle(object sender, Infragistics.Controls.Charts.AssigningScatterStyleEventArgs args)
        {
            this.OnAssigningScatterStyle((AssigningScatterStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject((object)args));
        }
        /// <summary>
        /// Raises the AssigningScatterStyle event and expects an AssigningScatterStyleEventArgs.
        /// </summary>
        /// <param name="e">Defined AssigningScatterStyleEventArgs to pass to event handler.</param>
        protected virtual void OnAssigningScatterStyle(AssigningScatterStyleEventArgs e)
        {
			// Copied to a local so a remove on another thread between the null check and the call
			// cannot cause a null call.
			AssigningScatterStyleEventHandler handler = this._assigningScatterStyle;
			if (handler != null)
			{
				handler.Invoke(this, e);
			}
        }
        /// <summary>
        /// Triggered when the line and marker styles are being assigned for each element 
		/// in the series.
		/// This allows customizing the line and marker styles on per item basis.
		/// </summary>
		[LocalizedDescription("LD_GeographicSymbolSeries_E_AssigningScatterStyle")]
        
        public event AssigningScatterStyleEventHandler AssigningScatterStyle
        {
            add
            {
				// The handler list is captured before the change so only the first add, moving
				// from null to non-null, subscribes to the inner series.
				AssigningScatterStyleEventHandler oldHandler = this._assigningScatterStyle;
				this._assigningScatterStyle += value;
				if (this._assigningScatterStyle != null && oldHandler == null)
				{
					// The inner series is subscribed at most once; later adds only extend the
					// wrapper's own list.
					this.Implementation.AssigningScatterStyle += new Infragistics.Controls.Charts.AssigningScatterStyleEventHandler(this.OnAssigningScatterStyle);
				}
            }

            remove
            {
				// The list is captured before removal, so the inner hook is dropped only when the
				// last handler goes.
				AssigningScatterStyleEventHandler oldHandler = this._assigningScatterStyle;
				this._assigningScatterStyle -= value;
				if (this._assigningScatterStyle == null && oldHandler != null)
				{
					// Removing a new delegate instance works because delegate equality compares
					// target and method, and both point at this.OnAssigningScatterStyle.
					this.Implementation.AssigningScatterStyle -= new Infragistics.Controls.Charts.AssigningScatterStyleEventHandler(this.OnAssigningScatterStyle);
				}
            }
        }
        #endregion // FakeEvents
    }
}

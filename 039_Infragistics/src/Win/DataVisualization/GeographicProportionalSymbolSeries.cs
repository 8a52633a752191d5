using Infragistics.Portable.Runtime;
using System.ComponentModel;
using Infragistics.Portable.Runtime;
using Controls = Infragistics.Controls;
using Infragistics.Controls.Charts;
using Infragistics.Graphics;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// <p class="body">Provides a way to represent geographic data (specified with a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.LongitudeMemberPath">longitude member path</see> and a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.LatitudeMemberPath">latitude member path</see>) where each data point is represented with a symbol such as a circle, square, triangle, and others whose <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath">radii</see> and <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath">color</see> can reveal information about data values.</p>
	/// <p class="note"><b>Note:</b> This series can be used in a DynamicGeographicMap to animate its data.</p>
	/// </summary>
	[Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.BubbleSeries")]
	public class GeographicProportionalSymbolSeries : GeographicProportionalSymbolSeriesBase
	{
		#region Member Variables

		/// <summary>
		/// Holds the wrapper-side brush the caller assigned. The implementation only receives a
		/// converted copy, so the getter returns this field rather than reading it back.
		/// </summary>
		private Brush _markerBrush;
		private Brush _markerOutline;
		/// <summary>
		/// Subscriber list kept on the wrapper. The wrapper attaches a single handler to the
		/// implementation only while this list is non-null.
		/// </summary>
		private AssigningScatterMarkerStyleEventHandler _assigningScatterMarkerStyle;
		private AssigningScatterStyleEventHandler _assigningScatterStyle;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicProportionalSymbolSeries"/> class.
		/// </summary>
        public GeographicProportionalSymbolSeries()
			: this(new Infragistics.Controls.Maps.GeographicProportionalSymbolSeries())
		{
		}

		/// <summary>
		/// Every construction path passes through here, so the default scales are always installed
		/// before the caller sees the object.
		/// </summary>
		internal GeographicProportionalSymbolSeries(Infragistics.Controls.Maps.GeographicProportionalSymbolSeries impl)
			: base(impl)
		{
            // Must run after base(impl) has stored the implementation, because it sets scales
            // through Implementation.
            OnCreateImplementation();
		}

		#endregion // Constructor

		#region Public Properties

		#region FillMemberPath

		/// <summary>
		/// Gets or sets the name of the member in the item source used to return the value that determines each <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale">fill brush</see> of the markers in this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale"/>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_FillMemberPath")]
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
		/// Returns whether the FillMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeFillMemberPath() 
		{ 
			// Null is the default, so any non-null path, including an empty string, is serialized.
			return FillMemberPath != null; 
		} 

		/// <summary>
		/// Resets the FillMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillMemberPath() 
		{ 
			FillMemberPath = null;
		} 

		#endregion // FillMemberPath

		#region FillScale
		/// <summary>
		/// Gets or sets the value brush scale for the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath"/> data, which controls the fill brush of markers in this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_FillScale")]
		public BrushScale FillScale
		{
			get
			{
                // Scales live on the implementation as chart objects and are mapped to their
                // wrapper counterpart on every read.
                return (BrushScale)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(
					this.Implementation.FillScale);
			}
			set
			{
				this.Implementation.FillScale = (Infragistics.Controls.Charts.BrushScale)Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value);
			}
		} 

		/// <summary>
		/// Returns whether the FillScale property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeFillScale() 
		{ 
			// The constructor installs a ValueBrushScale, so a freshly created series already
			// reports true here.
			return FillScale != null; 
		} 

		/// <summary>
		/// Resets the FillScale to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillScale() 
		{ 
			// Sets null rather than the ValueBrushScale installed by the constructor, so after a
			// reset the series has no fill scale.
			FillScale = null;
		} 

		#endregion // FillScale

		#region FillScaleUseGlobalValues


		/// <summary>
		/// Gets or sets whether the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale"/> uses the aggregate range of all available data for the same <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath">FillMemberPath</see> value in the owning series. The default value is <c>false</c>.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool FillScaleUseGlobalValues
		{
			get
			{
				return Implementation.FillScaleUseGlobalValues;
			}
			set
			{
				Implementation.FillScaleUseGlobalValues = value;
			}
		}

		/// <summary>
		/// Returns whether the FillScaleUseGlobalValues property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeFillScaleUseGlobalValues() 
		{ 
			// Default is false, so only true is written out.
			return FillScaleUseGlobalValues; 
		} 

		/// <summary>
		/// Resets the FillScaleUseGlobalValues to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillScaleUseGlobalValues() 
		{ 
			FillScaleUseGlobalValues = false;
		} 

		#endregion // FillScaleUseGlobalValues

		/// <summary>
		/// Hides the base Implementation with the derived type. The cast holds because the
		/// constructor only accepts this implementation type.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicProportionalSymbolSeries Implementation
		{
			get { return (Infragistics.Controls.Maps.GeographicProportionalSymbolSeries)this._implementation; }
		}

		#region IsCustomScatterMarkerStyleAllowed

		/// <summary>
		/// Gets or sets whether to use a custom marker style (assigned during the AssigningScatterMarkerStyle event), rather than the specified <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType">MarkerType</see>. The default value is <c>false</c>.
		/// </summary>
        
		/// <seealso cref="E:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterMarkerStyle"/>
		[LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_IsCustomScatterMarkerStyleAllowed")]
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

		/// <summary>
		/// Returns whether the IsCustomScatterMarkerStyleAllowed property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeIsCustomScatterMarkerStyleAllowed() 
		{ 
			return IsCustomScatterMarkerStyleAllowed; 
		} 

		/// <summary>
		/// Resets the IsCustomScatterMarkerStyleAllowed to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsCustomScatterMarkerStyleAllowed() 
		{ 
			IsCustomScatterMarkerStyleAllowed = false;
		} 

		#endregion // IsCustomScatterMarkerStyleAllowed

		#region IsCustomScatterStyleAllowed

		/// <summary>
		/// Gets or sets whether to allow custom scatter styles on each marker, which can be assigned during the <see cref="E:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterStyle"/> event. The default value is <c>false</c>.
		/// </summary>
        
		/// <seealso cref="E:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterStyle"/>
		[LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_IsCustomScatterStyleAllowed")]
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

		/// <summary>
		/// Returns whether the IsCustomScatterStyleAllowed property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeIsCustomScatterStyleAllowed() 
		{ 
			return IsCustomScatterStyleAllowed; 
		} 

		/// <summary>
		/// Resets the IsCustomScatterStyleAllowed to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsCustomScatterStyleAllowed() 
		{ 
			IsCustomScatterStyleAllowed = false;
		} 

		#endregion // IsCustomScatterStyleAllowed

		#region ItemSearchMode

		/// <summary>
		/// Gets or sets the search mode for the data item underneath the mouse cursor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_ItemSearchMode")]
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

		/// <summary>
		/// Returns whether the ItemSearchMode property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeItemSearchMode() 
		{ 
			// Auto is the default. The cast is a no-op, since the property is already this enum
			// type.
			return (ScatterItemSearchMode)ItemSearchMode != ScatterItemSearchMode.Auto; 
		} 

		/// <summary>
		/// Resets the ItemSearchMode to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSearchMode() 
		{ 
			ItemSearchMode = ScatterItemSearchMode.Auto;
		} 

		#endregion // ItemSearchMode

		#region ItemSearchThreshold

		/// <summary>
		/// Gets or sets the number of scattered points below which pixel neighborhoods will be searched when determining what data item is under the cursor.
		/// </summary>
		/// <remarks>
		/// If the number of points on this scatter series exceeds this value, then the data items that are considered underneath the mouse cursor are limited to the first point to intersect that position. If the number of points is below this value, and the pixel under the cursor is not fully opaque, then points in the surrounding pixels are also potential candidates to be returned for the mouse position query.
		/// This value can be increased so that spotty scatter plots or very opaque stroke brushes do not have a bad effect on the quality of results for mouse position queries.
		/// </remarks>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ItemSearchMode"/>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_ItemSearchThreshold")]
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

		/// <summary>
		/// Returns whether the ItemSearchThreshold property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeItemSearchThreshold() 
		{ 
			// 10000 is the default threshold and must match ResetItemSearchThreshold. Only values
			// other than that are serialized.
			return ItemSearchThreshold != 10000; 
		} 

		/// <summary>
		/// Resets the ItemSearchThreshold to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSearchThreshold() 
		{ 
			ItemSearchThreshold = 10000;
		} 

		#endregion // ItemSearchThreshold

		#region LabelMemberPath

		/// <summary>
		/// Gets or sets the member path or name of the property on the Item or an item's underlying data item from which to bind a value for tool tips and markers labels of items in this series.
		/// </summary>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_LabelMemberPath")]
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
		/// Returns whether the LabelMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeLabelMemberPath() 
		{ 
			return LabelMemberPath != null; 
		} 

		/// <summary>
		/// Resets the LabelMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelMemberPath() 
		{ 
			LabelMemberPath = null;
		} 

		#endregion // LabelMemberPath

		#region LatitudeMemberPath

		/// <summary>
		/// Gets or sets the name of the member in the item source used to return latitude values for plotting the markers in this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.LongitudeMemberPath"/>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_LatitudeMemberPath")]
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
		/// Returns whether the LatitudeMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeLatitudeMemberPath() 
		{ 
			return LatitudeMemberPath != null; 
		} 

		/// <summary>
		/// Resets the LatitudeMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLatitudeMemberPath() 
		{ 
			LatitudeMemberPath = null;
		} 

		#endregion // LatitudeMemberPath

		#region LongitudeMemberPath

		/// <summary>
		/// Gets or sets the name of the member in the item source used to return longitude values for plotting the markers in this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.LatitudeMemberPath"/>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_LongitudeMemberPath")]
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
		/// Returns whether the LongitudeMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeLongitudeMemberPath() 
		{ 
			return LongitudeMemberPath != null; 
		} 

		/// <summary>
		/// Resets the LongitudeMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLongitudeMemberPath() 
		{ 
			LongitudeMemberPath = null;
		} 

		#endregion // LongitudeMemberPath

		#region MarkerBrush

		/// <summary>
		/// Gets or sets the fill brush to apply to shapes rendered for the Markers of this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType"/>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerBrush")]
		public Brush MarkerBrush
		{
			// Returns the wrapper's own instance, not a conversion back from the implementation.
			get
			{
				return _markerBrush;
			}
			set
			{
				// Reference comparison. Assigning the same instance skips the conversion and the
				// push to the implementation, while an equal but distinct brush is still pushed.
				if (this._markerBrush != value)
				{
					this._markerBrush = value;
					// Keeps the wrapper field and the implementation in step. The wrapper brush is
					// converted for the implementation.
					this.Implementation.MarkerBrush = Brush.ToBrush(value);
				}
			}
		} 

		/// <summary>
		/// Returns whether the MarkerBrush property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerBrush() 
		{ 
			return MarkerBrush != null; 
		} 

		/// <summary>
		/// Resets the MarkerBrush to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerBrush() 
		{ 
			MarkerBrush = null;
		} 

		#endregion // MarkerBrush

		#region MarkerBrushBrightness
		/// <summary>
		/// Gets or sets the amount to brighten or darken the marker brush obtained from scales and color mapping. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The value is between -1 and 1, where 0 is no change.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkerBrushBrightness
		{
			get
			{
				return Implementation.MarkerBrushBrightness;
			}
			set
			{
				Implementation.MarkerBrushBrightness = value;
			}
		}

		/// <summary>
		/// Returns whether the MarkerBrushBrightness property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerBrushBrightness() { return !MarkerBrushBrightness.Equals(0.0); } 

		/// <summary>
		/// Resets the MarkerBrushBrightness to 0;
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerBrushBrightness() { MarkerBrushBrightness = 0.0; } 

		#endregion // MarkerBrushBrightness

		#region MarkerFillMode

		/// <summary>
		/// Gets or sets the fill mode for markers when the interior should be filled with a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerBrush">solid brush</see>, a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath">value brush scale</see>, or <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ShapeFillResolvers">color fill resolvers on this series</see>. The default value is <b>UseSeriesFillResolvers</b>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerFillMode")]
		public MarkerFillMode MarkerFillMode
		{
			get
			{
				return (Infragistics.Win.DataVisualization.MarkerFillMode)Implementation.MarkerFillMode;
			}
			set
			{
				Implementation.MarkerFillMode = (Infragistics.Controls.Charts.MarkerFillMode)value;
			}
		}

		/// <summary>
		/// Returns whether the MarkerFillMode property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerFillMode() { return (Infragistics.Win.DataVisualization.MarkerFillMode)this.MarkerFillMode != Infragistics.Win.DataVisualization.MarkerFillMode.UseSeriesFillResolvers; } 

		/// <summary>
		/// Resets the MarkerFillMode to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerFillMode() { this.MarkerFillMode = Infragistics.Win.DataVisualization.MarkerFillMode.UseSeriesFillResolvers; } 

		#endregion // MarkerFillMode

		#region MarkerOutline

		/// <summary>
		/// Gets or sets the brush used to stroke the shapes drawn for the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType">Markers</see> of this series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerOutline")]
		public Brush MarkerOutline
		{
			get
			{
				return _markerOutline;
			}
			set
			{
				// Same reference check as MarkerBrush. Only a different instance reaches the
				// implementation.
				if (this._markerOutline != value)
				{
					this._markerOutline = value;
					this.Implementation.MarkerOutline = Brush.ToBrush(value);
				}
			}
		} 

		/// <summary>
		/// Returns whether the MarkerOutline property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerOutline() 
		{ 
			return MarkerOutline != null; 
		} 

		/// <summary>
		/// Resets the MarkerOutline to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutline() 
		{ 
			MarkerOutline = null;
		} 

		#endregion // MarkerOutline

		#region MarkerOutlineBrightness
		/// <summary>
		/// Gets or sets the amount to brighten or darken the derived marker outline brush obtained from scales and <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerOutline"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value is between -1 and 1, where 0 is no change.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkerOutlineBrightness
		{
			get
			{
				return Implementation.MarkerOutlineBrightness;
			}
			set
			{
				Implementation.MarkerOutlineBrightness = value;
			}
		}

		/// <summary>
		/// Returns whether the MarkerOutlineBrightness property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerOutlineBrightness() { return !MarkerOutlineBrightness.Equals(0.0); } 

		/// <summary>
		/// Resets the MarkerOutlineBrightness to 0;
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineBrightness() { MarkerOutlineBrightness = 0.0; } 

		#endregion // MarkerOutlineBrightness

		#region MarkerOutlineMode

		/// <summary>
		/// Gets or sets the outline mode for markers when the interior is filled with a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerBrush">solid brush</see>, a <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath">value brush scale</see> or <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ShapeFillResolvers">color fill resolvers</see> on this series. The default value is <b>UseSeriesOutline</b>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerOutlineMode")]
		public MarkerOutlineMode MarkerOutlineMode
		{
			get
			{
				return (Infragistics.Win.DataVisualization.MarkerOutlineMode)Implementation.MarkerOutlineMode;
			}
			set
			{
				Implementation.MarkerOutlineMode = (Infragistics.Controls.Charts.MarkerOutlineMode)value;
			}
		}

		/// <summary>
		/// Returns whether the MarkerOutlineMode property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerOutlineMode() { return (Infragistics.Win.DataVisualization.MarkerOutlineMode)this.MarkerOutlineMode != Infragistics.Win.DataVisualization.MarkerOutlineMode.UseSeriesOutline; } 

		/// <summary>
		/// Resets the MarkerOutlineMode to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineMode() { this.MarkerOutlineMode = Infragistics.Win.DataVisualization.MarkerOutlineMode.UseSeriesOutline; } 

		#endregion // MarkerOutlineMode

		#region MarkerOutlineUsesFillScale

		/// <summary>
		/// Gets or sets whether to apply how the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale">brush scale</see> selects values to also apply to a derived <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerOutline">marker outline</see> brush. The default value is <c>false</c>.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is <c>true</c>, then if <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerOutline">MarkerOutline</see> is not the same as <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerBrush">MarkerBrush</see>, then while getting brush values to apply to the outline, the outline brush will be mapped as though the values were the same.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MarkerOutlineUsesFillScale
		{
			get
			{
				return Implementation.MarkerOutlineUsesFillScale;
			}
			set
			{
				Implementation.MarkerOutlineUsesFillScale = value;
			}
		}

		/// <summary>
		/// Returns whether the MarkerOutlineUsesFillScale property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerOutlineUsesFillScale() { return MarkerOutlineUsesFillScale; } 

		/// <summary>
		/// Resets the MarkerOutlineUsesFillScale to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineUsesFillScale() { MarkerOutlineUsesFillScale = false; } 

		#endregion // MarkerOutlineUsesFillScale

		#region MarkerTemplate

		/// <summary>
		/// Gets or sets the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType">marker type</see> of this series is <b>Custom</b>, which templates to use for rendering markers of this series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Each template defines a <see cref="T:Infragistics.Controls.Charts.DataTemplate"/> with <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerTemplate">MarkerTemplate</see>, but the marker template on this series can be used to specify the same template for all markers, or it can shared already existing template instances for markers across series. To specify different templates for different markers, use the <see cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterMarkerStyleEventArgs"/> to assign a <see cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ScatterMarkerStyle"/> object with its <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ScatterMarkerStyle.MarkerTemplate">MarkerTemplate</see> property set as desired. When this is done, the marker template assigned for the marker style object replaces this marker template when rendering that marker. Note, <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.IsCustomScatterMarkerStyleAllowed"/> must be set to <c>true</c> to use the marker templates for each marker.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerTemplate")]
		public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
		{
			get
			{
				// Templates are converted in both directions, so the getter yields a converted
				// object, not the instance that was assigned.
				return Infragistics.APIConverters.ConvertDataTemplate(this.Implementation.MarkerTemplate);
			}
			set
			{
				this.Implementation.MarkerTemplate = Infragistics.APIConverters.ConvertDataTemplate(value);
			}
		} 

		/// <summary>
		/// Returns whether the MarkerTemplate property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerTemplate() 
		{ 
			return MarkerTemplate != null; 
		} 

		/// <summary>
		/// Resets the MarkerTemplate to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerTemplate() 
		{ 
			MarkerTemplate = null;
		} 

		#endregion // MarkerTemplate

		#region MarkerThickness

		/// <summary>
		/// Gets or sets the thickness of the outline to create around the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType">Markers</see> of this series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerThickness")]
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
		/// Returns whether the MarkerThickness property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerThickness() 
		{ 
			// Treats 0.0 as the default thickness, matching ResetMarkerThickness.
			return !MarkerThickness.Equals(0.0); 
		} 

		/// <summary>
		/// Resets the MarkerThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerThickness() 
		{ 
			MarkerThickness = 0.0;
		} 

		#endregion // MarkerThickness

		#region MarkerType

		/// <summary>
		/// Gets or sets the shape type of each marker in the scatter series. The default value is <b>None</b>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MarkerType")]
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

		/// <summary>
		/// Returns whether the MarkerType property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMarkerType() 
		{ 
			// None is the default marker type, so a series left at None is not serialized.
			return (Infragistics.Win.DataVisualization.MarkerType)MarkerType != Infragistics.Win.DataVisualization.MarkerType.None; 
		} 

		/// <summary>
		/// Resets the MarkerType to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerType() 
		{ 
			MarkerType = Infragistics.Win.DataVisualization.MarkerType.None;
		} 

		#endregion // MarkerType

		#region MaximumMarkers

		/// <summary>
		/// Gets or sets whether a set number of random data points in this proportional symbols series should actually be rendered as markers.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType"/>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_MaximumMarkers")]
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
		/// Returns whether the MaximumMarkers property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeMaximumMarkers() 
		{ 
			// 400 is the default marker cap and must match ResetMaximumMarkers.
			return MaximumMarkers != 400; 
		} 

		/// <summary>
		/// Resets the MaximumMarkers to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumMarkers() 
		{ 
			MaximumMarkers = 400;
		} 

		#endregion // MaximumMarkers

		#region RadiusMemberPath

		/// <summary>
		/// Gets or sets the member path in the item source used to return values that determine the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusScale">markers' sizes</see> in this series.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusScale"/>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_RadiusMemberPath")]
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
		/// Returns whether the RadiusMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeRadiusMemberPath() 
		{ 
			return RadiusMemberPath != null; 
		} 

		/// <summary>
		/// Resets the RadiusMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusMemberPath() 
		{ 
			RadiusMemberPath = null;
		} 

		#endregion // RadiusMemberPath

		#region RadiusScale

		/// <summary>
		/// Gets or sets the <see cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.SizeScale"/> that maps <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath">data</see> values to radii.
		/// </summary>
		/// <seealso cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.SizeScale"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicProportionalSymbolSeries_P_RadiusScale")]
		public SizeScale RadiusScale
		{
			get
			{
                return (SizeScale)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(
					this.Implementation.RadiusScale);
			}
			set
			{
				this.Implementation.RadiusScale = (Infragistics.Controls.Charts.SizeScale)Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value);
			}
		} 

		/// <summary>
		/// Returns whether the RadiusScale property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeRadiusScale() 
		{ 
			return RadiusScale != null; 
		} 

		/// <summary>
		/// Resets the RadiusScale to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusScale() 
		{ 
			// Like ResetFillScale, this leaves the scale null instead of the SizeScale that
			// construction creates.
			RadiusScale = null;
		} 

		#endregion // RadiusScale

		#region RadiusScaleUseGlobalValues


		/// <summary>
		/// Gets or sets whether the <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusScale"/> uses the aggregate range of all available data for the same <see cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath">RadiusMemberPath</see> value in the owning series. The default value is <c>false</c>.
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusScale"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RadiusScaleUseGlobalValues
		{
			get
			{
				return Implementation.RadiusScaleUseGlobalValues;
			}
			set
			{
				Implementation.RadiusScaleUseGlobalValues = value;
			}
		}

		/// <summary>
		/// Returns whether the RadiusScaleUseGlobalValues property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeRadiusScaleUseGlobalValues() 
		{ 
			return RadiusScaleUseGlobalValues; 
		} 

		/// <summary>
		/// Resets the RadiusScaleUseGlobalValues to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusScaleUseGlobalValues() 
		{ 
			RadiusScaleUseGlobalValues = false;
		} 

		#endregion // RadiusScaleUseGlobalValues

		#endregion // Public Properties

		#region Private/Internal Methods
        /// <summary>
        /// Replaces whatever scales the implementation started with, so every wrapper begins with a
        /// SizeScale and a ValueBrushScale.
        /// </summary>
        private void OnCreateImplementation()
        {
			// Some client wrappers have these properties initialized differently so we need
			// to initialize.

			this.RadiusScale = new SizeScale();
			// FillScale is typed BrushScale, so this assigns the ValueBrushScale subtype.
			this.FillScale = new ValueBrushScale();
        }
		
		#endregion // Private/Internal Methods

		#region Public Methods
		#region Reset Method

		/// <summary>
		/// Resets all properties of the <see cref="GeographicProportionalSymbolSeries"/> to their default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Sometimes it is necessary to restore an object to its default settings. To do this, call the <b>Reset</b> 
		/// method of the object, which will restore all of the properties of that object to their default values.
		/// </p>
		/// </remarks>
		public override void Reset()
		{
			// Resets each property of this class first, then lets the base class reset its own.
			// The scale resets leave null, not the constructor defaults.
			this.ResetFillMemberPath();
			this.ResetFillScale();
			this.ResetFillScaleUseGlobalValues();
			this.ResetIsCustomScatterMarkerStyleAllowed();
			this.ResetIsCustomScatterStyleAllowed();
			this.ResetItemSearchMode();
			this.ResetItemSearchThreshold();
			this.ResetLabelMemberPath();
			this.ResetLatitudeMemberPath();
			this.ResetLongitudeMemberPath();
			this.ResetMarkerBrush();
			this.ResetMarkerBrushBrightness();
			this.ResetMarkerFillMode();
			this.ResetMarkerOutline();
			this.ResetMarkerOutlineBrightness();
			this.ResetMarkerOutlineMode();
			this.ResetMarkerOutlineUsesFillScale();
			this.ResetMarkerTemplate();
			this.ResetMarkerThickness();
			this.ResetMarkerType();
			this.ResetMaximumMarkers();
			this.ResetRadiusMemberPath();
			this.ResetRadiusScale();
			this.ResetRadiusScaleUseGlobalValues();

			base.Reset();
		}

		#endregion // Reset Method
		#endregion // Public Methods

		#region Events

		#region AssigningScatterMarkerStyle Event

		private void OnAssigningScatterMarkerStyle(object sender, Infragistics.Controls.Charts.AssigningScatterMarkerStyleEventArgs args)
		{
			// Converts the implementation's event args to the wrapper type before raising the
			// public event.
			this.OnAssigningScatterMarkerStyle((AssigningScatterMarkerStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(
				args));
		}

		/// <summary>
		/// Raises the <see cref="E:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterMarkerStyle"/> event.
		/// </summary>
		protected virtual void OnAssigningScatterMarkerStyle(AssigningScatterMarkerStyleEventArgs e)
		{
			// Copies the delegate to a local, so a handler removed on another thread between the
			// null check and the call cannot cause a null invocation.
			var evt = this._assigningScatterMarkerStyle;
			if (evt != null)
			{
				evt(this, e);
			}
		}

		/// <summary>
		/// Occurs before the scatter series applies default values to a <see cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ScatterMarkerStyle">style object.</see>
		/// </summary>
        
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerType"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerBrush"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerOutline"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerThickness"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.IsCustomScatterMarkerStyleAllowed"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerFillMode"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.MarkerOutlineMode"/>
		[LocalizedDescription("LD_GeographicProportionalSymbolSeries_E_AssigningScatterMarkerStyle")]
		public event AssigningScatterMarkerStyleEventHandler AssigningScatterMarkerStyle
		{
			add
			{
				// Captures the list before adding, so the implementation subscription is made only
				// on the transition from no subscribers to some.
				var oldEvent = this._assigningScatterMarkerStyle;
				this._assigningScatterMarkerStyle += value;

				// Attaches at most one handler to the implementation however many wrapper
				// subscribers there are. Adding null leaves the list null and attaches nothing.
				if (this._assigningScatterMarkerStyle != null && oldEvent == null)
				{
					this.Implementation.AssigningScatterMarkerStyle += this.OnAssigningScatterMarkerStyle;
				}
			}
			remove
			{
				var oldEvent = this._assigningScatterMarkerStyle;
				this._assigningScatterMarkerStyle -= value;

				// Detaches only when the last wrapper subscriber is removed. Removing a handler
				// that was never added changes nothing.
				if (this._assigningScatterMarkerStyle == null && oldEvent != null)
				{
					this.Implementation.AssigningScatterMarkerStyle -= this.OnAssigningScatterMarkerStyle;
				}
			}
		}

		#endregion // AssigningScatterMarkerStyle Event

		#region AssigningScatterStyle

		private void OnAssigningScatterStyle(object sender, Infragistics.Controls.Charts.AssigningScatterStyleEventArgs args)
		{
			// Same conversion as the marker-style event, for the scatter-style args.
			this.OnAssigningScatterStyle((AssigningScatterStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(
				args));
		}

		/// <summary>
		/// Raises the <see cref="E:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.AssigningScatterStyle"/> event.
		/// </summary>
		protected virtual void OnAssigningScatterStyle(AssigningScatterStyleEventArgs e)
		{
			var evt = this._assigningScatterStyle;
			if (evt != null)
			{
				evt(this, e);
			}
		}

		/// <summary>
		/// Occurs before the scatter series applies default values to a <see cref="T:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.ScatterStyle">style object.</see>
		/// </summary>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillMemberPath"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.FillScale"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusMemberPath"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.RadiusScale"/>
		/// <seealso cref="P:Infragistics.Win.DataVisualization.GeographicProportionalSymbolSeries.IsCustomScatterStyleAllowed"/>
		[LocalizedDescription("LD_GeographicProportionalSymbolSeries_E_AssigningScatterStyle")]
		public event AssigningScatterStyleEventHandler AssigningScatterStyle
		{
			add
			{
				var oldEvent = this._assigningScatterStyle;
				this._assigningScatterStyle += value;

				// Same first-subscriber rule as AssigningScatterMarkerStyle.
				if (this._assigningScatterStyle != null && oldEvent == null)
				{
					this.Implementation.AssigningScatterStyle += this.OnAssigningScatterStyle;
				}
			}
			remove
			{
				var oldEvent = this._assigningScatterStyle;
				this._assigningScatterStyle -= value;

				// Mirrors the add accessor. The implementation handler is removed only when the
				// list becomes empty.
				if (this._assigningScatterStyle == null && oldEvent != null)
				{
					this.Implementation.AssigningScatterStyle -= this.OnAssigningScatterStyle;
				}
			}
		}

		#endregion // AssigningScatterStyle

		#endregion // Events
	}
}

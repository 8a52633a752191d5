/*
 * Wraps a chart-layer stacked fragment series so that Windows Forms code and the designer can work
 * with it through System.Drawing and wrapper types. The internal constructor stores the wrapped
 * series and sets that series' ExternalObject back to this wrapper. The explicit InternalObject
 * property returns the series, so each side can reach the other. Nearly every property and method
 * forwards to Implementation, casting enums or converting points, rectangles, colors, templates
 * and brushes on the way in and out. Settable brush properties keep their own copy of the wrapper
 * brush and return it from their getters. The ShouldSerializeX and ResetX pairs tell the designer
 * which values differ from their defaults, and Reset calls a run of the ResetX methods in turn.
 */
using System;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.Controls;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using ChartType = Infragistics.Controls.Charts.ChartType;
using System.ComponentModel.Design;
using System.Drawing;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Used to plot multiple values on the same axis level.
	/// </summary>
	public class StackedFragmentSeries : global::Infragistics.Portable.Runtime.IWidgetExternalObject
	{
		#region Delegates and Events

		/// <summary>
		/// Combined delegate of all TooltipContentUpdating subscribers. Whether it is null decides
		/// whether this class leaves _tooltipContent installed as the implementation's ToolTip or
		/// clears it.
		/// </summary>
		private ChartTooltipContentHandler _tooltipContentUpdating;

		#endregion // Delegates and Events

		#region Member Variables

		/// <summary>
		/// The wrapped chart series. It is readonly and set once in the internal constructor, so a
		/// wrapper stays paired with one series for its whole life. The forwarding members reach it
		/// through Implementation.
		/// </summary>
		internal readonly Infragistics.Controls.Charts.StackedFragmentSeries _implementation;

		// NOTE: Brush property is driven enirely by the Brush.ToBrush and Brush.FromBrush methods and thus
		// we need to hold onto the two possible Brushes that are used to implement the visual object model property.

		private Brush _brush;
		/// <summary>
		/// The getters for Brush, MarkerBrush, MarkerOutline and Outline return these fields, not a
		/// conversion of the implementation's value. A getter therefore reports only what was
		/// assigned through this wrapper; the matching Actual* properties read what the
		/// implementation resolved.
		/// </summary>
		private Brush _markerBrush;
		private Brush _markerOutline;
		private Brush _outline;

		/// <summary>
		/// Subscribers of PropertyChanged. The event is raised only through OnPropertyChanged.
		/// </summary>
		private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// Subscribers of PropertyUpdated. The accessors watch this field move between null and
		/// non-null to attach or detach the bridge handler on the implementation's own
		/// PropertyUpdated event.
		/// </summary>
		private PropertyUpdatedEventHandler _propertyUpdated;

		#endregion // Member Variables

		#region Public Methods

		#region DashArray

		/// <summary>
		/// Content visibility makes the designer write out the collection's items rather than
		/// assign a new collection. The getter returns whatever collection the implementation
		/// holds, and the setter hands the given one straight to it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_StackedFragmentSeries_P_DashArray")]
		[LocalizedCategory("LC_Collection")]
		public global::Infragistics.Portable.Graphics.Media.DoubleCollection DashArray
		{
			get { return this.Implementation.DashArray; }
			set { this.Implementation.DashArray = value; }
		}

		/// <summary>
		/// Serialized only when a collection exists and holds at least one value. For example, a
		/// collection holding 4 and 2 is written, while an empty or null one counts as the default
		/// and is skipped.
		/// </summary>
		protected bool ShouldSerializeDashArray()
		{
			return this.DashArray != null && this.DashArray.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDashArray()
		{
			// Reset empties the existing collection in place rather than replacing it. When no
			// collection is set, it does nothing.
			if (this.DashArray != null)
			{
				this.DashArray.Clear();
			}
		}

		#endregion // DashArray

		#region Events

		#region TooltipContentUpdating

		/// <summary>
		/// Subscriptions are routed into the shared _tooltipContent object. While at least one
		/// handler exists, its GetContent holds the combined delegate and the object is installed
		/// as the implementation's ToolTip. Removing the last handler clears both.
		/// </summary>
		[LocalizedDescription("LD_StackedFragmentSeries_E_TooltipContentUpdating")]
		public event ChartTooltipContentHandler TooltipContentUpdating
		{
			add
			{
				// Delegate combination yields a new delegate each time, so GetContent must be
				// reassigned after every add to include the new handler.
				_tooltipContentUpdating += value;

				// Adding null to an empty event leaves the field null. This guard then keeps the
				// tooltip from being installed with no content callback.
				if (_tooltipContentUpdating != null)
				{
					_tooltipContent.GetContent = _tooltipContentUpdating;
					// Later adds assign the same _tooltipContent instance again, so the
					// implementation's ToolTip does not change identity as subscribers accumulate.
					this.Implementation.ToolTip = _tooltipContent;
				}
			}
			remove
			{
				_tooltipContentUpdating -= value;

				// Once the last handler is gone, GetContent is cleared and ToolTip is set to null,
				// leaving the implementation with no tooltip object from this class.
				if (_tooltipContentUpdating == null)
				{
					_tooltipContent.GetContent = null;
					this.Implementation.ToolTip = null;
				}
				else
				{
					// Other handlers remain, so only GetContent is updated to the reduced
					// delegate. ToolTip was installed on the add path and stays as it is.
					_tooltipContent.GetContent = _tooltipContentUpdating;
				}
			}
		}

		#endregion // TooltipContentUpdating

		#endregion // Events

		#region Constructor

		/// <summary>
		/// Created once per wrapper and reused on every add and remove. Whenever this class sets
		/// the implementation's ToolTip to a non-null value, it is this same instance.
		/// </summary>
		private ChartTooltipContent _tooltipContent = new ChartTooltipContent();


		/// <summary>
		/// Constructor
		/// </summary>
		public StackedFragmentSeries() : this(new Infragistics.Controls.Charts.StackedFragmentSeries())
		{
		}

		#endregion // Constructor

		#endregion // Public Methods

		#region Internal Methods

		#region Constructor

		/// <summary>
		/// Pairs the wrapper with an existing series. ExternalObject points from the series back to
		/// this wrapper, while InternalObject points the other way. The public constructor uses
		/// this with a newly created series.
		/// </summary>
		internal StackedFragmentSeries(Infragistics.Controls.Charts.StackedFragmentSeries impl)
		{
			_implementation = impl;
			_implementation.ExternalObject = this;
		}

		#endregion // Constructor

		#endregion // Internal Methods

		#region Generated Code

		#region ActualAreaFillOpacity

		/// <summary>
		/// The Actual* properties are read-only views of values the implementation resolved.
		/// Browsable(false) and Hidden keep them out of the property grid and out of
		/// designer-generated code, since they cannot be set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualAreaFillOpacity
		{
			get { return this.Implementation.ActualAreaFillOpacity; }
		}

		#endregion // ActualAreaFillOpacity

		#region ActualBrush

		/// <summary>
		/// Unlike Brush, which returns the locally stored wrapper brush, this converts the
		/// implementation's resolved brush with Brush.FromBrush on each read.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ActualBrush
		{
			get { return Brush.FromBrush(this.Implementation.ActualBrush); }
		}

		#endregion // ActualBrush

		#region ActualDashArray

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Graphics.Media.DoubleCollection ActualDashArray
		{
			get { return this.Implementation.ActualDashArray; }
		}

		#endregion // ActualDashArray

		#region ActualDashCap

		/// <summary>
		/// The implementation's cap value is cast to the portable PenLineCap type. The start and
		/// end cap getters follow the same pattern.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap ActualDashCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.ActualDashCap; }
		}

		#endregion // ActualDashCap

		#region ActualEndCap

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap ActualEndCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.ActualEndCap; }
		}

		#endregion // ActualEndCap

		#region ActualHighlightingFadeOpacity

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualHighlightingFadeOpacity
		{
			get { return this.Implementation.ActualHighlightingFadeOpacity; }
		}

		#endregion // ActualHighlightingFadeOpacity

		#region ActualIsDropShadowEnabled

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ActualIsDropShadowEnabled
		{
			get { return this.Implementation.ActualIsDropShadowEnabled; }
		}

		#endregion // ActualIsDropShadowEnabled

		#region ActualLegendItemVisibility

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Components.UI.Visibility ActualLegendItemVisibility
		{
			// Cast to the portable Visibility type. Like the other casts here, it works by numeric
			// value.
			get { return (global::Infragistics.Portable.Components.UI.Visibility)this.Implementation.ActualLegendItemVisibility; }
		}

		#endregion // ActualLegendItemVisibility

		#region ActualMarkerBrush

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ActualMarkerBrush
		{
			get { return Brush.FromBrush(this.Implementation.ActualMarkerBrush); }
		}

		#endregion // ActualMarkerBrush

		#region ActualMarkerFillOpacity

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualMarkerFillOpacity
		{
			get { return this.Implementation.ActualMarkerFillOpacity; }
		}

		#endregion // ActualMarkerFillOpacity

		#region ActualMarkerOutline

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ActualMarkerOutline
		{
			get { return Brush.FromBrush(this.Implementation.ActualMarkerOutline); }
		}

		#endregion // ActualMarkerOutline

		#region ActualMarkerThickness

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualMarkerThickness
		{
			get { return this.Implementation.ActualMarkerThickness; }
		}

		#endregion // ActualMarkerThickness

		#region ActualMarkerType

		/// <summary>
		/// Casts the implementation's chart MarkerType to the wrapper's MarkerType enum. An enum
		/// cast maps by underlying number, so the two enums must keep matching member values for
		/// the mapping to hold in both directions.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MarkerType ActualMarkerType
		{
			get { return (MarkerType)this.Implementation.ActualMarkerType; }
		}

		#endregion // ActualMarkerType

		#region ActualOpacity

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualOpacity
		{
			get { return this.Implementation.ActualOpacity; }
		}

		#endregion // ActualOpacity

		#region ActualOutline

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ActualOutline
		{
			get { return Brush.FromBrush(this.Implementation.ActualOutline); }
		}

		#endregion // ActualOutline

		#region ActualOutlineMode

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SeriesOutlineMode ActualOutlineMode
		{
			// Same by-value cast between the chart and wrapper SeriesOutlineMode enums as
			// MarkerType uses.
			get { return (SeriesOutlineMode)this.Implementation.ActualOutlineMode; }
		}

		#endregion // ActualOutlineMode

		#region ActualRadiusX

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualRadiusX
		{
			get { return this.Implementation.ActualRadiusX; }
		}

		#endregion // ActualRadiusX

		#region ActualRadiusY

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualRadiusY
		{
			get { return this.Implementation.ActualRadiusY; }
		}

		#endregion // ActualRadiusY

		#region ActualShadowBlur

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualShadowBlur
		{
			get { return this.Implementation.ActualShadowBlur; }
		}

		#endregion // ActualShadowBlur

		#region ActualShadowColor

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color ActualShadowColor
		{
			// Converts the implementation's shadow color into a System.Drawing.Color through
			// APIConverters on each read.
			get { return global::Infragistics.APIConverters.ConvertColor(this.Implementation.ActualShadowColor); }
		}

		#endregion // ActualShadowColor

		#region ActualShadowOffsetX

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualShadowOffsetX
		{
			get { return this.Implementation.ActualShadowOffsetX; }
		}

		#endregion // ActualShadowOffsetX

		#region ActualShadowOffsetY

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualShadowOffsetY
		{
			get { return this.Implementation.ActualShadowOffsetY; }
		}

		#endregion // ActualShadowOffsetY

		#region ActualShowDefaultTooltip

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ActualShowDefaultTooltip
		{
			get { return this.Implementation.ActualShowDefaultTooltip; }
		}

		#endregion // ActualShowDefaultTooltip

		#region ActualStartCap

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap ActualStartCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.ActualStartCap; }
		}

		#endregion // ActualStartCap

		#region ActualThickness

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ActualThickness
		{
			get { return this.Implementation.ActualThickness; }
		}

		#endregion // ActualThickness

		#region ActualUseSingleShadow

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ActualUseSingleShadow
		{
			get { return this.Implementation.ActualUseSingleShadow; }
		}

		#endregion // ActualUseSingleShadow

		#region ActualVisibility

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::Infragistics.Portable.Components.UI.Visibility ActualVisibility
		{
			get { return (global::Infragistics.Portable.Components.UI.Visibility)this.Implementation.ActualVisibility; }
		}

		#endregion // ActualVisibility

		#region AreaFillOpacity

		/// <summary>
		/// NaN acts as this property's default. Reset writes NaN, and ShouldSerialize treats NaN as
		/// "not set".
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_AreaFillOpacity")]
		public double AreaFillOpacity
		{
			get { return this.Implementation.AreaFillOpacity; }
			set { this.Implementation.AreaFillOpacity = value; }
		}

		protected bool ShouldSerializeAreaFillOpacity()
		{
			// double.NaN.Equals(x) is true when x is NaN, unlike NaN == x, which is always false.
			// With x = NaN this returns false and nothing is written; with x = 0.4 it returns
			// true.
			return double.NaN.Equals(this.AreaFillOpacity) == false;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAreaFillOpacity()
		{
			this.AreaFillOpacity = double.NaN;
		}

		#endregion // AreaFillOpacity

		#region Brush

		/// <summary>
		/// The getter returns the stored wrapper brush, so it reflects only what was assigned here.
		/// ActualBrush reports the brush the implementation actually uses.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Brush")]
		public Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				// Assigning the brush that is already stored skips both the field write and the
				// ToBrush conversion, so the implementation is updated only on change.
				if (_brush != value)
				{
					_brush = value;
					this.Implementation.Brush = Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Null means nothing was assigned. Any assigned brush is serialized.
		/// </summary>
		protected bool ShouldSerializeBrush()
		{
			return this.Brush != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBrush()
		{
			// Goes through the setter, so the implementation also receives the result of
			// Brush.ToBrush(null) when a brush was previously set.
			this.Brush = null;
		}

		#endregion // Brush

		#region DashCap

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_DashCap")]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap DashCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.DashCap; }
			set { this.Implementation.DashCap = (global::Infragistics.Portable.Graphics.Media.PenLineCap)value; }
		}

		protected bool ShouldSerializeDashCap()
		{
			// Flat is the default dash cap, while StartCap and EndCap treat Round as their
			// default.
			return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.DashCap != global::Infragistics.Portable.Graphics.Media.PenLineCap.Flat;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDashCap()
		{
			this.DashCap = global::Infragistics.Portable.Graphics.Media.PenLineCap.Flat;
		}

		#endregion // DashCap

		#region EndCap

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_EndCap")]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap EndCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.EndCap; }
			set { this.Implementation.EndCap = (global::Infragistics.Portable.Graphics.Media.PenLineCap)value; }
		}

		protected bool ShouldSerializeEndCap()
		{
			// Round is the default end cap, so only Flat or other caps are written by the
			// designer.
			return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.EndCap != global::Infragistics.Portable.Graphics.Media.PenLineCap.Round;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEndCap()
		{
			this.EndCap = global::Infragistics.Portable.Graphics.Media.PenLineCap.Round;
		}

		#endregion // EndCap

		#region HighlightingFadeOpacity

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_HighlightingFadeOpacity")]
		public double HighlightingFadeOpacity
		{
			get { return this.Implementation.HighlightingFadeOpacity; }
			set { this.Implementation.HighlightingFadeOpacity = value; }
		}

		protected bool ShouldSerializeHighlightingFadeOpacity()
		{
			// Same NaN-as-default rule as AreaFillOpacity. Equals is needed because == never
			// matches NaN.
			return double.NaN.Equals(this.HighlightingFadeOpacity) == false;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHighlightingFadeOpacity()
		{
			this.HighlightingFadeOpacity = double.NaN;
		}

		#endregion // HighlightingFadeOpacity

		#region Implementation

		/// <summary>
		/// Single access point the forwarding members use to reach the wrapped series.
		/// </summary>
		internal global::Infragistics.Controls.Charts.StackedFragmentSeries Implementation
		{
			get
			{
				return _implementation;
			}
		}

		/// <summary>
		/// Explicit IWidgetExternalObject member returning the wrapped series. It is the
		/// counterpart of the ExternalObject link set in the internal constructor.
		/// </summary>
		object global::Infragistics.Portable.Runtime.IWidgetExternalObject.InternalObject
		{
			get
			{
				return this.Implementation;
			}
		}

		#endregion // Implementation

		#region LegendItemVisibility

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_LegendItemVisibility")]
		public global::Infragistics.Portable.Components.UI.Visibility LegendItemVisibility
		{
			get { return (global::Infragistics.Portable.Components.UI.Visibility)this.Implementation.LegendItemVisibility; }
			set { this.Implementation.LegendItemVisibility = (global::Infragistics.Portable.Components.UI.Visibility)value; }
		}

		protected bool ShouldSerializeLegendItemVisibility()
		{
			// Visible is the default. Any other value is serialized, and ResetLegendItemVisibility
			// returns the property to Visible.
			return (global::Infragistics.Portable.Components.UI.Visibility)this.LegendItemVisibility != global::Infragistics.Portable.Components.UI.Visibility.Visible;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLegendItemVisibility()
		{
			this.LegendItemVisibility = global::Infragistics.Portable.Components.UI.Visibility.Visible;
		}

		#endregion // LegendItemVisibility

		#region MarkerBrush

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerBrush")]
		public Brush MarkerBrush
		{
			get
			{
				return _markerBrush;
			}
			set
			{
				// Same change check and one-way conversion as Brush. MarkerBrush reads back the
				// stored wrapper brush, while ActualMarkerBrush reads the implementation's brush.
				if (_markerBrush != value)
				{
					_markerBrush = value;
					this.Implementation.MarkerBrush = Brush.ToBrush(value);
				}
			}
		}

		protected bool ShouldSerializeMarkerBrush()
		{
			return this.MarkerBrush != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerBrush()
		{
			this.MarkerBrush = null;
		}

		#endregion // MarkerBrush

		#region MarkerFillOpacity

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerFillOpacity")]
		public double MarkerFillOpacity
		{
			get { return this.Implementation.MarkerFillOpacity; }
			set { this.Implementation.MarkerFillOpacity = value; }
		}

		protected bool ShouldSerializeMarkerFillOpacity()
		{
			// Again NaN stands for unset. A value such as 0.8 is serialized, and NaN is not.
			return double.NaN.Equals(this.MarkerFillOpacity) == false;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerFillOpacity()
		{
			this.MarkerFillOpacity = double.NaN;
		}

		#endregion // MarkerFillOpacity

		#region MarkerOutline

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerOutline")]
		public Brush MarkerOutline
		{
			get
			{
				return _markerOutline;
			}
			set
			{
				if (_markerOutline != value)
				{
					_markerOutline = value;
					// Marker outline follows the same store-then-convert pattern as the other
					// brushes.
					this.Implementation.MarkerOutline = Brush.ToBrush(value);
				}
			}
		}

		protected bool ShouldSerializeMarkerOutline()
		{
			return this.MarkerOutline != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutline()
		{
			this.MarkerOutline = null;
		}

		#endregion // MarkerOutline

		#region MarkerTemplate

		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerTemplate")]
		public global::Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
		{
			// Converted in both directions by APIConverters.ConvertDataTemplate. Unlike the
			// brushes, no copy is kept, so each read converts the implementation's current
			// template.
			get { return global::Infragistics.APIConverters.ConvertDataTemplate(this.Implementation.MarkerTemplate); }
			set { this.Implementation.MarkerTemplate = global::Infragistics.APIConverters.ConvertDataTemplate(value); }
		}

		protected bool ShouldSerializeMarkerTemplate()
		{
			// A null template is the default. The check reads through the getter and so performs a
			// conversion each time the designer asks.
			return this.MarkerTemplate != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerTemplate()
		{
			this.MarkerTemplate = null;
		}

		#endregion // MarkerTemplate

		#region MarkerThickness

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerThickness")]
		public double MarkerThickness
		{
			get { return this.Implementation.MarkerThickness; }
			set { this.Implementation.MarkerThickness = value; }
		}

		protected bool ShouldSerializeMarkerThickness()
		{
			// Equivalent to MarkerThickness != 1.5, with NaN counted as different. For 1.5 it
			// gives false.Equals(true) = false, so nothing is written; for 2.0 it gives true; for
			// NaN, 1.5.Equals(NaN) is false, so NaN is serialized.
			return false.Equals(1.5.Equals(this.MarkerThickness));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerThickness()
		{
			this.MarkerThickness = 1.5;
		}

		#endregion // MarkerThickness

		#region MarkerType

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_MarkerType")]
		public MarkerType MarkerType
		{
			get { return (MarkerType)this.Implementation.MarkerType; }
			set { this.Implementation.MarkerType = (global::Infragistics.Controls.Charts.MarkerType)value; }
		}

		protected bool ShouldSerializeMarkerType()
		{
			// Unset is the default marker type, so the designer writes only an explicit choice.
			return (global::Infragistics.Win.DataVisualization.MarkerType)this.MarkerType != MarkerType.Unset;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerType()
		{
			this.MarkerType = global::Infragistics.Win.DataVisualization.MarkerType.Unset;
		}

		#endregion // MarkerType

		#region Name

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Name")]
		public string Name
		{
			get { return this.Implementation.Name; }
			set { this.Implementation.Name = value; }
		}

		protected bool ShouldSerializeName()
		{
			// Null is the default. An empty string is not null and is therefore serialized.
			return ((string)this.Name) != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetName()
		{
			this.Name = null;
		}

		#endregion // Name

		#region Opacity

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Opacity")]
		public double Opacity
		{
			get { return this.Implementation.Opacity; }
			set { this.Implementation.Opacity = value; }
		}

		protected bool ShouldSerializeOpacity()
		{
			// 1.0 is the default opacity. For example, 0.5 is serialized and 1.0 is not; the
			// comparison uses the same false.Equals form as MarkerThickness.
			return false.Equals(1.0.Equals(this.Opacity));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOpacity()
		{
			this.Opacity = 1.0;
		}

		#endregion // Opacity

		#region Outline

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Outline")]
		public Brush Outline
		{
			get
			{
				return _outline;
			}
			set
			{
				if (_outline != value)
				{
					_outline = value;
					// Outline uses the same conversion into the implementation's brush type as the
					// other brush setters.
					this.Implementation.Outline = Brush.ToBrush(value);
				}
			}
		}

		protected bool ShouldSerializeOutline()
		{
			return this.Outline != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOutline()
		{
			this.Outline = null;
		}

		#endregion // Outline

		#region OutlineMode

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_OutlineMode")]
		public SeriesOutlineMode OutlineMode
		{
			get { return (SeriesOutlineMode)this.Implementation.OutlineMode; }
			set { this.Implementation.OutlineMode = (global::Infragistics.Controls.Charts.SeriesOutlineMode)value; }
		}

		protected bool ShouldSerializeOutlineMode()
		{
			// Auto is the default outline mode. Any explicit mode is written.
			return (global::Infragistics.Win.DataVisualization.SeriesOutlineMode)this.OutlineMode != SeriesOutlineMode.Auto;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOutlineMode()
		{
			this.OutlineMode = SeriesOutlineMode.Auto;
		}

		#endregion // OutlineMode

		#region ParentOrLocalBrush

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ParentOrLocalBrush
		{
			// Read-only converted brush taken from the implementation on each read. Like the
			// Actual* properties, it is hidden from the designer.
			get { return Brush.FromBrush(this.Implementation.ParentOrLocalBrush); }
		}

		#endregion // ParentOrLocalBrush

		#region RadiusX

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_RadiusX")]
		public double RadiusX
		{
			get { return this.Implementation.RadiusX; }
			set { this.Implementation.RadiusX = value; }
		}

		protected bool ShouldSerializeRadiusX()
		{
			// RadiusX defaults to 0.0, so for example 3.0 is serialized and 0.0 is not.
			return false.Equals(0.0.Equals(this.RadiusX));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusX()
		{
			this.RadiusX = 0.0;
		}

		#endregion // RadiusX

		#region RadiusY

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_RadiusY")]
		public double RadiusY
		{
			get { return this.Implementation.RadiusY; }
			set { this.Implementation.RadiusY = value; }
		}

		protected bool ShouldSerializeRadiusY()
		{
			// RadiusY shares the 0.0 default with RadiusX.
			return false.Equals(0.0.Equals(this.RadiusY));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusY()
		{
			this.RadiusY = 0.0;
		}

		#endregion // RadiusY

		#region ShowDefaultTooltip

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_ShowDefaultTooltip")]
		public bool ShowDefaultTooltip
		{
			get { return this.Implementation.ShowDefaultTooltip; }
			set { this.Implementation.ShowDefaultTooltip = value; }
		}

		protected bool ShouldSerializeShowDefaultTooltip()
		{
			// Here the default is false, so only true is written, and ResetShowDefaultTooltip sets
			// the property back to false.
			return this.ShowDefaultTooltip == true;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowDefaultTooltip()
		{
			this.ShowDefaultTooltip = false;
		}

		#endregion // ShowDefaultTooltip

		#region StartCap

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_StartCap")]
		public global::Infragistics.Portable.Graphics.Media.PenLineCap StartCap
		{
			get { return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.Implementation.StartCap; }
			set { this.Implementation.StartCap = (global::Infragistics.Portable.Graphics.Media.PenLineCap)value; }
		}

		protected bool ShouldSerializeStartCap()
		{
			return (global::Infragistics.Portable.Graphics.Media.PenLineCap)this.StartCap != global::Infragistics.Portable.Graphics.Media.PenLineCap.Round;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStartCap()
		{
			this.StartCap = global::Infragistics.Portable.Graphics.Media.PenLineCap.Round;
		}

		#endregion // StartCap

		#region Thickness

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Thickness")]
		public double Thickness
		{
			get { return this.Implementation.Thickness; }
			set { this.Implementation.Thickness = value; }
		}

		protected bool ShouldSerializeThickness()
		{
			// Same 1.5 default and same comparison form as MarkerThickness.
			return false.Equals(1.5.Equals(this.Thickness));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThickness()
		{
			this.Thickness = 1.5;
		}

		#endregion // Thickness

		#region Title

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Title")]
		public object Title
		{
			// Title is an object passed through without conversion. Any non-null value counts as
			// set, whether it is a string or not.
			get { return this.Implementation.Title; }
			set { this.Implementation.Title = value; }
		}

		protected bool ShouldSerializeTitle()
		{
			return this.Title != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitle()
		{
			this.Title = null;
		}

		#endregion // Title

		#region ValueMemberPath

		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_ValueMemberPath")]
		public string ValueMemberPath
		{
			// The path is forwarded to the implementation as given. Null means no path was
			// assigned and is not serialized; an empty string is.
			get { return this.Implementation.ValueMemberPath; }
			set { this.Implementation.ValueMemberPath = value; }
		}

		protected bool ShouldSerializeValueMemberPath()
		{
			return ((string)this.ValueMemberPath) != null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueMemberPath()
		{
			this.ValueMemberPath = null;
		}

		#endregion // ValueMemberPath

		#endregion // Generated Code

		// NOTE: Custom code or clean up for generated code should be placed below
		#region Custom Code

		#region Visibility

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedFragmentSeries_P_Visibility")]
		public global::Infragistics.Portable.Components.UI.Visibility Visibility
		{
			// Visibility uses the portable Visibility type in both accessors. Visible is its
			// default, and Reset() restores it last.
			get { return this.Implementation.Visibility; }
			set { this.Implementation.Visibility = value; }
		}

		protected bool ShouldSerializeVisibility()
		{
			return (global::Infragistics.Portable.Components.UI.Visibility)this.Visibility != global::Infragistics.Portable.Components.UI.Visibility.Visible;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisibility()
		{
			this.Visibility = global::Infragistics.Portable.Components.UI.Visibility.Visible;
		}

		#endregion // Visibility

		#region FromWorldPosition
		/// <summary>
		/// The point is converted to the implementation's point type, passed to the
		/// implementation's FromWorldPosition, and the result is converted back. The
		/// Point-returning methods below all use this same in-and-out conversion.
		/// </summary>
		public Point FromWorldPosition(Point world)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.FromWorldPosition(DVAPIConverters.ConvertPoint(world)));
		}
		#endregion // FromWorldPosition

		#region GetEffectiveViewport
		/// <summary>
		/// The implementation's rectangle is converted to the wrapper's Rectangle through
		/// DVAPIConverters.ConvertRect.
		/// </summary>
		public Rectangle GetEffectiveViewport()
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetEffectiveViewport());

		}
		#endregion //// GetEffectiveViewport

		#region GetExactItemIndexFromSeriesPixel
		/// <summary>
		/// Returns the implementation's double result as is, whereas GetItemIndexFromSeriesPixel
		/// returns an int.
		/// </summary>
		public double GetExactItemIndexFromSeriesPixel(Point mouse)
		{
			return this.Implementation.GetExactItemIndexFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse));
		}
		#endregion // GetExactItemIndexFromSeriesPixel

		#region GetItem
		/// <summary>
		/// The world-point lookups take a world position, and the FromSeriesPixel variants take a
		/// pixel position such as the mouse. Only the conversion happens here; the lookup itself is
		/// done by the implementation.
		/// </summary>
		public object GetItem(Point world)
		{
			return this.Implementation.GetItem(DVAPIConverters.ConvertPoint(world));
		}
		#endregion // GetItem

		#region GetItemFromSeriesPixel
		public object GetItemFromSeriesPixel(Point mouse)
		{
			return this.Implementation.GetItemFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse));
		}
		#endregion // GetItemFromSeriesPixel

		#region GetItemIndex
		public int GetItemIndex(Point world)
		{
			// The int index comes straight from the implementation. This wrapper does no range
			// checking.
			return this.Implementation.GetItemIndex(DVAPIConverters.ConvertPoint(world));
		}
		#endregion // GetItemIndex

		#region GetItemIndexFromSeriesPixel
		public int GetItemIndexFromSeriesPixel(Point mouse)
		{
			return this.Implementation.GetItemIndexFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse));
		}
		#endregion // GetItemIndexFromSeriesPixel

		#region GetItemSpan
		/// <summary>
		/// Takes no point, so nothing needs converting; the span is returned as the implementation
		/// computes it.
		/// </summary>
		public double GetItemSpan()
		{
			return this.Implementation.GetItemSpan();
		}
		#endregion // GetItemSpan

		#region GetNextOrExactIndex
		public int GetNextOrExactIndex(Point world, bool skipUnknowns)
		{
			// skipUnknowns is passed through unchanged. This wrapper does no filtering of its own.
			return this.Implementation.GetNextOrExactIndex(DVAPIConverters.ConvertPoint(world), skipUnknowns);

		}
		#endregion // GetNextOrExactIndex

		#region GetPreviousOrExactIndex
		public int GetPreviousOrExactIndex(Point world, bool skipUnknowns)
		{
			// Same forwarding as GetNextOrExactIndex, calling the implementation's
			// previous-or-exact lookup instead.
			return this.Implementation.GetPreviousOrExactIndex(DVAPIConverters.ConvertPoint(world), skipUnknowns);
		}
		#endregion // GetPreviousOrExactIndex

		#region GetSeriesHighValue
		public double GetSeriesHighValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			// The high, low and plain value queries all forward the converted point and both
			// flags. The implementation interprets useInterpolation and skipUnknowns.
			return this.Implementation.GetSeriesHighValue(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesHighValue

		#region GetSeriesHighValueFromSeriesPixel
		public double GetSeriesHighValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.Implementation.GetSeriesHighValueFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesHighValueFromSeriesPixel

		#region GetSeriesHighValuePosition
		public Point GetSeriesHighValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			// Both the argument and the result cross the converter, so the caller sees wrapper
			// points on each side.
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesHighValuePosition(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesHighValuePosition

		#region GetSeriesHighValuePositionFromSeriesPixel
		public Point GetSeriesHighValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesHighValuePositionFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesHighValuePositionFromSeriesPixel

		#region GetSeriesLowValue
		public double GetSeriesLowValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.Implementation.GetSeriesLowValue(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesLowValue

		#region GetSeriesLowValueFromSeriesPixel
		public double GetSeriesLowValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.Implementation.GetSeriesLowValueFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesLowValueFromSeriesPixel

		#region GetSeriesLowValuePosition
		public Point GetSeriesLowValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesLowValuePosition(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesLowValuePosition

		#region GetSeriesLowValuePositionFromSeriesPixel
		public Point GetSeriesLowValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesLowValuePositionFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesLowValuePositionFromSeriesPixel

		#region GetSeriesValue
		public double GetSeriesValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.Implementation.GetSeriesValue(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesValue

		#region GetSeriesValueBoundingBox
		public Rectangle GetSeriesValueBoundingBox(Point world)
		{
			// Bounding boxes come back as the implementation's rectangle type and are converted
			// with ConvertRect.
			return DVAPIConverters.ConvertRect(this.Implementation.GetSeriesValueBoundingBox(DVAPIConverters.ConvertPoint(world)));
		}
		#endregion // GetSeriesValueBoundingBox

		#region GetSeriesValueBoundingBoxFromSeriesPixel
		public Rectangle GetSeriesValueBoundingBoxFromSeriesPixel(Point pixelPosition)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetSeriesValueBoundingBoxFromSeriesPixel(DVAPIConverters.ConvertPoint(pixelPosition)));
		}
		#endregion // GetSeriesValueBoundingBoxFromSeriesPixel

		#region GetSeriesValueFromSeriesPixel
		public double GetSeriesValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.Implementation.GetSeriesValueFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns);
		}
		#endregion // GetSeriesValueFromSeriesPixel

		#region GetSeriesValueMarkerBoundingBox
		public Rectangle GetSeriesValueMarkerBoundingBox(Point world)
		{
			// Marker bounding box variant. It has the same conversions as
			// GetSeriesValueBoundingBox.
			return DVAPIConverters.ConvertRect(this.Implementation.GetSeriesValueMarkerBoundingBox(DVAPIConverters.ConvertPoint(world)));
		}
		#endregion // GetSeriesValueMarkerBoundingBox

		#region GetSeriesValueMarkerBoundingBoxFromSeriesPixel
		public Rectangle GetSeriesValueMarkerBoundingBoxFromSeriesPixel(Point pixelPosition)
		{
			return DVAPIConverters.ConvertRect(this.Implementation.GetSeriesValueMarkerBoundingBoxFromSeriesPixel(DVAPIConverters.ConvertPoint(pixelPosition)));
		}
		#endregion // GetSeriesValueMarkerBoundingBoxFromSeriesPixel

		#region GetSeriesValuePosition
		public Point GetSeriesValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesValuePosition(DVAPIConverters.ConvertPoint(world), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesValuePosition

		#region GetSeriesValuePositionFromSeriesPixel
		public Point GetSeriesValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return DVAPIConverters.ConvertPoint(this.Implementation.GetSeriesValuePositionFromSeriesPixel(DVAPIConverters.ConvertPoint(mouse), useInterpolation, skipUnknowns));
		}
		#endregion // GetSeriesValuePositionFromSeriesPixel

		#region MoveCursorPoint
		public void MoveCursorPoint(Point point)
		{
			// Converts the point and forwards it. There is no return value to convert.
			this.Implementation.MoveCursorPoint(DVAPIConverters.ConvertPoint(point));
		}
		#endregion // MoveCursorPoint

		#region NotifyVisualPropertiesChanged
		public void NotifyVisualPropertiesChanged()
		{
			// Forwarded with no arguments and no conversion.
			this.Implementation.NotifyVisualPropertiesChanged();
		}
		#endregion // NotifyVisualPropertiesChanged

		#region Reset
		/// <summary>
		/// Restores properties one at a time through their ResetX methods, so each assignment goes
		/// through the normal setter, including the brush change checks and conversions. Being
		/// virtual, it can be overridden to reset more.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAreaFillOpacity();
			// Brush resets go through their setters, so the stored wrapper brush and the
			// implementation's brush are cleared together.
			this.ResetBrush();
			this.ResetDashCap();
			this.ResetEndCap();
			this.ResetHighlightingFadeOpacity();
			this.ResetLegendItemVisibility();
			this.ResetMarkerBrush();
			this.ResetMarkerFillOpacity();
			this.ResetMarkerOutline();
			this.ResetMarkerTemplate();
			this.ResetMarkerThickness();
			this.ResetMarkerType();
			this.ResetName();
			this.ResetOpacity();
			this.ResetOutline();
			this.ResetOutlineMode();
			this.ResetRadiusX();
			this.ResetRadiusY();
			this.ResetShowDefaultTooltip();
			this.ResetStartCap();
			this.ResetThickness();
			this.ResetTitle();
			this.ResetValueMemberPath();
			this.ResetVisibility();
		}
		#endregion // Reset

		#region ScrollIntoView
		public bool ScrollIntoView(object item)
		{
			// The item is passed as is, and the bool result comes straight from the
			// implementation.
			return this.Implementation.ScrollIntoView(item);
		}
		#endregion // ScrollIntoView

		#region SimulateHover
		public void SimulateHover(Point point)
		{
			// Converts the point and forwards it to the implementation's SimulateHover.
			this.Implementation.SimulateHover(DVAPIConverters.ConvertPoint(point));
		}
		#endregion // SimulateHover

		#region ToWorldPosition
		public Point ToWorldPosition(Point seriesPoint)
		{
			// Counterpart of FromWorldPosition. A series point goes in and a converted point comes
			// out.
			return DVAPIConverters.ConvertPoint(this.Implementation.ToWorldPosition(DVAPIConverters.ConvertPoint(seriesPoint)));
		}
		#endregion // ToWorldPosition

		#region OnPropertyChanged
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event, invoked when a property is changed
		/// </summary>
		/// <param name="propertyName">Name of changed property</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate to a local before the null check means a concurrent removal of
			// the last handler cannot null the field between the check and the call.
			System.ComponentModel.PropertyChangedEventHandler handler = this._propertyChanged;
			if (handler != null)
				handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		#endregion // OnPropertyChanged

		#region PropertyChanged
		/// <summary>
		/// Occurs when a property of this instance is changed
		/// </summary>
		[LocalizedDescription("LD_StackedFragmentSeries_E_PropertyChanged")]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Plain delegate storage. Unlike PropertyUpdated, nothing is attached to the
			// implementation here.
			add
			{
				this._propertyChanged += value;
			}
			remove
			{
				this._propertyChanged -= value;
			}
		}
		#endregion // PropertyChanged

		#region OnPropertyUpdated
		/// <summary>
		/// Bridge handler attached to the implementation's PropertyUpdated event. It maps the
		/// chart-layer event args to the wrapper's PropertyUpdatedEventArgs through
		/// WidgetUtilities.ToExternalObject, then raises the public event through the virtual
		/// overload.
		/// </summary>
		private void OnPropertyUpdated(object sender, global::Infragistics.Controls.Charts.PropertyUpdatedEventArgs e)
		{
			// raise the event
			this.OnPropertyUpdated((PropertyUpdatedEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(e));
		}
		#endregion //OnPropertyUpdated

		#region OnPropertyUpdated

		/// <summary>
		/// Raises the <see cref="PropertyUpdated"/> event, invoked when any property value has been changed.
		/// </summary>
		/// <param name="e">Arguments for property updated event.</param>
		protected virtual void OnPropertyUpdated(PropertyUpdatedEventArgs e)
		{
			// Same local-copy pattern as OnPropertyChanged, so the handler list cannot change
			// between the check and the call.
			PropertyUpdatedEventHandler handler = _propertyUpdated;
			if (handler != null)
				handler(this, e);
		}
		#endregion //OnPropertyUpdated

		#region PropertyUpdated
		/// <summary>
		/// Occurs when any property value has been changed.
		/// </summary>
		[LocalizedDescription("LD_StackedFragmentSeries_E_PropertyUpdated")]
		public event PropertyUpdatedEventHandler PropertyUpdated
		{
			add
			{
				// Keeping the previous delegate exposes the moment the event goes from empty to
				// non-empty. The bridge is then attached once, however many subscribers follow;
				// for example, adding A then B attaches only when A is added.
				PropertyUpdatedEventHandler oldHandler = _propertyUpdated;
				_propertyUpdated += value;
				// Checking _propertyUpdated != null also rules out adding null to an empty event,
				// which would leave the event empty.
				if (_propertyUpdated != null && oldHandler == null)
				{
					// A method group creates a new delegate each time, but delegate equality
					// compares target and method, so the matching -= in remove still detaches it.
					this.Implementation.PropertyUpdated += OnPropertyUpdated;
				}
			}
			remove
			{
				// Mirror of add: the bridge is detached only when the last subscriber leaves. For
				// example, removing B then A detaches when A is removed. Removing a handler that
				// was never added leaves the delegate as it was and detaches nothing.
				PropertyUpdatedEventHandler oldHandler = _propertyUpdated;
				_propertyUpdated -= value;
				if (_propertyUpdated == null && oldHandler != null)
				{
					this.Implementation.PropertyUpdated -= OnPropertyUpdated;
				}
			}
		}
		#endregion //PropertyUpdated
		#endregion // Custom Code
	}
}

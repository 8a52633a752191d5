/*
 * Keeps a bubble series, hosted inside a geographic proportional-symbol series, in step with that
 * model's settings. OnHostedSeriesUpdated first pushes the shared host settings through the base
 * class, then the full set of symbol settings. Each remaining method forwards one property when it
 * changes on the model. Longitude and latitude member paths become the bubble series' X and Y
 * member paths, and the axes come from the XamGeographicMap acting as series viewer. Every method
 * casts HostedSeries to BubbleSeries without a null check, so the hosted series must exist and be
 * a BubbleSeries before any of them runs.
 */
using Infragistics.Controls.Charts;


namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of GeographicProportionalSymbolSeries  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between GeographicProportionalSymbolSeries and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	internal class GeographicProportionalSymbolSeriesView : GeographicProportionalSymbolSeriesBaseView
	{
		#region Constructors

		/// <summary>
		/// The base constructor keeps the model under the base type; this class keeps its own typed
		/// reference so it can read symbol-specific members without casting.
		/// </summary>
		public GeographicProportionalSymbolSeriesView(GeographicProportionalSymbolSeries model)
			: base(model)
		{ 
			this.ProportionalModel = model;
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Private to this class and separate from the base class's property of the same name,
		/// which is private there as well.
		/// </summary>
		private GeographicProportionalSymbolSeries ProportionalModel { get; set; }

		#endregion

		#region Internal Observe Methods

		internal override void OnHostedSeriesUpdated()
		{
			// Runs first so HostSeriesView copies items source, index, brush, outline, resolution,
			// transition duration and opacity before the bubble-specific settings below.
			base.OnHostedSeriesUpdated();

			BubbleSeries series = (BubbleSeries)this.ProportionalModel.HostedSeries;

			// Longitude drives the horizontal axis and latitude the vertical one.
			series.XMemberPath = this.ProportionalModel.LongitudeMemberPath;
			series.YMemberPath = this.ProportionalModel.LatitudeMemberPath;

			series.MarkerType = this.ProportionalModel.MarkerType;
			series.MarkerTemplate = this.ProportionalModel.MarkerTemplate;
			series.MarkerThickness = this.ProportionalModel.MarkerThickness;

			series.RadiusMemberPath = this.ProportionalModel.RadiusMemberPath;
			series.RadiusScale = this.ProportionalModel.RadiusScale;
			series.LabelMemberPath = this.ProportionalModel.LabelMemberPath;
			series.FillMemberPath = this.ProportionalModel.FillMemberPath;
			series.FillScale = this.ProportionalModel.FillScale;

			// MaximumMarkers, MarkerBrush, MarkerOutline, RadiusScaleUseGlobalValues and the axes
			// are not set here; they reach the bubble series only through their own update
			// methods.
			series.FillScaleUseGlobalValues = this.ProportionalModel.FillScaleUseGlobalValues;
			series.MarkerOutlineUsesFillScale = this.ProportionalModel.MarkerOutlineUsesFillScale;
			series.MarkerOutlineBrightness = this.ProportionalModel.MarkerOutlineBrightness;
			series.MarkerBrushBrightness = this.ProportionalModel.MarkerBrushBrightness;
		}

		internal void OnLongitudeMemberPathUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).XMemberPath = this.ProportionalModel.LongitudeMemberPath;
		}

		internal void OnLatitudeMemberPathUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).YMemberPath = this.ProportionalModel.LatitudeMemberPath;
		}

		internal void OnMarkerTypeUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerType = this.ProportionalModel.MarkerType;
		}

		internal void OnMarkerTemplateUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerTemplate = this.ProportionalModel.MarkerTemplate;
		}

		internal void OnMarkerThicknessUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerThickness = this.ProportionalModel.MarkerThickness;
		}

		internal void OnMaximumMarkersUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MaximumMarkers = this.ProportionalModel.MaximumMarkers;
		}

		/// <summary>
		/// Requires SeriesViewer to be a non-null XamGeographicMap; OnSeriesViewerUpdated is the
		/// method that handles a missing viewer.
		/// </summary>
		internal void OnXAxisUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).XAxis = ((XamGeographicMap)this.ProportionalModel.SeriesViewer).XAxis;
		}

		internal void OnYAxisUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).YAxis = ((XamGeographicMap)this.ProportionalModel.SeriesViewer).YAxis;
		}

		internal void OnSeriesViewerUpdated()
		{
		    var series = (BubbleSeries)this.ProportionalModel.HostedSeries;

		    // When the series leaves its map, both axes are cleared, so the bubble series keeps no
		    // axes from the previous viewer.
		    if (this.ProportionalModel.SeriesViewer == null)
		    {
		        series.XAxis = null;
		        series.YAxis = null;
		        return;
		    }
		    series.XAxis = ((XamGeographicMap) this.ProportionalModel.SeriesViewer).XAxis;
		    series.YAxis = ((XamGeographicMap) this.ProportionalModel.SeriesViewer).YAxis;
		}

		internal void OnMarkerBrushUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerBrush = this.ProportionalModel.MarkerBrush;
		}

		internal void OnMarkerOutlineUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerOutline = this.ProportionalModel.MarkerOutline;
		}

		internal void RadiusMemberPathUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).RadiusMemberPath = this.ProportionalModel.RadiusMemberPath;
		}

		/// <summary>
		/// Pushes RadiusScaleUseGlobalValues together with the scale, so replacing the scale also
		/// refreshes that flag.
		/// </summary>
		internal void RadiusScaleUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).RadiusScale = this.ProportionalModel.RadiusScale;
		    ((BubbleSeries)this.ProportionalModel.HostedSeries).RadiusScaleUseGlobalValues = this.ProportionalModel.RadiusScaleUseGlobalValues;
		}

		internal void LabelMemberPathUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).LabelMemberPath = this.ProportionalModel.LabelMemberPath;
		}

		/// <summary>
		/// Re-sends the four fill-related settings along with the scale, so they match the new
		/// scale even if their own update methods were not called.
		/// </summary>
		internal void FillScaleUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).FillScale = this.ProportionalModel.FillScale;
			((BubbleSeries)this.ProportionalModel.HostedSeries).FillScaleUseGlobalValues = this.ProportionalModel.FillScaleUseGlobalValues;
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerOutlineUsesFillScale = this.ProportionalModel.MarkerOutlineUsesFillScale;
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerOutlineBrightness = this.ProportionalModel.MarkerOutlineBrightness;
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerBrushBrightness = this.ProportionalModel.MarkerBrushBrightness;
		}

		internal void FillMemberPathUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).FillMemberPath = this.ProportionalModel.FillMemberPath;
		}

		/// <summary>
		/// RadiusScaleUpdated also pushes this flag; this method covers a change of the flag alone.
		/// </summary>
		internal void RadiusScaleUseGlobalValuesUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).RadiusScaleUseGlobalValues = this.ProportionalModel.RadiusScaleUseGlobalValues;
		}

		internal void FillScaleUseGlobalValuesUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).FillScaleUseGlobalValues = this.ProportionalModel.FillScaleUseGlobalValues;
		}

		internal void MarkerOutlineUsesFillScaleUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerOutlineUsesFillScale = this.ProportionalModel.MarkerOutlineUsesFillScale;
		}

		internal void MarkerOutlineBrightnessUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerOutlineBrightness = this.ProportionalModel.MarkerOutlineBrightness;
		}

		internal void MarkerBrushBrightnessUpdated()
		{
			((BubbleSeries)this.ProportionalModel.HostedSeries).MarkerBrushBrightness = this.ProportionalModel.MarkerBrushBrightness;
		}
		#endregion
	}
}

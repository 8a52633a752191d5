/*
 * Draws a scatter polygon series as path shapes and keeps a pool of markers for its data points.
 * The pool's create, destroy, activate and deactivate callbacks are wired to this view, and every
 * created marker is also kept in VisibleMarkers. Rendering, template updates and hit testing all
 * walk VisibleMarkers. A NumericMarkerManager is given delegates that read markers, data items,
 * marker locations, active indexes and the collision-avoidance setting through the series model.
 * RenderMarkersOverride runs a template pass over the markers and records each marker's actual
 * size and render offset, which GetHitMarker then uses for hit tests.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Charts.VisualData;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Charts
{
internal class ScatterPolygonSeriesView : ShapeSeriesViewBase
{
	/// <summary>
	/// Buffer passed back into the model's GetMarkerLocations on each call and replaced by whatever
	/// that call returns.
	/// </summary>
	private Point[] Locations;
	/// <summary>
	/// Buffer passed back into the model's GetActiveIndexes on each call and replaced by its
	/// result.
	/// </summary>
	private int[] Indexes;
	private NumericMarkerManager markerManager;

	/// <summary>
	/// Scatter Polygon series constructor
	/// </summary>
	public ScatterPolygonSeriesView(ScatterPolygonSeries model)
		: base(model)
	{
		this.ShapeSeriesModel = model;
		
    	// VisibleMarkers must exist before the pool creates any marker, because MarkerCreate adds
    	// each new marker to it.
    	this.Markers =  new HashPool<object, Marker> ();
		this.VisibleMarkers = new List<Marker>();
		this.InitMarkers(this.Markers);

		// The delegates look up a marker by key, fetch a data item by index from FastItemsSource,
		// and forward removal, locations, indexes and the collision setting. They read
		// ShapeSeriesModel each time they run.
		this.markerManager = new NumericMarkerManager(
			(o) => { return this.Markers[o]; },
			(i) => { return this.ShapeSeriesModel.AxisInfoCache.FastItemsSource[i];  },
			(list) => { this.RemoveUnusedMarkers(list); },
			() => { return this.GetMarkerLocations(); },
			() => { return this.GetActiveIndexes(); },
			() => { return this.ShapeSeriesModel.MarkerCollisionAvoidance; });
		// Desired-size measuring is supplied through a settable delegate rather than through the
		// constructor arguments.
		this.markerManager.GetMarkerDesiredSize = (m) => { return this.GetMarkerDesiredSize(m); };
	}

	/// <summary>
	/// Gets an instance of <see cref="NumericMarkerManager"/>
	/// </summary>
	internal NumericMarkerManager MarkerManager
	{
		get { return this.markerManager; }
	}
	/// <summary>
	/// Removes unused markers
	/// </summary>
	/// <param name="list">The list.</param>
	protected virtual void RemoveUnusedMarkers(IDictionary<object, OwnedPoint> list)
	{
		// Passes this view's pool so the model can remove the markers whose keys are no longer in
		// use.
		this.ShapeSeriesModel.RemoveUnusedMarkers(list, this.Markers);
	}
    /// <summary>
    /// Gets the marker locations.
    /// </summary>
    protected virtual Point[] GetMarkerLocations()
    {
		// The previous array is handed in so the model can reuse it, and the returned array is
		// stored for the next call.
		Locations = this.ShapeSeriesModel.GetMarkerLocations(this, this.Markers, Locations, this.WindowRect, this.Viewport);
		return Locations;
    }
    /// <summary>
    /// Gets the indexes which are currently active.
    /// </summary>
    protected virtual int[] GetActiveIndexes()
    {
		Indexes = this.ShapeSeriesModel.GetActiveIndexes(this.Markers, Indexes);
		return Indexes;
    }
	private ScatterPolygonSeries ShapeSeriesModel
	{
		get;
		set;
	}

	protected override PathGeometry GetShapeGeometry(int i, List<PointCollection> points)
	{
		return this.GetShapeGeometry(i, points, true);
	}

	protected override void ApplyStyling(FrameworkElement shape, object item)
	{
		base.ApplyStyling(shape, item);

		// The cast throws if the shape is not a Path. After the base styling, the shared static
		// helper applies path styling for the item.
		ShapeSeriesViewBase.ApplyStyling(this, (Path)shape, item);
	}

	protected override void ApplyData(FrameworkElement element, PathGeometry data)
	{
		// An explicit cast of null yields null, so the check below returns early only when no
		// element is given.
		Path path = (Path)element;

		if (path == null)
		{
			return;
		}

		path.Data = data;
	}

		/// <summary>
	/// The Markers <see cref="Portable.HashPool{TKey, TValue}"/> used by this <see cref="ScatterPolygonSeriesView"/>.
	/// </summary>
	internal Portable.HashPool<object, Marker> Markers { get; set; }
	/// <summary>
	/// Executes an <see cref="Action"/> on all active <see cref="Marker"/> instances.
	/// </summary>
	/// <param name="action">To action to take.</param>
	/// <remarks>
	/// This method should mask direct references to the <see cref="Markers"/> property implementation.
	/// </remarks>
	internal void DoToAllMarkers(Action<Marker> action)
	{
		this.Markers.DoToAll(action);
	}

	internal void InitMarkers(HashPool<object, Marker> Markers)
    {
        // Connects the pool's lifecycle callbacks to this view, so pooled markers are created,
        // shown, hidden and destroyed through the methods below.
        Markers.Create = () => { return this.MarkerCreate(); };
        Markers.Destroy = (m) => { this.MarkerDestroy(m); };
        Markers.Activate = (m) => { this.MarkerActivate(m); };
        Markers.Disactivate = (m) => { this.MarkerDisactivate(m); };
    }

	/// <summary>
	/// Marker creator.
	/// </summary>
	/// <returns><see cref="Marker"/>.</returns>
	protected internal Marker MarkerCreate()
	{
		Marker marker = new Marker();
		
		// In lightweight mode a marker gets no DataContext, so its Content stays null. The
		// appearance setup methods skip markers whose context is null.
		if (!this._lightweightMode)
		{
			marker.Content = new DataContext() { Series = this.Model };
		}

		marker.ContentTemplate = ((ScatterPolygonSeries)this.Model).ActualMarkerTemplate;

		// Markers stay in this list while deactivated in the pool. This is why the render and
		// hit-test loops check Visibility.
		this.VisibleMarkers.Add(marker);

		return marker;
	}

	protected List<Marker> VisibleMarkers
	{
		get;
		set;
	}

	/// <summary>
	/// Marker remover.
	/// </summary>
	/// <param name="marker"><see cref="Marker"/></param>
	protected internal void MarkerDestroy(Marker marker)
	{
		// Removing the marker from VisibleMarkers stops it from being rendered, hit tested or
		// retemplated.
		marker.Content = null;
		this.VisibleMarkers.Remove(marker);
	}

	/// <summary>
	/// Ensures that the <see cref="Marker"/> instance is visible and prepared for use.
	/// </summary>
	/// <param name="marker"></param>
	protected internal void MarkerActivate(Infragistics.Controls.Charts.Marker marker)
	{
        marker.Visibility = Visibility.Visible;
	}

	/// <summary>
	/// Ensures that the <see cref="Marker"/> instance is not visible and cleaned up for pooling.
	/// </summary>
	/// <param name="marker"></param>
	protected internal void MarkerDisactivate(Infragistics.Controls.Charts.Marker marker)
	{
		// Only the data item is cleared. The DataContext itself is kept so the marker can be
		// reused when it is activated again.
		if (marker.Content != null)
    	{
    		(marker.Content as DataContext).Item = null;
    	}
		marker.Visibility = Visibility.Collapsed;
	}
	/// <summary>
	/// Sets a value that indicates whether this series is rendered to a lightweight context.
	/// </summary>
	/// <param name="useLightweight"></param>
	internal void SetUseLightweightMode(bool useLightweight)
	{
		this._lightweightMode = useLightweight;
	}
	/// <summary>
	/// Allows derived series views to custom-setup marker appearances.
	/// </summary>
	/// <param name="item">An item containing a marker.</param>
	/// <param name="index">The index otf the marker.</param>  
	protected override void SetupMarkerAppearanceOverride(object item, int index)
	{
		base.SetupMarkerAppearanceOverride(item, index);

		// In lightweight mode Content is null, so the marker keeps whatever appearance the base
		// setup gave it.
		DataContext context = (DataContext)((Marker)item).Content;

		if (context != null)
		{
			// A marker brush set on the series wins. Otherwise the series' own brush is used, and
			// the outline below falls back the same way.
			if (this.ShapeSeriesModel.ActualMarkerBrush != null)
			{
				context.ActualItemBrush = this.ShapeSeriesModel.ActualMarkerBrush;
			}
			else
			{
				context.ActualItemBrush = this.ShapeModel.ActualBrush;
			}

			if (this.ShapeSeriesModel.ActualMarkerOutline != null)
			{
				context.Outline = this.ShapeSeriesModel.ActualMarkerOutline;
			}
			else
			{
				context.Outline = this.ShapeModel.ActualOutline;
			}

			context.Thickness = .5;
		}
	}
	/// <summary>
	/// Sets up hit markers for preview highlights.
	/// </summary>
	/// <param name="item">An item containing a marker.</param>
	/// <param name="index">The index otf the marker.</param> 
	protected override void SetupMarkerHitAppearanceOverride(object item, int index)
	{
		base.SetupMarkerHitAppearanceOverride(item, index);

		Marker marker = (Marker)item;

		// The brush comes from the marker's index and is used for both fill and outline. Thickness
		// 4, against 0.5 in normal rendering, widens what the hit pass draws.
		Infragistics.Portable.Graphics.Media.Brush hitBrush = this.GetHitBrush(index);

		DataContext context = (DataContext)marker.Content;
		if (context != null)
		{
			context.ActualItemBrush = hitBrush;
			context.Outline = hitBrush;
			context.Thickness = 4;
		}
	}

	protected override void RenderMarkersOverride(RenderingContext context, bool isHitContext)
	{
		base.RenderMarkersOverride(context, isHitContext);

		// One pass info object is shared by the measure and render infos, so the template sees a
		// single "Markers" pass with the current viewport.
		DataTemplatePassInfo passInfo = new DataTemplatePassInfo();
		passInfo.IsHitTestRender = isHitContext;
		passInfo.Context = context.GetUnderlyingContext();
		passInfo.ViewportTop = this.Viewport.Top;
		passInfo.ViewportLeft = this.Viewport.Left;
		passInfo.ViewportWidth = this.Viewport.Width;
		passInfo.ViewportHeight = this.Viewport.Height;
		passInfo.PassID = "Markers";

		DataTemplateRenderInfo renderInfo = new DataTemplateRenderInfo();
		renderInfo.PassInfo = passInfo;
		renderInfo.IsHitTestRender = isHitContext;

		DataTemplateMeasureInfo measureInfo = new DataTemplateMeasureInfo();
		measureInfo.PassInfo = passInfo;
		bool foundConstant = false;

		object innerContext = context.GetUnderlyingContext();
		measureInfo.Context = innerContext;
		renderInfo.Context = innerContext;

		double constWidth = 0d;
		double constHeight = 0d;

		// PassStarting is called once before any marker is drawn, and PassCompleted once after the
		// loop.
		if (this.ShapeSeriesModel.ActualMarkerTemplate != null && this.ShapeSeriesModel.ActualMarkerTemplate.PassStarting != null)
		{
			this.ShapeSeriesModel.ActualMarkerTemplate.PassStarting(passInfo);
		}

		// The loop runs in list order, so later markers are drawn over earlier ones. GetHitMarker
		// searches in reverse for that reason.
		for (int i = 0; i < this.VisibleMarkers.Count; i++)
		{
			Marker marker = this.VisibleMarkers[i];

			if (marker.Visibility != Visibility.Collapsed)
			{
				// The index passed is the marker's position in VisibleMarkers.
				this.SetupMarkerAppearance(marker, i, isHitContext);

				// Measuring repeats for each marker until a template reports IsConstant. After
				// that, the stored constant size is reused and the render offsets keep their last
				// measured values. For example, if the first marker measures 10x10 and is
				// constant, every later marker starts from 10x10 without being measured.
				if (!foundConstant)
				{
					measureInfo.Width = marker.Width;
					measureInfo.Height= marker.Height;
					measureInfo.RenderOffsetX = 0;
					measureInfo.RenderOffsetY = 0;
					measureInfo.RenderContext = context;

					DataTemplate template = marker.ContentTemplate;
					// Without a Measure callback, foundConstant stays false, so the next marker
					// goes through this branch again and starts from its own Width and Height.
					if (template.Measure != null)
					{
						measureInfo.Data = marker.Content;
						template.Measure(measureInfo);

						foundConstant = measureInfo.IsConstant;
						if (foundConstant)
						{
							constWidth = measureInfo.Width;
							constHeight = measureInfo.Height;
						}
					}

					renderInfo.AvailableWidth = measureInfo.Width;
					renderInfo.AvailableHeight = measureInfo.Height;
					renderInfo.RenderOffsetX = measureInfo.RenderOffsetX;
					renderInfo.RenderOffsetY = measureInfo.RenderOffsetY;
					renderInfo.RenderContext = context;
				}
				else
				{
					renderInfo.AvailableWidth = constWidth;
					renderInfo.AvailableHeight = constHeight;
				}

				// A finite explicit marker size overrides the measured or constant size, while NaN
				// keeps it. For example, a Width of NaN with constWidth 12 gives 12, and a Width
				// of 20 gives 20.
				if (!double.IsNaN(marker.Width) && !double.IsInfinity(marker.Width))
				{
					renderInfo.AvailableWidth = marker.Width;
				}
				if (!double.IsNaN(marker.Height) && !double.IsInfinity(marker.Height))
				{
					renderInfo.AvailableHeight = marker.Height;
				}

				context.RenderContentControl(renderInfo, marker);

				// The size and offsets actually used are stored on the marker for GetHitMarker.
				marker.ActualWidth = renderInfo.AvailableWidth;
				marker.ActualHeight = renderInfo.AvailableHeight;

				marker.RenderOffsetX = renderInfo.RenderOffsetX;
				marker.RenderOffsetY = renderInfo.RenderOffsetY;
			}
		}

		if (this.ShapeSeriesModel.ActualMarkerTemplate != null && this.ShapeSeriesModel.ActualMarkerTemplate.PassCompleted != null)
		{
			this.ShapeSeriesModel.ActualMarkerTemplate.PassCompleted(passInfo);
		}
	}
	/// <summary>
	/// Binds marker template to actual.
	/// </summary>
	internal void BindMarkerTemplateToActual()
	{
		// Clearing to null first means the next assignment is a change from null, even when
		// MarkerTemplate equals the current value.
		this.ShapeSeriesModel.ActualMarkerTemplate = null;
		this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.MarkerTemplate;
	}
	/// <summary>
	/// Binds marker brush to actual.
	/// </summary>
	internal void BindMarkerBrushToActual()
	{
		this.ShapeSeriesModel.ActualMarkerBrush = null;
		this.ShapeSeriesModel.ActualMarkerBrush = this.ShapeSeriesModel.MarkerBrush;
	}
	/// <summary>
	/// Binds marker outline to actual outline.
	/// </summary>
	internal void BindMarkerOutlineToActual()
	{
		this.ShapeSeriesModel.ActualMarkerOutline = null;
		this.ShapeSeriesModel.ActualMarkerOutline = this.ShapeSeriesModel.MarkerOutline;
	}
	/// <summary>
	/// Binds actual marker template to actual series marker tempalte.
	/// </summary>
	internal void BindActualToMarkerTemplate(string markerTemplatePropertyName)
	{
		// Any other name leaves ActualMarkerTemplate unchanged.
		switch (markerTemplatePropertyName)
		{
			case "CircleMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.CircleMarkerTemplate;
				break;
			case "TriangleMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.TriangleMarkerTemplate;
				break;
			case "PyramidMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.PyramidMarkerTemplate;
				break;
			case "SquareMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.SquareMarkerTemplate;
				break;
			case "DiamondMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.DiamondMarkerTemplate;
				break;
			case "PentagonMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.PentagonMarkerTemplate;
				break;
			case "HexagonMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.HexagonMarkerTemplate;
				break;
			case "TetragramMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.TetragramMarkerTemplate;
				break;
			case "PentagramMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.PentagramMarkerTemplate;
				break;
			case "HexagramMarkerTemplate":
				this.ShapeSeriesModel.ActualMarkerTemplate = this.ShapeSeriesModel.SeriesViewer.HexagramMarkerTemplate;
				break;
		}
	}
	/// <summary>
	/// Iterates over all active markers and sets marker templates.
	/// </summary>
	internal void DoUpdateMarkerTemplates()
	{
		// Update markers (pooled not-active markers are updated on later via Activate()).
		foreach (Marker marker in VisibleMarkers)
		{
			// Only markers still in VisibleMarkers are updated, and MakeDirty then requests a
			// redraw with the new template.
			marker.ContentTemplate = this.ShapeSeriesModel.ActualMarkerTemplate;
		}
		this.MakeDirty();
	}

	private Portable.Components.Data.DataTemplateMeasureInfo _markerMeasureInfo;

	private bool _lightweightMode;

	internal Size GetMarkerDesiredSize(Marker marker)
	{
		// The measure info is created once and reused, and its context is taken from this.Context
		// on the first call.
		if (this._markerMeasureInfo == null)
		{
			this._markerMeasureInfo = new Portable.Components.Data.DataTemplateMeasureInfo();
			this._markerMeasureInfo.Context = this.Context.GetUnderlyingContext();
		}

		this._markerMeasureInfo.Width = marker.Width;
		this._markerMeasureInfo.Height = marker.Height;
		this._markerMeasureInfo.Data = marker.Content;
		DataTemplate template = marker.ContentTemplate;
		// Without a Measure callback the marker's own Width and Height are returned unchanged, and
		// they may be NaN.
		if (template.Measure != null)
		{
			template.Measure(this._markerMeasureInfo);
		}
		return new Size(this._markerMeasureInfo.Width, this._markerMeasureInfo.Height);
	}

	public Marker GetHitMarker(Portable.Point point)
	{
		int i;
		Marker marker;
		double sizeHalfX, sizeHalfY, halfRenderOffsetX, halfRenderOffsetY;
		// The search runs backward, so where markers overlap, the one drawn last by
		// RenderMarkersOverride is returned.
		for (i = this.VisibleMarkers.Count - 1; i >= 0; i--)
		{
			marker = this.VisibleMarkers[i];
			// Collapsed markers and markers with zero opacity are never hit.
			if (marker.Visibility != Visibility.Collapsed && marker.Opacity != 0)
			{
				// The hit box is half the rendered size plus a 3-unit margin, centred on the
				// canvas position shifted by the render offset. For example, with ActualWidth 10,
				// CanvasLeft 100 and offset 0, X is hit from 92 to 108.
				sizeHalfX = marker.ActualWidth / 2 + 3;
				sizeHalfY = marker.ActualHeight / 2 + 3;
				halfRenderOffsetX = marker.RenderOffsetX;
				halfRenderOffsetY = marker.RenderOffsetY;
				if (marker.CanvasLeft + halfRenderOffsetX - sizeHalfX <= point.X && marker.CanvasLeft + halfRenderOffsetX + sizeHalfX >= point.X &&
					marker.CanvasTop + halfRenderOffsetY - sizeHalfY <= point.Y && marker.CanvasTop + halfRenderOffsetY + sizeHalfY >= point.Y)
				{
					return marker;
				}
			}
		}
		
		// Returns null when no visible marker's box contains the point, including when the list is
		// empty.
		return null;
    }

	protected internal override void ExportViewShapes(object visualData)
	{
		SeriesVisualData seriesVisData = (SeriesVisualData)visualData;

		base.ExportViewShapes(seriesVisData);

		// for each marker create visual data
		foreach( object key in this.Markers.ActiveKeys )
		{
			Marker marker = this.Markers[key];
			if (marker.Visibility != Visibility.Collapsed)
			{
				ScatterPolygonSeries ser = this.Model as ScatterPolygonSeries;
				// NOTE: Fast rendering is not applicable here for markers. Using Series Visual data manager
				object markerVisData = this.Model.SeriesVisualDataManager.GetMarkerVisualData(ser, marker, ser.ActualMarkerTemplate);
				seriesVisData.MarkerShapes.Add(markerVisData as Infragistics.Portable.Charts.VisualData.MarkerVisualData);
			}

		}
	}
}
}

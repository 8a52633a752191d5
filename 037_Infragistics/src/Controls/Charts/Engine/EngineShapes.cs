// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): shape series (the
// scatter polygon series), their base view with its markers, and the marker manager. They keep
// their state; the view's hooks do nothing beyond what the part's view adds.
using System;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Components.Data;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// A marker of a data item: its content (the item's data context) drawn with its template.
	/// </summary>
	internal partial class Marker : FrameworkElement
	{
		public Marker()
		{
			this.Width = double.NaN;
			this.Height = double.NaN;
		}

		public double Width { get; set; }
		public double Height { get; set; }
		public double ActualWidth { get; set; }
		public double ActualHeight { get; set; }
		public double RenderOffsetX { get; set; }
		public double RenderOffsetY { get; set; }
	}

	/// <summary>
	/// A point owned by a data item (the marker's place).
	/// </summary>
	internal partial class OwnedPoint
	{
		public object OwnerItem { get; set; }
		public Point Point { get; set; }
	}

	/// <summary>
	/// Places the markers of a series: it is given how to reach the markers, the items, their
	/// locations and the active indexes.
	/// </summary>
	internal partial class NumericMarkerManager
	{
		public NumericMarkerManager(Func<object, Marker> provideMarker, Func<int, object> provideItem, Action<IDictionary<object, OwnedPoint>> removeUnusedMarkers,
			Func<Point[]> getMarkerLocations, Func<int[]> getActiveIndexes, Func<CollisionAvoidanceType> getCollisionAvoidance)
		{
			this.ProvideMarker = provideMarker;
			this.ProvideItem = provideItem;
			this.RemoveUnusedMarkers = removeUnusedMarkers;
			this.GetMarkerLocations = getMarkerLocations;
			this.GetActiveIndexes = getActiveIndexes;
			this.GetCollisionAvoidance = getCollisionAvoidance;
		}

		public Func<object, Marker> ProvideMarker { get; private set; }
		public Func<int, object> ProvideItem { get; private set; }
		public Action<IDictionary<object, OwnedPoint>> RemoveUnusedMarkers { get; private set; }
		public Func<Point[]> GetMarkerLocations { get; private set; }
		public Func<int[]> GetActiveIndexes { get; private set; }
		public Func<CollisionAvoidanceType> GetCollisionAvoidance { get; private set; }
		public Func<Marker, Size> GetMarkerDesiredSize { get; set; }
	}

	internal enum CollisionAvoidanceType { None, Omit, Fade, OmitAndShift, FadeAndShift }

	/// <summary>
	/// What the series' axes know of its items.
	/// </summary>
	internal partial class AxisInfoCache
	{
		public FastItemsSource FastItemsSource { get; set; }
	}

	/// <summary>
	/// A series of shapes (polygons, polylines) read from its items.
	/// </summary>
	internal abstract partial class ShapeSeriesBase : MarkerSeries
	{
	}

	internal partial class ScatterPolygonSeries : ShapeSeriesBase
	{
		public ScatterPolygonSeries()
		{
			this.AxisInfoCache = new AxisInfoCache();
		}

		internal AxisInfoCache AxisInfoCache { get; private set; }
		public CollisionAvoidanceType MarkerCollisionAvoidance { get; set; }

		/// <summary>
		/// Lets go of the markers of items no longer shown.
		/// </summary>
		internal void RemoveUnusedMarkers(IDictionary<object, OwnedPoint> list, HashPool<object, Marker> markers)
		{
			foreach (object key in markers.ActiveKeys)
			{
				if (!list.ContainsKey(key))
				{
					markers.Remove(key);
				}
			}
		}

		internal Point[] GetMarkerLocations(object view, HashPool<object, Marker> markers, Point[] locations, Rect windowRect, Rect viewport)
		{
			return locations ?? new Point[0];
		}

		internal int[] GetActiveIndexes(HashPool<object, Marker> markers, int[] indexes)
		{
			return indexes ?? new int[0];
		}
	}

	/// <summary>
	/// The view of a series: its model, where it is shown and the context it draws on.
	/// </summary>
	internal abstract partial class SeriesView
	{
		protected SeriesView(Series model)
		{
			this.Model = model;
			this.WindowRect = new Rect(0, 0, 1, 1);
			this.Viewport = Rect.Empty;
		}

		public Series Model { get; private set; }
		public Rect WindowRect { get; set; }
		public Rect Viewport { get; set; }
		public RenderingContext Context { get; set; }
		public bool IsDirty { get; private set; }

		public void MakeDirty()
		{
			this.IsDirty = true;
		}

		protected virtual void SetupMarkerAppearanceOverride(object item, int index) { }

		protected virtual void SetupMarkerHitAppearanceOverride(object item, int index) { }

		internal void SetupMarkerAppearance(object item, int index, bool isHitContext)
		{
			if (isHitContext)
			{
				this.SetupMarkerHitAppearanceOverride(item, index);
			}
			else
			{
				this.SetupMarkerAppearanceOverride(item, index);
			}
		}

		protected virtual void RenderMarkersOverride(RenderingContext context, bool isHitContext) { }

		/// <summary>
		/// A brush whose colour encodes the index (for hit testing by colour).
		/// </summary>
		protected Brush GetHitBrush(int index)
		{
			int v = index + 1;
			return new Brush { Color = Infragistics.Portable.Graphics.Color.FromArgb(255, (byte)((v >> 16) & 0xff), (byte)((v >> 8) & 0xff), (byte)(v & 0xff)) };
		}

		protected internal virtual void ExportViewShapes(object visualData) { }
	}

	internal abstract partial class ShapeSeriesViewBase : SeriesView
	{
		protected ShapeSeriesViewBase(ShapeSeriesBase model) : base(model)
		{
			this.ShapeModel = model;
		}

		protected ShapeSeriesBase ShapeModel { get; private set; }

		protected abstract PathGeometry GetShapeGeometry(int i, List<PointCollection> points);

		/// <summary>
		/// The shape of the item: one figure per point list (closed when asked).
		/// </summary>
		protected PathGeometry GetShapeGeometry(int i, List<PointCollection> points, bool isClosed)
		{
			PathGeometry geometry = new PathGeometry();
			if (points == null)
			{
				return geometry;
			}
			foreach (PointCollection figurePoints in points)
			{
				if (figurePoints.Count == 0)
				{
					continue;
				}
				PathFigure figure = new PathFigure { StartPoint = figurePoints[0], IsClosed = isClosed, IsFilled = isClosed };
				PolyLineSegment segment = new PolyLineSegment();
				for (int j = 1; j < figurePoints.Count; j++)
				{
					segment.Points.Add(figurePoints[j]);
				}
				figure.Segments.Add(segment);
				geometry.Figures.Add(figure);
			}
			return geometry;
		}

		protected virtual void ApplyStyling(FrameworkElement shape, object item) { }

		/// <summary>
		/// Gives the shape the series' brush and outline.
		/// </summary>
		internal static void ApplyStyling(ShapeSeriesViewBase view, Path shape, object item)
		{
			shape.Fill = view.ShapeModel.ActualBrush;
			shape.Stroke = view.ShapeModel.ActualOutline;
		}

		protected abstract void ApplyData(FrameworkElement element, PathGeometry data);
	}

	/// <summary>
	/// Builds the exported description of a marker.
	/// </summary>
	internal partial class SeriesVisualDataManager
	{
		public object GetMarkerVisualData(Series series, Marker marker, DataTemplate template)
		{
			return new Infragistics.Portable.Charts.VisualData.MarkerVisualData
			{
				X = marker.CanvasLeft,
				Y = marker.CanvasTop,
				Width = marker.ActualWidth,
				Height = marker.ActualHeight,
				Visible = marker.Visibility == Visibility.Visible
			};
		}
	}
}

namespace Infragistics.Portable.Charts.VisualData
{
	/// <summary>
	/// What a series drew: its markers.
	/// </summary>
	public class SeriesVisualData
	{
		public SeriesVisualData()
		{
			this.MarkerShapes = new List<MarkerVisualData>();
		}

		public List<MarkerVisualData> MarkerShapes { get; private set; }

		/// <summary>
		/// Takes the other's markers (a host series shows what its hosted series drew).
		/// </summary>
		public void CopyFrom(SeriesVisualData other)
		{
			this.MarkerShapes.AddRange(other.MarkerShapes);
		}
	}

	/// <summary>
	/// A drawn marker: its centre, size and whether it is shown.
	/// </summary>
	public class MarkerVisualData
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public bool Visible { get; set; }
	}
}

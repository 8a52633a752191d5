// Plain stand-in for the data chart engine (Infragistics.Controls.Charts): the queries and
// events of its series. With no layout behind them, item and value lookups find nothing (NaN,
// -1, null, an empty rectangle); world and pixel positions map through the window rectangle
// onto the viewport.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Portable;

namespace Infragistics.Controls.Charts
{
	internal partial class Series
	{
		/// <summary>
		/// The part of the chart the series is shown in (empty before a layout).
		/// </summary>
		public Rect Viewport { get; set; }

		/// <summary>
		/// The part of the world (0 to 1 each way) that is shown.
		/// </summary>
		public Rect WindowRect { get; set; }

		public event PropertyUpdatedEventHandler PropertyUpdated;

		/// <summary>
		/// Raises PropertyUpdated with the property's name and its old and new values; nothing is
		/// raised while no handler is attached.
		/// </summary>
		protected void RaisePropertyUpdated(string propertyName, object oldValue, object newValue)
		{
			// The handler is read once into a local, so one removed between the null check and the
			// call cannot make the call fail.
			PropertyUpdatedEventHandler handler = this.PropertyUpdated;
			if (handler != null)
			{
				handler(this, new PropertyUpdatedEventArgs(propertyName, oldValue, newValue));
			}
		}

		/// <summary>
		/// An empty window, or one with no width or height, falls back to the whole world (0, 0, 1,
		/// 1), so the mappings below never divide by a zero window size.
		/// </summary>
		internal Rect ActualWindowRect
		{
			get { return this.WindowRect.IsEmpty || this.WindowRect.Width <= 0 || this.WindowRect.Height <= 0 ? new Rect(0, 0, 1, 1) : this.WindowRect; }
		}

		/// <summary>
		/// Maps a pixel in the viewport onto the world. Example: window (0.25, 0, 0.5, 1) and
		/// viewport (0, 0, 200, 100) take pixel (100, 50) to (0.25 + 100 / 200 * 0.5, 0 + 50 / 100
		/// * 1) = (0.5, 0.5).
		/// </summary>
		public Point ToWorldPosition(Point seriesPoint)
		{
			Rect w = this.ActualWindowRect, v = this.Viewport;
			// Without a viewport of positive size there is nothing to map from, and its width or
			// height would be divided by; NaN marks the point as unknown.
			if (v.IsEmpty || v.Width <= 0 || v.Height <= 0) return new Point(double.NaN, double.NaN);
			return new Point(w.Left + (seriesPoint.X - v.Left) / v.Width * w.Width, w.Top + (seriesPoint.Y - v.Top) / v.Height * w.Height);
		}

		/// <summary>
		/// The inverse of ToWorldPosition: with the window and viewport above, world (0.5, 0.5)
		/// gives pixel (100, 50).
		/// </summary>
		public Point FromWorldPosition(Point world)
		{
			Rect w = this.ActualWindowRect, v = this.Viewport;
			// Only an empty viewport gives NaN here; with zero width or height the offset along
			// that side is multiplied by zero.
			if (v.IsEmpty) return new Point(double.NaN, double.NaN);
			return new Point(v.Left + (world.X - w.Left) / w.Width * v.Width, v.Top + (world.Y - w.Top) / w.Height * v.Height);
		}

		public Rect GetEffectiveViewport() { return this.Viewport; }
		/// <summary>
		/// With no layout behind them, the item and value lookups find nothing for any point and
		/// answer NaN, -1, 0, null or an empty rectangle.
		/// </summary>
		public virtual double GetExactItemIndexFromSeriesPixel(Point mouse) { return double.NaN; }
		public virtual object GetItem(Point world) { return null; }
		public virtual object GetItemFromSeriesPixel(Point mouse) { return null; }
		public int GetItemIndex(Point world) { return -1; }
		public virtual int GetItemIndexFromSeriesPixel(Point mouse) { return -1; }
		public virtual double GetItemSpan() { return 0; }
		public virtual int GetNextOrExactIndex(Point world, bool skipUnknowns) { return -1; }
		public virtual int GetPreviousOrExactIndex(Point world, bool skipUnknowns) { return -1; }
		public virtual double GetSeriesHighValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual double GetSeriesHighValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual Point GetSeriesHighValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public virtual Point GetSeriesHighValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public virtual double GetSeriesLowValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual double GetSeriesLowValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual Point GetSeriesLowValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public virtual Point GetSeriesLowValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public virtual double GetSeriesValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual Rect GetSeriesValueBoundingBox(Point world) { return Rect.Empty; }
		public virtual Rect GetSeriesValueBoundingBoxFromSeriesPixel(Point pixelPosition) { return Rect.Empty; }
		public virtual double GetSeriesValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public virtual Rect GetSeriesValueMarkerBoundingBox(Point world) { return Rect.Empty; }
		public virtual Rect GetSeriesValueMarkerBoundingBoxFromSeriesPixel(Point pixelPosition) { return Rect.Empty; }
		public virtual Point GetSeriesValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public virtual Point GetSeriesValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }

		/// <summary>
		/// Where the pointer is (for the hover behaviour); nothing hovers in this stand-in.
		/// </summary>
		public void MoveCursorPoint(Point point) { }
		public void SimulateHover(Point point) { }
		public void NotifyVisualPropertiesChanged() { }

		/// <summary>
		/// Whether the item is among the items (the chart would scroll to show it).
		/// </summary>
		public bool ScrollIntoView(object item)
		{
			// A null items source holds nothing, so no item can be found.
			if (this.ItemsSource == null) return false;
			foreach (object o in this.ItemsSource)
			{
				// With object.Equals two nulls match, so a null item is found when the source
				// holds a null; otherwise the item's own Equals decides. The first match ends the
				// search.
				if (Equals(o, item)) return true;
			}
			return false;
		}

		/// <summary>
		/// Makes the content of a legend item (null: the legend's default).
		/// </summary>
		public Func<object> CreateLegendItemContent { get; set; }
	}

	internal partial class StackedFragmentSeries
	{
		/// <summary>
		/// The stacked series' queries are the parent series' own.
		/// </summary>
		public StackedSeriesBase ParentSeries { get; set; }

		public event PropertyUpdatedEventHandler PropertyUpdated;

		public Func<object> CreateLegendItemContent { get; set; }

		/// <summary>
		/// Without a parent, queries go to a new ScatterPolygonSeries made on every access, so
		/// nothing set on it is kept between calls.
		/// </summary>
		private Series Parent { get { return this.ParentSeries ?? (Series)new ScatterPolygonSeries(); } }

		/// <summary>
		/// Position mapping and ScrollIntoView are the parent's; the item and value lookups below
		/// answer nothing of their own.
		/// </summary>
		public Point ToWorldPosition(Point seriesPoint) { return this.Parent.ToWorldPosition(seriesPoint); }
		public Point FromWorldPosition(Point world) { return this.Parent.FromWorldPosition(world); }
		public Rect GetEffectiveViewport() { return this.Parent.Viewport; }
		public double GetExactItemIndexFromSeriesPixel(Point mouse) { return double.NaN; }
		public object GetItem(Point world) { return null; }
		public object GetItemFromSeriesPixel(Point mouse) { return null; }
		public int GetItemIndex(Point world) { return -1; }
		public int GetItemIndexFromSeriesPixel(Point mouse) { return -1; }
		public double GetItemSpan() { return 0; }
		public int GetNextOrExactIndex(Point world, bool skipUnknowns) { return -1; }
		public int GetPreviousOrExactIndex(Point world, bool skipUnknowns) { return -1; }
		public double GetSeriesHighValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public double GetSeriesHighValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public Point GetSeriesHighValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public Point GetSeriesHighValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public double GetSeriesLowValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public double GetSeriesLowValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public Point GetSeriesLowValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public Point GetSeriesLowValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public double GetSeriesValue(Point world, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public Rect GetSeriesValueBoundingBox(Point world) { return Rect.Empty; }
		public Rect GetSeriesValueBoundingBoxFromSeriesPixel(Point pixelPosition) { return Rect.Empty; }
		public double GetSeriesValueFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return double.NaN; }
		public Rect GetSeriesValueMarkerBoundingBox(Point world) { return Rect.Empty; }
		public Rect GetSeriesValueMarkerBoundingBoxFromSeriesPixel(Point pixelPosition) { return Rect.Empty; }
		public Point GetSeriesValuePosition(Point world, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public Point GetSeriesValuePositionFromSeriesPixel(Point mouse, bool useInterpolation, bool skipUnknowns) { return new Point(double.NaN, double.NaN); }
		public void MoveCursorPoint(Point point) { }
		public void SimulateHover(Point point) { }
		public void NotifyVisualPropertiesChanged() { }
		public bool ScrollIntoView(object item) { return this.Parent.ScrollIntoView(item); }
	}

	internal partial class StackedSeriesBase
	{
		/// <summary>
		/// Readonly and never replaced, so handlers attached to its CollectionChanged stay attached
		/// for the life of the series.
		/// </summary>
		private readonly ObservableCollection<StackedFragmentSeries> _series = new ObservableCollection<StackedFragmentSeries>();

		/// <summary>
		/// The fragments stacked by this series.
		/// </summary>
		public ObservableCollection<StackedFragmentSeries> Series
		{
			get { return _series; }
		}

		public event StackedSeriesCreatedEventHandler SeriesCreated;

		/// <summary>
		/// The smallest and largest stacked totals (NaN until the data is prepared).
		/// </summary>
		public double Minimum { get; protected set; }
		public double Maximum { get; protected set; }

		/// <summary>
		/// Works out the stacked totals (none without a layout here).
		/// </summary>
		internal void PrepareData()
		{
			// Both go back to NaN on every call; any comparison with NaN is false, so callers test
			// double.IsNaN instead of comparing.
			this.Minimum = double.NaN;
			this.Maximum = double.NaN;
		}
	}

	internal partial class PolarBase
	{
		public event AssigningPolarStyleEventHandler AssigningPolarStyle;
		public event AssigningPolarMarkerStyleEventHandler AssigningPolarMarkerStyle;

		/// <summary>
		/// An is test: a null axis or an axis of any other type cannot be used.
		/// </summary>
		public bool CanUseAsAngleAxis(object axis) { return axis is NumericAngleAxis; }
		public bool CanUseAsRadiusAxis(object axis) { return axis is NumericRadiusAxis; }

		/// <summary>
		/// The items from startIndex to endIndex (both included).
		/// </summary>
		public object[] GetPolarItems(int startIndex, int endIndex)
		{
			List<object> items = new List<object>();
			FastItemsSource source = this.FastItemsSource;
			// Start is raised to 0 and the end is cut at the last item. Example: start -2 and end
			// 10 over 4 items give items 0 to 3; start above end, or no items, gives an empty
			// array.
			for (int i = Math.Max(0, startIndex); i <= endIndex && i < source.Count; i++)
			{
				items.Add(source[i]);
			}
			return items.ToArray();
		}
	}

	internal partial class RadialBase
	{
		/// <summary>
		/// The angle (radians) of a world point seen from the centre (0.5, 0.5).
		/// </summary>
		public double GetAngleFromWorld(Point world)
		{
			// Atan2 answers from -π to π, with 0 along positive X: world (1, 0.5) gives 0, (0.5,
			// 1) gives π/2, and the centre itself gives 0.
			return Math.Atan2(world.Y - 0.5, world.X - 0.5);
		}

		public double GetCategoryWidth() { return 0; }
		public double GetOffsetValue() { return 0; }
	}

	internal partial class VerticalAnchoredCategorySeries
	{
		/// <summary>
		/// Numeric values on X and categories on Y, the axis types this series stores.
		/// </summary>
		public bool CanUseAsXAxis(object axis) { return axis is NumericXAxis; }
		public bool CanUseAsYAxis(object axis) { return axis is CategoryYAxis; }
	}

	/// <summary>
	/// The legend's view: its orientation and the manager that makes its container.
	/// </summary>
	internal class LegendView
	{
		public LegendView()
		{
			this.ViewManager = new LegendViewManager();
		}

		public LegendViewManager ViewManager { get; private set; }
		/// <summary>
		/// The enum's default value until SetOrientation is called.
		/// </summary>
		public System.Windows.Forms.Orientation Orientation { get; private set; }

		public void SetOrientation(System.Windows.Forms.Orientation orientation)
		{
			this.Orientation = orientation;
		}
	}

	internal class LegendViewManager
	{
		public Func<CompositeCustomContent> CreateLegendContainer { get; set; }
	}

	internal partial class Legend
	{
		private readonly LegendView _view = new LegendView();
		private CompositeCustomContent _container;

		public LegendView View { get { return _view; } }

		/// <summary>
		/// Gives the legend its container; null makes one with the view's factory.
		/// </summary>
		public void ProvideContainer(object container)
		{
			// A container of any other type counts as none. If the factory is also unset, the
			// legend is left with no container and drops any container it was given before.
			_container = container as CompositeCustomContent;
			if (_container == null && _view.ViewManager.CreateLegendContainer != null)
			{
				_container = _view.ViewManager.CreateLegendContainer();
			}
		}
	}
}

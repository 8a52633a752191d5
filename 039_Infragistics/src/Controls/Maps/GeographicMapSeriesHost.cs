using Infragistics.Controls.Charts;
using Infragistics.Portable;
using Infragistics.Portable.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.UI;

namespace Infragistics.Controls.Maps
{
	[TSImportModule("igniteui-core/PlatformConstants", "PlatformConstants")]
	[TSImportModule("igniteui-core/type", "TypeRegistrar")]
	internal abstract class GeographicMapSeriesHost
		: Series
	{
		#region Private members

		private Series _hostedSeries;

		#endregion // Private members

		#region Constructor
		protected abstract Series CreateSeries();

		public GeographicMapSeriesHost()
		{
			this.HostedSeries = this.CreateSeries();
		}
		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// Gets a value that indicates whether the owning series plots geographic data.
		/// </summary>
		public override bool IsGeographic
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the item's value for the series' current member path.
		/// </summary>
		/// <param name="item">The item to retrieve the value for.</param>
		/// <param name="memberPathName">The name of the member path (XMemberPath or YMemberPath, etc.).</param>
		/// <returns>The item's corresponding value.</returns>
		public override object GetItemValue(object item, string memberPathName)
		{
			string resolvedMemberPathName = this.ResolveMemberPath(memberPathName);

			// Remap the geographic member path names so they are correct for 
			// the unvirtualized series.
			if (resolvedMemberPathName == "LatitudeMemberPath")
			{
				resolvedMemberPathName = "YMemberPath";
			}
			if (resolvedMemberPathName == "LongitudeMemberPath")
			{
				resolvedMemberPathName = "XMemberPath";
			}

			return this.HostedSeries.GetItemValue(item, resolvedMemberPathName);
		}

		/// <summary>
		/// Collects the series' visible points of interest.
		/// </summary>
		/// <param name="points">The list that receives the points of interest.</param>
		/// <param name="useValueAsLabel">Specifies whether the value at each point will be used as the point's label.</param>
		/// <param name="labelPrecision">The number of digits of precision to calculate.</param>
		public override bool GetVisiblePointsOfInterest(List<SeriesPointOfInterest> points, bool useValueAsLabel, int labelPrecision)
		{
			return this.HostedSeries.GetVisiblePointsOfInterest(points, useValueAsLabel, labelPrecision);
		}

		/// <summary>
		/// Retrieves series axis.
		/// </summary>
		public override Axis[] GetAxes()
		{
			return this.HostedSeries.GetAxes();
		}

		/// <summary>
		/// Gets a reference to the series being hosted internally.
		/// </summary>
		protected internal override Series ResolveHostedSeries()
		{
			return this.HostedSeries;
		}

		/// <summary>
		/// Gets a reference to the series being hosted internally.
		/// </summary>
		protected internal Series HostedSeries
		{
			get
			{
				return this._hostedSeries;
			}
			private set
			{
				if (this.HostedSeries != value)
				{
					this._hostedSeries = value;
					this.OnHostedSeriesUpdated();
				}
			}
		}

		/// <summary>
		/// Gets whether the series contains any potential visual markers.
		/// </summary>
		/// <returns>True if the series contains any potential visual markers, else false.</returns>
		public override bool HasMarkers
		{
			get
			{
				return this.HostedSeries.HasMarkers;
			}
		}

		/// <summary>
		/// Called after the hosted series is upated.
		/// </summary>
		protected virtual void OnHostedSeriesUpdated()
		{
			this.DisableCursorEventsForSeries(this.HostedSeries);

			this.HostView.OnHostedSeriesUpdated();
		}

		/// <summary>
		/// Returns highlighting information at the designated location.
		/// Returns null if highlighting is not supported by the series.
		/// </summary>
		protected internal override HighlightingInfo GetHighlightingInfo(object item, Point world, bool forceFullRange)
		{
			return this.GetSeriesHighlightingInfo(this.HostedSeries, item, world, forceFullRange);
		}

		/// <summary>
		/// Returns marker highlighting information for the designated location.
		/// Returns null if highlighting is not supported by the series.
		/// </summary>
		protected internal override HighlightingInfo GetMarkerHighlightingInfo(object item, Point world, bool forceFullRange)
		{
			return this.GetSeriesMarkerHighlightingInfo(this.HostedSeries, item, world, forceFullRange); ;
		}

		/// <summary>
		/// Returns the item at the provided world position.
		/// If the series does not have an underlying ItemsSource, returns null.
		/// </summary>
		/// <param name="world">The world position.</param>
		public override object GetItem(Point world)
		{
			return this.GetSeriesItem(this.HostedSeries, world);
		}

		/// <summary>
		/// Returns the item index of the item with unpacked X value that is the closest smaller or equal to the provided world position given unpacked values of each series item.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The previous or exact value.</returns>
		public override int GetPreviousOrExactIndex(Point world, bool skipUnknowns)
		{
			return this.HostedSeries.GetPreviousOrExactIndex(world, skipUnknowns);
		}

		/// <summary>
		/// Returns the item index of the item with unpacked X value that is the closest larger or equal to the provided world position given unpacked values of each series item.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The previous or exact value.</returns>
		public override int GetNextOrExactIndex(Point world, bool skipUnknowns)
		{
			return this.HostedSeries.GetNextOrExactIndex(world, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The series value.</returns>
		public override double GetSeriesValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesValue(world, useInterpolation, skipUnknowns);
		}
#if !DesignTime
		/// <summary>
		/// Retrieves the position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The series value.</returns>
		[TreatAsPX]
		public override Point GetSeriesValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesValuePosition(world, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the bounding box of the point nearest the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <returns>The bounding rect.</returns>
		public override Rect GetSeriesValueBoundingBox(Point world)
		{
			return this.HostedSeries.GetSeriesValueBoundingBox(world);
		}

		/// <summary>
		/// Retrieves the detailed/fine-grained bounding boxes of the geometry nearest the given world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <returns>The collection of highlighting rectangles for detailed geometry.</returns>
		[JAVASuppressWidgetMember]
		[TSSuppressWidgetMember]
		[WFSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		public override Rect[] GetSeriesValueFineGrainedBoundingBoxes(Point world)
		{
			return this.HostedSeries.GetSeriesValueFineGrainedBoundingBoxes(world);
		}

		/// <summary>
		/// Retrieves the bounding box of the point nearest the provided series pixel position.
		/// </summary>
		/// <param name="pixelPosition">The series pixel position.</param>
		/// <returns>The bounding rect.</returns>
		[JAVASuppressWidgetMember]
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		public override Rect GetSeriesValueBoundingBoxFromSeriesPixel([TreatAsPX] Point pixelPosition)
		{
			return this.HostedSeries.GetSeriesValueBoundingBoxFromSeriesPixel(pixelPosition);
		}

		/// <summary>
		/// Retrieves the detailed/fine-grained bounding boxes of the geometry nearest the given series pixel position.
		/// </summary>
		/// <param name="pixelPosition">The series pixel position.</param>
		/// <returns>The collection of highlighting rectangles for detailed geometry.</returns>
		[JAVASuppressWidgetMember]
		[TSSuppressWidgetMember]
		[WFSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		public override Rect[] GetSeriesValueFineGrainedBoundingBoxesFromSeriesPixel([TreatAsPX] Point pixelPosition)
		{
			return this.HostedSeries.GetSeriesValueFineGrainedBoundingBoxesFromSeriesPixel(pixelPosition);
		}

		/// <summary>
		/// Returns the bounding box for the marker of the nearest item at a provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <returns>The bounding box rect.</returns>
		public override Rect GetSeriesValueMarkerBoundingBox(Point world)
		{
			return this.HostedSeries.GetSeriesValueMarkerBoundingBox(world);
		}

		/// <summary>
		/// Returns the bounding box for the marker of the nearest item at a provided series pixel position.
		/// </summary>
		/// <param name="pixelPosition">The series pixel position.</param>
		/// <returns>The bounding box rect.</returns>
		[TSSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		public override Rect GetSeriesValueMarkerBoundingBoxFromSeriesPixel([TreatAsPX] Point pixelPosition)
		{
			return this.HostedSeries.GetSeriesValueMarkerBoundingBoxFromSeriesPixel(pixelPosition);
		}

		/// <summary>
		/// Retrieves the high value position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The high value position.</returns>
		public override double GetSeriesHighValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesHighValue(world, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the high value position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The high value position.</returns>			
		[TreatAsPX]
		public override Point GetSeriesHighValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesHighValuePosition(world, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the low value position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The low value position.</returns>
		public override double GetSeriesLowValue(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.GetSeriesValue(world, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the low value position of the series value closest to the provided world position.
		/// </summary>
		/// <param name="world">The world position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The low value position.</returns>
		[TreatAsPX]
		public override Point GetSeriesLowValuePosition(Point world, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesLowValuePosition(world, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the position of the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The series value.</returns>
		[TreatAsPX]
		public override Point GetSeriesValuePositionFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesValuePositionFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The series value.</returns>
		public override double GetSeriesValueFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesValueFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the high value position of the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The high value position.</returns>
		[TreatAsPX]
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		public override Point GetSeriesHighValuePositionFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesHighValuePositionFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the high value position of the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The high value position.</returns>
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		public override double GetSeriesHighValueFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesHighValueFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the low value position of the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The low value position.</returns>
		[TreatAsPX]
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		public override Point GetSeriesLowValuePositionFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesLowValuePositionFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Retrieves the low value position of the series value closest to the provided series pixel position.
		/// </summary>
		/// <param name="mouse">The series pixel position.</param>
		/// <param name="useInterpolation">Whether or not to use interpolation for calculate series value position.</param>
		/// <param name="skipUnknowns">Whether or not to skip unknow data points when all calculating coordinates.</param>
		/// <returns>The low value position.</returns>
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		public override double GetSeriesLowValueFromSeriesPixel([TreatAsPX] Point mouse, bool useInterpolation, bool skipUnknowns)
		{
			return this.HostedSeries.GetSeriesLowValueFromSeriesPixel(mouse, useInterpolation, skipUnknowns);
		}

		/// <summary>
		/// Returns the item index of the item that corresponds to a series pixel position.
		/// </summary>
		/// <param name="mouse">The provided series pixel position.</param>
		/// <returns>The item index.</returns>
		[TSSuppressWidgetMember]
		public override int GetItemIndexFromSeriesPixel([TreatAsPX] Point mouse)
		{
			return this.HostedSeries.GetItemIndexFromSeriesPixel(mouse);
		}

		/// <summary>
		/// Returns physical span of one item interval in ActualItemsSource 
		/// (used for synchronization of scrolling).
		/// </summary>
		/// <returns>The item span.</returns>
		public override double GetItemSpan()
		{
			return this.HostedSeries.GetItemSpan();
		}

		/// <summary>
		/// Returns the item index of the item that corresponds to a series pixel position. Index can be rounded to a float value.
		/// </summary>
		/// <param name="mouse">The provided series pixel position.</param>
		/// <returns>The item index.</returns>
		[TSSuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[JAVASuppressWidgetMember]
		public override double GetExactItemIndexFromSeriesPixel([TreatAsPX] Point mouse)
		{
			return this.HostedSeries.GetExactItemIndexFromSeriesPixel(mouse);
		}

		/// <summary>
		/// Returns the data item that corresponds to a series pixel position.
		/// </summary>
		/// <param name="mouse">The provided series pixel position.</param>
		/// <returns>The data item.</returns>
		[TSSuppressWidgetMember]
		public override object GetItemFromSeriesPixel([TreatAsPX] Point mouse)
		{
			return this.HostedSeries.GetItemFromSeriesPixel(mouse);
		}
#endif
		/// <summary>
		/// Creates the default view that will be used to render the series.
		/// </summary>
		protected override SeriesView CreateView()
		{
			return new HostSeriesView(this);
		}

		/// <summary>
		/// Occurs when the series' render view is created.
		/// </summary>
		/// <param name="view">The newly created SeriesView.</param>
		protected internal override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);

			this.HostView = view as HostSeriesView;
		}

		/// <summary>
		/// References the view used to render this series.
		/// </summary>
		[TSSuppressSynthesizedInitializer]
		internal HostSeriesView HostView
		{
			get;
			set;
		}
		#region VisibleFromScale
		/// <summary>
		/// Identifies the VisibleFromScale dependency property
		/// </summary>
		/// <value>The identifier for the VisibleFromScale Value dependency property.</value>
		public static readonly DependencyProperty VisibleFromScaleProperty = DependencyProperty.Register("VisibleFromScale", typeof(double), typeof(GeographicMapSeriesHost), new PropertyMetadata((double)1, (sender, e) =>
		{
			(sender as GeographicMapSeriesHost).RaisePropertyChanged(VisibleFromScalePropertyName, e.OldValue, e.NewValue);
		}));

		private const string VisibleFromScalePropertyName = "VisibleFromScale";

		/// <summary>
		/// Gets or sets a value that indicates at what scale the item should be visible. For example, to have the registered item automatically visible for zoom levels greater or equal to 2x, set this to "2".
		/// </summary>
		/// <value>The scale at which the item should be visible.</value>
		[WidgetDefaultNumber(1)]
		[WFWidgetCategory("Behavior")]
		public double VisibleFromScale
		{
			get
			{
				return (double)this.GetValue(VisibleFromScaleProperty);
			}
			set
			{
				this.SetValue(VisibleFromScaleProperty, value);
			}
		}

		/// <summary>
		/// Called when a property with a specified name on a control is updated.
		/// </summary>
		/// <param name="sender">The object on which the property was updated.</param>
		/// <param name="propertyName">The name of the updated property.</param>
		/// <param name="oldValue">The old value of the updated property.</param>
		/// <param name="newValue">The new value of the updated property.</param>
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			switch (propertyName)
			{
				case "SeriesViewer":
					this.HostedSeries.SeriesViewer = this.SeriesViewer;
					if (oldValue != null)
					{
						( (SeriesViewer)oldValue).RemoveSeries(this.HostedSeries);
					}
					if (newValue != null)
					{
						this.SeriesViewer.AttachSeries(this.HostedSeries);
					}
					this.HostedSeries.ProvideViewport(this.Viewport);
					this.HostedSeries.Index = this.Index;
					this.ForceIndexUpdate(this.HostedSeries);
					this.UniqueIndex = this.HostedSeries.UniqueIndex;
					var geoViewer = oldValue as SeriesViewer;
					if (geoViewer != null)
					{
						geoViewer.ActualWindowRectChanged -= this.SeriesViewer_ActualWindowRectChanged;
					}
					if (this.SeriesViewer != null)
					{
						this.SeriesViewer.ActualWindowRectChanged += this.SeriesViewer_ActualWindowRectChanged;
					}
					this.ApplyVisibleFromScale();
					break;
				case "SyncLink":
					this.HostedSeries.SyncLink = this.SyncLink;
					break;
				case "VisibleFromScale":
					this.ApplyVisibleFromScale();
					break;
				case "Index":
					this.HostedSeries.Index = this.Index;
					break;
				case "ItemsSource":
					this.HostView.OnItemsSourceUpdated();
					break;
				case "Resolution":
					this.HostView.OnResolutionUpdated();
					break;
				case "TransitionDuration":
					this.HostView.OnTransitionDurationUpdated();
					break;
				case "Opacity":
					this.HostView.OnOpacityUpdated();
					break;
				case "Visibility":
					((FrameworkElement)this.HostedSeries).Visibility = this.Visibility;
					break;
				case "MouseOverEnabled":
					this.HostedSeries.MouseOverEnabled = this.MouseOverEnabled;
					break;
				case "ExpectFunctions":
					this.HostedSeries.ExpectFunctions = this.ExpectFunctions;
					break;
			}
		}
		private void ApplyVisibleFromScale()
		{
			if (this.SeriesViewer == null || this.HostedSeries == null)
			{
				return;
			}
			if (!double.IsNaN(this.VisibleFromScale))
			{
				if (this.SeriesViewer.ActualWindowRect.Width > this.VisibleFromScale)
				{
					((FrameworkElement)this.HostedSeries).Visibility = Visibility.Collapsed;
				}
				else
				{
					((FrameworkElement)this.HostedSeries).Visibility = Visibility.Visible;
				}
			}
		}

		private void SeriesViewer_ActualWindowRectChanged(object sender, RectChangedEventArgs e)
		{
			this.ApplyVisibleFromScale();
		}
		#endregion

		#region Core API

		/// <summary>
		/// Prepares the series for rendering.
		/// </summary>
		/// <param name="animate">True if the series should be animating its rendering.</param>
		public override void RenderSeries(bool animate)
		{
			base.RenderSeries(animate);

			if (this.HostedSeries != null)
			{
				this.HostedSeries.RenderSeries(animate);
			}
		}

		/// <summary>
		/// Contains the logic for rendering the alternated state of a series.
		/// </summary>
		/// <param name="viewportRect">The new viewport rectangle.</param>
		/// <param name="windowRect">The new window rectangle.</param>
		/// <param name="surface">The surface to render onto.</param>
		/// <param name="viewIdentifier">The identifier of the specified alternate view.</param>
		/// <param name="effectiveScalingRatio">The effective ratio between the actual and effective window sizes of the viewer.</param>
		public override void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
		{
			if (this.HostedSeries != null)
			{
				this.HostedSeries.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);
			}
		}

		/// <summary>
		/// Returns the data context at the provided position.
		/// </summary>
		/// <param name="position">The device pixel position.</param>
		/// <returns>The data context.</returns>
		public override DataContext GetHitDataContext(Point position, bool isFinger)
		{
			return this.HostedSeries.GetHitDataContext(position, isFinger);
		}
		#endregion // Core API

		/// <summary>
		/// Called when a style has been updated.
		/// </summary>
		public override void StyleUpdated()
		{
			base.StyleUpdated();
			this.HostedSeries.StyleUpdated();
		}

		/// <summary>
		/// Gets or sets the current static methods to use for resolving value curves during automatic scaling.
		/// </summary>
		public override object CoercionMethods
		{
			get
			{
				return this._coercionMethods;
			}
			set
			{
				this._coercionMethods = value;
				this.HostedSeries.CoercionMethods = value;
			}
		}

		/// <summary>
		/// Obtains visual information about the current internal render state of the series.
		/// </summary>
		/// <param name="svd">A VisualData instance that is derived from the internal series VisualData class. Null if the series does not have any internal VisualData.</param>
		protected override void ExportVisualDataOverride(object svd)
		{
			base.ExportVisualDataOverride(svd);

			if (this.HostedSeries != null)
			{
				var seriesVisualData = this.HostedSeries.ExportVisualData();
				this.CopyVisualData(svd, seriesVisualData);
			}
		}
		#endregion // Overrides
	}
}

using Infragistics.Controls.Charts;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;
using System.Collections;
using System.Collections.Generic;
using Win = Infragistics.Win.DataVisualization;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// This is the shared base for triangulated map layers; subclasses provide the actual chart
	/// series.
	/// </summary>
	internal abstract class GeographicXYTriangulatingSeries : GeographicXYTriangulatingSeriesBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance of the <see cref="GeographicXYTriangulatingSeries"/> class.
		/// </summary>
		protected GeographicXYTriangulatingSeries()
		{
		}
		#endregion

		#region Protected Overrides
		/// <summary>
		/// Creates the <see cref="SeriesView"/> representing the triangulating xy series that can constantly render current set of data points.
		/// </summary>
		/// <returns><see cref="SeriesView"/> instance.</returns>
		protected override SeriesView CreateView()
		{
			// The view must be a GeographicXYTriangulatingSeriesView, because OnViewCreated casts
			// it to that type.
			return new GeographicXYTriangulatingSeriesView(this);
		}

		/// <summary>
		/// Called when series view was created.
		/// </summary>
		/// <param name="view"></param>
		protected internal override void OnViewCreated(SeriesView view)
		{
			base.OnViewCreated(view);
			// PropertyUpdatedOverride calls GeographicXYView without a null check, so this must be
			// set before any property change arrives.
			this.GeographicXYView = (GeographicXYTriangulatingSeriesView)view;
		}

		[TSSuppressSynthesizedInitializer]
		internal GeographicXYTriangulatingSeriesView GeographicXYView { get; set; }
		#endregion

		#region Properties

		#region LongitudeMemberPath
		internal const string LongitudeMemberPathPropertyName = "LongitudeMemberPath";
		public static readonly DependencyProperty LongitudeMemberPathProperty = DependencyProperty.Register(GeographicXYTriangulatingSeries.LongitudeMemberPathPropertyName,
			typeof(string), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata("Point.X", (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.LongitudeMemberPathPropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the mapping to a member inside the items of the data source that provides the value for a data point on the series horizontal axis.
		/// </summary>
		/// <value>Name of a member or property inside the data source items that the series will use for the values of the data points along the X-Axis, or horizontal axis.</value>
		[WFWidgetCategory("Data")]
		public string LongitudeMemberPath
		{
			get
			{
				return (string)this.GetValue(GeographicXYTriangulatingSeries.LongitudeMemberPathProperty);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.LongitudeMemberPathProperty, value);
			}
		}
		#endregion // LongitudeMemberPath

		#region LatitudeMemberPath
		internal const string LatitudeMemberPathPropertyName = "LatitudeMemberPath";
		public static readonly DependencyProperty LatitudeMemberPathProperty = DependencyProperty.Register(GeographicXYTriangulatingSeries.LatitudeMemberPathPropertyName,
			typeof(string), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata("Point.Y", (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.LatitudeMemberPathPropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the mapping to a member inside the items of the data source that provides the value for a data point on the series vertical axis.
		/// </summary>
		/// <value>Name of a member or property inside the data source items that the series will use for the values of the data points along the Y-Axis, or vertical axis.</value>
		[WFWidgetCategory("Data")]
		public string LatitudeMemberPath
		{
			get
			{
				return (string)this.GetValue(GeographicXYTriangulatingSeries.LatitudeMemberPathProperty);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.LatitudeMemberPathProperty, value);
			}
		}
		#endregion // LatitudeMemberPath

		#region TrianglesSource
		internal const string TrianglesSourcePropertyName = "TrianglesSource";
		public static readonly DependencyProperty TrianglesSourceProperty = DependencyProperty.Register(GeographicXYTriangulatingSeries.TrianglesSourcePropertyName,
			typeof(IEnumerable), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata(null, (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.TrianglesSourcePropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the  path of the triangles to use as a data source for the series is bound to.
		/// </summary>
		[JsonAPITreatAsRef]
		[WFWidgetCategory("Data")]
		public IEnumerable TrianglesSource
		{
			get
			{
				return (IEnumerable)this.GetValue(GeographicXYTriangulatingSeries.TrianglesSourceProperty);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.TrianglesSourceProperty, value);
			}
		}
		#endregion // TrianglesSource

		#region TriangleVertexMemberPath1
		internal const string TriangleVertexMemberPath1PropertyName = "TriangleVertexMemberPath1";
		public static readonly DependencyProperty TriangleVertexMemberPath1Property = DependencyProperty.Register(GeographicXYTriangulatingSeries.TriangleVertexMemberPath1PropertyName,
			typeof(string), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata("V1", (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.TriangleVertexMemberPath1PropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the  path of the first vertex of each triangle.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string TriangleVertexMemberPath1
		{
			get
			{
				return (string)this.GetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath1Property);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath1Property, value);
			}
		}
		#endregion // TriangleVertexMemberPath1

		#region TriangleVertexMemberPath2
		internal const string TriangleVertexMemberPath2PropertyName = "TriangleVertexMemberPath2";
		public static readonly DependencyProperty TriangleVertexMemberPath2Property = DependencyProperty.Register(GeographicXYTriangulatingSeries.TriangleVertexMemberPath2PropertyName,
			typeof(string), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata("V2", (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.TriangleVertexMemberPath2PropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the  path of the second vertex of each triangle.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string TriangleVertexMemberPath2
		{
			get
			{
				return (string)this.GetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath2Property);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath2Property, value);
			}
		}
		#endregion // TriangleVertexMemberPath2

		#region TriangleVertexMemberPath3
		internal const string TriangleVertexMemberPath3PropertyName = "TriangleVertexMemberPath3";
		public static readonly DependencyProperty TriangleVertexMemberPath3Property = DependencyProperty.Register(GeographicXYTriangulatingSeries.TriangleVertexMemberPath3PropertyName,
			typeof(string), typeof(GeographicXYTriangulatingSeries), new PropertyMetadata("V3", (DependencyObject sender, DependencyPropertyChangedEventArgs e) =>
			{
				(sender as GeographicXYTriangulatingSeries).RaisePropertyChanged(GeographicXYTriangulatingSeries.TriangleVertexMemberPath3PropertyName, e.OldValue, e.NewValue);
			}));

		/// <summary>
		/// Gets or sets the  path of the third vertex of each triangle.
		/// </summary>
		[WFWidgetCategory("Data")]
		public string TriangleVertexMemberPath3
		{
			get
			{
				return (string)this.GetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath3Property);
			}
			set
			{
				this.SetValue(GeographicXYTriangulatingSeries.TriangleVertexMemberPath3Property, value);
			}
		}
		#endregion // TriangleVertexMemberPath3
		#endregion // Properties
		#region SeriesViewer Overrides


		/// <summary>
		/// Called when a property on series changed its value.
		/// </summary>
		/// <param name="sender">The series.</param>
		/// <param name="propertyName">The name of the property that was changed.</param>
		/// <param name="oldValue">The old value of the property.</param>
		/// <param name="newValue">The new value of the property.</param>
		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			// The base runs first, as in the symbol series, before the view is told of the change.
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			// Only the properties listed here are forwarded to the view; other names reach only
			// the base.
			switch (propertyName)
			{
				case "SeriesViewer":
					this.GeographicXYView.OnSeriesViewerUpdated();
					break;
				case GeographicXYTriangulatingSeries.LongitudeMemberPathPropertyName:
					this.GeographicXYView.LongitudeMemberPathUpdated();
					break;
				case GeographicXYTriangulatingSeries.LatitudeMemberPathPropertyName:
					this.GeographicXYView.LatitudeMemberPathUpdated();
					break;
				case GeographicXYTriangulatingSeries.TrianglesSourcePropertyName:
					this.GeographicXYView.TrianglesSourceUpdated();
					break;
				case GeographicXYTriangulatingSeries.TriangleVertexMemberPath1PropertyName:
					this.GeographicXYView.TriangleVertexMemberPath1Updated();
					break;
				case GeographicXYTriangulatingSeries.TriangleVertexMemberPath2PropertyName:
					this.GeographicXYView.TriangleVertexMemberPath2Updated();
					break;
				case GeographicXYTriangulatingSeries.TriangleVertexMemberPath3PropertyName:
					this.GeographicXYView.TriangleVertexMemberPath3Updated();
					break;
			}
		}
		#endregion SeriesViewer Overrides
	}
}

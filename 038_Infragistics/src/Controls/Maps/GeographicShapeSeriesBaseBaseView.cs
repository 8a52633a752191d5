using System.ComponentModel;


namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of GeographicShapeSeriesBaseBase  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between GeographicShapeSeriesBaseBase and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class GeographicShapeSeriesBaseBaseView : HostSeriesView
	{
		#region Constructors

		/// <summary>
		/// Keeps a typed reference to the shape-series model for derived views.
		/// </summary>
		public GeographicShapeSeriesBaseBaseView(GeographicShapeSeriesBaseBase model)
			: base(model)
		{ 
			this.ShapeBaseModel = model;
		}

		#endregion

		#region Private Properties

		private GeographicShapeSeriesBaseBase ShapeBaseModel { get; set; }

		#endregion

	}
}

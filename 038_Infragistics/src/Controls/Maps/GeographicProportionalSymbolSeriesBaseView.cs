using System.ComponentModel;


namespace Infragistics.Controls.Maps  
{																																					
	/// <summary>
	/// Implements the view logic of GeographicProportionalSymbolSeriesBase  
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This View class provides the view logic observers for bindings between GeographicProportionalSymbolSeriesBase and SeriesViewer model classes.
	/// </para>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class GeographicProportionalSymbolSeriesBaseView : HostSeriesView
	{
		#region Constructors

		/// <summary>
		/// Keeps a typed reference to the proportional-symbol model for derived views.
		/// </summary>
		public GeographicProportionalSymbolSeriesBaseView(GeographicProportionalSymbolSeriesBase model)
			: base(model)
		{ 
			this.ProportionalModel = model;
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Private, so the derived view declares its own field under the same name.
		/// </summary>
		private GeographicProportionalSymbolSeriesBase ProportionalModel { get; set; }

		#endregion

	}
}

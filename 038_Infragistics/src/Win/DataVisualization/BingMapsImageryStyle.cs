namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Enumerates the values of BingMapsImageryStyle.
	/// </summary>
	public enum BingMapsImageryStyle : int
	{
		/// <summary>
		/// Satellite/Aerial imagery
		/// </summary>
		Aerial = 0x0,
		/// <summary>
		/// Overlay with satellite/aerial imagery with road names.
		/// </summary>
		AerialWithLabels = 0x1,
		/// <summary>
		/// Road map imagery
		/// </summary>
		Road = 0x2,
		/// <summary>
		/// Canvas Dark imagery (for use as an overlay because it is transparent)
		/// </summary>
		CanvasDark = 0x3,
		/// <summary>
		/// Canvas Light imagery (for use as an overlay because it is transparent). 
		/// </summary>
		CanvasLight = 0x4,
		/// <summary>
		/// Canvas grey monochrome light imager. 
		/// </summary>
		CanvasGray = 0x5,
	}
}

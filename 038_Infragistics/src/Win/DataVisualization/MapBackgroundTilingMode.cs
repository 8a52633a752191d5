namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Enumerates the values of MapBackgroundTilingMode
	/// </summary>
	public enum MapBackgroundTilingMode : int
	{
		/// <summary>
		/// Automatically calculate tiling mode.
		/// </summary>
		Auto = 0x0,
		/// <summary>
		/// Non-wrapped tiling. 
		/// </summary>
		NonWrapped = 0x1,
		/// <summary>
		/// Wrapped tiling
		/// </summary>
		Wrapped = 0x2,
	}
}

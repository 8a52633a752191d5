namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Enumerates the values of MapResizeBehavior.
	/// </summary>
	public enum MapResizeBehavior : int
	{
		/// <summary>
		/// Automatically choose the resize behavior.
		/// </summary>
		Auto = 0x0,
		/// <summary>
		/// Keep the top left position of the map when resized.
		/// </summary>
		MaintainTopLeftPosition = 0x1,
		/// <summary>
		/// Keep the center position of the map when resized.
		/// </summary>
		MaintainCenterPosition = 0x2,
	}
}

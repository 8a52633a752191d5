/*
 * Enumerates shape item search strategies; Auto is value 0, the default.
 */
namespace Infragistics.Win.DataVisualization
{
	public enum ShapeItemSearchMode
    {
        Auto,
        ClosestBoundingBox,
        ClosestShape,
        ClosestPointOnClosestShape,
        None
    }
}

/*
 * Declares time-axis labelling modes and natural or clamped spline types.
 */
namespace Infragistics.Win.DataVisualization
{
    public enum TimeAxisLabellingMode
    {
        Auto,
        Normal,
        Compressed
    }

    public enum SplineType
    {
        Natural,
        Clamped
    }
}

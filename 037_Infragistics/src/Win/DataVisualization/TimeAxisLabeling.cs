/*
 * Declares time axis display types and interval units.
 */
namespace Infragistics.Win.DataVisualization
{
    public enum TimeAxisDisplayType
    {
        Continuous,
        Discrete
    }

    /// <summary>
    /// Values run from Ticks at 0 to Years at 8, in declaration order.
    /// </summary>
    public enum TimeAxisIntervalType
    {
        Ticks,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Weeks,
        Months,
        Years
    }
}

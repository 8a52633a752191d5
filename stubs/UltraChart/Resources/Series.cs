// Plain stand-in for the UltraChart object model's series interfaces
// (Infragistics.UltraChart.Resources.Appearance): a series and the points it provides.
namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The data points of a series, by index.</summary>
	public interface IProvideDataPoints
	{
		int Count { get; }
		object this[ int index ] { get; }
	}

	/// <summary>A series of a chart.</summary>
	public interface ISeries
	{
		IProvideDataPoints GetPoints();
	}
}

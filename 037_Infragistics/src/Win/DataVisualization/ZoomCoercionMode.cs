/*
 * Declares zoom coercion options; Auto is value 0 and so the default.
 */
namespace Infragistics.Win.DataVisualization
{
	public enum ZoomCoercionMode
	{
		Auto,
		AxisConstrained,
		Unconstrained
	}
}

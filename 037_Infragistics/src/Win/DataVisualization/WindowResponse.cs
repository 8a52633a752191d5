/*
 * Two-valued response option; Deferred is 0 and therefore the enum default.
 */
namespace Infragistics.Win.DataVisualization
{
	public enum WindowResponse
    {
        Deferred,
        Immediate
    }
}

/*
 * Declares the handler signature for series viewer manipulation events, passing sender and
 * arguments.
 */
namespace Infragistics.Win.DataVisualization
{
	public delegate void SeriesViewerManipulationEventHandler( object sender, SeriesViewerManipulationEventArgs e );
}

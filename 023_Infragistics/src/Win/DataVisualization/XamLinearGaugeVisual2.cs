namespace Infragistics.Win.DataVisualization
{
}

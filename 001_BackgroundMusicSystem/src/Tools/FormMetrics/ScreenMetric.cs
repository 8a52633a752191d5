/*
 * Form position and size, serialised to JSON by FormMetrics.
 */
namespace BackgroundMusicSystem.Tools.FormMetrics;

using System.Drawing;

public class ScreenMetric
{
	public Size FormSize { get; set; }
	public Point FormLocation { get; set; }
}

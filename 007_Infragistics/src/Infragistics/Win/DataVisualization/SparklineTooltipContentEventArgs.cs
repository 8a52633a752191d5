using System;
using Infragistics.Portable;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Defines the type of a sparkline.
	/// </summary>
	public enum SparklineDisplayType
	{
		/// <summary>
		/// A sparkline visually represented as line.
		/// </summary>
		Line = 0,
		/// <summary>
		/// A sparkline visually represented as area.
		/// </summary>
		Area = 1,
		/// <summary>
		/// A sparkline visually represented as column.
		/// </summary>
		Column = 2,
		/// <summary>
		/// A sparkline visually represented as win/loss.
		/// </summary>
		WinLoss = 3
	}

	/// <summary>
	/// Handles a custom content for a tooltip
	/// </summary>
	/// <param name="sender">The source control.</param>
	/// <param name="e">Additional information.</param>
	public delegate void SparklineTooltipContentHandler(object sender, SparklineTooltipContentEventArgs e);

	/// <summary>
	/// Represents the method that handles the FormatLabel event.
	/// </summary>
	/// <param name="sender">Object that sends the event.</param>
	/// <param name="item">Information about the SparklineFormatLabel event.</param>
	public delegate void SparklineFormatLabelEventHandler(object sender, SparklineFormatLabelEventArgs item);
}

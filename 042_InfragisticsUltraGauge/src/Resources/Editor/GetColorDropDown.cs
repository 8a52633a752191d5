using System;
using System.Drawing.Drawing2D;
using Infragistics.Win;

namespace Infragistics.UltraGauge.Resources.Editor
{
	/// <summary>
	/// Delegate used in order to be notified when a custom color is selected
	/// </summary>
	internal delegate void ColorChangedEventHandler(object sender, ColorSelectionCommittedEventArgs e);
	/// <summary>
	/// Raised when the user confirms a colour choice in the picker.
	/// </summary>
	internal delegate void ColorSelectionCommittedEventHandler(object sender, ColorSelectionCommittedEventArgs e);
	/// <summary>
	/// Raised when the user leaves the picker without choosing a colour.
	/// </summary>
	internal delegate void ColorSelectionCancelledEventHandler(object sender, ColorSelectionCancelledEventArgs e);
}

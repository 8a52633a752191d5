/*
 * Declares an internal enumeration of seven brush kinds and a delegate type for handlers of
 * preset-loading notifications that carry LoadPresetEventArgs.
 */
#region Using directives

using System.Resources;

using Microsoft.Win32;

using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.UltraGauge.Design
{
	#region BrushType
	internal enum BrushType
	{
		Brush,
		StrokeBrush,
		ShadowBrush,
		ShadowStrokeBrush,
		DigitalFontBrush,
		DigitalUnlitBrush,
		AnnotationLabelBrush,
	}// end of enum BrushType
	#endregion BrushType

	#region LoadPresetEventHandler
	internal delegate void LoadPresetEventHandler(object sender, LoadPresetEventArgs e);
	#endregion LoadPresetEventHandler
}

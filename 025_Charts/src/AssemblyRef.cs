/*
 * Holds constant strings that describe the generated assembly: its name, product and description,
 * the base name of its string resources, and a full design-time assembly name.
 */
using System;

/// <summary>
/// Assembly Reference class defines assembly information for generated assembly.
/// </summary>
internal class AssemblyRef
{
	internal const string BaseResourceName = "Infragistics.Win.DataVisualization.WindowsForms.Strings";
	public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	internal const string AssemblyName = "Fensarix.Win.DataVisualization.UltraSparkline.v20.2";
	internal const string AssemblyProduct = "Infragistics Ultimate";
	internal const string AssemblyDescriptionBase = "Sparkline Component for Windows Forms";
}

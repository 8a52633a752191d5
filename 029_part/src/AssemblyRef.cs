/*
 * Holds compile-time string constants naming the assembly, product, description, resource base and
 * design-time assembly; the assembly attributes read these, joining the product name with the
 * title suffix and using the build configuration.
 */
using System.Runtime.CompilerServices; 

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";
	internal const string AssemblyPrefix = "Fensarix";
	internal const string DesignAssemblyPrefix = "Fensarix";
	public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Fensarix.Win.UltraWinGrid.ExcelExport.v20.2";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinGrid.ExcelExport";
    internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Excel Export class library";
    internal const string Configuration = "Release";
	/// <summary>
	/// Empty, so the product attribute carries the product name unchanged.
	/// </summary>
	internal const string ProductTitleSuffix = "";
}

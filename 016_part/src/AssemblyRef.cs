/*
 * Holds compile-time string constants naming the assembly, its product and build configuration,
 * plus the base name for its string resources.
 */
using System;
using System.Resources;
internal class AssemblyRef
{
    /// <summary>
    /// Root name for resource lookup, without culture suffix or file extension.
    /// </summary>
    public const string BaseResourceName = "Infragistics.Olap.Core.strings";
	internal const String AssemblyPrefix = "Fensarix";
	internal const String AssemblyName = "Fensarix.Olap.DataSource.Flat.v20.2";
	internal const String AssemblyProduct = "Fensarix.Olap.DataSource.Flat";
	internal const String AssemblyDescriptionBase = "Infragistics OLAP DataSource.Flat class library";
	internal const String Configuration = "Release";
	internal const String ProductTitleSuffix = "";
}

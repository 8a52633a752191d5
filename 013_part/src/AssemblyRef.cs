/*
 * Holds compile-time string constants for assembly-level metadata, and the assembly attribute
 * above the class reads its configuration constant. The names are built by concatenating a shared
 * prefix with fixed segments.
 */
using System;
using System.Reflection;
[assembly: AssemblyConfiguration(AssemblyRef.Configuration)]
[assembly: AssemblyDescription("Infragistics UltraWinGrid Document Export class library")]
internal class AssemblyRef
{
    /// <summary>
    /// Prefix concatenated into the name, product and design constants, so changing it renames all
    /// three.
    /// </summary>
    const string AssemblyPrefix = "Fensarix";

	internal const string AssemblyName					= AssemblyPrefix + ".Win.UltraWinGrid" + ".DocumentExport" + ".v21.1";
	internal const string AssemblyProduct				= AssemblyPrefix + ".Win.UltraWinGrid" + ".DocumentExport";
	internal const string AssemblyDescriptionBase		= "Infragistics UltraWinGrid Document Export class library";
	internal const string Configuration					= "Release";

	public const string Design			= AssemblyPrefix + ".Win.v21.1" + ".Design" + ", Version=21.1.20211.62" + ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string BaseResourceName =       "Infragistics.Win.UltraWinGrid.DocumentExport.strings";

	internal const string ProductTitleSuffix		= "";
}

/*
 * Gathers compile-time string constants for assembly identity, resource naming and build
 * configuration; the class has no behavior beyond an empty constructor.
 */
using System;

internal class AssemblyRef
{
    public AssemblyRef()
    {
    }

    public const string BaseResourceName = "Infragistics.Controls.Grids.strings";
    internal const string AssemblyPrefix = "Fensarix";
    /// <summary>
    /// A fully qualified strong assembly name, giving name, version, culture and public key token
    /// in one string.
    /// </summary>
    public const string Design = "Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    /// <summary>
    /// Holds the same value as AssemblyName.
    /// </summary>
    internal const string BinderAssemblyName = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter.v21.1";
    internal const string AssemblyName = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter.v21.1";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter";
    internal const string AssemblyDescriptionBase = "Infragistics UltraSpreadsheet ChartAdapter class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

/*
 * Gathers string constants naming this assembly, its product, description, build configuration,
 * resource base name and a design assembly; as consts, their values are compiled into each
 * referencing call site.
 */
using System;
using System.Reflection;

internal class AssemblyRef
{
    internal const String AssemblyPrefix = "Infragistics4";
    public const String BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";

    /// <summary>
    /// Full display name with version, culture and public key token, usable where a strongly named
    /// assembly reference is expected.
    /// </summary>
    public const String Design = "Infragistics4.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const String BinderAssemblyName = "Infragistics4.Win.UltraWinGanttView.v20.2";
    internal const String AssemblyName = "Infragistics4.Win.UltraWinGanttView.v20.2";
    internal const String AssemblyProduct = "Infragistics4.Win.UltraWinGanttView";
    internal const String AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";
    internal const String Configuration = "Release";

    internal const String ProductTitleSuffix = "";
}

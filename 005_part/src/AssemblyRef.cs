/*
 * Holds compile-time string constants for the assembly's name, product, description, build
 * configuration, resource base name and design-time companion; as const fields they are copied
 * into any code that reads them.
 */
using System;
using System.Runtime.CompilerServices;

internal class AssemblyRef
{
    // Fields
    public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.WordWriter.strings";
    internal const string AssemblyPrefix = "Fensarix";
    internal const string DesignAssemblyPrefix = "Fensarix";
    /// <summary>
    /// A full assembly display name with name, version, culture and public key token.
    /// </summary>
    public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Fensarix.Win.UltraWinGrid.WordWriter.v20.2";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinGrid.WordWriter";
    internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Word Writer class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

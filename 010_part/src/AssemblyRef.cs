/*
 * Compile-time string constants naming an assembly, its product, description, build configuration
 * and resource base name; consumers get the values inlined when compiled.
 */
using System.Reflection;
using System.Resources;

internal class AssemblyRef
{
    /// <summary>
    /// Resource base name, without culture or .resources suffix, as a ResourceManager expects.
    /// </summary>
    public const string BaseResourceName = "Infragistics.Olap.Core.strings";
    internal const string AssemblyPrefix = "Fensarix";
    internal const string AssemblyName = "Fensarix.Olap.DataSource.Flat.v21.1";
    internal const string AssemblyProduct = "Fensarix.Olap.DataSource.Flat";
    internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource.Flat class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

using System.Reflection;

[assembly: AssemblyVersion("21.1.20211.62")]

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Olap.Core.strings";
    internal const string AssemblyPrefix = "Fensarix";
    internal const string AssemblyName = "Fensarix.Olap.DataSource.v21.1";
    internal const string AssemblyProduct = "Fensarix.Olap.DataSource";
    internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

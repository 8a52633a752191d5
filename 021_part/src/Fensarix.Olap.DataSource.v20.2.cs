/*
 * Holds compile-time string constants that name this OLAP data source assembly, its product and
 * its resources, building the assembly names from one shared prefix.
 */
using System.Reflection;
using System.Resources;
using System.Security;

/// <exclude />
internal class AssemblyRef
{
	#region Constants and Fields

	internal const string AssemblyPrefix = "Fensarix";
	/// <summary>
	/// Derived by compile-time concatenation, giving "Fensarix.Olap.DataSource.v20.2".
	/// </summary>
	internal const string AssemblyName = AssemblyRef.AssemblyPrefix + ".Olap.DataSource.v20.2";
	/// <summary>
	/// Shares the prefix with AssemblyName but has no version suffix.
	/// </summary>
	internal const string AssemblyProduct = AssemblyRef.AssemblyPrefix + ".Olap.DataSource";
	internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
	/// <summary>
	/// This is the only public constant, and it uses a different base name from the assembly names
	/// above.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Olap.Core.strings";

	#endregion //Constants and Fields
}

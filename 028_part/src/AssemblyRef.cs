#region using

using System.Reflection;

#endregion // using

#region AssemblyVersion

[assembly: AssemblyVersion("20.2.20202.30")]

#endregion // AssemblyVersion

/// <summary>
/// Constants that describe this assembly.
/// </summary>
internal class AssemblyRef
{
	#region BaseResourceName

	/// <summary>
	/// The name of the resource (without the Culture-specific part)
	/// for this assembly.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Controls.Grids.strings";

	#endregion // BaseResourceName

	#region Convenience Constants

	#region AssemblyPrefix

	/// <summary>
	/// The first part of the assembly name excluding the version information.
	/// </summary>
	internal const string AssemblyPrefix = "Fensarix";

	#endregion // AssemblyPrefix

	#region Design

	/// <summary>
	/// The full display name for the controls design assembly.
	/// </summary>
	public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	#endregion // Design			

	#region Assembly Information

	/// <summary>
	/// The name of the assembly used by the binder.
	/// </summary>
	internal const string BinderAssemblyName = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter.v20.2";

	/// <summary>
	/// The name of this assembly.
	/// </summary>
	internal const string AssemblyName = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter.v20.2";

	/// <summary>
	/// The product name of this assembly.
	/// </summary>
	internal const string AssemblyProduct = "Fensarix.Win.UltraWinSpreadsheet.ChartAdapter";

	/// <summary>
	/// The description of this assembly.
	/// </summary>
	internal const string AssemblyDescriptionBase = "Infragistics UltraSpreadsheet ChartAdapter class library";

	/// <summary>
	/// The build configuration of this assembly.
	/// </summary>
	internal const string Configuration = "Release";

	/// <summary>
	/// The suffix appended to the product title.
	/// </summary>
	internal const string ProductTitleSuffix = "";

	#endregion // Assembly Information

	#endregion //Convenience Constants
}

using System;
using System.Reflection;

/// <summary>
/// Provides information about this assembly.
/// </summary>	
internal class AssemblyRef
{
	#region BaseResourceName

	/// <summary>
	/// Gets the name of the base resource (without locale extension).
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.UltraWinLiveTileView.strings";

	#endregion //BaseResourceName

	#region AssemblyRef

	/// <summary>
	/// AssemblyProduct and the design-time assembly name are built from this prefix, so changing it
	/// renames both.
	/// </summary>
	internal const string AssemblyPrefix="Fensarix";
	/// <summary>
	/// Empty, so the product and description strings carry no suffix; any text here is appended to
	/// both.
	/// </summary>
	internal const string ProductTitleSuffix="";
	internal const string BinderAssemblyName = "Fensarix.Win.UltraWinLiveTileView.v21.1";
	internal const string AssemblyName = "Fensarix.Win.UltraWinLiveTileView.v21.1";
	internal const string AssemblyProduct = AssemblyPrefix+".Win.UltraWinLiveTileView" + ProductTitleSuffix;
	internal const string AssemblyDescriptionBase = "Infragistics"+ProductTitleSuffix+" UltraLiveTileView Control class library";

	/// <summary>
	/// Constant build label; nothing in this class switches on it.
	/// </summary>
	internal const string Configuration="Release";

	/// <summary>
	/// The Win design time assembly name.
	/// </summary>
	public const string Design = AssemblyPrefix+".Win.v21.1.Design, Version=21.1."
						+ "20211.62"
						+ ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	#endregion //AssemblyRef
}

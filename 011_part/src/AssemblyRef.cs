/*
 * Holds compile-time string constants that name the string resource base, the assemblies, the
 * product, its description and the build configuration.
 */
using System;
using Infragistics.Shared;

internal class AssemblyRef
{
    internal const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime.strings";

	private const string AssemblyPrefix = "Fensarix";
	/// <summary>
	/// Joining two constants still gives a compile-time constant, so this full assembly name can be
	/// used anywhere a const is required.
	/// </summary>
	public const string Design = AssemblyRef.AssemblyPrefix + ".Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string AssemblyName =			"Fensarix.Win.AppStylistSupport.v21.1";
	internal const string AssemblyProduct =	        "Fensarix.Win.AppStylistSupport";
	internal const string AssemblyDescriptionBase =	"Infragistics AppStylistSupport Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}

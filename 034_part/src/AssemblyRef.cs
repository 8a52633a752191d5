/*
 * Defines compile-time string constants for the assembly's name, product, design-time reference
 * and resource base name, hides the assembly from COM, and holds one shared resource customizer.
 */
using System;
using System.Reflection;

[assembly:System.Runtime.InteropServices.ComVisible(false)]

internal class AssemblyRef
{
	internal const string AssemblyName					= "Fensarix.Win.UltraWinGrid.DocumentExport.v20.2";
	internal const string AssemblyProduct					= "Fensarix.Win.UltraWinGrid.DocumentExport";
	internal const string AssemblyDescriptionBase			= "Infragistics UltraWinGrid Document Export class library";
	internal const string Configuration						= "Release";
	internal const string ProductTitleSuffix				= "";

	private const string AssemblyPrefix							= "Fensarix";
	/// <summary>
	/// The private prefix is concatenated in, so changing it changes this design-time assembly
	/// reference too.
	/// </summary>
	public  const string Design									= AssemblyPrefix + ".Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string BaseResourceName							= "Infragistics.Win.UltraWinGrid.DocumentExport.strings";
}

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Static readonly, so one instance is created with the class and shared by every caller.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer( );
}

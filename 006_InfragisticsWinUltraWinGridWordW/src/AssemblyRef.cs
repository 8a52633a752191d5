/*
 * Holds compile-time string constants for the assembly: the base name for its string resources,
 * name and product prefixes, a reference to a design-time assembly, the build configuration and a
 * title suffix. Because they are const, their values are copied into any code that uses them when
 * it is compiled.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.WordWriter
{
	internal class AssemblyRef
	{
		#region Base Constants For InfragisticsPublicKeyToken, BaseResourceName

		public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.WordWriter.strings";

		internal const string AssemblyPrefix = "Fensarix";
		internal const string DesignAssemblyPrefix = "Fensarix";

		/// <summary>
		/// A full assembly display name made up of simple name, version, culture and public key
		/// token.
		/// </summary>
		public const string Design = "Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		internal const string AssemblyName = "Fensarix.Win.UltraWinGrid.WordWriter.v21.1";

		internal const string AssemblyProduct = "Fensarix.Win.UltraWinGrid.WordWriter";
		internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Word Writer class library";

		#region Configuration And ProductTitleSuffix

		#region Configuration

		/// <summary>
		/// Fixed text, so it does not follow the build's actual configuration settings.
		/// </summary>
		internal const string Configuration = "Release";

		#endregion //Configuration

		#region ProductTitleSuffix

		internal const string ProductTitleSuffix = "";

		#endregion //ProductTitleSuffix

		#endregion //Configuration And ProductTitleSuffix

		#endregion Base Constants For InfragisticsPublicKeyToken, BaseResourceName
	}
}

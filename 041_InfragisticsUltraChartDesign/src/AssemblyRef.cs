/*
 * Holds constant strings for the design assembly: the base name used for its string resources and
 * the assembly title, which is built from a base string plus a suffix.
 */
using System;
using System.Reflection;

namespace Infragistics.UltraChart.Design
{
	class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.UltraChart.Design.Strings";

		#region Assembly Attribute Accessors

		internal const string	AssemblyTitleString				= "Infragistics4.Win.UltraChart.v21.1.Design" + AssemblyTitleSuffix;		

		private const string	AssemblyTitleSuffix				= "";
		#endregion Assembly Attribute Accessors

	}
}

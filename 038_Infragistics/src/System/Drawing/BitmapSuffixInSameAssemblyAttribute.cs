/*
 * Declares an empty marker attribute with no data or behaviour.
 */
using System.Drawing;

namespace System.Drawing 
{
	/// <summary>
	/// Only assemblies may carry it, and at most once each.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute 
	{
		public BitmapSuffixInSameAssemblyAttribute() {}
	}
}

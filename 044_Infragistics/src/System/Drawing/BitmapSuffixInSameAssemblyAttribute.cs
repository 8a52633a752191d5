using System;

namespace System.Drawing
{
	/// <summary>
	/// Assembly flag to hint resource suffix to pick the bitmap from.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute() 
		{ 
		}
	}
}

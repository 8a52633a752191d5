using System;

namespace System.Drawing
{
	/// <summary>
	/// <see cref="BitmapSuffixInSameAssemblyAttribute"/> can be useful for assemblies that want to support suffixed images,
	/// but don't want the overhead of checking for the suffixed image in referencing assemblies.
	/// If an assembly has this attribute applied, then suffixed image lookup
	/// will only look in the assembly itself instead of checking all loaded assemblies.
	/// </summary>
	[AttributeUsage( AttributeTargets.Assembly )]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
	}
}

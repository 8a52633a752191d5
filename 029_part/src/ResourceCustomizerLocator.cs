/*
 * Exposes one shared resource customizer through a static readonly field, created once when the
 * type initializes; instances hold no state.
 */
using System.Resources;
using System.Runtime.CompilerServices;

internal class ResourceCustomizerLocator
{

	#region Constructors

	public ResourceCustomizerLocator()
	{
	}

	#endregion Constructors

	#region Customizer

	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();

	#endregion Customizer

}

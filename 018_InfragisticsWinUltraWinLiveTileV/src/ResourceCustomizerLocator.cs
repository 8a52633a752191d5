/// <summary>
/// Holds one shared ResourceCustomizer, created once when the class initializes.
/// </summary>
internal class ResourceCustomizerLocator
{
	static internal readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

/// <summary>
/// Exposes one shared resource customizer, created once when the class initializes.
/// </summary>
class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

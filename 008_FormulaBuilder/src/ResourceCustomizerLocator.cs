/// <summary>
/// Exposes one shared ResourceCustomizer, created once during static initialization.
/// </summary>
internal class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

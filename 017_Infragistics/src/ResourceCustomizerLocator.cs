/*
 * Exposes a single static resource customizer, created once when the type initializes.
 */
namespace Infragistics
{
    internal class ResourceCustomizerLocator
    {
        static internal readonly Shared.ResourceCustomizer Customizer = new Shared.ResourceCustomizer();
    }
}

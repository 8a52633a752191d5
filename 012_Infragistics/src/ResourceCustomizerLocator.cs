/*
 * Holds a single shared ResourceCustomizer, created once at type initialization.
 */
using Infragistics.Shared;

namespace Infragistics
{
    internal class ResourceCustomizerLocator
    {
        internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
    }
}

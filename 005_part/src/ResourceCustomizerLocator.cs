/*
 * Exposes one shared ResourceCustomizer, created once during static initialization.
 */
using System.Runtime.CompilerServices;
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
    // Fields
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

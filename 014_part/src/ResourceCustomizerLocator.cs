/*
 * Exposes one static resource customizer, created at type initialization and shared by every
 * reader of the field.
 */
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{    
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

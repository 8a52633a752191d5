using Infragistics.Shared;

/// <summary>
/// Static class to get the ResourceCustomizers used by controls or candy control. A seperate class is used
/// because the ResourceCustomizer can not be part of the generic Framework dlls
/// </summary>
internal class ResourceCustomizerLocator
{
    /// <summary>
    /// One shared instance, created once when the class is first used, so every caller customizes
    /// the same texts.
    /// </summary>
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

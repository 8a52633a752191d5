internal class ResourceCustomizerLocator
{
    /// <summary>
    /// One shared customizer instance, created once when the class is first used.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

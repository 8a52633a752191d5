/// <summary>
/// Names shared across this assembly (the design-time assembly that its editors and converters live in).
/// </summary>
internal class AssemblyRef
{
    public const string WinDesign = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}

internal class ResourceCustomizerLocator
{
    /// <summary>
    /// One shared customizer instance, created once when the class is first used.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

/// <summary>
/// Holds constant strings that name this assembly, its product, its design-time assembly and its
/// resource base name, and gives the code one shared resource customizer.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinTabControl.strings";
    internal const string AssemblyPrefix = "Fensarix";
    public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string BinderAssemblyName = "Fensarix.Win.UltraWinTabControl.v20.2";
    internal const string AssemblyName = "Fensarix.Win.UltraWinTabControl.v20.2";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinTabControl";
    internal const string AssemblyDescriptionBase = "Infragistics UltraTabControl class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

internal class ResourceCustomizerLocator
{
    /// <summary>
    /// A static readonly field is created once when the type is first used, so every caller that
    /// reads Customizer gets the same instance.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

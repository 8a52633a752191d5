/// <summary>
/// Groups compile-time string constants: a resource base name, a full design assembly identity, and
/// this assembly's name, product and description text, all embedded into referencing code.
/// </summary>
internal class AssemblyRef
{
    internal const string BaseResourceName = "Infragistics.Win.DataVisualization.WindowsForms.Strings";
    public const string Design = "Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Fensarix.Win.DataVisualization.UltraSparkline.v21.1";
    internal const string AssemblyProduct = "Infragistics Ultimate";
    internal const string AssemblyDescriptionBase = "Sparkline Component for Windows Forms";
}

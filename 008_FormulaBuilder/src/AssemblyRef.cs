/// <summary>
/// Holds compile-time string constants naming this assembly, its product, description, build
/// configuration and the base name for its string resources.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.FormulaBuilder.strings";
	
	private const string AssemblyPrefix = "Infragistics4";
	/// <summary>
	/// The name starts with the value of AssemblyPrefix.
	/// </summary>
	internal const string AssemblyName = "Infragistics4.Win.UltraWinCalcManager.v20.2.FormulaBuilder";
    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinCalcManager";
    internal const string AssemblyDescriptionBase = "Infragistics UltraCalcManager component designer library";
    internal const string Configuration = "Release";
}

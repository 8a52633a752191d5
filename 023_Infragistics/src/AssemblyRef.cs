/// <summary>
/// Assembly level constants.
/// </summary>
internal class AssemblyRef
{
	internal const string BaseResourceName = "Infragistics.Win.DataVisualization.WindowsForms.Strings";
	/// <summary>
	/// Full assembly display name with version, culture and public key token; unlike the other
	/// constants it is public.
	/// </summary>
	public const string Design = "Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string AssemblyName = "Fensarix.Win.DataVisualization.UltraGauges.v20.2";
	internal const string AssemblyProduct = "Infragistics Ultimate";
	internal const string AssemblyDescriptionBase = "Gauge Components for Windows Forms";
	/// <summary>
	/// Begins with a dot and ends with a full public key, so it reads as a suffix appended after a
	/// base name.
	/// </summary>
	internal const string AssemblySuffixFull_SL = ".v20.2, PublicKey=002400000480000094000000060200000024000052534131000400000100010001afa6285b0af5cdd03aa2b6fdaf33fc4759cf9cd9bcf8b778ae60b9fcf71fc8126b78dbf930519614013b7999297907dd9c00bcc487a14f4c6733fe9adb96c053f005d7148f1666fcb882a0f9ba4307c85694b3322889dab357ad5cefd72ccc45e1b6973bdd2f15b2a300077b8d9de30739200887c5407c8a68c90345cbc4f1";

	/// <summary>
	/// Every member is a constant, so instances hold no state.
	/// </summary>
	public AssemblyRef() { }
}

	/// <summary>
	/// Exposes one static resource customizer, created when the type initializes, for shared use.
	/// </summary>
	internal class ResourceCustomizerLocator
	{
		public ResourceCustomizerLocator()
		{

		}

		internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
	}

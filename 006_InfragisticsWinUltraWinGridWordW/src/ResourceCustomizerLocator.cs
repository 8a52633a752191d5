using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid.WordWriter
{
	/// <summary>
	/// This class provides a way for subclasses to get the shared ResourceCustomizer instance.
	/// </summary>
	/// <remarks>
    /// <p class="body">You should use the <see cref="Customizer"/> for each particular assembly to
	/// get the singleton instance since that Customizer should be the appropriate one for classes in that
	/// product.</p>
	/// </remarks>
	internal class ResourceCustomizerLocator
	{
		/// <summary>
		/// Singleton instance of the ResourceCustomizer type object (or type derived from ResourceCustomizer) used
		/// for all the classes in the current assembly.
		/// </summary>
		internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
	}
}

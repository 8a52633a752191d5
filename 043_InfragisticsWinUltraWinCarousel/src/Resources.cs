using System.Resources;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// Provides internal functionality for retrieving resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// The private constructor keeps this class a holder of static members only.
		/// </summary>
		private Resources( )
		{
		}

		/// <summary>
		/// Retrieve the resource customizer.
		/// </summary>
		public static ResourceCustomizer Customizer
		{ get { return global::ResourceCustomizerLocator.Customizer; } }

		/// <summary>
		/// Retrieve a localized string.
		/// </summary>
		public static string GetString( string name, params object[] args )
		{
			// All lookups are delegated to SR, so this class adds no lookup or formatting
			// behaviour of its own.
			return SR.GetString( name, args );
		}

		/// <summary>
		/// Retrieve a localized string.
		/// </summary>
		public static string GetString( string name )
		{
			return SR.GetString( name );
		}

        /// <summary>
        /// Retrieve a localized object.
        /// </summary>
        public static object GetObject( string name )
        {
            return SR.GetObject( name );
        }
    }
}

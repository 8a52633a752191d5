using System.Globalization;
using System.Resources;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The part's localized strings (Strings.resx).
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);

		/// <summary>
		/// The string of that name in the current UI culture; the name itself when there is none.
		/// </summary>
		public static string GetString(string name)
		{
			return resources.GetString(name, CultureInfo.CurrentUICulture) ?? name;
		}
	}
}

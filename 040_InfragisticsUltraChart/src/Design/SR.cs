using System.Globalization;
using System.Resources;

namespace Infragistics.UltraChart.Design
{
	/// <summary>The strings of this assembly (AssemblyRef.BaseResourceName).</summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		private SR()
		{
		}

		private static ResourceManager Resources
		{
			get
			{
				if (resources == null)
					resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);
				return resources;
			}
		}

		public static string GetString(string name)
		{
			return Resources.GetString(name, CultureInfo.CurrentUICulture);
		}

		public static string GetString(string name, params object[] args)
		{
			string format = GetString(name);
			return format == null || args == null || args.Length == 0 ? format : string.Format(CultureInfo.CurrentCulture, format, args);
		}
	}
}

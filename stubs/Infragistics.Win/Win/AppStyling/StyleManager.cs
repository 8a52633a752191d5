// Stand-in for the suite's application style manager (Infragistics.Win.AppStyling.StyleManager): it
// keeps the style libraries loaded (their bytes, by name); the stand-in's controls draw no styles.
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Win.AppStyling
{
	public static class StyleManager
	{
		private static readonly Dictionary<string, byte[]> libraries = new Dictionary<string, byte[]>();

		/// <summary>Loads the style library as the application's style library.</summary>
		public static bool Load(Stream stream)
		{
			return Load(stream, true, string.Empty);
		}

		/// <summary>Loads the style library under the name; false when there is no stream.</summary>
		public static bool Load(Stream stream, bool forceLoad, string libraryName)
		{
			if (stream == null)
				return false;
			string name = libraryName ?? string.Empty;
			if (!forceLoad && libraries.ContainsKey(name))
				return true;
			using (MemoryStream copy = new MemoryStream())
			{
				stream.CopyTo(copy);
				libraries[name] = copy.ToArray();
			}
			return true;
		}

		/// <summary>Unloads every style library.</summary>
		public static void Reset()
		{
			libraries.Clear();
		}
	}
}

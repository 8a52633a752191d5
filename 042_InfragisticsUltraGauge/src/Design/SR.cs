using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Infragistics.UltraGauge.Design
{
	/// <summary>The strings of this assembly (Strings.resx).</summary>
	internal sealed class SR
	{
		/// <summary>
		/// The class has only static members, so it is never instantiated.
		/// </summary>
		private SR()
		{
		}

		public static string GetString(string name)
		{
			// The lookup uses the current UI culture on each call, so a culture change shows on
			// the next read. An unknown name gives null.
			return Strings.ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}
	}

	/// <summary>The strings and icons of Strings.resx by name.</summary>
	internal static class Strings
	{
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// The manager is created on first use. Its base name must match the embedded
				// Strings resources, or lookups throw MissingManifestResourceException.
				if (resourceManager == null)
					resourceManager = new ResourceManager("Infragistics.UltraGauge.Design.Strings", typeof(Strings).Assembly);
				return resourceManager;
			}
		}

		internal static string SR_AddSuffix { get { return SR.GetString("SR_AddSuffix"); } }

		internal static Bitmap Folder_1_Objects { get { return GetBitmap("Folder_1_Objects"); } }
		internal static Bitmap Save { get { return GetBitmap("Save"); } }
		internal static Bitmap Symbol_Check { get { return GetBitmap("Symbol_Check"); } }
		internal static Bitmap iconApplyCheck { get { return GetBitmap("iconApplyCheck"); } }
		internal static Bitmap Symbol_Delete { get { return GetBitmap("Symbol_Delete"); } }
		internal static Bitmap Document_2 { get { return GetBitmap("Document_2"); } }
		internal static Bitmap Document16x16 { get { return GetBitmap("Document16x16"); } }
		internal static Bitmap bold_true { get { return GetBitmap("bold_true"); } }
		internal static Bitmap Italic_true { get { return GetBitmap("Italic_true"); } }
		internal static Bitmap Strike_true { get { return GetBitmap("Strike_true"); } }
		internal static Bitmap Underline_true { get { return GetBitmap("Underline_true"); } }

		private static Bitmap GetBitmap(string name)
		{
			// Each icon is read for the current UI culture. A resource that is not a bitmap makes
			// the cast throw.
			return (Bitmap)ResourceManager.GetObject(name, CultureInfo.CurrentUICulture);
		}
	}
}

/*
 * Holds the assembly's identity constants and a lazily created, process-wide string loader for its
 * embedded resources. Text lookups first ask the shared customizer for an override, unless an
 * uncustomized overload is used. They then search the resource managers in order and fall back to
 * an empty string, and finally apply format arguments when present. Object lookups skip the
 * customizer and return null when nothing is found.
 */
using System;
using System.Text;

internal class AssemblyRef
{
	/// <summary>
	/// SR's constructor repeats this literal rather than reading the constant, so changing one
	/// leaves the other as it was.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Documents.Parsing.strings.CSharp";
	internal const string AssemblyPrefix = "Fensarix";
	internal const string AssemblyName = "Fensarix.Documents.TextDocument.CSharp.v21.1";
	internal const string AssemblyProduct = "Fensarix.Documents.TextDocument.CSharp";
	internal const string AssemblyDescriptionBase = "Infragistics text document class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}

namespace Infragistics.Shared
{
	/// <summary>
	/// Only constants; the private constructor stops instances from being created.
	/// </summary>
	internal sealed class AssemblyVersion
	{
		public const string MajorMinor = "21.1";
		public const string Build = "20211";
		public const string Revision = "62";
		public const string Version	= "21.1.20211.62";
		public const string FileVersion	= "21.1.20211.62";

		public const string ToolBoxBitmapFolder	= "ToolboxBitmaps.CLR2.";

		public const string CompanyName	= "Infragistics Inc.";
		public const string EndCopyrightYear = "2021";
		public const string SatelliteContractVersion = "21.1.0.0";
		public const string Configuration = "Release";

		internal const string PublicKeyToken = "7dd5c3163f2cd0cb";

		/// <summary>
		/// EditorBrowsableState.Never hides this member from IntelliSense, but it remains public
		/// and usable.
		/// </summary>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public const string UnitTestPublicKey =
			"00240000048000009400000006020000002400005253413100040000010001009d36715990915d884d630c397a6cd086373bc6d2790a6908be054327bad89268a3d5786ab19a7bd6035483894b28ec93e6d70ee3c56dfc9255310bc19efc9fc303e31b5944d2574ec350178d32ce46180f63e1d42cfa11b2e43c0b2d86b765544c8f47e1e94e4c56d3255e9c0440c5c21099226b36c9b9a0839a804d314277c2";

		internal const string PublicKeyToken_WF = "7dd5c3163f2cd0cb";
		public const string PublicKey_WF =
			"002400000480000094000000060200000024000052534131000400000100010001afa6285b0af5cdd03aa2b6fdaf33fc4759cf9cd9bcf8b778ae60b9fcf71fc8126b78dbf930519614013b7999297907dd9c00bcc487a14f4c6733fe9adb96c053f005d7148f1666fcb882a0f9ba4307c85694b3322889dab357ad5cefd72ccc45e1b6973bdd2f15b2a300077b8d9de30739200887c5407c8a68c90345cbc4f1";

		internal const string PublicKeyToken_WF_NC = "7dd5c3163f2cd0cb";
		internal const string PublicKey_WF_NC =
			"002400000480000094000000060200000024000052534131000400000100010001afa6285b0af5cdd03aa2b6fdaf33fc4759cf9cd9bcf8b778ae60b9fcf71fc8126b78dbf930519614013b7999297907dd9c00bcc487a14f4c6733fe9adb96c053f005d7148f1666fcb882a0f9ba4307c85694b3322889dab357ad5cefd72ccc45e1b6973bdd2f15b2a300077b8d9de30739200887c5407c8a68c90345cbc4f1";


		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public const string PublicKey_XPlatform =
			"002400000480000094000000060200000024000052534131000400000100010001afa6285b0af5cdd03aa2b6fdaf33fc4759cf9cd9bcf8b778ae60b9fcf71fc8126b78dbf930519614013b7999297907dd9c00bcc487a14f4c6733fe9adb96c053f005d7148f1666fcb882a0f9ba4307c85694b3322889dab357ad5cefd72ccc45e1b6973bdd2f15b2a300077b8d9de30739200887c5407c8a68c90345cbc4f1";

		public const string ProductTitleSuffix = "";

		private AssemblyVersion()
		{
		}
	}

	/// <summary>
	/// Every public member is static and goes through one shared instance from GetLoader.
	/// </summary>
	internal sealed class SR
	{

		/// <summary>
		/// Stays null until the first lookup and is never reset afterwards.
		/// </summary>
		private static SR loader = null;
	        
		/// <summary>
		/// Searched from index 0 upward; the first manager that returns a non-null value wins.
		/// </summary>
		private System.Resources.ResourceManager[] resources;
	        
		private SR()
		{

			// The name list is semicolon separated; this literal has no separator, so it yields
			// exactly one name and one manager.
			string[] resourceNames = "Infragistics.Documents.Parsing.strings.CSharp".Split(new char[]{';'});
			int nameCount = 0;
			foreach (string resourceName in resourceNames)
			{
				// Empty entries are skipped so that the array has no null slots, e.g. "a;;b"
				// produces two managers.
				if (resourceName != null && resourceName.Length > 0)
				{
					nameCount++;
				}
			}

			// The names are counted in a first pass so the array can be sized exactly before the
			// second pass fills it.
			resources = new System.Resources.ResourceManager[nameCount];
			// Resources are read from the assembly that contains SR.
			System.Reflection.Assembly a = this.GetType().Assembly;
			int j = 0;
			foreach (string resourceName in resourceNames)
			{
				if (resourceName != null && resourceName.Length > 0)
				{
					resources[j++] = new System.Resources.ResourceManager(resourceName, a);
				}
			}
		}
	    
		private static SR GetLoader()
		{
			// Double-checked locking: the unlocked check avoids taking the lock once the loader
			// exists.
			if (loader == null)
			{
				System.Type l = typeof(SR);
				System.Threading.Monitor.Enter(l);
				try
				{
					// Re-checked under the lock because another thread may have created the loader
					// while this one waited.
					if (loader == null) 
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(l);
				}
			}
			return loader;
		}
	        
		public static string GetString(string name)
		{
			// A null culture makes ResourceManager use the current UI culture.
			return GetString(null, name);
		}
        
        
		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}
        
        
		public static string GetString(System.Globalization.CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}
        
        
		public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			string retVal = null;
			
			// A customized string takes precedence over the embedded resource.
			if (allowCustomizedStrings)
#pragma warning disable 429
				retVal = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
#pragma warning restore 429

			if (retVal == null)
			{
				SR loader = GetLoader();
				if (loader == null)
				{
					return string.Empty;
				}
				retVal = loader.GetString(name, culture);
				// An unknown name becomes an empty string, so callers get text rather than null.
				if (retVal == null)
				{
					retVal = string.Empty;
				}
			}
		        
			// "{0}" is the shortest possible placeholder at three characters, so a string of two
			// characters or fewer is returned without formatting.
			if (args != null && args.Length > 0 && retVal.Length > 2)
			{
				try
				{
					// A null provider formats with the current culture. If the text and the
					// arguments do not match, the empty catch keeps the unformatted text.
					retVal = string.Format(null, retVal, args);
				}
				catch
				{
				}

			}
			return retVal;
		}

		/// <summary>
		/// Returns null when no manager has the name; GetStringHelper turns that into an empty
		/// string.
		/// </summary>
		private string GetString(string name, System.Globalization.CultureInfo culture)
		{
			System.Resources.ResourceManager resourceManager;
			string str;

			for (int i = 0; i < resources.Length; i++)
			{
				resourceManager = resources[i];
				str = resourceManager.GetString(name, culture);
				if (str != null)
				{
					return str;
				}
			}

			return null;

		}

		/// <summary>
		/// Marker to say that we don't want to allow the text to be customized through the support that we have for developers to 
		/// change the text we use when exceptions are thrown.  Really intended for use internally 
		/// </summary>
		public static string GetUncustomizedString(string name)
		{
			// Same lookup as GetString, except that an override set on the customizer is ignored.
			return GetUncustomizedString(null, name);
		}
        
        
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}
        
        
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
		{
			return GetUncustomizedString(culture, name, null);
		}
        
        
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(false, culture, name, args);
		}

		/// <summary>
		/// Unlike the GetString overloads, the customizer is not consulted here.
		/// </summary>
		public static object GetObject(string name)
		{
			return GetObject(null, name);
		}
        
        
		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{
			SR loader = GetLoader();
			if (loader == null)
				return null;
			return loader.GetObject(name, culture);
		}

		private object GetObject(string name, System.Globalization.CultureInfo culture)
		{
			object obj;

			for (int i = 0; i < resources.Length; i++)
			{
				obj = resources[i].GetObject(name, culture);
				if (obj != null)
				{
					return obj;
				}
			}

			return null;
		}
	}

}

// This assembly's own string loader and localized attributes (per-assembly, as the suite's parts carry them):
// strings come from the embedded Shared/strings.resx, customized strings from ResourceCustomizerLocator.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Loads localized strings from this assembly's string table and formats them.
	/// </summary>
	internal static class SR
	{
		private static ResourceManager resources;

		private static ResourceManager Resources
		{
			get
			{
				if ( resources == null )
					resources = new ResourceManager( "Infragistics.Win.UltraWinLiveTileView.strings", typeof( SR ).Assembly );

				return resources;
			}
		}

		public static string GetString( string name )
		{
			return GetStringHelper( true, null, name, null );
		}

		public static string GetString( string name, params object[] args )
		{
			return GetStringHelper( true, null, name, args );
		}

		public static string GetUncustomizedString( string name )
		{
			return GetStringHelper( false, null, name, null );
		}

		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, object[] args )
		{
			string resourceString = null;

			if ( allowCustomizedStrings )
				resourceString = global::ResourceCustomizerLocator.Customizer.GetCustomizedString( name );

			if ( resourceString == null )
			{
				try
				{
					resourceString = Resources.GetString( name, culture );
				}
				catch ( MissingManifestResourceException )
				{
				}

				if ( resourceString == null )
					resourceString = string.Empty;
			}

			if ( args != null && args.Length > 0 && resourceString.Length > 2 )
			{
				try
				{
					resourceString = string.Format( null, resourceString, args );
				}
				catch ( FormatException )
				{
				}
			}

			return resourceString;
		}
	}

	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetUncustomizedString( value );
		}
	}

	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.loaded )
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString( base.Description );
				}

				return base.Description;
			}
		}
	}
}

namespace Infragistics.Win.UltraWinLiveTileView.Shared
{
	/// <summary>
	/// The string table of the live tile view (the same table as <see cref="Infragistics.Shared.SR"/>).
	/// </summary>
	internal static class UltraLiveTileViewResources
	{
		public static string GetString( string name )
		{
			return Infragistics.Shared.SR.GetString( name );
		}

		public static string GetString( string name, params object[] args )
		{
			return Infragistics.Shared.SR.GetString( name, args );
		}
	}

	/// <summary>
	/// The same string table under the name this part's internal code uses (Shared.SR).
	/// </summary>
	internal static class SR
	{
		public static string GetString( string name )
		{
			return Infragistics.Shared.SR.GetString( name );
		}

		public static string GetString( string name, params object[] args )
		{
			return Infragistics.Shared.SR.GetString( name, args );
		}
	}
}

using System;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using Infragistics.Shared;

#region SR

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks up resource strings in this assembly, with a lazily created shared loader.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader;
		private ResourceManager[] resources;
		
		private SR()
		{
			string resourceName = "Infragistics.Win.UltraWinCarousel.strings";
			
			// The name may list several resource bases separated by ';'. Empty parts are skipped,
			// and earlier bases win on lookup.
			string[] splitArray = resourceName.Split(';');

			int count = 0;
			foreach (string str in splitArray)
			{
				if (str != null && str.Length > 0)
					count++;
			}

			this.resources = new ResourceManager[count];

			Assembly assembly = this.GetType().Assembly;
			int index = 0;
			foreach (string str in splitArray)
			{
				if (str != null && str.Length > 0)
					this.resources[index++] = new ResourceManager(str, assembly);
			}
		}
		
		private static SR GetLoader()
		{
			// Double-checked lock, so concurrent first calls build only one loader.
			if (SR.loader == null)
			{
				Type type = typeof(SR);		// must lock on a mutually exclusive resource
				Monitor.Enter(type);
				try
				{
					if (SR.loader == null)		// test again just in case
						SR.loader = new SR();
				}
				finally
				{
					Monitor.Exit(type);
				}
			}

			return SR.loader;
		}
		
		public static string GetString(string name)
		{
			return SR.GetString(null, name);
		}
		
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(null, name, args);
		}
		
		public static string GetString(CultureInfo culture, string name)
		{
			return SR.GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
	
			string resourceString = null;
			// A customized string takes priority. The uncustomized overloads skip it and read
			// straight from the resources.
			if (allowCustomizedStrings)
				resourceString = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			if (resourceString == null)
			{
				SR sr = SR.GetLoader();
				if (sr == null)
					return string.Empty;

				resourceString = sr.GetString(name, culture);
				// A missing resource yields an empty string, never null.
				if (resourceString == null)
					resourceString = string.Empty;
			}

			// Formatting is only attempted with arguments and text longer than 2 characters. A
			// format error leaves the raw text unchanged.
			if (args != null && args.Length > 0 && resourceString.Length > 2)
			{
				try
				{
					resourceString = string.Format(null, resourceString, args);
				}
				catch
				{
				}
			}
			return resourceString;
		}

		private string GetString(string name, CultureInfo culture)
		{
			foreach (ResourceManager rm in this.resources)
			{
				string value = rm.GetString(name, culture);

				if (value != null)
					return value;
			}

			return null;	
		}

		public static	string GetUncustomizedString( string name )
		{
			return GetUncustomizedString( null, name );
		}
		
		public static	string GetUncustomizedString( string name, params object[] args )
		{
			return GetUncustomizedString( null, name, args );
		}
		
		public static	string GetUncustomizedString( CultureInfo culture, string name )
		{
			return GetUncustomizedString( culture, name, null );
		}

		public static	string GetUncustomizedString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( false, culture, name, args );
		}

		public static object GetObject(string name)
		{
			return SR.GetObject(null, name);
		}

		public static object GetObject(CultureInfo culture, string name)
		{
			SR sr = SR.GetLoader();
			if (sr == null)
				return null;

			return sr.GetObject(name, culture);
		}

		private object GetObject(string name, CultureInfo culture)
		{
			foreach (ResourceManager rm in this.resources)
			{
				object value = rm.GetObject(name, culture);

				if (value != null)
					return value;
			}

			return null;			
		}
	}
}


#endregion // SR

#region LocalizedCategory.cs

namespace Infragistics.Shared
{
	using System; 
	using System.ComponentModel;

	/// <summary>
	/// Extends the <see cref="System.ComponentModel.CategoryAttribute"/> class.
	/// This class us used to provide localizable <see cref="System.ComponentModel.CategoryAttribute.Category"/> values.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public LocalizedCategoryAttribute(string category) : base(category) { }
		
		/// <summary>
		/// Retrieves a localized string for the supplied value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns>A localized string.</returns>
		protected override string GetLocalizedString(string value) 
		{
			// Category text comes from resources without customization. A name that is not found
			// gives an empty string.
			return Shared.SR.GetUncustomizedString(null, value); 
		}
	} 
}
#endregion // LocalizedCategory.cs

#region LocalizedDescription.cs

namespace Infragistics.Shared
{
	using System; 
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Extends the <see cref="System.ComponentModel.DescriptionAttribute"/> class.
	/// This class is used to provide localizable <see cref="System.ComponentModel.DescriptionAttribute"/> values.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool loaded;

		/// <summary>
		/// Constructor.
		/// </summary>
		public LocalizedDescriptionAttribute( string description ) : base( description ) 
		{ 
		}
		
		/// <summary>
		/// Gets the localized description string.
		/// </summary>
		public override string Description
		{
			// The localized description is computed the first time it's requested
			// and cached in the underlying DescriptionValue property.
			//
			get 
			{ 
				// Looked up once. After that, base.Description returns the cached value.
				if ( !this.loaded )
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString( null, base.Description );
				}

				return base.Description; 
			}
		}
	}
}
#endregion // LocalizedDescription.cs

#region LocalizedUltraPropertyPageAttribute.cs

namespace Infragistics.Shared
{
	using System; 

	/// <summary>
	/// Represents localized UltraPropertyPage attributes.
	/// This class allows applications to be localizable.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple=true )]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tabCaption">tab caption</param>
		/// <param name="ultraPropControlType">ultra prop control type</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType ) : base( tabCaption, ultraPropControlType ) { }
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tabCaption">tab caption</param>
		/// <param name="ultraPropControlType">ultra prop control type</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType ) : base( tabCaption, ultraPropControlType ) { }

		/// <summary>
		/// Retrieves the tab caption.
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Looked up again on every read, with no caching.
				return Shared.SR.GetUncustomizedString( null, base.TabCaption ); 
			}
		}
	} 
}
#endregion // LocalizedUltraPropertyPageAttribute.cs

#region LocalizedDisplayName.cs

namespace Infragistics.Shared
{
	using System; 
	using System.ComponentModel;

	/// <summary>
	/// Extends the <see cref="System.ComponentModel.DisplayNameAttribute"/> class.
	/// This class allows <see cref="System.ComponentModel.DisplayNameAttribute.DisplayName"/> to be localized.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="resourceName">The name of the resource to be retrieved. The resource is retrieved from the resource in the current assembly.</param>
		public LocalizedDisplayNameAttribute(string resourceName)
		{
			this.resourceName = resourceName; 
		}

		/// <summary>
		/// Gets the display name for a property, event, or public void method that takes no arguments stored in this attribute. 
		/// This is a read-only property.
		/// </summary>
		public override string DisplayName
		{
			get 
			{
				// Unlike the category and description attributes, this one goes through
				// SR.GetString, so customized strings apply. The result is cached after the first
				// read.
				if (!this.loaded)
				{
					this.loaded = true;
					this.displayName = Shared.SR.GetString(null, this.resourceName);
				}
				return this.displayName; 
			}
		}

		private bool loaded;
		private string resourceName;
		private string displayName;
	}
}
#endregion // LocalizedDisplayName.cs

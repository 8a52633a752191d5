using System;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using Infragistics;

namespace Infragistics.Shared
{
    /// <summary>
    /// Loads localized strings from one or more resource tables in this assembly and formats them.
    /// All public members are static and share one lazily created loader instance.
    /// </summary>
    internal sealed class SR
    {
        // Static member variables
        static SR	loader = null;

        // instance members
        private ResourceManager[] resources;

        /// <summary>
        /// Private so the only instance is the one GetLoader creates.
        /// </summary>
        private SR()
		{
            // The base names are a semicolon-separated list. With the single name given here,
            // Split yields one entry and one ResourceManager.
            string[] resourceNames = "Infragistics.Win.UltraWinOfficeNavBar.strings".Split(';');

            // Counts the non-empty names first so the array is sized exactly. Empty entries from
            // doubled or trailing separators would otherwise leave null slots that the lookup
            // loops would dereference.
            int count = 0;

            foreach (string resourceName in resourceNames)
            {
                if (null != resourceName && resourceName.Length > 0)
                    count++;
            }

            // Holds one manager per non-empty name, in list order. Lookups search them in that
            // order and the first hit wins.
            resources = new ResourceManager[count];

            // Resources are read from the assembly that defines SR, not from the calling assembly.
            System.Reflection.Assembly assembly = this.GetType().Assembly;

            int index = 0;

            // Repeats the same emptiness test as the counting loop. The two loops must stay in
            // step, or index runs past the end of the array.
            foreach (string resourceName in resourceNames)
            {
                if (null != resourceName && resourceName.Length > 0)
                    resources[index++] = new ResourceManager(resourceName, assembly);
            }
        }

        // static methods
		private static SR GetLoader()
		{
			// Double-checked locking: this unlocked test skips the lock once the loader exists.
			if (loader == null)
			{
				Type type = typeof( SR );
				// Locks on the SR type object, so any other code that locks typeof(SR) contends
				// with this initialization.
				System.Threading.Monitor.Enter( type );
				try
				{
					// Tested again under the lock so two threads that both saw null create only
					// one loader.
					if (loader == null)
						loader = new SR();
				}
				finally
				{
					System.Threading.Monitor.Exit( type );
				}
			}	
			// Never null once the constructor has succeeded. The null checks in the callers are
			// defensive.
			return loader;
		}

        /// <summary>
        /// Overload of <see cref="Infragistics.Shared.SR.GetString(System.Globalization.CultureInfo, string, object[])"/>.
        /// </summary>
        public static string GetString(string name)
		{
            // A null culture lets ResourceManager use the current UI culture.
            return SR.GetString(null, name, null);
		}

        /// <summary>
        /// Overload of <see cref="Infragistics.Shared.SR.GetString(System.Globalization.CultureInfo, string, object[])"/>.
        /// </summary>
        public static string GetString(string name, params object[] args)
        {
            return SR.GetString(null, name, args);
        }
        
        /// <summary>
        /// Retrieves the string associated with the specified name.
        /// </summary>
        /// <param name="culture">The calture whose string will be retrieved.</param>
        /// <param name="name">The name whose associated string will be retrieved.</param>
        /// <returns>The string for the specified name.</returns>
        public static string GetString(CultureInfo culture, string name)
		{
            return SR.GetString(culture, name, null);
		}

        /// <summary>
        /// Retrieves the string associated with the specified name and replaces the resource's contents self-documenting format specifiers
        /// with the specified arguments.
        /// </summary>
        /// <param name="culture">The calture whose string will be retrieved.</param>
        /// <param name="name">The name whose associated string will be retrieved.</param>
        /// <param name="args">An Object array containing zero or more objects to format.</param>
        /// <returns>The string for the specified name.</returns>
        public static string GetString(CultureInfo culture, string name, params object[] args)
		{
            // True sends the lookup through the resource customizer before the resource tables.
            return GetStringHelper(true, culture, name, args);
		}
        
        /// <summary>
        /// Shared by the customized and uncustomized entry points. It never returns null: a missing
        /// resource yields an empty string.
        /// </summary>
        private static string GetStringHelper( bool allowCustomizedStrings,
                                               CultureInfo culture, 
                                               string name,
                                               params object[] args)
        {
            // A customized string, when present, replaces the table entry completely, and the
            // tables are not consulted.
            string resourceString = null;

            // Support resource customization
            if (allowCustomizedStrings)
                resourceString = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            // Null means no customization for this name, or customization was not allowed.
            if (resourceString == null)
            {
                SR sys = SR.GetLoader();
                if (sys == null)
                    return string.Empty;
                // A missing name is normalized to string.Empty so the formatting step and callers
                // never see null.
                resourceString = sys.GetString(name, culture);
                if (resourceString == null)
                    resourceString = string.Empty;
            }

			// Formats only when there are arguments and the string is at least three characters
			// long, the shortest that can hold a placeholder such as "{0}". Shorter strings are
			// returned unchanged.
			if (args != null &&
				args.Length > 0 &&
				resourceString.Length > 2
				)
            {
                // A format error, such as a placeholder index beyond args or a stray brace, is
                // swallowed. The unformatted resource string is returned instead of throwing.
                try
                {
                    // A null provider formats with the current culture, not the culture used for
                    // the lookup.
                    resourceString = string.Format(null, resourceString, args);
                }
                catch
                {
                }
            }

            return resourceString;
        }

        // instance methods
        string GetString(string name, CultureInfo culture )
		{
            // The first manager that returns non-null wins, so earlier tables shadow later ones
            // for the same name.
            foreach (ResourceManager manager in this.resources)
            {
                string resourceString = manager.GetString(name, culture);

                if (null != resourceString)
                    return resourceString;
            }

            // Null tells GetStringHelper to substitute an empty string.
            return null;
		}

        /// <summary>
        /// Overload of <see cref="Infragistics.Shared.SR.GetUncustomizedString(System.Globalization.CultureInfo, string, object[])"/>.
        /// </summary>
        public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name, null);
		}

        /// <summary>
        /// Overload of <see cref="Infragistics.Shared.SR.GetUncustomizedString(System.Globalization.CultureInfo, string, object[])"/>.
        /// </summary>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null, name, args);
        }
        
        /// <summary>
        /// Retrieves the string associated with the specified name without consulting the <see cref="Infragistics.ResourceCustomizer"/> first.
        /// </summary>
        /// <param name="culture">The calture whose string will be retrieved.</param>
        /// <param name="name">The name whose associated string will be retrieved.</param>
        /// <returns>The string for the specified name.</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name)
		{
            return GetUncustomizedString(culture, name, null);
		}

        /// <summary>
        /// Retrieves the string associated with the specified name without consulting the <see cref="Infragistics.ResourceCustomizer"/>
        /// and replaces the resource's contents self-documenting format specifiers with the specified arguments.
        /// </summary>
        /// <param name="culture">The calture whose string will be retrieved.</param>
        /// <param name="name">The name whose associated string will be retrieved.</param>
        /// <param name="args">An Object array containing zero or more objects to format.</param>
        /// <returns>The string for the specified name.</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
            return GetStringHelper(false, culture, name, args);
		}

        /// <summary>
        /// Overload of <see cref="Infragistics.Shared.SR.GetObject(CultureInfo, string)"/>.
        /// </summary>
        /// <param name="name">The name whose associated object will be retrieved.</param>
		public static object GetObject( string name )
		{
            return SR.GetObject(null, name);
        }

        /// <summary>
        /// Retrieves the object associated with the specified name.
        /// </summary>
        /// <param name="culture">The calture whose object will be retrieved.</param>
        /// <param name="name">The name whose associated object will be retrieved.</param>
        /// <returns>The object for the specified name.</returns>
		public static object GetObject( CultureInfo culture, string name )
		{
			// Objects, unlike strings, skip the customizer and come back as null when missing.
			SR sys = SR.GetLoader();
			if (sys == null)
				return null;
			return sys.GetObject( name, culture );
		}

        // instance methods
		private object GetObject( string name, CultureInfo culture )
		{
            // Same first-match order as the string lookup.
            foreach (ResourceManager manager in this.resources)
            {
                object resourceString = manager.GetObject(name, culture);

                if (null != resourceString)
                    return resourceString;
            }

            return null;
		}
    }

    /// <summary>
    /// Marks the listed property as being infragistics localized
    /// </summary>
    [AttributeUsage(AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// The category argument is a resource key. CategoryAttribute calls GetLocalizedString with
        /// it and caches the result.
        /// </summary>
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            // Uncustomized, so designer categories always come from the resource tables.
            return SR.GetUncustomizedString(value);
        }
    }

    /// <summary>
    /// Indicates that the description of the attributed member should look to the infragistics resource table.
    /// </summary>
    [AttributeUsage(AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// Set on the first read so the lookup runs once. A later read returns the cached text even
        /// if the culture changes.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The attribute indicates that the description for the given member should be localized.
        /// </summary>
        /// <param name="description">The resource key of the description string.</param>
        public LocalizedDescriptionAttribute(string description) 
			: base(description)
		{
        }

        /// <summary>
        /// Reads the key stored by the base constructor and replaces it with the localized text.
        /// </summary>
        public override string Description
        {
            get
            {
                if (!this.loaded)
                {
                    // Set before the lookup. If the lookup throws, the key stays as the
                    // description and no retry happens.
                    this.loaded = true;
                    // Overwrites DescriptionValue, so from here on base.Description returns the
                    // localized text rather than the key.
                    this.DescriptionValue = SR.GetUncustomizedString(base.Description);
                }

                return base.Description;
            }
        }
    }

    /// <summary>
    /// Allowed multiple times on a class, one per property page.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
    {
        // The assumption can be made that even if this attribute is used to
        // reference a UltraControl property page, TabCaption is required
        // to be hardcoded to a value, and therefore will never need to be localized,
        // so this class is not portable to other contexts (not for general use)
        //
        // These overriden constructors need to be duplicated so that
        // the TabCaption value is affected by the override of the property
        public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Overload that takes the page control's type by name.
        /// </summary>
        public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Localized on every read, with no caching, through the uncustomized lookup.
        /// </summary>
        public override string TabCaption
        {
            get
            {
                return SR.GetUncustomizedString(base.TabCaption);
            }
        }
    }

    /// <summary>
    /// Unlike the other localized attributes, this one uses the customized lookup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property|AttributeTargets.Field,
        AllowMultiple = false,
        Inherited = true)]
    internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// Same load-once pattern as LocalizedDescriptionAttribute: the first read fixes the value.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The attribute indicates that the display name for the given member should be localized.
        /// </summary>
        /// <param name="resourceName">The resource key of the display name string.</param>
        public LocalizedDisplayNameAttribute(string resourceName)
        {
            // The base DisplayName is left empty. The key is kept here and resolved on first read.
            this.resourceName = resourceName;
        }

        public override string DisplayName
        {
            get
            {
                if (!this.loaded)
                {
                    this.loaded = true;
                    // Goes through the resource customizer, so a customized display name takes
                    // precedence.
                    this.displayName = SR.GetString(resourceName);
                }
                return this.displayName;
            }
        }

        private string resourceName;
        private string displayName;
    }
}

using System;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Drawing;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Utility class to load resources from Resx.
    /// </summary>
    internal sealed class SR
    {
	    /// <summary>
	    /// This is a lazily created singleton; see GetLoader.
	    /// </summary>
	    private static SR loader;
        private ResourceManager[] resources;

        /// <summary>
        /// Constructor for the loader class.
        /// </summary>
        private SR()
        {
            // The names are separated by semicolons, and empty entries are skipped both when
            // counting and when filling.
            string[] names = "Infragistics.Win.DataVisualization.WindowsForms.Strings".Split(';');
            int resourceCount = 0;
            foreach (string name in names) {
              if (name != null && name.Length > 0) {
                resourceCount++;
              }
            }

            // The array is sized to the non-empty names only, so the second loop never writes past
            // its end.
            this.resources = new ResourceManager[resourceCount];
        
            Assembly executingAssembly = this.GetType().Assembly;
            int resourceIndex = 0;
            foreach (string name in names) {
              if (name != null && name.Length > 0) {
                this.resources[resourceIndex++] = new ResourceManager(name, executingAssembly);
              }
            }
        }

        /// <summary>
        /// Private function to get the singleton class instance.
        /// </summary>
        /// <returns></returns>
        private static SR GetLoader()
        {
            // Double-checked locking: the lock is taken only while the loader is still null. The
            // field is not volatile.
            if (loader == null)
            {
                lock(typeof(SR))
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
            }
            return loader;
        }

        /// <summary>
        /// Loads the specified string from the resource file.
        /// </summary>
        /// <param name="name">The name of the resource to load.</param>
        /// <returns></returns>
        public static string GetString(string name)
        {
            return SR.GetString(null, name);
        }

        /// <summary>
        /// Loads the specified string from the resource file.
        /// </summary>
        /// <param name="name">The name of the format to search for.</param>
        /// <param name="args">The args to use to format the string.</param>
        /// <returns></returns>
        public static string GetString(string name, params object[] args)
        {
            return SR.GetString(null, name, args);
        }

        /// <summary>
        /// Loads the specified string from the resource file.
        /// </summary>
        /// <param name="culture">The culture to load the string for.</param>
        /// <param name="name">The name of the format to search for.</param>
        /// <returns></returns>
        public static string GetString(CultureInfo culture, string name)
        {
            // A null args array makes GetStringHelper skip formatting.
            return SR.GetString(culture, name, null);
        }

        /// <summary>
        /// Loads the specified string from the resource file.
        /// </summary>
        /// <param name="culture">The culture to load the string for.</param>
        /// <param name="name">The name of the format to search for.</param>
        /// <param name="args">The args to use to format the string.</param>
        /// <returns></returns>
        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            return SR.GetStringHelper(true, culture, name, args);
        }

        /// <summary>
        /// Gets the string resource for the specified parameters.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        private string GetString(string name, CultureInfo culture) 
        {
          // Managers are searched in order, and the first non-null string wins.
          foreach (ResourceManager resourceManager in this.resources) {
            string res = resourceManager.GetString(name, culture);
            if (res != null) {
              return res;
            }
          }

          return null;
        }

        /// <summary>
        /// The internal static helper function to get the loader and load the string.
        /// </summary>
        /// <returns></returns>
        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {
            string str = null;

            // This is always true here, since str was just set to null.
            if (null == str)
            {
                SR loader = SR.GetLoader();
                if (loader == null)
                    return String.Empty;

                str = loader.GetString(name, culture);

                // A missing resource returns an empty string, never null.
                if (str == null)
                    str = String.Empty;
            }

            // Strings of two characters or fewer are never formatted. Formatting failures are
            // swallowed, and the unformatted string is returned.
            if (args != null && args.Length > 0 && str.Length > 2)
            {
                try
                {
                    // A null provider means the current culture is used for formatting.
                    str = String.Format(null, str, args);
                }
                catch
                {
                }
            }

            return str;
        }

        /// <summary>
        /// Loads an object from the resources for the specified name.
        /// </summary>
        /// <param name="name">The name of the resource to load.</param>
        /// <returns></returns>
        public static Bitmap GetBitmap(string name)
        {
            if (SR.GetLoader() == null)
                return null;

            // This throws InvalidCastException if the resource exists but is not a Bitmap.
            return (Bitmap)SR.GetObject(name);
        }

        /// <summary>
        /// Loads an object from the resources for the specified name.
        /// </summary>
        /// <param name="name">The name of the resource to load.</param>
        /// <returns></returns>
        public static object GetObject(string name)
        {
            return SR.GetObject(null, name);
        }

        /// <summary>
        /// Loads an object from the resources for the specified name.
        /// </summary>
        /// <param name="culture">The culture to load the string for.</param>
        /// <param name="name">The name of the resource to load.</param>
        /// <returns></returns>
        public static object GetObject(CultureInfo culture, string name)
        {
            SR loader = SR.GetLoader();
            if (loader == null)
                return null;

            return loader.GetObject(name, culture);
        }

        /// <summary>
        /// Gets an object from the internal resources.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        private object GetObject(string name, CultureInfo culture) 
        {
          // The first manager to return a non-null object wins.
          foreach (ResourceManager resourceManager in this.resources) {
            object res = resourceManager.GetObject(name, culture);
            if (res != null) {
              return res;
            }
          }

          return null;
        }
    }
}

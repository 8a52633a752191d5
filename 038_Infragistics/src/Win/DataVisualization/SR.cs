/*
 * Lazily created singleton that reads strings and objects from this assembly's resources. The
 * constructor splits a semicolon-separated list of resource base names, here a single name, and
 * builds one ResourceManager per non-empty entry. GetLoader creates the instance once under
 * double-checked locking. The public GetString overloads all funnel into GetStringHelper, which
 * asks each manager in order, keeps the first non-null result, falls back to an empty string, and
 * formats with args when they are given. GetObject and GetBitmap search the same way but return
 * null when nothing is found.
 */
using System;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Infragistics.Win.DataVisualization {
    internal sealed class SR
    {
        // Methods
        private SR()
        {
            char[] chArray1 = new char[] { ';' };
            string[] textArray1 = "Infragistics.Win.DataVisualization.WindowsForms.Strings".Split(chArray1);
            // The first pass counts the non-empty names so the array is sized exactly and has no
            // null slots.
            int num1 = 0;
            foreach (string text1 in textArray1)
            {
                if ((text1 != null) && (text1.Length > 0))
                {
                    num1++;
                }
            }
            this.resources = new ResourceManager[num1];
            // Each ResourceManager looks up its base name in the assembly that defines SR.
            Assembly assembly1 = base.GetType().Assembly;
            int num2 = 0;
            foreach (string text3 in textArray1)
            {
                if ((text3 != null) && (text3.Length > 0))
                {
                    this.resources[num2++] = new ResourceManager(text3, assembly1);
                }
            }
        }

        private static SR GetLoader()
        {
            if (loader == null)
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each building a loader.
                lock (typeof(SR))
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
            }
            return loader;
        }

        public static string GetString(string name)
        {
            // A null culture makes each ResourceManager use the current UI culture.
            return GetString(null, name);
        }

        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name)
        {
            return GetString(culture, name, null);
        }

        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(true, culture, name, args);
        }

        private string GetString(string name, CultureInfo culture)
        {
            // Managers are tried in array order; the first non-null string wins, and null means no
            // manager has the key.
            foreach (ResourceManager manager1 in this.resources)
            {
                string text1 = manager1.GetString(name, culture);
                if (text1 != null)
                {
                    return text1;
                }
            }
            return null;
        }

        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {
            // text1 starts null, so the loader lookup below always runs.
            string text1 = null;
            if (text1 == null)
            {
                SR sRLoader = GetLoader();
                if (sRLoader == null)
                {
                    return string.Empty;
                }
                text1 = sRLoader.GetString(name, culture);
                if (text1 == null)
                {
                    text1 = string.Empty;
                }
            }
            // Formats only with arguments and text longer than 2 characters: "{0}" with args {5}
            // becomes "5". A FormatException from mismatched placeholders is swallowed and the
            // unformatted text is returned.
            if (((args != null) && (args.Length > 0)) && (text1.Length > 2))
            {
                try
                {
                    text1 = string.Format((IFormatProvider)null, text1, args);
                }
                catch
                {
                }
            }
            return text1;
        }

        public static System.Drawing.Bitmap GetBitmap(string name)
        {
            if (GetLoader() == null)
            {
                return null;
            }
            // A resource that is not a Bitmap makes the cast throw; a missing resource comes back
            // as null.
            return (System.Drawing.Bitmap)GetObject(name);
        }

        public static object GetObject(string name)
        {
            return GetObject(null, name);
        }

        public static object GetObject(CultureInfo culture, string name)
        {
            SR sRLoader = GetLoader();
            if (sRLoader == null)
            {
                return null;
            }
            return sRLoader.GetObject(name, culture);
        }

        private object GetObject(string name, CultureInfo culture)
        {
            // Same first-non-null search as the string lookup, for any resource object.
            foreach (ResourceManager manager1 in this.resources)
            {
                object obj1 = manager1.GetObject(name, culture);
                if (obj1 != null)
                {
                    return obj1;
                }
            }
            return null;
        }

        // Fields
        private static SR loader;
        /// <summary>
        /// One manager per non-empty base name, in list order; the order sets lookup priority.
        /// </summary>
        private ResourceManager[] resources;
    }

 
}

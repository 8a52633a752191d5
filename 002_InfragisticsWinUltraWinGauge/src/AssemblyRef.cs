using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGauge
{
    class AssemblyRef
    {
        // This constant is named "Fensarix" in all assembly versions.
        internal const string AssemblyPrefix = "Fensarix";

        private const string AssemblyVersionString = "Version=21.1.20211.62, " + 
                                                     "Culture=neutral, " +
                                                     "PublicKeyToken=7dd5c3163f2cd0cb";
        internal const string AssemblyProductString = "Fensarix.Win.UltraWinGauge.v21.1";

        /// <summary>
        /// The design-time assembly is named with the same version, culture and key token text, so
        /// changing AssemblyVersionString changes which companion assembly this name refers to.
        /// </summary>
        public const string GaugeDesignDll = @"Fensarix.Win.UltraGauge.v21.1.Design, " + AssemblyVersionString;

        // String resource file to support localization
        public const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";

        internal const string BuildConfig = "Release";

        internal const string BuildSuffix = "";

        /// <summary>
        /// The private constructor stops other code from creating instances, so the class only
        /// serves as a holder of constants.
        /// </summary>
        private AssemblyRef() {}
    }
}

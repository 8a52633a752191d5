/*
 * Holds compile-time string constants that name this assembly, its design-time companion assembly
 * and its strings resource, in a class that cannot be instantiated.
 */
namespace Infragistics.Win.UltraWinGauge
{
    internal class AssemblyRef
    {
        internal const string AssemblyPrefix = "Fensarix";
        private const string AssemblyVersionString = "Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        internal const string AssemblyProductString = "Fensarix.Win.UltraWinGauge.v20.2";
        /// <summary>
        /// Joined at compile time into one full assembly name that adds the shared version, culture
        /// and key token.
        /// </summary>
        public const string GaugeDesignDll = "Fensarix.Win.UltraGauge.v20.2.Design, " + AssemblyVersionString;
        /// <summary>Defines the resource name of the strings resource file.</summary>
        public const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";
        internal const string BuildConfig = "Release";
        internal const string BuildSuffix = "";

        /// <summary>
        /// A private constructor stops instances from being created, so the constants are read
        /// through the type name.
        /// </summary>
        private AssemblyRef(){}
    }

}

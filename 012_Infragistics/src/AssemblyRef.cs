/*
 * Gathers compile-time string constants that describe the assembly: one private prefix is joined
 * with version values to build this assembly's name and product, and the full name of a
 * design-time assembly, alongside the resource base name and build configuration.
 */
namespace Infragistics
{
    // CLASS:   AssemblyRef
    //
    // PURPOSE: Contains various shared assembly attributes values
    //
    internal partial class AssemblyRef
    {
        internal const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime.strings";

        private const string AssemblyPrefix      = "Fensarix";

        /// <summary>
        /// Const concatenations are folded at compile time into every referencing assembly, so
        /// changing the prefix requires rebuilding those assemblies.
        /// </summary>
        public const string Design = AssemblyPrefix + ".Win.v20.2.Design" + ", Version=" + AssemblyRef.AssemblyVersion + ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

        internal const string AssemblyName       = AssemblyPrefix + ".Win.AppStylistSupport.v" + AssemblyMajorMinor;
        internal const string AssemblyProduct    = AssemblyPrefix + ".Win.AppStylistSupport";
        internal const string AssemblyDescriptionBase
            = "Infragistics AppStylistSupport Control class library";

        internal const string Configuration = "Release";

        internal const string ProductTitleSuffix = "";
    }
}

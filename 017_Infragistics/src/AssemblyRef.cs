/*
 * Compile-time string constants that name the assembly, its design-time companion and the embedded
 * string resources. Being const, each value is copied into whatever code references it.
 */
using System;

namespace Infragistics
{
    internal class AssemblyRef
    { 
        public const string Design = "Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// A dotted resource base name, which must match the manifest name of the embedded
        /// resources for a lookup by it to succeed.
        /// </summary>
        public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";
        internal const string AssemblyPrefix = "Fensarix";
        internal const string DesignAssemblyPrefix = "Fensarix";
        internal const string AssemblyName = "Fensarix.Win.UltraWinGrid.ExcelExport.v21.1";
        internal const string AssemblyProduct = "Fensarix.Win.UltraWinGrid.ExcelExport";
        internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Excel Export class library";
        internal const string Configuration = "Release";
        internal const string ProductTitleSuffix = "";
    }
}

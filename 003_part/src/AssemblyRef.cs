    /// <summary>
    /// Holds compile-time string constants for assembly identity: the base name for string resource
    /// lookup, a fully qualified design assembly name built from the prefix plus version, culture
    /// and key token, and product, description and configuration text. AssemblyName aliases
    /// BinderAssemblyName, so both always match.
    /// </summary>
    internal class AssemblyRef
    {
        public const string BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";

        internal const string AssemblyPrefix = "Fensarix";

		public const string Design = AssemblyPrefix + ".Win.v21.1.Design" + ", Version=21.1.20211.62" + ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

        internal const string BinderAssemblyName = "Fensarix.Win.UltraWinGanttView.v21.1";

        internal const string AssemblyName = BinderAssemblyName;

        internal const string AssemblyProduct = "Fensarix.Win.UltraWinGanttView";

        internal const string AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";

        internal const string Configuration = "Release";

        internal const string ProductTitleSuffix = ""; 
    }

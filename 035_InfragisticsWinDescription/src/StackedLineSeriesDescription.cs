namespace Infragistics.Win.Description {
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Adds no settings of its own; it only gives the horizontal stacked base a distinct type name,
    /// StackedLineSeries.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class StackedLineSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        /// <summary>
        /// This value must equal the name used in RegisterDescriptionConstructor and Register
        /// below.
        /// </summary>
        public override string Type {
            get {
                return "StackedLineSeries";
            }
        }
        
        public StackedLineSeriesDescription()
            : base() {
        }
    }
    
    public class StackedLineSeriesDescriptionMetadata
    {
        //---------------------------------------
        
        /// <summary>
        /// Contains the metadata for all the fields of control type
        /// </summary>
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Called to lazily initialize the metadata dictionaries.
        /// </summary>
        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            // create a shared metadata dictionary
            if (_metadata == null){
                // FillMetadata copies the full base-type metadata into this dictionary, so this
                // type's map is a separate copy and not shared with the base.
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }

            // Unlike the fragment and base classes, this one registers no dependencies after
            // MarkSeen; its base-type entries come only through FillMetadata.
            if(context.HasMetadata(_metadata)) {
                return;
            }
            context.MarkSeen(_metadata);
        }        
        
        /// <summary>
        /// Fills the specified metadata dictionary with all the description metadata for the StackedLineSeriesDescription type. 
        /// </summary>
        /// <param name="metadata">The metadata dictionary to fill.</param>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Fill base type metadata
            HorizontalStackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }        
        
        /// <summary>
        /// Registers the StackedLineSeriesDescription type.
        /// </summary>
        /// <param name="context">The description context.</param>
        public static void Register(TypeDescriptionContext context)
        {
            // register the metadata that this class depends on
            EnsureMetadata(context);

            // Text naming StackedLineSeries is built through this constructor; without it the type
            // could be described but not created.
            context.RegisterDescriptionConstructor("StackedLineSeries", delegate {
                return new StackedLineSeriesDescription();
            });

            context.Register("StackedLineSeries", _metadata);
        }
    }
    
    [DontObfuscate]
    public class StackedLineSeriesDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            StackedLineSeriesDescriptionMetadata.Register(context);
        }
    }
}

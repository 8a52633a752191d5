namespace Infragistics.Win.Description {
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Abstract base for stacked series: a series description that also holds child fragment
    /// descriptions and settings for generating them.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class StackedSeriesBaseDescription : CategorySeriesDescription
    {

        //---------------------------------------
        
        //Array
        private StackedFragmentSeriesDescription[] _series;

        // bool
        private bool _autoGenerateSeries;

        // bool
        private bool _reverseLegendOrder;

        // StackedSeriesCreatedEventArgs
        private string _seriesCreated;

        //---------------------------------------

        public override string Type {
            get {
                return "StackedSeriesBase";
            }
        }

        public StackedSeriesBaseDescription()
            : base() {
        }

        /// <summary>
        /// Reassigning the array marks Series dirty, but changing an element inside it does not
        /// call MarkDirty.
        /// </summary>
        [ClientName("series")]
		public StackedFragmentSeriesDescription[] Series {
            get {
                return _series;
            }

            // Null is stored as given; nothing here checks or copies the array.
            set {
                _series = value;
                MarkDirty("Series");
            }
        }

        [ClientName("autoGenerateSeries")]
		public bool AutoGenerateSeries {
            get {
                return _autoGenerateSeries;
            }

            set {
                _autoGenerateSeries = value;
                MarkDirty("AutoGenerateSeries");
            }
        }

        [ClientName("reverseLegendOrder")]
		public bool ReverseLegendOrder {
            get {
                return _reverseLegendOrder;
            }

            set {
                _reverseLegendOrder = value;
                MarkDirty("ReverseLegendOrder");
            }
        }

        /// <summary>
        /// A handler reference for the series-created event, mapped in metadata to seriesCreated.
        /// </summary>
        [ClientName("seriesCreatedRef")]
		[NativeProperty]
		public string SeriesCreatedRef {
            get {
                return _seriesCreated;
            }

            set {
                _seriesCreated = value;
                MarkDirty("SeriesCreatedRef");
            }
        }
    }

    /// <summary>
    /// Metadata for the stacked base: the category-series entries plus the child collection,
    /// generation flags and event reference.
    /// </summary>
    public class StackedSeriesBaseDescriptionMetadata
    {
        //---------------------------------------

		/// <summary>
        /// Hook for metadata terms that do not correspond to properties on the control.
        /// </summary>
        /// <param name="metadata">The metadata dictionary.</param>
        private static void RegisterOtherMetadata(Dictionary<string, string> metadata)
        {
        }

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
                // Filled once and shared across contexts; FillMetadata first pulls in the
                // category-series entries, so this map includes them.
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }

            if(context.HasMetadata(_metadata)) {
                return;
            }
            // Marking before registering the event-args metadata keeps a dependency cycle from
            // recursing without end.
            context.MarkSeen(_metadata);

            // register all the metadata that this class depends on 
            StackedSeriesCreatedEventArgsDescriptionMetadata.Register(context);
        }        
        
        /// <summary>
        /// Fills the specified metadata dictionary with all the description metadata for the StackedSeriesBaseDescription type. 
        /// </summary>
        /// <param name="metadata">The metadata dictionary to fill.</param>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Fill base type metadata
            CategorySeriesDescriptionMetadata.FillMetadata(metadata);

            // Series
            metadata["Series"] = "Collection:StackedFragmentSeries:StackedSeriesCollection:StackedFragmentSeries";

            // AutoGenerateSeries
            metadata["AutoGenerateSeries"] = "Boolean";

            // ReverseLegendOrder
            metadata["ReverseLegendOrder"] = "Boolean";

            // SeriesCreatedRef
            metadata["SeriesCreatedRef"] = "EventRef::seriesCreated";

            // Called last, so any entry it adds overrides a property entry with the same key; it
            // is empty for now.
            RegisterOtherMetadata(metadata);
        }        
        
        /// <summary>
        /// Registers the StackedSeriesBaseDescription type.
        /// </summary>
        /// <param name="context">The description context.</param>
        public static void Register(TypeDescriptionContext context)
        {
            // register the metadata that this class depends on
            EnsureMetadata(context);

            // No constructor is registered because the class is abstract; only concrete subclasses
            // such as StackedLineSeries can be built from text.
            context.Register("StackedSeriesBase", _metadata);
        }
    }
}

/*
 * Describes the filter section of a column options UI. It holds button and list captions,
 * placeholder text, two density settings and two click event references, all change-tracked by
 * property name. The type derives from the options section base, and FillMetadata copies the base
 * entries before adding its own. In each new context, the metadata registers the apply and cancel
 * click event-args metadata before binding the constructor and the table. The module first
 * registers the checkbox list module and then this metadata.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridColumnFilterOptionsDescription : GridColumnOptionsSectionBaseDescription
    {
        private System.String _applyButtonCaption;
        private System.String _cancelButtonCaption;
        private System.String _clearColumnFiltersCaption;
        private System.String _filterListPlaceholderText;
        private System.String _filterListDensity;
        /// <summary>
        /// ActualFilterListDensity is settable and marks itself dirty like FilterListDensity.
        /// Nothing here derives it from FilterListDensity.
        /// </summary>
        private System.String _actualFilterListDensity;
        private System.String _textFilterCaption;
        private System.String _applyButtonClick;
        /// <summary>
        /// The two click fields drop the "Ref" suffix that their properties, dirty names and
        /// metadata keys carry.
        /// </summary>
        private System.String _cancelButtonClick;
        
        public GridColumnFilterOptionsDescription() { }

        /// <summary>
        /// Overrides the base Type so the instance reports the name that Register uses.
        /// </summary>
        public override string Type { get { return "GridColumnFilterOptions"; } }

        [ClientName("applyButtonCaption")]
        public System.String ApplyButtonCaption
        {
            get { return _applyButtonCaption; }
            set
            {
                _applyButtonCaption = value;
                MarkDirty("ApplyButtonCaption");
            }
        }

        [ClientName("cancelButtonCaption")]
        public System.String CancelButtonCaption
        {
            get { return _cancelButtonCaption; }
            set
            {
                _cancelButtonCaption = value;
                MarkDirty("CancelButtonCaption");
            }
        }

        [ClientName("clearColumnFiltersCaption")]
        public System.String ClearColumnFiltersCaption
        {
            get { return _clearColumnFiltersCaption; }
            set
            {
                _clearColumnFiltersCaption = value;
                MarkDirty("ClearColumnFiltersCaption");
            }
        }

        [ClientName("filterListPlaceholderText")]
        public System.String FilterListPlaceholderText
        {
            get { return _filterListPlaceholderText; }
            set
            {
                _filterListPlaceholderText = value;
                MarkDirty("FilterListPlaceholderText");
            }
        }

        [ClientName("filterListDensity")]
        public System.String FilterListDensity
        {
            get { return _filterListDensity; }
            set
            {
                _filterListDensity = value;
                MarkDirty("FilterListDensity");
            }
        }

        [ClientName("actualFilterListDensity")]
        public System.String ActualFilterListDensity
        {
            get { return _actualFilterListDensity; }
            set
            {
                _actualFilterListDensity = value;
                MarkDirty("ActualFilterListDensity");
            }
        }

        [ClientName("textFilterCaption")]
        public System.String TextFilterCaption
        {
            get { return _textFilterCaption; }
            set
            {
                _textFilterCaption = value;
                MarkDirty("TextFilterCaption");
            }
        }

        /// <summary>
        /// These two properties also carry NativeProperty, and their client names end in "Ref".
        /// </summary>
        [NativeProperty()]
        [ClientName("applyButtonClickRef")]
        public System.String ApplyButtonClickRef
        {
            get { return _applyButtonClick; }
            set
            {
                _applyButtonClick = value;
                // The dirty name is "ApplyButtonClickRef", which matches the metadata key and not
                // the field name _applyButtonClick.
                MarkDirty("ApplyButtonClickRef");
            }
        }

        [NativeProperty()]
        [ClientName("cancelButtonClickRef")]
        public System.String CancelButtonClickRef
        {
            get { return _cancelButtonClick; }
            set
            {
                _cancelButtonClick = value;
                // The same naming holds for the cancel button: the dirty name and metadata key are
                // "CancelButtonClickRef", and the field is _cancelButtonClick.
                MarkDirty("CancelButtonClickRef");
            }
        }

    }

    public  class GridColumnFilterOptionsDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                FillMetadata(_metadata);
            }
            if (context.HasMetadata(_metadata))
                return;
            context.MarkSeen(_metadata);
            // The apply and cancel event-args metadata are registered in that order, both after
            // MarkSeen and before Register binds this type.
            FilterApplyButtonClickEventArgsDescriptionMetadata.Register(context);
            FilterCancelButtonClickEventArgsDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            // The base entries go in first. Any key set below with the same name replaces the base
            // value, because the dictionary indexer overwrites instead of throwing.
            GridColumnOptionsSectionBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["ApplyButtonCaption"] = "String";
            metadata["CancelButtonCaption"] = "String";
            metadata["ClearColumnFiltersCaption"] = "String";
            metadata["FilterListPlaceholderText"] = "String";
            metadata["FilterListDensity"] = "ExportedType:string:ControlDisplayDensity";
            // An "@names" key holds a semicolon-separated list of names for the property it
            // extends, here four entries. Each density property gets its own copy.
            metadata["FilterListDensity@names"] = "Auto;Comfortable;Cosy;Compact";
            metadata["ActualFilterListDensity"] = "ExportedType:string:ControlDisplayDensity";
            metadata["ActualFilterListDensity@names"] = "Auto;Comfortable;Cosy;Compact";
            metadata["TextFilterCaption"] = "String";
            // The name after "::" is the client name without its "Ref" suffix. For example,
            // "applyButtonClickRef" gives applyButtonClick.
            metadata["ApplyButtonClickRef"] = "EventRef::applyButtonClick";
            metadata["CancelButtonClickRef"] = "EventRef::cancelButtonClick";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridColumnFilterOptions", () => { return new GridColumnFilterOptionsDescription(); });
            context.Register("GridColumnFilterOptions", _metadata);
        }
    }

    [DontObfuscate()]
    public  class GridColumnFilterOptionsDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            // The checkbox list module is registered before this type's metadata, so its
            // registrations are in the context first.
            CheckboxListDescriptionModule.Register(context);
            GridColumnFilterOptionsDescriptionMetadata.Register(context);
        }

    }
}

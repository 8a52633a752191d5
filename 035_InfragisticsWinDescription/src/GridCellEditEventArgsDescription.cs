/*
 * Describes the arguments of a cell-edit event: the column, old and new value references, an error
 * message and a cancel flag. Each is tracked through MarkDirty under its property name. The
 * metadata class keeps one static table filled on first use. For each context it registers the
 * Column metadata once, then binds the constructor and the table to "GridCellEditEventArgs". The
 * old and new values travel as strings whose metadata entries end in "DataRef", not as objects.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellEditEventArgsDescription : Description
    {
        private ColumnDescription _column;
        private System.String _oldValueRef;
        private System.String _newValueRef;
        private System.String _errorMessage;
        private System.Boolean _cancel;
        
        public GridCellEditEventArgsDescription() { }

        public virtual string Type { get { return "GridCellEditEventArgs"; } }

        [ClientName("column")]
        public ColumnDescription Column
        {
            get { return _column; }
            set
            {
                _column = value;
                MarkDirty("Column");
            }
        }

        [ClientName("oldValueRef")]
        public System.String OldValueRef
        {
            get { return _oldValueRef; }
            set
            {
                _oldValueRef = value;
                MarkDirty("OldValueRef");
            }
        }

        [ClientName("newValueRef")]
        public System.String NewValueRef
        {
            get { return _newValueRef; }
            set
            {
                _newValueRef = value;
                MarkDirty("NewValueRef");
            }
        }

        [ClientName("errorMessage")]
        public System.String ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                MarkDirty("ErrorMessage");
            }
        }

        [ClientName("cancel")]
        public System.Boolean Cancel
        {
            get { return _cancel; }
            // The setter marks the property dirty even when the value is unchanged. For example,
            // setting Cancel to false on a new instance, where it already reads false, still
            // records "Cancel".
            set
            {
                _cancel = value;
                MarkDirty("Cancel");
            }
        }

    }

    public  class GridCellEditEventArgsDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        /// <summary>
        /// The table is built once; the Column dependency is registered in every context that has
        /// not seen this table yet.
        /// </summary>
        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                // The table is filled only on the first call in the process, by whichever context
                // triggers it. Every later context reuses that same dictionary instance.
                FillMetadata(context, _metadata);
            }
            if (context.HasMetadata(_metadata))
                return;
            // The table is marked before Column is registered, so re-entering through the
            // dependency stops at the HasMetadata check.
            context.MarkSeen(_metadata);
            ColumnDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(TypeDescriptionContext context,  System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["Column"] = "ExportedType:Column";
            metadata["OldValueRef"] = "(w:OldValue,wf:OldValue)DataRef";
            metadata["NewValueRef"] = "(w:NewValue,wf:NewValue)DataRef";
            metadata["ErrorMessage"] = "String";
            metadata["Cancel"] = "Boolean";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridCellEditEventArgs", () => { return new GridCellEditEventArgsDescription(); });
            // This runs on every Register call, including repeat calls for a context that has
            // already seen the table. Only the dependency step inside EnsureMetadata is skipped.
            context.Register("GridCellEditEventArgs", _metadata);
        }
    }
}

/*
 * Describes the arguments of a cell-value-changed event: a transaction id, the column, old and new
 * value references, an error message and a pending state. Each property is change-tracked under
 * its own name. The metadata table is built once per process. Each context registers the Column
 * dependency on first sight, and every call binds the constructor and the table to
 * "GridCellValueChangedEventArgs". Compared with the edit-event arguments, this type adds
 * TransactionID and PendingState and has no Cancel flag.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellValueChangedEventArgsDescription : Description
    {
        /// <summary>
        /// TransactionID is an int and reads 0 until it is set. Its metadata type is "Number:int".
        /// </summary>
        private System.Int32 _transactionID;
        private ColumnDescription _column;
        private System.String _oldValueRef;
        private System.String _newValueRef;
        private System.String _errorMessage;
        /// <summary>
        /// PendingState is held as a plain string in C#, while its metadata entry names the
        /// exported type TransactionPendingState with a string form.
        /// </summary>
        private System.String _pendingState;
        
        public GridCellValueChangedEventArgsDescription() { }

        public virtual string Type { get { return "GridCellValueChangedEventArgs"; } }

        [ClientName("transactionID")]
        public System.Int32 TransactionID
        {
            get { return _transactionID; }
            set
            {
                _transactionID = value;
                MarkDirty("TransactionID");
            }
        }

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

        [ClientName("pendingState")]
        public System.String PendingState
        {
            get { return _pendingState; }
            set
            {
                _pendingState = value;
                // The dirty name matches the "PendingState" key in the table.
                MarkDirty("PendingState");
            }
        }

    }

    public  class GridCellValueChangedEventArgsDescriptionMetadata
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
                // The context passed here belongs to whichever call fills the table first. Later
                // contexts get the already-filled dictionary without refilling it.
                FillMetadata(context, _metadata);
            }
            if (context.HasMetadata(_metadata))
                return;
            context.MarkSeen(_metadata);
            // Only Column is registered as a dependency. The pending-state entry is a string-typed
            // reference, not a registered description here.
            ColumnDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(TypeDescriptionContext context,  System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["TransactionID"] = "Number:int";
            metadata["Column"] = "ExportedType:Column";
            metadata["OldValueRef"] = "(w:OldValue,wf:OldValue)DataRef";
            metadata["NewValueRef"] = "(w:NewValue,wf:NewValue)DataRef";
            metadata["ErrorMessage"] = "String";
            // Unlike the density entries in the filter options table, this string-typed exported
            // entry carries no "@names" list.
            metadata["PendingState"] = "ExportedType:string:TransactionPendingState";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridCellValueChangedEventArgs", () => { return new GridCellValueChangedEventArgsDescription(); });
            // This binds the table on every call, so a repeat Register in the same context
            // registers the same dictionary under the same name again.
            context.Register("GridCellValueChangedEventArgs", _metadata);
        }
    }
}

/*
 * Describes the arguments of a cell-value-changing event. It carries an edit id, cell info, the
 * column, an item reference, and the old and new values as raw objects. Each property is tracked
 * under its property name. The metadata class fills one static table lazily. For each new context
 * it registers two dependencies, the CellInfo metadata and then the Column metadata, before
 * binding the constructor and the table to "GridCellValueChangingEventArgs".
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellValueChangingEventArgsDescription : Description
    {
        /// <summary>
        /// EditID is an int that reads 0 until it is assigned.
        /// </summary>
        private System.Int32 _editID;
        private CellInfoDescription _cellInfo;
        private ColumnDescription _column;
        private System.String _itemRef;
        /// <summary>
        /// The old and new values are stored as objects, not as string references like those in the
        /// value-changed arguments. Their metadata type is "Unknown".
        /// </summary>
        private System.Object _oldValue;
        private System.Object _newValue;
        
        public GridCellValueChangingEventArgsDescription() { }

        public virtual string Type { get { return "GridCellValueChangingEventArgs"; } }

        [ClientName("editID")]
        public System.Int32 EditID
        {
            get { return _editID; }
            set
            {
                _editID = value;
                MarkDirty("EditID");
            }
        }

        /// <summary>
        /// The property is named CellInfo and typed CellInfoDescription, but its metadata names the
        /// exported type CellModel. The metadata key follows the C# property name.
        /// </summary>
        [ClientName("cellInfo")]
        public CellInfoDescription CellInfo
        {
            get { return _cellInfo; }
            set
            {
                _cellInfo = value;
                MarkDirty("CellInfo");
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

        [ClientName("itemRef")]
        public System.String ItemRef
        {
            get { return _itemRef; }
            set
            {
                _itemRef = value;
                MarkDirty("ItemRef");
            }
        }

        [ClientName("oldValue")]
        public System.Object OldValue
        {
            get { return _oldValue; }
            set
            {
                _oldValue = value;
                MarkDirty("OldValue");
            }
        }

        [ClientName("newValue")]
        public System.Object NewValue
        {
            get { return _newValue; }
            set
            {
                _newValue = value;
                MarkDirty("NewValue");
            }
        }

    }

    public  class GridCellValueChangingEventArgsDescriptionMetadata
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
            // The table is marked first, so if either dependency leads back here, the HasMetadata
            // check ends the recursion.
            context.MarkSeen(_metadata);
            // CellInfo is registered before Column, so its registrations land in the context
            // first.
            CellInfoDescriptionMetadata.Register(context);
            ColumnDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["EditID"] = "Number:int";
            metadata["CellInfo"] = "ExportedType:CellModel";
            metadata["Column"] = "ExportedType:Column";
            metadata["ItemRef"] = "(w:Item,wf:Item)DataRef";
            // Both value entries are "Unknown", matching the object-typed properties above.
            metadata["OldValue"] = "Unknown";
            metadata["NewValue"] = "Unknown";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridCellValueChangingEventArgs", () => { return new GridCellValueChangingEventArgsDescription(); });
            context.Register("GridCellValueChangingEventArgs", _metadata);
        }
    }
}

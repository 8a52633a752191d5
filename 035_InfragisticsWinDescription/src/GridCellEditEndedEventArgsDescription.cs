/*
 * Describes the arguments of a cell-edit-ended event as a change-tracked object and registers its
 * metadata. Each setter stores the value and then calls MarkDirty with the property's own name,
 * which is also that property's key in the metadata table. Register fills the static table once
 * per process. In a context that has not seen the table, it registers the Column metadata. On
 * every call it binds the constructor and the table to "GridCellEditEndedEventArgs".
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellEditEndedEventArgsDescription : Description
    {
        private ColumnDescription _column;
        private System.Int32 _row;
        private System.String _itemRef;
        
        public GridCellEditEndedEventArgsDescription() { }

        /// <summary>
        /// Returns the same name that Register uses for the constructor and the table.
        /// </summary>
        public virtual string Type { get { return "GridCellEditEndedEventArgs"; } }

        [ClientName("column")]
        public ColumnDescription Column
        {
            get { return _column; }
            set
            {
                _column = value;
                // The dirty name "Column" is the key that FillMetadata types as
                // "ExportedType:Column".
                MarkDirty("Column");
            }
        }

        [ClientName("row")]
        public System.Int32 Row
        {
            get { return _row; }
            set
            {
                _row = value;
                MarkDirty("Row");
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

    }

    public  class GridCellEditEndedEventArgsDescriptionMetadata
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
            // Column is the only dependency because it is the only property typed as another
            // exported description. The int and string properties need no registration.
            ColumnDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["Column"] = "ExportedType:Column";
            metadata["Row"] = "Number:int";
            // ItemRef is a string here, and its metadata entry ends in "DataRef" rather than
            // naming a plain string type.
            metadata["ItemRef"] = "(w:Item,wf:Item)DataRef";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridCellEditEndedEventArgs", () => { return new GridCellEditEndedEventArgsDescription(); });
            context.Register("GridCellEditEndedEventArgs", _metadata);
        }
    }
}

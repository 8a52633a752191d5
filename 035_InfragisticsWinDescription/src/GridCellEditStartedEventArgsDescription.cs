/*
 * Describes the arguments of a cell-edit-started event with the same three properties as the
 * edit-ended arguments: column, row and item reference. Setters record the property name through
 * MarkDirty, and that name matches the metadata key. The metadata class lazily builds one shared
 * table. Per context it registers the Column dependency before binding the constructor and the
 * table to "GridCellEditStartedEventArgs".
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellEditStartedEventArgsDescription : Description
    {
        private ColumnDescription _column;
        private System.Int32 _row;
        private System.String _itemRef;
        
        public GridCellEditStartedEventArgsDescription() { }

        public virtual string Type { get { return "GridCellEditStartedEventArgs"; } }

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

        [ClientName("row")]
        public System.Int32 Row
        {
            get { return _row; }
            // Row is an int, so it reads 0 until it is assigned. Its metadata type is
            // "Number:int".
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

    public  class GridCellEditStartedEventArgsDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                FillMetadata(_metadata);
            }
            // A context that already holds this table skips MarkSeen and the Column registration.
            // Register still rebinds the constructor and the table afterwards.
            if (context.HasMetadata(_metadata))
                return;
            context.MarkSeen(_metadata);
            ColumnDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["Column"] = "ExportedType:Column";
            metadata["Row"] = "Number:int";
            metadata["ItemRef"] = "(w:Item,wf:Item)DataRef";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            // The lambda builds a new instance each time it is invoked; no instance is shared
            // between calls.
            context.RegisterDescriptionConstructor("GridCellEditStartedEventArgs", () => { return new GridCellEditStartedEventArgsDescription(); });
            context.Register("GridCellEditStartedEventArgs", _metadata);
        }
    }
}

/*
 * Describes a grid cell position as a row index and a column key, both change-tracked by property
 * name. Its metadata has no dependencies, so registering it in a context only marks the table as
 * seen and binds the constructor and the table to "GridCellPosition". The module class is an entry
 * point that forwards to the metadata Register. The active-cell metadata calls the metadata class
 * directly instead.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridCellPositionDescription : Description
    {
        /// <summary>
        /// The row index defaults to 0 and is not range-checked, so a negative value is stored as
        /// given.
        /// </summary>
        private System.Int32 _rowIndex;
        private System.String _columnUniqueKey;
        
        public GridCellPositionDescription() { }

        public virtual string Type { get { return "GridCellPosition"; } }

        [ClientName("rowIndex")]
        public System.Int32 RowIndex
        {
            get { return _rowIndex; }
            set
            {
                _rowIndex = value;
                MarkDirty("RowIndex");
            }
        }

        [ClientName("columnUniqueKey")]
        public System.String ColumnUniqueKey
        {
            get { return _columnUniqueKey; }
            set
            {
                _columnUniqueKey = value;
                MarkDirty("ColumnUniqueKey");
            }
        }

        /// <summary>
        /// These two private statics are not read by the code shown. The alias string equals the
        /// name returned by Type and used in Register.
        /// </summary>
        [DontObfuscate()]
        private static bool __marshalByValue = true;
        [DontObfuscate()]
        private static string __marshalByValueAlias = "GridCellPosition";
    }

    public  class GridCellPositionDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                FillMetadata(_metadata);
            }
            // With no dependencies, MarkSeen is the only per-context step. This check keeps the
            // table from being marked a second time.
            if (context.HasMetadata(_metadata))
                return;
            context.MarkSeen(_metadata);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["RowIndex"] = "Number:int";
            metadata["ColumnUniqueKey"] = "String";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridCellPosition", () => { return new GridCellPositionDescription(); });
            context.Register("GridCellPosition", _metadata);
        }
    }

    [DontObfuscate()]
    public  class GridCellPositionDescriptionModule
    {
        /// <summary>
        /// Calling this is equivalent to calling GridCellPositionDescriptionMetadata.Register
        /// directly.
        /// </summary>
        public static void Register(TypeDescriptionContext context)
        {
            GridCellPositionDescriptionMetadata.Register(context);
        }

    }
}

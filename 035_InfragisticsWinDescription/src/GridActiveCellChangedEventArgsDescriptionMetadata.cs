/*
 * Builds the property-type table for the "GridActiveCellChangedEventArgs" description and
 * registers it. Both cell properties are typed as GridCellPosition. The table is a static filled
 * on first use. Register records the table as seen in the context and registers the
 * GridCellPosition metadata. It then binds the constructor and the table to the type name.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    public  class GridActiveCellChangedEventArgsDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                FillMetadata(_metadata);
            }
            // This returns early once the context has seen the table, so the GridCellPosition
            // dependency is registered at most once per context.
            if (context.HasMetadata(_metadata))
                return;
            // The table is marked before the dependency is registered. A dependency chain that
            // comes back to this type then stops at the check above instead of recursing.
            context.MarkSeen(_metadata);
            GridCellPositionDescriptionMetadata.Register(context);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            metadata["NewActiveCell"] = "ExportedType:GridCellPosition";
            metadata["OldActiveCell"] = "ExportedType:GridCellPosition";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridActiveCellChangedEventArgs", () => { return new GridActiveCellChangedEventArgsDescription(); });
            context.Register("GridActiveCellChangedEventArgs", _metadata);
        }
    }
}

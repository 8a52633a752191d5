/*
 * Describes the group section of column options. It adds no properties beyond the simple section
 * base, so its metadata table holds exactly the base entries. Register marks the table per context
 * and binds the constructor and the table to "GridColumnGroupOptions". The module class forwards
 * to that Register.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridColumnGroupOptionsDescription : GridColumnOptionsSimpleSectionBaseDescription
    {
        
        public GridColumnGroupOptionsDescription() { }

        /// <summary>
        /// The overridden Type is the only member that sets this class apart from its base.
        /// </summary>
        public override string Type { get { return "GridColumnGroupOptions"; } }
    }

    public  class GridColumnGroupOptionsDescriptionMetadata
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
            // There are no dependencies, so marking the table is the only per-context step.
            context.MarkSeen(_metadata);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            // The table takes all of its entries from the base, so any change to the base entries
            // changes this table as well.
            GridColumnOptionsSimpleSectionBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridColumnGroupOptions", () => { return new GridColumnGroupOptionsDescription(); });
            context.Register("GridColumnGroupOptions", _metadata);
        }
    }

    [DontObfuscate()]
    public  class GridColumnGroupOptionsDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            GridColumnGroupOptionsDescriptionMetadata.Register(context);
        }

    }
}

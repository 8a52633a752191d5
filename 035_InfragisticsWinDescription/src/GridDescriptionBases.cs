namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Describes a grid column, as the grid's cell edit and value events hand it on.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class ColumnDescription : Description
    {
        public virtual string Type { get { return "Column"; } }
    }

    /// <summary>
    /// Describes the cell model a value-changing event refers to.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class CellInfoDescription : Description
    {
        public virtual string Type { get { return "CellModel"; } }
    }

    /// <summary>
    /// Base of the sections of a grid column's options menu.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class GridColumnOptionsSectionBaseDescription : Description
    {
        public virtual string Type { get { return "GridColumnOptionsSectionBase"; } }
    }

    /// <summary>
    /// Base of the column options sections that are a single command.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class GridColumnOptionsSimpleSectionBaseDescription : GridColumnOptionsSectionBaseDescription
    {
        public override string Type { get { return "GridColumnOptionsSimpleSectionBase"; } }
    }

    /// <summary>
    /// Registers one described type with no properties of its own beyond its base's and, for
    /// types that can be built by name, its constructor.
    /// </summary>
    internal static class DescriptionMetadataHelper
    {
        internal static void Register(TypeDescriptionContext context, string type, Dictionary<string, string> metadata, Func<Description> constructor)
        {
            if (!context.HasMetadata(metadata))
            {
                context.MarkSeen(metadata);
            }
            if (constructor != null)
            {
                context.RegisterDescriptionConstructor(type, constructor);
            }
            context.Register(type, metadata);
        }
    }

    public class ColumnDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "Column", _metadata, () => new ColumnDescription());
        }
    }

    public class CellInfoDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "CellModel", _metadata, () => new CellInfoDescription());
        }
    }

    public class GridColumnOptionsSectionBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            DescriptionMetadataHelper.Register(context, "GridColumnOptionsSectionBase", _metadata, null);
        }
    }

    public class GridColumnOptionsSimpleSectionBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            GridColumnOptionsSectionBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            DescriptionMetadataHelper.Register(context, "GridColumnOptionsSimpleSectionBase", _metadata, null);
        }
    }

    /// <summary>
    /// The event argument types that the grid's filter section and the series descriptions
    /// refer to by name; they carry no described properties here.
    /// </summary>
    public class FilterApplyButtonClickEventArgsDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "FilterApplyButtonClickEventArgs", _metadata, null);
        }
    }

    public class FilterCancelButtonClickEventArgsDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "FilterCancelButtonClickEventArgs", _metadata, null);
        }
    }

    public class PropertyUpdatedEventArgsDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "PropertyUpdatedEventArgs", _metadata, null);
        }
    }

    public class StackedSeriesCreatedEventArgsDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "StackedSeriesCreatedEventArgs", _metadata, null);
        }
    }

    /// <summary>
    /// The checkbox list the filter section shows.
    /// </summary>
    [DontObfuscate]
    public class CheckboxListDescriptionModule
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "CheckboxList", _metadata, null);
        }
    }

    /// <summary>
    /// The bullet graph's own described types.
    /// </summary>
    [DontObfuscate]
    public class BulletGraphCoreDescriptionModule
    {
        private static Dictionary<string, string> _metadata = new Dictionary<string, string>();

        public static void Register(TypeDescriptionContext context)
        {
            DescriptionMetadataHelper.Register(context, "BulletGraph", _metadata, null);
        }
    }

    /// <summary>
    /// The interaction types charts share.
    /// </summary>
    [DontObfuscate]
    public class DVInteractivityDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            PropertyUpdatedEventArgsDescriptionMetadata.Register(context);
        }
    }
}

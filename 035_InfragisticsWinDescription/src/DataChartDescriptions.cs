// The data-chart description classes the spreadsheet chart adapter builds: plain descriptions
// (properties that record their setting through MarkDirty) with their metadata and modules.
namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    [DontHide]
    [DontObfuscate]
    public abstract class SeriesViewerDescription : Description
    {
        public virtual string Type { get { return "SeriesViewer"; } }

    }

    public class SeriesViewerDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("SeriesViewer", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class DataChartDescription : SeriesViewerDescription
    {
        public override string Type { get { return "DataChart"; } }

    }

    public class DataChartDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            SeriesViewerDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("DataChart", () => new DataChartDescription());
            context.Register("DataChart", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class LegendBaseDescription : Description
    {
        public virtual string Type { get { return "LegendBase"; } }

    }

    public class LegendBaseDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("LegendBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class LegendDescription : LegendBaseDescription
    {
        public override string Type { get { return "Legend"; } }

    }

    public class LegendDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            LegendBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("Legend", () => new LegendDescription());
            context.Register("Legend", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class ItemLegendDescription : LegendBaseDescription
    {
        public override string Type { get { return "ItemLegend"; } }

    }

    public class ItemLegendDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            LegendBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("ItemLegend", () => new ItemLegendDescription());
            context.Register("ItemLegend", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class PieChartDescription : Description
    {
        public virtual string Type { get { return "PieChart"; } }

    }

    public class PieChartDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("PieChart", () => new PieChartDescription());
            context.Register("PieChart", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class DoughnutChartDescription : Description
    {
        public virtual string Type { get { return "DoughnutChart"; } }

    }

    public class DoughnutChartDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
                RingSeriesDescriptionMetadata.Register(context);
            }
            context.RegisterDescriptionConstructor("DoughnutChart", () => new DoughnutChartDescription());
            context.Register("DoughnutChart", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class RingSeriesBaseDescription : Description
    {
        public virtual string Type { get { return "RingSeriesBase"; } }

    }

    public class RingSeriesBaseDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("RingSeriesBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class RingSeriesDescription : RingSeriesBaseDescription
    {
        public override string Type { get { return "RingSeries"; } }

    }

    public class RingSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            RingSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("RingSeries", () => new RingSeriesDescription());
            context.Register("RingSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class HierarchicalRingSeriesDescription : RingSeriesBaseDescription
    {
        public override string Type { get { return "HierarchicalRingSeries"; } }

    }

    public class HierarchicalRingSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            RingSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("HierarchicalRingSeries", () => new HierarchicalRingSeriesDescription());
            context.Register("HierarchicalRingSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class AxisDescription : Description
    {
        public virtual string Type { get { return "Axis"; } }

    }

    public class AxisDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("Axis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class CategoryAxisBaseDescription : AxisDescription
    {
        public override string Type { get { return "CategoryAxisBase"; } }

    }

    public class CategoryAxisBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AxisDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("CategoryAxisBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class CategoryXAxisDescription : CategoryAxisBaseDescription
    {
        public override string Type { get { return "CategoryXAxis"; } }

    }

    public class CategoryXAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            CategoryAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("CategoryXAxis", () => new CategoryXAxisDescription());
            context.Register("CategoryXAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class CategoryYAxisDescription : CategoryAxisBaseDescription
    {
        public override string Type { get { return "CategoryYAxis"; } }

    }

    public class CategoryYAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            CategoryAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("CategoryYAxis", () => new CategoryYAxisDescription());
            context.Register("CategoryYAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class CategoryAngleAxisDescription : CategoryAxisBaseDescription
    {
        public override string Type { get { return "CategoryAngleAxis"; } }

    }

    public class CategoryAngleAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            CategoryAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("CategoryAngleAxis", () => new CategoryAngleAxisDescription());
            context.Register("CategoryAngleAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class NumericAxisBaseDescription : AxisDescription
    {
        public override string Type { get { return "NumericAxisBase"; } }

    }

    public class NumericAxisBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AxisDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("NumericAxisBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class StraightNumericAxisBaseDescription : NumericAxisBaseDescription
    {
        public override string Type { get { return "StraightNumericAxisBase"; } }

    }

    public class StraightNumericAxisBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            NumericAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("StraightNumericAxisBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class NumericXAxisDescription : StraightNumericAxisBaseDescription
    {
        public override string Type { get { return "NumericXAxis"; } }

    }

    public class NumericXAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StraightNumericAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("NumericXAxis", () => new NumericXAxisDescription());
            context.Register("NumericXAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class NumericYAxisDescription : StraightNumericAxisBaseDescription
    {
        public override string Type { get { return "NumericYAxis"; } }

    }

    public class NumericYAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StraightNumericAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("NumericYAxis", () => new NumericYAxisDescription());
            context.Register("NumericYAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class NumericRadiusAxisDescription : NumericAxisBaseDescription
    {
        public override string Type { get { return "NumericRadiusAxis"; } }

    }

    public class NumericRadiusAxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            NumericAxisBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("NumericRadiusAxis", () => new NumericRadiusAxisDescription());
            context.Register("NumericRadiusAxis", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class SeriesDescription : Description
    {
        public virtual string Type { get { return "Series"; } }

    }

    public class SeriesDescriptionMetadata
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
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("Series", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class MarkerSeriesDescription : SeriesDescription
    {
        public override string Type { get { return "MarkerSeries"; } }

    }

    public class MarkerSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            SeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("MarkerSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class CategorySeriesDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "CategorySeries"; } }

    }

    public class CategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("CategorySeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class AnchoredCategorySeriesDescription : CategorySeriesDescription
    {
        public override string Type { get { return "AnchoredCategorySeries"; } }

    }

    public class AnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            CategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("AnchoredCategorySeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class HorizontalAnchoredCategorySeriesDescription : AnchoredCategorySeriesDescription
    {
        public override string Type { get { return "HorizontalAnchoredCategorySeries"; } }

    }

    public class HorizontalAnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("HorizontalAnchoredCategorySeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class VerticalAnchoredCategorySeriesDescription : AnchoredCategorySeriesDescription
    {
        public override string Type { get { return "VerticalAnchoredCategorySeries"; } }

    }

    public class VerticalAnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("VerticalAnchoredCategorySeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class LineSeriesDescription : HorizontalAnchoredCategorySeriesDescription
    {
        public override string Type { get { return "LineSeries"; } }

    }

    public class LineSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            HorizontalAnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("LineSeries", () => new LineSeriesDescription());
            context.Register("LineSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class AreaSeriesDescription : HorizontalAnchoredCategorySeriesDescription
    {
        public override string Type { get { return "AreaSeries"; } }

    }

    public class AreaSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            HorizontalAnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("AreaSeries", () => new AreaSeriesDescription());
            context.Register("AreaSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class ColumnSeriesDescription : HorizontalAnchoredCategorySeriesDescription
    {
        public override string Type { get { return "ColumnSeries"; } }

    }

    public class ColumnSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            HorizontalAnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("ColumnSeries", () => new ColumnSeriesDescription());
            context.Register("ColumnSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class BarSeriesDescription : VerticalAnchoredCategorySeriesDescription
    {
        public override string Type { get { return "BarSeries"; } }

    }

    public class BarSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            VerticalAnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("BarSeries", () => new BarSeriesDescription());
            context.Register("BarSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class HorizontalStackedSeriesBaseDescription : StackedSeriesBaseDescription
    {
        public override string Type { get { return "HorizontalStackedSeriesBase"; } }

    }

    public class HorizontalStackedSeriesBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("HorizontalStackedSeriesBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class VerticalStackedSeriesBaseDescription : StackedSeriesBaseDescription
    {
        public override string Type { get { return "VerticalStackedSeriesBase"; } }

    }

    public class VerticalStackedSeriesBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("VerticalStackedSeriesBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class StackedColumnSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        public override string Type { get { return "StackedColumnSeries"; } }

    }

    public class StackedColumnSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            HorizontalStackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("StackedColumnSeries", () => new StackedColumnSeriesDescription());
            context.Register("StackedColumnSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class StackedAreaSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        public override string Type { get { return "StackedAreaSeries"; } }

    }

    public class StackedAreaSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            HorizontalStackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("StackedAreaSeries", () => new StackedAreaSeriesDescription());
            context.Register("StackedAreaSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class StackedBarSeriesDescription : VerticalStackedSeriesBaseDescription
    {
        public override string Type { get { return "StackedBarSeries"; } }

    }

    public class StackedBarSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            VerticalStackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("StackedBarSeries", () => new StackedBarSeriesDescription());
            context.Register("StackedBarSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class ScatterBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "ScatterBase"; } }

    }

    public class ScatterBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("ScatterBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class ScatterSeriesDescription : ScatterBaseDescription
    {
        public override string Type { get { return "ScatterSeries"; } }

    }

    public class ScatterSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            ScatterBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("ScatterSeries", () => new ScatterSeriesDescription());
            context.Register("ScatterSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class ScatterLineSeriesDescription : ScatterBaseDescription
    {
        public override string Type { get { return "ScatterLineSeries"; } }

    }

    public class ScatterLineSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            ScatterBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("ScatterLineSeries", () => new ScatterLineSeriesDescription());
            context.Register("ScatterLineSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class ScatterSplineSeriesDescription : ScatterBaseDescription
    {
        public override string Type { get { return "ScatterSplineSeries"; } }

    }

    public class ScatterSplineSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            ScatterBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("ScatterSplineSeries", () => new ScatterSplineSeriesDescription());
            context.Register("ScatterSplineSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class BubbleSeriesDescription : ScatterBaseDescription
    {
        public override string Type { get { return "BubbleSeries"; } }

    }

    public class BubbleSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            ScatterBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("BubbleSeries", () => new BubbleSeriesDescription());
            context.Register("BubbleSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class PolarBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "PolarBase"; } }

    }

    public class PolarBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("PolarBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class RadialBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "RadialBase"; } }

    }

    public class RadialBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("RadialBase", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class AnchoredRadialSeriesDescription : RadialBaseDescription
    {
        public override string Type { get { return "AnchoredRadialSeries"; } }

    }

    public class AnchoredRadialSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            RadialBaseDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("AnchoredRadialSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class RadialLineSeriesDescription : AnchoredRadialSeriesDescription
    {
        public override string Type { get { return "RadialLineSeries"; } }

    }

    public class RadialLineSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredRadialSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("RadialLineSeries", () => new RadialLineSeriesDescription());
            context.Register("RadialLineSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class RadialAreaSeriesDescription : AnchoredRadialSeriesDescription
    {
        public override string Type { get { return "RadialAreaSeries"; } }

    }

    public class RadialAreaSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredRadialSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("RadialAreaSeries", () => new RadialAreaSeriesDescription());
            context.Register("RadialAreaSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public abstract class FinancialSeriesDescription : SeriesDescription
    {
        public override string Type { get { return "FinancialSeries"; } }

    }

    public class FinancialSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            SeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.Register("FinancialSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class FinancialPriceSeriesDescription : FinancialSeriesDescription
    {
        public override string Type { get { return "FinancialPriceSeries"; } }

    }

    public class FinancialPriceSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            FinancialSeriesDescriptionMetadata.FillMetadata(metadata);
        }

        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            if (!context.HasMetadata(_metadata))
            {
                context.MarkSeen(_metadata);
            }
            context.RegisterDescriptionConstructor("FinancialPriceSeries", () => new FinancialPriceSeriesDescription());
            context.Register("FinancialPriceSeries", _metadata);
        }
    }

    /// <summary>
    /// Registers the data chart core described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartCoreDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartDescriptionMetadata.Register(context);
            NumericXAxisDescriptionMetadata.Register(context);
            NumericYAxisDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the category axis described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartCategoryCoreDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCoreDescriptionModule.Register(context);
            CategoryXAxisDescriptionMetadata.Register(context);
            CategoryYAxisDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the category series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartCategoryDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCategoryCoreDescriptionModule.Register(context);
            LineSeriesDescriptionMetadata.Register(context);
            AreaSeriesDescriptionMetadata.Register(context);
            ColumnSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the vertical category series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartVerticalCategoryDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCategoryCoreDescriptionModule.Register(context);
            BarSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the radial axis described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartRadialCoreDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCoreDescriptionModule.Register(context);
            CategoryAngleAxisDescriptionMetadata.Register(context);
            NumericRadiusAxisDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the radial series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartRadialDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartRadialCoreDescriptionModule.Register(context);
            RadialLineSeriesDescriptionMetadata.Register(context);
            RadialAreaSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the scatter series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartScatterDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCoreDescriptionModule.Register(context);
            ScatterSeriesDescriptionMetadata.Register(context);
            ScatterLineSeriesDescriptionMetadata.Register(context);
            ScatterSplineSeriesDescriptionMetadata.Register(context);
            BubbleSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the stacked series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartStackedDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCategoryCoreDescriptionModule.Register(context);
            StackedFragmentSeriesDescriptionMetadata.Register(context);
            StackedLineSeriesDescriptionMetadata.Register(context);
            StackedColumnSeriesDescriptionMetadata.Register(context);
            StackedAreaSeriesDescriptionMetadata.Register(context);
            StackedBarSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the financial series described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartFinancialDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DataChartCategoryCoreDescriptionModule.Register(context);
            FinancialPriceSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the pie chart described types.
    /// </summary>
    [DontObfuscate]
    public class PieChartDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            PieChartDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the doughnut chart described types.
    /// </summary>
    [DontObfuscate]
    public class DoughnutChartDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            DoughnutChartDescriptionMetadata.Register(context);
            RingSeriesDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the legend described types.
    /// </summary>
    [DontObfuscate]
    public class LegendDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            LegendDescriptionMetadata.Register(context);
        }
    }

    /// <summary>
    /// Registers the item legend described types.
    /// </summary>
    [DontObfuscate]
    public class ItemLegendDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            ItemLegendDescriptionMetadata.Register(context);
        }
    }

}

// The data-chart description classes the spreadsheet chart adapter builds: plain descriptions
// (properties that record their setting through MarkDirty) with their metadata and modules.
namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Root of the chart descriptions that register under "SeriesViewer". It holds only the
    /// properties shared with DataChartDescription; PieChartDescription and
    /// DoughnutChartDescription do not derive from it.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class SeriesViewerDescription : Description
    {
        /// <summary>
        /// This string is kept equal to the name this class is registered under in
        /// SeriesViewerDescriptionMetadata.Register. Every subclass overrides it with its own
        /// registered name, so a rename has to touch both places.
        /// </summary>
        public virtual string Type { get { return "SeriesViewer"; } }

        private string _background;
        [ClientName("background")]
        public string Background { get { return _background; } set { _background = value; MarkDirty("Background"); } }

        private string _legendRef;
        [ClientName("legendRef")]
        public string LegendRef { get { return _legendRef; } set { _legendRef = value; MarkDirty("LegendRef"); } }

    }

    public class SeriesViewerDescriptionMetadata
    {
        /// <summary>
        /// There is one instance per metadata class for the whole process; it stays null until the
        /// first Register call.
        /// </summary>
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Internal so that derived metadata classes can fold these entries into their own
        /// dictionaries. It only writes the keys it owns into the dictionary it is given and never
        /// reads or clears it.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["Background"] = "Brush";
            metadata["LegendRef"] = "(w:Legend,wf:Legend)DataRef";
        }

        public static void Register(TypeDescriptionContext context)
        {
            // The dictionary is static to this metadata class, not to a context. FillMetadata runs
            // only on the first call in the process, and every later call, for any context, passes
            // that same instance on.
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }
            // Only MarkSeen is guarded by this check. The context.Register call below runs on
            // every call, so registering the same type twice for one context repeats
            // context.Register with the same name and the same dictionary instance.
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
        /// <summary>
        /// Kept equal to the name passed to RegisterDescriptionConstructor and context.Register in
        /// DataChartDescriptionMetadata.Register.
        /// </summary>
        public override string Type { get { return "DataChart"; } }

        private string _plotAreaBackground;
        [ClientName("plotAreaBackground")]
        public string PlotAreaBackground { get { return _plotAreaBackground; } set { _plotAreaBackground = value; MarkDirty("PlotAreaBackground"); } }

        private AxisDescription[] _axes;
        /// <summary>
        /// The setter stores the array reference it is given. Replacing an element of that array
        /// afterwards calls no setter and so no MarkDirty; assign a new array to record a change.
        /// </summary>
        [ClientName("axes")]
        public AxisDescription[] Axes { get { return _axes; } set { _axes = value; MarkDirty("Axes"); } }

        private SeriesDescription[] _series;
        /// <summary>
        /// One array holds mixed concrete series, such as line, column, scatter or financial. Each
        /// element carries its own Type string, because the declared element type is the abstract
        /// SeriesDescription.
        /// </summary>
        [ClientName("series")]
        public SeriesDescription[] Series { get { return _series; } set { _series = value; MarkDirty("Series"); } }

    }

    public class DataChartDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Inherited entries are written first and this class's keys after them. Dictionary's
            // indexer overwrites an existing key instead of throwing, so a subclass can redefine
            // an inherited key by assigning it after the base call. Moving the base call below
            // these lines would let the base value win.
            SeriesViewerDescriptionMetadata.FillMetadata(metadata);
            metadata["PlotAreaBackground"] = "Brush";
            // The Axis and Series parts name the types registered by AxisDescriptionMetadata and
            // SeriesDescriptionMetadata. The C# property is only an AxisDescription array; the
            // element and collection types travel solely in this colon-separated string.
            metadata["Axes"] = "Collection:Axis:AxisCollection:Axis";
            metadata["Series"] = "Collection:Series:SeriesCollection:Series";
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
            // RegisterDescriptionConstructor appears only in the Register methods of concrete
            // types. Abstract bases such as SeriesViewer, Axis and Series register metadata under
            // their name but no constructor, because C# cannot instantiate an abstract class.
            context.RegisterDescriptionConstructor("DataChart", () => new DataChartDescription());
            context.Register("DataChart", _metadata);
        }
    }

    /// <summary>
    /// Root of both legend descriptions, with a single Background key that Legend and ItemLegend
    /// copy into their own dictionaries.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class LegendBaseDescription : Description
    {
        public virtual string Type { get { return "LegendBase"; } }

        private string _background;
        [ClientName("background")]
        public string Background { get { return _background; } set { _background = value; MarkDirty("Background"); } }

    }

    public class LegendBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["Background"] = "Brush";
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
            // The dictionary ends with the one Background key. A key added to LegendBase appears
            // here only after a fresh process start, because this dictionary is filled once.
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

        private string _background;
        [ClientName("background")]
        public string Background { get { return _background; } set { _background = value; MarkDirty("Background"); } }

        private string _legendRef;
        [ClientName("legendRef")]
        public string LegendRef { get { return _legendRef; } set { _legendRef = value; MarkDirty("LegendRef"); } }

        private string _dataSourceRef;
        [ClientName("dataSourceRef")]
        public string DataSourceRef { get { return _dataSourceRef; } set { _dataSourceRef = value; MarkDirty("DataSourceRef"); } }

        private string _valueMemberPath;
        [ClientName("valueMemberPath")]
        public string ValueMemberPath { get { return _valueMemberPath; } set { _valueMemberPath = value; MarkDirty("ValueMemberPath"); } }

        private string _labelMemberPath;
        [ClientName("labelMemberPath")]
        public string LabelMemberPath { get { return _labelMemberPath; } set { _labelMemberPath = value; MarkDirty("LabelMemberPath"); } }

        /// <summary>
        /// A double field starts at 0. Because the setter always calls MarkDirty, an explicit 0 is
        /// reported through MarkDirty, while a property never assigned has had no MarkDirty call.
        /// </summary>
        private double _othersCategoryThreshold;
        [ClientName("othersCategoryThreshold")]
        public double OthersCategoryThreshold { get { return _othersCategoryThreshold; } set { _othersCategoryThreshold = value; MarkDirty("OthersCategoryThreshold"); } }

        private double _explodedRadius;
        [ClientName("explodedRadius")]
        public double ExplodedRadius { get { return _explodedRadius; } set { _explodedRadius = value; MarkDirty("ExplodedRadius"); } }

        private int[] _explodedSlices;
        /// <summary>
        /// Stored by reference like the other arrays here; only assigning a new array calls
        /// MarkDirty. The metadata records the element type as int, matching the C# type.
        /// </summary>
        [ClientName("explodedSlices")]
        public int[] ExplodedSlices { get { return _explodedSlices; } set { _explodedSlices = value; MarkDirty("ExplodedSlices"); } }

        private double _startAngle;
        [ClientName("startAngle")]
        public double StartAngle { get { return _startAngle; } set { _startAngle = value; MarkDirty("StartAngle"); } }

        private string _tooltipTemplateRef;
        [ClientName("tooltipTemplateRef")]
        public string TooltipTemplateRef { get { return _tooltipTemplateRef; } set { _tooltipTemplateRef = value; MarkDirty("TooltipTemplateRef"); } }

        private string[] _brushes;
        [ClientName("brushes")]
        public string[] Brushes { get { return _brushes; } set { _brushes = value; MarkDirty("Brushes"); } }

    }

    public class PieChartDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // These two entries are written literally rather than taken from
            // SeriesViewerDescriptionMetadata.FillMetadata. Changing the SeriesViewer strings does
            // not change what PieChart registers.
            metadata["Background"] = "Brush";
            metadata["LegendRef"] = "(w:Legend,wf:Legend)DataRef";
            // The data source and member paths sit on the chart itself. PieChart has no series
            // collection, which is why PieChartDescriptionModule registers no series type
            // alongside it.
            metadata["DataSourceRef"] = "(w:ItemsSource,wf:DataSource)DataRef::object";
            metadata["ValueMemberPath"] = "String";
            metadata["LabelMemberPath"] = "String";
            metadata["OthersCategoryThreshold"] = "Number:double";
            metadata["ExplodedRadius"] = "Number:double";
            metadata["ExplodedSlices"] = "Array:int";
            metadata["StartAngle"] = "Number:double";
            metadata["TooltipTemplateRef"] = "(w:ToolTip,wf:ToolTip)DataRef";
            metadata["Brushes"] = "BrushCollection";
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

    /// <summary>
    /// Also derives straight from Description, with its own Background. Its Series property is
    /// typed RingSeriesDescription, not SeriesDescription, so DataChart series cannot be placed in
    /// it.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class DoughnutChartDescription : Description
    {
        public virtual string Type { get { return "DoughnutChart"; } }

        private string _background;
        [ClientName("background")]
        public string Background { get { return _background; } set { _background = value; MarkDirty("Background"); } }

        private double _innerExtent;
        [ClientName("innerExtent")]
        public double InnerExtent { get { return _innerExtent; } set { _innerExtent = value; MarkDirty("InnerExtent"); } }

        private RingSeriesDescription[] _series;
        [ClientName("series")]
        public RingSeriesDescription[] Series { get { return _series; } set { _series = value; MarkDirty("Series"); } }

    }

    public class DoughnutChartDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["Background"] = "Brush";
            metadata["InnerExtent"] = "Number:double";
            // RingSeries here is the name RingSeriesDescriptionMetadata registers under, which is
            // why Register below also registers that type.
            metadata["Series"] = "Collection:RingSeries:RingSeriesCollection:RingSeries";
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
                // This call sits inside the branch that runs only while HasMetadata reports the
                // doughnut dictionary as unknown. RingSeries is therefore pulled in here at most
                // once for a context through this path. Every later DoughnutChart registration
                // skips it, and DoughnutChartDescriptionModule calls
                // RingSeriesDescriptionMetadata.Register again on its own.
                RingSeriesDescriptionMetadata.Register(context);
            }
            context.RegisterDescriptionConstructor("DoughnutChart", () => new DoughnutChartDescription());
            context.Register("DoughnutChart", _metadata);
        }
    }

    /// <summary>
    /// Derives from Description, not SeriesDescription, so ring series carry none of Title, Brush,
    /// Outline or Thickness. Its seven entries are written here in full.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class RingSeriesBaseDescription : Description
    {
        public virtual string Type { get { return "RingSeriesBase"; } }

        private string _dataSourceRef;
        [ClientName("dataSourceRef")]
        public string DataSourceRef { get { return _dataSourceRef; } set { _dataSourceRef = value; MarkDirty("DataSourceRef"); } }

        private string _valueMemberPath;
        [ClientName("valueMemberPath")]
        public string ValueMemberPath { get { return _valueMemberPath; } set { _valueMemberPath = value; MarkDirty("ValueMemberPath"); } }

        private string _labelMemberPath;
        [ClientName("labelMemberPath")]
        public string LabelMemberPath { get { return _labelMemberPath; } set { _labelMemberPath = value; MarkDirty("LabelMemberPath"); } }

        private double _startAngle;
        [ClientName("startAngle")]
        public double StartAngle { get { return _startAngle; } set { _startAngle = value; MarkDirty("StartAngle"); } }

        private string[] _brushes;
        [ClientName("brushes")]
        public string[] Brushes { get { return _brushes; } set { _brushes = value; MarkDirty("Brushes"); } }

        private string _tooltipTemplateRef;
        [ClientName("tooltipTemplateRef")]
        public string TooltipTemplateRef { get { return _tooltipTemplateRef; } set { _tooltipTemplateRef = value; MarkDirty("TooltipTemplateRef"); } }

        private string _legendRef;
        [ClientName("legendRef")]
        public string LegendRef { get { return _legendRef; } set { _legendRef = value; MarkDirty("LegendRef"); } }

    }

    public class RingSeriesBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["DataSourceRef"] = "(w:ItemsSource,wf:DataSource)DataRef::object";
            metadata["ValueMemberPath"] = "String";
            metadata["LabelMemberPath"] = "String";
            metadata["StartAngle"] = "Number:double";
            metadata["Brushes"] = "BrushCollection";
            metadata["TooltipTemplateRef"] = "(w:ToolTip,wf:ToolTip)DataRef";
            metadata["LegendRef"] = "(w:Legend,wf:Legend)DataRef";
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

    /// <summary>
    /// Adds no properties. Its metadata is a separate dictionary instance filled with the seven
    /// RingSeriesBase entries.
    /// </summary>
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
            // A RingSeries dictionary ends with the same seven keys as RingSeriesBase, in a
            // separate instance filled on first use.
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

    /// <summary>
    /// Shares the RingSeriesBase entries with RingSeries, but registers under its own name and
    /// constructor.
    /// </summary>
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

    /// <summary>
    /// Root of every axis description. Its metadata carries 29 property keys, eight transform keys
    /// and one names key, 38 in all, and every axis dictionary starts with them.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class AxisDescription : Description
    {
        /// <summary>
        /// Kept equal to the name AxisDescriptionMetadata registers under. Every concrete axis
        /// overrides it with its own name.
        /// </summary>
        public virtual string Type { get { return "Axis"; } }

        private bool _isDisabled;
        [ClientName("isDisabled")]
        public bool IsDisabled { get { return _isDisabled; } set { _isDisabled = value; MarkDirty("IsDisabled"); } }

        private bool _isInverted;
        [ClientName("isInverted")]
        public bool IsInverted { get { return _isInverted; } set { _isInverted = value; MarkDirty("IsInverted"); } }

        private double _crossingValue;
        [ClientName("crossingValue")]
        public double CrossingValue { get { return _crossingValue; } set { _crossingValue = value; MarkDirty("CrossingValue"); } }

        private double _labelAngle;
        [ClientName("labelAngle")]
        public double LabelAngle { get { return _labelAngle; } set { _labelAngle = value; MarkDirty("LabelAngle"); } }

        private string _labelFontFamily;
        [ClientName("labelFontFamily")]
        public string LabelFontFamily { get { return _labelFontFamily; } set { _labelFontFamily = value; MarkDirty("LabelFontFamily"); } }

        private double _labelFontSize;
        [ClientName("labelFontSize")]
        public double LabelFontSize { get { return _labelFontSize; } set { _labelFontSize = value; MarkDirty("LabelFontSize"); } }

        private string _labelFontStyle;
        [ClientName("labelFontStyle")]
        public string LabelFontStyle { get { return _labelFontStyle; } set { _labelFontStyle = value; MarkDirty("LabelFontStyle"); } }

        private string _labelFontWeight;
        [ClientName("labelFontWeight")]
        public string LabelFontWeight { get { return _labelFontWeight; } set { _labelFontWeight = value; MarkDirty("LabelFontWeight"); } }

        private string _labelLocation;
        [ClientName("labelLocation")]
        public string LabelLocation { get { return _labelLocation; } set { _labelLocation = value; MarkDirty("LabelLocation"); } }

        private string _labelTextColor;
        [ClientName("labelTextColor")]
        public string LabelTextColor { get { return _labelTextColor; } set { _labelTextColor = value; MarkDirty("LabelTextColor"); } }

        private string _labelVisibility;
        [ClientName("labelVisibility")]
        public string LabelVisibility { get { return _labelVisibility; } set { _labelVisibility = value; MarkDirty("LabelVisibility"); } }

        private string _majorStroke;
        [ClientName("majorStroke")]
        public string MajorStroke { get { return _majorStroke; } set { _majorStroke = value; MarkDirty("MajorStroke"); } }

        private double _majorStrokeThickness;
        [ClientName("majorStrokeThickness")]
        public double MajorStrokeThickness { get { return _majorStrokeThickness; } set { _majorStrokeThickness = value; MarkDirty("MajorStrokeThickness"); } }

        private string _minorStroke;
        [ClientName("minorStroke")]
        public string MinorStroke { get { return _minorStroke; } set { _minorStroke = value; MarkDirty("MinorStroke"); } }

        private double _minorStrokeThickness;
        [ClientName("minorStrokeThickness")]
        public double MinorStrokeThickness { get { return _minorStrokeThickness; } set { _minorStrokeThickness = value; MarkDirty("MinorStrokeThickness"); } }

        private string _stroke;
        [ClientName("stroke")]
        public string Stroke { get { return _stroke; } set { _stroke = value; MarkDirty("Stroke"); } }

        private double _strokeThickness;
        [ClientName("strokeThickness")]
        public double StrokeThickness { get { return _strokeThickness; } set { _strokeThickness = value; MarkDirty("StrokeThickness"); } }

        private double _tickLength;
        [ClientName("tickLength")]
        public double TickLength { get { return _tickLength; } set { _tickLength = value; MarkDirty("TickLength"); } }

        private string _tickStroke;
        [ClientName("tickStroke")]
        public string TickStroke { get { return _tickStroke; } set { _tickStroke = value; MarkDirty("TickStroke"); } }

        private double _tickStrokeThickness;
        [ClientName("tickStrokeThickness")]
        public double TickStrokeThickness { get { return _tickStrokeThickness; } set { _tickStrokeThickness = value; MarkDirty("TickStrokeThickness"); } }

        private string _title;
        [ClientName("title")]
        public string Title { get { return _title; } set { _title = value; MarkDirty("Title"); } }

        private double _titleAngle;
        [ClientName("titleAngle")]
        public double TitleAngle { get { return _titleAngle; } set { _titleAngle = value; MarkDirty("TitleAngle"); } }

        private string _titleFontFamily;
        [ClientName("titleFontFamily")]
        public string TitleFontFamily { get { return _titleFontFamily; } set { _titleFontFamily = value; MarkDirty("TitleFontFamily"); } }

        private double _titleFontSize;
        [ClientName("titleFontSize")]
        public double TitleFontSize { get { return _titleFontSize; } set { _titleFontSize = value; MarkDirty("TitleFontSize"); } }

        private string _titleFontStyle;
        [ClientName("titleFontStyle")]
        public string TitleFontStyle { get { return _titleFontStyle; } set { _titleFontStyle = value; MarkDirty("TitleFontStyle"); } }

        private string _titleFontWeight;
        [ClientName("titleFontWeight")]
        public string TitleFontWeight { get { return _titleFontWeight; } set { _titleFontWeight = value; MarkDirty("TitleFontWeight"); } }

        private string _titleTextColor;
        [ClientName("titleTextColor")]
        public string TitleTextColor { get { return _titleTextColor; } set { _titleTextColor = value; MarkDirty("TitleTextColor"); } }

        private string _formatLabelRef;
        [ClientName("formatLabelRef")]
        public string FormatLabelRef { get { return _formatLabelRef; } set { _formatLabelRef = value; MarkDirty("FormatLabelRef"); } }

        private string _rangeChangedRef;
        [ClientName("rangeChangedRef")]
        public string RangeChangedRef { get { return _rangeChangedRef; } set { _rangeChangedRef = value; MarkDirty("RangeChangedRef"); } }

    }

    public class AxisDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Every axis dictionary in this file starts from these 38 keys. For example, NumericXAxis
        /// ends with 38 + 6 = 44 keys and CategoryXAxis with 38 + 6 = 44 keys.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["IsDisabled"] = "Boolean";
            metadata["IsInverted"] = "Boolean";
            metadata["CrossingValue"] = "Number:double";
            metadata["LabelAngle"] = "Number:double";
            metadata["LabelFontFamily"] = "String";
            metadata["LabelFontSize"] = "Number:double";
            metadata["LabelFontStyle"] = "String";
            metadata["LabelFontWeight"] = "String";
            // LabelLocation and LabelVisibility are strings on the description. The metadata marks
            // them as ExportedType with a named type after the second colon.
            metadata["LabelLocation"] = "ExportedType:string:AxisLabelsLocation";
            metadata["LabelTextColor"] = "Brush";
            metadata["LabelVisibility"] = "ExportedType:string:Visibility";
            metadata["MajorStroke"] = "Brush";
            metadata["MajorStrokeThickness"] = "Number:double";
            metadata["MinorStroke"] = "Brush";
            metadata["MinorStrokeThickness"] = "Number:double";
            metadata["Stroke"] = "Brush";
            metadata["StrokeThickness"] = "Number:double";
            metadata["TickLength"] = "Number:double";
            metadata["TickStroke"] = "Brush";
            metadata["TickStrokeThickness"] = "Number:double";
            metadata["Title"] = "String";
            metadata["TitleAngle"] = "Number:double";
            metadata["TitleFontFamily"] = "String";
            metadata["TitleFontSize"] = "Number:double";
            metadata["TitleFontStyle"] = "String";
            metadata["TitleFontWeight"] = "String";
            metadata["TitleTextColor"] = "Brush";
            // FormatLabelRef is recorded as a method reference and RangeChangedRef as an event
            // reference. The C# properties are both plain strings, so nothing in the type itself
            // stops another kind of value.
            metadata["FormatLabelRef"] = "(w:FormatLabel,wf:FormatLabel)MethodRef";
            metadata["RangeChangedRef"] = "EventRef::rangeChanged";
            // Keys with an "@" suffix name no property, since "@" cannot appear in a C#
            // identifier. Each one attaches extra data to the property named before the "@". The
            // text before the "@" has to stay spelled exactly like the property key, or the pair
            // no longer lines up.
            metadata["LabelFontFamily@transform"] = "FontFamilyTransform";
            metadata["LabelFontSize@transform"] = "FontSizeTransform";
            metadata["LabelFontStyle@transform"] = "FontStyleTransform";
            metadata["LabelFontWeight@transform"] = "FontWeightTransform";
            metadata["TitleFontFamily@transform"] = "FontFamilyTransform";
            metadata["TitleFontSize@transform"] = "FontSizeTransform";
            metadata["TitleFontStyle@transform"] = "FontStyleTransform";
            metadata["TitleFontWeight@transform"] = "FontWeightTransform";
            // The value is a semicolon-separated list of names, two here. In this dictionary it is
            // the only list attached to an ExportedType entry; LabelLocation has none.
            metadata["LabelVisibility@names"] = "Visible;Collapsed";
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

    /// <summary>
    /// Adds data source, label, gap, interval and clustering properties on top of Axis. Its
    /// Interval is a separate property from NumericAxisBaseDescription.Interval, and each has its
    /// own metadata entry.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class CategoryAxisBaseDescription : AxisDescription
    {
        public override string Type { get { return "CategoryAxisBase"; } }

        private string _dataSourceRef;
        [ClientName("dataSourceRef")]
        public string DataSourceRef { get { return _dataSourceRef; } set { _dataSourceRef = value; MarkDirty("DataSourceRef"); } }

        private string _label;
        [ClientName("label")]
        public string Label { get { return _label; } set { _label = value; MarkDirty("Label"); } }

        private double _gap;
        [ClientName("gap")]
        public double Gap { get { return _gap; } set { _gap = value; MarkDirty("Gap"); } }

        private double _interval;
        [ClientName("interval")]
        public double Interval { get { return _interval; } set { _interval = value; MarkDirty("Interval"); } }

        private bool _useClusteringMode;
        [ClientName("useClusteringMode")]
        public bool UseClusteringMode { get { return _useClusteringMode; } set { _useClusteringMode = value; MarkDirty("UseClusteringMode"); } }

    }

    public class CategoryAxisBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AxisDescriptionMetadata.FillMetadata(metadata);
            // None of these keys collides with an Axis key, so the base-first order changes
            // nothing today. It decides the winner only if a colliding key is added.
            metadata["DataSourceRef"] = "(w:ItemsSource,wf:DataSource)DataRef::object";
            metadata["Label"] = "String";
            metadata["Gap"] = "Number:double";
            metadata["Interval"] = "Number:double";
            metadata["UseClusteringMode"] = "Boolean";
            // The value carries a prefix before the colon, unlike the font transform values in
            // AxisDescriptionMetadata, which carry none.
            metadata["Label@transform"] = "w:AxisLabelTransform";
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

    /// <summary>
    /// Adds six properties on top of Axis. Straight, X, Y and radius axes all inherit them
    /// unchanged.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class NumericAxisBaseDescription : AxisDescription
    {
        public override string Type { get { return "NumericAxisBase"; } }

        private bool _isLogarithmic;
        [ClientName("isLogarithmic")]
        public bool IsLogarithmic { get { return _isLogarithmic; } set { _isLogarithmic = value; MarkDirty("IsLogarithmic"); } }

        /// <summary>
        /// The C# type is int, matching "Number:int" below, while the neighbouring range values are
        /// double. Changing one without the other leaves the two disagreeing.
        /// </summary>
        private int _logarithmBase;
        [ClientName("logarithmBase")]
        public int LogarithmBase { get { return _logarithmBase; } set { _logarithmBase = value; MarkDirty("LogarithmBase"); } }

        private double _minimumValue;
        [ClientName("minimumValue")]
        public double MinimumValue { get { return _minimumValue; } set { _minimumValue = value; MarkDirty("MinimumValue"); } }

        private double _maximumValue;
        [ClientName("maximumValue")]
        public double MaximumValue { get { return _maximumValue; } set { _maximumValue = value; MarkDirty("MaximumValue"); } }

        private bool _abbreviateLargeNumbers;
        [ClientName("abbreviateLargeNumbers")]
        public bool AbbreviateLargeNumbers { get { return _abbreviateLargeNumbers; } set { _abbreviateLargeNumbers = value; MarkDirty("AbbreviateLargeNumbers"); } }

        private double _interval;
        [ClientName("interval")]
        public double Interval { get { return _interval; } set { _interval = value; MarkDirty("Interval"); } }

    }

    public class NumericAxisBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AxisDescriptionMetadata.FillMetadata(metadata);
            metadata["IsLogarithmic"] = "Boolean";
            // The only int-typed entry among the axis keys; all other numeric axis entries are
            // "Number:double".
            metadata["LogarithmBase"] = "Number:int";
            metadata["MinimumValue"] = "Number:double";
            metadata["MaximumValue"] = "Number:double";
            metadata["AbbreviateLargeNumbers"] = "Boolean";
            metadata["Interval"] = "Number:double";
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

    /// <summary>
    /// Adds no properties. It exists as its own registered name between NumericAxisBase and the X
    /// and Y axes, and NumericRadiusAxis skips it.
    /// </summary>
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

    /// <summary>
    /// Derives from NumericAxisBaseDescription directly, not from
    /// StraightNumericAxisBaseDescription. It shares the same 44 keys but a different parent name.
    /// </summary>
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

    /// <summary>
    /// Root of every DataChart series description. Its six keys are the first entries of every
    /// series dictionary in this file.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class SeriesDescription : Description
    {
        /// <summary>
        /// Kept equal to the name SeriesDescriptionMetadata registers under. Every series subclass
        /// overrides it.
        /// </summary>
        public virtual string Type { get { return "Series"; } }

        private string _title;
        [ClientName("title")]
        public string Title { get { return _title; } set { _title = value; MarkDirty("Title"); } }

        private bool _showDefaultTooltip;
        [ClientName("showDefaultTooltip")]
        public bool ShowDefaultTooltip { get { return _showDefaultTooltip; } set { _showDefaultTooltip = value; MarkDirty("ShowDefaultTooltip"); } }

        private string _outline;
        [ClientName("outline")]
        public string Outline { get { return _outline; } set { _outline = value; MarkDirty("Outline"); } }

        private string _brush;
        [ClientName("brush")]
        public string Brush { get { return _brush; } set { _brush = value; MarkDirty("Brush"); } }

        private double _thickness;
        [ClientName("thickness")]
        public double Thickness { get { return _thickness; } set { _thickness = value; MarkDirty("Thickness"); } }

        private string _dataSourceRef;
        [ClientName("dataSourceRef")]
        public string DataSourceRef { get { return _dataSourceRef; } set { _dataSourceRef = value; MarkDirty("DataSourceRef"); } }

    }

    public class SeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Six keys. Every series dictionary in this file starts with them, whether it comes
        /// through MarkerSeries or FinancialSeries.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["Title"] = "String";
            metadata["ShowDefaultTooltip"] = "Boolean";
            metadata["Outline"] = "Brush";
            metadata["Brush"] = "Brush";
            metadata["Thickness"] = "Number:double";
            metadata["DataSourceRef"] = "(w:ItemsSource,wf:DataSource)DataRef::object";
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

    /// <summary>
    /// Adds marker brush, outline and type. Category, scatter, polar and radial series all go
    /// through here; financial series do not.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class MarkerSeriesDescription : SeriesDescription
    {
        public override string Type { get { return "MarkerSeries"; } }

        private string _markerBrush;
        [ClientName("markerBrush")]
        public string MarkerBrush { get { return _markerBrush; } set { _markerBrush = value; MarkDirty("MarkerBrush"); } }

        private string _markerOutline;
        [ClientName("markerOutline")]
        public string MarkerOutline { get { return _markerOutline; } set { _markerOutline = value; MarkDirty("MarkerOutline"); } }

        private string _markerType;
        [ClientName("markerType")]
        public string MarkerType { get { return _markerType; } set { _markerType = value; MarkDirty("MarkerType"); } }

    }

    public class MarkerSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Series entries come first, then three marker keys and the names list. For example, a
            // MarkerSeries dictionary holds 6 + 4 = 10 keys.
            SeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["MarkerBrush"] = "Brush";
            metadata["MarkerOutline"] = "Brush";
            metadata["MarkerType"] = "ExportedType:string:MarkerType";
            // MarkerType is a plain string on MarkerSeriesDescription. This list of fourteen
            // semicolon-separated names, from Unset to Hidden, is the only place in this file that
            // records which names it is meant to take.
            metadata["MarkerType@names"] = "Unset;None;Automatic;Circle;Triangle;Pyramid;Square;Diamond;Pentagon;Hexagon;Tetragram;Pentagram;Hexagram;Hidden";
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

    /// <summary>
    /// Adds no properties. It is kept as its own registered name between MarkerSeries and the
    /// anchored category series.
    /// </summary>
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

    /// <summary>
    /// Adds the value path and trend line properties. ScatterBase and PolarBase declare the same
    /// trend line properties separately, because they share only MarkerSeries with this class.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class AnchoredCategorySeriesDescription : CategorySeriesDescription
    {
        public override string Type { get { return "AnchoredCategorySeries"; } }

        private string _valueMemberPath;
        [ClientName("valueMemberPath")]
        public string ValueMemberPath { get { return _valueMemberPath; } set { _valueMemberPath = value; MarkDirty("ValueMemberPath"); } }

        private string _trendLineBrush;
        [ClientName("trendLineBrush")]
        public string TrendLineBrush { get { return _trendLineBrush; } set { _trendLineBrush = value; MarkDirty("TrendLineBrush"); } }

        private int _trendLinePeriod;
        [ClientName("trendLinePeriod")]
        public int TrendLinePeriod { get { return _trendLinePeriod; } set { _trendLinePeriod = value; MarkDirty("TrendLinePeriod"); } }

        private double _trendLineThickness;
        [ClientName("trendLineThickness")]
        public double TrendLineThickness { get { return _trendLineThickness; } set { _trendLineThickness = value; MarkDirty("TrendLineThickness"); } }

        private string _trendLineType;
        [ClientName("trendLineType")]
        public string TrendLineType { get { return _trendLineType; } set { _trendLineType = value; MarkDirty("TrendLineType"); } }

    }

    public class AnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// The CategorySeries call adds nothing of its own but keeps the chain intact, so a key
        /// later added to CategorySeries reaches every anchored series.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            CategorySeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["ValueMemberPath"] = "String";
            metadata["TrendLineBrush"] = "Brush";
            metadata["TrendLinePeriod"] = "Number:int";
            metadata["TrendLineThickness"] = "Number:double";
            metadata["TrendLineType"] = "ExportedType:string:TrendLineType";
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

    /// <summary>
    /// Horizontal and vertical variants each declare their own XAxisRef and YAxisRef, with
    /// identical metadata, because neither derives from the other. An edit to one pair has to be
    /// repeated on the other.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class HorizontalAnchoredCategorySeriesDescription : AnchoredCategorySeriesDescription
    {
        public override string Type { get { return "HorizontalAnchoredCategorySeries"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

    }

    public class HorizontalAnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Final key count for Line, Area and Column series: 6 Series + 4 MarkerSeries + 5 anchored
        /// + 2 axis refs = 17 keys.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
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

    /// <summary>
    /// Same two axis references as the horizontal variant, declared again; only BarSeries derives
    /// from it in this file.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class VerticalAnchoredCategorySeriesDescription : AnchoredCategorySeriesDescription
    {
        public override string Type { get { return "VerticalAnchoredCategorySeries"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

    }

    public class VerticalAnchoredCategorySeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            AnchoredCategorySeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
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

    /// <summary>
    /// Adds nothing. Line, Area and Column series differ only in their Type string and registered
    /// name.
    /// </summary>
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

    /// <summary>
    /// Declares its own axis references, with the same metadata strings as the anchored category
    /// variants.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class HorizontalStackedSeriesBaseDescription : StackedSeriesBaseDescription
    {
        public override string Type { get { return "HorizontalStackedSeriesBase"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

    }

    public class HorizontalStackedSeriesBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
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

    /// <summary>
    /// Vertical counterpart of HorizontalStackedSeriesBaseDescription, with the same two axis
    /// references and the same metadata strings.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class VerticalStackedSeriesBaseDescription : StackedSeriesBaseDescription
    {
        public override string Type { get { return "VerticalStackedSeriesBase"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

    }

    public class VerticalStackedSeriesBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            StackedSeriesBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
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

    /// <summary>
    /// Adds axis references, X and Y member paths and the trend line properties. The axis reference
    /// strings match those of the category series, so the same axis names work for both.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class ScatterBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "ScatterBase"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

        private string _xMemberPath;
        [ClientName("xMemberPath")]
        public string XMemberPath { get { return _xMemberPath; } set { _xMemberPath = value; MarkDirty("XMemberPath"); } }

        private string _yMemberPath;
        [ClientName("yMemberPath")]
        public string YMemberPath { get { return _yMemberPath; } set { _yMemberPath = value; MarkDirty("YMemberPath"); } }

        private string _trendLineBrush;
        [ClientName("trendLineBrush")]
        public string TrendLineBrush { get { return _trendLineBrush; } set { _trendLineBrush = value; MarkDirty("TrendLineBrush"); } }

        private int _trendLinePeriod;
        [ClientName("trendLinePeriod")]
        public int TrendLinePeriod { get { return _trendLinePeriod; } set { _trendLinePeriod = value; MarkDirty("TrendLinePeriod"); } }

        private double _trendLineThickness;
        [ClientName("trendLineThickness")]
        public double TrendLineThickness { get { return _trendLineThickness; } set { _trendLineThickness = value; MarkDirty("TrendLineThickness"); } }

        private string _trendLineType;
        [ClientName("trendLineType")]
        public string TrendLineType { get { return _trendLineType; } set { _trendLineType = value; MarkDirty("TrendLineType"); } }

    }

    public class ScatterBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Final key count for Scatter, ScatterLine and ScatterSpline series: 6 Series + 4
        /// MarkerSeries + 8 here = 18 keys. BubbleSeries adds one more for 19.
        /// </summary>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
            metadata["XMemberPath"] = "String";
            metadata["YMemberPath"] = "String";
            metadata["TrendLineBrush"] = "Brush";
            metadata["TrendLinePeriod"] = "Number:int";
            metadata["TrendLineThickness"] = "Number:double";
            metadata["TrendLineType"] = "ExportedType:string:TrendLineType";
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

    /// <summary>
    /// Adds a third member path for the radius on top of the X and Y paths from ScatterBase.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class BubbleSeriesDescription : ScatterBaseDescription
    {
        public override string Type { get { return "BubbleSeries"; } }

        private string _radiusMemberPath;
        [ClientName("radiusMemberPath")]
        public string RadiusMemberPath { get { return _radiusMemberPath; } set { _radiusMemberPath = value; MarkDirty("RadiusMemberPath"); } }

    }

    public class BubbleSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            ScatterBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["RadiusMemberPath"] = "String";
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

    /// <summary>
    /// Adds only the trend line properties; it has no axis references of its own.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class PolarBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "PolarBase"; } }

        private string _trendLineBrush;
        [ClientName("trendLineBrush")]
        public string TrendLineBrush { get { return _trendLineBrush; } set { _trendLineBrush = value; MarkDirty("TrendLineBrush"); } }

        private int _trendLinePeriod;
        [ClientName("trendLinePeriod")]
        public int TrendLinePeriod { get { return _trendLinePeriod; } set { _trendLinePeriod = value; MarkDirty("TrendLinePeriod"); } }

        private double _trendLineThickness;
        [ClientName("trendLineThickness")]
        public double TrendLineThickness { get { return _trendLineThickness; } set { _trendLineThickness = value; MarkDirty("TrendLineThickness"); } }

        private string _trendLineType;
        [ClientName("trendLineType")]
        public string TrendLineType { get { return _trendLineType; } set { _trendLineType = value; MarkDirty("TrendLineType"); } }

    }

    public class PolarBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["TrendLineBrush"] = "Brush";
            metadata["TrendLinePeriod"] = "Number:int";
            metadata["TrendLineThickness"] = "Number:double";
            metadata["TrendLineType"] = "ExportedType:string:TrendLineType";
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

    /// <summary>
    /// Uses AngleAxisRef and ValueAxisRef instead of X and Y references. Its metadata names the
    /// reference keys after the angle and value axes accordingly.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class RadialBaseDescription : MarkerSeriesDescription
    {
        public override string Type { get { return "RadialBase"; } }

        private string _angleAxisRef;
        [ClientName("angleAxisRef")]
        public string AngleAxisRef { get { return _angleAxisRef; } set { _angleAxisRef = value; MarkDirty("AngleAxisRef"); } }

        private string _valueAxisRef;
        [ClientName("valueAxisRef")]
        public string ValueAxisRef { get { return _valueAxisRef; } set { _valueAxisRef = value; MarkDirty("ValueAxisRef"); } }

    }

    public class RadialBaseDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            MarkerSeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["AngleAxisRef"] = "(w:AngleAxis,wf:AngleAxis)ExportedType:Axis";
            metadata["ValueAxisRef"] = "(w:ValueAxis,wf:ValueAxis)ExportedType:Axis";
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

    /// <summary>
    /// Adds a single value path on top of the radial axis references; RadialLine and RadialArea
    /// inherit it unchanged.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class AnchoredRadialSeriesDescription : RadialBaseDescription
    {
        public override string Type { get { return "AnchoredRadialSeries"; } }

        private string _valueMemberPath;
        [ClientName("valueMemberPath")]
        public string ValueMemberPath { get { return _valueMemberPath; } set { _valueMemberPath = value; MarkDirty("ValueMemberPath"); } }

    }

    public class AnchoredRadialSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            RadialBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["ValueMemberPath"] = "String";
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

    /// <summary>
    /// Derives from SeriesDescription, not MarkerSeriesDescription, so financial series carry no
    /// marker or trend line properties. Their dictionaries start from the six Series keys.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class FinancialSeriesDescription : SeriesDescription
    {
        public override string Type { get { return "FinancialSeries"; } }

        private string _xAxisRef;
        [ClientName("xAxisRef")]
        public string XAxisRef { get { return _xAxisRef; } set { _xAxisRef = value; MarkDirty("XAxisRef"); } }

        private string _yAxisRef;
        [ClientName("yAxisRef")]
        public string YAxisRef { get { return _yAxisRef; } set { _yAxisRef = value; MarkDirty("YAxisRef"); } }

        private string _openMemberPath;
        [ClientName("openMemberPath")]
        public string OpenMemberPath { get { return _openMemberPath; } set { _openMemberPath = value; MarkDirty("OpenMemberPath"); } }

        private string _highMemberPath;
        [ClientName("highMemberPath")]
        public string HighMemberPath { get { return _highMemberPath; } set { _highMemberPath = value; MarkDirty("HighMemberPath"); } }

        private string _lowMemberPath;
        [ClientName("lowMemberPath")]
        public string LowMemberPath { get { return _lowMemberPath; } set { _lowMemberPath = value; MarkDirty("LowMemberPath"); } }

        private string _closeMemberPath;
        [ClientName("closeMemberPath")]
        public string CloseMemberPath { get { return _closeMemberPath; } set { _closeMemberPath = value; MarkDirty("CloseMemberPath"); } }

        private string _negativeBrush;
        [ClientName("negativeBrush")]
        public string NegativeBrush { get { return _negativeBrush; } set { _negativeBrush = value; MarkDirty("NegativeBrush"); } }

        private string _negativeOutline;
        [ClientName("negativeOutline")]
        public string NegativeOutline { get { return _negativeOutline; } set { _negativeOutline = value; MarkDirty("NegativeOutline"); } }

    }

    public class FinancialSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Final key count for FinancialSeries: 6 Series + 8 here = 14 keys.
            // FinancialPriceSeries adds DisplayType for 15.
            SeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["XAxisRef"] = "(w:XAxis,wf:XAxis)ExportedType:Axis";
            metadata["YAxisRef"] = "(w:YAxis,wf:YAxis)ExportedType:Axis";
            metadata["OpenMemberPath"] = "String";
            metadata["HighMemberPath"] = "String";
            metadata["LowMemberPath"] = "String";
            metadata["CloseMemberPath"] = "String";
            metadata["NegativeBrush"] = "Brush";
            metadata["NegativeOutline"] = "Brush";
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

        /// <summary>
        /// A plain string on the description; its metadata marks it as an ExportedType named
        /// PriceDisplayType.
        /// </summary>
        private string _displayType;
        [ClientName("displayType")]
        public string DisplayType { get { return _displayType; } set { _displayType = value; MarkDirty("DisplayType"); } }

    }

    public class FinancialPriceSeriesDescriptionMetadata
    {
        private static Dictionary<string, string> _metadata;

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            FinancialSeriesDescriptionMetadata.FillMetadata(metadata);
            metadata["DisplayType"] = "ExportedType:string:PriceDisplayType";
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
    /// Adds nothing over HorizontalStackedSeriesBaseDescription and is registered under its own
    /// name. It derives from the same base as StackedColumnSeriesDescription.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class Stacked100ColumnSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        public override string Type { get { return "Stacked100ColumnSeries"; } }

    }

    public class Stacked100ColumnSeriesDescriptionMetadata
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
            context.RegisterDescriptionConstructor("Stacked100ColumnSeries", () => new Stacked100ColumnSeriesDescription());
            context.Register("Stacked100ColumnSeries", _metadata);
        }
    }

    [DontHide]
    [DontObfuscate]
    public class Stacked100AreaSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        public override string Type { get { return "Stacked100AreaSeries"; } }

    }

    public class Stacked100AreaSeriesDescriptionMetadata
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
            context.RegisterDescriptionConstructor("Stacked100AreaSeries", () => new Stacked100AreaSeriesDescription());
            context.Register("Stacked100AreaSeries", _metadata);
        }
    }

    /// <summary>
    /// The 100 line variant derives from the horizontal stacked base, like the column and area
    /// variants.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class Stacked100LineSeriesDescription : HorizontalStackedSeriesBaseDescription
    {
        public override string Type { get { return "Stacked100LineSeries"; } }

    }

    public class Stacked100LineSeriesDescriptionMetadata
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
            context.RegisterDescriptionConstructor("Stacked100LineSeries", () => new Stacked100LineSeriesDescription());
            context.Register("Stacked100LineSeries", _metadata);
        }
    }

    /// <summary>
    /// The only 100 variant built on VerticalStackedSeriesBaseDescription, matching
    /// StackedBarSeriesDescription.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class Stacked100BarSeriesDescription : VerticalStackedSeriesBaseDescription
    {
        public override string Type { get { return "Stacked100BarSeries"; } }

    }

    public class Stacked100BarSeriesDescriptionMetadata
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
            context.RegisterDescriptionConstructor("Stacked100BarSeries", () => new Stacked100BarSeriesDescription());
            context.Register("Stacked100BarSeries", _metadata);
        }
    }

    /// <summary>
    /// Registers the data chart core described types.
    /// </summary>
    [DontObfuscate]
    public class DataChartCoreDescriptionModule
    {
        /// <summary>
        /// Registers DataChart together with the numeric X and Y axes. Every other DataChart module
        /// reaches this call first, either directly or through
        /// DataChartCategoryCoreDescriptionModule or DataChartRadialCoreDescriptionModule.
        /// </summary>
        public static void Register(TypeDescriptionContext context)
        {
            // DataChartDescriptionMetadata.Register does not register SeriesViewer itself. The
            // SeriesViewer keys reach the context only as part of the DataChart dictionary.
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
            // Loading several modules calls this core registration once per module. Each repeat
            // only skips MarkSeen; context.Register and RegisterDescriptionConstructor run again
            // with the same arguments.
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
            // Category series need the category axes, so this builds on the category core module
            // rather than on DataChartCoreDescriptionModule alone.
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
            // Bar series use the same category core module as the other category series; there is
            // no separate vertical axis module.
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
            // Radial types add the angle and radius axes on top of the core DataChart
            // registration.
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
            // Radial series depend on the angle and radius axes registered by the radial core
            // module.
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
            // Scatter series use only the numeric axes, so this module builds on the core module
            // and not on the category core.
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
            // Stacked series are registered on top of the category axes, like the plain category
            // series.
            DataChartCategoryCoreDescriptionModule.Register(context);
            StackedFragmentSeriesDescriptionMetadata.Register(context);
            StackedLineSeriesDescriptionMetadata.Register(context);
            StackedColumnSeriesDescriptionMetadata.Register(context);
            StackedAreaSeriesDescriptionMetadata.Register(context);
            StackedBarSeriesDescriptionMetadata.Register(context);
            Stacked100ColumnSeriesDescriptionMetadata.Register(context);
            Stacked100AreaSeriesDescriptionMetadata.Register(context);
            Stacked100LineSeriesDescriptionMetadata.Register(context);
            Stacked100BarSeriesDescriptionMetadata.Register(context);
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
            // Financial series register on top of the category axes, not on the scatter module.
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
            // Pie charts have no series type; this single call covers them.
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
            // This call runs every time the module registers, unlike the registration inside
            // DoughnutChartDescriptionMetadata.Register, which runs only while the doughnut
            // dictionary is unseen.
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
            // Registers only Legend; ItemLegend has its own module. The LegendBase keys reach both
            // through FillMetadata, without a LegendBase registration of their own.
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

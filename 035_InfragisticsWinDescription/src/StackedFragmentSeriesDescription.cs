/*
 * Holds the settings of one stacked fragment series as strings, doubles and booleans, and
 * registers the type of each setting so a description context can build these objects and read
 * them. Each property setter stores its value and then calls MarkDirty with the property's own
 * name. That name is also the key FillMetadata writes into the shared dictionary. Register must
 * run EnsureMetadata first, because the static dictionary is created only there and
 * context.Register is handed that field. StackedSeriesBaseDescription in this document keeps an
 * array of these objects in its Series property, and the module class forwards to the metadata
 * registration.
 */
namespace Infragistics.Win.Description {
    using System;
    using System.Collections.Generic;
    using Infragistics.Portable.Runtime;

    /// <summary>
    /// Most settings come in pairs: a plain field and an Actual field of the same type. Nothing in
    /// this class copies one into the other or derives one from the other, so each is set, read and
    /// marked dirty on its own. Fields that are never assigned keep the C# defaults: null for
    /// strings, 0.0 for doubles and false for booleans.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class StackedFragmentSeriesDescription : Description
    {
        //---------------------------------------
        
        // string
        private string _dataSourceRef;

        // Brush
        private string _brush;
        /// <summary>
        /// Stored apart from _brush. Setting Brush leaves this field unchanged, and setting
        /// ActualBrush leaves _brush unchanged.
        /// </summary>
        private string _actualBrush;

        // bool
        private bool _isDropShadowEnabled;
        /// <summary>
        /// A plain bool, so this setting has no third "unset" state; a freshly built description
        /// reports false until something assigns it.
        /// </summary>
        private bool _actualIsDropShadowEnabled;

        // double double
        private double _shadowBlur;
        /// <summary>
        /// Numeric settings like this pair are stored unchecked. The setters do no range test, so a
        /// negative value or NaN is kept exactly as given.
        /// </summary>
        private double _actualShadowBlur;

        // Color
        private string _shadowColor;
        /// <summary>
        /// Colors, brushes, visibilities and marker types are held as strings here. Their typed
        /// meaning lives only in the metadata strings FillMetadata writes, such as "Color" for this
        /// pair.
        /// </summary>
        private string _actualShadowColor;

        // bool
        private bool _useSingleShadow;
        private bool _actualUseSingleShadow;

        // double double
        private double _shadowOffsetX;
        private double _actualShadowOffsetX;

        // double double
        private double _shadowOffsetY;
        private double _actualShadowOffsetY;

        // DataTemplate
        private string _legendItemBadgeTemplateRef;
        private string _actualLegendItemBadgeTemplateRef;

        // DataTemplate
        private string _legendItemTemplateRef;
        private string _actualLegendItemTemplateRef;

        // Visibility
        private string _legendItemVisibility;
        /// <summary>
        /// Any string is accepted here, although the metadata lists only two names for this
        /// setting. Nothing in the setter compares the value against that list.
        /// </summary>
        private string _actualLegendItemVisibility;

        // Brush
        private string _markerBrush;
        private string _actualMarkerBrush;

        // Brush
        private string _markerOutline;
        private string _actualMarkerOutline;

        // DataTemplate
        private string _markerTemplateRef;
        private string _actualMarkerTemplateRef;

        // MarkerType
        private string _markerType;
        /// <summary>
        /// Stored as a string name like the other enumerated settings. FillMetadata lists fourteen
        /// names for it, but this class does not restrict the value to them.
        /// </summary>
        private string _actualMarkerType;

        // string
        private string _name;

        // double double
        private double _opacity;
        /// <summary>
        /// Opacity is not clamped: assigning 1.5 or -0.2 stores exactly that value.
        /// </summary>
        private double _actualOpacity;

        // Brush
        private string _outline;
        private string _actualOutline;

        // double double
        private double _areaFillOpacity;
        private double _actualAreaFillOpacity;

        // double double
        private double _markerFillOpacity;
        private double _actualMarkerFillOpacity;

        // SeriesOutlineMode
        private string _outlineMode;
        /// <summary>
        /// The metadata types this pair as SeriesOutlineMode with three names, while the fields
        /// themselves hold any string, including null.
        /// </summary>
        private string _actualOutlineMode;

        // double double
        private double _highlightingFadeOpacity;
        private double _actualHighlightingFadeOpacity;

        // double double
        private double _radiusX;
        private double _actualRadiusX;

        // double double
        private double _radiusY;
        private double _actualRadiusY;

        // double double
        private double _thickness;
        private double _actualThickness;

        // double double
        private double _markerThickness;
        private double _actualMarkerThickness;

        // Title
        private string _titleRef;

        // string
        private string _valueMemberPath;

        // Visibility
        private string _visibility;
        private string _actualVisibility;

        // Brush
        private string _parentOrLocalBrush;

        // PropertyUpdatedEventArgs
        private string _propertyUpdated;

        //---------------------------------------

        public virtual string Type {
            // Returns the literal key "StackedFragmentSeries", which is the same key Register
            // passes to RegisterDescriptionConstructor and context.Register. If one of the three
            // is renamed, the others must be renamed with it, or the type name reported here will
            // no longer match the registered entries.
            get {
                return "StackedFragmentSeries";
            }
        }
        
        /// <summary>
        /// Sets no property, so no MarkDirty call comes from this constructor; every field starts
        /// at its default value.
        /// </summary>
        public StackedFragmentSeriesDescription()
            : base() {
        }

        /// <summary>
        /// The client name is the camelCase form, while MarkDirty below receives the PascalCase
        /// property name. That PascalCase name is the one matching the metadata keys, so a renamed
        /// property needs all three strings changed together.
        /// </summary>
        [ClientName("dataSourceRef")]
		public string DataSourceRef {
            get {
                return _dataSourceRef;
            }

            // No equality check comes first: assigning the value already held still calls
            // MarkDirty. Null is stored as given.
            set {
                // The field is written before MarkDirty runs, so anything reached through that
                // call that reads the property already sees the new value.
                _dataSourceRef = value;
                // The name is a hand-written string rather than one derived from the property. A
                // typo here would mark a name that has no metadata key.
                MarkDirty("DataSourceRef");
            }
        }
    
        [ClientName("brush")]
		public string Brush {
            get {
                return _brush;
            }

            set {
                _brush = value;
                MarkDirty("Brush");
            }
        }
    
        /// <summary>
        /// Follows the same store-then-mark pattern as Brush. Its metadata type is also "Brush", so
        /// the two differ only in the name passed to MarkDirty.
        /// </summary>
        [ClientName("actualBrush")]
		public string ActualBrush {
            get {
                return _actualBrush;
            }

            set {
                _actualBrush = value;
                MarkDirty("ActualBrush");
            }
        }
    
        /// <summary>
        /// A boolean setter still calls MarkDirty on every assignment. Setting false on a new
        /// object therefore marks the name even though the field was already false.
        /// </summary>
        [ClientName("isDropShadowEnabled")]
		public bool IsDropShadowEnabled {
            get {
                return _isDropShadowEnabled;
            }

            set {
                _isDropShadowEnabled = value;
                MarkDirty("IsDropShadowEnabled");
            }
        }
    
        [ClientName("actualIsDropShadowEnabled")]
		public bool ActualIsDropShadowEnabled {
            get {
                return _actualIsDropShadowEnabled;
            }

            set {
                _actualIsDropShadowEnabled = value;
                MarkDirty("ActualIsDropShadowEnabled");
            }
        }
    
        /// <summary>
        /// Paired with ActualShadowBlur. Both are typed "Number:double" in the metadata, so the
        /// double fields map directly onto their declared type.
        /// </summary>
        [ClientName("shadowBlur")]
		public double ShadowBlur {
            get {
                return _shadowBlur;
            }

            set {
                _shadowBlur = value;
                MarkDirty("ShadowBlur");
            }
        }
    
        [ClientName("actualShadowBlur")]
		public double ActualShadowBlur {
            get {
                return _actualShadowBlur;
            }

            set {
                _actualShadowBlur = value;
                MarkDirty("ActualShadowBlur");
            }
        }
    
        /// <summary>
        /// Takes the color as a string. The metadata key "ShadowColor" maps it to the "Color" type,
        /// and no parsing happens in this setter.
        /// </summary>
        [ClientName("shadowColor")]
		public string ShadowColor {
            get {
                return _shadowColor;
            }

            set {
                _shadowColor = value;
                MarkDirty("ShadowColor");
            }
        }
    
        [ClientName("actualShadowColor")]
		public string ActualShadowColor {
            get {
                return _actualShadowColor;
            }

            set {
                _actualShadowColor = value;
                MarkDirty("ActualShadowColor");
            }
        }
    
        [ClientName("useSingleShadow")]
		public bool UseSingleShadow {
            get {
                return _useSingleShadow;
            }

            set {
                _useSingleShadow = value;
                MarkDirty("UseSingleShadow");
            }
        }
    
        [ClientName("actualUseSingleShadow")]
		public bool ActualUseSingleShadow {
            get {
                return _actualUseSingleShadow;
            }

            set {
                _actualUseSingleShadow = value;
                MarkDirty("ActualUseSingleShadow");
            }
        }
    
        [ClientName("shadowOffsetX")]
		public double ShadowOffsetX {
            get {
                return _shadowOffsetX;
            }

            set {
                _shadowOffsetX = value;
                MarkDirty("ShadowOffsetX");
            }
        }
    
        [ClientName("actualShadowOffsetX")]
		public double ActualShadowOffsetX {
            get {
                return _actualShadowOffsetX;
            }

            set {
                _actualShadowOffsetX = value;
                MarkDirty("ActualShadowOffsetX");
            }
        }
    
        [ClientName("shadowOffsetY")]
		public double ShadowOffsetY {
            get {
                return _shadowOffsetY;
            }

            set {
                _shadowOffsetY = value;
                MarkDirty("ShadowOffsetY");
            }
        }
    
        [ClientName("actualShadowOffsetY")]
		public double ActualShadowOffsetY {
            get {
                return _actualShadowOffsetY;
            }

            set {
                _actualShadowOffsetY = value;
                MarkDirty("ActualShadowOffsetY");
            }
        }
    
        /// <summary>
        /// The Ref suffix is part of both the property name and the metadata key. FillMetadata
        /// gives this key a DataRef entry, not a plain type.
        /// </summary>
        [ClientName("legendItemBadgeTemplateRef")]
		public string LegendItemBadgeTemplateRef {
            get {
                return _legendItemBadgeTemplateRef;
            }

            set {
                _legendItemBadgeTemplateRef = value;
                MarkDirty("LegendItemBadgeTemplateRef");
            }
        }
    
        [ClientName("actualLegendItemBadgeTemplateRef")]
		public string ActualLegendItemBadgeTemplateRef {
            get {
                return _actualLegendItemBadgeTemplateRef;
            }

            set {
                _actualLegendItemBadgeTemplateRef = value;
                MarkDirty("ActualLegendItemBadgeTemplateRef");
            }
        }
    
        [ClientName("legendItemTemplateRef")]
		public string LegendItemTemplateRef {
            get {
                return _legendItemTemplateRef;
            }

            set {
                _legendItemTemplateRef = value;
                MarkDirty("LegendItemTemplateRef");
            }
        }
    
        [ClientName("actualLegendItemTemplateRef")]
		public string ActualLegendItemTemplateRef {
            get {
                return _actualLegendItemTemplateRef;
            }

            set {
                _actualLegendItemTemplateRef = value;
                MarkDirty("ActualLegendItemTemplateRef");
            }
        }
    
        /// <summary>
        /// Its metadata has a companion key, LegendItemVisibility@names, that the setter does not
        /// consult.
        /// </summary>
        [ClientName("legendItemVisibility")]
		public string LegendItemVisibility {
            get {
                return _legendItemVisibility;
            }

            set {
                _legendItemVisibility = value;
                MarkDirty("LegendItemVisibility");
            }
        }
    
        [ClientName("actualLegendItemVisibility")]
		public string ActualLegendItemVisibility {
            get {
                return _actualLegendItemVisibility;
            }

            set {
                _actualLegendItemVisibility = value;
                MarkDirty("ActualLegendItemVisibility");
            }
        }
    
        [ClientName("markerBrush")]
		public string MarkerBrush {
            get {
                return _markerBrush;
            }

            set {
                _markerBrush = value;
                MarkDirty("MarkerBrush");
            }
        }
    
        [ClientName("actualMarkerBrush")]
		public string ActualMarkerBrush {
            get {
                return _actualMarkerBrush;
            }

            set {
                _actualMarkerBrush = value;
                MarkDirty("ActualMarkerBrush");
            }
        }
    
        [ClientName("markerOutline")]
		public string MarkerOutline {
            get {
                return _markerOutline;
            }

            set {
                _markerOutline = value;
                MarkDirty("MarkerOutline");
            }
        }
    
        [ClientName("actualMarkerOutline")]
		public string ActualMarkerOutline {
            get {
                return _actualMarkerOutline;
            }

            set {
                _actualMarkerOutline = value;
                MarkDirty("ActualMarkerOutline");
            }
        }
    
        [ClientName("markerTemplateRef")]
		public string MarkerTemplateRef {
            get {
                return _markerTemplateRef;
            }

            set {
                _markerTemplateRef = value;
                MarkDirty("MarkerTemplateRef");
            }
        }
    
        [ClientName("actualMarkerTemplateRef")]
		public string ActualMarkerTemplateRef {
            get {
                return _actualMarkerTemplateRef;
            }

            set {
                _actualMarkerTemplateRef = value;
                MarkDirty("ActualMarkerTemplateRef");
            }
        }
    
        /// <summary>
        /// The property holds a string, while FillMetadata types the key as
        /// ExportedType:string:MarkerType with its own names list.
        /// </summary>
        [ClientName("markerType")]
		public string MarkerType {
            get {
                return _markerType;
            }

            set {
                _markerType = value;
                MarkDirty("MarkerType");
            }
        }
    
        [ClientName("actualMarkerType")]
		public string ActualMarkerType {
            get {
                return _actualMarkerType;
            }

            set {
                _actualMarkerType = value;
                MarkDirty("ActualMarkerType");
            }
        }
    
        /// <summary>
        /// Has no Actual counterpart, unlike most settings here, and is typed "String" in the
        /// metadata.
        /// </summary>
        [ClientName("name")]
		public string Name {
            get {
                return _name;
            }

            set {
                _name = value;
                MarkDirty("Name");
            }
        }
    
        /// <summary>
        /// Like every double setter here, stores the value unchanged; no clamping to the 0 to 1
        /// range happens in this class.
        /// </summary>
        [ClientName("opacity")]
		public double Opacity {
            get {
                return _opacity;
            }

            set {
                _opacity = value;
                MarkDirty("Opacity");
            }
        }
    
        [ClientName("actualOpacity")]
		public double ActualOpacity {
            get {
                return _actualOpacity;
            }

            set {
                _actualOpacity = value;
                MarkDirty("ActualOpacity");
            }
        }
    
        [ClientName("outline")]
		public string Outline {
            get {
                return _outline;
            }

            set {
                _outline = value;
                MarkDirty("Outline");
            }
        }
    
        [ClientName("actualOutline")]
		public string ActualOutline {
            get {
                return _actualOutline;
            }

            set {
                _actualOutline = value;
                MarkDirty("ActualOutline");
            }
        }
    
        [ClientName("areaFillOpacity")]
		public double AreaFillOpacity {
            get {
                return _areaFillOpacity;
            }

            set {
                _areaFillOpacity = value;
                MarkDirty("AreaFillOpacity");
            }
        }
    
        [ClientName("actualAreaFillOpacity")]
		public double ActualAreaFillOpacity {
            get {
                return _actualAreaFillOpacity;
            }

            set {
                _actualAreaFillOpacity = value;
                MarkDirty("ActualAreaFillOpacity");
            }
        }
    
        [ClientName("markerFillOpacity")]
		public double MarkerFillOpacity {
            get {
                return _markerFillOpacity;
            }

            set {
                _markerFillOpacity = value;
                MarkDirty("MarkerFillOpacity");
            }
        }
    
        [ClientName("actualMarkerFillOpacity")]
		public double ActualMarkerFillOpacity {
            get {
                return _actualMarkerFillOpacity;
            }

            set {
                _actualMarkerFillOpacity = value;
                MarkDirty("ActualMarkerFillOpacity");
            }
        }
    
        /// <summary>
        /// OutlineMode and ActualOutlineMode are marked dirty under separate names, so changing one
        /// never marks the other.
        /// </summary>
        [ClientName("outlineMode")]
		public string OutlineMode {
            get {
                return _outlineMode;
            }

            set {
                _outlineMode = value;
                MarkDirty("OutlineMode");
            }
        }
    
        [ClientName("actualOutlineMode")]
		public string ActualOutlineMode {
            get {
                return _actualOutlineMode;
            }

            set {
                _actualOutlineMode = value;
                MarkDirty("ActualOutlineMode");
            }
        }
    
        [ClientName("highlightingFadeOpacity")]
		public double HighlightingFadeOpacity {
            get {
                return _highlightingFadeOpacity;
            }

            set {
                _highlightingFadeOpacity = value;
                MarkDirty("HighlightingFadeOpacity");
            }
        }
    
        [ClientName("actualHighlightingFadeOpacity")]
		public double ActualHighlightingFadeOpacity {
            get {
                return _actualHighlightingFadeOpacity;
            }

            set {
                _actualHighlightingFadeOpacity = value;
                MarkDirty("ActualHighlightingFadeOpacity");
            }
        }
    
        /// <summary>
        /// RadiusX and RadiusY are independent fields; setting one leaves the other, and both
        /// Actual values, untouched.
        /// </summary>
        [ClientName("radiusX")]
		public double RadiusX {
            get {
                return _radiusX;
            }

            set {
                _radiusX = value;
                MarkDirty("RadiusX");
            }
        }
    
        [ClientName("actualRadiusX")]
		public double ActualRadiusX {
            get {
                return _actualRadiusX;
            }

            set {
                _actualRadiusX = value;
                MarkDirty("ActualRadiusX");
            }
        }
    
        [ClientName("radiusY")]
		public double RadiusY {
            get {
                return _radiusY;
            }

            set {
                _radiusY = value;
                MarkDirty("RadiusY");
            }
        }
    
        [ClientName("actualRadiusY")]
		public double ActualRadiusY {
            get {
                return _actualRadiusY;
            }

            set {
                _actualRadiusY = value;
                MarkDirty("ActualRadiusY");
            }
        }
    
        [ClientName("thickness")]
		public double Thickness {
            get {
                return _thickness;
            }

            set {
                _thickness = value;
                MarkDirty("Thickness");
            }
        }
    
        [ClientName("actualThickness")]
		public double ActualThickness {
            get {
                return _actualThickness;
            }

            set {
                _actualThickness = value;
                MarkDirty("ActualThickness");
            }
        }
    
        [ClientName("markerThickness")]
		public double MarkerThickness {
            get {
                return _markerThickness;
            }

            set {
                _markerThickness = value;
                MarkDirty("MarkerThickness");
            }
        }
    
        [ClientName("actualMarkerThickness")]
		public double ActualMarkerThickness {
            get {
                return _actualMarkerThickness;
            }

            set {
                _actualMarkerThickness = value;
                MarkDirty("ActualMarkerThickness");
            }
        }
    
        /// <summary>
        /// The only Ref property whose metadata value is "(w:Title,wf:Title)DataRef" with no
        /// "::object" suffix; the stored string itself is treated the same as the other Ref strings
        /// in this class.
        /// </summary>
        [ClientName("titleRef")]
		public string TitleRef {
            get {
                return _titleRef;
            }

            set {
                _titleRef = value;
                MarkDirty("TitleRef");
            }
        }
    
        /// <summary>
        /// Typed "String" in the metadata, with no Actual counterpart.
        /// </summary>
        [ClientName("valueMemberPath")]
		public string ValueMemberPath {
            get {
                return _valueMemberPath;
            }

            set {
                _valueMemberPath = value;
                MarkDirty("ValueMemberPath");
            }
        }
    
        [ClientName("visibility")]
		public string Visibility {
            get {
                return _visibility;
            }

            set {
                _visibility = value;
                MarkDirty("Visibility");
            }
        }
    
        [ClientName("actualVisibility")]
		public string ActualVisibility {
            get {
                return _actualVisibility;
            }

            set {
                _actualVisibility = value;
                MarkDirty("ActualVisibility");
            }
        }
    
        /// <summary>
        /// A single brush field with no Actual pair. Nothing in this class fills it from Brush or
        /// from any parent object.
        /// </summary>
        [ClientName("parentOrLocalBrush")]
		public string ParentOrLocalBrush {
            get {
                return _parentOrLocalBrush;
            }

            set {
                _parentOrLocalBrush = value;
                MarkDirty("ParentOrLocalBrush");
            }
        }
    
            /// <summary>
            /// The backing field is _propertyUpdated, without the Ref suffix, while the client
            /// name, the MarkDirty name and the metadata key all carry it. The metadata value
            /// "EventRef::propertyUpdated" marks this string as an event reference.
            /// </summary>
            [ClientName("propertyUpdatedRef")]
		[NativeProperty]
		public string PropertyUpdatedRef {
            get {
                return _propertyUpdated;
            }

            // Stores the event reference string as given and then marks "PropertyUpdatedRef",
            // which matches the metadata key.
            set {
                _propertyUpdated = value;
                MarkDirty("PropertyUpdatedRef");
            }
        }
    }
    
    /// <summary>
    /// Builds the name-to-type dictionary for the description class and registers it, together with
    /// a constructor delegate, with a TypeDescriptionContext. The dictionary is static, so it is
    /// shared by every context this class registers with.
    /// </summary>
    public class StackedFragmentSeriesDescriptionMetadata
    {
        //---------------------------------------
        
        /// <summary>
        /// Contains the metadata for all the fields of control type
        /// </summary>
        private static Dictionary<string, string> _metadata;

        /// <summary>
        /// Called to lazily initialize the metadata dictionaries.
        /// </summary>
        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            // create a shared metadata dictionary
            if (_metadata == null){
                // Created at most once per static lifetime. Later calls, for any context, reuse
                // this same instance without filling it again.
                _metadata = new Dictionary<string, string>();
                // Filled immediately after creation, so the field is never seen empty by later
                // calls that find it non-null.
                FillMetadata(_metadata);
            }

            // The check is done per context, using the shared dictionary as the key. A second
            // Register call with the same context therefore skips the dependency registration
            // below.
            if(context.HasMetadata(_metadata)) {
                // The early return skips only the rest of EnsureMetadata. Register still calls
                // RegisterDescriptionConstructor and context.Register again for a context that
                // already has this metadata.
                return;
            }
            // Marking happens before the dependency is registered. If that registration leads back
            // here with the same context, HasMetadata can then take the early return instead of
            // repeating the work.
            context.MarkSeen(_metadata);

            // register all the metadata that this class depends on 
            PropertyUpdatedEventArgsDescriptionMetadata.Register(context);
        }        
        
        /// <summary>
        /// Fills the specified metadata dictionary with all the description metadata for the StackedFragmentSeriesDescription type. 
        /// </summary>
        /// <param name="metadata">The metadata dictionary to fill.</param>
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // DataSourceRef
            metadata["DataSourceRef"] = "(w:ItemsSource,xam:ItemsSource,wf:ItemsSource)DataRef::object";

            // Brush
            metadata["Brush"] = "Brush";

            // ActualBrush
            metadata["ActualBrush"] = "Brush";

            // IsDropShadowEnabled
            metadata["IsDropShadowEnabled"] = "Boolean";

            // ActualIsDropShadowEnabled
            metadata["ActualIsDropShadowEnabled"] = "Boolean";

            // ShadowBlur
            metadata["ShadowBlur"] = "Number:double";

            // ActualShadowBlur
            metadata["ActualShadowBlur"] = "Number:double";

            // ShadowColor
            metadata["ShadowColor"] = "Color";

            // ActualShadowColor
            metadata["ActualShadowColor"] = "Color";

            // UseSingleShadow
            metadata["UseSingleShadow"] = "Boolean";

            // ActualUseSingleShadow
            metadata["ActualUseSingleShadow"] = "Boolean";

            // ShadowOffsetX
            metadata["ShadowOffsetX"] = "Number:double";

            // ActualShadowOffsetX
            metadata["ActualShadowOffsetX"] = "Number:double";

            // ShadowOffsetY
            metadata["ShadowOffsetY"] = "Number:double";

            // ActualShadowOffsetY
            metadata["ActualShadowOffsetY"] = "Number:double";

            // LegendItemBadgeTemplateRef
            metadata["LegendItemBadgeTemplateRef"] = "(w:LegendItemBadgeTemplate,wf:LegendItemBadgeTemplate)DataRef::object";

            // ActualLegendItemBadgeTemplateRef
            metadata["ActualLegendItemBadgeTemplateRef"] = "(w:ActualLegendItemBadgeTemplate,wf:ActualLegendItemBadgeTemplate)DataRef::object";

            // LegendItemTemplateRef
            metadata["LegendItemTemplateRef"] = "(w:LegendItemTemplate,wf:LegendItemTemplate)DataRef::object";

            // ActualLegendItemTemplateRef
            metadata["ActualLegendItemTemplateRef"] = "(w:ActualLegendItemTemplate,wf:ActualLegendItemTemplate)DataRef::object";

            // LegendItemVisibility
            metadata["LegendItemVisibility"] = "ExportedType:string:Visibility";
            // The companion key is the property key with "@names" appended. Its value is a
            // semicolon-separated list, so "Visible;Collapsed" gives two allowed names. Indexer
            // assignment overwrites any existing entry instead of throwing, so refilling a
            // dictionary is harmless.
            metadata["LegendItemVisibility@names"] = "Visible;Collapsed";

            // ActualLegendItemVisibility
            metadata["ActualLegendItemVisibility"] = "ExportedType:string:Visibility";
            // Uses the same two-name list as LegendItemVisibility; the lists are separate strings
            // and must be edited together to stay equal.
            metadata["ActualLegendItemVisibility@names"] = "Visible;Collapsed";

            // MarkerBrush
            metadata["MarkerBrush"] = "Brush";

            // ActualMarkerBrush
            metadata["ActualMarkerBrush"] = "Brush";

            // MarkerOutline
            metadata["MarkerOutline"] = "Brush";

            // ActualMarkerOutline
            metadata["ActualMarkerOutline"] = "Brush";

            // MarkerTemplateRef
            metadata["MarkerTemplateRef"] = "(w:MarkerTemplate,wf:MarkerTemplate)DataRef::object";

            // ActualMarkerTemplateRef
            metadata["ActualMarkerTemplateRef"] = "(w:ActualMarkerTemplate,wf:ActualMarkerTemplate)DataRef::object";

            // MarkerType
            metadata["MarkerType"] = "ExportedType:string:MarkerType";
            // Splitting on semicolons gives fourteen names. The ActualMarkerType list below
            // repeats the same text, and the two are independent literals.
            metadata["MarkerType@names"] = "Unset;None;Automatic;Circle;Triangle;Pyramid;Square;Diamond;Pentagon;Hexagon;Tetragram;Pentagram;Hexagram;Hidden";

            // ActualMarkerType
            metadata["ActualMarkerType"] = "ExportedType:string:MarkerType";
            // Kept identical to the MarkerType@names list; changing one name list without the
            // other would give the pair different allowed names.
            metadata["ActualMarkerType@names"] = "Unset;None;Automatic;Circle;Triangle;Pyramid;Square;Diamond;Pentagon;Hexagon;Tetragram;Pentagram;Hexagram;Hidden";

            // Name
            metadata["Name"] = "String";

            // Opacity
            metadata["Opacity"] = "Number:double";

            // ActualOpacity
            metadata["ActualOpacity"] = "Number:double";

            // Outline
            metadata["Outline"] = "Brush";

            // ActualOutline
            metadata["ActualOutline"] = "Brush";

            // AreaFillOpacity
            metadata["AreaFillOpacity"] = "Number:double";

            // ActualAreaFillOpacity
            metadata["ActualAreaFillOpacity"] = "Number:double";

            // MarkerFillOpacity
            metadata["MarkerFillOpacity"] = "Number:double";

            // ActualMarkerFillOpacity
            metadata["ActualMarkerFillOpacity"] = "Number:double";

            // OutlineMode
            metadata["OutlineMode"] = "ExportedType:string:SeriesOutlineMode";
            // Three names for OutlineMode, repeated verbatim for ActualOutlineMode below.
            metadata["OutlineMode@names"] = "Auto;Visible;Collapsed";

            // ActualOutlineMode
            metadata["ActualOutlineMode"] = "ExportedType:string:SeriesOutlineMode";
            // Matches the OutlineMode list, so both settings of the pair expose the same three
            // names.
            metadata["ActualOutlineMode@names"] = "Auto;Visible;Collapsed";

            // HighlightingFadeOpacity
            metadata["HighlightingFadeOpacity"] = "Number:double";

            // ActualHighlightingFadeOpacity
            metadata["ActualHighlightingFadeOpacity"] = "Number:double";

            // RadiusX
            metadata["RadiusX"] = "Number:double";

            // ActualRadiusX
            metadata["ActualRadiusX"] = "Number:double";

            // RadiusY
            metadata["RadiusY"] = "Number:double";

            // ActualRadiusY
            metadata["ActualRadiusY"] = "Number:double";

            // Thickness
            metadata["Thickness"] = "Number:double";

            // ActualThickness
            metadata["ActualThickness"] = "Number:double";

            // MarkerThickness
            metadata["MarkerThickness"] = "Number:double";

            // ActualMarkerThickness
            metadata["ActualMarkerThickness"] = "Number:double";

            // TitleRef
            metadata["TitleRef"] = "(w:Title,wf:Title)DataRef";

            // ValueMemberPath
            metadata["ValueMemberPath"] = "String";

            // Visibility
            metadata["Visibility"] = "ExportedType:string:Visibility";
            // The series Visibility pair uses the same two names as the legend item visibility
            // pair, but each entry is a separate literal.
            metadata["Visibility@names"] = "Visible;Collapsed";

            // ActualVisibility
            metadata["ActualVisibility"] = "ExportedType:string:Visibility";
            // Last of the @names entries. Every ExportedType key in this method has one, and no
            // other key does.
            metadata["ActualVisibility@names"] = "Visible;Collapsed";

            // ParentOrLocalBrush
            metadata["ParentOrLocalBrush"] = "Brush";

            // PropertyUpdatedRef
            metadata["PropertyUpdatedRef"] = "EventRef::propertyUpdated";
        }        
        
        /// <summary>
        /// Registers the StackedFragmentSeriesDescription type.
        /// </summary>
        /// <param name="context">The description context.</param>
        public static void Register(TypeDescriptionContext context)
        {
            // register the metadata that this class depends on
            EnsureMetadata(context);

            // Registers a factory under the same key that Type returns. Each call to the delegate
            // creates a fresh description with default fields, with nothing shared between
            // instances.
            context.RegisterDescriptionConstructor("StackedFragmentSeries", delegate {
                // Returns the concrete description type, so a context that builds by this key gets
                // an object whose setters mark dirty as described above.
                return new StackedFragmentSeriesDescription();
            });

            // Passes the shared static dictionary itself, not a new one, so every context receives
            // the same instance.
            context.Register("StackedFragmentSeries", _metadata);
        }
    }
    
    /// <summary>
    /// Gives a single public entry point for this type's registration.
    /// </summary>
    [DontObfuscate]
    public class StackedFragmentSeriesDescriptionModule
    {
        /// <summary>
        /// Can be called repeatedly for the same context, with the repeat behavior described in
        /// EnsureMetadata and Register.
        /// </summary>
        public static void Register(TypeDescriptionContext context)
        {
            // Does nothing besides forwarding, so registration order and repeat behavior are
            // exactly those of StackedFragmentSeriesDescriptionMetadata.Register.
            StackedFragmentSeriesDescriptionMetadata.Register(context);
        }
    }
}

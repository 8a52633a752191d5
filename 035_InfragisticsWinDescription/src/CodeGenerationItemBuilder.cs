/*
 * Records the property values of one component type as a flat map keyed by property name, then
 * replays them into a platform code emitter. SetPropertyValue and OnPendingRef fill the map,
 * ResetPropertyValue removes entries, and CreateSubObjectForProperty makes a child builder for a
 * property's type with the same platform, context and container. Emit pushes a name when one is
 * present, writes the type, all simple properties, then StartSubProperties and the complex
 * properties, and closes with EndType. How the type name is spelled depends on the target
 * platform.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Builder class that collects flattened out information about properties of types so code can be generated for them.
    /// </summary>
    internal class CodeGenerationItemBuilder
    {
        private TypeDescriptionContext _context;
        CodeGenerationTargetPlatforms _platform;
        private string _type;
        private object _container;

        /// <summary>
        /// Keyed by the exact property name, so "Name" and "name" are separate entries. Setting a
        /// name again replaces its entry. Emit walks these keys in both of its passes, so emission
        /// order follows the dictionary's enumeration.
        /// </summary>
        private Dictionary<string, CodeGenerationItemBuilderPropertyInfo> _properties = new Dictionary<string, CodeGenerationItemBuilderPropertyInfo>();

        public CodeGenerationItemBuilder(CodeGenerationTargetPlatforms platform, string type, TypeDescriptionContext context, object container)
        {
            _platform = platform;
            _type = type;
            _context = context;
            _container = container;
        }

        /// <summary>
        /// The child's type comes from the property's metadata: SpecificExternalType when set,
        /// otherwise SpecificType.
        /// </summary>
        internal CodeGenerationItemBuilder CreateSubObjectForProperty(string propertyName)
        {
            var meta = _context.GetMetadata(_type, propertyName);
            return new CodeGenerationItemBuilder(_platform, GetTypeName(meta), _context, _container);
        }
    
        private string GetTypeName(TypeDescriptionMetadata metadata)
        {
            if (metadata.SpecificExternalType == null)
            {
                return metadata.SpecificType;
            }
            return metadata.SpecificExternalType;
        }

        /// <summary>
        /// Replaces any earlier entry for the name, including its SourceRef.
        /// </summary>
        public void SetPropertyValue(string propertyName, TypeDescriptionMetadata propertyMetadata, object value, DescriptionRef sourceRef)
        {
            _properties[propertyName] = new CodeGenerationItemBuilderPropertyInfo() { MetaData = propertyMetadata, Value = value, SourceRef = sourceRef };
        }

        /// <summary>
        /// Keeps any value already set for the property and replaces only the metadata and source
        /// ref. If nothing was set, the value is null.
        /// </summary>
        public void OnPendingRef(string propertyName, TypeDescriptionMetadata propertyMetadata, DescriptionRef sourceRef)
        {
            object value = null;
            if (_properties.ContainsKey(propertyName))
            {
                value = _properties[propertyName].Value;
            }

            _properties[propertyName] = new CodeGenerationItemBuilderPropertyInfo() { MetaData = propertyMetadata, Value = value, SourceRef = sourceRef };
        }

        /// <summary>
        /// Does nothing when the property is absent. The metadata argument is not used.
        /// </summary>
        internal void ResetPropertyValue(string propertyName, TypeDescriptionMetadata propertyMetadata)
        {
            if (_properties.ContainsKey(propertyName))
            {
                _properties.Remove(propertyName);
            }
        }

        /// <summary>
        /// Returns null both for a missing property and for a stored null value.
        /// </summary>
        internal object GetPropertyValue(string propertyName)
        {
            if (_properties.ContainsKey(propertyName))
            {
                return _properties[propertyName].Value;
            }
            return null;
        }

        internal void Emit(CodeGeneratingComponentRendererCodeEmitter emitter, bool isRoot)
        {
            string type = GetItemType();

            // Only the root builder sets the emitter's package name. Child builders write into an
            // emitter whose package is already set.
            if (isRoot)
            {
                string pkg = GetPackageName();
                emitter.PackageName = pkg;
            }

            // Both spellings of the name key are checked, and each one found pushes its value. The
            // name stays pushed across BeginType, both property passes and EndType.
            bool wasNamed = false;     
            if (this._properties.ContainsKey("Name"))
            {
                wasNamed = true;
                object name = this._properties["Name"].Value;
                // The stored value is cast to string, so a name value of any other type throws
                // InvalidCastException.
                emitter.PushName((string)name);
            }

            if (this._properties.ContainsKey("name"))
            {
                wasNamed = true;
                object name = this._properties["name"].Value;
                emitter.PushName((string)name);
            }

            emitter.BeginType(type);
            // Counts only the simple properties actually emitted, so skipped entries and complex
            // properties do not use up an index. For example, with keys "type" (no metadata),
            // "Width", "Series" and "Height", where Series is complex, Width gets 0 and Height
            // gets 1.
            int iSimpleProp = 0;
            foreach (string prop in _properties.Keys)
            {
                CodeGenerationItemBuilderPropertyInfo val = _properties[prop];
                // A "type" key in any letter case with no metadata is skipped in both passes.
                if (val.MetaData == null && prop.ToLower() == "type")
                {
                    continue;
                }
                if (IsSimpleValue(prop, val))
                {
                    emitter.EmitProperty(iSimpleProp, prop, val, this._context);
                    iSimpleProp++;
                }
            }

            // Separates the two passes, so every simple property is emitted before any complex
            // one, whatever their order in the map.
            emitter.StartSubProperties();

            // Indexes only the complex properties, counted separately from iSimpleProp.
            int iProp = 0;
            foreach (string prop in _properties.Keys)
            {
                CodeGenerationItemBuilderPropertyInfo val = _properties[prop];
                if (val.MetaData == null && prop.ToLower() == "type")
                {
                    continue;
                }
                if (IsSimpleValue(prop, val) == false)
                {
                    emitter.EmitSubProperty(iProp, prop, val, this._context);
                    iProp++;
                }
            }

            emitter.EndType(type);

            if (wasNamed)
            {
                emitter.PopName();
            }
        }

        /// <summary>
        /// Decides whether a property is written as a plain value or as a nested sub-property
        /// block.
        /// </summary>
        private bool IsSimpleValue(string prop, CodeGenerationItemBuilderPropertyInfo val)
        {

            // Only a "name" property may lack metadata. Any other property reaches the switch,
            // which reads MetaData.KnownType.
            if (val.MetaData == null && prop.ToLower() == "name")
            {
                return true;
            }

            switch (val.MetaData.KnownType)
            {
                case TypeDescriptionWellKnownType.Boolean:
                case TypeDescriptionWellKnownType.Array:
                    return true;
                // A brush is simple unless its value is a LinearGradientBrush. A null brush counts
                // as simple.
                case TypeDescriptionWellKnownType.Brush:
                    {
                        if (val.Value == null || val.Value is global::Infragistics.Portable.Graphics.Media.LinearGradientBrush == false)
                        {
                            return true;
                        }
                        return false;
                    }
                case TypeDescriptionWellKnownType.BrushCollection:
                    return true;
                // Collections, IList values and data templates are emitted as sub-properties.
                case TypeDescriptionWellKnownType.Collection:
                    return false;
                case TypeDescriptionWellKnownType.Color:
                    return true;
                case TypeDescriptionWellKnownType.ColorCollection:
                    return true;
                case TypeDescriptionWellKnownType.DataRef:
                    return true;
                case TypeDescriptionWellKnownType.DataTemplate:
                    return false;
                case TypeDescriptionWellKnownType.Date:
                    return true;
                case TypeDescriptionWellKnownType.EventRef:
                    return true;
                // An exported type is simple when its external type is "string" or when the value
                // came through a source reference. Otherwise it is emitted as a sub-property.
                case TypeDescriptionWellKnownType.ExportedType:
                    if (val.MetaData.SpecificExternalType == "string")
                    {
                        return true;
                    }
                    else if (val.SourceRef != null)
                    {
                        return true;
                    }
                    return false;
                case TypeDescriptionWellKnownType.IList:
                    return false;
                case TypeDescriptionWellKnownType.MethodRef:
                    return true;
                case TypeDescriptionWellKnownType.Number:
                    return true;
                case TypeDescriptionWellKnownType.Point:
                    return true;
                case TypeDescriptionWellKnownType.Rect:
                    return true; 
                case TypeDescriptionWellKnownType.Size:
                    return true;
                case TypeDescriptionWellKnownType.String:
                    return true;
                case TypeDescriptionWellKnownType.TimeSpan:
                    return true;
                case TypeDescriptionWellKnownType.Unknown:
                    return true;
                case TypeDescriptionWellKnownType.Void:
                    return false;
                // Known types not listed above are emitted as sub-properties.
                default:
                    return false;
            }
        }

        /// <summary>
        /// For WPF and WindowsForms the name comes from the external type of the "_qualifiedName"
        /// metadata, cut to its part after the last dot, for example "A.B.Chart" gives "Chart".
        /// Without that metadata the raw type name is used. Every other platform adds its prefix
        /// and suffix, for example Angular with "Legend" gives "IgxLegendComponent".
        /// </summary>
        private string GetItemType()
        {
            if (_platform == CodeGenerationTargetPlatforms.WPF || _platform == CodeGenerationTargetPlatforms.WindowsForms)
            {
                var meta = this._context.GetMetadata(this._type, "_qualifiedName");
                if (meta != null)
                {
                    string res = meta.SpecificExternalType;
                    int i = res.LastIndexOf(".");
                    if (i >= 0)
                    {
                        return res.Substring(i + 1);
                    }
                    return res;
                }
                return this._type;
            }
            return this.ComponentPrefix + this._type + this.ComponentSuffix;
        }

        /// <summary>
        /// With a "_qualifiedName" of at least three dotted parts, returns the second-to-last part
        /// in lower case, for example "A.Charts.Chart" gives "charts". With fewer parts, or no such
        /// metadata, "Legend" and "ItemLegend" map to "charts" and every other type maps to "core".
        /// </summary>
        private string GetPackageName()
        {
            var meta = this._context.GetMetadata(this._type, "_qualifiedName");
            if (meta != null)
            {
                var split = meta.SpecificExternalType.Split('.');
                if (split.Length > 2)
                {
                    return split[split.Length - 2].ToLower();
                }
            }

            if (_type == "Legend" || _type == "ItemLegend")
            {
                return "charts";
            }

            return "core";
        }

        /// <summary>
        /// GetItemType reads this only for platforms other than WPF and WindowsForms, because it
        /// returns earlier for those two.
        /// </summary>
        protected virtual string ComponentPrefix
        {
            get
            {
                switch (_platform)
                {
                    case CodeGenerationTargetPlatforms.Angular:
                        return "Igx";
                    case CodeGenerationTargetPlatforms.React:
                        return "Igr";
                    case CodeGenerationTargetPlatforms.WebComponents:
                        return "Igc";
                    case CodeGenerationTargetPlatforms.WindowsForms:
                        return "Ultra";
                    case CodeGenerationTargetPlatforms.WPF:
                        return "Xam";
                    default:
                        return "";
                }
            }
        }

        protected virtual string ComponentSuffix
        {
            get
            {
                switch (_platform)
                {
                    case CodeGenerationTargetPlatforms.Angular:
                        return "Component";
                    case CodeGenerationTargetPlatforms.React:
                        return "";
                    case CodeGenerationTargetPlatforms.WebComponents:
                        return "Component";
                    case CodeGenerationTargetPlatforms.WindowsForms:
                        return "";
                    case CodeGenerationTargetPlatforms.WPF:
                        return "";
                    default:
                        return "";
                }
            }
        }
    }

    /// <summary>
    /// One recorded property: its metadata, its value, and the reference it came from, if any.
    /// IsSimpleValue treats a non-null SourceRef on an exported type as a simple value.
    /// </summary>
    internal class CodeGenerationItemBuilderPropertyInfo
    {
        public TypeDescriptionMetadata MetaData { get; set; }
        public object Value { get; set; }

        public DescriptionRef SourceRef { get; internal set; }
    }
}

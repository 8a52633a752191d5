using System;
using System.Collections.Generic;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// The platform a description is rendered for; it picks platform-specific property names and
    /// transforms out of the metadata.
    /// </summary>
    public enum TypeDescriptionPlatform
    {
        WindowsForms,
        WPF,
        Angular,
        React,
        WebComponents
    }

    /// <summary>
    /// The kind of value a described property holds, the first part of a metadata string.
    /// </summary>
    public enum TypeDescriptionWellKnownType
    {
        Unknown,
        Boolean,
        Number,
        String,
        Array,
        Brush,
        BrushCollection,
        Color,
        ColorCollection,
        Collection,
        IList,
        DataRef,
        EventRef,
        MethodRef,
        DataTemplate,
        Date,
        ExportedType,
        Point,
        Rect,
        Size,
        TimeSpan,
        Void
    }

    /// <summary>
    /// Converts a described property value into the form a platform expects, by the transform name
    /// that the property's metadata gives.
    /// </summary>
    public interface ITypeDescriptionPropertyTransforms
    {
        object Transform(TypeDescriptionPlatform platform, object propertyValue, DescriptionTreeAction action);
    }

    /// <summary>
    /// The parsed metadata of one property of a described type. A metadata string reads
    /// "(platform:Name,...)KnownType:SpecificExternalType:SpecificType:CollectionElementType", where
    /// every part after the known type may be left out or empty, e.g. "Number:double",
    /// "ExportedType:string:Visibility" (an enumeration), "EventRef::seriesCreated" (the event's
    /// client name) or "Collection:StackedFragmentSeries:StackedSeriesCollection:StackedFragmentSeries".
    /// Sibling keys "Property@names" list an enumeration's values and "Property@transform" names the
    /// transform ("Name" for every platform, or "w:Name,wf:Name,web:Name").
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class TypeDescriptionMetadata
    {
        private Dictionary<string, string> _platformNames = new Dictionary<string, string>();
        private Dictionary<string, string> _transforms = new Dictionary<string, string>();

        public string OwningType { get; private set; }

        public string PropertyName { get; private set; }

        public TypeDescriptionWellKnownType KnownType { get; private set; }

        public string SpecificType { get; private set; }

        public string SpecificExternalType { get; private set; }

        public string CollectionElementType { get; private set; }

        /// <summary>
        /// The allowed values of an enumeration, or null.
        /// </summary>
        public string[] EnumNames { get; private set; }

        internal static TypeDescriptionMetadata Parse(string owningType, string propertyName, string value, IDictionary<string, string> all)
        {
            TypeDescriptionMetadata md = new TypeDescriptionMetadata();
            md.OwningType = owningType;
            md.PropertyName = propertyName;

            if (value.StartsWith("("))
            {
                int end = value.IndexOf(')');
                ParsePlatformList(value.Substring(1, end - 1), md._platformNames);
                value = value.Substring(end + 1);
            }

            string[] parts = value.Split(':');
            TypeDescriptionWellKnownType known;
            md.KnownType = Enum.TryParse(parts[0], out known) ? known : TypeDescriptionWellKnownType.Unknown;
            md.SpecificExternalType = Part(parts, 1);
            md.SpecificType = Part(parts, 2);
            md.CollectionElementType = Part(parts, 3);

            string names;
            if (all != null && all.TryGetValue(propertyName + "@names", out names))
            {
                md.EnumNames = names.Split(';');
            }
            string transforms;
            if (all != null && all.TryGetValue(propertyName + "@transform", out transforms))
            {
                if (transforms.Contains(":"))
                {
                    ParsePlatformList(transforms, md._transforms);
                }
                else
                {
                    md._transforms["*"] = transforms;
                }
            }
            return md;
        }

        private static string Part(string[] parts, int index)
        {
            if (index >= parts.Length || parts[index].Length == 0)
            {
                return null;
            }
            return parts[index];
        }

        private static void ParsePlatformList(string list, Dictionary<string, string> target)
        {
            foreach (string entry in list.Split(','))
            {
                int colon = entry.IndexOf(':');
                if (colon > 0)
                {
                    target[entry.Substring(0, colon).Trim()] = entry.Substring(colon + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The short code a metadata string uses for a platform: "w" WPF, "wf" Windows Forms and
        /// "web" the three web platforms.
        /// </summary>
        private static string PlatformCode(TypeDescriptionPlatform platform)
        {
            switch (platform)
            {
                case TypeDescriptionPlatform.WPF:
                    return "w";
                case TypeDescriptionPlatform.WindowsForms:
                    return "wf";
                default:
                    return "web";
            }
        }

        /// <summary>
        /// The name the property has on the platform's control, or null when the metadata gives
        /// none.
        /// </summary>
        public string GetPlatformPropertyName(TypeDescriptionPlatform platform)
        {
            string name;
            return this._platformNames.TryGetValue(PlatformCode(platform), out name) ? name : null;
        }

        public string GetTransformName(TypeDescriptionPlatform platform)
        {
            string name;
            if (this._transforms.TryGetValue(PlatformCode(platform), out name))
            {
                return name;
            }
            return this._transforms.TryGetValue("*", out name) ? name : null;
        }
    }

    /// <summary>
    /// Holds the metadata and the description constructors of the described types a renderer
    /// knows. Modules and metadata classes register their types into it.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class TypeDescriptionContext
    {
        private Dictionary<string, Dictionary<string, string>> _types = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<string, Func<Description>> _constructors = new Dictionary<string, Func<Description>>();
        private HashSet<Dictionary<string, string>> _seen = new HashSet<Dictionary<string, string>>();
        private Dictionary<string, TypeDescriptionMetadata> _parsed = new Dictionary<string, TypeDescriptionMetadata>();

        public TypeDescriptionContext(IComponentRendererAdapter adapter, TypeDescriptionPlatform platform)
        {
            this.Adapter = adapter;
            this.Platform = platform;
        }

        public IComponentRendererAdapter Adapter { get; private set; }

        public TypeDescriptionPlatform Platform { get; private set; }

        public bool HasMetadata(Dictionary<string, string> metadata)
        {
            return this._seen.Contains(metadata);
        }

        public void MarkSeen(Dictionary<string, string> metadata)
        {
            this._seen.Add(metadata);
        }

        public void Register(string type, Dictionary<string, string> metadata)
        {
            this._types[type] = metadata;
            this.MarkSeen(metadata);
            // Parsed entries of an earlier registration under this name are dropped.
            string prefix = type + ".";
            List<string> stale = new List<string>();
            foreach (string key in this._parsed.Keys)
            {
                if (key.StartsWith(prefix, StringComparison.Ordinal))
                {
                    stale.Add(key);
                }
            }
            foreach (string key in stale)
            {
                this._parsed.Remove(key);
            }
        }

        public void RegisterDescriptionConstructor(string type, Func<Description> constructor)
        {
            this._constructors[type] = constructor;
        }

        public bool IsTypeRegistered(string type)
        {
            return type != null && this._types.ContainsKey(type);
        }

        /// <summary>
        /// A new empty description of the named type, or null when no constructor is registered.
        /// </summary>
        public Description CreateDescription(string type)
        {
            Func<Description> constructor;
            if (type != null && this._constructors.TryGetValue(type, out constructor))
            {
                return constructor();
            }
            return null;
        }

        /// <summary>
        /// The metadata of a property of a registered type, or null when the type or the property
        /// is unknown.
        /// </summary>
        public TypeDescriptionMetadata GetMetadata(string type, string propertyName)
        {
            if (type == null || propertyName == null)
            {
                return null;
            }
            string key = type + "." + propertyName;
            TypeDescriptionMetadata md;
            if (this._parsed.TryGetValue(key, out md))
            {
                return md;
            }
            Dictionary<string, string> metadata;
            string value;
            if (!this._types.TryGetValue(type, out metadata) || !metadata.TryGetValue(propertyName, out value))
            {
                return null;
            }
            md = TypeDescriptionMetadata.Parse(type, propertyName, value, metadata);
            this._parsed[key] = md;
            return md;
        }

        /// <summary>
        /// True when the type also describes the property by the name of what it refers to
        /// ("XAxis" has "XAxisName"), so a platform can bind it by name.
        /// </summary>
        public bool HasNameBinding(string type, string propertyName)
        {
            return this.GetMetadata(type, propertyName + "Name") != null;
        }
    }
}

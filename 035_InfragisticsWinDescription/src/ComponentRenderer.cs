using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Renders descriptions (description objects, or their JSON form) into a container through an
    /// adapter: the adapter creates the platform objects and sets their properties, the renderer
    /// reads the descriptions, converts each value by the property's metadata and connects named
    /// references to the values provided for them.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class ComponentRenderer
    {
        /// <summary>
        /// One state per container, found by the container's own equality; ClearContainer empties a
        /// state but keeps its entry.
        /// </summary>
        private Dictionary<object, ComponentRendererContainerState> _states = new Dictionary<object, ComponentRendererContainerState>();

        public ComponentRenderer()
        {
            this.Platform = TypeDescriptionPlatform.WindowsForms;
            this.Adapter = new WinFormsComponentRendererAdapter();
            // The context is built after the adapter and platform because it takes both.
            // Subclasses replace all three through the protected setters.
            this.Context = new TypeDescriptionContext(this.Adapter, this.Platform);
        }

        public IComponentRendererAdapter Adapter { get; protected set; }

        public TypeDescriptionContext Context { get; protected set; }

        public TypeDescriptionPlatform Platform { get; protected set; }

        public ITypeDescriptionPropertyTransforms Transformer { get; set; }

        /// <summary>
        /// The containers rendered into, each with what was rendered there.
        /// </summary>
        internal Dictionary<object, ComponentRendererContainerState> States
        {
            get { return this._states; }
        }

        #region Overridables

        /// <summary>
        /// True when property names of a description are always used in Pascal case, whatever case
        /// the JSON gives them in.
        /// </summary>
        protected virtual bool ShouldForcePascal()
        {
            // Other platforms keep the case the JSON gives.
            return this.Platform == TypeDescriptionPlatform.WindowsForms || this.Platform == TypeDescriptionPlatform.WPF;
        }

        /// <summary>
        /// A transform for the values of member path properties, or null to keep them as given.
        /// </summary>
        protected virtual Func<string, string> ResolveCustomMemberPathTransformer()
        {
            return null;
        }

        /// <summary>
        /// The element type of the arrays created for Array properties.
        /// </summary>
        protected virtual Type GetObjectTypeForArray(string specificType)
        {
            // A null or unresolved type gives object arrays.
            Type t = specificType == null ? null : this.Adapter.GetObjectType(specificType, this.Context);
            return t ?? typeof(object);
        }

        /// <summary>
        /// Registers the description module of each listed module ("package/NameModule" registers
        /// NameDescriptionModule).
        /// </summary>
        internal virtual bool ProcessModules(JsonDictionaryItem modules)
        {
            JsonDictionaryArray arr = modules as JsonDictionaryArray;
            if (arr == null)
            {
                return false;
            }
            foreach (JsonDictionaryItem item in arr.Items)
            {
                JsonDictionaryValue v = item as JsonDictionaryValue;
                if (v == null || v.Value == null)
                {
                    continue;
                }
                // One entry may list several modules separated by commas. "pkg/ChartModule"
                // registers ChartDescriptionModule, a name already ending in DescriptionModule is
                // kept, and a name not ending in Module is used as given.
                foreach (string entry in v.Value.ToString().Split(','))
                {
                    string name = entry.Trim();
                    int slash = name.LastIndexOf('/');
                    if (slash >= 0)
                    {
                        name = name.Substring(slash + 1);
                    }
                    if (name.EndsWith("Module") && !name.EndsWith("DescriptionModule"))
                    {
                        name = name.Substring(0, name.Length - "Module".Length) + "DescriptionModule";
                    }
                    // The result is ignored, so a module whose type or Register method is not
                    // found is skipped without error.
                    this.RegisterModule(name);
                }
            }
            return true;
        }

        internal virtual bool ProcessStrings(JsonDictionaryItem strings)
        {
            return strings is JsonDictionaryObject;
        }

        internal virtual bool ProcessRefs(JsonDictionaryItem refs)
        {
            return refs is JsonDictionaryObject;
        }

        #endregion // Overridables

        private bool RegisterModule(string name)
        {
            // This assembly is searched first, then every loaded assembly, and the first match
            // wins. The type must sit in this namespace and have a public static
            // Register(TypeDescriptionContext).
            Type t = typeof(ComponentRenderer).Assembly.GetType(typeof(ComponentRenderer).Namespace + "." + name);
            if (t == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(typeof(ComponentRenderer).Namespace + "." + name);
                    if (t != null)
                    {
                        break;
                    }
                }
            }
            MethodInfo register = t == null ? null : t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(TypeDescriptionContext) }, null);
            if (register == null)
            {
                return false;
            }
            register.Invoke(null, new object[] { this.Context });
            return true;
        }

        #region Loading and rendering

        /// <summary>
        /// Loads a JSON document of the form {"modules": [...], "strings": {...}, "refs": {...},
        /// "descriptions": {"id": {"type": "...", ...}, ...}} and renders each description into the
        /// container that createContainer makes for its id.
        /// </summary>
        public void LoadJson(string json, Func<string, object> createContainer)
        {
            JsonDictionaryObject doc = new JsonDictionaryParser().Parse(json) as JsonDictionaryObject;
            if (doc == null)
            {
                throw new FormatException("The description document must be a JSON object.");
            }
            // Modules come before the descriptions so that their types are registered and their
            // metadata found when the descriptions render.
            if (doc.ContainsKey("modules"))
            {
                this.ProcessModules(doc["modules"]);
            }
            if (doc.ContainsKey("strings"))
            {
                this.ProcessStrings(doc["strings"]);
            }
            if (doc.ContainsKey("refs"))
            {
                this.ProcessRefs(doc["refs"]);
            }
            // A missing or non-object "descriptions" renders nothing.
            JsonDictionaryObject descriptions = doc["descriptions"] as JsonDictionaryObject;
            if (descriptions == null)
            {
                return;
            }
            foreach (string id in descriptions.GetKeys())
            {
                JsonDictionaryObject description = descriptions[id] as JsonDictionaryObject;
                if (description != null)
                {
                    // createContainer is called only for ids whose value is a JSON object.
                    this.RenderJson(createContainer(id), description);
                }
            }
        }

        /// <summary>
        /// Renders a description into the container, replacing what was rendered there before.
        /// Values already provided for refs stay and are applied to the new objects.
        /// </summary>
        public void Render(Description description, Control container)
        {
            if (description == null)
            {
                this.ClearContainer(container);
                return;
            }
            // The description is stored before rendering.
            this.GetState(container).Description = description;
            this.RenderJson(container, ToJson(description));
        }

        /// <summary>
        /// Removes what was rendered into the container.
        /// </summary>
        public void ClearContainer(object container)
        {
            ComponentRendererContainerState state = this.GetState(container);
            state.Bindings.Clear();
            state.Named.Clear();
            state.Description = null;
            this.Adapter.RemoveRootItem(container, this.Context, (b) => { });
        }

        private void RenderJson(object container, JsonDictionaryObject description)
        {
            ComponentRendererContainerState state = this.GetState(container);
            // Bindings and named elements of the previous render are dropped so ref updates no
            // longer reach the old objects. Refs stay, with the values provided for them.
            state.Bindings.Clear();
            state.Named.Clear();
            state.RootJson = description;
            string type = GetJsonType(description, null);
            // The root's properties are applied in the continuation, which the adapter may run
            // later; state and type are captured for it.
            this.Adapter.ReplaceRootItem(container, type, this.Context, (b) =>
            {
                object root = this.Adapter.GetRootObject(container);
                if (root != null)
                {
                    this.ApplyObject(state, container, root, type, description);
                }
                // Flushed even when no root was created.
                this.Adapter.FlushChanges(container);
            });
        }

        private ComponentRendererContainerState GetState(object container)
        {
            ComponentRendererContainerState state;
            if (!this._states.TryGetValue(container, out state))
            {
                state = new ComponentRendererContainerState();
                // Any call with an unknown container creates its state.
                this._states[container] = state;
            }
            return state;
        }

        private static string GetJsonType(JsonDictionaryObject obj, string fallback)
        {
            // Without a "type" value the fallback is returned; for a root description that is
            // null.
            JsonDictionaryValue t = obj["type"] as JsonDictionaryValue;
            if (t != null && t.Value != null)
            {
                return t.Value.ToString();
            }
            return fallback;
        }

        private void ApplyObject(ComponentRendererContainerState state, object container, object target, string type, JsonDictionaryObject obj)
        {
            // A first pass puts every property but "type" into the node before any is set, so the
            // transformer sees the sibling values of each property.
            bool pascal = this.ShouldForcePascal();
            DescriptionTreeNode node = new DescriptionTreeNode(type);
            string[] keys = obj.GetKeys();
            foreach (string key in keys)
            {
                if (key != "type")
                {
                    node.Set(pascal ? CodeGeneratingComponentRenderer.Pascalify(key) : key, ToPlain(obj[key]));
                }
            }

            foreach (string key in keys)
            {
                if (key == "type")
                {
                    continue;
                }
                string name = pascal ? CodeGeneratingComponentRenderer.Pascalify(key) : key;
                // Metadata is always looked up by the Pascal name, even when the platform keeps
                // the JSON case for the target name.
                TypeDescriptionMetadata md = this.Context.GetMetadata(type, CodeGeneratingComponentRenderer.Pascalify(key));
                // On an unregistered type every property passes with null metadata. "name" is set
                // even when not described, so the element can stand for the ref of that name.
                if (md == null && this.Context.IsTypeRegistered(type) && !string.Equals(key, "name", StringComparison.OrdinalIgnoreCase))
                {
                    // A property the registered type does not describe is not rendered.
                    continue;
                }
                string targetName = this.GetTargetPropertyName(name, md);
                JsonDictionaryItem item = obj[key];

                DescriptionRef sourceRef = null;
                object value = this.ConvertValue(state, container, item, md, name, out sourceRef);
                // Ref values are not transformed; they are set as provided.
                if (this.Transformer != null && sourceRef == null)
                {
                    value = this.Transformer.Transform(this.Platform, value, new DescriptionTreeAction(node, name, md));
                }

                // The binding is recorded first so that a value provided later reaches this
                // property. A ref without a value yet goes to the adapter as pending.
                if (sourceRef != null)
                {
                    ComponentRendererBinding binding = new ComponentRendererBinding(sourceRef, target, targetName, md);
                    state.Bindings.Add(binding);
                    if (sourceRef.HasValue)
                    {
                        this.Adapter.SetPropertyValue(target, targetName, md, sourceRef.Value, null, sourceRef);
                    }
                    else
                    {
                        this.Adapter.OnPendingRef(target, targetName, md, sourceRef);
                    }
                    continue;
                }

                if (md != null && (md.KnownType == TypeDescriptionWellKnownType.Collection || md.KnownType == TypeDescriptionWellKnownType.IList))
                {
                    this.Adapter.SetOrUpdateCollectionOnTarget(container, targetName, md, this.Context, target, value);
                }
                else
                {
                    this.Adapter.SetPropertyValue(target, targetName, md, value, null, null);
                }

                // Registered after the value is set. A ref used earlier in the render is resolved
                // now through ApplyRef; one used later is resolved in GetRef.
                if (string.Equals(name, "Name", StringComparison.OrdinalIgnoreCase) && value is string)
                {
                    this.OnElementNamed(state, (string)value, target);
                }
            }
        }

        /// <summary>
        /// The name the adapter sets: the platform's own name from the metadata, else, for an event
        /// reference, the event's name, else the description's name.
        /// </summary>
        private string GetTargetPropertyName(string name, TypeDescriptionMetadata md)
        {
            if (md == null)
            {
                return name;
            }
            string platformName = md.GetPlatformPropertyName(this.Platform);
            if (platformName != null)
            {
                return platformName;
            }
            if (md.KnownType == TypeDescriptionWellKnownType.EventRef && md.SpecificType != null)
            {
                // An event reference sets the event named by the metadata's specific type.
                return this.ShouldForcePascal() ? CodeGeneratingComponentRenderer.Pascalify(md.SpecificType) : md.SpecificType;
            }
            // A reference property ("DataSourceRef", "XAxisRef") sets the member without "Ref".
            bool isRef = md.KnownType == TypeDescriptionWellKnownType.DataRef || md.KnownType == TypeDescriptionWellKnownType.EventRef ||
                md.KnownType == TypeDescriptionWellKnownType.MethodRef || md.KnownType == TypeDescriptionWellKnownType.DataTemplate ||
                (md.KnownType == TypeDescriptionWellKnownType.ExportedType && md.SpecificExternalType != "string");
            // "DataSourceRef" sets "DataSource"; a property named just "Ref" keeps its name.
            if (isRef && name.Length > 3 && name.EndsWith("Ref"))
            {
                return name.Substring(0, name.Length - 3);
            }
            return name;
        }

        private object ConvertValue(ComponentRendererContainerState state, object container, JsonDictionaryItem item, TypeDescriptionMetadata md, string name, out DescriptionRef sourceRef)
        {
            sourceRef = null;
            JsonDictionaryValue scalar = item as JsonDictionaryValue;
            object raw = scalar != null ? scalar.Value : null;
            TypeDescriptionWellKnownType kind = md == null ? TypeDescriptionWellKnownType.Unknown : md.KnownType;

            switch (kind)
            {
                case TypeDescriptionWellKnownType.DataRef:
                case TypeDescriptionWellKnownType.EventRef:
                case TypeDescriptionWellKnownType.MethodRef:
                case TypeDescriptionWellKnownType.DataTemplate:
                    // A string names a ref; null is returned and the value reaches the target
                    // through the binding. Anything else is passed through.
                    if (raw is string)
                    {
                        sourceRef = this.GetRef(state, (string)raw);
                        return null;
                    }
                    return raw;
                case TypeDescriptionWellKnownType.Boolean:
                    // A missing value is false, not null.
                    return raw == null ? (object)false : Convert.ToBoolean(raw, CultureInfo.InvariantCulture);
                case TypeDescriptionWellKnownType.Number:
                    if (raw == null)
                    {
                        return null;
                    }
                    // Convert.ToInt32 rounds a JSON double to the nearest even integer on a tie:
                    // 2.5 gives 2, 3.5 gives 4.
                    if (md.SpecificExternalType == "int")
                    {
                        return Convert.ToInt32(raw, CultureInfo.InvariantCulture);
                    }
                    return Convert.ToDouble(raw, CultureInfo.InvariantCulture);
                case TypeDescriptionWellKnownType.String:
                    // Only properties whose name ends in "MemberPath" go through the transform.
                    if (raw is string && name.EndsWith("MemberPath"))
                    {
                        Func<string, string> transformer = this.ResolveCustomMemberPathTransformer();
                        if (transformer != null)
                        {
                            return transformer((string)raw);
                        }
                    }
                    return raw == null ? null : raw.ToString();
                case TypeDescriptionWellKnownType.Color:
                    return raw == null ? null : this.CreateColor(raw.ToString());
                case TypeDescriptionWellKnownType.Brush:
                    return raw == null ? null : this.CreateBrush(raw.ToString());
                case TypeDescriptionWellKnownType.ColorCollection:
                case TypeDescriptionWellKnownType.BrushCollection:
                    {
                        List<object> items = new List<object>();
                        // Either an array of strings or one string split on spaces: "#F00 #00F"
                        // gives two colors.
                        foreach (string s in ToStrings(item))
                        {
                            items.Add(kind == TypeDescriptionWellKnownType.ColorCollection ? this.CreateColor(s) : this.CreateBrush(s));
                        }
                        return kind == TypeDescriptionWellKnownType.ColorCollection
                            ? this.Adapter.CreateColorCollection(items.ToArray())
                            : this.Adapter.CreateBrushCollection(items.ToArray());
                    }
                case TypeDescriptionWellKnownType.Array:
                    {
                        JsonDictionaryArray arr = item as JsonDictionaryArray;
                        if (arr == null)
                        {
                            return null;
                        }
                        // Elements not of the element type are changed with Convert.ChangeType,
                        // which throws when the value cannot be converted.
                        Array result = Array.CreateInstance(this.GetObjectTypeForArray(md.SpecificExternalType), arr.Items.Length);
                        for (int i = 0; i < arr.Items.Length; i++)
                        {
                            object v = ToPlain(arr.Items[i]);
                            if (v != null && result.GetType().GetElementType() != typeof(object) && !result.GetType().GetElementType().IsInstanceOfType(v))
                            {
                                v = Convert.ChangeType(v, result.GetType().GetElementType(), CultureInfo.InvariantCulture);
                            }
                            result.SetValue(v, i);
                        }
                        return result;
                    }
                case TypeDescriptionWellKnownType.Collection:
                case TypeDescriptionWellKnownType.IList:
                    {
                        List<object> items = new List<object>();
                        JsonDictionaryArray arr = item as JsonDictionaryArray;
                        if (arr != null)
                        {
                            foreach (JsonDictionaryItem element in arr.Items)
                            {
                                // Elements that are not JSON objects, or that the adapter does not
                                // create, are left out of the collection.
                                object created = this.CreateSubObject(state, container, element as JsonDictionaryObject, md.CollectionElementType ?? md.SpecificExternalType);
                                if (created != null)
                                {
                                    items.Add(created);
                                }
                            }
                        }
                        return items;
                    }
                case TypeDescriptionWellKnownType.ExportedType:
                    // An external type of "string" marks an enumeration given by name.
                    if (md.SpecificExternalType == "string")
                    {
                        return raw == null ? null : this.Adapter.CoerceToEnum(md.SpecificType, this.Context, raw.ToString());
                    }
                    if (item is JsonDictionaryObject)
                    {
                        return this.CreateSubObject(state, container, (JsonDictionaryObject)item, md.SpecificExternalType);
                    }
                    if (raw is string)
                    {
                        // A name stands for the described element of that name.
                        sourceRef = this.GetRef(state, (string)raw);
                        return null;
                    }
                    return raw;
                case TypeDescriptionWellKnownType.TimeSpan:
                    // The number is milliseconds: 1500 gives 1.5 seconds.
                    return raw == null ? null : (object)TimeSpan.FromMilliseconds(Convert.ToDouble(raw, CultureInfo.InvariantCulture));
                case TypeDescriptionWellKnownType.Date:
                    return raw == null ? null : (object)DateTime.Parse(raw.ToString(), CultureInfo.InvariantCulture);
                case TypeDescriptionWellKnownType.Point:
                    {
                        // Either an object with named fields or a comma-separated string, such as
                        // "10, 20" for x 10 and y 20.
                        double[] n = ToNumbers(item, "x", "y");
                        return n == null ? null : (object)new Infragistics.Portable.Point(n[0], n[1]);
                    }
                case TypeDescriptionWellKnownType.Size:
                    {
                        double[] n = ToNumbers(item, "width", "height");
                        return n == null ? null : (object)new Infragistics.Portable.Size(n[0], n[1]);
                    }
                case TypeDescriptionWellKnownType.Rect:
                    {
                        double[] n = ToNumbers(item, "left", "top", "width", "height");
                        return n == null ? null : (object)new Infragistics.Portable.Rect(n[0], n[1], n[2], n[3]);
                    }
                default:
                    // An object carrying "type" becomes a nested object even without metadata;
                    // anything else stays plain.
                    if (item is JsonDictionaryObject && ((JsonDictionaryObject)item).ContainsKey("type"))
                    {
                        return this.CreateSubObject(state, container, (JsonDictionaryObject)item, null);
                    }
                    return ToPlain(item);
            }
        }

        private object CreateSubObject(ComponentRendererContainerState state, object container, JsonDictionaryObject obj, string defaultType)
        {
            if (obj == null)
            {
                return null;
            }
            // The object's own "type" wins over the type the metadata gives.
            string type = GetJsonType(obj, defaultType);
            object created = this.Adapter.CreateObject(type, container, this.Context);
            if (created != null)
            {
                this.ApplyObject(state, container, created, type, obj);
            }
            return created;
        }

        private DescriptionRef GetRef(ComponentRendererContainerState state, string name)
        {
            DescriptionRef r;
            // One ref object per name and container, shared by every binding to that name.
            if (!state.Refs.TryGetValue(name, out r))
            {
                r = new DescriptionRef(name);
                state.Refs[name] = r;
            }
            object element;
            // A ref without a value takes the element of that name from the current render.
            // HasSystemValue marks the value as coming from the render, not from the caller.
            if (!r.HasValue && state.Named.TryGetValue(name, out element))
            {
                r.Value = element;
                r.HasValue = true;
                r.HasSystemValue = true;
            }
            return r;
        }

        /// <summary>
        /// A named element is the value of the ref of its name, unless the caller provided one.
        /// </summary>
        private void OnElementNamed(ComponentRendererContainerState state, string name, object element)
        {
            state.Named[name] = element;
            DescriptionRef r;
            // A value the caller provided wins over a named element; only a missing or
            // render-given value is replaced.
            if (state.Refs.TryGetValue(name, out r) && (!r.HasValue || r.HasSystemValue))
            {
                r.Value = element;
                r.HasValue = true;
                r.HasSystemValue = true;
                this.ApplyRef(state, r, null);
            }
        }

        private void ApplyRef(ComponentRendererContainerState state, DescriptionRef r, object oldValue)
        {
            // A copy is iterated so bindings may be added while the adapter sets values.
            foreach (ComponentRendererBinding binding in state.Bindings.ToArray())
            {
                if (binding.Ref == r)
                {
                    this.Adapter.SetPropertyValue(binding.Target, binding.PropertyName, binding.Metadata, r.HasValue ? r.Value : null, oldValue, r);
                }
            }
        }

        #endregion // Loading and rendering

        #region Refs

        /// <summary>
        /// Provides the value of a named ref; every property bound to the ref in the container gets
        /// it, now and in later renders.
        /// </summary>
        public void ProvideRefValue(object container, string name, object value)
        {
            ComponentRendererContainerState state = this.GetState(container);
            DescriptionRef r;
            if (!state.Refs.TryGetValue(name, out r))
            {
                r = new DescriptionRef(name);
                state.Refs[name] = r;
            }
            // The old value goes to the adapter along with the new one.
            object oldValue = r.HasValue ? r.Value : null;
            r.Value = value;
            r.HasValue = true;
            // Marked as the caller's: a later named element does not replace it, and
            // RemoveRefValue may remove it.
            r.HasSystemValue = false;
            // The ref changes on the calling thread; only the property updates are run on the UI
            // thread.
            this.Adapter.OnUIThread(container, () => this.ApplyRef(state, r, oldValue));
        }

        /// <summary>
        /// Removes the value of a named ref; the properties bound to it are set back to null.
        /// </summary>
        public void RemoveRefValue(object container, string name)
        {
            ComponentRendererContainerState state = this.GetState(container);
            DescriptionRef r;
            // Only caller-provided values are removed; a value taken from a named element stays.
            if (!state.Refs.TryGetValue(name, out r) || !r.HasValue || r.HasSystemValue)
            {
                return;
            }
            object oldValue = r.Value;
            r.Value = null;
            r.HasValue = false;
            this.Adapter.OnUIThread(container, () => this.ApplyRef(state, r, oldValue));
        }

        /// <summary>
        /// Removes every ref value provided for the container.
        /// </summary>
        public void ClearRefValues(object container)
        {
            ComponentRendererContainerState state = this.GetState(container);
            foreach (string name in new List<string>(state.Refs.Keys))
            {
                this.RemoveRefValue(container, name);
            }
        }

        /// <summary>
        /// The value provided for a named ref of the container, or null.
        /// </summary>
        public object GetRefValue(object container, string name)
        {
            DescriptionRef r;
            // This includes values taken from named elements, not only provided ones.
            return this.GetState(container).Refs.TryGetValue(name, out r) && r.HasValue ? r.Value : null;
        }

        #endregion // Refs

        #region Values

        private bool IsCodeGeneration
        {
            get { return this.Adapter is CodeGenerationRendererAdapter; }
        }

        /// <summary>
        /// A color from "#RGB", "#RRGGBB", "#AARRGGBB", "rgb(r, g, b)", "rgba(r, g, b, a)" or a known
        /// color name: a portable color for code generation, a GDI+ color for Windows Forms.
        /// </summary>
        private object CreateColor(string text)
        {
            System.Drawing.Color c = ParseColor(text);
            if (this.IsCodeGeneration)
            {
                return Infragistics.Portable.Graphics.Color.FromArgb(c.A, c.R, c.G, c.B);
            }
            return c;
        }

        private object CreateBrush(string text)
        {
            System.Drawing.Color c = ParseColor(text);
            if (this.IsCodeGeneration)
            {
                return new Infragistics.Portable.Graphics.Media.Brush { Color = Infragistics.Portable.Graphics.Color.FromArgb(c.A, c.R, c.G, c.B) };
            }
            return new Infragistics.Win.DataVisualization.SolidColorBrush(c);
        }

        internal static System.Drawing.Color ParseColor(string text)
        {
            string s = text.Trim();
            if (s.StartsWith("#"))
            {
                string hex = s.Substring(1);
                if (hex.Length == 3)
                {
                    // "#F0A" becomes "FF00AA", then "FFFF00AA" with full alpha. Eight digits are
                    // parsed as given, alpha first.
                    hex = "" + hex[0] + hex[0] + hex[1] + hex[1] + hex[2] + hex[2];
                }
                if (hex.Length == 6)
                {
                    hex = "FF" + hex;
                }
                uint argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                // The cast keeps the bits, so alpha FF gives a negative int that FromArgb reads
                // correctly.
                return System.Drawing.Color.FromArgb((int)argb);
            }
            if (s.StartsWith("rgb", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = s.Substring(s.IndexOf('(') + 1).TrimEnd(')').Split(',');
                int r = int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
                int g = int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
                int b = int.Parse(parts[2].Trim(), CultureInfo.InvariantCulture);
                // The alpha is a fraction from 0 to 1: 0.5 gives Math.Round(127.5) = 128.
                int a = parts.Length > 3 ? (int)Math.Round(double.Parse(parts[3].Trim(), CultureInfo.InvariantCulture) * 255) : 255;
                return System.Drawing.Color.FromArgb(a, r, g, b);
            }
            // An unknown name gives a color with all components zero that is not a known color.
            return System.Drawing.Color.FromName(s);
        }

        private static IEnumerable<string> ToStrings(JsonDictionaryItem item)
        {
            JsonDictionaryArray arr = item as JsonDictionaryArray;
            if (arr != null)
            {
                foreach (JsonDictionaryItem i in arr.Items)
                {
                    JsonDictionaryValue v = i as JsonDictionaryValue;
                    if (v != null && v.Value != null)
                    {
                        yield return v.Value.ToString();
                    }
                }
                yield break;
            }
            JsonDictionaryValue value = item as JsonDictionaryValue;
            if (value != null && value.Value != null)
            {
                // A string of several colors separates them by spaces.
                foreach (string s in value.Value.ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    yield return s;
                }
            }
        }

        private static double[] ToNumbers(JsonDictionaryItem item, params string[] names)
        {
            double[] result = new double[names.Length];
            JsonDictionaryObject obj = item as JsonDictionaryObject;
            if (obj != null)
            {
                for (int i = 0; i < names.Length; i++)
                {
                    object v = ToPlain(obj[names[i]]);
                    // A missing field is 0.
                    result[i] = v == null ? 0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);
                }
                return result;
            }
            JsonDictionaryValue value = item as JsonDictionaryValue;
            if (value == null || value.Value == null)
            {
                return null;
            }
            string[] parts = value.Value.ToString().Split(',');
            // Extra parts are ignored and missing ones stay 0: "5" for a point gives (5, 0).
            for (int i = 0; i < names.Length && i < parts.Length; i++)
            {
                result[i] = double.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>
        /// The plain value of a JSON node: a string, double, bool or null, an object[] for an array
        /// and a string-keyed dictionary for an object.
        /// </summary>
        private static object ToPlain(JsonDictionaryItem item)
        {
            if (item is JsonDictionaryValue)
            {
                return ((JsonDictionaryValue)item).Value;
            }
            if (item is JsonDictionaryArray)
            {
                JsonDictionaryItem[] items = ((JsonDictionaryArray)item).Items;
                object[] result = new object[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    result[i] = ToPlain(items[i]);
                }
                return result;
            }
            if (item is JsonDictionaryObject)
            {
                JsonDictionaryObject obj = (JsonDictionaryObject)item;
                Dictionary<string, object> result = new Dictionary<string, object>();
                foreach (string key in obj.GetKeys())
                {
                    result[key] = ToPlain(obj[key]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// The JSON form of a description: its type and the properties that were set on it, nested
        /// descriptions as objects and arrays of them as arrays.
        /// </summary>
        public static JsonDictionaryObject ToJson(Description description)
        {
            JsonDictionaryObject obj = new JsonDictionaryObject();
            obj["type"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = description.GetDescriptionType() };
            // Only properties set on the description are written, so unset ones keep the target's
            // defaults.
            foreach (string name in description.GetDirtyProperties())
            {
                PropertyInfo p = FindProperty(description.GetType(), name);
                if (p != null)
                {
                    obj[name] = ToJsonValue(p.GetValue(description, null));
                }
            }
            return obj;
        }

        /// <summary>
        /// The most derived public property of the name (a description may hide a base property).
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }

        private static JsonDictionaryItem ToJsonValue(object value)
        {
            if (value == null)
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.NullValue };
            }
            if (value is Description)
            {
                return ToJson((Description)value);
            }
            // Strings must be tested before the IConvertible and IEnumerable cases, which a string
            // also matches. Enums are written by name.
            if (value is string || value is Enum || value is char)
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = value.ToString() };
            }
            if (value is bool)
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.BooleanValue, Value = value };
            }
            // Every other convertible value but DateTime becomes a double. A DateTime falls
            // through to its invariant string.
            if (value is IConvertible && !(value is DateTime))
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.NumberValue, Value = Convert.ToDouble(value, CultureInfo.InvariantCulture) };
            }
            if (value is IEnumerable)
            {
                List<JsonDictionaryItem> items = new List<JsonDictionaryItem>();
                foreach (object o in (IEnumerable)value)
                {
                    items.Add(ToJsonValue(o));
                }
                return new JsonDictionaryArray { Items = items.ToArray() };
            }
            // Anything else is written as its invariant string.
            return new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = Convert.ToString(value, CultureInfo.InvariantCulture) };
        }

        #endregion // Values
    }

    /// <summary>
    /// What a renderer keeps for one container: the refs by name, the properties bound to them and
    /// the named elements of the current render.
    /// </summary>
    internal class ComponentRendererContainerState
    {
        public ComponentRendererContainerState()
        {
            this.Refs = new Dictionary<string, DescriptionRef>();
            this.Bindings = new List<ComponentRendererBinding>();
            this.Named = new Dictionary<string, object>();
        }

        public Dictionary<string, DescriptionRef> Refs { get; private set; }

        public List<ComponentRendererBinding> Bindings { get; private set; }

        public Dictionary<string, object> Named { get; private set; }

        /// <summary>
        /// The description and JSON of the latest render into the container.
        /// </summary>
        public Description Description { get; set; }

        public JsonDictionaryObject RootJson { get; set; }
    }

    internal class ComponentRendererBinding
    {
        public ComponentRendererBinding(DescriptionRef r, object target, string propertyName, TypeDescriptionMetadata metadata)
        {
            this.Ref = r;
            this.Target = target;
            this.PropertyName = propertyName;
            this.Metadata = metadata;
        }

        public DescriptionRef Ref { get; private set; }

        public object Target { get; private set; }

        public string PropertyName { get; private set; }

        public TypeDescriptionMetadata Metadata { get; private set; }
    }
}

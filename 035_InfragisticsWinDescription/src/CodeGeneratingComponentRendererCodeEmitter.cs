/*
 * Base class for emitters that turn described component properties into source text. Callers
 * bracket each described type with BeginType/EndType, may push explicit names with
 * PushName/PopName, and call EmitProperty or EmitSubProperty for each property; in this base class
 * those do nothing, and subclasses write the output. GetValueAsString switches on the property's
 * known type to format a value. It leaves the null literal, color format, bindings, arrays and
 * special values to virtual hooks. Four writers hold separate text streams: the main one is read
 * through ToString, and binding fields, binding init code and binding code are appended to
 * callers' builders by the Collect methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Infragistics.Portable;

namespace Infragistics.Win.Description
{
    internal class CodeGeneratingComponentRendererCodeEmitter
    {
        /// <summary>
        /// Shared with all four writers built in the constructor, so every stream is formatted with
        /// the same options.
        /// </summary>
        CodeGenerationRendererOptions _options;
        CodeGeneratingRendererResult _result;
        CodeGeneratingCodeWriter _writer;
        CodeGeneratingCodeWriter _bindingCodeWriter;
        CodeGeneratingCodeWriter _bindingInitCodeWriter;
        CodeGeneratingCodeWriter _bindingFieldsWriter;

        /// <summary>
        /// Hands a referenced property to the shared result. GetEventReference calls this, and so
        /// does GetMethodReference through it. The data and handler emitters later scan a result's
        /// TrackedBindings list.
        /// </summary>
        protected void TrackBinding(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            Result.TrackBinding(val);
        }

        protected CodeGeneratingRendererResult Result
        {
            get
            {
                return _result;
            }
        }

        List<Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo> _bindings = new List<Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo>();

        /// <summary>
        /// Filled by AddTypeImport. It is a List, so a type added twice appears twice. It reaches
        /// CollectImportsOverride only when it holds at least one name.
        /// </summary>
        List<string> _importedTypes = new List<string>();

        /// <summary>
        /// Tracks nesting of BeginType/EndType. CurrentTypeName peeks it, so reading it with no
        /// open type throws InvalidOperationException from Stack.Peek.
        /// </summary>
        Stack<string> _typeNames = new Stack<string>();
        /// <summary>
        /// Names pushed by PushName. While any is present, CurrentName returns the top one instead
        /// of deriving a name from the type.
        /// </summary>
        Stack<string> _currentName = new Stack<string>();

        public CodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
        {
            this._options = options;
            this._result = result;
            this._writer = new CodeGeneratingCodeWriter(_options);
            this._bindingCodeWriter = new CodeGeneratingCodeWriter(_options);
            this._bindingInitCodeWriter = new CodeGeneratingCodeWriter(_options);
            this._bindingFieldsWriter = new CodeGeneratingCodeWriter(_options);
        }

        protected CodeGeneratingCodeWriter Writer
        {
            get
            {
                return _writer;
            }
        }

        protected CodeGeneratingCodeWriter BindingCodeWriter
        {
            get
            {
                return _bindingCodeWriter;
            }
        }

        protected CodeGeneratingCodeWriter BindingInitCodeWriter
        {
            get
            {
                return _bindingInitCodeWriter;
            }
        }

        protected CodeGeneratingCodeWriter BindingFieldsWriter
        {
            get
            {
                return _bindingFieldsWriter;
            }
        }

        protected void AddTypeImport(string typeName)
        {
            this._importedTypes.Add(typeName);
        }

        /// <summary>
        /// True only when metadata exists, its known type is DataRef, EventRef or MethodRef, and a
        /// SourceRef is set. For example, a Number property with a SourceRef, or an EventRef with
        /// no SourceRef, gives false.
        /// </summary>
        protected bool IsBinding(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            if (val.MetaData != null)
            {
                if (val.MetaData.KnownType == Infragistics.Win.Description.TypeDescriptionWellKnownType.DataRef ||
                    val.MetaData.KnownType == Infragistics.Win.Description.TypeDescriptionWellKnownType.EventRef ||
                    val.MetaData.KnownType == Infragistics.Win.Description.TypeDescriptionWellKnownType.MethodRef)
                {
                    if (val.SourceRef != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected string CurrentTypeName
        {
            get
            {
                return _typeNames.Peek();
            }
        }

        /// <summary>
        /// Each call must be matched by one EndType, because IsRoot and CurrentTypeName read the
        /// depth and top of this stack.
        /// </summary>
        public virtual void BeginType(string typeName)
        {
            _typeNames.Push(typeName);
        }

        /// <summary>
        /// Hook called before sub-properties are emitted; empty here.
        /// </summary>
        public virtual void StartSubProperties()
        {
        }

        /// <summary>
        /// Pops whatever is on top without comparing it to typeName, so unbalanced calls shift
        /// every later CurrentTypeName. Popping an empty stack throws.
        /// </summary>
        public virtual void EndType(string typeName)
        {
            _typeNames.Pop();
        }

        /// <summary>
        /// Empty in the base class; subclasses write the property's text, usually through
        /// GetValueAsString.
        /// </summary>
        public virtual void EmitProperty(int simplePropCount, string prop, Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val, Infragistics.Win.Description.TypeDescriptionContext context)
        {

        }

        /// <summary>
        /// Forwards to EmitProperty, so a subclass that overrides only EmitProperty handles
        /// sub-properties the same way.
        /// </summary>
        public virtual void EmitSubProperty(int subPropCount, string prop, Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val, Infragistics.Win.Description.TypeDescriptionContext context)
        {
            EmitProperty(subPropCount, prop, val, context);
        }

        /// <summary>
        /// Returns only the main writer's text; the binding streams are read through the Collect
        /// methods instead.
        /// </summary>
        public override string ToString()
        {
            return _writer.ToString();
        }

        /// <summary>
        /// The literal used for absent values by the DataRef, EventRef, MethodRef, String and
        /// source-ref paths. The Unknown case writes "null" directly and ignores this hook.
        /// </summary>
        protected virtual string GetNullString()
        {
            return "null";
        }

        /// <summary>
        /// Formats a property value as text for the target. With no metadata, Value is cast
        /// straight to string, which throws InvalidCastException for any non-string. A
        /// CodeGenerationSpecialValue is first resolved through ResolveSpecialValue and written
        /// back into val.Value, so the caller's property info is changed.
        /// </summary>
        protected virtual string GetValueAsString(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val, bool isPascal)
        {
            if (val.MetaData == null)
            {
                return (string)val.Value;
            }

            if (val.Value is Infragistics.Win.Description.CodeGenerationSpecialValue)
            {
                val.Value = ResolveSpecialValue(val);
            }

            switch (val.MetaData.KnownType)
            {
                case Win.Description.TypeDescriptionWellKnownType.Array:
                    // Arrays are left wholly to the subclass; the base hook returns an empty
                    // string.
                    return GetArrayLiteral(val);
                case Win.Description.TypeDescriptionWellKnownType.Boolean:
                    // Unboxing cast: a Value that is not a bool throws here.
                    if ((bool)val.Value == false)
                    {
                        return "false";
                    }
                    else
                    {
                        return "true";
                    }
                case Win.Description.TypeDescriptionWellKnownType.Brush:
                    return BrushToString(val);
                case Win.Description.TypeDescriptionWellKnownType.BrushCollection:
                    // Brushes are joined by single spaces. For example, two brushes give "c1 c2",
                    // and an empty list gives "". A null entry contributes "" but still gets its
                    // separating space.
                    string brushes = "";
                    IList brusharr = (IList)val.Value;
                    for (int i = 0; i < brusharr.Count; i++)
                    {
                        if (i >= 1)
                        {
                            brushes += " ";
                        }
                        brushes += BrushObjectToString(brusharr[i]);
                    }
                    return brushes;
                case Win.Description.TypeDescriptionWellKnownType.Collection:
                    // Collections are not formatted as values; reaching this case throws
                    // NotSupportedException.
                    throw new NotSupportedException("shouldn't get here");
                case Win.Description.TypeDescriptionWellKnownType.Color:
                    return ColorToString(val);
                case Win.Description.TypeDescriptionWellKnownType.ColorCollection:
                    // Same joining as BrushCollection: each entry must be a Color, and entries are
                    // separated by one space.
                    string colors = "";
                    IList arr = (IList)val.Value;
                    for (int i = 0; i < arr.Count; i++)
                    {
                        if (i >= 1)
                        {
                            colors += " ";
                        }
                        colors += ColorObjectToString(arr[i]);
                    }
                    return colors;
                case Win.Description.TypeDescriptionWellKnownType.DataRef:
                    // With a SourceRef the value becomes a binding expression. Without one, only a
                    // null Value is handled; a non-null Value breaks out and the method returns
                    // "".
                    if (val.SourceRef != null)
                    {
                        return GetSourceRef(val);
                    }
                    else
                    {
                        if (val.Value == null)
                        {
                            return GetNullString();
                        }
                    }
                    break;
                case Win.Description.TypeDescriptionWellKnownType.DataTemplate:
                    // DataTemplate and Date values throw NotSupportedException rather than
                    // producing text.
                    throw new NotSupportedException("need to figure this out");
                case Win.Description.TypeDescriptionWellKnownType.Date:
                    throw new NotSupportedException("need to figure this out");
                case Win.Description.TypeDescriptionWellKnownType.EventRef:
                    // A named event reference is tracked as a binding and emitted as its bare
                    // name; with no SourceRef the null literal is used.
                    if (val.SourceRef != null)
                    {
                        return GetEventReference(val);
                    }
                    return GetNullString();
                case Win.Description.TypeDescriptionWellKnownType.ExportedType:
                    // An ExportedType whose external type is "string" is written as an enum value.
                    // Otherwise it needs a SourceRef, and without one it throws.
                    if (val.MetaData.SpecificExternalType == "string")
                    {
                        return GetEnumValue(val);
                    }
                    if (val.SourceRef != null)
                    {
                        return GetExportedTypeReference(val);
                    }
                    throw new NotSupportedException("shouldn't get here");
                case Win.Description.TypeDescriptionWellKnownType.IList:
                    throw new NotSupportedException("shouldn't get here");
                case Win.Description.TypeDescriptionWellKnownType.MethodRef:
                    // Same handling as EventRef but goes through GetMethodReference, which
                    // subclasses can override separately.
                    if (val.SourceRef != null)
                    {
                        return GetMethodReference(val);
                    }
                    return GetNullString();
                case Win.Description.TypeDescriptionWellKnownType.Number:
                    return val.Value.ToString();
                case Win.Description.TypeDescriptionWellKnownType.Point:
                    {
                        Infragistics.Portable.Point val2 = (Infragistics.Portable.Point)val.Value;
                        // Written as "X, Y"; for example X 3 and Y 4 give "3, 4".
                        return val2.X + ", " + val2.Y;
                    }
                case Win.Description.TypeDescriptionWellKnownType.Rect:
                    {
                        Infragistics.Portable.Rect val2 = (Infragistics.Portable.Rect)val.Value;
                        // Written as "Left, Top, Width, Height"; for example 0, 0, 100, 50 gives
                        // "0, 0, 100, 50".
                        return val2.Left + ", " + val2.Top + ", " + val2.Width + ", " + val2.Height;
                    }
                case Win.Description.TypeDescriptionWellKnownType.Size:
                    {
                        Infragistics.Portable.Size val2 = (Infragistics.Portable.Size)val.Value;
                        return val2.Width + ", " + val2.Height;
                    }
                case Win.Description.TypeDescriptionWellKnownType.String:
                    // A null string becomes the null literal. Otherwise the text is returned as
                    // is, with no quoting or escaping here.
                    if (val.Value == null)
                    {
                        return GetNullString();
                    }
                    return val.Value.ToString();
                case Win.Description.TypeDescriptionWellKnownType.TimeSpan:
                    return val.Value.ToString();
                case Win.Description.TypeDescriptionWellKnownType.Unknown:
                    if (val.Value == null)
                    {
                        return "null";
                    }
                    return val.Value.ToString();
                case Win.Description.TypeDescriptionWellKnownType.Void:
                    throw new NotSupportedException("shouldn't get here");
            }
            // Reached by the DataRef case when there is no SourceRef but a non-null Value, and by
            // any known type the switch does not list.
            return "";
        }

        protected virtual string GetArrayLiteral(CodeGenerationItemBuilderPropertyInfo val)
        {
            return "";
        }

        protected virtual object ResolveSpecialValue(CodeGenerationItemBuilderPropertyInfo val)
        {
            return val.Value;
        }

        /// <summary>
        /// An empty or null reference name gives the null literal. Otherwise HasSystemValue chooses
        /// an element binding over a plain ref binding. Both hooks return "" in the base class.
        /// </summary>
        private string GetSourceRef(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            if (!String.IsNullOrEmpty(val.SourceRef.Name))
            {
                if (val.SourceRef.HasSystemValue)
                {
                    return GetElementBinding(val);
                }
                return GetRefBinding(val);
            }
            return GetNullString();
        }

        protected virtual string GetRefBinding(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            return "";
        }

        protected virtual string GetElementBinding(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            return "";
        }

        /// <summary>
        /// The reference name is used verbatim as the expression, with no tracking, unlike event
        /// and method references.
        /// </summary>
        private string GetExportedTypeReference(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            if (!String.IsNullOrEmpty(val.SourceRef.Name))
            {
                return val.SourceRef.Name;
            }
            return GetNullString();
        }

        /// <summary>
        /// A null value gives "" rather than the null literal.
        /// </summary>
        protected virtual string GetEnumValue(Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            if (val.Value == null)
            {
                return "";
            }
            return val.Value.ToString();
        }

        /// <summary>
        /// Defaults to event-reference handling, so method references are also tracked and written
        /// as their bare name.
        /// </summary>
        protected virtual string GetMethodReference(CodeGenerationItemBuilderPropertyInfo val)
        {
            return GetEventReference(val);
        }

        /// <summary>
        /// Only references with a non-empty name are tracked; an empty name gives the null literal
        /// and is not recorded.
        /// </summary>
        protected virtual string GetEventReference(CodeGenerationItemBuilderPropertyInfo val)
        {
            if (!String.IsNullOrEmpty(val.SourceRef.Name))
            {
                 TrackBinding(val);
                 return val.SourceRef.Name;
            }
            return GetNullString();
        }

        /// <summary>
        /// Passed to ColorUtil.ColorToString by all four color and brush formatters, so one
        /// override switches every color's output format.
        /// </summary>
        protected virtual bool UseRgba
        {
            get
            {
                return false;
            }
        }

        protected virtual string ColorToString(CodeGenerationItemBuilderPropertyInfo val)
        {
            // Value must be an Infragistics.Portable.Graphics.Color, or the cast throws.
            return Portable.ColorUtil.ColorToString((Infragistics.Portable.Graphics.Color)val.Value, UseRgba);
        }

        protected virtual string ColorObjectToString(object val)
        {
            return Portable.ColorUtil.ColorToString((Infragistics.Portable.Graphics.Color)val, UseRgba);
        }

        protected virtual string BrushToString(CodeGenerationItemBuilderPropertyInfo val)
        {
            if (val.Value == null)
            {
                return "";
            }
            // Only the brush's Color is written; a null brush gives "".
            return Portable.ColorUtil.ColorToString(((Infragistics.Portable.Graphics.Media.Brush)val.Value).Color, UseRgba);
        }

        protected virtual string BrushObjectToString(object val)
        {
            if (val == null)
            {
                return "";
            }
            return Portable.ColorUtil.ColorToString(((Infragistics.Portable.Graphics.Media.Brush)val).Color, UseRgba);
        }

        /// <summary>
        /// Must be paired with PopName; while the name is on the stack, CurrentName returns it.
        /// </summary>
        public void PushName(string value)
        {
            _currentName.Push(value);
        }

        protected virtual string Prefix
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the top pushed name if any. Otherwise it takes the current type name, removes
        /// every occurrence of Prefix and of "Component" anywhere in it, and camel-cases the rest.
        /// For example, type "FooGridComponent" with Prefix "Foo" becomes "Grid" before Camelify.
        /// </summary>
        protected string CurrentName
        {
            get
            {
                if (_currentName.Count > 0)
                {
                    return _currentName.Peek();
                }
                return CodeGeneratingComponentRenderer.Camelify(this.CurrentTypeName.Replace(Prefix, "").Replace("Component", ""));
            }
        }

        /// <summary>
        /// True when exactly one type is open, that is, while emitting the outermost component.
        /// </summary>
        protected bool IsRoot
        {
            get
            {
                return this._typeNames.Count == 1;
            }
        }

        protected bool HasCurrentName
        {
            get
            {
                if (_currentName.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public string PackageName { get; internal set; }

        /// <summary>
        /// Removes the top pushed name; popping an empty stack throws InvalidOperationException.
        /// </summary>
        public void PopName()
        {
            _currentName.Pop();
        }

        /// <summary>
        /// Appends the binding-fields text only when it is non-empty, so callers can merge several
        /// emitters into one builder.
        /// </summary>
        public void CollectFields(StringBuilder fields)
        {
            string fs = BindingFieldsWriter.ToString();
            if (fs.Length > 0)
            {
                fields.Append(fs);
            }
        }

        /// <summary>
        /// Same pattern for binding initialization code.
        /// </summary>
        public void CollectInitBindings(StringBuilder bindings)
        {
            string inb = BindingInitCodeWriter.ToString();
            if (inb.Length > 0)
            {
                bindings.Append(inb);
            }
        }

        /// <summary>
        /// Same pattern for the binding code stream.
        /// </summary>
        public void CollectBindings(StringBuilder bindings)
        {
            string b = BindingCodeWriter.ToString();
            if (b.Length > 0)
            {
                bindings.Append(b);
            }
        }

        /// <summary>
        /// Calls the override hook only when AddTypeImport has recorded at least one type.
        /// </summary>
        public virtual void CollectImports(CodeGeneratingImportManager imports)
        {
            if (this._importedTypes.Count > 0)
            {
                CollectImportsOverride(_importedTypes, imports);
            }
        }

        /// <summary>
        /// Empty here; subclasses turn the recorded type names into import entries.
        /// </summary>
        protected virtual void CollectImportsOverride(List<string> importedTypes, CodeGeneratingImportManager imports)
        {

        }
    }
}

/*
 * Writes React JSX markup for a component tree, plus the class fields and initialization code that
 * the markup refers to. BeginType opens a tag as "<Name", EmitProperty writes its attributes,
 * StartSubProperties closes the opening tag with ">", EmitSubProperty emits nested builders
 * through this same emitter, and EndType writes the closing tag. The opening tag is only closed
 * when StartSubProperties runs between BeginType and EndType. Two sets shared across the whole
 * walk stop each named component's field and each type's import from being written twice. The
 * code-behind emitter at the end adds nothing to the base emitter.
 */
using Infragistics.Win.Description;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    internal class ReactMarkupCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
    {
        /// <summary>
        /// Holds the component names that already have a field (and, for the root, a ref callback)
        /// in the binding code. GetEventReference also uses it to tell component references apart
        /// from handler methods.
        /// </summary>
        HashSet<string> _boundItems = new HashSet<string>();
        /// <summary>
        /// Holds the type names already passed to AddTypeImport, so each type is imported once.
        /// </summary>
        HashSet<string> _imports = new HashSet<string>();

        public ReactMarkupCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
            : base(options, result)
        {

        }

        /// <summary>
        /// Example: values {"Red", "Blue"} become ["Red", "Blue"], and EmitProperty then wraps
        /// array values in braces to give prop={["Red", "Blue"]}. A null array is written as the
        /// JSX expression {null}.
        /// </summary>
        protected override string GetArrayLiteral(CodeGenerationItemBuilderPropertyInfo val)
        {
            if (val.Value == null)
            {
                return "{null}";
            }

            var values = (object[])val.Value;
            string s = "[";
            for (var i = 0; i < values.Length; i++)
            {
                if (i > 0)
                {
                    s += ", ";
                }
                s += "\"" + values[i].ToString() + "\"";
            }
            s += "]";
            return s;
        }

        protected override bool UseRgba
        {
            get
            {
                return true;
            }
        }

        protected override string Prefix
        {
            get
            {
                return "Igr";
            }
        }

        public override void BeginType(string typeName)
        {
            base.BeginType(typeName);
            Writer.WriteLine("<" + ToMarkupName(typeName) ?? "");
            Writer.IncreaseIndent();

            // Only the first BeginType for a given component name writes its field and ref code.
            // Later types with the same name reuse them.
            if (!_boundItems.Contains(this.CurrentName))
            {
                _boundItems.Add(this.CurrentName);

                if (!_imports.Contains(CurrentTypeName))
                {
                    _imports.Add(CurrentTypeName);

                    AddTypeImport(CurrentTypeName);
                }


                // Declares a typed field named after the component, which the this.<name>
                // references from GetElementBinding and GetRefBinding point at.
                this.BindingFieldsWriter.WriteLine("private " + CodeGeneratingComponentRenderer.Camelify(CurrentName) + ": " + CurrentTypeName);

                // The root gets a ref callback that stores the mounted instance and calls
                // setState({}) to re-render. The init code binds that callback to this so it keeps
                // its instance when called detached. EmitProperty writes ref={this.<name>Ref} on
                // the root tag to hook it up.
                if (this.IsRoot)
                {
                    this.BindingFieldsWriter.WriteLine("private " + CodeGeneratingComponentRenderer.Camelify(CurrentName) + "Ref(r: " + CurrentTypeName + ") {");
                    this.BindingFieldsWriter.IncreaseIndent();
                    this.BindingFieldsWriter.WriteLine("this." + CodeGeneratingComponentRenderer.Camelify(CurrentName) + " = r;");
                    this.BindingFieldsWriter.WriteLine("this.setState({});");
                    this.BindingFieldsWriter.DecreaseIndent();
                    this.BindingFieldsWriter.WriteLine("}");
                    this.BindingInitCodeWriter.WriteLine("this." + CodeGeneratingComponentRenderer.Camelify(CurrentName) + "Ref = this." + CodeGeneratingComponentRenderer.Camelify(CurrentName) + "Ref.bind(this);");
                }
            }
        }

        private string ToMarkupName(string typeName)
        {
            // A trailing "Component" is dropped before Pascalify, so "FooComponent" and "Foo" give
            // the same tag name.
            if (typeName.EndsWith("Component"))
            {
                typeName = typeName.Substring(0, typeName.Length - "Component".Length);
            }
            return CodeGeneratingComponentRenderer.Pascalify(typeName);
        }

        public override void StartSubProperties()
        {
            // A nested component with no name gets a generated name attribute on its own line,
            // written before the opening tag is closed.
            if (!IsRoot && !HasCurrentName)
            {
                var anon = GetAnonName();
                Writer.WriteLine("");
                Writer.WriteLine("name=\"" + anon + "\"");
            }
            Writer.DecreaseIndent();
            Writer.WriteLine(">");
            Writer.IncreaseIndent();
        }

        string GetAnonName()
        {
            // Every occurrence of the prefix and of "Component" is removed, not only at the ends.
            // The camelified result then goes through Result.Decollide before use.
            string bn = CodeGeneratingComponentRenderer.Camelify(CurrentTypeName.Replace(this.Prefix, "").Replace("Component", ""));
            bn = this.Result.Decollide(bn);
            return bn;
        }

        protected override string GetEventReference(CodeGenerationItemBuilderPropertyInfo val)
        {
            // A named source is either a component field or a handler method. When the name is not
            // a known component, the init code binds the method to this so it keeps its instance
            // when used as a handler. Without a name, the handler is written as null.
            if (!string.IsNullOrEmpty(val.SourceRef.Name))
            {
                this.TrackBinding(val);

                if(!_boundItems.Contains(val.SourceRef.Name))
                {
                    this.BindingInitCodeWriter.WriteLine("this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name) + " = this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name) + ".bind(this);");
                }

                return "this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
            }
            return GetNullString();
        }

        public override void EndType(string typeName)
        {
            Writer.DecreaseIndent();
            Writer.WriteLine("</" + ToMarkupName(typeName) + ">");
            base.EndType(typeName);
        }

        public override void EmitProperty(int simplePropCount, string prop, Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo val, Win.Description.TypeDescriptionContext context)
        {
            var camelProp = CodeGeneratingComponentRenderer.Camelify(prop);
            var textValue = this.GetValueAsString(val, true);
            // A name-bound property is written as <prop>Name, holding the source's name as a
            // quoted string rather than a this. reference. Nothing else is written for it.
            if (
                 val.MetaData != null && context.HasNameBinding(val.MetaData.OwningType, CodeGeneratingComponentRenderer.Pascalify(val.MetaData.PropertyName)) && this.IsBinding(val)
                 )
            {
                this.TrackBinding(val);
                if (simplePropCount > 0)
                {
                    Writer.WriteLine("");
                }
                if (val.SourceRef == null || val.SourceRef.Name == null)
                {
                    Writer.Write(camelProp + "Name={null}");
                }
                else
                {
                    Writer.Write(camelProp + "Name=\"" + val.SourceRef.Name + "\"");
                }

                return;
            }

            // The root's name does not become an attribute; it is only used below to build the ref
            // attribute.
            if (camelProp == "name" && this.IsRoot)
            {

            } else
            {
                var isArray = val.MetaData != null && val.MetaData.KnownType == TypeDescriptionWellKnownType.Array;
                // Bindings and arrays are JavaScript expressions, so they go in braces without
                // quotes. Every other value is written as a quoted string attribute.
                if (IsBinding(val) || isArray)
                {
                    TrackBinding(val);
                    textValue = "{" + textValue + "}";
                }
                // Every attribute after the first starts on a new line; simplePropCount counts
                // what is already written on this tag.
                if (simplePropCount > 0)
                {
                    Writer.WriteLine("");
                }
                Writer.Write(camelProp);
                Writer.Write("=");
                if (!IsBinding(val) && !isArray)
                {
                    Writer.Write("\"");

                }
                Writer.Write(textValue);
                if (!IsBinding(val) && !isArray)
                {
                    Writer.Write("\"");
                }
                simplePropCount++;
            }

            if (camelProp == "name" && this.IsRoot)
            {
                if (simplePropCount > 0)
                {
                    Writer.WriteLine("");
                }
                // The attribute points at the callback that BeginType declared under the same
                // camelified name. Example: a root named Chart gets ref={this.<camelified
                // Chart>Ref}.
                Writer.Write("ref={this." + CodeGeneratingComponentRenderer.Camelify(this.GetValueAsString(val, true)) + "Ref}");
            }


        }

        protected override object ResolveSpecialValue(Win.Description.CodeGenerationItemBuilderPropertyInfo val)
        {
            // Every special value type, listed or not, is returned as its raw Value unchanged.
            var sv = (CodeGenerationSpecialValue)val.Value;
            switch (sv.Type)
            {
                case CodeGenerationSpecialValueType.Color:
                    return sv.Value;
                case CodeGenerationSpecialValueType.FontFamily:
                    return sv.Value;
                case CodeGenerationSpecialValueType.FontStyles:
                    return sv.Value;
                case CodeGenerationSpecialValueType.FontWeights:
                    return sv.Value;
            }
            return sv.Value;
        }

        protected override string GetNullString()
        {
            return "null";
        }

        protected override string GetElementBinding(CodeGenerationItemBuilderPropertyInfo val)
        {
            // Points at the field that BeginType declared for the named component.
            return "this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
        }

        protected override string GetRefBinding(CodeGenerationItemBuilderPropertyInfo val)
        {
            return "this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
        }

        public override void EmitSubProperty(int subPropCount, string prop, Win.Description.CodeGenerationItemBuilderPropertyInfo val, Win.Description.TypeDescriptionContext context)
        {
            // Collection items that are builders are emitted inline as child tags in list order,
            // and other items are skipped. Unlike in EmitProperty, val.MetaData is read here
            // without a null check.
            if (val.MetaData.KnownType == TypeDescriptionWellKnownType.Collection)
            {
                var items = val.Value as System.Collections.IList;
                if (items != null)
                {
                    foreach (var itm in items)
                    {
                        if (itm is CodeGenerationItemBuilder)
                        {
                            ((CodeGenerationItemBuilder)itm).Emit(this, false);
                        }
                    }
                }
            } else
            {
                if (val.Value is CodeGenerationItemBuilder)
                {
                    ((CodeGenerationItemBuilder)val.Value).Emit(this, false);
                }
            }
        }

        protected override void CollectImportsOverride(List<string> importedTypes, CodeGeneratingImportManager imports)
        {
            base.CollectImportsOverride(importedTypes, imports);

            foreach (var import in importedTypes)
            {
                // Every collected type is imported from the igniteui-react-<PackageName> package.
                imports.AddPackageImport("igniteui-react-" + this.PackageName, import);
            }
        }
    }

    /// <summary>
    /// Uses the base emitter unchanged; it overrides nothing.
    /// </summary>
    internal class ReactCodeBehindCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
    {
        public ReactCodeBehindCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
            : base(options, result)
        {

        }
    }
}

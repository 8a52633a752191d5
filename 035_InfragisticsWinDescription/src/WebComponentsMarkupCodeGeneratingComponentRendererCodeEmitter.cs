/*
 * Emits Web Components markup for a tree of item builders, plus the TypeScript that binds the
 * generated elements. BeginType writes an element's tag without the closing angle bracket, so
 * EmitProperty can add attributes. StartSubProperties then closes the start tag, EmitSubProperty
 * emits child builders, and EndType writes the end tag. Properties that are bindings become
 * assignment lines in BindingCodeWriter instead of attributes. _boundItems and _imports are shared
 * by BeginType, EmitProperty and GetEventReference, so each element name gets at most one field
 * and one lookup line, and each type at most one import.
 */
using System;
using Infragistics.Shared;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
    internal class WebComponentsMarkupCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
    {
        public WebComponentsMarkupCodeGeneratingComponentRendererCodeEmitter(
            CodeGenerationRendererOptions options, 
            CodeGeneratingRendererResult result
            )
            : base(options, result)
        {
        }

        /// <summary>
        /// Joins the elements with a comma and a space and adds no brackets, e.g. {1, 2, 3} gives
        /// 1, 2, 3; a null value gives null.
        /// </summary>
        protected override string GetArrayLiteral(CodeGenerationItemBuilderPropertyInfo val)
        {
            if (val.Value == null)
            {
                return ("null");
            }

            object[] vals = (object[])val.Value;
            string str = "";

            for (int i = 0; i < vals.Length; i++)
            {
                if (i > 0)
                {
                    str += ", ";
                }
                str += vals[i];
            }

            return str;
        }

        private int _numBindings = 0;

        // keep track of components/bindings that are already declared
        HashSet<string> _boundItems = new HashSet<string>();

        // keep track of import types that are already declared
        HashSet<string> _imports = new HashSet<string>();

        protected override bool UseRgba { get { return true; } }

        public override void BeginType(string typeName)
        {
            base.BeginType(typeName);

            // The start tag is left open so attributes can follow.
            this.Writer.WriteLine("<" + ToMarkupName(typeName) + "");
            // only declare a recurring component once (Linear Gauge Y-axis)
            if (!this._boundItems.Contains(this.CurrentName))
            {
                // The first time a name is seen, the element gets a private field. An unnamed root
                // element is found with querySelector on the spinalified type name minus
                // Component, and a named element is found by id; both lookups assign a local and
                // the field. An unnamed non-root element gets only the field, and a repeated name
                // such as a recurring axis gets nothing more.
                this._boundItems.Add(this.CurrentName);

                if (!this._imports.Contains(this.CurrentTypeName))
                {
                    this._imports.Add(this.CurrentTypeName);
                    this.AddTypeImport(this.CurrentTypeName);
                }

                this.BindingFieldsWriter.WriteLine("private " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + ": " + this.CurrentTypeName);

                // only declare & init components here
                if (!this.HasCurrentName)
                {
                    // generate a binding like:
                    // var grid1 = document.getElementById('grid1') as IgcGridComponent;

                    if (this.IsRoot)
                    {
                        // If no name is set (which can be misleading for xaml-based controls),
                        // and this a root object, just grab the first component that we find!

                        this.BindingInitCodeWriter.WriteLine("var " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = this." + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = document.querySelector('" + CodeGeneratingComponentRenderer.Spinalify(this.CurrentTypeName.Replace("Component", "")) + "') as " + this.CurrentTypeName + ";");
                    }
                }
                else
                {
                    // Named elements are looked up by id; EmitProperty writes an id attribute
                    // alongside name, so this lookup matches.
                    this.BindingInitCodeWriter.WriteLine("var " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = this." + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = document.getElementById('" + this.CurrentName + "') as " + this.CurrentTypeName + ";");
                }
            }
        }

        /// <summary>
        /// Tag name: a trailing Component is stripped before Spinalify, e.g. IgcGridComponent is
        /// reduced to IgcGrid first.
        /// </summary>
        private string ToMarkupName(string typeName)
        {
            if (typeName.EndsWith("Component"))
            {
                typeName = typeName.Substring(0, typeName.Length - "Component".Length);
            }
            return CodeGeneratingComponentRenderer.Spinalify(typeName);
        }

        /// <summary>
        /// Ends the start tag that BeginType opened; its IncreaseIndent pairs with the
        /// DecreaseIndent in EndType.
        /// </summary>
        public override void StartSubProperties()
        {
            this.Writer.WriteLine(">");
            this.Writer.IncreaseIndent();
        }

        public override void EndType(string typeName)
        {
            // Expects StartSubProperties to have run for this element, because this line undoes
            // its indent.
            this.Writer.DecreaseIndent();
            this.Writer.WriteLine("</" + ToMarkupName(typeName) + ">");

            base.EndType(typeName);
        }

        protected override string Prefix { get { return "Igc"; } }

        /// <summary>
        /// Every imported type is imported from igniteui-webcomponents- followed by this emitter's
        /// PackageName.
        /// </summary>
        protected override void CollectImportsOverride(List<string> importedTypes, CodeGeneratingImportManager imports)
        {
            base.CollectImportsOverride(importedTypes, imports);

            foreach (string importedType in importedTypes)
            {
                imports.AddPackageImport("igniteui-webcomponents-" + this.PackageName, importedType);
            }
        }

        public override void EmitProperty(int simplePropCount, string prop,
            CodeGenerationItemBuilderPropertyInfo val, TypeDescriptionContext context)
        {
            string camelProp = CodeGeneratingComponentRenderer.Camelify(prop);

            // A binding cannot be a markup attribute, so the element is declared as in BeginType
            // and the value is assigned in code instead.
            if (this.IsBinding(val))
            {
                this.TrackBinding(val);

                // only declare a recurring component once (Linear Gauge Y-axis)
                if (!this._boundItems.Contains(this.CurrentName))
                {
                    this._boundItems.Add(this.CurrentName);

                    if (!this._imports.Contains(this.CurrentTypeName))
                    {
                        this._imports.Add(this.CurrentTypeName);
                        this.AddTypeImport(this.CurrentTypeName);
                    }

                    this.BindingFieldsWriter.WriteLine("private " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + ": " + this.CurrentTypeName);

                    // only declare & init components here

                    if (!this.HasCurrentName)
                    {
                        // generate a binding like:
                        // var grid1 = document.getElementById('grid1') as IgcGridComponent;

                        if (this.IsRoot)
                        {
                            // If no name is set (which can be misleading for xaml-based controls),
                            // and this a root object, just grab the first component that we find!

                            this.BindingInitCodeWriter.WriteLine("var " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = this." + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = document.querySelector('" + CodeGeneratingComponentRenderer.Spinalify(this.CurrentTypeName.Replace("Component", "")) + "') as " + this.CurrentTypeName + ";");
                        }
                    }
                    else
                    {
                        this.BindingInitCodeWriter.WriteLine("var " + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = this." + CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + " = document.getElementById('" + this.CurrentName + "') as " + this.CurrentTypeName + ";");
                    }
                }

                // The bound source name is camelified and referenced through this; if it comes out
                // as the string null, the property is set to null instead.
                string refName = CodeGeneratingComponentRenderer.Camelify(this.GetValueAsString(val, true));
                this.BindingCodeWriter.WriteLine(CodeGeneratingComponentRenderer.Camelify(this.CurrentName) + "." + camelProp
                    + " = " + (refName == "null" ? "null" : "this." + refName));
            }
            else
            {
                // Attributes after the first start on a new line, with the spinalified property
                // name and the value in double quotes.
                if (simplePropCount > 0) Writer.WriteLine("");
                Writer.Write(CodeGeneratingComponentRenderer.Spinalify(camelProp));
                Writer.Write("=");
                Writer.Write("\"");
                Writer.Write(this.GetValueAsString(val, true));
                Writer.Write("\"");

                // A name attribute is repeated as id so that getElementById can find the element.
                if (camelProp == "name")
                {
                    Writer.WriteLine("");
                    Writer.Write("id =\"" + this.GetValueAsString(val, true) + "\"");
                }
            }
        }

        /// <summary>
        /// Every special value kind, listed or not, is returned as its raw value.
        /// </summary>
        protected override object ResolveSpecialValue(CodeGenerationItemBuilderPropertyInfo val)
        {
            CodeGenerationSpecialValue val2 = (CodeGenerationSpecialValue)(val.Value);

            switch (val2.Type)
            {
                case CodeGenerationSpecialValueType.Color: return (val2.Value);
                case CodeGenerationSpecialValueType.FontFamily: return (val2.Value);
                case CodeGenerationSpecialValueType.FontStyles: return (val2.Value);
                case CodeGenerationSpecialValueType.FontWeights: return (val2.Value);
            }
            return (val2.Value);
        }

        protected override string GetNullString()
        {
            return ("null");
        }

        protected override string GetElementBinding(CodeGenerationItemBuilderPropertyInfo val)
        {
            return CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
        }

        protected override string GetRefBinding(CodeGenerationItemBuilderPropertyInfo val)
        {
            return (CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name));
        }

        /// <summary>
        /// Event handlers are referenced as this.&lt;name&gt;. The bind(this) line keeps this
        /// pointing at the generated class when the element calls the handler. An empty source name
        /// gives null.
        /// </summary>
        protected override string GetEventReference(CodeGenerationItemBuilderPropertyInfo val)
        {
            if (!string.IsNullOrEmpty(val.SourceRef.Name))
            {
                this.TrackBinding(val);

                if (!this._boundItems.Contains(val.SourceRef.Name))
                {
                    // bind the reference to this once
                    this.BindingInitCodeWriter.WriteLine("this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name) + " = this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name) + ".bind(this);");
                }

                return ("this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name));
            }
            return (GetNullString());
        }

        public override void EmitSubProperty(int subPropCount, string prop, CodeGenerationItemBuilderPropertyInfo val, 
            TypeDescriptionContext context)
        {
            // A collection emits each element that is an item builder as a child element; other
            // elements, and values that are not builders, write nothing.
            if (val.MetaData.KnownType == TypeDescriptionWellKnownType.Collection)
            {
                System.Collections.IList coll = val.Value as System.Collections.IList;
                if (coll != null)
                {
                    foreach (Object o in coll)
                    {
                        if (o is CodeGenerationItemBuilder)
                        {
                            ((CodeGenerationItemBuilder)o).Emit(this, false);
                        }
                    }
                }
            }
            else if (val.Value is CodeGenerationItemBuilder)
            {
                ((CodeGenerationItemBuilder)val.Value).Emit(this, false);
            }
        }
    }
}

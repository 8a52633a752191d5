/*
 * Turns JSON data into TypeScript source. Each data set becomes a class that extends Array of a
 * generated item class, and view-model values become private fields with getters. For one data set
 * the base emitter must call StartData, then AddDataItem once per record, then EndData, all on the
 * same writer: StartData writes the item classes and opens the array class and its constructor,
 * AddDataItem adds one push call each, and EndData closes both blocks. WriteItem recurses through
 * arrays and nested objects. It names each nested type after its parent type name plus an
 * underscore and the property name.
 */
using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Summary description for TSCodeGeneratingComponentRendererDataEmitter.
    /// </summary>
    internal class TSCodeGeneratingComponentRendererDataEmitter : CodeGeneratingComponentRendererDataEmitter
    {
        /// <summary>
        /// Builds a class name: Pascalify runs first, then hyphens become underscores because
        /// TypeScript identifiers cannot contain them, and isItem appends Item, so a data set's
        /// item type name is always its array type name plus Item.
        /// </summary>
        protected override string ToTypeName(string name, bool isItem = false)
        {
            name = CodeGeneratingComponentRenderer.Pascalify(name);
            name = name.Replace("-", "_");
            if (isItem)
            {
                name += "Item";
            }
            return name;
        }

        /// <summary>
        /// Property names get the same hyphen-to-underscore rewrite, here done before Camelify.
        /// </summary>
        protected override string ToPropertyName(string name)
        {
            name = name.Replace("-", "_");
            return CodeGeneratingComponentRenderer.Camelify(name);
        }

        /// <summary>
        /// A backing field name is the rewritten, camelified name with a leading underscore, so the
        /// field and the getter that the EmitVM methods write for the same key never share a name.
        /// </summary>
        protected string ToFieldName(string name)
        {
            name = name.Replace("-", "_");
            return "_" + CodeGeneratingComponentRenderer.Camelify(name);
        }

        /// <summary>
        /// Extension given to the base class for the generated TypeScript files.
        /// </summary>
        protected override string Extension { get { return ".ts"; } }

        private Dictionary<CodeGeneratingCodeWriter, int> _importsCount = new System.Collections.Generic.Dictionary<CodeGeneratingCodeWriter, int>();

        public TSCodeGeneratingComponentRendererDataEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
            : base(options, result)
        {

        }

        protected override void StartData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, CodeGeneratingCodeWriter typeWriter,
            CodeGeneratingImportManager importsWriter)
        {
            base.StartData(refName, propertyNames, propertyTypes, typeWriter, importsWriter);

            // GetItemTypes works out the item classes this data set needs from its property names
            // and types; each is written as its own class ahead of the array class that refers to
            // them.
            List<CodeGeneratingComponentRendererDataEmitterItemType> itemTypes =
                this.GetItemTypes(this.ToTypeName(refName, true), this.ToTypeName(refName, false), propertyNames, propertyTypes);

            foreach (CodeGeneratingComponentRendererDataEmitterItemType itemType in itemTypes)
            {
                this.EmitItemType(itemType, typeWriter, importsWriter);
            }

            // add import statement for the grid that we will create to contain the data
            // get the name of the grid type that should be created
            if (importsWriter == this.VmImportsWriter)
            {
                // we are dealing with properties in the current view model
                importsWriter.AddPackageImport(
                    "./" + this.ToTypeName(refName, false),    // file to import from
                    this.ToTypeName(refName, false)            // type to import
                    );
            }
            else
            {
                importsWriter.AddPackageImport(
                    "./" + this.ToTypeName(refName, false),    // file to import from
                    this.ToTypeName(refName, false)            // type to import
                    );
            }

            // Opens the array class and its constructor. AddDataItem fills the constructor body
            // with push calls, and EndData closes both braces and undoes these two indent levels.
            typeWriter.WriteLine("export class " + this.ToTypeName(refName, false) + " extends Array<" + this.ToTypeName(refName, true) + "> {");
            typeWriter.IncreaseIndent();
            typeWriter.WriteLine("public constructor() {");
            typeWriter.IncreaseIndent();
            // super() has to run in a derived TypeScript constructor before the this.push calls
            // that AddDataItem appends.
            typeWriter.WriteLine("super();");
        }

        protected override void EmitVMArrayProperty(string key)
        {
            base.EmitVMArrayProperty(key);

            // Lazily created array property: the field starts as null and the getter builds the
            // generated array class on first read, so that class's constructor pushes run only
            // when the data is first used.
            this.VmPropsWriter.WriteLine("private " + this.ToFieldName(key) + ": "+ this.ToTypeName(key, false)+ " = null;");
            this.VmPropsWriter.WriteLine("public get " + this.ToPropertyName(key) + "(): "+ this.ToTypeName(key, false)+ " {");
            this.VmPropsWriter.IncreaseIndent();
            this.VmPropsWriter.WriteLine("if (this." + this.ToFieldName(key) + " == null)");
            this.VmPropsWriter.WriteLine("{");
            this.VmPropsWriter.IncreaseIndent();
            this.VmPropsWriter.WriteLine("this." + this.ToFieldName(key) + " = new "+ this.ToTypeName(key, false)+ "();");
            this.VmPropsWriter.DecreaseIndent();
            this.VmPropsWriter.WriteLine("}");
            this.VmPropsWriter.WriteLine("return this." + this.ToFieldName(key) + ";");
            this.VmPropsWriter.DecreaseIndent();
            this.VmPropsWriter.WriteLine("}");
            this.VmPropsWriter.WriteLine("");
        }

        protected override void EmitVMPrimitiveProperty(string key, JsonDictionaryValue val)
        {
            base.EmitVMPrimitiveProperty(key, val);

            // A primitive needs no lazy creation: the field is typed from the value's JSON kind
            // and initialised with its literal, e.g. a number 3 gives a number field set to 3.
            this.VmPropsWriter.WriteLine("private " + this.ToFieldName(key) + ": " + this.GetPrimitivePropertyType(val.Type) + " = " + this.GetPrimitivePropertyValueString(val) + ";");
            this.VmPropsWriter.WriteLine("public get " + this.ToPropertyName(key) + "(): " + this.GetPrimitivePropertyType(val.Type) + " {");
            this.VmPropsWriter.IncreaseIndent();
            this.VmPropsWriter.WriteLine("return this." + this.ToFieldName(key) + ";");
            this.VmPropsWriter.DecreaseIndent();
            this.VmPropsWriter.WriteLine("}");
            this.VmPropsWriter.WriteLine("");
        }

        protected override void EmitVMSubObjectProperty(string key, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryObject itemObj)
        {
            base.EmitVMSubObjectProperty(key, propertyNames, propertyTypes, itemObj);

            // A sub-object property is typed as the key's item class; on first read it is assigned
            // a new item instance, which WriteItem writes from itemObj.
            this.VmPropsWriter.WriteLine("private " + this.ToFieldName(key) + ": " + this.ToTypeName(key, false) + "Item = null;");
            this.VmPropsWriter.WriteLine("public get " + this.ToPropertyName(key) + "(): " + this.ToTypeName(key, false) + "Item {");
            this.VmPropsWriter.IncreaseIndent();
            this.VmPropsWriter.WriteLine("if (this." + this.ToFieldName(key) + " == null)");
            this.VmPropsWriter.WriteLine("{");
            this.VmPropsWriter.IncreaseIndent();
            this.VmPropsWriter.WriteLine("this." + this.ToFieldName(key) + " = ");
            this.WriteItem(this.ToTypeName(key, true), propertyNames, propertyTypes, itemObj, this.VmPropsWriter);
            this.VmPropsWriter.WriteLine("}");
            this.VmPropsWriter.WriteLine("return this." + this.ToFieldName(key) + ";");
            this.VmPropsWriter.DecreaseIndent();
            this.VmPropsWriter.WriteLine("}");
            this.VmPropsWriter.WriteLine("");
        }

        /// <summary>
        /// A raw data file needs both the array class and its item class, and both are imported
        /// from the sibling module named after the key.
        /// </summary>
        protected override void AddImportsForRawFile(string key, CodeGeneratingImportManager newFileImportsWriter)
        {
            // add import statement for the grid that we will create to contain the data
            // get the name of the grid type that should be created
            newFileImportsWriter.AddPackageImport(
                "./" + key,    // file to import from
                key        // type to import
                );
            newFileImportsWriter.AddPackageImport(
                "./" + key,    // file to import from
                key + "Item"        // type to import
                );
        }

        /// <summary>
        /// Each new sub file adds its imports. The merged result replaces VmLibraryImportsWriter,
        /// so the imports of all files build up in one manager.
        /// </summary>
        protected override void CollectNewFileImports(string key, CodeGeneratingImportManager newFileImportsWriter)
        {
            // Merge library imports, since we have to add per new sub file
            this.VmLibraryImportsWriter = CodeGeneratingImportManager.Merge(this.VmLibraryImportsWriter, newFileImportsWriter);
        }

        protected override void EmitItemType(CodeGeneratingComponentRendererDataEmitterItemType itemType, CodeGeneratingCodeWriter writer,
            CodeGeneratingImportManager importsWriter)
        {
            // Item classes used from the view model are imported from a module named after the
            // item class; others come from the data module named by DataName.
            if (importsWriter == this.VmImportsWriter)
            {
                importsWriter.AddPackageImport(
                    "./" + itemType.Name,    // file to import from
                    itemType.Name // type to import
                    );
            }
            else
            {
                importsWriter.AddPackageImport(
                    "./" + itemType.DataName,    // file to import from
                    itemType.Name // type to import
                    );
            }

            writer.WriteLine("export class " + itemType.Name + " {");
            writer.IncreaseIndent();
            // The Partial<T> constructor with Object.assign lets WriteItem build instances from
            // object literals that set only some of the fields.
            writer.WriteLine("public constructor(init: Partial<" + itemType.Name + ">) {");
            writer.IncreaseIndent();
            writer.WriteLine("Object.assign(this, init);");
            writer.DecreaseIndent();
            writer.WriteLine("}");
            writer.WriteLine("");

            // Writes one public field per property, in PropertyNames order; PropertyTypes is read
            // by the same index, so the two arrays must be the same length.
            for (int j = 0; j < itemType.PropertyNames.Length; j++)
            {
                string propName = itemType.PropertyNames[j];
                CodeGeneratingComponentRendererDataEmitterPropertyType propType = itemType.PropertyTypes[j];

                writer.WriteLine("public " + this.ToPropertyName(propName) + ": " + this.GetPropertyType(itemType, propName, propType) + ";");
            }
            writer.DecreaseIndent();
            writer.WriteLine("");
            writer.WriteLine("}");
        }

        /// <summary>
        /// Maps a JSON value kind to a TypeScript type; null and any unlisted kind become any,
        /// because no narrower type is known.
        /// </summary>
        private string GetPrimitivePropertyType(JsonDictionaryValueType type)
        {
            switch (type)
            {
                case JsonDictionaryValueType.BooleanValue:
                    return "boolean";
                case JsonDictionaryValueType.NumberValue:
                    return "number";
                case JsonDictionaryValueType.StringValue:
                    return "string";
                case JsonDictionaryValueType.NullValue:
                    return "any";
                default:
                    return "any";
            }
        }

        /// <summary>
        /// Arrays and sub-objects get a generated type named after the owning item class. For
        /// example, item type SalesItem with a property whose camelified name is regions gives
        /// SalesItem_regions[] for an array and SalesItem_regions for an object. Other properties
        /// map to primitive types as in GetPrimitivePropertyType.
        /// </summary>
        private string GetPropertyType(CodeGeneratingComponentRendererDataEmitterItemType itemType, string name, CodeGeneratingComponentRendererDataEmitterPropertyType type)
        {
            if (type.IsArray)
            {
                return itemType.Name + "_" + this.ToPropertyName(name) + "[]";
            }
            else if (type.IsSubObject)
            {
                return itemType.Name + "_" + this.ToPropertyName(name);
            }
            else
            {
                switch (type.JsonType)
                {
                    case JsonDictionaryValueType.BooleanValue:
                        return "boolean";
                    case JsonDictionaryValueType.NumberValue:
                        return "number";
                    case JsonDictionaryValueType.StringValue:
                        return "string";
                    case JsonDictionaryValueType.NullValue:
                        return "any";
                    default:
                        return "any";
                }
            }
        }

        protected override void EndData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes,
            CodeGeneratingCodeWriter typeWriter)
        {
            base.EndData(refName, propertyNames, propertyTypes, typeWriter);

            // Two indent-and-brace pairs close the constructor and the class that StartData
            // opened.
            typeWriter.DecreaseIndent();
            typeWriter.WriteLine("}");
            typeWriter.DecreaseIndent();
            typeWriter.WriteLine("}");
        }

        protected override void AddDataItem(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes,
            JsonDictionaryItem item, int i, CodeGeneratingCodeWriter typeWriter)
        {
            base.AddDataItem(refName, propertyNames, propertyTypes, item, i, typeWriter);

            // Each record becomes one push call in the array constructor, written as an instance
            // of refName's item type.
            typeWriter.Write("this.push(");
            this.WriteItem(this.ToTypeName(refName, true), propertyNames, propertyTypes, item, typeWriter);
            typeWriter.WriteLine(");");
        }

        /// <summary>
        /// Recursively writes a JSON item as a TypeScript expression. Null becomes null; an array
        /// becomes a bracketed list of its elements, each written with the same type; an object
        /// becomes new typeName({ ... }) with one entry per name in propertyNames. Any other item
        /// kind writes nothing.
        /// </summary>
        private void WriteItem(string typeName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryItem item,
            CodeGeneratingCodeWriter typeWriter)
        {
            if (item == null)
            {
                typeWriter.Write("null");
                return;
            }
            if (item is JsonDictionaryArray)
            {
                JsonDictionaryArray array = (JsonDictionaryArray)item;
                typeWriter.WriteLine("[");
                typeWriter.IncreaseIndent();
                // A null or empty array still writes both brackets, giving an empty array literal.
                if (array.Items != null && array.Items.Length > 0)
                {
                    for (int j = 0; j < array.Items.Length; j++)
                    {
                        // A comma goes before every element except the first, so no trailing comma
                        // is written.
                        if (j > 0)
                        {
                            typeWriter.WriteLine(",");
                        }
                        this.WriteItem(typeName, propertyNames, propertyTypes, array.Items[j], typeWriter);
                    }
                }
                typeWriter.DecreaseIndent();
                typeWriter.WriteLine("]");
            }
            else if (item is JsonDictionaryObject)
            {
                JsonDictionaryObject obj = (JsonDictionaryObject)item;

                typeWriter.WriteLine("new " + typeName + "(");
                typeWriter.WriteLine("{");
                typeWriter.IncreaseIndent();
                // Entries come from propertyNames and propertyTypes read in parallel, not from the
                // keys present in the object.
                for (int j = 0; j < propertyNames.Length; j++)
                {
                    string name = propertyNames[j];
                    CodeGeneratingComponentRendererDataEmitterPropertyType type = propertyTypes[j];

                    if (j > 0)
                    {
                        typeWriter.WriteLine(",");
                    }

                    typeWriter.Write(this.ToPropertyName(name) + ": ");

                    // Handle prop types- they might be subitems and then need to have a new sub item created
                    if (type.IsArray)
                    {
                        // Array elements use the nested item class typeName_prop plus Item
                        // (SalesItem with camelified property regions gives SalesItem_regionsItem)
                        // and recurse with the nested names and types.
                        string subTypeName = typeName + "_" + this.ToPropertyName(name) + "Item";
                        this.WriteItem(subTypeName, type.SubObjectPropertyNames, type.SubObjectPropertyTypes, obj[name], typeWriter);
                    }
                    else if (type.IsSubObject)
                    {
                        // A nested object uses typeName_prop without the Item suffix.
                        string subTypeName = typeName + "_" + this.ToPropertyName(name);
                        this.WriteItem(subTypeName, type.SubObjectPropertyNames, type.SubObjectPropertyTypes, obj[name], typeWriter);
                    }
                    else
                    {
                        JsonDictionaryValue val = (JsonDictionaryValue)obj[name];

                        // Generate a literal for a simple value
                        typeWriter.Write(this.GetPropertyValueString(type, val));
                    }
                }
                // Ends the last entry's line before the closing brace. The closing }) is written
                // with Write, so the caller can add ); or a comma on the same line.
                typeWriter.WriteLine("");
                typeWriter.DecreaseIndent();
                typeWriter.Write("})");
            }
        }

        /// <summary>
        /// Formats a simple value by its declared property type. A null value gives null and
        /// booleans give true or false. Numbers use the invariant culture, so 1.5 stays 1.5 rather
        /// than 1,5 under a comma-decimal locale. Strings are wrapped in backticks as a template
        /// literal. An unlisted type yields an empty string.
        /// </summary>
        protected override string GetPropertyValueString(CodeGeneratingComponentRendererDataEmitterPropertyType type, JsonDictionaryValue jsonVal)
        {
            if (jsonVal.Value == null)
            {
                return "null";
            }

            switch (type.JsonType)
            {
                case JsonDictionaryValueType.BooleanValue:
                    if ((bool)jsonVal.Value == false)
                    {
                        return "false";
                    }
                    else
                    {
                        return "true";
                    }
                case JsonDictionaryValueType.NumberValue:
                    return ((double)jsonVal.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case JsonDictionaryValueType.StringValue:
                    return "`" + (string)jsonVal.Value + "`";
                case JsonDictionaryValueType.NullValue:
                    return "null";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same formatting as GetPropertyValueString, but chosen by the value's own Type, for
        /// view-model primitives that have no declared property type.
        /// </summary>
        protected string GetPrimitivePropertyValueString(JsonDictionaryValue jsonVal)
        {

            switch (jsonVal.Type)
            {
                case JsonDictionaryValueType.BooleanValue:
                    if ((bool)jsonVal.Value == false)
                    {
                        return "false";
                    }
                    else
                    {
                        return "true";
                    }
                case JsonDictionaryValueType.NumberValue:
                    return ((double)jsonVal.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case JsonDictionaryValueType.StringValue:
                    return "`" + (string)jsonVal.Value + "`";
                case JsonDictionaryValueType.NullValue:
                    return "null";
                default:
                    return "";
            }
        }
    }
}

/*
 * Turns JsonDictionary data into generated data types, data literals and view-model members, and
 * stores them in named slots of the shared result. EmitData walks the top-level refs: primitives
 * become view-model properties, arrays go through EmitNamedData, and objects are expanded into
 * item types by GetItemTypes. EmitNamedData infers a schema from one representative element, then
 * calls StartData, AddDataItem for each element, and EndData. EmitData then scans the result's
 * tracked bindings for library items of Data type and writes each as its own file. The text output
 * is done by virtual hooks that are empty here, and the writers are stored under fixed keys at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    internal class CodeGeneratingComponentRendererDataEmitter
    {
        CodeGenerationRendererOptions _options;
        CodeGeneratingRendererResult _result;
        CodeGeneratingCodeWriter _writer;
        /// <summary>
        /// Collects view-model property text from the VM hooks and is stored under "vmProperties".
        /// </summary>
        CodeGeneratingCodeWriter _vmPropsWriter;
        /// <summary>
        /// Stored under "vmLibraryProjectFiles". The base class never writes to it, and the setter
        /// lets a subclass replace it.
        /// </summary>
        CodeGeneratingCodeWriter _vmLibraryProjectFilesWriter;
        /// <summary>
        /// Maps a data key to a type name. isItem is true when naming the item type and false when
        /// naming the data; the base returns the name unchanged for both.
        /// </summary>
        protected virtual string ToTypeName(string name, bool isItem = false)
        {
            return name;
        }

        protected virtual string ToPropertyName(string name)
        {
            return name;
        }

        /// <summary>
        /// Imports for top-level data types and items. Its PackageOverride is set at construction,
        /// unlike the library imports manager.
        /// </summary>
        CodeGeneratingImportManager _vmImportsWriter = new CodeGeneratingImportManager() { PackageOverride = "./SampleData" };
        CodeGeneratingImportManager _vmLibraryImportsWriter = new CodeGeneratingImportManager();

        public CodeGeneratingComponentRendererDataEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
        {
            this._options = options;
            this._result = result;

            this._writer = new CodeGeneratingCodeWriter(_options);
            this._vmPropsWriter = new CodeGeneratingCodeWriter(_options);
            this._vmLibraryProjectFilesWriter = new CodeGeneratingCodeWriter(_options);
        }

        protected CodeGeneratingCodeWriter Writer
        {
            get
            {
                return _writer;
            }
        }

        protected CodeGeneratingCodeWriter VmPropsWriter
        {
            get
            {
                return _vmPropsWriter;
            }
        }

        protected CodeGeneratingImportManager VmImportsWriter
        {
            get
            {
                return _vmImportsWriter;
            }
        }

        protected CodeGeneratingImportManager VmLibraryImportsWriter {
            get {
                return _vmLibraryImportsWriter;
            }
            set {
                _vmLibraryImportsWriter = value;
            }
        }

        protected CodeGeneratingCodeWriter VmLibraryProjectFileWriter
        {
            get
            {
                return _vmLibraryProjectFilesWriter;
            }
            set
            {
                _vmLibraryProjectFilesWriter = value;
            }
        }

        /// <summary>
        /// Formats a primitive JSON value for a property type; the base returns null, and
        /// subclasses supply the text.
        /// </summary>
        protected virtual string GetPropertyValueString(CodeGeneratingComponentRendererDataEmitterPropertyType type, JsonDictionaryValue jsonVal)
        {
            return null;
        }

        /// <summary>
        /// Appended to a library item's name to form its new file name; for example, item "sales"
        /// with extension ".ts" gives "sales.ts".
        /// </summary>
        protected virtual string Extension
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// refs, when not null, must be a JsonDictionaryObject, or the cast throws. With null refs
        /// the top-level walk is skipped, but the library scan still runs and all result slots are
        /// still stored.
        /// </summary>
        public void EmitData(JsonDictionaryItem refs)
        {
            if (refs != null)
            {
                JsonDictionaryObject refsObj = (JsonDictionaryObject)refs;
                foreach (string key in refsObj.GetKeys())
                {
                    JsonDictionaryItem item = refsObj[key];
                    if (item is JsonDictionaryValue)
                    {
                        JsonDictionaryValue val = (JsonDictionaryValue)item;
                        EmitVMPrimitiveProperty(key, val);
                    }
                    else if (item is JsonDictionaryArray)
                    {
                        JsonDictionaryArray dataArray = (JsonDictionaryArray)item;
                        // The array is emitted as named data into the main writer, then a
                        // view-model property is added for it under the same key.
                        EmitNamedData(key, dataArray, Writer, VmImportsWriter);
                        EmitVMArrayProperty(key);
                    }
                    else
                    {
                        // Any item that is neither a value nor an array is treated as an object;
                        // another kind would make this cast throw.
                        JsonDictionaryObject obj = (JsonDictionaryObject)item;
                        string[] propertyNames = GetPropertyNames(obj);
                        CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes = GetPropertyTypes(obj);
                        // The root item type is named with isItem true and its data name with
                        // isItem false. Nested sub-object and array-element types come after it in
                        // the list.
                        foreach (CodeGeneratingComponentRendererDataEmitterItemType itemType in GetItemTypes(ToTypeName(key, true), ToTypeName(key, false), propertyNames, propertyTypes))
                        {
                            EmitItemType(itemType, Writer, VmImportsWriter);
                        }

                        EmitVMSubObjectProperty(key, propertyNames, propertyTypes, obj);
                    }
                }
            }

            // Deduplicates by reference name within this call, so a library item bound by several
            // properties is emitted once.
            System.Collections.Generic.HashSet<string> seenRefs = new System.Collections.Generic.HashSet<string>();
            for (int i = 0; i < _result.TrackedBindings.Count; i++)
            {
                Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo tracked = _result.TrackedBindings[i];
                // Only unresolved bindings qualify: a source reference with no inline value.
                if (tracked.SourceRef != null && tracked.Value == null)
                {
                    if (_options.Library != null && _options.Library.HasItem(tracked.SourceRef.Name) && !seenRefs.Contains(tracked.SourceRef.Name))
                    {
                        seenRefs.Add(tracked.SourceRef.Name);
                        CodeGenerationLibraryItem item = _options.Library.GetItem(tracked.SourceRef.Name);
                        // Only Data items are emitted here; items of other types are passed over,
                        // but their names stay in seenRefs.
                        if (item.Type == CodeGenerationLibraryItemType.Data) {
                            CodeGeneratingCodeWriter libraryFileWriter = new CodeGeneratingCodeWriter(_options);
                            CodeGeneratingImportManager libraryFileImports = new CodeGeneratingImportManager();
                            string libname = item.Name;
                            CodeGenerationLibraryItemContent itemContent = item.GetContentForPlatform(this._result.Platform);
                            // JSON content must parse to an array, or the cast throws. It is
                            // wrapped by the file start and end hooks and emitted like top-level
                            // array data, but into the file's own writer and imports.
                            if (itemContent.IsJson)
                            {
                                JsonDictionaryParser jsonDictParser = new JsonDictionaryParser();
                                JsonDictionaryArray content = (JsonDictionaryArray)jsonDictParser.Parse(itemContent.Content);

                                EmitLibraryFileStart(libraryFileWriter);
                                EmitNamedData(libname, content, libraryFileWriter, libraryFileImports);
                                EmitLibraryFileEnd(libraryFileWriter);
                                EmitVMArrayProperty(libname);
                            } else
                            {
                                // Non-JSON content is copied verbatim into the new file; the
                                // subclass hook adds any imports it needs.
                                string content = itemContent.Content;
                                AddImportsForRawFile(libname, libraryFileImports);
                                libraryFileWriter.Write(content);
                                EmitVMArrayProperty(libname);
                            }

                            CollectNewFileImports(libname, libraryFileImports);

                            // Each library data file is added as a separate result named by the
                            // item name plus Extension.
                            _result.AddContainerNewFileResult(libname + Extension, libraryFileWriter.ToString());
                        }

                    }
                }
            }

            // All five slots are stored even when their writers are empty.
            _result.AddContainerResult("vmProperties", VmPropsWriter.ToString());
            _result.AddImportResult("vmImports", VmImportsWriter);

            _result.AddImportResult("vmLibraryImports", VmLibraryImportsWriter);

            _result.AddContainerResult("vmLibraryProjectFiles", VmLibraryProjectFileWriter.ToString());

            _result.AddContainerResult("vmData", Writer.ToString());
        }

        protected virtual void EmitLibraryFileEnd(CodeGeneratingCodeWriter newFileWriter)
        {

        }

        protected virtual void EmitLibraryFileStart(CodeGeneratingCodeWriter newFileWriter)
        {

        }

        protected virtual void CollectNewFileImports(string key, CodeGeneratingImportManager newFileImportsWriter)
        {

        }

        protected virtual void AddImportsForRawFile(string key, CodeGeneratingImportManager newFileImportsWriter)
        {

        }

        protected virtual void EmitVMSubObjectProperty(string key, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryObject itemObj)
        {

        }

        protected virtual void EmitVMArrayProperty(string key)
        {

        }

        protected virtual void EmitVMPrimitiveProperty(string key, JsonDictionaryValue val)
        {

        }

        /// <summary>
        /// Emits nothing unless data is an array with at least one element and some element
        /// qualifies as representative. Every element, including any before the representative,
        /// goes to AddDataItem with its index, so hooks must handle elements that differ from the
        /// inferred schema.
        /// </summary>
        public void EmitNamedData(string refName, JsonDictionaryItem data, CodeGeneratingCodeWriter typeWriter, CodeGeneratingImportManager importsWriter)
        {
            if (data is JsonDictionaryArray)
            {
                JsonDictionaryArray arr = (JsonDictionaryArray)data;
                if (arr.Items != null && arr.Items.Length > 0)
                {
                    JsonDictionaryItem representativeItem = GetRepresentativeItem(arr.Items);
                    if (representativeItem != null)
                    {
                        string[] propertyNames = GetPropertyNames(representativeItem);
                        CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes = GetPropertyTypes(representativeItem);

                        if (propertyNames != null)
                        {
                            StartData(refName, propertyNames, propertyTypes, typeWriter, importsWriter);

                            for (int i = 0; i < arr.Items.Length; i++)
                            {
                                JsonDictionaryItem jsonDictionaryItem = arr.Items[i];
                                AddDataItem(refName, propertyNames, propertyTypes, jsonDictionaryItem, i, typeWriter);
                            }

                            EndData(refName, propertyNames, propertyTypes, typeWriter);
                        }
                    }
                }
            }
        }

        protected virtual void EndData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, CodeGeneratingCodeWriter typeWriter)
        {

        }

        protected virtual void EmitItemType(CodeGeneratingComponentRendererDataEmitterItemType itemType, CodeGeneratingCodeWriter typeWriter, CodeGeneratingImportManager importsWriter)
        {

        }

        /// <summary>
        /// Builds the item type for typeName, then recurses into each sub-object property and each
        /// array property with object elements, so nested types follow the root depth-first. With
        /// the identity ToTypeName, type "Sales" with sub-object "region" adds "Sales_region". An
        /// array property "items" of objects adds type "Sales_itemsItem" with data name
        /// "Sales_items". Arrays of primitives add no type.
        /// </summary>
        protected virtual List<CodeGeneratingComponentRendererDataEmitterItemType> GetItemTypes(string typeName, string dataName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes)
        {
            List< CodeGeneratingComponentRendererDataEmitterItemType > ret = new List<CodeGeneratingComponentRendererDataEmitterItemType>();
            CodeGeneratingComponentRendererDataEmitterItemType itemType = new CodeGeneratingComponentRendererDataEmitterItemType();
            itemType.Name = typeName;
            itemType.DataName = dataName;
            itemType.PropertyNames = propertyNames;
            itemType.PropertyTypes = propertyTypes;
            ret.Add(itemType);

            for (int i = 0; i < propertyNames.Length; i++)
            {
                string propertyName = propertyNames[i];
                CodeGeneratingComponentRendererDataEmitterPropertyType propertyType = propertyTypes[i];
                // propertyNames and propertyTypes come from GetKeys and GetPropertyTypes over the
                // same object, so index i names and types the same property.
                if (propertyType.IsSubObject)
                {
                    List<CodeGeneratingComponentRendererDataEmitterItemType> subTypes = GetItemTypes(ToTypeName(typeName, false) + "_" + propertyName, ToTypeName(typeName, false) + "_" + propertyName, propertyType.SubObjectPropertyNames, propertyType.SubObjectPropertyTypes);
                    ret.AddRange(subTypes);
                }
                else if (propertyType.IsArray && propertyType.SubObjectPropertyNames != null)
                {
                    List<CodeGeneratingComponentRendererDataEmitterItemType> subTypes = GetItemTypes(ToTypeName(typeName, false) + "_" + propertyName + "Item", ToTypeName(typeName, false) + "_" + propertyName, propertyType.SubObjectPropertyNames, propertyType.SubObjectPropertyTypes);
                    ret.AddRange(subTypes);
                }
            }

            return ret;
        }

        protected virtual void AddDataItem(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryItem jsonDictionaryItem, int i, CodeGeneratingCodeWriter typeWriter)
        {
            
        }

        protected virtual void StartData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, CodeGeneratingCodeWriter typeWriter, CodeGeneratingImportManager importsWriter)
        {

        }

        /// <summary>
        /// Returns null for anything but an object. Otherwise it returns one entry per key, in
        /// GetKeys order. Sub-objects recurse for their own names and types, and primitive values
        /// record their JSON type.
        /// </summary>
        private CodeGeneratingComponentRendererDataEmitterPropertyType[] GetPropertyTypes(JsonDictionaryItem representativeItem)
        {
            List<CodeGeneratingComponentRendererDataEmitterPropertyType> propTypesList = new List<CodeGeneratingComponentRendererDataEmitterPropertyType>();
            if (representativeItem is JsonDictionaryObject)
            {
                JsonDictionaryObject obj = (JsonDictionaryObject)representativeItem;
                foreach (string key in obj.GetKeys())
                {
                    JsonDictionaryItem item = obj[key];
                    CodeGeneratingComponentRendererDataEmitterPropertyType propType = new CodeGeneratingComponentRendererDataEmitterPropertyType();
                    if (item is JsonDictionaryObject)
                    {
                        propType.IsSubObject = true;
                        string[] subPropertyNames = GetPropertyNames(item);
                        CodeGeneratingComponentRendererDataEmitterPropertyType[] subPropertyTypes = GetPropertyTypes(item);
                        propType.SubObjectPropertyNames = subPropertyNames;
                        propType.SubObjectPropertyTypes = subPropertyTypes;
                    } else if (item is JsonDictionaryArray)
                    {
                        // An array's element schema is inferred from its representative element.
                        // An empty array, or one with no qualifying element, leaves the sub names
                        // and types null; GetItemTypes then treats it as an array of primitives.
                        propType.IsArray = true;
                        JsonDictionaryArray arr = (JsonDictionaryArray)item;
                        if (arr.Items != null && arr.Items.Length > 0)
                        {
                            JsonDictionaryItem subRepItem = GetRepresentativeItem(arr.Items);
                            string[] subPropertyNames = GetPropertyNames(subRepItem);
                            CodeGeneratingComponentRendererDataEmitterPropertyType[] subPropertyTypes = GetPropertyTypes(subRepItem);
                            propType.SubObjectPropertyNames = subPropertyNames;
                            propType.SubObjectPropertyTypes = subPropertyTypes;
                        }
                    } else
                    {
                        JsonDictionaryValue jsonVal = (JsonDictionaryValue)item;
                        propType.JsonType = jsonVal.Type;
                    }
                    propTypesList.Add(propType);
                }
                return propTypesList.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Returns the keys of an object and null for anything else, including null.
        /// </summary>
        private string[] GetPropertyNames(JsonDictionaryItem representativeItem)
        {
            if (representativeItem is JsonDictionaryObject)
            {              
                return ((JsonDictionaryObject)representativeItem).GetKeys();          
            }
            return null;
        }

        /// <summary>
        /// Picks the first non-null element that is an object and whose every property type reports
        /// IsComplete. If none qualifies it returns null, and callers then emit nothing for that
        /// data. Each check recomputes property types recursively.
        /// </summary>
        private JsonDictionaryItem GetRepresentativeItem(Infragistics.Win.Description.JsonDictionaryItem[] items)
        {
            for (int a = 0; a < items.Length; a++)
            {
                if (items[a] != null)
                {
                    CodeGeneratingComponentRendererDataEmitterPropertyType[] propTypes = GetPropertyTypes(items[a]);
                    if (propTypes != null)
                    {
                        bool isGood = true;
                        for (int b = 0; b < propTypes.Length; b++)
                        {
                            if (!propTypes[b].IsComplete())
                            {
                                isGood = false;
                            }
                        }
                        if (isGood == true)
                        {
                            return items[a];
                        }
                    }
                }

            }
            return null;
        }
    }
}

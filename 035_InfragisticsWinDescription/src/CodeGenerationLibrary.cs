/*
 * Loads and saves a set of code-generation items as JSON. FromJson parses the text and builds each
 * entry of the top-level "items" array through CodeGenerationLibraryItem.FromJson. Each item is
 * indexed twice: a list keeps file order for ToJson, and a name dictionary serves HasItem, GetKeys
 * and GetItem. Input that is not an object, or that has no "items" array, yields an empty library.
 */
using Infragistics.Portable.Runtime;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    [DontHide]
    [DontObfuscate]
    public class CodeGenerationLibrary
    {
        public static CodeGenerationLibrary FromJson(string json)
        {
            var parser = new JsonDictionaryParser();
            var output = parser.Parse(json);

            var library = new CodeGenerationLibrary();

            if (output is JsonDictionaryObject)
            {
                var od = (JsonDictionaryObject)output;
                if (od.ContainsKey("items"))
                {
                    var items = od["items"] as JsonDictionaryArray;
                    if (items != null)
                    {
                        foreach(var i in items.Items)
                        {
                            var t = CodeGenerationLibraryItem.FromJson(i);
                            library._items.Add(t);
                            // Dictionary.Add throws on a repeated name, or on a null name when
                            // "name" is absent. Names must therefore be present and unique in the
                            // input.
                            library._itemsByName.Add(t.Name, t);
                        }
                    }
                }
            }
            
            return library;
        }

        public string ToJson()
        {
            var od = new JsonDictionaryObject();
            var items = new JsonDictionaryArray();
            od["items"] = items;
            var itemsList = new List<JsonDictionaryItem>();
            foreach(var item in this._items)
            {
                var jsonItem = item.ToJson();
                itemsList.Add(jsonItem);
            }
            // The array was attached to od before its Items were filled. Both refer to the same
            // object, so the serialized output still contains the items.
            items.Items = itemsList.ToArray();

            return od.ToJson();
        }

        List<CodeGenerationLibraryItem> _items = new List<CodeGenerationLibraryItem>();
        Dictionary<string, CodeGenerationLibraryItem> _itemsByName = new Dictionary<string, CodeGenerationLibraryItem>();

        public bool HasItem(string name)
        {
            return this._itemsByName.ContainsKey(name);
        }

        /// <summary>
        /// Keys come from the dictionary, so their order is not tied to the file order kept in
        /// _items.
        /// </summary>
        public string[] GetKeys()
        {
            var l = new List<string>();
            foreach(var k in _itemsByName.Keys)
            {
                l.Add(k);
            }
            return l.ToArray();
        }

        public CodeGenerationLibraryItem GetItem(string name)
        {
            // Throws KeyNotFoundException for an unknown name, so call HasItem first when the name
            // may be absent.
            return this._itemsByName[name];
        }
    }
}

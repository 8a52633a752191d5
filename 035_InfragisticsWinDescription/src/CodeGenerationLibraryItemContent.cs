/*
 * Describes one platform-tagged snippet of generated code: the target platform, the text, and
 * whether that text is JSON. FromJson reads the optional "platform", "content" and "isJson" keys
 * and leaves defaults for any that are missing. ToJson writes all three back, giving the platform
 * as its enum name so ParsePlatform can read it again.
 */
using System;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    [DontHide]
    [DontObfuscate]
    public class CodeGenerationLibraryItemContent
    {
        public CodeGenerationLibraryItemPlatform Platform { get; set; }

        public string Content { get; set; }

        public bool IsJson { get; set; }

        internal static CodeGenerationLibraryItemContent FromJson(JsonDictionaryItem item)
        {
            var library = new CodeGenerationLibraryItemContent();

            if (item is JsonDictionaryObject)
            {
                var od = (JsonDictionaryObject)item;
                if (od.ContainsKey("platform"))
                {
                    var p = (JsonDictionaryValue)od["platform"];
                    library.Platform = ParsePlatform(p);
                }
                if (od.ContainsKey("content"))
                {
                    var c = (JsonDictionaryValue)od["content"];
                    // The direct casts require a string here and a boolean for isJson. Any other
                    // value kind throws InvalidCastException.
                    library.Content = (string)c.Value;
                }
                if (od.ContainsKey("isJson"))
                {
                    var c = (JsonDictionaryValue)od["isJson"];
                    library.IsJson = (bool)c.Value;
                }
            }
            return library;
        }

        internal JsonDictionaryItem ToJson()
        {
            var od = new JsonDictionaryObject();
            od["platform"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = this.Platform.ToString() };
            od["content"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = this.Content };
            od["isJson"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.BooleanValue, Value = this.IsJson };
            
            return od;
        }

        static CodeGenerationLibraryItemPlatform ParsePlatform(JsonDictionaryValue plat)
        {
            CodeGenerationLibraryItemPlatform p;
            // The match ignores case, and a string that names no member yields Unknown instead of
            // throwing. An unreadable platform therefore matches no target in PlatformMatches.
            if(Enum.TryParse<CodeGenerationLibraryItemPlatform>((string)plat.Value, true, out p))
            {
                return p;
            }
            return CodeGenerationLibraryItemPlatform.Unknown;
        }
    }
}

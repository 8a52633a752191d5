/*
 * Holds one named library entry with per-platform content and picks the content for a target
 * platform. Content is kept both in a list, whose order decides lookups, and in a dictionary keyed
 * by platform; FromJson and AddPlatformContent fill both. GetContentForPlatform walks the list and
 * returns the first entry whose platform tag matches the target under PlatformMatches. A broad tag
 * such as All placed early therefore shadows specific tags that come later. ToJson writes the
 * name, the type and the content list back in list order.
 */
using Infragistics.Portable.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    [DontHide]
    [DontObfuscate]
    public class CodeGenerationLibraryItem
    {
        public string Name { get; set; }

        public CodeGenerationLibraryItemType Type { get; set; }

        Dictionary<CodeGenerationLibraryItemPlatform, CodeGenerationLibraryItemContent> _contentByPlatform = new Dictionary<CodeGenerationLibraryItemPlatform, CodeGenerationLibraryItemContent>();
        List<CodeGenerationLibraryItemContent> _content = new List<CodeGenerationLibraryItemContent>();

        public CodeGenerationLibraryItemContent GetContentForPlatformString(string platform)
        {
            // The parse ignores case. A string that names no CodeGenerationTargetPlatforms member
            // makes Enum.Parse throw; it does not return null.
            var parsed = (CodeGenerationTargetPlatforms)Enum.Parse(typeof(CodeGenerationTargetPlatforms), platform, true);
            return GetContentForPlatform(parsed);
        }

        public CodeGenerationLibraryItemContent GetContentForPlatform(CodeGenerationTargetPlatforms platform)
        {
            // Example: with content [All, Angular] and target Angular, the All entry is returned
            // because it is checked first. With [Angular, All], the Angular entry wins.
            foreach(var c in this._content)
            {
                if(PlatformMatches(c, platform))
                {
                    return c;
                }
            }
            return null;
        }

        bool PlatformMatches(CodeGenerationLibraryItemContent content, CodeGenerationTargetPlatforms platform)
        {
            // Maps a content tag to the target platforms it serves. AllWeb and Web both cover
            // Angular, React and WebComponents. Desktop and Win cover WindowsForms and also the
            // target enum's default value. All and XPlat match anything, while JQuery, Unknown and
            // any unlisted tag match nothing.
            switch (content.Platform)
            {
                case CodeGenerationLibraryItemPlatform.All:
                    return true;
                case CodeGenerationLibraryItemPlatform.AllWeb:
                    return platform == CodeGenerationTargetPlatforms.Angular
                        || platform == CodeGenerationTargetPlatforms.React
                        || platform == CodeGenerationTargetPlatforms.WebComponents;
                case CodeGenerationLibraryItemPlatform.Angular:
                    return platform == CodeGenerationTargetPlatforms.Angular;
                case CodeGenerationLibraryItemPlatform.Desktop:
                    return platform == default(CodeGenerationTargetPlatforms) || platform == CodeGenerationTargetPlatforms.WindowsForms;
                case CodeGenerationLibraryItemPlatform.JQuery:
                    return false;
                case CodeGenerationLibraryItemPlatform.React:
                    return platform == CodeGenerationTargetPlatforms.React;
                case CodeGenerationLibraryItemPlatform.Unknown:
                    return false;
                case CodeGenerationLibraryItemPlatform.Web:
                    return platform == CodeGenerationTargetPlatforms.Angular
                        || platform == CodeGenerationTargetPlatforms.React
                        || platform == CodeGenerationTargetPlatforms.WebComponents;
                case CodeGenerationLibraryItemPlatform.WebComponents:
                    return platform == CodeGenerationTargetPlatforms.WebComponents;
                case CodeGenerationLibraryItemPlatform.Win:
                    return platform == default(CodeGenerationTargetPlatforms) || platform == CodeGenerationTargetPlatforms.WindowsForms;
                case CodeGenerationLibraryItemPlatform.WindowsForms:
                    return platform == CodeGenerationTargetPlatforms.WindowsForms;
                case CodeGenerationLibraryItemPlatform.WPF:
                    return platform == CodeGenerationTargetPlatforms.WPF;
                case CodeGenerationLibraryItemPlatform.XPlat:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A null content is ignored. The dictionary slot for the platform is overwritten, but the
        /// list only grows. An earlier entry for the same platform therefore stays in the list and
        /// is still found first by GetContentForPlatform. The content's own Platform is set to the
        /// given tag so PlatformMatches sees it.
        /// </summary>
        public void AddPlatformContent(CodeGenerationLibraryItemPlatform platform, CodeGenerationLibraryItemContent content)
        {
            if (content == null)
            {
                return;
            }
            this._contentByPlatform[platform] = content;
            content.Platform = platform;
            this._content.Add(content);
        }

        /// <summary>
        /// Wraps raw text as content. Null text gives null, which AddPlatformContent then ignores.
        /// </summary>
        CodeGenerationLibraryItemContent BasicContent(string content)
        {
            if(content == null)
            {
                return null;
            }
            return new CodeGenerationLibraryItemContent { Content = content };
        }

        /// <summary>
        /// Same as BasicContent, but marks the text as JSON through IsJson.
        /// </summary>
        CodeGenerationLibraryItemContent JsonContent(string content)
        {
            if(content == null)
            {
                return null;
            }
            return new CodeGenerationLibraryItemContent { Content = content, IsJson = true };
        }

        internal static CodeGenerationLibraryItem FromJson(JsonDictionaryItem item)
        {
            var library = new CodeGenerationLibraryItem();

            if (item is JsonDictionaryObject)
            {
                var od = (JsonDictionaryObject)item;
                if (od.ContainsKey("name"))
                {
                    // The cast requires a plain value node here; an object or array under "name"
                    // or "type" throws InvalidCastException.
                    library.Name = ((JsonDictionaryValue)od["name"]).Value.ToString();
                }
                if (od.ContainsKey("type"))
                {
                    var st = ((JsonDictionaryValue)od["type"]).Value.ToString();
                    // The type string is matched without regard to case. An unrecognized type
                    // string throws here, unlike content platforms, which fall back to Unknown.
                    var parsed = (CodeGenerationLibraryItemType)Enum.Parse(typeof(CodeGenerationLibraryItemType), st, true);
                    library.Type = parsed;
                }
                if (od.ContainsKey("content"))
                {
                    var c = od["content"];
                    if(c is JsonDictionaryArray)
                    {
                        var dc = (JsonDictionaryArray)c;
                        if(dc.Items != null && dc.Items.Length > 0)
                        {
                            for(var ci = 0; ci < dc.Items.Length; ci++)
                            {
                                var content = CodeGenerationLibraryItemContent.FromJson(dc.Items[ci]);
                                library._content.Add(content);
                                // Dictionary.Add throws if two content entries share a platform.
                                // This includes two entries whose platform strings both failed to
                                // parse and became Unknown.
                                library._contentByPlatform.Add(content.Platform, content);
                            }
                        }
                    }
                }
            }
            return library;
        }

        internal JsonDictionaryItem ToJson()
        {
            var od = new JsonDictionaryObject();
            od["name"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = this.Name };
            var contentArr = new JsonDictionaryArray();
            // As in the library, the array is attached first and filled at the end through the
            // same reference.
            od["content"] = contentArr;
            od["type"] = new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = this.Type.ToString() };
            var cList = new List<JsonDictionaryItem>();
            foreach (var t in _content)
            {
                var jsonItem = t.ToJson();
                cList.Add(jsonItem);
            }
            contentArr.Items = cList.ToArray();

            return od;
        }
    }
}

/*
 * Emits event-handler source for library items referenced by the result's tracked bindings. It
 * handles each unresolved binding whose name is a library item of EventHandler type, using that
 * item's content for the result's platform. JSON content supplies an "imports" block, passed line
 * by line to WriteImport, and a "handler" block that is transformed, dedented and written. Other
 * content is written as is. The handler text and imports are stored in the result under
 * "eventHandlers" and "handlersImports".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    internal class CodeGeneratingComponentRendererHandlerEmitter
    {
        CodeGenerationRendererOptions _options;
        CodeGeneratingRendererResult _result;
        CodeGeneratingCodeWriter _writer;

        protected CodeGeneratingRendererResult Result
        {
            get
            {
                return _result;
            }
        }

        CodeGeneratingImportManager _importsWriter = new CodeGeneratingImportManager();

        /// <summary>
        /// Lives as long as the emitter, so an import already written by an earlier EmitHandlers
        /// call on the same instance is not written again. Matching is by exact string, so
        /// differently spaced copies of one import both pass.
        /// </summary>
        System.Collections.Generic.HashSet<string> _seenImports = new System.Collections.Generic.HashSet<string>();

        public CodeGeneratingComponentRendererHandlerEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
        {
            this._options = options;
            this._result = result;
            this._writer = new CodeGeneratingCodeWriter(_options);
        }

        protected CodeGeneratingCodeWriter Writer
        {
            get
            {
                return _writer;
            }
        }

        protected CodeGeneratingImportManager ImportsWriter
        {
            get
            {
                return _importsWriter;
            }
        }

        public void EmitHandlers()
        {
            // Per call, unlike _seenImports: each library item is handled at most once per run
            // even if many properties bind to it.
            System.Collections.Generic.HashSet<string> seenRefs = new System.Collections.Generic.HashSet<string>();
            for (int i = 0; i < Result.TrackedBindings.Count; i++)
            {
                Infragistics.Win.Description.CodeGenerationItemBuilderPropertyInfo tracked = _result.TrackedBindings[i];
                // Only unresolved bindings are considered: a source reference with no inline
                // value.
                if (tracked.SourceRef != null && tracked.Value == null)
                {
                    if (_options.Library != null && _options.Library.HasItem(tracked.SourceRef.Name) && !seenRefs.Contains(tracked.SourceRef.Name))
                    {
                        seenRefs.Add(tracked.SourceRef.Name);
                        CodeGenerationLibraryItem item = _options.Library.GetItem(tracked.SourceRef.Name);
                        if (item.Type == CodeGenerationLibraryItemType.EventHandler)
                        {
                            CodeGenerationLibraryItemContent itemContent = item.GetContentForPlatform(Result.Platform);
                            // A library item with no content for this platform is skipped
                            // silently.
                            if (itemContent != null)
                            {
                                if (itemContent.IsJson)
                                {
                                    JsonDictionaryParser jsonDictParser = new JsonDictionaryParser();
                                    JsonDictionaryObject content = (JsonDictionaryObject)jsonDictParser.Parse(itemContent.Content);
                                    if (content.ContainsKey("imports"))
                                    {
                                        // Line endings are normalized to "\n" before splitting.
                                        // Blank or whitespace-only lines are skipped, and each
                                        // other line is passed to WriteImport once.
                                        string[] imports = ((string)((JsonDictionaryValue)content["imports"]).Value).Replace("\r\n", "\n").Split('\n');
                                        for (int j = 0; j < imports.Length; j++)
                                        {
                                            string str = imports[j];
											if (str.Trim().Length > 0 && !_seenImports.Contains(str))
											{
												_seenImports.Add(str);
												WriteImport(ImportsWriter, str);
											}
                                        }
                                    }
                                    if (content.ContainsKey("handler"))
                                    {
                                        string handlerStr = (string)((JsonDictionaryValue)content["handler"]).Value;
                                        // The subclass transform runs before dedenting, so
                                        // indentation it adds is measured with the rest.
                                        handlerStr = TransformHandlerCode(handlerStr);
                                        string[] lines = handlerStr.Replace("\r\n", "\n").Split('\n');
                                        // Dedent, pass one: find the smallest leading whitespace
                                        // over non-blank lines, counting each tab as IndentSpaces
                                        // spaces. For example, with IndentSpaces 4, lines
                                        // "\t\tfoo();" and "    bar();" measure 8 and 4, so the
                                        // minimum is 4.
                                        int minLeadingWS = int.MaxValue;
                                        string indentString = "";
                                        for (int k = 0; k < _options.IndentSpaces; k++)
                                        {
                                            indentString += " ";
                                        }
                                        foreach (string line in lines)
                                        {
                                            // skip empty lines
                                            string str = line;
                                            if (str.Trim().Length > 0)
                                            {
                                                str = line.Replace("\t", indentString);
                                                int leadingWS = 0;
                                                for (int j = 0; j < str.Length; j++)
                                                {
                                                    if (str[j] != ' ' && str[j] != '\t')
                                                    {
                                                        break;
                                                    }
                                                    leadingWS++;
                                                }
                                                if (leadingWS < minLeadingWS)
                                                {
                                                    minLeadingWS = leadingWS;
                                                }
                                            }
                                        }
                                        // Dedent, pass two: strip leading spaces and tabs until
                                        // the minimum is consumed, with each tab worth
                                        // IndentSpaces columns. In the example, "\t\tfoo();" loses
                                        // one tab and becomes "\tfoo();", and "    bar();" becomes
                                        // "bar();". Blank lines are written unchanged, keeping any
                                        // whitespace they had.
                                        foreach (string line in lines)
                                        {
                                            string str = line;
                                            int byWS = 0;
                                            if (str.Trim().Length > 0)
                                            {
                                                while (str.Length > 0)
                                                {
                                                    if ((str[0] == ' ' || str[0] == '\t') && byWS < minLeadingWS)
                                                    {
                                                        if (str[0] == ' ')
                                                        {
                                                            str = str.Substring(1);
                                                            byWS++;
                                                        }
                                                        if (str[0] == '\t')
                                                        {
                                                            str = str.Substring(1);
                                                            byWS += _options.IndentSpaces;
                                                        }
                                                    } else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            Writer.WriteLine(str);
                                        }
                                    }
                                } else
                                {
                                    string content = itemContent.Content;
                                    // Non-JSON content is written as one block with no import
                                    // handling or dedenting.
                                    Writer.WriteLine(content);
                                }
                            }
                        }
                    }
                }
            }
            // Stored even when no handlers were found, so the slot always exists after a call.
            _result.AddContainerResult("eventHandlers", Writer.ToString());
            _result.AddImportResult("handlersImports", ImportsWriter);
        }

        /// <summary>
        /// Empty here; subclasses turn one import line into an entry in the given import manager.
        /// </summary>
        protected virtual void WriteImport(CodeGeneratingImportManager importsWriter, string str)
        {

        }

        /// <summary>
        /// Hook for rewriting handler source for the target; the base returns it unchanged.
        /// </summary>
        protected virtual string TransformHandlerCode(string str)
        {
            return str;
        }
    }
}

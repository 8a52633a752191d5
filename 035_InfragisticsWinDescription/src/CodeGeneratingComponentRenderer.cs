/*
 * Turns a JSON component description into generated source for one target platform and merges that
 * source into a set of template files. CodeGeneratingComponentRenderer loads the JSON into
 * CodeGenerationContainer instances and keeps the modules, strings and refs sections that the base
 * renderer passes to it. EmitCode then fills a CodeGeneratingRendererResult by running the
 * containers and the platform's module, data and handler emitters, and hands the result to a
 * template. CodeGenerationFolderTemplate holds template files read from a folder or from JSON; its
 * Execute strips ifdef sections, fills insert/end blocks with imports and content, and replaces $$
 * names. CodeGeneratingRegexHelper performs the back-to-front block replacement,
 * CodeGeneratingCodeWriter builds indented text, and the last two classes describe property shapes
 * for data emission.
 */
#region Using directives
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Infragistics.Portable.Runtime;
#endregion // Using directives
namespace Infragistics.Win.Description
{
	/// <summary>
	/// This renderer handles JSON and turns it into a representaiton object.
	/// </summary>
	[DontObfuscateAttribute()]
	[DontHideAttribute()]
	public class CodeGeneratingComponentRenderer : ComponentRenderer
	{
		/// <summary>
		/// Loads code generation platform object from a string.
		/// </summary>
		/// <param name="json">The json representation of the objects.</param>
		public void LoadCodeJson(string json)
		{
			// Every container the JSON load asks for is created here as a CodeGenerationContainer
			// carrying the given id. EmitCode relies on this, because it casts every States key to
			// that type.
			this.LoadJson(json,
				(c) =>
				{
					return new CodeGenerationContainer()
					{
						Id = c
					};
				});
		}

		/// <summary>
		/// Both fields are set once in the constructor. Every emitter factory and the member path
		/// transform switch on _codePlatform.
		/// </summary>
		private CodeGenerationRendererOptions _options;
		private CodeGenerationTargetPlatforms _codePlatform;

		#region Output Chain
		/// <summary>
		/// The modules, refs and strings sections are captured while the JSON loads and are
		/// consumed later by EmitCode. A section that never arrives stays null.
		/// </summary>
		private JsonDictionaryItem _outputModules;

		private JsonDictionaryItem _outputRefs;
		
		private JsonDictionaryItem _outputStrings;
		#endregion // Output Chain

        #region Casing

        /// <summary>
        /// Lowers only the first character, so "Name" becomes "name" and "A" becomes "a". Null
        /// stays null, and an empty string comes back empty.
        /// </summary>
        internal static string Camelify(string value)
		{
			if (value == null)
			{
				return null;
			}

			if (value.Length <= 1)
			{
				return value.ToLower();
			}

			return value.Substring(0, 1).ToLower() + value.Substring(1);
		}

		/// <summary>
		/// This is the mirror of Camelify and raises only the first character, so "name" becomes
		/// "Name". Null and empty input pass through.
		/// </summary>
		internal static string Pascalify(string value)
		{
			if (value == null)
			{
				return null;
			}

			if (value.Length <= 1)
			{
				return value.ToUpper();
			}

			return value.Substring(0, 1).ToUpper() + value.Substring(1);
		}

		/// <summary>
		/// Lowers every character and puts a hyphen before each uppercase run and before the last
		/// capital of a run that is followed by a lowercase letter. "FooBar" becomes "foo-bar", and
		/// "XMLName" becomes "xml-name". Digits count as uppercase because ToUpper leaves them
		/// unchanged, so "a1" becomes "a-1".
		/// </summary>
		internal static string Spinalify(string value)
		{
			if (value == null)
			{
				return null;
			}

			List<char> c = new List<char>();

			// p counts the consecutive uppercase characters seen so far. It resets to zero on any
			// other character.
			int p = 0;
			for (int i = 0; i < value.Length; i++)
			{
				char v = value[i];
				char up = char.ToUpper(v);
				char lo = char.ToLower(v);

				// A new uppercase run gets a leading hyphen only when something has already been
				// written. This keeps the result from starting with '-'.
				bool first = p == 0 && c.Count > 0;
				bool second = p > 1;
				if (up == v)
				{
					if (first)
					{
						c.Add('-');
					}

					p++;
				}
				else if (lo == v)
				{
					// After a run of two or more capitals, a lowercase letter shows that the last
					// capital starts a new word. The hyphen therefore goes in before that capital,
					// which is already the final character in c.
					if (second)
					{
						c.Insert(c.Count - 1, '-');
					}
					p = 0;
				}
				else
				{
					p = 0;
				}

				c.Add(lo);
			}

			StringBuilder cn = new StringBuilder();
			for (int i = 0; i < c.Count; i++)
			{
				cn.Append(c[i]);
			}

			return cn.ToString();
		}
		#endregion // Casing

		/// <inheritdoc />
		protected override bool ShouldForcePascal()
		{
			return true;
		}

		/// <inheritdoc cref="ComponentRenderer.ProcessModules(JsonDictionaryItem)" />
		internal override bool ProcessModules(JsonDictionaryItem modules)
		{
			// The base processing runs first, and the section is also kept so that EmitCode can
			// pass it to the module emitter.
			base.ProcessModules(modules);

			_outputModules = modules;
			return true;
		}
        /// <inheritdoc cref="ComponentRenderer.ProcessStrings(JsonDictionaryItem)" />
        internal override bool ProcessStrings(JsonDictionaryItem strings)
        {
            base.ProcessStrings(strings);
            _outputStrings = strings;
            return true;
        }

		/// <inheritdoc cref="ComponentRenderer.ProcessRefs(JsonDictionaryItem)" />
		internal override bool ProcessRefs(JsonDictionaryItem refs)
		{
			base.ProcessRefs(refs);
			_outputRefs = refs;
			return true;
		}

        /// <summary>
        /// For each web platform and for WPF, ForceCodeBehind chooses a code-behind emitter over
        /// the markup, template or XAML emitter. Windows Forms and unknown platforms return null.
        /// </summary>
        internal CodeGeneratingComponentRendererCodeEmitter GetEmitter(CodeGenerationItemBuilder item, CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
		{
			switch (_codePlatform)
			{
				case CodeGenerationTargetPlatforms.Angular:
					{
						if (options.ForceCodeBehind)
						{
							return new AngularCodeBehindCodeGeneratingComponentRendererCodeEmitter(options, result);
						}

						return new AngularTemplateCodeGeneratingComponentRendererCodeEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.React:
					{
						if (options.ForceCodeBehind)
						{
							return new ReactCodeBehindCodeGeneratingComponentRendererCodeEmitter(options, result);
						}

						return new ReactMarkupCodeGeneratingComponentRendererCodeEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WebComponents:
					{
						if (options.ForceCodeBehind)
						{
							return new WebComponentsCodeBehindCodeGeneratingComponentRendererCodeEmitter(options, result);
						}

						return new WebComponentsMarkupCodeGeneratingComponentRendererCodeEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WPF:
					{
						if (options.ForceCodeBehind)
						{
							return new WPFCodeBehindCodeGeneratingComponentRendererCodeEmitter(options, result);
						}

						return new WPFXamlCodeGeneratingComponentRendererCodeEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WindowsForms:
				default:
					return null;
			}
		}

		/// <summary>
		/// The three web platforms share the TypeScript data emitter and WPF uses the .NET one. Any
		/// other platform yields null.
		/// </summary>
		internal CodeGeneratingComponentRendererDataEmitter GetDataEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
		{
			switch (_codePlatform)
			{
				case CodeGenerationTargetPlatforms.Angular:
					{
						return new TSCodeGeneratingComponentRendererDataEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.React:
					{
						return new TSCodeGeneratingComponentRendererDataEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WebComponents:
					{
						return new TSCodeGeneratingComponentRendererDataEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WPF:
					{
						return new DotNetCodeGeneratingComponentRendererDataEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WindowsForms:
				default:
					return null;
			}
		}

		/// <summary>
		/// The TypeScript handler emitter also receives the platform, so one class can serve
		/// Angular, React and Web Components.
		/// </summary>
		internal CodeGeneratingComponentRendererHandlerEmitter GetHandlerEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
		{
			switch (_codePlatform)
			{
				case CodeGenerationTargetPlatforms.Angular:
					{
						return new TSCodeGeneratingComponentRendererHandlerEmitter(options, result, _codePlatform);
					}
				case CodeGenerationTargetPlatforms.React:
					{
						return new TSCodeGeneratingComponentRendererHandlerEmitter(options, result, _codePlatform);
					}
				case CodeGenerationTargetPlatforms.WebComponents:
					{
						return new TSCodeGeneratingComponentRendererHandlerEmitter(options, result, _codePlatform);
					}
				case CodeGenerationTargetPlatforms.WPF:
					{
						return new DotNetCodeGeneratingComponentRendererHandlerEmitter(options, result);
					}
				case CodeGenerationTargetPlatforms.WindowsForms:
				default:
					return null;
			}
		}

		internal CodeGeneratingComponentRendererModuleEmitter GetModuleEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
		{
			switch (_codePlatform)
			{
				case CodeGenerationTargetPlatforms.Angular:
					{
						return new TSCodeGeneratingComponentRendererModuleEmitter(_codePlatform, options, result);
					}
				case CodeGenerationTargetPlatforms.React:
					{
						return new TSCodeGeneratingComponentRendererModuleEmitter(_codePlatform, options, result);
					}
				case CodeGenerationTargetPlatforms.WebComponents:
					{
						return new TSCodeGeneratingComponentRendererModuleEmitter(_codePlatform, options, result);
					}
				case CodeGenerationTargetPlatforms.WPF:
					{
						return new DotNetCodeGeneratingComponentRendererModuleEmitter(_codePlatform, options, result);
					}
				case CodeGenerationTargetPlatforms.WindowsForms:
				default:
					return null;
			}
		}

        /// <summary>
        /// The order of the steps matters. Every Name or name property is tracked for every
        /// container before any container emits, so each emit already sees the full set of fields.
        /// Modules, strings, data from the refs section and handlers follow, and the finished
        /// result is handed to the template last.
        /// </summary>
        public CodeGeneratingRendererResult EmitCode(ICodeGenerationRendererTemplate template)
        {
			CodeGeneratingRendererResult outputResult = new CodeGeneratingRendererResult();
			outputResult.Platform = _codePlatform;
			outputResult.GenerationOptions = _options;
				

			foreach (CodeGenerationContainer c in this.States.Keys)
			{
				string id = c.Id;
				foreach (CodeGenerationItemBuilder i in c.ChildItems)
				{
					// Both casings are checked independently, so an item that carries both "Name"
					// and "name" is tracked twice under the same container id.
					if (i.GetPropertyValue("Name") != null) { outputResult.TrackDescriptionField(id, (string)i.GetPropertyValue("Name")); }
                    if (i.GetPropertyValue("name") != null) { outputResult.TrackDescriptionField(id, (string)i.GetPropertyValue("name")); }
				}
			}

			// The keys are enumerated as Control and then cast, which depends on LoadCodeJson
			// having created every state key as a CodeGenerationContainer.
			foreach (Control c in this.States.Keys)
			{
				((CodeGenerationContainer)c).Emit(outputResult, this, _options);
			}

			if (_outputModules != null)
			{
				GetModuleEmitter(_options, outputResult).EmitModules(_outputModules);
			}

			// Only an object section is read. Each of its values must be a JsonDictionaryValue
			// holding a string, or the casts below throw.
			if (_outputStrings != null && _outputStrings is JsonDictionaryObject)
			{
				JsonDictionaryObject obj = (JsonDictionaryObject)_outputStrings;
				foreach (string key in obj.GetKeys())
				{
					outputResult.DefineString(key, (string)((JsonDictionaryValue)obj[key]).Value);
				}
			}

			// The refs section is passed even when it is null.
			GetDataEmitter(_options, outputResult).EmitData(_outputRefs);

            GetHandlerEmitter(_options, outputResult).EmitHandlers();

			ProcessResults(outputResult, template);

			return outputResult;
        }

        private void ProcessResults(CodeGeneratingRendererResult result, ICodeGenerationRendererTemplate template)
		{
			template.Execute(result);
		}

		/// <inheritdoc />
		protected override Func<string, string> ResolveCustomMemberPathTransformer()
		{
			return this.TransformMemberPath;
		}

        /// <summary>
        /// Hyphens become underscores before the casing is applied. On Angular "my-value" becomes
        /// "my_value", and on WPF it becomes "My_value". An unknown platform keeps only the
        /// underscore change.
        /// </summary>
        private string ToMemberPath(string value)
        {
            value = value.Replace("-", "_");
			switch (_codePlatform)
			{
				case CodeGenerationTargetPlatforms.Angular:
				case CodeGenerationTargetPlatforms.React:
				case CodeGenerationTargetPlatforms.WebComponents:
					{
						return CodeGeneratingComponentRenderer.Camelify(value);
					}
				case CodeGenerationTargetPlatforms.WPF:
				case CodeGenerationTargetPlatforms.WindowsForms:
					{
						return CodeGeneratingComponentRenderer.Pascalify(value);
					}
				default:
					return value;
			}
		}
		
        /// <summary>
        /// A path wrapped in braces has only its inner text converted, and the braces are put back,
        /// so "{my-value}" on WPF becomes "{My_value}". Text starting with "{[" is returned
        /// untouched. The brace branch strips the first and last character without checking that
        /// the last one is '}'.
        /// </summary>
        private string TransformMemberPath(string value)
        {
            string path = value;
			if (value.StartsWith("{"))
			{
				if (!value.StartsWith("{["))
				{
					value = value.Substring(1, value.Length - 2);
                    value = "{" + ToMemberPath(value) + "}";
					path = value;
				}
			}
			else
			{
                path = ToMemberPath(value);
            }
			return path;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CodeGeneratingComponentRenderer"/> class.
		/// </summary>
		/// <param name="platform">The platform.</param>
		/// <param name="options">The options for rendering.</param>
        /// <param name="threadOwner">The UI Thread's winforms container.</param>
		public CodeGeneratingComponentRenderer(CodeGenerationTargetPlatforms platform, CodeGenerationRendererOptions options, Control threadOwner)
		{
			// Platform and Adapter must be set before the TypeDescriptionContext is built from
			// them. The new adapter wraps whatever Adapter the base constructor left in place.
			this._options = options;
			this._codePlatform = platform;
			this.Platform = ToPlatform(platform);
			this.Adapter = new CodeGenerationRendererAdapter(platform, this.Adapter, threadOwner);
			this.Context = new TypeDescriptionContext(this.Adapter, this.Platform);
			this.Transformer = new CodeGenerationTransformer(platform);
		}

		/// <inheritdoc />
		protected override Type GetObjectTypeForArray(string specificType)
		{
			return typeof(object);
		}

		/// <summary>
		/// Values not listed in the switch fall back to the WPF description platform.
		/// </summary>
		private static TypeDescriptionPlatform ToPlatform(CodeGenerationTargetPlatforms platform)
		{
			switch (platform)
			{
				case CodeGenerationTargetPlatforms.Angular:
					return TypeDescriptionPlatform.Angular;
				case CodeGenerationTargetPlatforms.React:
					return TypeDescriptionPlatform.React;
				case CodeGenerationTargetPlatforms.WebComponents:
					return TypeDescriptionPlatform.WebComponents;
				case CodeGenerationTargetPlatforms.WindowsForms:
					return TypeDescriptionPlatform.WindowsForms;
				case CodeGenerationTargetPlatforms.WPF:
					return TypeDescriptionPlatform.WPF;
			}

			return TypeDescriptionPlatform.WPF;
		}
    }

	/// <summary>
	/// An instance of a folder template to use for output.
	/// </summary>
	public class CodeGenerationFolderTemplate : ICodeGenerationRendererTemplate
	{
		/// <summary>
		/// The three lists are parallel by index. Paths and contents come from AddFile or a load,
		/// and outputs are filled only by Execute, so output lookups and saving need Execute to
		/// have run first.
		/// </summary>
		private List<string> _filePaths = new List<string>();

		private List<string> _fileContents = new List<string>();

		private List<string> _fileOutputs = new List<string>();

		/// <summary>
		/// Adds a file to the template list.
		/// </summary>
		public void AddFile(string relativePath, string templateFileContent)
		{
			this._filePaths.Add(relativePath);
			this._fileContents.Add(templateFileContent);
		}

		/// <summary>
		/// A list of file paths.
		/// </summary>
		public string[] GetFilePaths()
		{
			return this._filePaths.ToArray();
		}

		/// <summary>
		/// Gets the processed output for the specified template file.
		/// </summary>
		/// <param name="relativePath">The specifield output path.</param>
		/// <returns>The file content.</returns>
		public string GetFileOuutput(string relativePath)
		{
			for (int i = 0; i < this._filePaths.Count; i++)
			{
				if (this._filePaths[i] == relativePath)
				{
					return this._fileOutputs[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Loads a template from a path.
		/// </summary>
		public void LoadTemplate(string targetPath)
		{
			// The path is made absolute so that each file found can have this prefix cut off,
			// leaving a path relative to the template folder. Any earlier file list is replaced
			// rather than appended to.
			targetPath = Path.GetFullPath(targetPath);
			List<string> files = new List<string>();
			this.FindFiles(targetPath, targetPath, files);
			this._filePaths = files;
			this.LoadFileContents(targetPath);
		}

		private void LoadFileContents(string targetPath)
		{
			this._fileContents.Clear();
			foreach (string p in this._filePaths)
			{
				// File.ReadAllText throws if a listed file is missing or cannot be read, which
				// stops the whole load.
				string content = File.ReadAllText(Path.Combine(targetPath, p));
				this._fileContents.Add(content);
			}
		}

		/// <summary>
		/// Each call adds the files of every subdirectory and then recurses into it. Files directly
		/// in the root are added only by the outermost call, where targetPath equals rootPath. A
		/// file outside the root prefix is added with its full path.
		/// </summary>
		private void FindFiles(string rootPath, string targetPath, List<string> files)
		{
			string[] directories = System.IO.Directory.GetDirectories(targetPath);
			foreach (string d in directories)
			{
				string[] subFiles = System.IO.Directory.GetFiles(d);
				foreach (string f in subFiles)
				{
					if (f.StartsWith(rootPath))
					{
						string r = f.Substring(rootPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
						files.Add(r);
					}
					else
					{
						files.Add(f);
					}
				}

				FindFiles(rootPath, d, files);
			}

			if (targetPath != rootPath)
			{
				return;
			}

			string[] rootFiles = System.IO.Directory.GetFiles(rootPath);
			foreach (string f in rootFiles)
			{
				if (f.StartsWith(rootPath))
				{
					string r = f.Substring(rootPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
					files.Add(r);
				}
				else
				{
					files.Add(f);
				}
			}		
		}

		/// <summary>
		/// Saves processed output to the argument path.
		/// </summary>
		public void SaveOutput(string savePath)
		{
			// A directory is created for every entry, but a file is written only when its output
			// is more than whitespace. A template file that ends up empty after processing is
			// therefore not saved.
			for (int i = 0; i < this._filePaths.Count; i++)
			{
				string path = this._filePaths[i];
				string p = Path.Combine(savePath, path);
                Directory.CreateDirectory(Path.GetDirectoryName(p));
                if (this._fileOutputs[i].Trim().Length > 0)
				{
					File.WriteAllText(p, this._fileOutputs[i]);
				}
			}
		}

		/// <summary>
		/// Discards file and content final state and saves the template file contents as JSON.
		/// </summary>
		public string SaveTemplateToJson()
		{
			// Writes the unprocessed template contents, not the outputs, as
			// {"files":[{"path":...,"content":...}]}. This is the shape that LoadTemplateFromJson
			// reads back.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("{");
			sb.AppendLine("\"files\": [");
			for (int i = 0; i < this._filePaths.Count; i++)
			{
				if (i >= 1)
				{
					sb.AppendLine(",");
				}

				sb.AppendLine("{");

				sb.Append("\"path\": \"");
				// Backslashes and quotes are escaped; content also has line breaks and tabs escaped.
				sb.Append(this._filePaths[i].Replace("\\", "\\\\").Replace("\"", "\\\""));
				sb.AppendLine("\",");

				sb.Append("\"content\": \"");
				sb.Append(this._fileContents[i].Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t"));
				sb.AppendLine("\"");

				sb.AppendLine("}");
			}
			sb.AppendLine("]");
			sb.AppendLine("}");
            return sb.ToString();
		}

		/// <summary>
		/// Loads a JSON template.
		/// </summary>
		public void LoadTemplateFromJson(string jsonTemplate)
		{
			// Entries are appended to the current lists without clearing them. A file object
			// lacking either "path" or "content" is skipped, and input that is not shaped as
			// expected adds nothing.
			JsonDictionaryParser parser = new JsonDictionaryParser();
			JsonDictionaryItem item = parser.Parse(jsonTemplate);

			if (item is JsonDictionaryObject)
			{
				JsonDictionaryObject obj = (JsonDictionaryObject)item;
				if (obj.ContainsKey("files"))
				{
					JsonDictionaryItem filesItem = obj["files"];

					if (filesItem is JsonDictionaryArray)
					{
						JsonDictionaryArray filesArray = (JsonDictionaryArray)filesItem;
						for (int i = 0; i < filesArray.Items.Length; i++)
						{
							JsonDictionaryItem fileItem = filesArray.Items[i];
							if (fileItem is JsonDictionaryObject)
							{
								JsonDictionaryObject fileObj = (JsonDictionaryObject)fileItem;
								if (fileObj.ContainsKey("path") &&
									fileObj.ContainsKey("content"))
								{
									this._filePaths.Add(((JsonDictionaryValue)
										fileObj["path"]).Value.ToString());
									this._fileContents.Add(((JsonDictionaryValue)
										fileObj["content"]).Value.ToString());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Executes the template with the render result. Transforms the file contents.
		/// </summary>
		/// <param name="result">The result from to emit in the template.</param>
		public void Execute(CodeGeneratingRendererResult result)
		{
			// Processing always restarts from the template contents, so Execute can be run again
			// with a different result. Extra paths without contents are cut off first so that the
			// three lists stay aligned.
			this._fileOutputs.Clear();
			if (this._filePaths.Count > this._fileContents.Count)
			{
				this._filePaths.RemoveRange(this._fileContents.Count, this._filePaths.Count - this._fileContents.Count);
			}
			//Start by copying all data over
			for (int i = 0; i < this._fileContents.Count; i++)
			{
				this._fileOutputs.Add(this._fileContents[i]);
			}

			// The set used for ifdef checks is the union of content keys, import keys and string
			// names. A section survives if any of these produced its key.
			string[] kvpKeys = result.GetKeys();
			HashSet<string> importKeyHash = new HashSet<string>();
			foreach (var k in kvpKeys)
			{
				importKeyHash.Add(k);
			}

			string[] importKeys = result.GetImportsKeys();
			foreach (var k in importKeys)
			{
				importKeyHash.Add(k);
			}

			string[] stringKeys = result.GetStringNames();
			foreach (var k in stringKeys)
			{
				importKeyHash.Add(k);
			}
			//Remove any sections marked as ifdef
			for (int i = 0; i < this._fileContents.Count; i++)
			{
				string currOutput = this._fileOutputs[i];
				currOutput = this.RemoveUndefinedSections(currOutput, importKeyHash);
				this._fileOutputs[i] = currOutput;
			}
			//Handle all of the imports
			for (int i = 0; i < this._fileContents.Count; i++)
			{
				List<string> listKeys = new List<string>();

				string[] importsKeys = result.GetImportsKeys();
				foreach (string key in importsKeys)
				{
					listKeys.Add(key);
				}

				string currOutput = this._fileOutputs[i];
				currOutput = this.ReplaceImports(currOutput, listKeys.ToArray(), result);
				this._fileOutputs[i] = currOutput;
			}
			//Replace all of the replace delimited values
			foreach (string key in result.GetKeys())
			{
				for (int i = 0; i < this._fileContents.Count; i++)
				{
					string currOutput = this._fileOutputs[i];
					string cntStr = result.GetContentForKey(key);
					currOutput = this.ReplaceContent(currOutput, key, cntStr, result);
					this._fileOutputs[i] = currOutput;
				}
			}
			//Handle any $$ directives for things we are setting for the time being
			foreach (string key in result.GetStringNames())
			{
				for (int i = 0; i < this._fileContents.Count; i++)
				{
					string currOutput = this._fileOutputs[i];
					// This is a plain text replacement, so the value also lands wherever "$$" plus
					// the key is the start of a longer token.
					currOutput = currOutput.Replace("$$" + key, result.GetString(key));
					this._fileOutputs[i] = currOutput;
				}
			}

			//Add new files
			foreach (string p in result.GetNewFiles())
			{
				string content = result.GetNewFileContent(p);

				string piex = "";
				foreach (string str in this._filePaths)
				{
					if (str.StartsWith("src"))
					{
						piex = "src/";
					}
				}

				this._filePaths.Add(piex + p);
				this._fileOutputs.Add(content);
			}
		}

		/// <summary>
		/// Matches "// ifdef Key" or "&lt;!-- ifdef Key --&gt;" through the nearest closing
		/// endifdef that repeats the same key (group 3) and ends in a line break (group 9). Matches
		/// are applied from last to first so that the earlier indices stay valid while the string
		/// shrinks.
		/// </summary>
		private string RemoveUndefinedSections(string currOutput, HashSet<string> keyHash)
		{
			System.Text.RegularExpressions.Regex replaceRegex = new System.Text.RegularExpressions.Regex(
				@"(?:(<!--)|(\/\/))\s*ifdef ([\w]+)"+
				@"(?:(\s*-->)?)"+
				@"([\w\W\r\n]*?)"+
				@"(?:(<!--)|(\/\/))\s*endifdef \3" +        
				@"(?:(\s*-->)?)((\r\n)|(\n))");
            System.Text.RegularExpressions.MatchCollection replaceMatches = replaceRegex.Matches(currOutput);
			if (replaceMatches != null && replaceMatches.Count > 0)
			{
				List<System.Text.RegularExpressions.Match> matches = new List<System.Text.RegularExpressions.Match>();
				foreach(System.Text.RegularExpressions.Match match in replaceMatches)
				{
					matches.Add(match);
				}
				matches.Reverse();
				foreach (System.Text.RegularExpressions.Match match in matches)
				{
					var grp1 = match.Groups[3];
					string key = grp1.Value;

					// A section whose key was never produced by the result is dropped together
					// with its ifdef and endifdef markers; a known key keeps the inner text,
					// trimmed of surrounding whitespace and line breaks, followed by the closing line break.
					if (!keyHash.Contains(key))
					{
						int index = match.Index;
						int length = match.Length;

						currOutput = currOutput.Substring(0, index) +
							currOutput.Substring(index + length, (currOutput.Length) - (index + length));
					}
					else
					{
						// Example: with Foo known, "// ifdef Foo\n  x\n// endifdef Foo\n" becomes
						// "x\n", because group 5 is trimmed to "x" and the group 9 line break is
						// added back.
						string nm = match.Groups[5].ToString();
						nm = nm.TrimStart(
							new char[] { '\r', '\n', '\t', ' ' });
						nm = nm.TrimEnd(
							new char[] { '\r', '\n', '\t', ' ' });

						int index = match.Index;
						int length = match.Length;
						currOutput = currOutput.Substring(0, index) +
							nm + match.Groups[9].Value +
							currOutput.Substring(index + length, (currOutput.Length) - (index + length));
					}
				}
			}
			return currOutput;
		}

		/// <summary>
		/// This works in two passes. The first pass only records each block's position and the
		/// merged imports for its key; the callback returns null, so nothing changes. The second
		/// pass fills the blocks in document order, and each block gets only the imports that no
		/// earlier block in the file already wrote.
		/// </summary>
		private string ReplaceImports(string currOutput, string[] importKeys, CodeGeneratingRendererResult result)
		{
			List<Tuple<int, string, CodeGeneratingImportManager>> importsList =
				new List<Tuple<int, string, CodeGeneratingImportManager>>();

			foreach (string key in importKeys)
			{
				CodeGeneratingRegexHelper a = new CodeGeneratingRegexHelper(
					@"(?:(<!--)|(\/\/))\s*insert " + key +
						@"(?:(\s*-->)?)" +
						@"[\w\W\r\n]*?" +
						@"(?:(<!--)|(\/\/))\s*end " + key +
						@"(?:(\s*-->)?)((\r\n)|(\n))");
				currOutput = a.Execute(currOutput, (getGroups, start, length) =>
				{
					var imports = result.GetImportsForKey(key);
								
					CodeGeneratingImportManager mgr = new CodeGeneratingImportManager();
					foreach (var man in imports)
					{
						mgr = CodeGeneratingImportManager.Merge(mgr, man);
					}
					importsList.Add(new Tuple<int, string, CodeGeneratingImportManager>(start, key, mgr));
					return null;
				});
			}

			// sort by position to preserve the template file import order
			importsList.Sort((i, i2) =>
				{
					return i.Item1.CompareTo(i2.Item1);
				});

			CodeGeneratingImportManager currFileImports = new CodeGeneratingImportManager();
			foreach (var t in importsList)
			{
				string key = t.Item2; 
				CodeGeneratingImportManager mgr = t.Item3;
				
				// we need to make sure we only output the imports that have not already been output in the previous section
				CodeGeneratingImportManager toWrite = mgr.RemoveDuplicates(currFileImports);

				// make sure to merge the imports not the toWrite variable or we will mess up the next section from "inserting" duplicates
				currFileImports = CodeGeneratingImportManager.Merge(currFileImports, mgr);

				CodeGeneratingRegexHelper a = new CodeGeneratingRegexHelper(
					@"(?:(<!--)|(\/\/))\s*insert " + key +
						@"(?:(\s*-->)?)" +
						@"[\w\W\r\n]*?" +
						@"(?:(<!--)|(\/\/))\s*end " + key +
						@"(?:(\s*-->)?)((\r\n)|(\n))");
				currOutput = a.Execute(currOutput, (getGroups, start, length) =>
				{
					// If every import for this block was already written earlier, the empty string
					// makes the helper remove the whole block line.
					string impStr = this.GetImportsContent(toWrite, result);
					if (impStr != null && impStr.Length > 0)
					{
						impStr = this.AdjustContentTabbing(impStr, currOutput, start, result);
					}

					return impStr;
				});
			}
			return currOutput;
		}

		/// <summary>
		/// Collects the spaces and tabs that come before start on its line and puts them in front
		/// of every content line after the first. The first line lands where the block began.
		/// Example: a block at "    // insert X" with content "a\nb\n" yields "a", a line break, "
		/// b" and a line break. A trailing empty line is dropped.
		/// </summary>
		private string AdjustContentTabbing(string content, string currOutput, int start, CodeGeneratingRendererResult result)
		{
            int j = start;
			string nTabs = "";
			for (; j > 0; j--)
			{
				if (currOutput[j] == ' ')
				{
					nTabs += " ";
				}
				if (currOutput[j] == '\t')
				{
					nTabs += "\t";
				}
				if (currOutput[j] == '\n')
				{
					break;
				}
			}

			System.Text.StringBuilder contentBuilder = new System.Text.StringBuilder();
			var lines = content.Replace("\r\n", "\n").Split(new char[] { '\n' });
			for (int c = 0; c < lines.Length; c++)
			{
				if (c == lines.Length - 1 && lines[c].Length == 0)
				{
					continue;
				}

				string txt = lines[c];
				if (c > 0)
				{
					contentBuilder.Append(nTabs);
				}
				contentBuilder.AppendLine(txt);
			}
			return contentBuilder.ToString();
		}

		private string GetImportsContent(CodeGeneratingImportManager toWrite, CodeGeneratingRendererResult result)
		{
			// Package imports take precedence. The usings text is used only when the manager has
			// no package imports.
			if (toWrite.HasPackageImports)
			{
				return toWrite.PackageImportsToString();
			}
			else
			{
				return toWrite.UsingsToString();
			}
		}

		/// <summary>
		/// The whole block, markers included, is replaced by the indented content. Null content
		/// leaves the block in place, and empty content removes it.
		/// </summary>
		private string ReplaceContent(string currOutput, string key, string content, CodeGeneratingRendererResult result)
		{
			CodeGeneratingRegexHelper a = new CodeGeneratingRegexHelper(
				@"(?:(<!--)|(\/\/))\s*insert " + key +
					@"(?:(\s*-->)?)" +
					@"[\w\W\r\n]*?" +
					@"(?:(<!--)|(\/\/))\s*end " + key +
					@"(?:(\s*-->)?)((\r\n)|(\n))");
			currOutput = a.Execute(currOutput, (getGroups, start, length) =>
			{
				if (content != null && content.Length > 0)
				{
					content = this.AdjustContentTabbing(content, currOutput, start, result);
				}
				return content;
			});

			return currOutput;
		}
    }

	internal class CodeGeneratingRegexHelper
	{
		private System.Text.RegularExpressions.Regex _pattern;

		public CodeGeneratingRegexHelper(string pattern)
		{
			this._pattern = new System.Text.RegularExpressions.Regex(pattern);
		}

		/// <summary>
		/// The callback gets a group accessor plus the match index and length. Returning null keeps
		/// the match, and any other string replaces it. Matches are handled from last to first so
		/// that each replacement leaves earlier positions unchanged.
		/// </summary>
		public string Execute(string input, Func<Func<int, string>, int, int, string> onMatch)
		{
			System.Text.RegularExpressions.MatchCollection replaceMatches = this._pattern.Matches(input);
			if (replaceMatches != null && replaceMatches.Count > 0)
			{
				List<System.Text.RegularExpressions.Match> matches = new List<System.Text.RegularExpressions.Match>();
				foreach (System.Text.RegularExpressions.Match match in replaceMatches)
				{
					matches.Add(match);
				}
				matches.Reverse();
				foreach (System.Text.RegularExpressions.Match match in matches)
				{
					Func<int, string> groupAccess = (i) =>
					{
						return match.Groups[i].Value;
					};
					int index = match.Index;
					int length = match.Length;

					string repValue = onMatch.Invoke(groupAccess, index, length);
					
					if (repValue != null)
					{
						// An empty replacement widens the cut back over the indentation to the
						// previous line break, so the block's whole line disappears. Example: "a\n
						// // insert X\n// end X\nb" becomes "a\nb".
						if (repValue.Length == 0)
						{
							int j = index - 1;
							for (; j > 0; j--)
							{
								if (input[j] == '\n')
								{
									break;
								}
								else
								{
									if (input[j] == ' ' || input[j] == '\t')
									{
										length++;
									}
									else
									{
										if (input[j] == '\n')
										{
											if (j > 0 && input[j] == '\r')
											{
												j--;
												length++;
												break;
											}
										}
										j++;
										length--;
										break;
									}
								}
							}
							index = j;
						}

						// A match at position 0 leaves j at -1 after the widening, so the index is
						// clamped before cutting.
						if(index < 0)
						{
							index = 0;
						}
						string firstHalf = input.Substring(0, index);
						string secondHalf = input.Substring(index + length, (input.Length) - (index + length));

						input = firstHalf + repValue + secondHalf;
					}
				}
			}
			return input;
		}
	}

	internal class CodeGeneratingCodeWriter
	{
		/// <summary>
		/// The indent level only counts steps. It takes effect when the next text after a line
		/// break is written, and a level below zero writes no indent.
		/// </summary>
		private int _indentLevel;

		private CodeGenerationRendererOptions _options;

		private StringBuilder _builder = new StringBuilder();

		public bool _isNewLine = true;

		public CodeGeneratingCodeWriter(CodeGenerationRendererOptions options)
		{
			this._options = options;
		}

		public void IncreaseIndent()
		{
			this._indentLevel++;
		}

		public void DecreaseIndent()
		{
			this._indentLevel--;
		}
		public void Write(string content)
		{
			this.EnsureIndent();
			this._builder.Append(content);
		}

		/// <summary>
		/// Indentation is written lazily at the first write on a new line, with IndentSpaces spaces
		/// or one tab per level, depending on the options.
		/// </summary>
		private void EnsureIndent()
		{
			if (this._isNewLine)
			{
				this._isNewLine = false;
				for (int i = 0; i < this._indentLevel; i++)
				{
					if (this._options.UseSpacesForIndent)
					{
						for (int j = 0; j < this._options.IndentSpaces; j++)
						{
							this._builder.Append(" ");
						}
					}
					else
					{
						this._builder.Append("\t");
					}
				}
			}
		}

		public void WriteLine(string content)
		{
			this.EnsureIndent();
			this._builder.AppendLine(content);
			this._isNewLine = true;
		}
		public void NewLine()
		{
			this.EnsureIndent();
			this._builder.AppendLine();
			this._isNewLine = true;
		}

		public override string ToString()
		{
			return this._builder.ToString();
		}
	}

	internal class CodeGeneratingComponentRendererDataEmitterPropertyType
	{
		public JsonDictionaryValueType JsonType { get; set; }

		public bool IsSubObject { get; set; }
		public string[] SubObjectPropertyNames { get; set; }
		public CodeGeneratingComponentRendererDataEmitterPropertyType[] SubObjectPropertyTypes { get; set; }

		public bool IsArray { get; internal set; }

		/// <summary>
		/// A null JSON type is never complete, and a plain scalar always is. An object or array
		/// needs its property names, and every nested entry flagged as a sub-object must itself be
		/// complete. SubObjectPropertyTypes is read in parallel with SubObjectPropertyNames, so it
		/// needs at least as many entries.
		/// </summary>
		public bool IsComplete()
		{
			if (this.JsonType == JsonDictionaryValueType.NullValue)
			{
				return false;
			}
			if (!this.IsSubObject && !this.IsArray)
			{
				return true;
			}
			if (this.SubObjectPropertyNames == null)
			{
				return false;
			}
			for (int i = 0; i < this.SubObjectPropertyNames.Length; i++)
			{
				CodeGeneratingComponentRendererDataEmitterPropertyType t = this.SubObjectPropertyTypes[i];
				if (t.IsSubObject && !t.IsComplete())
				{
					return false;
				}
			}
			return true;
		}
	}

	internal class CodeGeneratingComponentRendererDataEmitterItemType
	{
		public string Name { get; set; }

		public string[] PropertyNames { get; set; }

		public CodeGeneratingComponentRendererDataEmitterPropertyType[] PropertyTypes { get; set; }

		public string DataName { get; internal set; }
	}
}

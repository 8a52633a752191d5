/*
 * Emits module registration code. EmitModules calls StartModules, then EmitModule for each
 * primitive entry of a JSON array, then EndModules; all three are empty hooks here. Finally it
 * stores two import managers and two writers in the result under fixed keys. Input that is not an
 * array still gets the start and end calls, and all four results are stored.
 */
namespace Infragistics.Win.Description
{
    internal class CodeGeneratingComponentRendererModuleEmitter
    {
        CodeGenerationRendererOptions _options;
        CodeGeneratingRendererResult _result;
        CodeGeneratingCodeWriter _writer;
        /// <summary>
        /// Not written to in the base class; subclasses fill it through DescriptionRegisterWriter,
        /// and it is stored under "descriptionRegister".
        /// </summary>
        CodeGeneratingCodeWriter _descriptionRegisterWriter;

        CodeGeneratingImportManager _importsWriter = new CodeGeneratingImportManager();
        CodeGeneratingImportManager _descriptionImportsWriter = new CodeGeneratingImportManager();

        public CodeGeneratingComponentRendererModuleEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
        {
            this._options = options;
            this._result = result;
            this._writer = new CodeGeneratingCodeWriter(_options);
            this._descriptionRegisterWriter = new CodeGeneratingCodeWriter(_options);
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

        protected CodeGeneratingImportManager DescriptionImportsWriter
        {
            get
            {
                return _descriptionImportsWriter;
            }
        }

        protected CodeGeneratingCodeWriter DescriptionRegisterWriter
        {
            get
            {
                return _descriptionRegisterWriter;
            }
        }

        public void EmitModules(JsonDictionaryItem modules)
        {
            StartModules();
            if (modules is JsonDictionaryArray)
            {
                JsonDictionaryArray modsArr = (JsonDictionaryArray)modules;
                for (int i = 0; i < modsArr.Items.Length; i++)
                {
                    JsonDictionaryItem item = modsArr.Items[i];
                    // Only primitive entries become modules; nested objects or arrays in the list
                    // are skipped.
                    if (item is JsonDictionaryValue)
                    {
                        JsonDictionaryValue val = (JsonDictionaryValue)item;
                        if (val != null)
                        {
                            // The value is passed on as its string form; for example, a numeric
                            // entry 3 becomes "3".
                            string modString = val.Value.ToString();
                            EmitModule(modString);
                        }
                    }
                }
            }
            EndModules();
            // Results are stored only after EndModules, so anything that hook writes is included.
            _result.AddImportResult("modulesImports", ImportsWriter);
            _result.AddContainerResult("modulesRegister", Writer.ToString());

            _result.AddImportResult("descriptionImports", DescriptionImportsWriter);
            _result.AddContainerResult("descriptionRegister", DescriptionRegisterWriter.ToString());
        }

        protected virtual void EndModules()
        {
        }

        protected virtual void EmitModule(string modString)
        {
        }

        protected virtual void StartModules()
        {

        }
    }
}

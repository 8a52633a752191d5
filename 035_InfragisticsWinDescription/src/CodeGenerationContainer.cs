/*
 * A Windows Forms control that holds the item builders of one generated component. Emit renders
 * each child in ChildItems order through the emitter the renderer picks for it and stores each
 * item's text under the container's Id. It also collects binding fields, binding initialization,
 * binding code and imports from all children, then stores them under shared fixed keys.
 */
using System.Collections.Generic;
using System.Text;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Represents the shell of a component being pulled out of the quick create file.
    /// </summary>
    [DontObfuscate]
    [DontHide]
    public class CodeGenerationContainer : System.Windows.Forms.Control
    {
        public string Id { get; set; }

        public CodeGenerationContainer()
        {
            this.ChildItems = new List<CodeGenerationItemBuilder>();
        }

        internal List<CodeGenerationItemBuilder> ChildItems { get; private set; }

        /// <summary>
        /// The binding keys are the same for every container, so calling Emit for two containers on
        /// one result adds two chunks under each binding key and two import managers under
        /// "bindingImports".
        /// </summary>
        internal void Emit(CodeGeneratingRendererResult result, CodeGeneratingComponentRenderer renderer, CodeGenerationRendererOptions options)
        {
            StringBuilder swFields = new StringBuilder();
            StringBuilder swInitBindings = new StringBuilder();
            StringBuilder swBindings = new StringBuilder();
            CodeGeneratingImportManager imports = new CodeGeneratingImportManager();

            foreach (CodeGenerationItemBuilder item in this.ChildItems)
            {
                // get the appropriate emitter for the platform
                CodeGeneratingComponentRendererCodeEmitter codeEmitter = renderer.GetEmitter(item, options, result);

                // Passing true marks the item as the root, so it sets the emitter's package name
                // before writing its type.
                item.Emit(codeEmitter, true);

                string content = codeEmitter.ToString();

                result.AddContainerResult(this.Id, content);

                // These collectors add to builders and one import manager shared by all children,
                // so each binding key gets a single chunk per container that covers every item.
                codeEmitter.CollectFields(swFields);
                codeEmitter.CollectInitBindings(swInitBindings);
                codeEmitter.CollectBindings(swBindings);
                codeEmitter.CollectImports(imports);
            }

            // Stored even when empty, so each Emit call adds exactly one chunk to each binding
            // key.
            result.AddContainerResult("bindingFields", swFields.ToString());
            result.AddContainerResult("bindingInit", swInitBindings.ToString());
            result.AddContainerResult("bindingCode", swBindings.ToString());
            result.AddImportResult("bindingImports", imports);
        }
    }
}

/*
 * Web Components code-behind emitter that adds no behaviour of its own; it only passes options and
 * result to the base code emitter.
 */
using Infragistics.Shared;

namespace Infragistics.Win.Description
{
    internal class WebComponentsCodeBehindCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
    {
        public WebComponentsCodeBehindCodeGeneratingComponentRendererCodeEmitter(
            CodeGenerationRendererOptions options, 
            CodeGeneratingRendererResult result
            )
            : base(options, result)
        {
            
        }
    }
}

/*
 * Angular code-behind emitter that passes its options and result to the base code emitter and
 * overrides nothing.
 */
using Infragistics;

namespace Infragistics.Win.Description
{
	internal class AngularCodeBehindCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
	{
		public AngularCodeBehindCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{

		}
	}
}

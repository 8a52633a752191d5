/*
 * WPF code-behind emitter that hands its options and result to the base code emitter and overrides
 * nothing.
 */
using Infragistics;

namespace Infragistics.Win.Description
{
	internal class WPFCodeBehindCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
	{
		public WPFCodeBehindCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{

		}
	}
}

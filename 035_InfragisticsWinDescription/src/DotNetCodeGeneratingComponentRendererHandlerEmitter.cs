namespace Infragistics.Win.Description
{
	/// <summary>
	/// Handler emitter for .NET targets; it rewrites handler code so description lookups become
	/// direct field access.
	/// </summary>
	internal class DotNetCodeGeneratingComponentRendererHandlerEmitter : CodeGeneratingComponentRendererHandlerEmitter
	{
		public DotNetCodeGeneratingComponentRendererHandlerEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{

		}
		protected override void WriteImport(CodeGeneratingImportManager importsWriter, string str)
		{
			base.WriteImport(importsWriter, str);
			// Each import is also recorded as a using on the import manager, after the base
			// handling.
			importsWriter.AddUsing(str);
		}
		protected override string TransformHandlerCode(string str)
		{
			// Matches calls such as CodeGenHelper.GetDescription<T>("ref"); the type group is lazy
			// and excludes ']', so each match ends at the nearest closing of its own call.
			CodeGeneratingRegexHelper rh = new CodeGeneratingRegexHelper("CodeGenHelper\\.GetDescription<([^\\]]+?)>\\(\"([^\"]*)\"\\)");
			str = rh.Execute(str, (getGroup, start, length) =>
			{
				string tname = getGroup.Invoke(1);
				string refName = getGroup.Invoke(2);
				if (this.Result.HasDescription(refName))
				{
					string f = this.Result.GetDescriptionField(refName);
					return "this." + f;
				}
				// A reference with no known description returns null.
				return null;
			});
			return str;
		}
	}
}

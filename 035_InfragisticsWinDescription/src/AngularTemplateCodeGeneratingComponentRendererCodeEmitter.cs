/*
 * Writes an Angular template as markup. BeginType opens a tag named from the type, EmitProperty
 * writes attributes into that still-open tag, StartSubProperties closes it with ">" and indents,
 * EmitSubProperty emits child builders directly inside it, and EndType writes the matching closing
 * tag. Property names are camel-cased, and bound properties get square brackets around the
 * attribute name. Values, event handlers and references are written as names or plain strings
 * rather than code expressions.
 */
using System;
using System.Collections;

namespace Infragistics.Win.Description
{
	internal class AngularTemplateCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
	{
		public AngularTemplateCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{

		}
		/// <summary>
		/// Joins the items with ", " and adds no brackets, so {1, 2, 3} becomes "1, 2, 3". An empty
		/// array yields "", a null value yields "null", and a non-null value must be an object[].
		/// </summary>
		protected override string GetArrayLiteral(CodeGenerationItemBuilderPropertyInfo val)
		{
			if (val.Value == null)
			{
				return "null";
			}
			object[] items = (object[])val.Value;
			string result = "";
			for (int i = 0; i < items.Length; i++)
			{
				if (i > 0)
				{
					result += ", ";
				}
				result += items[i];
			}
			return result;
		}

		protected override bool UseRgba
		{
			get { return true; }
		}

		protected override string Prefix
		{
			get { return "Igx"; }
		}

		public override void BeginType(string typeName)
		{
			base.BeginType(typeName);
			Writer.WriteLine("<" + ToMarkupName(typeName) ?? "");
		}

		/// <summary>
		/// Strips one trailing "Component" before spinal-casing, so "GridComponent" reaches
		/// Spinalify as "Grid". EndType uses the same conversion, so the opening and closing tags
		/// match.
		/// </summary>
		private string ToMarkupName(string typeName)
		{
			if (typeName.EndsWith("Component"))
			{
				typeName = typeName.Substring(0, typeName.Length - "Component".Length);
			}
			return CodeGeneratingComponentRenderer.Spinalify(typeName);
		}

		public override void StartSubProperties()
		{
			Writer.WriteLine(">");
			Writer.IncreaseIndent();
		}
		/// <summary>
		/// This DecreaseIndent pairs with the IncreaseIndent in StartSubProperties.
		/// </summary>
		public override void EndType(string typeName)
		{
			Writer.DecreaseIndent();
			Writer.WriteLine("</" + ToMarkupName(typeName) + ">");
			base.EndType(typeName);
		}
		public override void EmitProperty(int simplePropCount, string prop, CodeGenerationItemBuilderPropertyInfo val, TypeDescriptionContext context)
		{
			string propName = CodeGeneratingComponentRenderer.Camelify(prop);
			if (IsBinding(val))
			{
				TrackBinding(val);
				propName = "[" + propName + "]";
			}

			// Every attribute after the first starts on a new line, so the first attribute stays
			// on the line of the opening tag.
			if (simplePropCount > 0)
			{
				this.Writer.WriteLine("");
			}
			this.Writer.Write(propName);
			this.Writer.Write("=");
			this.Writer.Write("\"");
			this.Writer.Write(this.GetValueAsString(val, true));
			this.Writer.Write("\"");

			// Only an unbound property that camel-cases to "name" reaches this branch, because a
			// bound one is already wrapped in brackets. Its value is also written on the next line
			// as a #-prefixed template reference.
			if (propName == "name")
			{
				Writer.WriteLine("");
				Writer.Write("#" + CodeGeneratingComponentRenderer.Camelify(GetValueAsString(val, true)));
			}
		}
		/// <summary>
		/// When the source has a name, this produces "this.&lt;camel-cased source
		/// name&gt;($event)". Otherwise it returns the "null" string.
		/// </summary>
		protected override string GetEventReference(CodeGenerationItemBuilderPropertyInfo val)
		{
			if (!string.IsNullOrEmpty(val.SourceRef.Name))
			{
				TrackBinding(val);
				return "this." + CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name) + "($event)";
			}
			return this.GetNullString();
		}

		/// <summary>
		/// Every special value type, including any unlisted one, resolves to its raw Value.
		/// </summary>
		protected override object ResolveSpecialValue(CodeGenerationItemBuilderPropertyInfo val)
		{
			CodeGenerationSpecialValue cgsv = (CodeGenerationSpecialValue)val.Value;
			switch (cgsv.Type)
			{
				case CodeGenerationSpecialValueType.Color:
					return cgsv.Value;
				case CodeGenerationSpecialValueType.FontFamily:
					return cgsv.Value;
				case CodeGenerationSpecialValueType.FontStyles:
					return cgsv.Value;
				case CodeGenerationSpecialValueType.FontWeights:
					return cgsv.Value;
				default:
					return cgsv.Value;
			}
		}
		protected override string GetNullString()
		{
			return "null";
		}

		protected override string GetElementBinding(CodeGenerationItemBuilderPropertyInfo val)
		{
			return CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
		}
		protected override string GetRefBinding(CodeGenerationItemBuilderPropertyInfo val)
		{
			return CodeGeneratingComponentRenderer.Camelify(val.SourceRef.Name);
		}

		/// <summary>
		/// Unlike the XAML emitter, this writes no wrapping property element, so child builders go
		/// straight inside the parent tag. Collection items that are not builders are skipped, as
		/// is a value that is not an IList.
		/// </summary>
		public override void EmitSubProperty(int subPropCount, string prop, CodeGenerationItemBuilderPropertyInfo val, TypeDescriptionContext context)
		{
			if (val.MetaData.KnownType == TypeDescriptionWellKnownType.Collection)
			{
				IList arr = val.Value as IList;
				if (arr != null)
				{
					foreach (object item in arr)
					{
						if (item is CodeGenerationItemBuilder)
						{
							((CodeGenerationItemBuilder)item).Emit(this, false);
						}
					}
				}
			}
			else if (val.Value is CodeGenerationItemBuilder)
			{
				((CodeGenerationItemBuilder)val.Value).Emit(this, false);
			}
		}
	}
}

/*
 * Writes WPF XAML. BeginType opens an element with the ig: prefix and the raw type name,
 * EmitProperty adds attributes, and StartSubProperties closes the start tag and indents.
 * EmitSubProperty wraps child builders in a Type.Property element, and EndType writes the end tag.
 * Nulls are written as {x:Null}, and references are written as Binding markup extensions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
	internal class WPFXamlCodeGeneratingComponentRendererCodeEmitter : CodeGeneratingComponentRendererCodeEmitter
	{
		public WPFXamlCodeGeneratingComponentRendererCodeEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{

		}
		/// <summary>
		/// Joins the items with ", " and adds no brackets, so {1, 2} becomes "1, 2". A null value
		/// gives "null", and a non-null value must be an object[].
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

		public override void BeginType(string typeName)
		{
			base.BeginType(typeName);
			Writer.WriteLine("<ig:" + typeName ?? "");
		}

		public override void StartSubProperties()
		{
			Writer.WriteLine(">");
			Writer.IncreaseIndent();
		}
		public override void EndType(string typeName)
		{
			Writer.DecreaseIndent();
			Writer.WriteLine("</ig:" + typeName + ">");
			base.EndType(typeName);
		}

		public override void EmitProperty(int simplePropCount, string prop, CodeGenerationItemBuilderPropertyInfo val, TypeDescriptionContext context)
		{
			// An axis Label whose string value contains "{" gets the "{}" prefix, the XAML escape
			// that stops the value being read as a markup extension. For example, "{0:N2}" is
			// written as Label="{}{0:N2}". The cast requires such a value to be a string.
			if (prop == "Label" && val.MetaData != null && val.MetaData.OwningType.Contains("Axis") && val.Value != null
				&& ((string)val.Value).Contains("{"))
			{
				if (simplePropCount > 0)
				{
					this.Writer.WriteLine("");
				}
				this.Writer.Write(prop);
				this.Writer.Write("=");
				this.Writer.Write("\"");
				this.Writer.Write("{}" + this.GetValueAsString(val, true));
				this.Writer.Write("\"");
			}
			else
			{
				// Every attribute after the first starts on a new line.
				if (simplePropCount > 0)
				{
					this.Writer.WriteLine("");
				}
				this.Writer.Write(prop);
				this.Writer.Write("=");
				this.Writer.Write("\"");
				this.Writer.Write(this.GetValueAsString(val, true));
				this.Writer.Write("\"");
			}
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
			return "{x:Null}";
		}

		/// <summary>
		/// Uses the source name exactly as written, whereas GetRefBinding first converts it with
		/// ToPropertyName.
		/// </summary>
		protected override string GetElementBinding(CodeGenerationItemBuilderPropertyInfo val)
		{
			return "{Binding ElementName=" + val.SourceRef.Name + "}";
		}

		/// <summary>
		/// Uses the same conversion as the data emitter's ToPropertyName: hyphens become
		/// underscores, then the name is Pascalified. As a result, the binding path matches the
		/// view-model property name that emitter generates.
		/// </summary>
		private string ToPropertyName(string name)
		{
			name = name.Replace("-", "_");
			return CodeGeneratingComponentRenderer.Pascalify(name);
		}
		protected override string GetRefBinding(CodeGenerationItemBuilderPropertyInfo val)
		{
			this.TrackBinding(val);
			return "{Binding " + this.ToPropertyName( val.SourceRef.Name) + "}";
		}

		/// <summary>
		/// Wraps the children in property-element syntax, so type Chart and property Axes give
		/// &lt;ig:Chart.Axes&gt; ... &lt;/ig:Chart.Axes&gt;. Collection items that are builders are
		/// emitted one by one, and other values are skipped.
		/// </summary>
		public override void EmitSubProperty(int subPropCount, string prop, CodeGenerationItemBuilderPropertyInfo val, TypeDescriptionContext context)
		{

			Writer.Write("<ig:");
			Writer.Write(CurrentTypeName);
			Writer.Write(".");
			Writer.Write(prop);
			Writer.WriteLine(">");
			Writer.IncreaseIndent();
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
			Writer.DecreaseIndent();
			Writer.Write("</ig:");
			Writer.Write(CurrentTypeName);
			Writer.Write(".");
			Writer.Write(prop);
			Writer.WriteLine(">");
		}
		protected override string Prefix
		{
			get
			{
				return "Xam";
			}
		}
	}
}

/*
 * Generates C# source for JSON data sets and for the view-model properties that expose them. For
 * each data key, CollectNewFileImports adds a Compile entry to the project file, and
 * EmitLibraryFileStart and EmitLibraryFileEnd wrap the file in a Data namespace. StartData,
 * AddDataItem and EndData then write the item classes and a List-derived class whose constructor
 * adds every item. StartData must run first, because it leaves the class and constructor blocks
 * open for EndData to close. The EmitVM methods write lazily created or literal-initialized
 * properties to the view-model writer, and WriteItem and GetPropertyType must build nested type
 * names the same way.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
	internal class DotNetCodeGeneratingComponentRendererDataEmitter : CodeGeneratingComponentRendererDataEmitter
	{
		public DotNetCodeGeneratingComponentRendererDataEmitter(CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{
		}
		/// <summary>
		/// Set by the first library file, so "using Data;" is added to the view-model imports only
		/// once, however many data files are written.
		/// </summary>
		private bool _importedDataNamespace = false;
		protected override void CollectNewFileImports(string key, CodeGeneratingImportManager newFileImportsWriter)
		{
			base.CollectNewFileImports(key, newFileImportsWriter);
			// Each data file is listed as a Compile item named after its key with a .cs suffix,
			// which matches Extension.
			this.VmLibraryProjectFileWriter.WriteLine("<Compile Include=\"" + key + ".cs\">");
			this.VmLibraryProjectFileWriter.IncreaseIndent();
			this.VmLibraryProjectFileWriter.WriteLine("<SubType>Code</SubType>");
			this.VmLibraryProjectFileWriter.DecreaseIndent();
			this.VmLibraryProjectFileWriter.WriteLine("</Compile>");
		}
		protected override void EmitLibraryFileStart(CodeGeneratingCodeWriter newFileWriter)
		{
			newFileWriter.WriteLine("using System;");
			newFileWriter.WriteLine("using System.Collections.Generic;");
			if (!_importedDataNamespace)
			{
				_importedDataNamespace = true;
				this.VmImportsWriter.AddUsing("using Data;");
			}
			newFileWriter.WriteLine("namespace Data");
			newFileWriter.WriteLine("{");
			newFileWriter.IncreaseIndent();
			// The base start runs after the namespace brace is opened and indented, so anything it
			// writes to newFileWriter lands inside the namespace.
			base.EmitLibraryFileStart(newFileWriter);
		}
		protected override void EmitLibraryFileEnd(CodeGeneratingCodeWriter newFileWriter)
		{
			// Closes the namespace brace opened in EmitLibraryFileStart before the base end runs.
			newFileWriter.DecreaseIndent();
			newFileWriter.WriteLine("}");
			base.EmitLibraryFileEnd(newFileWriter);
		}
		/// <summary>
		/// Hyphens are replaced after Pascalify here but before it in ToPropertyName. With isItem
		/// true the "Item" suffix names the element type, so a data class and its items differ only
		/// by that suffix.
		/// </summary>
		protected override string ToTypeName(string name, bool isItem = false)
		{
			name = CodeGeneratingComponentRenderer.Pascalify(name);
			name = name.Replace("-", "_");
			if (isItem)
			{
				name += "Item";
			}
			return name;
		}

		protected override string ToPropertyName(string name)
		{
			name = name.Replace("-", "_");
			return CodeGeneratingComponentRenderer.Pascalify(name);
		}

		/// <summary>
		/// Builds backing field names: hyphens become underscores, then the camel-cased name gets a
		/// leading underscore.
		/// </summary>
		protected  string ToFieldName(string name)
		{
			name = name.Replace("-", "_");
			return "_" + CodeGeneratingComponentRenderer.Camelify(name);
		}

		protected override void StartData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, CodeGeneratingCodeWriter typeWriter, CodeGeneratingImportManager importsWriter)
		{
			base.StartData(refName, propertyNames, propertyTypes, typeWriter, importsWriter);
			// The item types are written before the list class, in the same file.
			List<CodeGeneratingComponentRendererDataEmitterItemType> itemTypes = this.GetItemTypes(ToTypeName(refName, true), ToTypeName(refName, false), propertyNames, propertyTypes);
			foreach (CodeGeneratingComponentRendererDataEmitterItemType itemType in itemTypes)
			{
				this.EmitItemType(itemType, typeWriter, importsWriter);
			}
			// Writes "public class X", then ": List<XItem>" on an indented line, then the class
			// brace, then the constructor header and brace. Both braces stay open and indented for
			// AddDataItem's statements until EndData closes them.
			typeWriter.WriteLine("public class " + ToTypeName(refName, false));
			typeWriter.IncreaseIndent();
			typeWriter.WriteLine(": List<" + ToTypeName(refName, true) + ">");
			typeWriter.DecreaseIndent();
			typeWriter.WriteLine("{");
			typeWriter.IncreaseIndent();
			typeWriter.WriteLine("public " + ToTypeName(refName, false) + "()");
			typeWriter.WriteLine("{");
			typeWriter.IncreaseIndent();
		}

		/// <summary>
		/// The generated property has no setter. It creates its list on the first get and returns
		/// that same instance afterwards.
		/// </summary>
		protected override void EmitVMArrayProperty(string key)
		{
			base.EmitVMArrayProperty(key);
			this.VmPropsWriter.WriteLine("private " + ToTypeName(key, false) + " " + ToFieldName(key) + " = null;");
			this.VmPropsWriter.WriteLine("public " + ToTypeName(key, false) + " " + ToPropertyName(key));
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("get");
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("if (" + ToFieldName(key) + " == null)");
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine(ToFieldName(key) + " = new " + ToTypeName(key, false) + "();");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.WriteLine("return " + ToFieldName(key) + ";");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.WriteLine("");
		}

		/// <summary>
		/// The field starts at the JSON literal and the property only reads it. For example, a
		/// number 3 gives a double field initialized to 3.
		/// </summary>
		protected override void EmitVMPrimitiveProperty(string key, JsonDictionaryValue val)
		{
			base.EmitVMPrimitiveProperty(key, val);
			this.VmPropsWriter.WriteLine("private " + GetPrimitivePropertyType(val.Type) + " " + ToFieldName(key) + " = " + GetPrimitivePropertyValueString(val) + ";");
			this.VmPropsWriter.WriteLine("public " + GetPrimitivePropertyType(val.Type) + " " + ToPropertyName(key));
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("get");
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("return " + ToFieldName(key) + ";");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.WriteLine("");
		}
		/// <summary>
		/// The property type is ToTypeName(key, false) + "Item", which equals ToTypeName(key,
		/// true), the name passed to WriteItem. This keeps the initializer's type the same as the
		/// declared type.
		/// </summary>
		protected override void EmitVMSubObjectProperty(string key, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryObject itemObj)
		{
			base.EmitVMSubObjectProperty(key, propertyNames, propertyTypes, itemObj);
			this.VmPropsWriter.WriteLine("private " + ToTypeName(key, false) + "Item " + ToFieldName(key) + " = null;");
			this.VmPropsWriter.WriteLine("public " + ToTypeName(key, false) + "Item " + ToPropertyName(key));
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("get");
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			this.VmPropsWriter.WriteLine("if (" + ToFieldName(key) + " == null)");
			this.VmPropsWriter.WriteLine("{");
			this.VmPropsWriter.IncreaseIndent();
			// The field assignment is written on its own line before WriteItem and its
			// terminating semicolon is written after it.
			this.VmPropsWriter.WriteLine(ToFieldName(key) + " = ");
			this.WriteItem(ToTypeName(key, true), propertyNames, propertyTypes, itemObj, this.VmPropsWriter);
			this.VmPropsWriter.WriteLine(";");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.WriteLine("return " + ToFieldName(key) + ";");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.DecreaseIndent();
			this.VmPropsWriter.WriteLine("}");
			this.VmPropsWriter.WriteLine("");
		}
		protected override string Extension
		{
			get
			{
				return ".cs";
			}
		}

		/// <summary>
		/// PropertyNames and PropertyTypes are parallel arrays. The loop indexes PropertyTypes by
		/// each name's position, so PropertyTypes must be at least as long as PropertyNames.
		/// </summary>
		protected override void EmitItemType(CodeGeneratingComponentRendererDataEmitterItemType itemType, CodeGeneratingCodeWriter writer, CodeGeneratingImportManager importsWriter)
		{
			writer.WriteLine("public class " + itemType.Name);
			writer.WriteLine("{");
			writer.IncreaseIndent();
			for (int i = 0; i < itemType.PropertyNames.Length; i++)
			{
				string propName = itemType.PropertyNames[i];
				CodeGeneratingComponentRendererDataEmitterPropertyType propType = itemType.PropertyTypes[i];
				writer.WriteLine("public " + this.GetPropertyType(itemType, propName, propType) + " " + this.ToPropertyName(propName) + "{ get; set; }");
			}
			writer.DecreaseIndent();
			writer.WriteLine("}");
		}

		/// <summary>
		/// Maps a JSON value type to a C# type: boolean to bool, number to double, string to
		/// string, and null or any other type to object.
		/// </summary>
		private string GetPrimitivePropertyType(JsonDictionaryValueType type)
		{
			switch (type)
			{
				case JsonDictionaryValueType.BooleanValue:
					return "bool";
				case JsonDictionaryValueType.NumberValue:
					return "double";
				case JsonDictionaryValueType.StringValue:
					return "string";
				case JsonDictionaryValueType.NullValue:
					return "object";
			}
			return "object";
		}

		/// <summary>
		/// Nested types are named parent + "_" + property name, with "Item" added for array
		/// elements. For example, type Order and a property that Pascalifies to Lines give
		/// List&lt;Order_LinesItem&gt; for an array and Order_Lines for a sub-object. WriteItem
		/// builds the same names when it writes initializers.
		/// </summary>
		private string GetPropertyType(CodeGeneratingComponentRendererDataEmitterItemType itemType, string name, CodeGeneratingComponentRendererDataEmitterPropertyType type)
		{
			if (type.IsArray)
			{
				return "List<" + itemType.Name + "_" + this.ToPropertyName(name) + "Item>";
			}
			else if (type.IsSubObject)
			{
				return itemType.Name + "_" + this.ToPropertyName(name);
			}
			else
			{
				switch (type.JsonType)
				{
					case JsonDictionaryValueType.BooleanValue:
						return "bool";
					case JsonDictionaryValueType.NumberValue:
						return "double";
					case JsonDictionaryValueType.StringValue:
						return "string";
					case JsonDictionaryValueType.NullValue:
						return "object";
				}
			}
			return "object";
		}
		/// <summary>
		/// Closes the constructor and class braces left open by StartData, undoing its two indent
		/// steps.
		/// </summary>
		protected override void EndData(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, CodeGeneratingCodeWriter typeWriter)
		{
			base.EndData(refName, propertyNames, propertyTypes, typeWriter);
			typeWriter.DecreaseIndent();
			typeWriter.WriteLine("}");
			typeWriter.DecreaseIndent();
			typeWriter.WriteLine("}");
		}
		protected override void AddDataItem(string refName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryItem item, int i, CodeGeneratingCodeWriter typeWriter)
		{
			base.AddDataItem(refName, propertyNames, propertyTypes, item, i, typeWriter);

			// Each item becomes one "this.Add(...);" statement inside the constructor that
			// StartData opened.
			typeWriter.Write("this.Add(");
			WriteItem(ToTypeName(refName, true), propertyNames, propertyTypes, item, typeWriter);
			typeWriter.WriteLine(");");
		}
		/// <summary>
		/// Recursively writes a C# expression for one JSON item: "null" for null, a List collection
		/// initializer for an array, and an object initializer for an object. Any other item kind
		/// writes nothing.
		/// </summary>
		private void WriteItem(string typeName, string[] propertyNames, CodeGeneratingComponentRendererDataEmitterPropertyType[] propertyTypes, JsonDictionaryItem item, CodeGeneratingCodeWriter typeWriter)
		{
			if (item == null)
			{
				typeWriter.Write("null");
			}
			else if (item is JsonDictionaryArray)
			{
				JsonDictionaryArray jda = (JsonDictionaryArray)item;
				typeWriter.WriteLine("new List<" + typeName + ">()");
				typeWriter.WriteLine("{");
				typeWriter.IncreaseIndent();
				if (jda.Items != null)
				{
					// Elements are separated by a comma and a line break, with no trailing comma.
					// Each element reuses the same typeName and property lists, so typeName must
					// already be the element type.
					for (int i = 0; i < jda.Items.Length; i++)
					{
						if (i > 0)
						{
							typeWriter.WriteLine(",");
						}
						WriteItem(typeName, propertyNames, propertyTypes, jda.Items[i], typeWriter);
					}
				}
				typeWriter.DecreaseIndent();
				typeWriter.WriteLine("}");
			}
			else if (item is JsonDictionaryObject)
			{
				JsonDictionaryObject jdo = (JsonDictionaryObject)item;
				typeWriter.WriteLine("new " + typeName + "()");
				typeWriter.WriteLine("{");
				typeWriter.IncreaseIndent();
				// Iterates the declared property names rather than the object's own keys, so every
				// declared property gets an assignment, in declaration order.
				for (int i = 0; i < propertyNames.Length; i++)
				{
					string propName = propertyNames[i];
					CodeGeneratingComponentRendererDataEmitterPropertyType propType = propertyTypes[i];
					if (i > 0)
					{
						typeWriter.WriteLine(",");
					}
					// Assigns using ToPropertyName so the names match the generated class.
					typeWriter.Write(this.ToPropertyName(propName) + " = ");
					// For arrays the element type adds "Item", matching GetPropertyType's
					// List<...Item>. The nested property lists come from the property type, not
					// from the parent.
					if (propType.IsArray)
					{
						string arrayTypeName = typeName + "_" + this.ToPropertyName(propName) + "Item";
						WriteItem(arrayTypeName, propType.SubObjectPropertyNames, propType.SubObjectPropertyTypes, jdo[propName], typeWriter);
					}
					else if (propType.IsSubObject)
					{
						string subTypeName = typeName + "_" + this.ToPropertyName(propName);
						WriteItem(subTypeName, propType.SubObjectPropertyNames, propType.SubObjectPropertyTypes, jdo[propName], typeWriter);
					}
					else
					{
						// Primitive values are cast to JsonDictionaryValue and formatted according
						// to the declared property type.
						JsonDictionaryValue value = (JsonDictionaryValue)jdo[propName];
						typeWriter.Write(this.GetPropertyValueString(propType, value));
					}
				}
				// Ends the last assignment line. The closing brace is written without a line break
				// so that the caller can follow it with ");", ";" or ",".
				typeWriter.WriteLine("");
				typeWriter.DecreaseIndent();
				typeWriter.Write("}");

			}
		}
		/// <summary>
		/// Formats by the declared type's JsonType, not by the value's own type. Strings become
		/// verbatim literals with doubled quotes, so He said "hi" becomes @"He said ""hi""".
		/// Booleans become true or false, and an unmatched type yields an empty string.
		/// </summary>
		protected override string GetPropertyValueString(CodeGeneratingComponentRendererDataEmitterPropertyType type, JsonDictionaryValue jsonVal)
		{
			switch (type.JsonType)
			{
				case JsonDictionaryValueType.BooleanValue:
					{
						bool val = (bool)jsonVal.Value;
						return (val == false) ? "false" : "true";
					}

				case JsonDictionaryValueType.NumberValue:
					{
						double val = (double)jsonVal.Value;
						// Uses the invariant culture so the decimal separator is always a period.
						return val.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}

				case JsonDictionaryValueType.StringValue:
					{
						string val = (string)jsonVal.Value;
						return "@\"" + val.Replace("\"", "\"\"") + "\"";
					}
				case JsonDictionaryValueType.NullValue:
					{
						return "null";
					}
			}
			return "";
		}
		/// <summary>
		/// Formats the same way as GetPropertyValueString but picks the case from the value's own
		/// Type; the view-model primitive fields use this.
		/// </summary>
		protected string GetPrimitivePropertyValueString(JsonDictionaryValue jsonVal)
		{
			switch (jsonVal.Type)
			{
				case JsonDictionaryValueType.BooleanValue:
					{
						bool val = (bool)jsonVal.Value;
						return (val == false) ? "false" : "true";
					}

				case JsonDictionaryValueType.NumberValue:
					{
						double val = (double)jsonVal.Value;
						return val.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}

				case JsonDictionaryValueType.StringValue:
					{
						string val = (string)jsonVal.Value;
						return "@\"" + val.Replace("\"", "\"\"") + "\"";
					}
				case JsonDictionaryValueType.NullValue:
					{
						return "null";
					}
			}
			return "";
		}
	}
}

/*
 * Builds a lazily created Renderer property that registers description modules with a
 * ComponentRenderer's context. StartModules resets the module count, and EmitModule runs once per
 * module string, writing the property header before the first registration. EndModules closes the
 * open blocks only when at least one module was registered. Registration starts only after the
 * "withDescriptions" entry, and that flag stays set from then on.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
	internal class DotNetCodeGeneratingComponentRendererModuleEmitter : CodeGeneratingComponentRendererModuleEmitter
	{

		private CodeGenerationTargetPlatforms _platform;
		private int _moduleCount = 0;
		private bool _emitDescriptionModules = false;
		Dictionary<string, List<string>> _moduleMaps = new Dictionary<string, List<string>>();
		public DotNetCodeGeneratingComponentRendererModuleEmitter(CodeGenerationTargetPlatforms platform, CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
			:base(options, result)
		{
			_platform = platform;
		}
		protected override void StartModules()
		{
			base.StartModules();
			_moduleCount = 0;
		}
		/// <summary>
		/// Returns "Xam" for WPF, "Ultra" for Windows Forms and an empty string for any other
		/// platform.
		/// </summary>
		protected string Prefix
		{
			get
			{
				switch (_platform)
				{
					case CodeGenerationTargetPlatforms.WPF:
						return "Xam";
					case CodeGenerationTargetPlatforms.WindowsForms:
						return "Ultra";
				}
				return "";
			}
		}		
		protected override void EmitModule(string modString)
		{
			base.EmitModule(modString);
			// "withDescriptions" is a flag, not a module; modules listed before it are not
			// registered.
			if (modString == "withDescriptions")
			{
				_emitDescriptionModules = true;
			}
			else
			{
				string modName = "";

				// A module string with one part is used whole. With more parts the second part is
				// taken, so "charts/LineModule" gives "LineModule".
				string[] parts = modString.Split(new char[]{'/'}); 
				if (parts.Length == 1)
				{
					modName = parts[0];
				}
				else
				{
					modName = parts[1];
				}
				if (_emitDescriptionModules)
				{
					// The property header is written by the first registered module; _moduleCount
					// counts only registered modules.
					if (_moduleCount == 0)
					{
						DescriptionRegisterWriter.WriteLine("private ComponentRenderer _componentRenderer = null;");
						DescriptionRegisterWriter.WriteLine("public ComponentRenderer Renderer");
						DescriptionRegisterWriter.WriteLine("{");
						DescriptionRegisterWriter.IncreaseIndent();
						DescriptionRegisterWriter.WriteLine("get");
						DescriptionRegisterWriter.WriteLine("{");
						DescriptionRegisterWriter.IncreaseIndent();
						DescriptionRegisterWriter.WriteLine("if (this._componentRenderer == null)");
						DescriptionRegisterWriter.WriteLine("{");
						DescriptionRegisterWriter.IncreaseIndent();
						DescriptionRegisterWriter.WriteLine("this._componentRenderer = new ComponentRenderer();");
						DescriptionRegisterWriter.WriteLine("var context = this._componentRenderer.Context;");
					}
					// A trailing "Module" becomes "DescriptionModule", so LineModule registers
					// LineDescriptionModule. Names without that suffix are registered unchanged.
					string descriptionModName = modName;
					if (descriptionModName.EndsWith("Module"))
					{
						descriptionModName = descriptionModName.Substring(0, descriptionModName.Length - "Module".Length);
						descriptionModName += "DescriptionModule";
					}
					DescriptionRegisterWriter.WriteLine(descriptionModName + ".Register(context);");
					_moduleCount++;
				}
			}
		}
		protected override void EndModules()
		{
			base.EndModules();
			// The import is added even when no module was registered.
			DescriptionImportsWriter.AddUsing("using Infragistics.Controls.Description;");
			// The three DecreaseIndent calls undo the three IncreaseIndent calls made with the
			// header, closing the if block, the getter and the property in turn.
			if (_emitDescriptionModules && _moduleCount > 0)
			{
				DescriptionRegisterWriter.DecreaseIndent();
				DescriptionRegisterWriter.WriteLine("}");
				DescriptionRegisterWriter.DecreaseIndent();
				DescriptionRegisterWriter.WriteLine("return this._componentRenderer;");
				DescriptionRegisterWriter.WriteLine("}");
				DescriptionRegisterWriter.DecreaseIndent();
				DescriptionRegisterWriter.WriteLine("}");
			}
		}
	}
}

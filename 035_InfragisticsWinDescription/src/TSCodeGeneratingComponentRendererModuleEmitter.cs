/*
 * Writes the list of platform modules a generated component needs and can also write code that
 * registers matching description modules with a ComponentRenderer. The calls run as StartModules,
 * then EmitModule once per module string, then EndModules. EmitModule writes each prefixed module
 * name into a comma-separated list and records it under its package in _moduleMaps, which
 * EndModules turns into import entries. After a withDescriptions string, each later module also
 * adds a register call to a lazily created renderer getter; the getter's opening lines are written
 * once and closed in EndModules.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Summary description for TSCodeGeneratingComponentRendererModuleEmitter.
    /// </summary>
    internal class TSCodeGeneratingComponentRendererModuleEmitter : CodeGeneratingComponentRendererModuleEmitter
    {
        private CodeGenerationTargetPlatforms _platform;

        public TSCodeGeneratingComponentRendererModuleEmitter(CodeGenerationTargetPlatforms platform, CodeGenerationRendererOptions options, CodeGeneratingRendererResult result)
            : base(options, result)
        {
            this._platform = platform;
        }

        /// <summary>
        /// Maps each package name to the prefixed module names imported from it. EmitModule fills
        /// it and EndModules passes it to the import manager.
        /// </summary>
        private Dictionary<string, List<string>> _moduleMaps = new Dictionary<string, List<string>>();
        /// <summary>
        /// Number of modules written so far, used to put a comma before every module but the first.
        /// </summary>
        private int _moduleCount;

        protected override void StartModules()
        {
            base.StartModules();
            this._moduleCount = 0;
            // Resetting the header flag means EndModules closes the getter only if this run opened
            // it.
            this._descriptionHeaderWritten = false;
        }

        protected string Prefix
        {
            get
            {
                switch (this._platform)
                {
                    case CodeGenerationTargetPlatforms.Angular:
                        return "Igx";
                    case CodeGenerationTargetPlatforms.React:
                        return "Igr";
                    case CodeGenerationTargetPlatforms.WebComponents:
                        return "Igc";
                    default:
                        return "";
                }
            }
        }

        protected string PlatformLower
        {
            get
            {
                switch (this._platform)
                {
                    case CodeGenerationTargetPlatforms.Angular:
                        return "angular";
                    case CodeGenerationTargetPlatforms.React:
                        return "react";
                    case CodeGenerationTargetPlatforms.WebComponents:
                        return "webcomponents";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Set when withDescriptions is seen; only modules emitted after that point register
        /// description modules.
        /// </summary>
        private bool _emitDescriptionModules = false;
        /// <summary>
        /// True once the renderer getter has been opened. EndModules writes the matching closing
        /// lines only when it is set, which keeps braces and indentation balanced.
        /// </summary>
        private bool _descriptionHeaderWritten = false;

        protected override void EmitModule(string modString)
        {
            base.EmitModule(modString);

            // withDescriptions is a flag, not a module: the method returns before anything is
            // written or counted, so no comma is produced for it.
            if (modString == "withDescriptions")
            {
                _emitDescriptionModules = true;

                // Design decision: #descriptions is the only thing that can be passed in
                // with other modules, separated by commas.
                return;
            }

            // Parse package/module
            string thisPackageName = "igniteui-" + PlatformLower + "-core";
            string thisModuleName = "";
            // A bare name goes to the platform's core package, and package/module goes to
            // igniteui-<platform>-<package>. For example, on Angular CategoryChartModule comes
            // from igniteui-angular-core and charts/CategoryChartModule from
            // igniteui-angular-charts. Only the first two segments are read.
            string[] parts = modString.Split('/');
            if (parts.Length == 1)
            {
                // Just a module, core package
                thisModuleName = parts[0];
            }
            else
            {
                // package/module
                thisPackageName = parts[0];
                thisPackageName = "igniteui-" + PlatformLower + "-" + thisPackageName;
                thisModuleName = parts[1];
            }
            if (!this._moduleMaps.ContainsKey(thisPackageName))
            {
                this._moduleMaps.Add(thisPackageName, new List<string>());
            }
            List<string> thisMaps = this._moduleMaps[thisPackageName];

            if(this._moduleCount > 0)
            {
                this.Writer.WriteLine(",");
            }
            this.Writer.Write(this.Prefix + thisModuleName);

            // Collect up modules to use
            thisMaps.Add(this.Prefix + thisModuleName);

            // Collect up description modules to use
            if (_emitDescriptionModules)
            {
                // The renderer getter header is written once, on the first module that comes after
                // "withDescriptions".
                if (!this._descriptionHeaderWritten)
                {
                    // Opens the getter and its if block with two indent levels that EndModules
                    // closes; the local context variable is what each register call below
                    // receives.
                    this._descriptionHeaderWritten = true;
                    this.DescriptionRegisterWriter.WriteLine("private _componentRenderer: ComponentRenderer = null;");
                    this.DescriptionRegisterWriter.WriteLine("public get renderer(): ComponentRenderer {");
                    this.DescriptionRegisterWriter.IncreaseIndent();

                    this.DescriptionRegisterWriter.WriteLine("if (this._componentRenderer == null) {");
                    this.DescriptionRegisterWriter.IncreaseIndent();
                    this.DescriptionRegisterWriter.WriteLine("this._componentRenderer = new ComponentRenderer();");
                    this.DescriptionRegisterWriter.WriteLine("var context = this._componentRenderer.context;");

                    DescriptionImportsWriter.AddPackageImport("igniteui-" + this.PlatformLower + "-core", "ComponentRenderer");
                }

                // The description module name replaces a trailing Module with DescriptionModule,
                // e.g. CategoryChartModule gives CategoryChartDescriptionModule; other names are
                // used unchanged. It is always imported from the core package.
                string grp = thisModuleName;
                if (grp.EndsWith("Module"))
                {
                    grp = grp.Substring(0, grp.Length - "Module".Length);
                    grp += "DescriptionModule";
                }
                DescriptionImportsWriter.AddPackageImport(
                    "igniteui-" + this.PlatformLower + "-core",
                    grp
                    );
                this.DescriptionRegisterWriter.WriteLine((grp) + ".register(context);");
            }


            // Get ready for the next module
            this._moduleCount++;
        }

        /// <summary>
        /// Module imports are added only here, once all modules are known, grouped by the package
        /// recorded in _moduleMaps.
        /// </summary>
        protected override void EndModules()
        {
            base.EndModules();

            // Merge together into actual import statements by package
            foreach (string pack in this._moduleMaps.Keys)
            {
                string thisPackageName = (pack);
                foreach (string thisMap in this._moduleMaps[pack])
                {
                    this.ImportsWriter.AddPackageImport(thisPackageName, thisMap);
                }
            }

            // Description injection imports
            if (_descriptionHeaderWritten)
            {
                // Closes the if block and then the getter, which returns the renderer created on
                // first access.
                this.DescriptionRegisterWriter.DecreaseIndent();
                this.DescriptionRegisterWriter.WriteLine("}");
                this.DescriptionRegisterWriter.WriteLine("return this._componentRenderer");
            
                this.DescriptionRegisterWriter.DecreaseIndent();
                this.DescriptionRegisterWriter.WriteLine("}");
            }
        }
    }
}

/*
 * Adapts TypeScript handler snippets to the target platform: Angular, React or Web Components.
 * WriteImport parses each import statement and registers every member with the import manager
 * under the platform's package and its Igx, Igr or Igc prefix. TransformHandlerCode rewrites
 * prefixed identifiers in handler code and replaces description lookups with fields that the
 * result knows. The platform passed to the constructor decides both the prefix and the lowercase
 * package fragment.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Summary description for TSCodeGeneratingComponentRendererHandlerEmitter.
    /// </summary>
    internal class TSCodeGeneratingComponentRendererHandlerEmitter : CodeGeneratingComponentRendererHandlerEmitter
    {
        /// <summary>
        /// Lowercase platform name put into package names; an unknown platform gives an empty
        /// string.
        /// </summary>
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
        /// Type-name prefix for each platform. For any other platform it is empty, so prefixed
        /// names simply lose their first three characters.
        /// </summary>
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

        private CodeGenerationTargetPlatforms _platform;

        public TSCodeGeneratingComponentRendererHandlerEmitter(
            CodeGenerationRendererOptions options, 
            CodeGeneratingRendererResult result,
            CodeGenerationTargetPlatforms platform)
            : base(options, result)
        {
            this._platform = platform;
        }

        protected override void WriteImport(CodeGeneratingImportManager importsWriter, string str)
        {
            base.WriteImport(importsWriter, str);

            // process the imports into namespaced imports by config package
            CodeGeneratingRegexHelper r = new CodeGeneratingRegexHelper("import {([^}]+)}\\s+from\\s+['\"]([^'\"]+)['\"]");
            r.Execute(str, (getGroup, start, length) =>
            {
                string allMembers = getGroup(1);
                string packageName = getGroup(2);
                // Any of the three platform words in the package is replaced, e.g.
                // igniteui-webcomponents-grids becomes igniteui-react-grids when targeting React.
                packageName = packageName.Replace("webcomponents", this.PlatformLower);
                packageName = packageName.Replace("react", this.PlatformLower);
                packageName = packageName.Replace("angular", this.PlatformLower);

                // Members
                foreach(string member in allMembers.Split(','))
                {
                    string realMember = member.Trim();
                    // Each member gets the current prefix, and on React a trailing Component is
                    // dropped, e.g. IgcGridComponent becomes IgrGrid for React and
                    // IgxGridComponent for Angular.
                    if (realMember.StartsWith("Igc")) realMember = this.Prefix + realMember.Substring(3);
                    if (realMember.StartsWith("Igr")) realMember = this.Prefix + realMember.Substring(3);
                    if (realMember.StartsWith("Igx")) realMember = this.Prefix + realMember.Substring(3);

                    if (realMember.StartsWith("Igr") && realMember.EndsWith("Component"))
                    {
                        realMember = realMember.Substring(0, realMember.Length - "Component".Length);
                    }
                    
                    importsWriter.AddPackageImport(packageName.Trim(), realMember.Trim());
                }

                // The callback is used only for the import registrations it makes; the value
                // Execute returns is not used here.
                return null;
            });
        }

        protected override string TransformHandlerCode(string str)
        {
            // Matches any word starting with Igc, Igr or Igx and rebuilds it with the current
            // prefix. A Component suffix is kept except on React, e.g. IgcGridComponent becomes
            // IgxGridComponent on Angular and IgrGrid on React.
            CodeGeneratingRegexHelper r = new CodeGeneratingRegexHelper("(Ig[crx])(\\w+)");
            str = r.Execute(str, (getGroup, start, length) =>
            {
                string prefix = getGroup(1);
                string member = getGroup(2);
                string suffix = "";

                string curPrefix = this.Prefix;

                if (member.EndsWith("Component"))
                {
                    suffix = "Component";
                    member = member.Substring(0, member.Length - suffix.Length);
                }

                if (this._platform == CodeGenerationTargetPlatforms.React)
                {
                    suffix = "";
                }

                return curPrefix + member + suffix;
            });

            // Replaces each CodeGenHelper.getDescription<T>("name") call with this. plus the field
            // the result assigns to that description, but only when the result has that
            // description.
            CodeGeneratingRegexHelper r2 = new CodeGeneratingRegexHelper("CodeGenHelper\\.getDescription<([^>]+)>\\(\"([^\"]*)\"\\)");
            str = r2.Execute(str, (getGroup, start, length) =>
            {
                string typeName = getGroup(1);
                string descName = getGroup(2);

                // check with the result what inject variable to use
                if (this.Result.HasDescription(descName))
                {
                    var extdescName = this.Result.GetDescriptionField(descName);
                    return "this." + extdescName;
                }

                return null;
            });

            return str;
        }
    }
}

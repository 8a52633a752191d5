/*
 * Option flags for the code generation renderer. The constructor sets indentation to four spaces;
 * the other flags start false and Library starts at its type's default value.
 */
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Defines some overrides to the code generation renderer.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class CodeGenerationRendererOptions
    {
        #region Constructor

        public CodeGenerationRendererOptions()
        {
            this.UseSpacesForIndent = true;
            this.IndentSpaces = 4;
        }

        #endregion Constructor

        #region Properties

        public bool GenerateFullProject { get; set; }
        public bool ForceCodeBehind { get; set; }
        
        public CodeGenerationLibrary Library { get; set; }

        public bool UseSpacesForIndent { get; set; }

        public int IndentSpaces { get; set; }

        #endregion Properties
    }
}

using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// The platforms the code generating renderer writes code for.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public enum CodeGenerationTargetPlatforms
    {
        WindowsForms,
        WPF,
        Angular,
        React,
        WebComponents
    }

    /// <summary>
    /// The platform tag of a library item's content; broad tags such as All or AllWeb cover
    /// several target platforms.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public enum CodeGenerationLibraryItemPlatform
    {
        Unknown,
        All,
        AllWeb,
        Web,
        Angular,
        React,
        WebComponents,
        JQuery,
        Desktop,
        Win,
        WindowsForms,
        WPF,
        XPlat
    }

    /// <summary>
    /// What a library item holds: data for a data reference, or the body of an event handler.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public enum CodeGenerationLibraryItemType
    {
        Data,
        EventHandler
    }

    /// <summary>
    /// The kind of a <see cref="CodeGenerationSpecialValue"/>.
    /// </summary>
    internal enum CodeGenerationSpecialValueType
    {
        Color,
        FontFamily,
        FontStyles,
        FontWeights
    }

    /// <summary>
    /// A set of output files that the generated code is written into.
    /// </summary>
    public interface ICodeGenerationRendererTemplate
    {
        void Execute(CodeGeneratingRendererResult result);
    }
}

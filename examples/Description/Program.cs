// Example of part 035 (Win.Description): a small JSON description of a column chart with its data
// and an event handler from a code library, rendered to code for each target platform.
// Run: ./example.sh Description [Angular|React|WebComponents|WPF]
using System;
using Infragistics.Win.Description;

internal static class Program
{
    private const string Description = @"{
  ""modules"": [""charts/DataChartCategoryModule""],
  ""refs"": { ""sales"": [ { ""Month"": ""Jan"", ""Value"": 10 }, { ""Month"": ""Feb"", ""Value"": 12 }, { ""Month"": ""Mar"", ""Value"": 9 } ] },
  ""descriptions"": {
    ""chart"": {
      ""type"": ""DataChart"", ""name"": ""chart"",
      ""axes"": [
        { ""type"": ""CategoryXAxis"", ""name"": ""xAxis"", ""dataSourceRef"": ""sales"", ""label"": ""Month"" },
        { ""type"": ""NumericYAxis"", ""name"": ""yAxis"", ""minimumValue"": 0, ""rangeChangedRef"": ""onRangeChanged"" } ],
      ""series"": [
        { ""type"": ""ColumnSeries"", ""name"": ""salesSeries"", ""title"": ""Sales"", ""xAxisRef"": ""xAxis"", ""yAxisRef"": ""yAxis"",
          ""dataSourceRef"": ""sales"", ""valueMemberPath"": ""Value"", ""brush"": ""#4472C4"" } ]
    }
  }
}";

    private const string Library = @"{""items"": [ { ""name"": ""onRangeChanged"", ""type"": ""EventHandler"", ""content"": [
  { ""platform"": ""AllWeb"", ""isJson"": true, ""content"": ""{\""handler\"": \""public onRangeChanged(sender: any, args: any): void {\\n    console.log(args.minimumValue);\\n}\""}"" },
  { ""platform"": ""WPF"", ""isJson"": true, ""content"": ""{\""handler\"": \""private void onRangeChanged(object sender, AxisRangeChangedEventArgs args)\\n{\\n    Console.WriteLine(args.MinimumValue);\\n}\""}"" } ] } ] }";

    private const string Template = "// insert chart\n// end chart\n// insert vmData\n// end vmData\n// insert eventHandlers\n// end eventHandlers\n";

    private static void Main(string[] args)
    {
        CodeGenerationTargetPlatforms[] platforms = args.Length > 0
            ? new[] { (CodeGenerationTargetPlatforms)Enum.Parse(typeof(CodeGenerationTargetPlatforms), args[0], true) }
            : new[] { CodeGenerationTargetPlatforms.Angular, CodeGenerationTargetPlatforms.React, CodeGenerationTargetPlatforms.WebComponents, CodeGenerationTargetPlatforms.WPF };

        foreach (CodeGenerationTargetPlatforms platform in platforms)
        {
            CodeGenerationRendererOptions options = new CodeGenerationRendererOptions();
            options.Library = CodeGenerationLibrary.FromJson(Library);
            CodeGeneratingComponentRenderer renderer = new CodeGeneratingComponentRenderer(platform, options, null);
            renderer.LoadCodeJson(Description);

            CodeGenerationFolderTemplate template = new CodeGenerationFolderTemplate();
            template.AddFile("chart.txt", Template);
            renderer.EmitCode(template);

            Console.WriteLine("===== " + platform + " =====");
            Console.WriteLine(template.GetFileOuutput("chart.txt"));
        }
    }
}

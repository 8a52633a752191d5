/*
 * Turns JSON chart descriptions into code for several target platforms and checks the emitted
 * text, checks grid event argument metadata registration across contexts, builds Windows Forms
 * controls from a JSON description whose ref values can be provided and removed later, and drives
 * a virtual data source's page prediction engine. Generate is the one path for the code-generation
 * tests: each test edits the shared Chart text, feeds it through Generate and looks for fragments
 * in the output. The page prediction test pairs the engine with a recording sink and an execution
 * context that runs queued work at once but holds delayed work until the test runs it.
 */
using System;
using System.Collections.Generic;
using Infragistics.Controls.DataSource.Implementation;
using Infragistics.Win.DataVisualization.DataSource;
using Infragistics.Win.Description;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// Part 035: a JSON description turned into code for each platform, and the page prediction
    /// engine of a virtual data source.
    /// </summary>
    public class DescriptionTests
    {
        /// <summary>
        /// The yAxis's rangeChangedRef names "onRange", which is matched to the item of that name
        /// in Library, and both the axis and the series take their data from the two "sales" rows.
        /// </summary>
        private const string Chart = @"{
  ""modules"": [""charts/DataChartCategoryModule""],
  ""refs"": { ""sales"": [ { ""Month"": ""Jan"", ""Value"": 10 }, { ""Month"": ""Feb"", ""Value"": 12 } ] },
  ""descriptions"": {
    ""chart"": {
      ""type"": ""DataChart"", ""name"": ""chart"",
      ""axes"": [
        { ""type"": ""CategoryXAxis"", ""name"": ""xAxis"", ""dataSourceRef"": ""sales"", ""label"": ""Month"" },
        { ""type"": ""NumericYAxis"", ""name"": ""yAxis"", ""minimumValue"": 5, ""rangeChangedRef"": ""onRange"" } ],
      ""series"": [
        { ""type"": ""ColumnSeries"", ""name"": ""north"", ""title"": ""North"", ""xAxisRef"": ""xAxis"", ""yAxisRef"": ""yAxis"",
          ""dataSourceRef"": ""sales"", ""valueMemberPath"": ""Value"", ""brush"": ""#FF0000"" } ]
    }
  }
}";

        /// <summary>
        /// Supplies the onRange handler body per platform: by the test data, the AllWeb entry
        /// covers Angular, React and WebComponents ("public onRange("), and the WPF entry gives
        /// "private void onRange(".
        /// </summary>
        private const string Library = @"{""items"": [ { ""name"": ""onRange"", ""type"": ""EventHandler"", ""content"": [
  { ""platform"": ""AllWeb"", ""isJson"": true, ""content"": ""{\""handler\"": \""public onRange(sender: any, args: any): void {\\n}\""}"" },
  { ""platform"": ""WPF"", ""isJson"": true, ""content"": ""{\""handler\"": \""private void onRange(object sender, EventArgs args)\\n{\\n}\""}"" } ] } ] }";

        private static string Generate(CodeGenerationTargetPlatforms platform, string json)
        {
            CodeGenerationRendererOptions options = new CodeGenerationRendererOptions();
            // Without this library the renderer would have no handler text for the
            // rangeChangedRef.
            options.Library = CodeGenerationLibrary.FromJson(Library);
            CodeGeneratingComponentRenderer renderer = new CodeGeneratingComponentRenderer(platform, options, null);
            renderer.LoadCodeJson(json);
            CodeGenerationFolderTemplate template = new CodeGenerationFolderTemplate();
            // The template's paired insert and end lines name four sections: chart, vmData,
            // bindingCode and eventHandlers.
            template.AddFile("out.txt", "// insert chart\n// end chart\n// insert vmData\n// end vmData\n// insert bindingCode\n// end bindingCode\n// insert eventHandlers\n// end eventHandlers\n");
            renderer.EmitCode(template);
            return template.GetFileOuutput("out.txt");
        }

        [Theory]
        [InlineData(CodeGenerationTargetPlatforms.Angular, "<igx-data-chart", "<igx-column-series", "valueMemberPath=\"value\"", "[dataSource]=\"sales\"", "(rangeChanged)|[rangeChanged]", "public onRange(")]
        [InlineData(CodeGenerationTargetPlatforms.React, "<IgrDataChart", "<IgrColumnSeries", "valueMemberPath=\"value\"", "dataSource={this.sales}", "rangeChanged={this.onRange}", "public onRange(")]
        [InlineData(CodeGenerationTargetPlatforms.WebComponents, "<igc-data-chart", "<igc-column-series", "value-member-path=\"value\"", "north.dataSource = this.sales", "rangeChanged", "public onRange(")]
        [InlineData(CodeGenerationTargetPlatforms.WPF, "<ig:DataChart", "<ig:ColumnSeries", "ValueMemberPath=\"Value\"", "ItemsSource=\"{Binding Sales}\"", "RangeChanged=\"onRange\"", "private void onRange(")]
        public void JsonDescriptionIsGeneratedAsCodeForEachPlatform(CodeGenerationTargetPlatforms platform, string root, string series, string memberPath, string dataBinding, string handlerBinding, string handlerBody)
        {
            string code = Generate(platform, Chart);

            Assert.Contains(root, code);
            Assert.Contains(series, code);
            Assert.Contains(memberPath, code);
            Assert.Contains(dataBinding, code);
            // Split on '|' lists alternatives that each pass: for Angular, either "(rangeChanged)"
            // or "[rangeChanged]". The output is appended to the failure message.
            Assert.True(Array.Exists(handlerBinding.Split('|'), code.Contains), handlerBinding + " not in\n" + code);
            Assert.Contains(handlerBody, code);
            // The data behind the ref is emitted as items of the two rows.
            Assert.Contains("12", code);
            // "12" and "Feb" come only from the second sales row.
            Assert.Contains("Feb", code);
        }

        [Fact]
        public void DataItemsSetThePropertiesTheirClassDeclares()
        {
            // Lowercases only the data's "Month" keys, so the WPF item class still declares
            // "Month" and the item sets it as "Month = @\"Jan\"".
            string code = Generate(CodeGenerationTargetPlatforms.WPF, Chart.Replace("\"Month\": ", "\"month\": "));

            Assert.Contains("public string Month{ get; set; }", code);
            Assert.Contains("Month = @\"Jan\"", code);
        }

        [Fact]
        public void EmptyMemberPathIsKeptAsIs()
        {
            // The empty path is written out as valueMemberPath="" rather than being dropped.
            string json = Chart.Replace("\"valueMemberPath\": \"Value\"", "\"valueMemberPath\": \"\"");

            string code = Generate(CodeGenerationTargetPlatforms.React, json);

            Assert.Contains("valueMemberPath=\"\"", code);
        }

        [Fact]
        public void FontTransformsFollowThePlatform()
        {
            // Adds titleFontWeight to the yAxis. WPF turns "bold" into the enum-style "Bold",
            // while React receives a full font string, "normal bold 14px Verdana".
            string json = Chart.Replace("\"minimumValue\": 5,", "\"minimumValue\": 5, \"titleFontWeight\": \"bold\",");

            Assert.Contains("TitleFontWeight=\"Bold\"", Generate(CodeGenerationTargetPlatforms.WPF, json));
            Assert.Contains("titleFontWeight=\"normal bold 14px Verdana\"", Generate(CodeGenerationTargetPlatforms.React, json));
        }

        // Every context a grid event's arguments are registered in also learns the Column type
        // they refer to, not only the first.
        [Fact]
        public void GridEventArgsRegisterTheirColumnInEveryContext()
        {
            // This first context only makes the second registration a later one.
            GridCellEditEventArgsDescriptionMetadata.Register(new TypeDescriptionContext(null, TypeDescriptionPlatform.WPF));
            TypeDescriptionContext second = new TypeDescriptionContext(null, TypeDescriptionPlatform.WPF);
            GridCellEditEventArgsDescriptionMetadata.Register(second);
            Assert.True(second.IsTypeRegistered("Column"));

            GridCellValueChangedEventArgsDescriptionMetadata.Register(new TypeDescriptionContext(null, TypeDescriptionPlatform.WPF));
            second = new TypeDescriptionContext(null, TypeDescriptionPlatform.WPF);
            GridCellValueChangedEventArgsDescriptionMetadata.Register(second);
            Assert.True(second.IsTypeRegistered("Column"));
        }

        [Fact]
        public void RendererBuildsWindowsFormsControlsAndAppliesRefValues()
        {
            ComponentRenderer renderer = new ComponentRenderer();
            // "_qualifiedName" binds the description type "CheckBox" to the Windows Forms class,
            // and "(wf:Tag)DataRef" makes "tagRef" a data ref that feeds the Tag property.
            renderer.Context.Register("CheckBox", new Dictionary<string, string>
            {
                { "_qualifiedName", "String:" + typeof(System.Windows.Forms.CheckBox).AssemblyQualifiedName },
                { "Text", "String" }, { "Checked", "Boolean" }, { "TagRef", "(wf:Tag)DataRef" }
            });
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();

            // Lower-camel keys such as "text" and "checked" reach the registered Text and Checked.
            // The callback gives the panel as the container for the built control.
            renderer.LoadJson(@"{""descriptions"": {""main"": {""type"": ""CheckBox"", ""text"": ""Loud"", ""checked"": true, ""tagRef"": ""level""}}}", id => panel);

            System.Windows.Forms.CheckBox box = Assert.IsType<System.Windows.Forms.CheckBox>(panel.Controls[0]);
            Assert.Equal("Loud", box.Text);
            Assert.True(box.Checked);
            // No value has been provided for "level" yet, so Tag stays null.
            Assert.Null(box.Tag);

            // A value provided for the ref reaches the bound property, and goes when removed.
            renderer.ProvideRefValue(panel, "level", 42);
            Assert.Equal(42, box.Tag);
            renderer.RemoveRefValue(panel, "level");
            Assert.Null(box.Tag);
        }

        /// <summary>
        /// Records page requests from the engine. Log holds "+page" (with "!" for High priority)
        /// and "-page" entries in call order, and Pages holds the pages currently requested. Every
        /// candidate is accepted.
        /// </summary>
        private class Sink : IPageCandidatesSink
        {
            public readonly List<string> Log = new List<string>();
            public readonly HashSet<int> Pages = new HashSet<int>();

            public bool AddCandidate(int page, DataSourcePageRequestPriority priority)
            {
                this.Log.Add("+" + page + (priority == DataSourcePageRequestPriority.High ? "!" : ""));
                this.Pages.Add(page);
                return true;
            }

            public void RemoveCandidate(int page)
            {
                this.Log.Add("-" + page);
                this.Pages.Remove(page);
            }
        }

        /// <summary>
        /// EnqueueAction runs the action at once, so engine reactions happen inside the property
        /// setters. ExecuteDelayed ignores the delay and only queues, so the test decides when
        /// delayed work runs.
        /// </summary>
        private class Immediate : IDataSourceExecutionContext
        {
            public readonly Queue<Action> Delayed = new Queue<Action>();

            public void EnqueueAction(Action action)
            {
                action();
            }

            public void ExecuteDelayed(Action action, int delayMilliseconds)
            {
                this.Delayed.Enqueue(action);
            }
        }

        [Fact]
        public void PagePredictionFollowsAScrollSequence()
        {
            Sink sink = new Sink();
            Immediate context = new Immediate();
            PagePredictionEngine engine = new PagePredictionEngine();
            engine.PageCandidatesSink = sink;
            // 1000 rows in pages of 50 gives pages 0 to 19, where row i is on page i / 50.
            engine.PageSize = 50;
            engine.FullCount = 1000;
            engine.ExecutionContext = context;

            // At rest, the pages of the visible rows are requested at high priority.
            engine.FirstVisibleIndexRequested = 0;
            engine.LastVisibleIndexRequested = 120;
            // Rows 0 to 120 lie on pages 0, 1 and 2, since 120 / 50 = 2.
            Assert.Equal(new HashSet<int> { 0, 1, 2 }, sink.Pages);
            Assert.Contains("+0!", sink.Log);
            Assert.Empty(context.Delayed);

            // A fast jump: pages that would only flash by are not fetched and the old ones are
            // given up; a speed check is scheduled.
            engine.FirstVisibleIndexRequested = 400;
            engine.LastVisibleIndexRequested = 520;
            // No page is requested for rows 400 to 520, and "-0" shows the earlier pages were
            // withdrawn.
            Assert.Empty(sink.Pages);
            Assert.Contains("-0", sink.Log);
            Assert.Single(context.Delayed);

            // Once the view has stayed there, the speed check requests the pages now shown.
            System.Threading.Thread.Sleep(350);
            // Takes the single queued speed check and runs it on this thread.
            context.Delayed.Dequeue()();
            // Rows 400 to 520 fall on pages 8 (400 / 50), 9 and 10 (520 / 50 = 10.4).
            Assert.Equal(new HashSet<int> { 8, 9, 10 }, sink.Pages);
            Assert.Contains("+9!", sink.Log);
        }
    }
}

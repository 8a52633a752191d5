using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.UltraWinRadialMenu;
using Xunit;

namespace Library.Tests
{
    public class RadialMenuTests
    {
        private static RadialMenuTool BuildAlignMenu()
        {
            RadialMenuTool root = new RadialMenuTool("root");
            RadialMenuTool align = new RadialMenuTool("align");
            align.ChildToolCheckBehavior = ChildToolCheckBehavior.One;
            root.Tools.Add(align);
            foreach (string key in new[] { "left", "center", "right" })
            {
                RadialMenuTool tool = new RadialMenuTool(key);
                tool.Checkable = true;
                align.Tools.Add(tool);
            }
            return root;
        }

        // Behind the licence check: the tool tree the menu shows. Tools are found by key at any
        // depth, and checking one child of a "one of" parent unchecks its siblings.
        [Fact]
        public void CheckingAToolUnchecksItsSiblingsUnderAOneOfParent()
        {
            RadialMenuTool root = BuildAlignMenu();
            RadialMenuTool left = root.FindToolByKey("left");
            RadialMenuTool right = root.FindToolByKey("right");

            Assert.Same(root.Tools["align"], left.ParentTool);
            left.Checked = true;
            right.Checked = true;

            Assert.False(left.Checked);
            Assert.True(right.Checked);
            Assert.Null(root.FindToolByKey("justify"));
        }

        // A tool tree is saved (as the menu's SaveAsXml does, with the SOAP formatter) and read back
        // with its children, their keys, order and parents.
        [Fact]
        public void ToolTreeKeepsItsChildrenThroughSaving()
        {
            RadialMenuTool root = BuildAlignMenu();
            root.FindToolByKey("center").Checked = true;

            SoapFormatter formatter = new SoapFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, root);
            stream.Position = 0;
            RadialMenuTool loaded = (RadialMenuTool)formatter.Deserialize(stream);

            RadialMenuTool align = loaded.Tools["align"];
            Assert.Equal(3, align.Tools.Count);
            Assert.Equal("right", align.Tools[2].Key);
            Assert.Same(align, align.Tools[0].ParentTool);
            Assert.True(loaded.FindToolByKey("center").Checked);
        }
    }
}

using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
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

        // A colour that no well holds still becomes the colour tool's colour, and no well is checked.
        [Fact]
        public void ColorToolTakesAColourThatNoWellHolds()
        {
            RadialMenuColorTool colorTool = new RadialMenuColorTool("font");
            RadialMenuColorWellTool red = new RadialMenuColorWellTool(Color.Red);
            red.Checkable = true;
            colorTool.Tools.Add(red);

            colorTool.SetColor(Color.FromArgb(12, 34, 56));

            Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), colorTool.Color.ToArgb());
            Assert.False(red.Checked);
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

        // A menu made as designer code makes it shows the tool tip of the tool the keyboard moves to;
        // the font it gives the tool tip is disposed once it is shown, and the tip still paints its text.
        [Fact]
        public void ToolTipOfTheFocusedToolPaintsItsText()
        {
            using (Container components = new Container())
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            {
                UltraRadialMenu menu = new UltraRadialMenu(components);
                menu.CenterTool.Tools.Add(new RadialMenuTool("cut") { ToolTipText = "Cut the selection" });
                form.Show();
                menu.Show(form, form.PointToScreen(new Point(0, 60)));
                menu.Expanded = true;
                menu.PerformAction(UltraRadialMenuAction.NextItem);

                Form toolTip = form.OwnedForms.Single().OwnedForms.Single();
                Assert.True(toolTip.Visible);
                using (Bitmap bitmap = new Bitmap(toolTip.Width, toolTip.Height))
                {
                    toolTip.DrawToBitmap(bitmap, new Rectangle(Point.Empty, toolTip.Size));
                    Assert.Contains(Enumerable.Range(2, bitmap.Width - 4), x => bitmap.GetPixel(x, bitmap.Height / 2).GetBrightness() < 0.5f);
                }
                menu.Hide();
            }
        }
    }
}

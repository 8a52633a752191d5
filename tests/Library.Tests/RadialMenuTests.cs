using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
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

        // A menu saved with SaveAsBinary loads back with its tools; a stream holding a type that no
        // menu layout holds is refused, and the menu keeps the tools it had.
        [Fact]
        public void LoadingReadsASavedMenuAndRefusesOtherTypes()
        {
            using (Container components = new Container())
            {
                UltraRadialMenu menu = new UltraRadialMenu(components);
                RadialMenuTool cut = new RadialMenuTool("cut");
                cut.ToolSettings.Appearance.Image = new Bitmap(2, 2);
                cut.ToolSettings.NumericToolValueLabelOffset = new Point(4, -2);
                menu.CenterTool.Tools.Add(cut);
                menu.CenterTool.Tools.Add(new RadialMenuColorTool("font", Color.Red));
                MemoryStream stream = new MemoryStream();
                menu.SaveAsBinary(stream);

                UltraRadialMenu loaded = new UltraRadialMenu(components);
                stream.Position = 0;
                loaded.LoadFromBinary(stream);
                Assert.Equal(new Point(4, -2), loaded.CenterTool.Tools["cut"].ToolSettings.NumericToolValueLabelOffset);
                Assert.Equal(Color.Red.ToArgb(), ((RadialMenuColorTool)loaded.CenterTool.Tools["font"]).Color.ToArgb());

                stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, new ArrayList { "cut" });
                stream.Position = 0;
                Assert.Throws<ApplicationException>(() => loaded.LoadFromBinary(stream));
                Assert.Equal(2, loaded.CenterTool.Tools.Count);
            }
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

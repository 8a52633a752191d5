// Short example of part 042 (UltraGauge design): opens the gauge designer dialog on a gauge control
// that holds one radial gauge with a scale, selects the scale in the designer's tree so the property
// tabs show its layout, writes a picture of the dialog (designer.png, into the folder given as the
// first argument, the current folder by default) and closes it with its "Apply and Close" tool. The
// gauge control is the plain stand-in over the object model (no licence check of its own).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraGauge.Design;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Infragistics.Win.UltraWinTree;

namespace GaugeDesigner
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			UltraGauge gauge = new UltraGauge { Name = "ultraGauge1", Size = new Size(250, 250) };
			RadialGauge radial = new RadialGauge();
			radial.Scales.Add(new RadialGaugeScale());
			gauge.Gauges.Add(radial);

			using (Designer designer = new Designer(gauge))
			{
				designer.Shown += delegate
				{
					UltraTree tree = designer.Controls.Find("ultraTree1", true).OfType<UltraTree>().Single();
					UltraTreeNode scale = Flatten(tree.Nodes).First(n => n.Tag is RadialGaugeScale);
					scale.Selected = true;
					Application.DoEvents();
					Console.WriteLine("Designer: " + designer.Text + "; selected: " + scale.Text);
					foreach (TabPage page in designer.Controls.Find("ultraTabControl1", true).OfType<TabControl>().Single().TabPages)
						Console.WriteLine("  property tab: " + page.Text);

					// Each control draws itself into its place in the picture, parents before children.
					using (Bitmap bitmap = new Bitmap(designer.ClientSize.Width, designer.ClientSize.Height))
					{
						Draw(designer, bitmap, Point.Empty);
						bitmap.Save(Path.Combine(folder, "designer.png"), ImageFormat.Png);
					}

					ToolStripItem close = designer.Controls.OfType<ToolStripPanel>().SelectMany(p => p.Controls.OfType<ToolStrip>())
						.SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == "Apply and Close");
					close.PerformClick();
				};
				designer.ShowDialog();
			}
		}

		private static void Draw(Control parent, Bitmap bitmap, Point offset)
		{
			for (int i = parent.Controls.Count - 1; i >= 0; i--)
			{
				Control control = parent.Controls[i];
				if (!control.Visible || control.Width <= 0 || control.Height <= 0)
					continue;
				Point location = new Point(offset.X + control.Left, offset.Y + control.Top);
				control.DrawToBitmap(bitmap, new Rectangle(location, control.Size));
				Draw(control, bitmap, location);
			}
		}

		private static IEnumerable<UltraTreeNode> Flatten(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode node in nodes)
			{
				yield return node;
				foreach (UltraTreeNode child in Flatten(node.Nodes))
					yield return child;
			}
		}

		// The designer edits the gauge its GaugeComponent returns.
		private sealed class Designer : UltraGaugeWizardForm2
		{
			private readonly UltraGauge gauge;

			public Designer(UltraGauge gauge)
			{
				this.gauge = gauge;
			}

			public override UltraGauge GaugeComponent
			{
				get { return this.gauge; }
			}
		}
	}
}

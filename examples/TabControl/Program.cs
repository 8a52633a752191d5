// Short example of part 032 (tab control): a tab control on a form with three tabs, each page
// holding a label, and a shared page whose text shows on every tab. The example selects the
// second tab and writes tabs.png (in the folder given as the first argument, the current folder
// by default) of the form.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace TabControlExample
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			UltraTabControl tabs = new UltraTabControl { Dock = DockStyle.Fill };
			foreach (string name in new[] { "Music", "Announcements", "Schedules" })
			{
				UltraTab tab = tabs.Tabs.Add(name.ToLowerInvariant(), name);
				tab.TabPage.Controls.Add(new Label { Text = "The " + name.ToLowerInvariant() + " page", Location = new Point(12, 12), AutoSize = true });
			}
			tabs.SharedControlsPage = new UltraTabSharedControlsPage { Dock = DockStyle.Bottom, Height = 30 };
			tabs.SharedControlsPage.Controls.Add(new Label { Text = "Shown on every tab", Location = new Point(12, 6), AutoSize = true });
			tabs.SelectedTabChanged += (sender, e) =>
				Console.WriteLine("selected {0}", e.Tab.Key);

			Form form = new Form { Text = "Tab control", ClientSize = new Size(400, 200) };
			form.Controls.Add(tabs);
			form.Shown += delegate
			{
				tabs.Tabs["announcements"].Selected = true;
				Application.DoEvents();
				Console.WriteLine("tab {0} of {1}: {2}", tabs.SelectedTab.Index + 1, tabs.Tabs.Count, tabs.SelectedTab.Text);

				string path = Path.Combine(folder, "tabs.png");
				using (Bitmap bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, form.ClientSize);
					bitmap.Save(path, ImageFormat.Png);
				}
				Console.WriteLine("wrote " + path);
				form.Close();
			};
			Application.Run(form);
		}
	}
}

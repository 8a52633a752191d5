// Short example of parts 009+026 (radial menu): a form creates the menu as its designer code does
// (new UltraRadialMenu(components)) with a few tools, "Font" among them holding child tools, and
// shows it expanded over the form. The keyboard actions move to "Font" (its tool tip shows), drill
// down to its children and click "Bold". radialmenu.png (in the folder given as the first argument,
// the current folder by default) shows the form with the root ring and its tool tip on the left and
// the drilled ring on the right.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinRadialMenu;

namespace RadialMenuExample
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			IContainer components = new Container();
			UltraRadialMenu menu = new UltraRadialMenu(components);
			menu.CenterTool.Text = "Edit";
			foreach (string key in new[] { "Cut", "Copy", "Paste", "Font" })
				menu.CenterTool.Tools.Add(new RadialMenuTool(key) { Text = key, ToolTipText = key + " the selection" });
			RadialMenuTool font = menu.CenterTool.Tools["Font"];
			font.ToolTipText = "Font styles";
			foreach (string key in new[] { "Bold", "Italic", "Underline" })
				font.Tools.Add(new RadialMenuTool(key) { Text = key, Checkable = true });
			menu.ToolClick += (sender, e) => Console.WriteLine("clicked " + e.Tool.Key);

			Form form = new Form { Text = "Radial menu", ClientSize = new Size(600, 330), StartPosition = FormStartPosition.Manual, Location = new Point(40, 40) };
			form.Shown += delegate
			{
				Bitmap shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
				form.DrawToBitmap(shot, new Rectangle(Point.Empty, form.ClientSize));

				menu.Show(form, form.PointToScreen(new Point(10, 50)));
				menu.Expanded = true;
				for (int i = 0; i < 4; i++)
					menu.PerformAction(UltraRadialMenuAction.NextItem);
				Draw(form, form, shot, Point.Empty);

				menu.PerformAction(UltraRadialMenuAction.DrillDown);
				menu.PerformAction(UltraRadialMenuAction.NextItem);
				menu.PerformAction(UltraRadialMenuAction.ClickCurrentItem);
				Draw(form, form, shot, new Point(320, 0));
				Console.WriteLine("drilled into {0}: {1} tools, Bold checked {2}", menu.CenterTool.Key, font.Tools.Count, font.Tools["Bold"].Checked);

				string path = Path.Combine(folder, "radialmenu.png");
				shot.Save(path, ImageFormat.Png);
				Console.WriteLine("wrote " + path);
				menu.Hide();
				form.Close();
			};
			Application.Run(form);
			components.Dispose();
		}

		/// <summary>Draws the windows an owner owns (the menu, its tool tip) where they stand over the form, shifted by offset.</summary>
		private static void Draw(Form form, Form owner, Bitmap shot, Point offset)
		{
			Application.DoEvents();
			foreach (Form owned in owner.OwnedForms)
			{
				if (!owned.Visible)
					continue;
				using (Bitmap window = new Bitmap(owned.Width, owned.Height))
				using (Graphics g = Graphics.FromImage(shot))
				{
					owned.DrawToBitmap(window, new Rectangle(Point.Empty, owned.Size));
					if (owned.TransparencyKey != Color.Empty)
						window.MakeTransparent(owned.TransparencyKey);
					Point at = form.PointToClient(owned.Location);
					g.DrawImage(window, at.X + offset.X, at.Y + offset.Y);
					Console.WriteLine("{0} at {1}", owned.Text == "" ? owned.GetType().Name : owned.Text, at);
				}
				Draw(form, owned, shot, offset);
			}
		}
	}
}

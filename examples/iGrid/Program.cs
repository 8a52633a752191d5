// The grid library's short example: a filled grid sorted by two columns, its repeated artist
// cells merged and scrolled down; beside it the same tracks grouped by artist as a tree.
// Run: ./example.sh iGrid            (shows the form)
//      ./example.sh iGrid shot.png   (saves a screenshot of the form and exits)
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;

namespace iGridExample
{
	static class Program
	{
		static readonly string[] Artists = { "Ella Fitzgerald", "Miles Davis", "Nina Simone", "Chet Baker" };
		static readonly string[] Titles = { "Blue Moon", "So What", "Feeling Good", "Autumn Leaves", "Summertime", "Round Midnight", "Misty", "Cheek to Cheek", "Take Five", "My Funny Valentine" };

		static void Fill(iGrid grid, ImageList images)
		{
			grid.BeginUpdate();
			grid.ImageList = images;
			grid.Cols.Add("Artist", "Artist", 130);
			grid.Cols.Add("Title", "Title", 150);
			grid.Cols.Add("Length", "Length", 60);
			grid.Cols.Add("Added", "Added", 90);
			grid.Cols.Add("Active", "Active", 50);
			grid.Cols["Length"].CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			grid.Cols["Added"].CellStyle.FormatString = "{0:yyyy-MM-dd}";
			grid.Cols["Active"].CellStyle.Type = iGCellType.Check;
			grid.Cols["Active"].CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
			Random random = new Random(7);
			for (int i = 0; i < 40; i++)
			{
				iGRow row = grid.Rows.Add();
				row.Cells["Artist"].Value = Artists[random.Next(Artists.Length)];
				row.Cells["Title"].Value = Titles[random.Next(Titles.Length)];
				row.Cells["Title"].ImageIndex = i % 2;
				row.Cells["Length"].Value = 120 + random.Next(300);
				row.Cells["Added"].Value = new DateTime(2020, 1, 1).AddDays(random.Next(1500));
				row.Cells["Active"].Value = random.Next(3) > 0;
			}
			grid.EndUpdate();
		}

		static ImageList MakeImages()
		{
			ImageList images = new ImageList();
			images.ImageSize = new Size(12, 12);
			foreach (Color color in new Color[] { Color.SteelBlue, Color.IndianRed })
			{
				Bitmap bmp = new Bitmap(12, 12);
				using (Graphics g = Graphics.FromImage(bmp))
				using (Brush brush = new SolidBrush(color))
				{
					g.Clear(Color.Transparent);
					g.FillEllipse(brush, 1, 1, 10, 10);
				}
				images.Images.Add(bmp);
			}
			return images;
		}

		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "iGrid example";
			form.ClientSize = new Size(1000, 520);
			ImageList images = MakeImages();

			iGrid sorted = new iGrid();
			sorted.Dock = DockStyle.Left;
			sorted.Width = 520;
			sorted.GridLines.Mode = iGGridLinesMode.Both;
			Fill(sorted, images);
			// Sorted by artist, then by title; the artist cells of a run merge into one.
			sorted.SortObject.Add("Artist");
			sorted.SortObject.Add("Title", iGSortOrder.Descending);
			sorted.Sort();
			sorted.MergeCellsInCols("Artist");

			iGrid grouped = new iGrid();
			grouped.Dock = DockStyle.Fill;
			Fill(grouped, images);
			grouped.GroupObject.Add("Artist");
			grouped.SortObject.Add("Length", iGSortOrder.Descending);
			grouped.Group();
			// The second group is collapsed: its tracks are hidden under its row.
			for (int r = 1; r < grouped.Rows.Count; r++)
				if (grouped.Rows[r].Type == iGRowType.AutoGroupRow)
				{
					grouped.Rows[r].Expanded = false;
					break;
				}

			form.Controls.Add(grouped);
			form.Controls.Add(sorted);
			form.Shown += delegate
			{
				// Scrolled: the current cell is row 30, brought into view.
				sorted.SetCurCell(30, 1);
				sorted.Rows[30].EnsureVisible();
				if (args.Length > 0)
				{
					Application.DoEvents();
					using (Bitmap shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
					{
						// Each grid draws itself into its part of the picture.
						foreach (Control c in form.Controls)
							c.DrawToBitmap(shot, c.Bounds);
						shot.Save(args[0], System.Drawing.Imaging.ImageFormat.Png);
					}
					form.Close();
				}
			};
			Application.Run(form);
		}
	}
}

// Short example of part 018 (live tile view): a live tile with three frames is rotated the way the
// control's frame timer rotates it, and the faces of the tile's frames are drawn into tiles.png
// (in the folder given as the first argument, the current folder by default): a badge glyph on
// each, the selection check on one and the press tilt on another. UltraLiveTileView runs the
// component licence check, which refuses here, so this works with the classes under the control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Infragistics.Win.UltraWinLiveTileView;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace LiveTileViewExample
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
			Directory.CreateDirectory(folder);

			try
			{
				new UltraLiveTileView().Dispose();
				Console.WriteLine("UltraLiveTileView: licensed");
			}
			catch (LicenseException)
			{
				Console.WriteLine("UltraLiveTileView: no licence (the component licence check refuses), using the classes under the control");
			}

			// A live tile with three medium frames; the last one fades in, the others slide.
			LiveTile tile = new LiveTile { Key = "News" };
			string[] headlines = { "Rain by noon", "Match tonight 8pm", "3 messages" };
			FramesCollectionBase<LiveTileMediumContentBase> frames = tile.DefaultView.MediumFrames;

			foreach (string headline in headlines)
			{
				LiveTileMediumCustomContent content = new LiveTileMediumCustomContent();
				content.Elements.Add(new LiveTileContentTextElement { Text = headline });
				LiveTileFrameMedium frame = (LiveTileFrameMedium)frames.Add();
				frame.Content = content;
			}
			frames[2].Animation = TileFrameAnimation.Fade;
			frames[2].Interval = TimeSpan.FromSeconds(8);

			// Without wide frames a tile set to wide still shows medium.
			tile.CurrentSize = TileSize.Wide;
			Console.WriteLine("tile size {0}, shown {1}", tile.CurrentSize, tile.CurrentSizeResolved);
			tile.CurrentSize = TileSize.Medium;

			LiveTileView view = tile.CurrentView;
			for (int tick = 1; tick <= 4; tick++)
			{
				TileFrameAnimation animation;
				TimeSpan interval = view.IncrementFrame(out animation);
				int from, to;
				view.GetAnimationInfo(out from, out to, out animation);
				Console.WriteLine("tick {0}: frame {1} -> {2} ({3}), shown for {4:0}s", tick, from, to, animation, interval.TotalSeconds);
			}

			// The tile faces, 150 pixels square (a medium tile at 100 percent), 10 apart.
			Size tileSize = TileViewUtilities.GetTileSizeMedium(TileViewUtilities.TileSize_Scale100Percent, TileViewUtilities.TileSpacing_Scale100Percent);
			int spacing = TileViewUtilities.TileSpacing_Scale100Percent;
			Color[] colours = { Color.FromArgb(0, 120, 215), Color.FromArgb(16, 124, 16), Color.FromArgb(180, 0, 158) };

			using (Bitmap strip = new Bitmap(spacing + headlines.Length * (tileSize.Width + spacing), tileSize.Height + spacing * 2, PixelFormat.Format32bppArgb))
			using (Graphics g = Graphics.FromImage(strip))
			using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
			{
				g.Clear(Color.FromArgb(29, 29, 29));

				for (int i = 0; i < headlines.Length; i++)
				{
					using (Bitmap face = DrawFace(tileSize, colours[i], headlines[i], font, i))
					{
						Bitmap drawn = face;
						// The middle tile is drawn as pressed on its left edge, as the control does
						// on a mouse down.
						if (i == 1)
							drawn = AnimationManager.Tilt(face, Tilt.Left, AnimationInfo.ScaleFromFrameNumber(TileAnimation.MouseDown, 3));

						g.DrawImage(drawn, spacing + i * (tileSize.Width + spacing), spacing);

						if (drawn != face)
							drawn.Dispose();
					}
				}

				string path = Path.Combine(folder, "tiles.png");
				strip.Save(path, ImageFormat.Png);
				Console.WriteLine("wrote {0}", path);
			}

			return 0;
		}

		/// <summary>One tile face: its colour, its frame's text, a badge glyph, and the selection check on the last.</summary>
		private static Bitmap DrawFace(Size size, Color colour, string text, Font font, int index)
		{
			Bitmap face = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

			using (Graphics g = Graphics.FromImage(face))
			using (Brush back = new SolidBrush(colour))
			{
				g.FillRectangle(back, 0, 0, size.Width, size.Height);
				g.DrawString(text, font, Brushes.White, new RectangleF(8, 8, size.Width - 16, size.Height - 48));

				Rectangle badge = new Rectangle(size.Width - 8 - 20, size.Height - 8 - 20, 20, 20);
				switch (index)
				{
					case 0: TileViewUtilities.DrawBadge_Alert(g, badge, Color.White); break;
					case 1: TileViewUtilities.DrawBadge_Playing(g, badge, Color.White); break;
					default: TileViewUtilities.DrawBadge_NewMessage(g, badge, Color.White); break;
				}

				if (index == 2)
					TileViewUtilities.DrawCheck(g, new Rectangle(size.Width - 40, 0, 40, 40), Color.FromArgb(77, 77, 77), Color.White, 40);
			}

			return face;
		}
	}
}

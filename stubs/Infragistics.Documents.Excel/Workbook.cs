// Plain stand-in for the suite's spreadsheet document model (Infragistics.Documents.Excel): a
// workbook with its worksheets, the unit conversions and colour resolution the chart adapter
// calls. No file format is read or written.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Documents.Excel
{
	public class Workbook
	{
		public const int TwipsPerPoint = 20;

		public Workbook()
		{
			this.Worksheets = new List<Worksheet>();
		}

		public List<Worksheet> Worksheets { get; private set; }

		/// <summary>
		/// The theme colours that theme-based colour infos resolve to, by index.
		/// </summary>
		public Color[] ThemeColors { get; set; }

		public Worksheet AddWorksheet(string name)
		{
			Worksheet worksheet = new Worksheet(this, name);
			this.Worksheets.Add(worksheet);
			return worksheet;
		}

		public static int ConvertPointsToTwips(double points)
		{
			return (int)Math.Round(points * TwipsPerPoint);
		}

		/// <summary>
		/// Pixels at 96 DPI (a twip is 1/1440 inch); the workbook's own DPI is not modelled, so both
		/// directions convert alike.
		/// </summary>
		public static double ConvertTwipsToPixels(Workbook workbook, double twips, bool isVertical, bool allowFractional)
		{
			double pixels = twips * 96.0 / 1440.0;
			return allowFractional ? pixels : Math.Round(pixels);
		}
	}

	public class Worksheet
	{
		internal Worksheet(Workbook workbook, string name)
		{
			this.Workbook = workbook;
			this.Name = name;
			this.Shapes = new List<WorksheetShape>();
		}

		public Workbook Workbook { get; private set; }

		public string Name { get; set; }

		public List<WorksheetShape> Shapes { get; private set; }
	}

	/// <summary>
	/// A shape placed on a worksheet.
	/// </summary>
	public abstract class WorksheetShape
	{
		public Worksheet Worksheet { get; internal set; }
	}

	/// <summary>
	/// A colour as the document stores it: a plain colour, or a theme colour resolved against the
	/// workbook, lightened or darkened by Tint (-1 to 1).
	/// </summary>
	public class WorkbookColorInfo
	{
		public WorkbookColorInfo(Color color)
		{
			this.Color = color;
		}

		public WorkbookColorInfo(int themeColorIndex, double tint)
		{
			this.ThemeColorIndex = themeColorIndex;
			this.Tint = tint;
		}

		public Color? Color { get; private set; }

		public int? ThemeColorIndex { get; private set; }

		public double Tint { get; private set; }

		public Color GetResolvedColor(Workbook workbook)
		{
			Color c = this.Color ?? System.Drawing.Color.Black;
			if (this.ThemeColorIndex.HasValue && workbook != null && workbook.ThemeColors != null && this.ThemeColorIndex.Value < workbook.ThemeColors.Length)
			{
				c = workbook.ThemeColors[this.ThemeColorIndex.Value];
			}
			if (this.Tint == 0)
			{
				return c;
			}
			Func<int, int> tint = (v) => this.Tint < 0 ? (int)Math.Round(v * (1 + this.Tint)) : (int)Math.Round(v + (255 - v) * this.Tint);
			return System.Drawing.Color.FromArgb(c.A, tint(c.R), tint(c.G), tint(c.B));
		}
	}

	public enum ExcelDefaultableBoolean
	{
		Default,
		True,
		False
	}

	/// <summary>
	/// A font as the document resolves it; Height is in twips.
	/// </summary>
	public class WorkbookFont
	{
		public string Name { get; set; }

		public int Height { get; set; }

		public ExcelDefaultableBoolean Bold { get; set; }

		public ExcelDefaultableBoolean Italic { get; set; }
	}
}

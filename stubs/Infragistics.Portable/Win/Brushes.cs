// Stand-in for the suite's data-visualisation brushes for Windows Forms
// (Infragistics.Win.DataVisualization): brushes of System.Drawing colours, their conversion to
// and from platform brushes, and a brush collection kept in step with a platform collection.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using PBrush = Infragistics.Portable.Graphics.Media.Brush;
using PColor = Infragistics.Portable.Graphics.Color;

namespace Infragistics.Win.DataVisualization
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Brush
	{
		/// <summary>
		/// The platform brush for a brush (null for null).
		/// </summary>
		public static PBrush ToBrush(Brush brush)
		{
			return brush == null ? null : brush.ToPortableBrush();
		}

		/// <summary>
		/// The brush for a platform brush (null for null).
		/// </summary>
		public static Brush FromBrush(PBrush brush)
		{
			if (brush == null)
			{
				return null;
			}
			PColor c = brush.Color;
			return new SolidColorBrush(System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B));
		}

		internal abstract PBrush ToPortableBrush();

		internal abstract bool IsSameAs(Brush other);
	}

	public class SolidColorBrush : Brush
	{
		public SolidColorBrush() { }

		public SolidColorBrush(System.Drawing.Color color)
		{
			this.Color = color;
		}

		public System.Drawing.Color Color { get; set; }

		internal override PBrush ToPortableBrush()
		{
			return new PBrush { Color = PColor.FromArgb(this.Color.A, this.Color.R, this.Color.G, this.Color.B) };
		}

		internal override bool IsSameAs(Brush other)
		{
			SolidColorBrush solid = other as SolidColorBrush;
			return solid != null && solid.Color.ToArgb() == this.Color.ToArgb();
		}

		public override string ToString()
		{
			return this.Color.ToString();
		}
	}

	/// <summary>
	/// Brushes kept in step with a platform brush collection (Target): each change here is made
	/// there too, unless syncing is deferred (while the owner initialises), in which case
	/// SyncCachedBrushes copies them over later.
	/// </summary>
	public class BrushCollection : Collection<Brush>
	{
		private bool _syncImmediately;

		public BrushCollection() : this(new Infragistics.BrushCollection(), true) { }

		public BrushCollection(Infragistics.BrushCollection target) : this(target, true) { }

		public BrushCollection(Infragistics.BrushCollection target, bool syncImmediately)
		{
			this.Target = target ?? new Infragistics.BrushCollection();
			_syncImmediately = syncImmediately;
			foreach (PBrush b in this.Target)
			{
				base.InsertItem(this.Count, Brush.FromBrush(b));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Infragistics.BrushCollection Target { get; private set; }

		/// <summary>
		/// Copies the brushes to the platform collection and syncs every later change.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SyncCachedBrushes()
		{
			_syncImmediately = true;
			this.Target.Clear();
			foreach (Brush b in this)
			{
				this.Target.Add(Brush.ToBrush(b));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public BrushCollection CloneInternal()
		{
			BrushCollection clone = new BrushCollection();
			foreach (Brush b in this)
			{
				clone.Add(b);
			}
			return clone;
		}

		/// <summary>
		/// Whether the two collections hold the same colours in the same order.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsSameAs(BrushCollection a, BrushCollection b)
		{
			if (a == null || b == null)
			{
				return a == b;
			}
			if (a.Count != b.Count)
			{
				return false;
			}
			for (int i = 0; i < a.Count; i++)
			{
				if (a[i] == null ? b[i] != null : !a[i].IsSameAs(b[i]))
				{
					return false;
				}
			}
			return true;
		}

		protected override void InsertItem(int index, Brush item)
		{
			base.InsertItem(index, item);
			if (_syncImmediately) this.Target.Insert(index, Brush.ToBrush(item));
		}

		protected override void SetItem(int index, Brush item)
		{
			base.SetItem(index, item);
			if (_syncImmediately) this.Target[index] = Brush.ToBrush(item);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			if (_syncImmediately) this.Target.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			if (_syncImmediately) this.Target.Clear();
		}
	}

	/// <summary>
	/// Conversions between System.Drawing and platform geometry.
	/// </summary>
	public static class DVAPIConverters
	{
		// The font-string helpers of APIConverters, as the chart wrappers call them.
		public static string GetFontFamily(string font, string defaultFamily) { return Infragistics.APIConverters.GetFontFamily(font, defaultFamily); }
		public static double GetFontSize(string font, double defaultSize) { return Infragistics.APIConverters.GetFontSize(font, defaultSize); }
		public static System.Drawing.FontStyle GetFontStyle(string font, System.Drawing.FontStyle defaultStyle) { return Infragistics.APIConverters.GetFontStyle(font, defaultStyle); }
		public static string SetFontFamily(string font, string family, double defaultSize, System.Drawing.FontStyle defaultStyle) { return Infragistics.APIConverters.SetFontFamily(font, family, defaultSize, defaultStyle); }
		public static string SetFontSize(string font, double size, string defaultFamily, System.Drawing.FontStyle defaultStyle) { return Infragistics.APIConverters.SetFontSize(font, size, defaultFamily, defaultStyle); }
		public static string SetFontStyle(string font, System.Drawing.FontStyle style, string defaultFamily, double defaultSize) { return Infragistics.APIConverters.SetFontStyle(font, style, defaultFamily, defaultSize); }

		// The same for fonts held as FontInfo (null reads as the defaults).
		private static string S(Infragistics.Portable.FontInfo font) { return Infragistics.Portable.FontUtil.GetFontString(font); }
		private static Infragistics.Portable.FontInfo F(string font) { return Infragistics.Portable.FontUtil.ToFontInfo(font); }
		public static string GetFontFamily(Infragistics.Portable.FontInfo font, string defaultFamily) { return GetFontFamily(S(font), defaultFamily); }
		public static double GetFontSize(Infragistics.Portable.FontInfo font, double defaultSize) { return GetFontSize(S(font), defaultSize); }
		public static System.Drawing.FontStyle GetFontStyle(Infragistics.Portable.FontInfo font, System.Drawing.FontStyle defaultStyle) { return GetFontStyle(S(font), defaultStyle); }
		public static Infragistics.Portable.FontInfo SetFontFamily(Infragistics.Portable.FontInfo font, string family, double defaultSize, System.Drawing.FontStyle defaultStyle) { return F(SetFontFamily(S(font), family, defaultSize, defaultStyle)); }
		public static Infragistics.Portable.FontInfo SetFontSize(Infragistics.Portable.FontInfo font, double size, string defaultFamily, System.Drawing.FontStyle defaultStyle) { return F(SetFontSize(S(font), size, defaultFamily, defaultStyle)); }
		public static Infragistics.Portable.FontInfo SetFontStyle(Infragistics.Portable.FontInfo font, System.Drawing.FontStyle style, string defaultFamily, double defaultSize) { return F(SetFontStyle(S(font), style, defaultFamily, defaultSize)); }

		public static Infragistics.Portable.Point ConvertPoint(System.Drawing.Point point)
		{
			return new Infragistics.Portable.Point(point.X, point.Y);
		}

		public static Infragistics.Portable.Point ConvertPoint(System.Drawing.PointF point)
		{
			return new Infragistics.Portable.Point(point.X, point.Y);
		}

		/// <summary>
		/// Rounds to whole pixels.
		/// </summary>
		public static System.Drawing.Point ConvertPoint(Infragistics.Portable.Point point)
		{
			return new System.Drawing.Point((int)System.Math.Round(point.X), (int)System.Math.Round(point.Y));
		}

		public static Infragistics.Portable.Rect ConvertRect(System.Drawing.Rectangle rect)
		{
			return new Infragistics.Portable.Rect(rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// The rectangle in whole pixels (rounded); an empty one gives Rectangle.Empty.
		/// </summary>
		public static System.Drawing.Rectangle ConvertRect(Infragistics.Portable.Rect rect)
		{
			if (rect.IsEmpty || double.IsNaN(rect.X) || double.IsNaN(rect.Width))
			{
				return System.Drawing.Rectangle.Empty;
			}
			return new System.Drawing.Rectangle((int)System.Math.Round(rect.X), (int)System.Math.Round(rect.Y), (int)System.Math.Round(rect.Width), (int)System.Math.Round(rect.Height));
		}

	}
}

namespace Infragistics
{
	/// <summary>
	/// Reads and changes parts of a platform font string ("FontFamily;Verdana;FontSize;11;...")
	/// for the Windows Forms font properties; a missing part reads as the given default.
	/// </summary>
	public static class APIConverters
	{
		/// <summary>
		/// A colour of the platform as a System.Drawing colour.
		/// </summary>
		public static System.Drawing.Color ConvertColor(Infragistics.Portable.Graphics.Color color)
		{
			return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		public static Infragistics.Portable.Graphics.Color ConvertColor(System.Drawing.Color color)
		{
			return Infragistics.Portable.Graphics.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>
		/// The Windows Forms form of a platform data template (null stays null).
		/// </summary>
		public static Infragistics.Graphics.CustomRenderTemplate ConvertDataTemplate(Infragistics.Portable.Components.Data.DataTemplate template)
		{
			return template == null ? null : new Infragistics.Graphics.CustomRenderTemplate { Template = template };
		}

		public static Infragistics.Portable.Components.Data.DataTemplate ConvertDataTemplate(Infragistics.Graphics.CustomRenderTemplate template)
		{
			return template == null ? null : template.Template;
		}

		public static string GetFontFamily(string font, string defaultFamily)
		{
			string v;
			return Infragistics.Portable.FontUtil.ParseFontString(font).TryGetValue("FontFamily", out v) ? v : defaultFamily;
		}

		public static double GetFontSize(string font, double defaultSize)
		{
			string v;
			double size;
			return Infragistics.Portable.FontUtil.ParseFontString(font).TryGetValue("FontSize", out v) &&
				double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size) ? size : defaultSize;
		}

		public static System.Drawing.FontStyle GetFontStyle(string font, System.Drawing.FontStyle defaultStyle)
		{
			Dictionary<string, string> parts = Infragistics.Portable.FontUtil.ParseFontString(font);
			string style, weight;
			bool hasStyle = parts.TryGetValue("FontStyle", out style);
			bool hasWeight = parts.TryGetValue("FontWeight", out weight);
			if (!hasStyle && !hasWeight)
			{
				return defaultStyle;
			}
			System.Drawing.FontStyle result = System.Drawing.FontStyle.Regular;
			if (string.Equals(style, "Italic", System.StringComparison.OrdinalIgnoreCase)) result |= System.Drawing.FontStyle.Italic;
			if (string.Equals(weight, "Bold", System.StringComparison.OrdinalIgnoreCase)) result |= System.Drawing.FontStyle.Bold;
			return result;
		}

		public static string SetFontFamily(string font, string family, double defaultSize, System.Drawing.FontStyle defaultStyle)
		{
			return Compose(family, GetFontSize(font, defaultSize), GetFontStyle(font, defaultStyle));
		}

		public static string SetFontSize(string font, double size, string defaultFamily, System.Drawing.FontStyle defaultStyle)
		{
			return Compose(GetFontFamily(font, defaultFamily), size, GetFontStyle(font, defaultStyle));
		}

		public static string SetFontStyle(string font, System.Drawing.FontStyle style, string defaultFamily, double defaultSize)
		{
			return Compose(GetFontFamily(font, defaultFamily), GetFontSize(font, defaultSize), style);
		}

		private static string Compose(string family, double size, System.Drawing.FontStyle style)
		{
			Infragistics.Portable.FontInfo info = new Infragistics.Portable.FontInfo
			{
				FontFamily = family,
				FontSize = size,
				FontStyle = (style & System.Drawing.FontStyle.Italic) != 0 ? "Italic" : "Normal",
				FontWeight = (style & System.Drawing.FontStyle.Bold) != 0 ? "Bold" : "Normal"
			};
			return info.FontString;
		}
	}
}

namespace Infragistics.Graphics
{
	/// <summary>
	/// A custom drawing of an item (e.g. a series marker) for Windows Forms: the platform data
	/// template it stands for.
	/// </summary>
	public class CustomRenderTemplate
	{
		internal Infragistics.Portable.Components.Data.DataTemplate Template { get; set; }
	}
}

namespace Infragistics.Drawing
{
	/// <summary>
	/// The point conversions of Infragistics.Win.DataVisualization.DVAPIConverters, under the
	/// name some callers use.
	/// </summary>
	public static class DVAPIConverters
	{
		public static Infragistics.Portable.Point ConvertPoint(System.Drawing.Point point)
		{
			return Infragistics.Win.DataVisualization.DVAPIConverters.ConvertPoint(point);
		}

		public static System.Drawing.Point ConvertPoint(Infragistics.Portable.Point point)
		{
			return Infragistics.Win.DataVisualization.DVAPIConverters.ConvertPoint(point);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>A run of wedges (start index and span) that a tool or part occupies; equal runs share cached metrics.</summary>
	public class WedgeSpanInfo
	{
		private readonly int startingWedgeIndex;
		private readonly int span;

		public WedgeSpanInfo(int startingWedgeIndex, int span)
		{
			this.startingWedgeIndex = startingWedgeIndex;
			this.span = Math.Max(1, span);
		}

		public int StartingWedgeIndex { get { return this.startingWedgeIndex; } }
		public int Span { get { return this.span; } }

		public override bool Equals(object obj)
		{
			WedgeSpanInfo other = obj as WedgeSpanInfo;
			return other != null && other.startingWedgeIndex == this.startingWedgeIndex && other.span == this.span;
		}

		public override int GetHashCode()
		{
			return this.startingWedgeIndex ^ (this.span << 16);
		}
	}

	/// <summary>What the menu metrics read from the menu settings.</summary>
	public interface IMenuSettings
	{
		int Version { get; }
		Size CenterButtonImageSize { get; }
		Size Size { get; }
		float RotationInDegrees { get; }
		float RotationAsPercentageOfWedge { get; }
		int OuterRingThickness { get; }
		int WedgeCount { get; }
		int WedgeSpacingInDegrees { get; }
	}
}

namespace Infragistics.Win.UltraWinRadialMenu.Internal
{
	/// <summary>One wedge of the ring: the tool drawn there and which of the tool's wedges it is.</summary>
	public class WedgePlaceHolder
	{
		private readonly RadialMenuTool tool;
		private readonly int indexInTool;

		public WedgePlaceHolder(RadialMenuTool tool, int indexInTool)
		{
			this.tool = tool;
			this.indexInTool = indexInTool;
		}

		public RadialMenuTool Tool { get { return this.tool; } }

		/// <summary>0 for the wedge where the tool starts, 1.. for the further wedges it spans.</summary>
		public int IndexInTool { get { return this.indexInTool; } }
	}

	/// <summary>The characters a key down typed, and the dead key state to put back when nobody used them.</summary>
	public class KeyDownInfo
	{
		private readonly char[] characters;
		private readonly IntPtr virtualKey;
		private readonly Infragistics.Win.KeyTips.DeadKeyInfo deadKeyInfo;

		public KeyDownInfo(char[] characters, IntPtr virtualKey, Infragistics.Win.KeyTips.DeadKeyInfo deadKeyInfo)
		{
			this.characters = characters ?? new char[0];
			this.virtualKey = virtualKey;
			this.deadKeyInfo = deadKeyInfo;
		}

		public char[] Characters { get { return this.characters; } }

		/// <summary>Puts back a dead key that reading the characters consumed (the keyboard model here keeps none).</summary>
		public void RestoreDeadKeys()
		{
			if (this.deadKeyInfo.HasDeadKey)
			{
				Infragistics.Win.KeyTips.DeadKeyInfo unused;
				Infragistics.Win.KeyTips.KeyTipsNativeWindowMethods.VKeyToAscii(this.deadKeyInfo.VirtualKey, out unused);
			}
		}
	}

	/// <summary>The form (or control) that shows the menu.</summary>
	public interface IUltraRadialMenuForm
	{
		UltraRadialMenu RadialMenu { get; }
		void OnMouseEnterElement(UIElementEventArgs e);
		void OnMouseLeaveElement(UIElementEventArgs e);
		void SafeDirtyChildElements(bool invalidate);
	}

	/// <summary>The colour palettes of the colour category tools (fill, font, highlight): root colours with their shades.</summary>
	public static class OneNoteMxColorToolInfo
	{
		public class OneNoteMxColorInfo
		{
			private readonly Color color;

			public OneNoteMxColorInfo(Color color)
			{
				this.color = color;
			}

			public Color Color { get { return this.color; } }
		}

		public class OneNoteMxRootColorInfo : OneNoteMxColorInfo
		{
			private readonly OneNoteMxColorInfo[] subColors;

			public OneNoteMxRootColorInfo(Color color, OneNoteMxColorInfo[] subColors)
				: base(color)
			{
				this.subColors = subColors;
			}

			public OneNoteMxColorInfo[] SubColors { get { return this.subColors; } }
		}

		private static readonly Color[] FillColors = { Color.White, Color.Yellow, Color.Orange, Color.Red, Color.Magenta, Color.Blue, Color.Green, Color.Black };
		private static readonly Color[] HighlightColors = { Color.Yellow, Color.Lime, Color.Cyan, Color.Magenta, Color.Blue, Color.Red, Color.Gray, Color.Black };
		private static readonly Color[] FontColors = { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple, Color.Gray, Color.Black };

		/// <summary>The root colours of the category, each with five shades from light to dark (the root colour among them).</summary>
		public static OneNoteMxRootColorInfo[] GetRootColors(OneNoteMxColorCategories category)
		{
			Color[] roots;
			switch (category)
			{
				case OneNoteMxColorCategories.Font: roots = FontColors; break;
				case OneNoteMxColorCategories.Highlight: roots = HighlightColors; break;
				default: roots = FillColors; break;
			}
			OneNoteMxRootColorInfo[] result = new OneNoteMxRootColorInfo[roots.Length];
			for (int i = 0; i < roots.Length; i++)
			{
				Color root = roots[i];
				List<OneNoteMxColorInfo> shades = new List<OneNoteMxColorInfo>();
				shades.Add(new OneNoteMxColorInfo(Blend(root, Color.White, 0.6f)));
				shades.Add(new OneNoteMxColorInfo(Blend(root, Color.White, 0.3f)));
				shades.Add(new OneNoteMxColorInfo(root));
				shades.Add(new OneNoteMxColorInfo(Blend(root, Color.Black, 0.25f)));
				shades.Add(new OneNoteMxColorInfo(Blend(root, Color.Black, 0.5f)));
				result[i] = new OneNoteMxRootColorInfo(root, shades.ToArray());
			}
			return result;
		}

		private static Color Blend(Color color, Color with, float amount)
		{
			return Color.FromArgb(
				(int)(color.R + (with.R - color.R) * amount),
				(int)(color.G + (with.G - color.G) * amount),
				(int)(color.B + (with.B - color.B) * amount));
		}
	}
}

namespace Infragistics.Win.UltraWinRadialMenu.Shared
{
	/// <summary>Builds the outline of a menu or wedge part from arcs, lines and ellipses.</summary>
	public abstract class PathBuilder : IDisposable
	{
		public abstract void AddArc(RectangleF rect, float startAngle, float sweepAngle);
		public abstract void AddLine(PointF point1, PointF point2);
		public abstract void AddEllipse(RectangleF rect);
		public abstract RectangleF GetBounds();
		public abstract void Dispose();
	}

	/// <summary>A path builder over a GDI+ GraphicsPath, which the elements draw and hit-test with.</summary>
	public class GraphicsPathBuilder : PathBuilder
	{
		private readonly System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

		public System.Drawing.Drawing2D.GraphicsPath GraphicsPath { get { return this.path; } }

		public override void AddArc(RectangleF rect, float startAngle, float sweepAngle)
		{
			if (rect.Width > 0 && rect.Height > 0)
				this.path.AddArc(rect, startAngle, sweepAngle);
		}

		public override void AddLine(PointF point1, PointF point2)
		{
			this.path.AddLine(point1, point2);
		}

		public override void AddEllipse(RectangleF rect)
		{
			this.path.AddEllipse(rect);
		}

		public override RectangleF GetBounds()
		{
			return this.path.PointCount == 0 ? RectangleF.Empty : this.path.GetBounds();
		}

		public override void Dispose()
		{
			this.path.Dispose();
		}
	}

	/// <summary>Menu metrics whose paths are GraphicsPaths.</summary>
	internal class GraphicsPathMenuMetrics : MenuMetrics<GraphicsPathBuilder>
	{
		public GraphicsPathMenuMetrics(IMenuSettings menuSettings)
			: base(menuSettings, () => new GraphicsPathBuilder())
		{
		}
	}
}

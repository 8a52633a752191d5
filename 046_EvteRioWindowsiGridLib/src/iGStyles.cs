using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	#region iGIndent

	/// <summary>Indents of the contents from the four sides of a cell.</summary>
	[Serializable]
	public struct iGIndent
	{
		/// <summary>
		/// Equals a default(iGIndent), since all four sides of a new struct are zero.
		/// </summary>
		public static readonly iGIndent Zero = new iGIndent(0, 0, 0, 0);

		internal int fLeft;
		internal int fTop;
		internal int fRight;
		internal int fBottom;

		public iGIndent(int left, int top, int right, int bottom)
		{
			fLeft = left;
			fTop = top;
			fRight = right;
			fBottom = bottom;
		}

		public int Left { get { return fLeft; } set { fLeft = value; } }
		public int Top { get { return fTop; } set { fTop = value; } }
		public int Right { get { return fRight; } set { fRight = value; } }
		public int Bottom { get { return fBottom; } set { fBottom = value; } }

		public override bool Equals(object obj)
		{
			// A null or any type other than a boxed iGIndent gives false rather than throwing on
			// the unboxing cast below.
			if (!(obj is iGIndent))
				return false;
			iGIndent i = (iGIndent)obj;
			return i.fLeft == fLeft && i.fTop == fTop && i.fRight == fRight && i.fBottom == fBottom;
		}

		public override int GetHashCode()
		{
			// Each side is shifted into its own byte, so equal indents always hash alike. For
			// example, (2, 1, 2, 1) gives 2 ^ 256 ^ 131072 ^ 16777216 = 16908546. Sides above 255
			// or below zero spill into the other bytes; that only adds collisions and keeps the
			// hash valid.
			return fLeft ^ (fTop << 8) ^ (fRight << 16) ^ (fBottom << 24);
		}
	}

	#endregion

	#region iGPenStyle

	/// <summary>The colour, dash style and width of a line the grid draws.</summary>
	public class iGPenStyle
	{
		private Color fColor;
		private DashStyle fDashStyle;
		private int fWidth;

		public iGPenStyle(Color color, DashStyle dashStyle, int width)
		{
			fColor = color;
			fDashStyle = dashStyle;
			fWidth = width;
		}

		public iGPenStyle() : this(SystemColors.ControlDark, DashStyle.Solid, 1)
		{
		}

		public Color Color { get { return fColor; } set { fColor = value; } }
		public DashStyle DashStyle { get { return fDashStyle; } set { fDashStyle = value; } }
		public int Width
		{
			get { return fWidth; }
			set
			{
				// Zero is accepted; only a negative width is rejected.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				fWidth = value;
			}
		}

		/// <summary>
		/// All three fields are value types, so the clone shares no state with this style.
		/// </summary>
		public iGPenStyle Clone()
		{
			return new iGPenStyle(fColor, fDashStyle, fWidth);
		}

		/// <summary>
		/// Returns a new Pen on each call; the caller owns it and must dispose it.
		/// </summary>
		internal Pen CreatePen()
		{
			Pen pen = new Pen(fColor, fWidth);
			pen.DashStyle = fDashStyle;
			return pen;
		}
	}

	#endregion

	#region Styles

	/// <summary>The formatting shared by cell styles and column header styles. A property that is not set
	/// (empty colour, null object, NotSet value) is taken from the next style: cell, then row, then column.</summary>
	public class iGStyleBase
	{
		/// <summary>The indent of the contents when no style sets one.</summary>
		internal static readonly iGIndent cSuperIndent = new iGIndent(2, 1, 2, 1);

		/// <summary>
		/// Color.Empty here means "not set", so the colour comes from the next style in the chain.
		/// </summary>
		internal Color fBackColor = Color.Empty;
		internal Color fForeColor = Color.Empty;
		internal Font fFont;
		internal iGIndent fContentIndent;
		/// <summary>
		/// The Set flags exist for values that have no NotSet member, where the default value is
		/// also a legal setting.
		/// </summary>
		internal bool fContentIndentSet;
		internal iGCustomDrawFlags fCustomDrawFlags;
		internal bool fCustomDrawFlagsSet;
		internal IiGDropDownControl fDropDownControl;
		internal string fFormatString;
		internal IFormatProvider fFormatProvider;
		internal iGContentAlignment fImageAlign = iGContentAlignment.NotSet;
		internal iGContentAlignment fTextAlign = iGContentAlignment.NotSet;
		internal ImageList fImageList;
		internal StringFormatFlags fTextFormatFlags;
		internal bool fTextFormatFlagsSet;
		internal StringTrimming fTextTrimming;
		internal bool fTextTrimmingSet;
		internal iGTextPosToImage fTextPosToImage = iGTextPosToImage.NotSet;

		public Color BackColor { get { return fBackColor; } set { fBackColor = value; } }
		public Color ForeColor { get { return fForeColor; } set { fForeColor = value; } }
		public Font Font { get { return fFont; } set { fFont = value; } }

		public iGIndent ContentIndent
		{
			// An unset indent reads as cSuperIndent, so reading it cannot tell "set to (2,1,2,1)"
			// from "not set". Check fContentIndentSet for that.
			get { return fContentIndentSet ? fContentIndent : cSuperIndent; }
			set { fContentIndent = value; fContentIndentSet = true; }
		}

		public iGCustomDrawFlags CustomDrawFlags
		{
			get { return fCustomDrawFlags; }
			set { fCustomDrawFlags = value; fCustomDrawFlagsSet = true; }
		}

		public IiGDropDownControl DropDownControl { get { return fDropDownControl; } set { fDropDownControl = value; } }
		public string FormatString { get { return fFormatString; } set { fFormatString = value; } }
		public IFormatProvider FormatProvider { get { return fFormatProvider; } set { fFormatProvider = value; } }
		public iGContentAlignment ImageAlign { get { return fImageAlign; } set { fImageAlign = value; } }
		public iGContentAlignment TextAlign { get { return fTextAlign; } set { fTextAlign = value; } }
		public ImageList ImageList { get { return fImageList; } set { fImageList = value; } }

		public StringFormatFlags TextFormatFlags
		{
			get { return fTextFormatFlags; }
			set { fTextFormatFlags = value; fTextFormatFlagsSet = true; }
		}

		public StringTrimming TextTrimming
		{
			// An unset trimming reads as EllipsisCharacter, though the field itself stays at its
			// default until assigned.
			get { return fTextTrimmingSet ? fTextTrimming : StringTrimming.EllipsisCharacter; }
			set { fTextTrimming = value; fTextTrimmingSet = true; }
		}

		public iGTextPosToImage TextPosToImage { get { return fTextPosToImage; } set { fTextPosToImage = value; } }

		/// <summary>
		/// Copies fields, not properties, so getter fallbacks are not baked in and an unset value
		/// stays unset in the copy. Font, ImageList, DropDownControl and FormatProvider are shared
		/// by reference, not duplicated.
		/// </summary>
		internal void CopyBaseTo(iGStyleBase s)
		{
			s.fBackColor = fBackColor;
			s.fForeColor = fForeColor;
			s.fFont = fFont;
			s.fContentIndent = fContentIndent;
			s.fContentIndentSet = fContentIndentSet;
			s.fCustomDrawFlags = fCustomDrawFlags;
			s.fCustomDrawFlagsSet = fCustomDrawFlagsSet;
			s.fDropDownControl = fDropDownControl;
			s.fFormatString = fFormatString;
			s.fFormatProvider = fFormatProvider;
			s.fImageAlign = fImageAlign;
			s.fTextAlign = fTextAlign;
			s.fImageList = fImageList;
			s.fTextFormatFlags = fTextFormatFlags;
			s.fTextFormatFlagsSet = fTextFormatFlagsSet;
			s.fTextTrimming = fTextTrimming;
			s.fTextTrimmingSet = fTextTrimmingSet;
			s.fTextPosToImage = fTextPosToImage;
		}
	}

	/// <summary>The style of cells: formatting, cell type, editing rules.</summary>
	public class iGCellStyle : iGStyleBase
	{
		internal iGCellType fType = iGCellType.NotSet;
		internal iGCellTypeFlags fTypeFlags = iGCellTypeFlags.NotSet;
		internal iGCellFlags fFlags = iGCellFlags.NotSet;
		internal iGBool fReadOnly = iGBool.NotSet;
		internal iGBool fEnabled = iGBool.NotSet;
		internal iGBool fSelectable = iGBool.NotSet;
		internal iGBool fSingleClickEdit = iGBool.NotSet;
		internal iGCellFitContentsInViewport fFitContentsInViewport;
		internal bool fFitContentsInViewportSet;
		internal Type fValueType;
		/// <summary>
		/// -1 marks "not set"; 0 means no limit.
		/// </summary>
		internal int fMaxInputLength = -1;
		internal iGEmptyStringAs fEmptyStringAs = iGEmptyStringAs.NotSet;

		public iGCellStyle()
		{
		}

		/// <summary>Creates the style a column gets when no default style is given.</summary>
		public iGCellStyle(bool colStyle) : this()
		{
		}

		public iGCellType Type { get { return fType; } set { fType = value; } }
		public iGCellTypeFlags TypeFlags { get { return fTypeFlags; } set { fTypeFlags = value; } }
		public iGCellFlags Flags { get { return fFlags; } set { fFlags = value; } }
		public iGBool ReadOnly { get { return fReadOnly; } set { fReadOnly = value; } }
		public iGBool Enabled { get { return fEnabled; } set { fEnabled = value; } }
		public iGBool Selectable { get { return fSelectable; } set { fSelectable = value; } }
		public iGBool SingleClickEdit { get { return fSingleClickEdit; } set { fSingleClickEdit = value; } }

		public iGCellFitContentsInViewport FitContentsInViewport
		{
			get { return fFitContentsInViewport; }
			set { fFitContentsInViewport = value; fFitContentsInViewportSet = true; }
		}

		/// <summary>The type values of the cells are converted to when they are set.</summary>
		public Type ValueType { get { return fValueType; } set { fValueType = value; } }

		/// <summary>The maximal length of the text typed in the cells; -1 when not set, 0 for no limit.</summary>
		public int MaxInputLength { get { return fMaxInputLength; } set { fMaxInputLength = value; } }

		public iGEmptyStringAs EmptyStringAs { get { return fEmptyStringAs; } set { fEmptyStringAs = value; } }

		public iGCellStyle Clone()
		{
			// Starts from an all-unset style and overwrites every field. A field added to this
			// class must also be copied here, or clones lose it.
			iGCellStyle s = new iGCellStyle();
			CopyBaseTo(s);
			s.fType = fType;
			s.fTypeFlags = fTypeFlags;
			s.fFlags = fFlags;
			s.fReadOnly = fReadOnly;
			s.fEnabled = fEnabled;
			s.fSelectable = fSelectable;
			s.fSingleClickEdit = fSingleClickEdit;
			s.fFitContentsInViewport = fFitContentsInViewport;
			s.fFitContentsInViewportSet = fFitContentsInViewportSet;
			s.fValueType = fValueType;
			s.fMaxInputLength = fMaxInputLength;
			s.fEmptyStringAs = fEmptyStringAs;
			return s;
		}
	}

	/// <summary>The style of column header cells.</summary>
	public class iGColHdrStyle : iGStyleBase
	{
		internal iGCellFlags fFlags = iGCellFlags.NotSet;
		internal iGBool fSortInfoVisible = iGBool.NotSet;

		public iGColHdrStyle()
		{
		}

		/// <summary>Creates the style a column header gets when no default style is given.</summary>
		public iGColHdrStyle(bool colStyle) : this()
		{
		}

		public iGCellFlags Flags { get { return fFlags; } set { fFlags = value; } }
		public iGBool SortInfoVisible { get { return fSortInfoVisible; } set { fSortInfoVisible = value; } }

		public iGColHdrStyle Clone()
		{
			iGColHdrStyle s = new iGColHdrStyle();
			CopyBaseTo(s);
			s.fFlags = fFlags;
			s.fSortInfoVisible = fSortInfoVisible;
			return s;
		}
	}

	#endregion
}

namespace EvteRio.Windows.iGridLib.iGInternalInfrastructure
{
	/// <summary>Styles the grid creates for itself.</summary>
	internal static class iGStyleManager
	{
		/// <summary>The style of automatic group rows: bold text on the control colour.</summary>
		public static iGCellStyle GetDefaultGroupRowStyle()
		{
			iGCellStyle s = new iGCellStyle();
			s.BackColor = SystemColors.Control;
			s.ForeColor = SystemColors.ControlText;
			s.TextAlign = iGContentAlignment.MiddleLeft;
			return s;
		}
	}

	/// <summary>Designer serialization of the grid's option objects: an object is serialized when one of its
	/// properties differs from its DefaultValue, and reset by setting them back.</summary>
	internal static class iGSerializeManager
	{
		/// <summary>
		/// Only writable properties that carry a DefaultValueAttribute are compared; the rest never
		/// cause serialization. Equals(object, object) also handles a null property value.
		/// </summary>
		public static bool ShouldSerialize(object obj)
		{
			if (obj == null)
				return false;
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(obj))
			{
				DefaultValueAttribute d = p.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if (d != null && !p.IsReadOnly && !Equals(p.GetValue(obj), d.Value))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Writes each attributed, writable property back to its DefaultValue, so ShouldSerialize
		/// returns false afterwards unless a setter changes the value it is given.
		/// </summary>
		public static void Reset(object obj)
		{
			if (obj == null)
				return;
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(obj))
			{
				DefaultValueAttribute d = p.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if (d != null && !p.IsReadOnly)
					p.SetValue(obj, d.Value);
			}
		}
	}
}

// Stand-in for the suite's appearance model (Infragistics.Win): AppearancePropFlags, the AppearanceData
// that a UI element's appearance is resolved into, AppearanceBase (settings merged into that data by
// property flags, first setting wins), FontData, AppearancesCollection and AppearanceHolder.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The appearance properties, one bit each.</summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		Default = 0,
		BackColor = 1L << 0,
		BackColor2 = 1L << 1,
		BackColorDisabled = 1L << 2,
		BackColorDisabled2 = 1L << 3,
		BackColorAlpha = 1L << 4,
		BackGradientStyle = 1L << 5,
		BackGradientAlignment = 1L << 6,
		BorderColor = 1L << 7,
		BorderColor2 = 1L << 8,
		BorderColor3DBase = 1L << 9,
		BorderAlpha = 1L << 10,
		ForeColor = 1L << 11,
		ForeColorDisabled = 1L << 12,
		ForegroundAlpha = 1L << 13,
		Image = 1L << 14,
		ImageAlpha = 1L << 15,
		ImageHAlign = 1L << 16,
		ImageVAlign = 1L << 17,
		ImageBackground = 1L << 18,
		ImageTransparentColor = 1L << 19,
		TextHAlign = 1L << 20,
		TextVAlign = 1L << 21,
		TextTrimming = 1L << 22,
		FontBold = 1L << 23,
		FontItalic = 1L << 24,
		FontUnderline = 1L << 25,
		FontStrikeout = 1L << 26,
		FontName = 1L << 27,
		FontSize = 1L << 28,
		FontSizeInPoints = FontSize,
		FontHeight = FontSize,
		FontSizeDelta = 1L << 29,
		Cursor = 1L << 30,
		ThemedElementAlpha = 1L << 31,
		AlphaLevel = 1L << 32,
		BackGroundAlpha = BackColorAlpha,
		FontData = FontBold | FontItalic | FontUnderline | FontStrikeout | FontName | FontSize | FontSizeDelta,
		AllRenderFlags = (1L << 30) - 1 | ThemedElementAlpha | AlphaLevel,
		AllRender = AllRenderFlags,
		AllRenderAndCursor = AllRenderFlags | Cursor,
	}

	/// <summary>The font settings of an appearance.</summary>
	[Serializable]
	public class FontData
	{
		[NonSerialized]
		private readonly AppearanceBase owner;
		private DefaultableBoolean bold = DefaultableBoolean.Default;
		private DefaultableBoolean italic = DefaultableBoolean.Default;
		private DefaultableBoolean underline = DefaultableBoolean.Default;
		private DefaultableBoolean strikeout = DefaultableBoolean.Default;
		private string name;
		private float sizeInPoints;

		public FontData()
		{
		}

		internal FontData(AppearanceBase owner)
		{
			this.owner = owner;
		}

		private void Changed(AppearancePropFlags prop)
		{
			if (this.owner != null)
				this.owner.OnFontChanged(prop);
		}

		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.bold = value; this.Changed(AppearancePropFlags.FontBold); }
		}

		public DefaultableBoolean Italic
		{
			get { return this.italic; }
			set { this.italic = value; this.Changed(AppearancePropFlags.FontItalic); }
		}

		public DefaultableBoolean Underline
		{
			get { return this.underline; }
			set { this.underline = value; this.Changed(AppearancePropFlags.FontUnderline); }
		}

		public DefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set { this.strikeout = value; this.Changed(AppearancePropFlags.FontStrikeout); }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = string.IsNullOrEmpty(value) ? null : value; this.Changed(AppearancePropFlags.FontName); }
		}

		/// <summary>The size in points; 0 when not set.</summary>
		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = Math.Max(0f, value); this.Changed(AppearancePropFlags.FontSize); }
		}

		/// <summary>The bold setting by name ("True", "False", "Default"), as designers and resources write it.</summary>
		public string BoldAsString
		{
			get { return this.bold.ToString(); }
			set { this.Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}

		/// <summary>The font properties that are set.</summary>
		public AppearancePropFlags SetFlags
		{
			get
			{
				AppearancePropFlags f = 0;
				if (this.bold != DefaultableBoolean.Default) f |= AppearancePropFlags.FontBold;
				if (this.italic != DefaultableBoolean.Default) f |= AppearancePropFlags.FontItalic;
				if (this.underline != DefaultableBoolean.Default) f |= AppearancePropFlags.FontUnderline;
				if (this.strikeout != DefaultableBoolean.Default) f |= AppearancePropFlags.FontStrikeout;
				if (this.name != null) f |= AppearancePropFlags.FontName;
				if (this.sizeInPoints > 0) f |= AppearancePropFlags.FontSize;
				return f;
			}
		}

		public bool ShouldSerialize()
		{
			return this.SetFlags != 0;
		}

		public void Reset()
		{
			this.bold = this.italic = this.underline = this.strikeout = DefaultableBoolean.Default;
			this.name = null;
			this.sizeInPoints = 0;
			this.Changed(AppearancePropFlags.FontData);
		}

		/// <summary>Copies the settings of <paramref name="source"/> that are requested and set here and unset.</summary>
		internal void MergeFrom(FontData source, ref AppearancePropFlags requested)
		{
			AppearancePropFlags f = source.SetFlags & requested;
			if ((f & AppearancePropFlags.FontBold) != 0) this.bold = source.bold;
			if ((f & AppearancePropFlags.FontItalic) != 0) this.italic = source.italic;
			if ((f & AppearancePropFlags.FontUnderline) != 0) this.underline = source.underline;
			if ((f & AppearancePropFlags.FontStrikeout) != 0) this.strikeout = source.strikeout;
			if ((f & AppearancePropFlags.FontName) != 0) this.name = source.name;
			if ((f & AppearancePropFlags.FontSize) != 0) this.sizeInPoints = source.sizeInPoints;
			requested &= ~f;
		}

		/// <summary>A font built on <paramref name="baseFont"/> with the settings that are set; null when none is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (this.SetFlags == 0 || baseFont == null)
				return null;
			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.bold);
			style = Apply(style, FontStyle.Italic, this.italic);
			style = Apply(style, FontStyle.Underline, this.underline);
			style = Apply(style, FontStyle.Strikeout, this.strikeout);
			string family = this.name ?? baseFont.FontFamily.Name;
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : baseFont.SizeInPoints;
			try
			{
				return new Font(family, size, style, GraphicsUnit.Point);
			}
			catch (ArgumentException)
			{
				return new Font(baseFont.FontFamily, size, style, GraphicsUnit.Point);
			}
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True)
				return style | flag;
			if (value == DefaultableBoolean.False)
				return style & ~flag;
			return style;
		}

		internal FontData Clone(AppearanceBase newOwner)
		{
			FontData copy = new FontData(newOwner);
			copy.bold = this.bold;
			copy.italic = this.italic;
			copy.underline = this.underline;
			copy.strikeout = this.strikeout;
			copy.name = this.name;
			copy.sizeInPoints = this.sizeInPoints;
			return copy;
		}
	}

	/// <summary>A resolved appearance: the values that UI elements draw with.</summary>
	public struct AppearanceData
	{
		public Color BackColor;
		public Color BackColor2;
		public Color BackColorDisabled;
		public Color BackColorDisabled2;
		public Alpha BackColorAlpha;
		public GradientStyle BackGradientStyle;
		public GradientAlignment BackGradientAlignment;
		public Color BorderColor;
		public Color BorderColor2;
		public Color BorderColor3DBase;
		public Alpha BorderAlpha;
		public Color ForeColor;
		public Color ForeColorDisabled;
		public Alpha ForegroundAlpha;
		public object Image;
		public Alpha ImageAlpha;
		public HAlign ImageHAlign;
		public VAlign ImageVAlign;
		public Image ImageBackground;
		public Color ImageTransparentColor;
		public HAlign TextHAlign;
		public VAlign TextVAlign;
		public TextTrimming TextTrimming;
		public Cursor Cursor;
		public Alpha ThemedElementAlpha;
		public short AlphaLevel;
		private FontData fontData;

		/// <summary>The font settings (created on first use).</summary>
		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.SetFlags != 0; }
		}

		/// <summary>The image: an <see cref="System.Drawing.Image"/>, or an index into the image list.</summary>
		public Image GetImage(ImageList imageList)
		{
			Image image = this.Image as Image;
			if (image != null)
				return image;
			if (this.Image is int && imageList != null)
			{
				int index = (int)this.Image;
				if (index >= 0 && index < imageList.Images.Count)
					return imageList.Images[index];
			}
			if (this.Image is string && imageList != null && imageList.Images.ContainsKey((string)this.Image))
				return imageList.Images[(string)this.Image];
			return null;
		}

		/// <summary>A font built on <paramref name="baseFont"/> with the font settings; the base font itself when none is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			Font font = this.fontData == null ? null : this.fontData.CreateFont(baseFont);
			return font ?? (baseFont == null ? null : (Font)baseFont.Clone());
		}

		public static ContentAlignment ContentAlignmentFromHVAlign(HAlign hAlign, VAlign vAlign)
		{
			return Appearance.ToContentAlignment(hAlign, vAlign, ContentAlignment.MiddleLeft);
		}

		/// <summary>Copies the requested properties that <paramref name="source"/> has set and clears them from <paramref name="requested"/>.</summary>
		public static void Merge(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requested)
		{
			AppearancePropFlags set = source.SetFlags & requested;
			target.CopyFrom(ref source, set);
			requested &= ~(set & ~AppearancePropFlags.FontData);
			if ((requested & AppearancePropFlags.FontData) != 0 && source.fontData != null)
				target.FontData.MergeFrom(source.fontData, ref requested);
		}

		/// <summary>True when any of the given properties holds a value.</summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return (this.SetFlags & props) != 0;
		}

		/// <summary>The properties that hold a value.</summary>
		public AppearancePropFlags SetFlags
		{
			get
			{
				AppearancePropFlags f = 0;
				if (!this.BackColor.IsEmpty) f |= AppearancePropFlags.BackColor;
				if (!this.BackColor2.IsEmpty) f |= AppearancePropFlags.BackColor2;
				if (!this.BackColorDisabled.IsEmpty) f |= AppearancePropFlags.BackColorDisabled;
				if (!this.BackColorDisabled2.IsEmpty) f |= AppearancePropFlags.BackColorDisabled2;
				if (this.BackColorAlpha != Alpha.Default) f |= AppearancePropFlags.BackColorAlpha;
				if (this.BackGradientStyle != GradientStyle.Default) f |= AppearancePropFlags.BackGradientStyle;
				if (this.BackGradientAlignment != GradientAlignment.Default) f |= AppearancePropFlags.BackGradientAlignment;
				if (!this.BorderColor.IsEmpty) f |= AppearancePropFlags.BorderColor;
				if (!this.BorderColor2.IsEmpty) f |= AppearancePropFlags.BorderColor2;
				if (!this.BorderColor3DBase.IsEmpty) f |= AppearancePropFlags.BorderColor3DBase;
				if (this.BorderAlpha != Alpha.Default) f |= AppearancePropFlags.BorderAlpha;
				if (!this.ForeColor.IsEmpty) f |= AppearancePropFlags.ForeColor;
				if (!this.ForeColorDisabled.IsEmpty) f |= AppearancePropFlags.ForeColorDisabled;
				if (this.ForegroundAlpha != Alpha.Default) f |= AppearancePropFlags.ForegroundAlpha;
				if (this.Image != null) f |= AppearancePropFlags.Image;
				if (this.ImageAlpha != Alpha.Default) f |= AppearancePropFlags.ImageAlpha;
				if (this.ImageHAlign != HAlign.Default) f |= AppearancePropFlags.ImageHAlign;
				if (this.ImageVAlign != VAlign.Default) f |= AppearancePropFlags.ImageVAlign;
				if (this.ImageBackground != null) f |= AppearancePropFlags.ImageBackground;
				if (!this.ImageTransparentColor.IsEmpty) f |= AppearancePropFlags.ImageTransparentColor;
				if (this.TextHAlign != HAlign.Default) f |= AppearancePropFlags.TextHAlign;
				if (this.TextVAlign != VAlign.Default) f |= AppearancePropFlags.TextVAlign;
				if (this.TextTrimming != TextTrimming.Default) f |= AppearancePropFlags.TextTrimming;
				if (this.Cursor != null) f |= AppearancePropFlags.Cursor;
				if (this.ThemedElementAlpha != Alpha.Default) f |= AppearancePropFlags.ThemedElementAlpha;
				if (this.AlphaLevel != 0) f |= AppearancePropFlags.AlphaLevel;
				if (this.fontData != null) f |= this.fontData.SetFlags;
				return f;
			}
		}

		internal void CopyFrom(ref AppearanceData s, AppearancePropFlags f)
		{
			if ((f & AppearancePropFlags.BackColor) != 0) this.BackColor = s.BackColor;
			if ((f & AppearancePropFlags.BackColor2) != 0) this.BackColor2 = s.BackColor2;
			if ((f & AppearancePropFlags.BackColorDisabled) != 0) this.BackColorDisabled = s.BackColorDisabled;
			if ((f & AppearancePropFlags.BackColorDisabled2) != 0) this.BackColorDisabled2 = s.BackColorDisabled2;
			if ((f & AppearancePropFlags.BackColorAlpha) != 0) this.BackColorAlpha = s.BackColorAlpha;
			if ((f & AppearancePropFlags.BackGradientStyle) != 0) this.BackGradientStyle = s.BackGradientStyle;
			if ((f & AppearancePropFlags.BackGradientAlignment) != 0) this.BackGradientAlignment = s.BackGradientAlignment;
			if ((f & AppearancePropFlags.BorderColor) != 0) this.BorderColor = s.BorderColor;
			if ((f & AppearancePropFlags.BorderColor2) != 0) this.BorderColor2 = s.BorderColor2;
			if ((f & AppearancePropFlags.BorderColor3DBase) != 0) this.BorderColor3DBase = s.BorderColor3DBase;
			if ((f & AppearancePropFlags.BorderAlpha) != 0) this.BorderAlpha = s.BorderAlpha;
			if ((f & AppearancePropFlags.ForeColor) != 0) this.ForeColor = s.ForeColor;
			if ((f & AppearancePropFlags.ForeColorDisabled) != 0) this.ForeColorDisabled = s.ForeColorDisabled;
			if ((f & AppearancePropFlags.ForegroundAlpha) != 0) this.ForegroundAlpha = s.ForegroundAlpha;
			if ((f & AppearancePropFlags.Image) != 0) this.Image = s.Image;
			if ((f & AppearancePropFlags.ImageAlpha) != 0) this.ImageAlpha = s.ImageAlpha;
			if ((f & AppearancePropFlags.ImageHAlign) != 0) this.ImageHAlign = s.ImageHAlign;
			if ((f & AppearancePropFlags.ImageVAlign) != 0) this.ImageVAlign = s.ImageVAlign;
			if ((f & AppearancePropFlags.ImageBackground) != 0) this.ImageBackground = s.ImageBackground;
			if ((f & AppearancePropFlags.ImageTransparentColor) != 0) this.ImageTransparentColor = s.ImageTransparentColor;
			if ((f & AppearancePropFlags.TextHAlign) != 0) this.TextHAlign = s.TextHAlign;
			if ((f & AppearancePropFlags.TextVAlign) != 0) this.TextVAlign = s.TextVAlign;
			if ((f & AppearancePropFlags.TextTrimming) != 0) this.TextTrimming = s.TextTrimming;
			if ((f & AppearancePropFlags.Cursor) != 0) this.Cursor = s.Cursor;
			if ((f & AppearancePropFlags.ThemedElementAlpha) != 0) this.ThemedElementAlpha = s.ThemedElementAlpha;
			if ((f & AppearancePropFlags.AlphaLevel) != 0) this.AlphaLevel = s.AlphaLevel;
		}
	}

	/// <summary>Implemented by objects that hand out the image list an appearance's image index refers to.</summary>
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}

	/// <summary>
	/// The settable appearance properties. An unset property (empty colour, Default value, null image) takes
	/// no part in <see cref="MergeData"/>; set ones are copied where still requested, and then no longer requested.
	/// </summary>
	[Serializable]
	public abstract class AppearanceBase : KeyedSubObjectBase, ISerializable
	{
		private AppearanceData data;
		private FontData fontData;

		/// <summary>Raised when a setting changes, so the control that shows this appearance draws again.</summary>
		[field: NonSerialized]
		public event EventHandler PropertyChanged;

		/// <summary>
		/// Moves a control's change handler from the appearance it showed to the one it shows now and
		/// returns the new one.
		/// </summary>
		public static T Rehook<T>(T old, T value, EventHandler changed) where T : AppearanceBase
		{
			if (old != null)
				old.PropertyChanged -= changed;
			if (value != null)
				value.PropertyChanged += changed;
			return value;
		}

		protected AppearanceBase()
		{
		}

		protected AppearanceBase(string key)
			: base(key)
		{
		}

		protected AppearanceBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key": this.Key = (string)entry.Value; break;
					case "BackColor": this.data.BackColor = (Color)entry.Value; break;
					case "BackColor2": this.data.BackColor2 = (Color)entry.Value; break;
					case "BorderColor": this.data.BorderColor = (Color)entry.Value; break;
					case "ForeColor": this.data.ForeColor = (Color)entry.Value; break;
					case "BackGradientStyle": this.data.BackGradientStyle = (GradientStyle)entry.Value; break;
					case "TextHAlign": this.data.TextHAlign = (HAlign)entry.Value; break;
					case "TextVAlign": this.data.TextVAlign = (VAlign)entry.Value; break;
					case "ImageHAlign": this.data.ImageHAlign = (HAlign)entry.Value; break;
					case "ImageVAlign": this.data.ImageVAlign = (VAlign)entry.Value; break;
					case "Image": this.data.Image = entry.Value; break;
					case "FontData": this.fontData = ((FontData)entry.Value).Clone(this); break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.Key != null) info.AddValue("Key", this.Key);
			AppearancePropFlags f = this.data.SetFlags;
			if ((f & AppearancePropFlags.BackColor) != 0) info.AddValue("BackColor", this.data.BackColor);
			if ((f & AppearancePropFlags.BackColor2) != 0) info.AddValue("BackColor2", this.data.BackColor2);
			if ((f & AppearancePropFlags.BorderColor) != 0) info.AddValue("BorderColor", this.data.BorderColor);
			if ((f & AppearancePropFlags.ForeColor) != 0) info.AddValue("ForeColor", this.data.ForeColor);
			if ((f & AppearancePropFlags.BackGradientStyle) != 0) info.AddValue("BackGradientStyle", this.data.BackGradientStyle);
			if ((f & AppearancePropFlags.TextHAlign) != 0) info.AddValue("TextHAlign", this.data.TextHAlign);
			if ((f & AppearancePropFlags.TextVAlign) != 0) info.AddValue("TextVAlign", this.data.TextVAlign);
			if ((f & AppearancePropFlags.ImageHAlign) != 0) info.AddValue("ImageHAlign", this.data.ImageHAlign);
			if ((f & AppearancePropFlags.ImageVAlign) != 0) info.AddValue("ImageVAlign", this.data.ImageVAlign);
			if (this.data.Image != null && this.data.Image.GetType().IsSerializable) info.AddValue("Image", this.data.Image);
			if (this.fontData != null && this.fontData.ShouldSerialize()) info.AddValue("FontData", this.fontData);
		}

		private void Set<T>(ref T field, T value, AppearancePropFlags prop)
		{
			if (object.Equals(field, value))
				return;
			field = value;
			this.OnPropertyChanged(prop);
		}

		internal void OnFontChanged(AppearancePropFlags prop)
		{
			this.OnPropertyChanged(prop);
		}

		protected virtual void OnPropertyChanged(AppearancePropFlags prop)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, EventArgs.Empty);
			this.NotifyPropChange(prop);
		}

		public Color BackColor { get { return this.data.BackColor; } set { this.Set(ref this.data.BackColor, value, AppearancePropFlags.BackColor); } }
		public Color BackColor2 { get { return this.data.BackColor2; } set { this.Set(ref this.data.BackColor2, value, AppearancePropFlags.BackColor2); } }
		public Color BackColorDisabled { get { return this.data.BackColorDisabled; } set { this.Set(ref this.data.BackColorDisabled, value, AppearancePropFlags.BackColorDisabled); } }
		public Color BackColorDisabled2 { get { return this.data.BackColorDisabled2; } set { this.Set(ref this.data.BackColorDisabled2, value, AppearancePropFlags.BackColorDisabled2); } }
		public Alpha BackColorAlpha { get { return this.data.BackColorAlpha; } set { this.Set(ref this.data.BackColorAlpha, value, AppearancePropFlags.BackColorAlpha); } }
		public GradientStyle BackGradientStyle { get { return this.data.BackGradientStyle; } set { this.Set(ref this.data.BackGradientStyle, value, AppearancePropFlags.BackGradientStyle); } }
		public GradientAlignment BackGradientAlignment { get { return this.data.BackGradientAlignment; } set { this.Set(ref this.data.BackGradientAlignment, value, AppearancePropFlags.BackGradientAlignment); } }
		public Color BorderColor { get { return this.data.BorderColor; } set { this.Set(ref this.data.BorderColor, value, AppearancePropFlags.BorderColor); } }
		public Color BorderColor2 { get { return this.data.BorderColor2; } set { this.Set(ref this.data.BorderColor2, value, AppearancePropFlags.BorderColor2); } }
		public Color BorderColor3DBase { get { return this.data.BorderColor3DBase; } set { this.Set(ref this.data.BorderColor3DBase, value, AppearancePropFlags.BorderColor3DBase); } }
		public Alpha BorderAlpha { get { return this.data.BorderAlpha; } set { this.Set(ref this.data.BorderAlpha, value, AppearancePropFlags.BorderAlpha); } }
		public Color ForeColor { get { return this.data.ForeColor; } set { this.Set(ref this.data.ForeColor, value, AppearancePropFlags.ForeColor); } }
		public Color ForeColorDisabled { get { return this.data.ForeColorDisabled; } set { this.Set(ref this.data.ForeColorDisabled, value, AppearancePropFlags.ForeColorDisabled); } }
		public Alpha ForegroundAlpha { get { return this.data.ForegroundAlpha; } set { this.Set(ref this.data.ForegroundAlpha, value, AppearancePropFlags.ForegroundAlpha); } }

		/// <summary>An <see cref="System.Drawing.Image"/>, or an index or key into the owner's image list.</summary>
		public object Image { get { return this.data.Image; } set { this.Set(ref this.data.Image, value, AppearancePropFlags.Image); } }
		public Alpha ImageAlpha { get { return this.data.ImageAlpha; } set { this.Set(ref this.data.ImageAlpha, value, AppearancePropFlags.ImageAlpha); } }
		public HAlign ImageHAlign { get { return this.data.ImageHAlign; } set { this.Set(ref this.data.ImageHAlign, value, AppearancePropFlags.ImageHAlign); } }
		public VAlign ImageVAlign { get { return this.data.ImageVAlign; } set { this.Set(ref this.data.ImageVAlign, value, AppearancePropFlags.ImageVAlign); } }
		public Image ImageBackground { get { return this.data.ImageBackground; } set { this.Set(ref this.data.ImageBackground, value, AppearancePropFlags.ImageBackground); } }
		public Color ImageTransparentColor { get { return this.data.ImageTransparentColor; } set { this.Set(ref this.data.ImageTransparentColor, value, AppearancePropFlags.ImageTransparentColor); } }
		public HAlign TextHAlign { get { return this.data.TextHAlign; } set { this.Set(ref this.data.TextHAlign, value, AppearancePropFlags.TextHAlign); } }
		public VAlign TextVAlign { get { return this.data.TextVAlign; } set { this.Set(ref this.data.TextVAlign, value, AppearancePropFlags.TextVAlign); } }
		public TextTrimming TextTrimming { get { return this.data.TextTrimming; } set { this.Set(ref this.data.TextTrimming, value, AppearancePropFlags.TextTrimming); } }
		public Cursor Cursor { get { return this.data.Cursor; } set { this.Set(ref this.data.Cursor, value, AppearancePropFlags.Cursor); } }
		public Alpha ThemedElementAlpha { get { return this.data.ThemedElementAlpha; } set { this.Set(ref this.data.ThemedElementAlpha, value, AppearancePropFlags.ThemedElementAlpha); } }
		public short AlphaLevel { get { return this.data.AlphaLevel; } set { this.Set(ref this.data.AlphaLevel, value, AppearancePropFlags.AlphaLevel); } }

		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData(this);
				return this.fontData;
			}
		}

		/// <summary>The properties that are set.</summary>
		public AppearancePropFlags SetFlags
		{
			get { return this.data.SetFlags | (this.fontData == null ? 0 : this.fontData.SetFlags); }
		}

		/// <summary>True when any of the given properties is set.</summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return (this.SetFlags & props) != 0;
		}

		/// <summary>Copies the requested properties that are set here into <paramref name="appearance"/>, and takes them off <paramref name="requestedProps"/>.</summary>
		public virtual void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags set = this.data.SetFlags & requestedProps;
			if (set != 0)
			{
				appearance.CopyFrom(ref this.data, set);
				requestedProps &= ~set;
			}
			if (this.fontData != null && (requestedProps & AppearancePropFlags.FontData) != 0)
				appearance.FontData.MergeFrom(this.fontData, ref requestedProps);
		}

		/// <summary>The resolved values of this appearance alone.</summary>
		public AppearanceData Data
		{
			get
			{
				AppearanceData d = new AppearanceData();
				AppearancePropFlags all = AppearancePropFlags.AllRenderAndCursor;
				this.MergeData(ref d, ref all);
				return d;
			}
		}

		public override bool ShouldSerialize()
		{
			return this.SetFlags != 0 || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.data = new AppearanceData();
			if (this.fontData != null)
				this.fontData.Reset();
			base.Reset();
			this.OnPropertyChanged(AppearancePropFlags.AllRenderAndCursor);
		}

		/// <summary>Resets only the given properties.</summary>
		public void Reset(AppearancePropFlags props)
		{
			AppearanceData empty = new AppearanceData();
			this.data.CopyFrom(ref empty, props);
			if (this.fontData != null && (props & AppearancePropFlags.FontData) != 0)
				this.fontData.Reset();
			this.OnPropertyChanged(props);
		}

		/// <summary>A copy with the same settings and no key.</summary>
		public virtual object Clone()
		{
			Appearance copy = new Appearance();
			copy.data = this.data;
			if (this.fontData != null)
				copy.fontData = this.fontData.Clone(copy);
			return copy;
		}

		public bool ShouldSerializeBackColor() { return !this.data.BackColor.IsEmpty; }
		public bool ShouldSerializeForeColor() { return !this.data.ForeColor.IsEmpty; }
		public bool ShouldSerializeBorderColor() { return !this.data.BorderColor.IsEmpty; }
	}

	/// <summary>The named appearances of a control; holders refer to them.</summary>
	[Serializable]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		[NonSerialized]
		private object owner;

		public AppearancesCollection()
			: this((object)null)
		{
		}

		public AppearancesCollection(object owner)
		{
			this.owner = owner;
		}

		public AppearancesCollection(IImageListProvider owner)
			: this((object)owner)
		{
		}

		public object Owner
		{
			get { return this.owner; }
		}

		/// <summary>Hands a deserialized collection its image list provider.</summary>
		public void Initialize(IImageListProvider owner)
		{
			this.owner = owner;
		}

		public ImageList ImageList
		{
			get
			{
				IImageListProvider provider = this.owner as IImageListProvider;
				return provider == null ? null : provider.ImageList;
			}
		}

		protected override int InitialCapacity
		{
			get { return 4; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public Appearance this[int index]
		{
			get { return (Appearance)this.GetItem(index); }
		}

		public Appearance this[string key]
		{
			get { return (Appearance)this.GetItem(key); }
		}

		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance(key);
			this.Add(appearance);
			return appearance;
		}

		public int Add(Appearance appearance)
		{
			int index = this.InternalAdd(appearance);
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return index;
		}

		public void Remove(Appearance appearance)
		{
			if (this.Contains(appearance))
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(appearance);
		}

		public void Clear()
		{
			foreach (Appearance appearance in this)
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
		}

		protected override object[] CreateArray()
		{
			return new Appearance[this.Count];
		}
	}

	/// <summary>
	/// Holds one appearance of an object, created on first use (and added to <see cref="Collection"/> when
	/// one is set), and passes its changes on through <see cref="SubObjectBase.SubObjectPropChanged"/>.
	/// </summary>
	[Serializable]
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;
		[NonSerialized]
		private AppearancesCollection collection;

		public AppearanceHolder()
		{
		}

		/// <summary>A holder of the same collection with a copy of the appearance (none when this holds none).</summary>
		public AppearanceHolder Clone()
		{
			AppearanceHolder clone = new AppearanceHolder();
			clone.collection = this.collection;
			if (this.appearance != null)
				clone.Appearance = (AppearanceBase)this.appearance.Clone();
			return clone;
		}

		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>The appearance held, created when there is none.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance == value)
					return;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.NotifyPropChange(PropertyIds.Item);
			}
		}

		/// <summary>The appearance held, without creating one.</summary>
		public AppearanceBase RootAppearance
		{
			get { return this.appearance; }
		}

		public bool ShouldSerializeAppearance()
		{
			return this.appearance != null && this.appearance.ShouldSerialize();
		}

		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeAppearance();
		}

		public override void Reset()
		{
			this.Appearance = null;
		}

		/// <summary>Merges the held appearance, if any.</summary>
		public void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearance != null)
				this.appearance.MergeData(ref appearance, ref requestedProps);
		}

		protected override void OnDispose()
		{
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			base.OnDispose();
		}
	}
}

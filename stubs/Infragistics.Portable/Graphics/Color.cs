// Stand-in for the suite's portable platform (Infragistics.Portable.Graphics): an ARGB colour,
// parsed from "#rrggbb", "#aarrggbb" or a known colour name.
using System;
using System.Globalization;

namespace Infragistics.Portable.Graphics
{
	public struct Color
	{
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public static Color FromArgb(byte a, byte r, byte g, byte b)
		{
			return new Color { A = a, R = r, G = g, B = b };
		}

		/// <summary>
		/// Parses "#rgb", "#rrggbb", "#aarrggbb" or a colour name; anything else gives transparent
		/// black.
		/// </summary>
		public static Color FromString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return new Color();
			}
			string s = value.Trim();
			if (s.StartsWith("#"))
			{
				s = s.Substring(1);
				if (s.Length == 3)
				{
					s = new string(new[] { s[0], s[0], s[1], s[1], s[2], s[2] });
				}
				uint v;
				if (uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
				{
					if (s.Length == 6)
					{
						v |= 0xFF000000;
					}
					if (s.Length == 6 || s.Length == 8)
					{
						return FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
					}
				}
				return new Color();
			}
			System.Drawing.Color named = System.Drawing.Color.FromName(s);
			return named.IsKnownColor ? FromArgb(named.A, named.R, named.G, named.B) : new Color();
		}

		/// <summary>
		/// "#aarrggbb".
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}{3:x2}", this.A, this.R, this.G, this.B);
		}

		public static bool operator ==(Color a, Color b) { return a.A == b.A && a.R == b.R && a.G == b.G && a.B == b.B; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Color && (Color)obj == this; }
		public override int GetHashCode() { return (this.A << 24) | (this.R << 16) | (this.G << 8) | this.B; }
	}
}

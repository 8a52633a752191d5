namespace Infragistics.UltraGauge.Resources.Editor
{
	using System;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;

	/// <summary>The images the editors show.</summary>
	internal enum EnumImage
	{
		IconPaintBucket,
	}

	/// <summary>
	/// Helpers of the gauge editors.
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// Fills the combo with the names of the value's enumeration, in declaration order (so an
		/// item's index is the value's position), and selects the value.
		/// </summary>
		internal static void FillComboFromEnum(UltraComboEditor combo, Enum value)
		{
			combo.Items.Clear();
			foreach (object item in Enum.GetValues(value.GetType()))
			{
				ValueListItem listItem = combo.Items.Add(item, item.ToString());
				if (item.Equals(value))
					combo.SelectedItem = listItem;
			}
		}

		/// <summary>The colour as plain ARGB (a known or system colour loses its name).</summary>
		internal static Color GetActualColor(Color color)
		{
			return color.IsEmpty ? color : Color.FromArgb(color.ToArgb());
		}

		/// <summary>The image (a blank 16x16 placeholder: the editors ship no icon images).</summary>
		internal static Image GetImage(EnumImage image)
		{
			return new Bitmap(16, 16);
		}
	}
}

using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	#region LinearGraphToolTipVisualData
	/// <summary>
	/// Serializes specified portion of stylable interface.
	/// </summary>
	[DontObfuscate]
	public class LinearGraphToolTipVisualData

		{
		#region PROPERTIES
		/// <summary>
		/// <see cref="LinearNeedleVisualData"/> or <see cref="LinearGraphRangeVisualData"/>, or null value
		/// </summary>
		public ToolTipItemVisualData Item { get; set; }

		/// <summary>
		/// <see cref="ToolTip"/>.<see cref="Outline" />.
		/// </summary>
		public ColorData Outline { get; set; }

		/// <summary>
		/// <see cref="ToolTip"/>.<see cref="ItemBrush" />.
		/// </summary>
		public ColorData ItemBrush { get; set; }

		/// <summary>
		/// <see cref="ToolTip"/>.<see cref="Infragistics.Portable.VisualData.Thickness"/>.
		/// </summary>
		public double Thickness { get; set; }

		#endregion PROPERTIES

		#region METHODS
		/// <summary>
		/// Converts the <see cref="LinearGraphToolTipVisualData"/> to JSON representation.
		/// </summary>
		/// <returns>JSON representation of the <see cref="LinearGraphToolTipVisualData"/>.</returns>
		public string Serialize()
		{
			// Members are always written in this order. Outline and ItemBrush must be set, since
			// both are serialized without a null check. A null Item writes null after its key.
			var sb = new StringBuilder();
			sb.Append("{ item: ");
			if (this.Item != null)
				sb.Append(this.Item.Serialize());
			else
				sb.Append("null");
			sb.Append(", ");
			sb.Append("outline: ");
			sb.Append(this.Outline.Serialize());
			sb.Append(", ");
			sb.Append("itemBrush: ");
			sb.Append(this.ItemBrush.Serialize());
			sb.Append(", ");
			sb.Append("thickness: ");
			// Written through double.ToString() with the invariant culture.
			sb.Append(this.Thickness.ToString(CultureInfo.InvariantCulture));
			sb.Append("}");
			return sb.ToString();
		}
		#endregion //METHODS
		
	}
	#endregion //LinearGraphToolTipVisualData

	#region ToolTipItemVisualData

	/// <summary>
	/// Serializes <see cref="LinearGraphRangeVisualData"/> or <see cref="LinearNeedleVisualData"/>, or null value.
	/// </summary>
	[DontObfuscate]
	public abstract class ToolTipItemVisualData
	{
		/// <summary>
		/// Serializes this instance.
		/// </summary>
		/// <returns></returns>
		public abstract string Serialize();

		/// <summary>
		/// Item type name
		/// </summary>
		/// <remarks>Possible values: 'range', 'needle'</remarks>
		public abstract string Type { get; }
	}

	#endregion ToolTipItemVisualData
}

using System.Linq;
using System.Text;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;

namespace Infragistics.Portable.Gauges.VisualData
{
	/// <summary>
	/// Base class for serializing gauge elements
	/// </summary>
	[DontObfuscate]
	public class LinearGaugeVisualData:LinearGraphVisualData
	{
		#region PROPERTIES
		/// <summary>
		/// <see cref="PrimitiveVisualData"/> of the needle
		/// </summary>
		public PrimitiveVisualData NeedlePath { get; set; }

		/// <summary>
		/// <see cref="LinearNeedleVisualData"/> of the needle
		/// </summary>
		public LinearNeedleVisualData Needle { get; set; }

		#endregion //PROPERTIES

		/// <summary>
		/// Scale all the children paths to the <see cref="LinearGraphVisualData.Viewport"/> size.
		/// </summary>
		public override void ScaleByViewport()
		{
			// Base paths are scaled first. Needle carries only a value and is not rescaled.
			base.ScaleByViewport();

			if (this.NeedlePath != null)
				this.NeedlePath.ScaleByViewport(this.Viewport);
		}

		/// <summary>
		/// Serializes the <see cref="LinearGraphVisualData"/> to the JSON string.
		/// </summary>
		/// <returns>The building <see cref="string"/>.</returns>
		public override string Serialize()
		{
			string result = base.Serialize();

			var sb = new StringBuilder();

			// Base output always contains viewport, so it is never empty and every member added
			// here gets a leading comma.
			bool first = result.Length == 0;

			if (this.NeedlePath != null)
			{
				if (first) first = false;
				else sb.Append(", ");

				sb.Append("needlePath: ");

				sb.AppendLine(this.NeedlePath.Serialize());
			}


			if (this.Needle != null)
			{
				if (first) first = false;
				else sb.Append(", ");

				sb.Append("needle: ");

				sb.AppendLine(this.Needle.Serialize());
			}


			// When neither needle member is set, the base text is returned unchanged.
			if (first) return result;

			sb.Append("}");
			// Drops the base's final brace, which is written with no trailing line break, then
			// closes the object again after the needle members.
			return result.Substring(0, result.Length - 1) + sb.ToString();
		}
	}
}

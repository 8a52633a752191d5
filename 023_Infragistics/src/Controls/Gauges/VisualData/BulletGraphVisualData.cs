using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Infragistics.Portable.Runtime;
using Infragistics.Portable.VisualData;
using Infragistics.Portable.Gauges.VisualData;

namespace Infragistics.Controls.Gauges.VisualData
{
	/// <summary>
	/// Represents target value visual data for the bullet graph. Target value is a tooltip item.
	/// </summary>
	[DontObfuscate]
	public class BulletGraphTargetValueVisualData : ToolTipItemVisualData
	{
		/// <summary>
		/// Specifies a point in scale coordinates at which needle pivot point should be located
		/// </summary>
		public double Value { get; set; }

		#region Serialize
		/// <summary>
		/// Diagnostic method returns a string JSON representation of this structure
		/// </summary>
		/// <returns></returns>
		public override string Serialize()
		{
			// The value is formatted with the invariant culture, so no decimal comma can show up
			// in the output.
			return "{ value: " + this.Value.ToString(CultureInfo.InvariantCulture) + ", type: '" + this.Type +"'}";
		}
		#endregion

		#region Type
		/// <summary>
		/// Gets object type. Implemetented for browsers to distinguish structures.
		/// </summary>
		public override string Type
		{
			get { return "targetValue"; }
		}
		#endregion
	}

	/// <summary>
	/// Represents value visual data for the bullet graph. Value is a tooltip item.
	/// </summary>
	[DontObfuscate]
	public class ValueVisualData : ToolTipItemVisualData
	{
		/// <summary>
		/// Specifies a point in scale coordinates at which needle pivot point should be located
		/// </summary>
		public double Value { get; set; }

		#region Serialize
		/// <summary>
		/// Diagnostic method returns a string JSON representation of this structure
		/// </summary>
		/// <returns></returns>
		public override string Serialize()
		{
			// This uses the same format as the target value; the Type string is what tells the two
			// apart.
			return "{ value: " + this.Value.ToString(CultureInfo.InvariantCulture) + ", type: '" + this.Type + "'}";
		}
		#endregion

		#region Type
		/// <summary>
		/// Gets object type. Implemetented for browsers to distinguish structures.
		/// </summary>
		public override string Type
		{
			get { return "value"; }
		}
		#endregion
	}

	/// <summary>
	/// Represents visual data for the bullet graph
	/// </summary>
	[DontObfuscate]
	public class BulletGraphVisualData : LinearGraphVisualData
	{
		/// <summary>
		/// Gets or sets geometry primitive visual data for target value
		/// </summary>
		public PrimitiveVisualData TargetValuePath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets geometry primitive visual data for value
		/// </summary>
		public PrimitiveVisualData ValuePath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets geometry primitive visual data for scale background
		/// </summary>
		public PrimitiveVisualData ScaleBackgroundPath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets target value tooltip item visual data
		/// </summary>
		public BulletGraphTargetValueVisualData TargetValue
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets value tooltip item visual data
		/// </summary>
		public ValueVisualData Value
		{
			get;
			set;
		}

		#region Override

		/// <summary>
		/// Avoid usage of this method
		/// </summary>
		public override void ScaleByViewport()
		{
			// The base scales its own parts first; each path is then scaled only if it has been
			// set.
			base.ScaleByViewport();
			if (this.TargetValuePath != null)
				this.TargetValuePath.ScaleByViewport(this.Viewport);
			if (this.ValuePath != null)
				this.ValuePath.ScaleByViewport(this.Viewport);
			if (this.ScaleBackgroundPath != null)
				this.ScaleBackgroundPath.ScaleByViewport(this.Viewport);
		}

		/// <summary>
		/// Diagnostic method returns a string JSON representation of this structure
		/// </summary>
		/// <returns></returns>
		public override string Serialize()
		{
			// The parent result is expected to end in a closing brace. That brace is cut off and
			// reappended after our fields.
			string parentResult = base.Serialize();
			StringBuilder json = new StringBuilder();

			// If the parent output is empty, the first field added here gets no leading comma.
			bool isFirst = parentResult.Length == 0;

			if (this.TargetValuePath != null)
			{
				if (isFirst)
					isFirst = false;
				else
					json.Append(", ");
				
				json.Append("targetValuePath: ");
				json.AppendLine(this.TargetValuePath.Serialize());
			}
			if (this.TargetValue != null)
			{
				if (isFirst)
					isFirst = false;
				else
					json.Append(", ");

				json.Append("targetValue: ");
				json.AppendLine(this.TargetValue.Serialize());
			}
			if (this.ValuePath != null)
			{
				if (isFirst)
					isFirst = false;
				else
					json.Append(", ");
				
				json.Append("valuePath: ");
				json.AppendLine(this.ValuePath.Serialize());
			}
			if (this.Value != null)
			{
				if (isFirst)
					isFirst = false;
				else
					json.Append(", ");
				
				json.Append("value: ");
				json.AppendLine(this.Value.Serialize());
			}
			if (this.ScaleBackgroundPath != null)
			{
				if (isFirst)
					isFirst = false;
				else
					json.Append(", ");
				
				json.Append("scaleBackgroundPath: ");
				json.AppendLine(this.ScaleBackgroundPath.Serialize());
			}

			// When no field was added, the parent result comes back unchanged and is not trimmed.
			if (isFirst)
				return parentResult; // nothing to add

			// A parent result that is empty while our fields are present would make the Substring
			// below throw.
			json.Append("}");

			// add our stuff to the parent serialization
			return parentResult.Substring(0, parentResult.Length - 1) + json.ToString();
		}
		#endregion
	}
}

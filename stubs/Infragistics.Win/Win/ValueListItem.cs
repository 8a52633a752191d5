// Stand-in for the suite's core value list item (Infragistics.Win.ValueListItem): a data value and the
// text shown for it.
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win
{
	[Serializable]
	public class ValueListItem : ISerializable
	{
		private object dataValue;
		private string displayText;

		public ValueListItem()
		{
		}

		public ValueListItem(object dataValue)
		{
			this.dataValue = dataValue;
		}

		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		protected ValueListItem(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "DataValue")
					this.dataValue = entry.Value;
				else if (entry.Name == "DisplayText")
					this.displayText = (string)entry.Value;
			}
		}

		[NonSerialized]
		private Appearance appearance;

		/// <summary>The names of the properties that resources were applied to (kept for the designer).</summary>
		public string ForceApplyResources { get; set; }

		/// <summary>The item's appearance, created when first asked for.</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		/// <summary>The text shown for the item: the one given, else the data value as text.</summary>
		public string DisplayText
		{
			get { return this.displayText ?? (this.dataValue == null ? string.Empty : this.dataValue.ToString()); }
			set { this.displayText = value; }
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DataValue", this.dataValue);
			if (this.displayText != null)
				info.AddValue("DisplayText", this.displayText);
		}

		public override string ToString()
		{
			return this.DisplayText;
		}
	}
}

// Stand-in for the suite's value list items (Infragistics.Win.ValueListItemsCollection): the items of a
// value list or combo editor, each a data value with its display text. A combo editor's collection
// mirrors its items into the combo's list.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ValueListItemsCollection : Collection<ValueListItem>
	{
		private readonly ComboBox owner;

		public ValueListItemsCollection()
		{
		}

		internal ValueListItemsCollection(ComboBox owner)
		{
			this.owner = owner;
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			base.Add(item);
			return item;
		}

		public void AddRange(ValueListItem[] items)
		{
			foreach (ValueListItem item in items)
				base.Add(item);
		}

		public ValueListItem Add(object dataValue)
		{
			ValueListItem item = new ValueListItem(dataValue);
			base.Add(item);
			return item;
		}

		public ValueListItem Insert(int index, object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			base.Insert(index, item);
			return item;
		}

		/// <summary>The first item whose data value equals the value, or null.</summary>
		public ValueListItem FindByDataValue(object dataValue)
		{
			foreach (ValueListItem item in this)
				if (object.Equals(item.DataValue, dataValue))
					return item;
			return null;
		}

		protected override void InsertItem(int index, ValueListItem item)
		{
			base.InsertItem(index, item);
			if (this.owner != null)
				this.owner.Items.Insert(index, item);
		}

		protected override void SetItem(int index, ValueListItem item)
		{
			base.SetItem(index, item);
			if (this.owner != null)
				this.owner.Items[index] = item;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			if (this.owner != null)
				this.owner.Items.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			if (this.owner != null)
				this.owner.Items.Clear();
		}
	}
}

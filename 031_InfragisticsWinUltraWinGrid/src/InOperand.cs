// Stands in for the suite's "in" filter operand that InOperatorCache builds and matches with.
using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The operand of an "in" filter: a value matches when it equals one of the items (a
	/// <see cref="ValueListItem"/> stands for its DataValue).
	/// </summary>
	public class InOperand
	{
		private IEnumerable items;

		public InOperand(IEnumerable items)
		{
			this.items = items;
		}

		internal bool IsMatch(object value, FilterCondition filterCondition)
		{
			if (this.items == null)
				return false;
			Type dataType = filterCondition != null && filterCondition.Column != null ? filterCondition.Column.DataType : null;
			foreach (object item in this.items)
			{
				ValueListItem valueListItem = item as ValueListItem;
				object itemValue = valueListItem != null ? valueListItem.DataValue : item;
				if (AreEqual(value, itemValue, dataType))
					return true;
			}
			return false;
		}

		private static bool AreEqual(object value, object itemValue, Type dataType)
		{
			bool valueIsNull = value == null || value is DBNull;
			bool itemIsNull = itemValue == null || itemValue is DBNull;
			if (valueIsNull || itemIsNull)
				return valueIsNull && itemIsNull;
			if (value.Equals(itemValue))
				return true;
			// Compare in the column's type, so 5 and "5" match in a numeric column.
			Type type = dataType ?? value.GetType();
			try
			{
				object a = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
				object b = Convert.ChangeType(itemValue, type, CultureInfo.CurrentCulture);
				return a.Equals(b);
			}
			catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
			{
				return false;
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Controls.Charts.Util
{
	/// <summary>
	/// Reads a member of the sparkline's data items by its path (a property name, or the item
	/// itself when the path is empty).
	/// </summary>
	internal static class SparklineDataReader
	{
		public static List<object> ReadColumn(IEnumerable items, string memberPath)
		{
			List<object> column = new List<object>();
			if (items == null)
			{
				return column;
			}
			foreach (object item in items)
			{
				column.Add(ReadMember(item, memberPath));
			}
			return column;
		}

		public static object ReadMember(object item, string memberPath)
		{
			if (item == null || string.IsNullOrEmpty(memberPath))
			{
				return item;
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(memberPath, true);
			return property != null ? property.GetValue(item) : null;
		}

		/// <summary>
		/// The value as a number; what is not one gives NaN.
		/// </summary>
		public static double ToDouble(object value)
		{
			if (value == null || value is DBNull)
			{
				return double.NaN;
			}
			try
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return double.NaN;
			}
			catch (InvalidCastException)
			{
				return double.NaN;
			}
		}
	}
}

// Stand-in for the suite's shared core: the Infragistics.Shared.Serialization helpers that the parts'
// streamers call to write a property into a SerializationInfo and to read it back from an entry,
// converting what was stored (an enum's number or name, text, a convertible value) to the property's type.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	public static class Utils
	{
		/// <summary>Writes the value under the name (null values are not written).</summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			if (info == null || value == null)
				return;
			info.AddValue(name, value);
		}

		/// <summary>Reads the entry's value as the given type; <paramref name="defaultValue"/> when it can't be converted.</summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return defaultValue;
			if (type == null || type.IsInstanceOfType(value))
				return value;
			try
			{
				Type target = Nullable.GetUnderlyingType(type) ?? type;
				if (target.IsEnum)
					return ConvertEnum(value, target);
				string text = value as string;
				if (text != null)
				{
					TypeConverter converter = TypeDescriptor.GetConverter(target);
					if (converter != null && converter.CanConvertFrom(typeof(string)))
						return converter.ConvertFromInvariantString(text);
				}
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
					return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is NotSupportedException || e is OverflowException)
			{
			}
			return defaultValue;
		}

		/// <summary>Reads the entry's value into <paramref name="value"/>; leaves it as it is when it can't be converted.</summary>
		public static void DeserializeProperty<T>(SerializationEntry entry, ref T value)
		{
			value = (T)DeserializeProperty(entry, typeof(T), value);
		}

		/// <summary>The entry's value as <typeparamref name="T"/>; <paramref name="defaultValue"/> when it can't be converted.</summary>
		public static T DeserializeProperty<T>(SerializationEntry entry, T defaultValue)
		{
			return (T)DeserializeProperty(entry, typeof(T), defaultValue);
		}

		/// <summary>The entry's value as it was stored (an object of any serializable type).</summary>
		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}

		/// <summary>An enum value from its number or name.</summary>
		public static object ConvertEnum(object value, Type enumType)
		{
			string text = value as string;
			if (text != null)
				return Enum.Parse(enumType, text, true);
			if (value != null && value.GetType().IsEnum)
				value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
			return Enum.ToObject(enumType, value);
		}
	}
}

// Stand-in for the suite's portable platform (Infragistics.Portable.Components): value-change
// event arguments and the label formatter that applies a composite format string.
using System;
using System.Globalization;

namespace Infragistics.Portable.Components
{
	public delegate void DoubleValueChangedEventHandler(object sender, DoubleValueChangedEventArgs args);

	public class DoubleValueChangedEventArgs : EventArgs
	{
		public DoubleValueChangedEventArgs(double oldValue, double newValue)
		{
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public double OldValue { get; private set; }
		public double NewValue { get; private set; }
	}

	/// <summary>
	/// Formats a value with FormatString, where {0} is the value and {1}, {2}... are the
	/// FormatSpecifiers, e.g. "{0:0.0} {1}" with specifiers { "km" }.
	/// </summary>
	public class BindingFormatter
	{
		public string FormatString { get; set; }
		public object[] FormatSpecifiers { get; set; }

		public string Format(object value)
		{
			if (string.IsNullOrEmpty(this.FormatString))
			{
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			object[] specifiers = this.FormatSpecifiers ?? new object[0];
			object[] args = new object[specifiers.Length + 1];
			args[0] = value;
			Array.Copy(specifiers, 0, args, 1, specifiers.Length);
			try
			{
				return string.Format(CultureInfo.CurrentCulture, this.FormatString, args);
			}
			catch (FormatException)
			{
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}
	}
}

// Stand-in for the suite's numeric editor (Infragistics.Win.UltraWinEditors.UltraNumericEditor): a
// NumericUpDown whose value and limits are taken as any number.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The kind of number a numeric editor takes.</summary>
	public enum NumericType
	{
		Integer,
		Double,
		Decimal,
	}

	public class UltraNumericEditor : NumericUpDown
	{
		private NumericType numericType;

		public UltraNumericEditor()
		{
			this.Minimum = decimal.MinValue;
			this.Maximum = decimal.MaxValue;
		}

		/// <summary>
		/// The value (set as any number, kept within MinValue and MaxValue): an int while the editor
		/// shows no decimal places, as the suite's default integer editor gives, else a double.
		/// </summary>
		public new object Value
		{
			get { return this.DecimalPlaces == 0 ? (object)(int)Math.Max(int.MinValue, Math.Min(int.MaxValue, base.Value)) : (double)base.Value; }
			set { base.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, Convert.ToDecimal(value))); }
		}

		public object MinValue
		{
			get { return this.Minimum; }
			set { this.Minimum = Convert.ToDecimal(value); }
		}

		public object MaxValue
		{
			get { return this.Maximum; }
			set { this.Maximum = Convert.ToDecimal(value); }
		}

		/// <summary>The character shown for empty mask positions.</summary>
		public char PromptChar { get; set; }

		/// <summary>The format of the value shown when not editing (e.g. "###").</summary>
		public string FormatString { get; set; }

		/// <summary>The input mask ("nnn", "-nnn"): its 'n' count gives the digits taken.</summary>
		public string MaskInput { get; set; }

		public bool AlwaysInEditMode { get; set; }

		/// <summary>The kind of number taken: Integer shows no decimal places, Double and Decimal two.</summary>
		public NumericType NumericType
		{
			get { return this.numericType; }
			set
			{
				this.numericType = value;
				this.DecimalPlaces = value == NumericType.Integer ? 0 : 2;
			}
		}

		/// <summary>When the spin buttons show (the NumericUpDown always shows them).</summary>
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

		/// <summary>Selects the whole text.</summary>
		public void SelectAll()
		{
			this.Select(0, this.Text.Length);
		}
	}
}

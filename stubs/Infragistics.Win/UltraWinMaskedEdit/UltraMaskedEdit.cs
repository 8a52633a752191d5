// Stand-in for the suite's masked editor (Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit): a
// MaskedTextBox whose text is read in sections, the runs of digits and of the literals between them
// (so "1:2:5:0" has the sections "1", ":", "2", ":", "5", ":", "0"). With a numeric input mask ("nnn.nn")
// its Value is the number typed.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public class UltraMaskedEdit : MaskedTextBox
	{
		/// <summary>The input mask: one 'n' or '#' per digit, with '-', '.' and ',' (a numeric mask), or none.</summary>
		public string InputMask { get; set; }

		/// <summary>The text, or the number it holds (a double, or null when empty) under a numeric input mask.</summary>
		public object Value
		{
			get
			{
				if (string.IsNullOrEmpty(this.InputMask) || this.InputMask.Trim('n', '#', '-', '.', ',').Length != 0)
					return this.Text;
				double number;
				return double.TryParse(this.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out number) ? (object)number : null;
			}
			set { this.Text = value == null ? string.Empty : value.ToString(); }
		}

		/// <summary>The text's sections in order: each run of digits and each run of literals is one section.</summary>
		public SectionsCollection Sections
		{
			get
			{
				List<Section> sections = new List<Section>();
				string text = this.Text;
				int i = 0;
				while (i < text.Length)
				{
					bool digits = char.IsDigit(text[i]);
					StringBuilder run = new StringBuilder();
					while (i < text.Length && char.IsDigit(text[i]) == digits)
						run.Append(text[i++]);
					sections.Add(new Section(run.ToString()));
				}
				return new SectionsCollection(sections);
			}
		}
	}

	/// <summary>One section of a masked editor's text.</summary>
	public class Section
	{
		private readonly string text;

		internal Section(string text)
		{
			this.text = text;
		}

		/// <summary>The section's text.</summary>
		public string GetText()
		{
			return this.text;
		}
	}

	public class SectionsCollection : ReadOnlyCollection<Section>
	{
		internal SectionsCollection(IList<Section> sections) : base(sections)
		{
		}
	}
}

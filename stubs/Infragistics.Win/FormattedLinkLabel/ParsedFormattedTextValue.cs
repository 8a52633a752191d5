// Stand-in for the suite's formatted text value (Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue):
// text with markup tags, parsed once into the plain text that is drawn.
using System.Net;
using System.Text.RegularExpressions;

namespace Infragistics.Win.FormattedLinkLabel
{
	public class ParsedFormattedTextValue
	{
		private static readonly Regex Tag = new Regex("<br\\s*/?>|<[^>]*>", RegexOptions.IgnoreCase);
		private readonly string formattedText;
		private readonly string plainText;

		public ParsedFormattedTextValue(string formattedText)
		{
			this.formattedText = formattedText ?? string.Empty;
			this.plainText = WebUtility.HtmlDecode(Tag.Replace(this.formattedText, m => m.Value.StartsWith("<br", System.StringComparison.OrdinalIgnoreCase) ? "\n" : string.Empty));
		}

		/// <summary>The text as given, with its markup.</summary>
		public string FormattedText
		{
			get { return this.formattedText; }
		}

		/// <summary>The text without markup (line-break tags become new lines, entities are decoded).</summary>
		public string PlainText
		{
			get { return this.plainText; }
		}

		public override string ToString()
		{
			return this.plainText;
		}
	}
}

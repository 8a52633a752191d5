using Infragistics.Documents;
using Xunit;

namespace Library.Tests
{
	public class TextDocumentCSharpTests
	{
		[Fact]
		public void CustomizedStringComesBackAndUnknownNameGivesNoText()
		{
			TextDocumentCSharpResources.Customizer.SetCustomizedString("LE_Test", "Custom {0}");
			Assert.Equal("Custom 7", TextDocumentCSharpResources.GetString("LE_Test", 7));
			TextDocumentCSharpResources.Customizer.ResetCustomizedString("LE_Test");
			Assert.Equal(string.Empty, TextDocumentCSharpResources.GetString("LE_Test"));
			Assert.Equal(string.Empty, TextDocumentCSharpResources.GetString("NeverCustomized"));
		}
	}
}

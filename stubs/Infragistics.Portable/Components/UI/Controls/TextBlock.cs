// Stand-in for the suite's portable platform (Infragistics.Portable.Components.UI.Controls): a
// single-line text element, positioned by its canvas left/top and drawn with its fill brush.
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Portable.Components.UI.Controls
{
	public class TextBlock : FrameworkElement
	{
		public string Text { get; set; }
		public Brush Fill { get; set; }
		public FontInfo FontInfo { get; set; }
	}
}

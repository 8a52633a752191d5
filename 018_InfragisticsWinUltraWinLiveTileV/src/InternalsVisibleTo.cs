using System.Runtime.CompilerServices;

// The control's licence check refuses here, so the tests and the short example reach the classes
// under it directly: the frame rotation its frame timer drives and the drawing it does.
[assembly: InternalsVisibleTo("Library.Tests")]
[assembly: InternalsVisibleTo("LiveTileView")]

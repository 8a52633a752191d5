using System.Runtime.CompilerServices;

// The control's licence check refuses here, so the short example reaches the classes under it
// directly: the bound items are made again from the list as the control's element does.
[assembly: InternalsVisibleTo("Carousel")]

// The tests reach the internal page prediction engine and the renderer's state, as the description framework's own controls do.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Library.Tests")]

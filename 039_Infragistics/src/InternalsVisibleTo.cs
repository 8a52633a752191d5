using System.Runtime.CompilerServices;

// The tests and the example work on the map's engine under the control, which refuses without a licence.
[assembly: InternalsVisibleTo("Library.Tests")]
[assembly: InternalsVisibleTo("GeographicMap")]

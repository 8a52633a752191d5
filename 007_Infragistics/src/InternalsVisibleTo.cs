using System.Runtime.CompilerServices;

// The tests and the example draw the sparkline under the control, which refuses without a licence.
[assembly: InternalsVisibleTo("Library.Tests")]
[assembly: InternalsVisibleTo("Sparkline")]

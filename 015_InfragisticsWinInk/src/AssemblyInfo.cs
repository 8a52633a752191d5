[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Library.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PenInputPanel")]

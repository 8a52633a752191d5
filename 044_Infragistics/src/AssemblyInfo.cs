[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Library.Tests")]

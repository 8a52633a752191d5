using System.Runtime.CompilerServices;

// The program's tests reach its internal classes (settings, database routines).
[assembly: InternalsVisibleTo("BackgroundMusicSystem.Tests")]

using System.Runtime.CompilerServices;

// The tests check the library's validation and grid filter rules through its internal types.
[assembly: InternalsVisibleTo("Alnonex.Tests")]

using System.Runtime.CompilerServices;

// The quote screens' tests read the charts' panels and series, which are internal.
[assembly: InternalsVisibleTo("Alnonex.Tests")]

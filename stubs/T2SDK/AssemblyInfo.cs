// Stand-in for the T2 trading SDK: the unified sign-in stand-in and the tests reach the server's accounts.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UnifiedLogin")]

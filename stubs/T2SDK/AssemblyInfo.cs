// Stand-in for the T2 trading SDK: the unified sign-in stand-in (stubs/Unified) shares the trading server's accounts.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UnifiedLogin")]

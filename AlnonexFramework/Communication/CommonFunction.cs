using System.Diagnostics;

namespace Alnonex.Framework.Communication
{
    /// <summary>Helpers of the communication layer.</summary>
    public static class CommonFunction
    {
        /// <summary>Line number of the caller in its source file (0 when no debug information is there).</summary>
        public static int FileLineNumber
        {
            get { return new StackFrame(1, true).GetFileLineNumber(); }
        }
    }
}

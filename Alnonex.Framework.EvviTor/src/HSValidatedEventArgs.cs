/*
 * Defines the event-args type used once validation passes, with one shared internal empty
 * instance.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 校验通过后用到的EventArgs
    /// </summary>
    public class HSValidatedEventArgs : EventArgs
    {
        internal static readonly new HSValidatedEventArgs Empty = new HSValidatedEventArgs();
    }
}

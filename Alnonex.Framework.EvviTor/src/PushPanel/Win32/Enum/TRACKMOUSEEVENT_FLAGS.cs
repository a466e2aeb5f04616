/*
 * The underlying type is uint because TME_CANCEL, 0x80000000, exceeds Int32's range.
 */
using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Enum
{
    [Flags]
    internal enum TRACKMOUSEEVENT_FLAGS : uint
    {
        TME_HOVER = 0x00000001,
        TME_LEAVE = 0x00000002,
        TME_QUERY = 0x40000000,
        TME_CANCEL = 0x80000000,
    }
}

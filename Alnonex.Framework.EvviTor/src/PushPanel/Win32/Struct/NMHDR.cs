/*
 * Managed mirror of the Win32 notification header, laid out sequentially for marshaling, with
 * idFrom stored in a pointer-sized field and read back as an int by truncation.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct NMHDR
    {
        internal IntPtr hwndFrom;
        private IntPtr idFromPtr;
        internal int code;

        internal int idFrom
        {
            get { return unchecked((int)this.idFromPtr.ToInt64()); }
            set { this.idFromPtr = new IntPtr(value); }
        }

        /// <summary>
        /// The flag argument is ignored; it only provides a way to build a zeroed header.
        /// </summary>
        internal NMHDR(int flag)
        {
            this.hwndFrom = IntPtr.Zero;
            this.idFromPtr = IntPtr.Zero;
            this.code = 0;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
	/// <summary>
	/// Structure to load Windows Comm Controls
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct INITCOMMONCONTROLSEX
	{
		// Fields
		// Size of this structure in bytes
		internal int dwSize;
		// Flags indicating which classes to be initialized.
		internal int dwICC;

		/// <summary>
		/// dwSize comes from the marshaled size, 8 bytes for two ints, which InitCommonControlsEx
		/// expects to be set.
		/// </summary>
		internal INITCOMMONCONTROLSEX(int flags)
		{
			dwSize = Marshal.SizeOf(typeof(INITCOMMONCONTROLSEX));
			this.dwICC = flags;
		}
	}


}

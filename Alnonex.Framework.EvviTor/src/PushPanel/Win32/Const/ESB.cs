/*
 * Groups scroll-bar arrow flag values in a class that cannot be instantiated.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
	internal class ESB
	{
		private ESB() {}

		// Constants for uArrowFlags
		internal const int ESB_ENABLE_BOTH = 0x0000;
		/// <summary>
		/// Both single-arrow bits together: 0x0001 | 0x0002 = 0x0003.
		/// </summary>
		internal const int ESB_DISABLE_BOTH = 0x0003;

		internal const int ESB_DISABLE_LEFT = 0x0001;

		internal const int ESB_DISABLE_RIGHT = 0x0002;

		/// <summary>
		/// Direction names share values: every left/up name is 0x0001, every right/down name
		/// 0x0002.
		/// </summary>
		internal const int ESB_DISABLE_UP = 0x0001;

		internal const int ESB_DISABLE_DOWN = 0x0002;

		internal const int ESB_DISABLE_LTUP = 0x0001;

		internal const int ESB_DISABLE_RTDN = 0x0002;
	}
}

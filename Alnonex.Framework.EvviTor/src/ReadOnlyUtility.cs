/*
 * Lookups for read-only controls. They decide which keystrokes are blocked, which mouse messages
 * count as user interaction, and which of those may not give the control focus. All three methods
 * are stateless switch tests.
 */
using WinForms = System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 用于判断控件是否是只读状态的帮助类
    /// </summary>
    internal static class ReadOnlyUtility
    {
        /// <summary>
        /// 检查键盘响应时是否超出只读范围
        /// </summary>
        /// <param name="keyData">The keyboard value representing the key pressed.</param>
        public static bool IsReadOnlyKey(WinForms.Keys keyData)
        {
            // The whole keyData value is compared, so only plain Tab, Up, Down and Enter return
            // false. Modified combinations such as Shift+Tab, and every other key, return true.
            switch (keyData)
            {
                case WinForms.Keys.Tab:
                case WinForms.Keys.Up:
                case WinForms.Keys.Down:
                case WinForms.Keys.Enter:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 根据消息id检查鼠标操作时是否超出只读范围
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsReadOnlyMouseMessage(int msg)
        {
            // Context-menu, button and wheel messages return true. Any other message id falls
            // through to false.
            switch (msg)
            {
                case 0x7B: //WinForms.Win32.WM_CONTEXTMENU
                case 0x201: //WinForms.Win32.WM_LBUTTONDOWN
                case 0x202: //WinForms.Win32.WM_LBUTTONUP
                case 0x203: //WinForms.Win32.WM_LBUTTONDBLCLK
                case 0x204: //WinForms.Win32.WM_RBUTTONDOWN
                case 0x205: //WinForms.Win32.WM_RBUTTONUP
                case 0x206: //WinForms.Win32.WM_RBUTTONDBLCLK
                case 0x207: //WinForms.Win32.WM_MBUTTONDOWN
                case 0x208: //WinForms.Win32.WM_MBUTTONUP
                case 0x209: //WinForms.Win32.WM_MBUTTONDBLCLK
                case 0x20A: //WinForms.Win32.WM_MOUSEWHEEL
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 是不允许获得焦点的鼠标消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsFocusOnReadOnlyMouseMessage(int msg)
        {
            // These are the same ids as the left-button down, up and double-click cases above.
            // Right-button, middle-button and wheel messages return false here.
            switch (msg)
            {
                case 0x201:
                case 0x202:
                case 0x203:
                    return true;
            }

            return false;
        }
    }
}

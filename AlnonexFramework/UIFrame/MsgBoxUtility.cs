using System;
using System.Windows.Forms;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>The client's message boxes.</summary>
    public static class MsgBoxUtility
    {
        /// <summary>Shows a tip; then runs <paramref name="showEvent"/> when given.</summary>
        public static DialogResult ShowTips(string message, Action showEvent, bool topMost)
        {
            return Show(message, "提示", MessageBoxIcon.Information, showEvent, topMost);
        }

        /// <summary>Shows an error; then runs <paramref name="showEvent"/> when given.</summary>
        public static DialogResult ShowError(string message, Action showEvent, bool topMost)
        {
            return Show(message, "错误", MessageBoxIcon.Error, showEvent, topMost);
        }

        private static DialogResult Show(string message, string caption, MessageBoxIcon icon, Action showEvent, bool topMost)
        {
            DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1,
                topMost ? MessageBoxOptions.DefaultDesktopOnly : 0);
            if (showEvent != null)
                showEvent();
            return result;
        }
    }
}

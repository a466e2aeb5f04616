/*
 * Static helpers that show modal message boxes with captions from the resource strings ShowTips,
 * ShowWarning, ShowError and ShowConfirm, each pairing a caption with a fixed button set and icon.
 * Most overloads call MessageBox.Show directly and return its DialogResult. The overloads that
 * take an Action instead build an OKForm and pass it the caption and the callback. The class holds
 * no state, and because the Obsolete attribute is given false, callers get a compiler warning
 * rather than an error.
 */
using System;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 消息框提示类
    /// 应用于客户端弹出消息框显示
    /// </summary>
    [Obsolete("该类已被Alnonex.Framework.UIFrame.MsgBoxUtility代替了。", false)]
    public class MessageUtility
    {
        /// <summary>
        ///显示消息框
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult ShowTips(string message)
        {
            return MessageBox.Show(message, Resources.ShowTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        ///显示消息框
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="showEvent">显示后要执行的事件</param>
        public static DialogResult ShowTips(string message, Action showEvent)
        {
            // A fresh OKForm serves each call, and its DialogResult is returned unchanged.
            var frm = new OKForm();
            return frm.Show(message, Resources.ShowTips, null, showEvent);
        }

        /// <summary>
        /// Offers Yes, No and Cancel under the tips caption; callers must handle all three results,
        /// including Cancel when the dialog is closed with Escape.
        /// </summary>
        public static DialogResult ShowTipsYesNoCancel(string message)
        {
            return MessageBox.Show(message, Resources.ShowTips, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// With only Yes and No the box has no Cancel, so the result is Yes or No.
        /// </summary>
        public static DialogResult ShowTipsYesNo(string message)
        {
            return MessageBox.Show(message, Resources.ShowTips, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示警报框
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult ShowWarning(string message)
        {
            return MessageBox.Show(message, Resources.ShowWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 显示警报框
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult ShowWarningYesNo(string message)
        {
            return MessageBox.Show(message, Resources.ShowWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 显示错误框
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult ShowError(string message)
        {
            return MessageBox.Show(message, Resources.ShowError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        ///显示错误框
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="showEvent">显示后要执行的事件</param>
        public static DialogResult ShowError(string message, Action showEvent)
        {
            // Same flow as the ShowTips overload that takes an Action, but under the error
            // caption.
            var frm = new OKForm();
            return frm.Show(message, Resources.ShowError, null, showEvent);
        }

        /// <summary>
        /// 显示错误框
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult ShowErrorYesNo(string message)
        {
            return MessageBox.Show(message, Resources.ShowError, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示是否窗体
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static bool ShowConfirmYesNo(string prompt)
        {
            // Reduces the dialog result to a bool that is true only for Yes.
            return MessageBox.Show(prompt, Resources.ShowConfirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 显示是否窗体
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static DialogResult ShowConfirmYesNoCancel(string prompt)
        {
            // Unlike ShowConfirmYesNo, this returns the raw DialogResult so that Cancel can be
            // told apart from No.
            return MessageBox.Show(prompt, Resources.ShowConfirm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The window the next message belongs to: the active one.
        /// </summary>
        public static Alnonex.Framework.EvviTor.CommonControl.MessageInfo GetMessageInfo()
        {
            // Form.ActiveForm is null when no form of this application is active, so Owner may be
            // null.
            return new Alnonex.Framework.EvviTor.CommonControl.MessageInfo { Owner = Form.ActiveForm };
        }
    }
}

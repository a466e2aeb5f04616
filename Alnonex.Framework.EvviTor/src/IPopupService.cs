using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public interface IPopupService
    {
        /// <summary>
        /// Sets the Visible core.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="newVisible">if set to <c>true</c> [new visible].</param>
        /// <returns></returns>
        bool SetVisibleCore(Control control, bool newVisible);

        /// <summary>
        /// 在FormStyle = FormStyle.CommandMenu;状态下，执行Visible才有效！！！
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="newVisible">if set to <c>true</c> [new visible].</param>
        /// <returns></returns>
        bool SetSimpleVisibleCore(Control control, IntPtr parentForm, bool newVisible);

        /// <summary>
        /// Takes a raw window handle, so windows without a Control wrapper can be updated too.
        /// </summary>
        void UpdateTopMost(IntPtr handle);
    }
}

/*
 * Shows one validation warning tooltip beside a control and keeps it in step with the form that
 * holds it. ShowToolTip first hooks the control's form for closing and visibility changes, and
 * hooks a form for moving. It then disposes any tooltip it showed before and builds a new
 * hsToolTip in the shared container, tagged with the moving form. Closing or hiding a hooked form
 * disposes the tooltip through RemoveToolTip, and moving the tagged form only hides it. The static
 * field tracks one tooltip at a time, so each new call replaces the last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 单据模式下校验工具类
    /// </summary>
    internal static class HSValidateUtlity
    {
        /// <summary>
        /// The tooltip shown last, or null when none is shown. ShowToolTip replaces it and
        /// RemoveToolTip clears it.
        /// </summary>
        private static hsToolTip toolTipForValidate = null;

        #region 绑定
        /// <summary>
        /// 绑定form移动事件.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static Form BindFormMoveEvent(Control c)
        {
            // A control not yet placed on a form gets no handlers, and its tooltip's Tag stays
            // null, so moving never hides that tooltip.
            Form f = c.FindForm();
            if (f == null)
                return null;

            // Each handler is removed before it is added, so repeated ShowToolTip calls leave it
            // attached once. Removing a handler that was never attached does nothing.
            f.FormClosing -= new FormClosingEventHandler(form_FormClosing);
            f.FormClosing += new FormClosingEventHandler(form_FormClosing);

            f.VisibleChanged -= new EventHandler(form_VisibleChanged);
            f.VisibleChanged += new EventHandler(form_VisibleChanged);

            // A form hosted inside another control is moved with its host. In that case the host's
            // form gets the Move handler and is returned, so it becomes the tooltip's Tag that
            // ControlEvent_Move compares against. If the host has no form, null is returned and no
            // Move handler is bound.
            Control parent = f.Parent;
            if (parent != null)
            {
                System.Windows.Forms.Form parentForm = parent.FindForm();
                if (parentForm == null)
                    return null;

                parentForm.Move -= new EventHandler(ControlEvent_Move);
                parentForm.Move += new EventHandler(ControlEvent_Move);

                return parentForm;
            }
            else
            {
                f.Move -= new EventHandler(ControlEvent_Move);
                f.Move += new EventHandler(ControlEvent_Move);
                return f;
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Any hooked form raising this event disposes the current tooltip, whichever form it
        /// belongs to.
        /// </summary>
        private static void form_VisibleChanged(object sender, EventArgs e)
        {
            RemoveToolTip();
        }
        private static void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveToolTip();
        }

        /// <summary>
        /// 当对话框移动的过程中，去除上次显示的提示。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ControlEvent_Move(object sender, EventArgs e)
        {
            // The sender is the form whose Move handler was bound in BindFormMoveEvent.
            Form f = sender as Form;
            if (f != null)
            {
                // Walks every component in the shared container and hides only the tooltips tagged
                // with the moved form. They are hidden, not disposed, so they still count as the
                // current tooltip until the next ShowToolTip or RemoveToolTip.
                foreach (Component item in container.Components)
                {
                    hsToolTip tip = item as hsToolTip;
                    if (tip != null && tip.Tag is Form && (Form)tip.Tag == f)
                    {
                        tip.Hide(f);
                    }
                }
            }
        }

        /// <summary>
        /// Owns the tooltips created by ShowToolTip. ControlEvent_Move searches it, and
        /// RemoveToolTip takes the current tooltip back out.
        /// </summary>
        private static IContainer container = new Container();
        #endregion

        #region 公用方法
        /// <summary>
        /// Does nothing when no tooltip is shown. Clearing Tag first means ControlEvent_Move can no
        /// longer match the tooltip. It then leaves the container, drops its captions and is
        /// disposed.
        /// </summary>
        internal static void RemoveToolTip()
        {
            if (toolTipForValidate != null)
            {
                toolTipForValidate.Tag = null;
                container.Remove(toolTipForValidate);
                toolTipForValidate.RemoveAll();
                toolTipForValidate.Dispose();
                toolTipForValidate = null;
            }
        }

        /// <summary>
        /// 显示气球提示
        /// </summary>
        /// <param name="control"></param>
        /// <param name="messageTitle"></param>
        /// <param name="err"></param>
        internal static void ShowToolTip(Control control, string messageTitle, string err)
        {
            if (control == null) return;
            // Binding happens before the old tooltip is torn down. The returned form, possibly
            // null, becomes the new tooltip's Tag.
            Form form = BindFormMoveEvent(control);
            // The same teardown as RemoveToolTip: only one validation tooltip exists at a time.
            if (toolTipForValidate != null)
            {
                toolTipForValidate.Tag = null;
                container.Remove(toolTipForValidate);
                toolTipForValidate.RemoveAll();
                toolTipForValidate.Dispose();
                toolTipForValidate = null;
            }
            toolTipForValidate = new hsToolTip(container, control);
            toolTipForValidate.Tag = form;
            toolTipForValidate.TagEx = control;

            toolTipForValidate.ToolTipIcon = ToolTipIcon.Warning;
            toolTipForValidate.IsBalloon = HSValidateShowStyleConfig.IsBalloonToolTip;
            toolTipForValidate.ToolTipTitle = messageTitle;
            // The delays are in milliseconds: the tip stays up for 5 s, waits 1 s before first
            // showing on hover, and waits 0.5 s between tips. ShowAlways lets it appear even when
            // the form is not active.
            toolTipForValidate.AutoPopDelay = 5000;
            toolTipForValidate.InitialDelay = 1000;
            toolTipForValidate.ReshowDelay = 500;
            toolTipForValidate.ShowAlways = true;
            Control targetControl = control;
            // For a composite control, the tip points at its first input control. When
            // InputControls is null or empty, it points at the composite itself.
            if (control is IHSComposeControl)
            {
                Control[] inputControls = (control as IHSComposeControl).InputControls;
                if (inputControls != null && inputControls.Length > 0)
                {
                    targetControl = inputControls[0];
                }
            }

            // SetToolTip registers the text for later hovering, and Show displays it at once.
            toolTipForValidate.SetToolTip(targetControl, err);
            toolTipForValidate.Show(err, targetControl);
        }
        #endregion
    }
}

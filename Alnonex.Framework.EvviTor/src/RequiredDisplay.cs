/*
 * Shows a red asterisk label beside an input control while a caller-supplied predicate returns
 * true, and hides it otherwise. The constructor stores the control and its current parent, then
 * routes the control's Layout, TextChanged and LocationChanged events to one handler. Each event
 * re-runs the predicate: on true the label is created on the parent the first time, made visible
 * and repositioned; on false it is only hidden, never removed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 用于控制编辑框或者下拉框是否显示必输项
    /// </summary>
    internal class RequiredDisplay
    {
        private Func<bool> requiredLogicFunc;
        private System.Windows.Forms.Control parentCtrl;
        private System.Windows.Forms.Control requiredCtrl;
        private hsLabel lblRequired;
        internal RequiredDisplay(System.Windows.Forms.Control requiredCtrl,
                                        Func<bool> requiredLogicFunc)
        {
            // A parent is required because the label is added to the parent's Controls; a missing
            // parent is reported under the requiredCtrl name.
            if (requiredCtrl == null || requiredCtrl.Parent == null)
            {
                throw new ArgumentNullException("requiredCtrl");
            }
            if (requiredLogicFunc == null)
            {
                throw new ArgumentNullException("requiredLogicFunc");
            }

            this.requiredCtrl = requiredCtrl;

            // The parent is captured once, so if the control later moves to another parent the
            // label stays on the original one.
            parentCtrl = requiredCtrl.Parent;

            this.requiredLogicFunc = requiredLogicFunc;
            this.requiredCtrl.Layout += new LayoutEventHandler(OnShowOrHideLabel);
            this.requiredCtrl.TextChanged += new EventHandler(OnShowOrHideLabel);
            this.requiredCtrl.LocationChanged += new EventHandler(OnShowOrHideLabel);

            
        }

        void OnShowOrHideLabel(object sender, EventArgs e)
        {
            if (requiredLogicFunc())
            {
                ShowRequiredLabel();
            }
            else
            {
                HideRequiredLabel();
            }
        }
        void ShowRequiredLabel()
        {

            if (parentCtrl == null || parentCtrl.Controls == null)
            {
                return;
            }

            if (lblRequired == null)
            {
                lblRequired = new hsLabel();
                // The appended GUID keeps names distinct when several instances share one parent.
                lblRequired.Name = "lbl_Required_" + parentCtrl.Name + System.Guid.NewGuid().ToString();

                lblRequired.AutoSize = true;
                lblRequired.Padding = new Padding(0);
                lblRequired.Margin = new Padding(0);
                lblRequired.Size = new System.Drawing.Size(2, 23);

                lblRequired.CustomTheme = false;
                lblRequired.ForeColor = Color.Red;
                lblRequired.Text = "*";
                lblRequired.TextAlign = ContentAlignment.MiddleLeft;

                parentCtrl.SuspendLayout();
                parentCtrl.Controls.Add(lblRequired);
                parentCtrl.ResumeLayout(false);
            }

            lblRequired.Visible = true;


            // The label sits one pixel past the control's right edge, top-aligned: a control at
            // X=10 with width 100 gives X=111.
            int x = (requiredCtrl.Location.X + requiredCtrl.Width + 1);
            int y = (requiredCtrl.Location.Y);

            lblRequired.Location = new Point(x, y);
            
        }

        void HideRequiredLabel()
        {
            if (lblRequired != null)
            {
                // The label is kept for reuse by the next show.
                lblRequired.Visible = false;
            }
        }
    }
}

/*
 * Collects the controls that must be validated before a given control, called the sponsor. The
 * search climbs from the sponsor to its nearest ancestor that implements IValidate. It then walks
 * that container depth-first in TabIndex order and stops as soon as it reaches the sponsor.
 * Visible IHSCyclicValidateParticipant controls that do not ask to be skipped are gathered on the
 * way. Hidden controls and their whole subtrees are passed over. A null result means either that
 * no IValidate ancestor exists or that nothing precedes the sponsor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 内部窗体校验参与者循环查找实现
    /// </summary>
    public class HSCyclicValidatorNestedBehavior : IHSCyclicValidatorBehavior
    {
        /// <summary>
        /// 获取发起验证者的父级中实现IUIValidate验证接口的父节点控件
        /// </summary>
        /// <param name="sponsorCtrl">发起验证者</param>
        /// <returns></returns>
        private Control GetParentValidateControl(Control sponsorCtrl)
        {
            Control ctrl = sponsorCtrl.Parent;
            // The climb starts at the parent, so the sponsor never serves as its own container
            // even if it implements IValidate. It returns null when the top of the tree is
            // reached.
            while (ctrl != null && !(ctrl is IValidate))
            {
                ctrl = ctrl.Parent;
            }
            return ctrl;
        }

        #region IHSCyclicValidatorBehavior 成员
        /// <summary>
        /// 从指定validateControl(对象, window, panel, ...)所在的父容器IHSValidateControl中获取所有参与验证的控件
        /// </summary>
        /// <param name="sponsorCtrl">发起验证者</param>
        /// <returns></returns>
        public IEnumerable<Control> GetNeedValidateParticipants(Control sponsorCtrl)
        {
            // A sponsor with no parent cannot have an IValidate ancestor, so the search is
            // skipped.
            if (sponsorCtrl == null || sponsorCtrl.Parent == null)
            {
                return null;
            }
            Control ivalidateCtrl = GetParentValidateControl(sponsorCtrl);
            if (ivalidateCtrl == null)
            {
                return null;
            }
            IEnumerable<Control> validateCtrls = this.GetValidateParticipants(ivalidateCtrl, sponsorCtrl);
            return validateCtrls;
        }
        #endregion

        /// <summary>
        /// 循环遍历查找覆写IUIValidate框架的UE控件/符合要求的控件
        /// </summary>
        /// <param name="ivalidateCtrl"></param>
        /// <param name="sponsorCtrl"></param>
        /// <returns></returns>
        private List<Control> GetValidateParticipants(Control ivalidateCtrl, Control sponsorCtrl)
        {
            List<Control> validateCtrls = new List<Control>();
            Control.ControlCollection subCtrls = ivalidateCtrl.Controls;
            if (subCtrls != null)
            {
                // A true result means the sponsor was reached, and everything after it in tab
                // order is left out. Example: children are A (a participant, TabIndex 0), a panel
                // holding B and the sponsor (TabIndex 1), and C (TabIndex 2). The result is [A,
                // B], and C is never visited.
                foreach (Control subCtrl in subCtrls.Cast<Control>().OrderBy(p => p.TabIndex))
                {
                    bool result = this.GetSubValidateParticipants(subCtrl, sponsorCtrl, ref validateCtrls);
                    if (result)
                    {
                        break;
                    }
                }
            }
            // An empty list becomes null, so callers get null both for "no container" and for "no
            // participants".
            if (validateCtrls.Count == 0)
            {
                return null;
            }
            return validateCtrls;
        }

        /// <summary>
        /// 遍历获取发起者的覆盖IUIValidate框架的UE控件/符合要求的控件
        /// </summary>
        /// <param name="curCtrl"></param>
        /// <param name="sponsorCtrl"></param>
        /// <param name="validateCtrls"></param>
        /// <returns></returns>
        private bool GetSubValidateParticipants(Control curCtrl, Control sponsorCtrl, ref List<Control> validateCtrls)
        {
            if (curCtrl.Visible)
            {
                // The sponsor is compared before the participant test, so it is never added to its
                // own list.
                if (curCtrl == sponsorCtrl)
                {
                    return true;
                }
                else if (curCtrl is IHSCyclicValidateParticipant)
                {
                    IHSCyclicValidateParticipant ui_ctrl = curCtrl as IHSCyclicValidateParticipant;
                    if (!ui_ctrl.EnableSkipCyclicValidate)
                    {
                        validateCtrls.Add(curCtrl);
                    }
                }
                else if (curCtrl.HasChildren)
                {
                    // The walk descends only into containers that are not participants themselves,
                    // so controls nested inside a participant are never collected separately.
                    foreach (Control subCtrl in curCtrl.Controls.Cast<Control>().OrderBy(p=>p.TabIndex))
                    {
                        if (GetSubValidateParticipants(subCtrl, sponsorCtrl, ref validateCtrls))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}

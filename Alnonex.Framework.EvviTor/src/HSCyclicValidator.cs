using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The cyclic validation (CV) flow of one sponsor control: when the sponsor gets the focus, the
    /// participants before it (found by the configured behavior) are checked in tab order; the first
    /// that fails is marked, its message shown, and it takes the focus back if it asks to.
    /// </summary>
    internal class HSCyclicValidator
    {
        private Control sponsorCtrl;

        public HSCyclicValidator(Control sponsorCtrl)
        {
            //设计时不进行事件和生存期附加代码
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            if (!HSValidateConfiguration.IsHSCyclicValidate)
                return;

            if (sponsorCtrl == null || !(sponsorCtrl is IHSCyclicValidateSponsor))
                return;

            this.sponsorCtrl = sponsorCtrl;
            this.sponsorCtrl.GotFocus += new EventHandler(sponsorCtrl_GotFocus);
            this.sponsorCtrl.Disposed += new EventHandler(sponsorCtrl_Disposed);
        }

        private void sponsorCtrl_Disposed(object sender, EventArgs e)
        {
            this.sponsorCtrl.GotFocus -= sponsorCtrl_GotFocus;
            this.sponsorCtrl.Disposed -= sponsorCtrl_Disposed;
        }

        private void sponsorCtrl_GotFocus(object sender, EventArgs e)
        {
            if (!((IHSCyclicValidateSponsor)this.sponsorCtrl).EnableFireCyclicValidate)
                return;

            this.Validate();
        }

        /// <summary>
        /// Checks the participants before the sponsor; false at the first that fails.
        /// </summary>
        internal bool Validate()
        {
            IHSCyclicValidatorBehavior behavior = HSValidateServiceLocator.Instance.GetServiceFactory().GetCyclicValidatorBehavior();
            IEnumerable<Control> participants = behavior.GetNeedValidateParticipants(this.sponsorCtrl);
            if (participants == null)
                return true;

            foreach (Control ctrl in participants)
            {
                IHSCyclicValidateParticipant participant = ctrl as IHSCyclicValidateParticipant;
                string errorMsg;
                bool isOk = participant.DoValidate(out errorMsg);
                participant.SetValid(isOk);
                if (isOk)
                {
                    participant.DoValidated();
                    continue;
                }

                HSValidateUtlity.ShowToolTip(ctrl, "提示", errorMsg);
                if (participant.IsFocusErrorControl)
                {
                    ctrl.Focus();
                }
                return false;
            }
            return true;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The nested CV behavior of the NotAllowDisabled service mode: like HSCyclicValidatorNestedBehavior,
    /// but disabled participants are left out of the check.
    /// </summary>
    internal class HSCyclicValidatorNestedEnabledBehavior : IHSCyclicValidatorBehavior
    {
        private readonly HSCyclicValidatorNestedBehavior nestedBehavior = new HSCyclicValidatorNestedBehavior();

        public IEnumerable<Control> GetNeedValidateParticipants(Control sponsorCtrl)
        {
            IEnumerable<Control> participants = nestedBehavior.GetNeedValidateParticipants(sponsorCtrl);
            if (participants == null)
            {
                return null;
            }
            List<Control> enabledParticipants = participants.Where(p => p.Enabled).ToList();
            return enabledParticipants.Count == 0 ? null : enabledParticipants;
        }
    }

    /// <summary>
    /// The auto-validate provider of the NotAllowDisabled service mode: disabled controls are not checked.
    /// </summary>
    internal class AutoValidateEnabledProvider : AutoValidateProvider
    {
        public AutoValidateEnabledProvider(IAutoValidateRaiser raisedAutoValidateCtrl)
            : base(raisedAutoValidateCtrl)
        {
        }

        protected override void GetSubValidateParticipants(Control curCtrl, ref List<IHSCyclicValidateParticipant> validateCtrls)
        {
            if (!curCtrl.Enabled)
            {
                return;
            }
            base.GetSubValidateParticipants(curCtrl, ref validateCtrls);
        }
    }
}

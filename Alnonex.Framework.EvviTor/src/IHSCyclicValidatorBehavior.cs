/*
 * Strategy that, given the control that starts validation, returns the controls that must be
 * validated.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    //对一种CV验证流程中的参与者集合的查找方式的约定
    //一般来说可以以被焦点的控件为入口
    public interface IHSCyclicValidatorBehavior
    {
        IEnumerable<Control> GetNeedValidateParticipants(Control sponsorCtrl);
    }
}

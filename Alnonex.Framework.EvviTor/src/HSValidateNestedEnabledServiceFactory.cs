/*
 * Supplies the validation services for an ordinary edit window. Each call builds a new
 * AutoValidateEnabledProvider bound to the given raiser or a new
 * HSCyclicValidatorNestedEnabledBehavior, and the factory keeps no state between calls.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 普通编辑窗口，校验控件时忽略ToolStrip上的控件
    /// </summary>
    internal class HSValidateNestedEnabledServiceFactory : IHSValidateServiceFactory
    {
        #region IHSValidateServiceFactory 成员

        public IAutoValidateProvider GetAutoValidateProvider(IAutoValidateRaiser raisedAutoValidateCtrl)
        {
            return new AutoValidateEnabledProvider(raisedAutoValidateCtrl);
        }

        public IHSCyclicValidatorBehavior GetCyclicValidatorBehavior()
        {
            return new HSCyclicValidatorNestedEnabledBehavior();
        }

        #endregion
    }
}

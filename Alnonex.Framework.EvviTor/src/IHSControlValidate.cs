/*
 * Validation contract: DoValidate returns the result and an error text, SetValid marks the state,
 * and the events surround the check.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    //所有可验证控件均需实现该接口，为经典验证流程服务。
    internal interface IHSControlValidate
    {
        bool DoValidate(out string errorMsg);

        void DoValidated();

        void SetValid(bool isValid);

        event EventHandler<HSValidatingEventArgs> HSValidating;

        event EventHandler<HSValidatedEventArgs> HSValidated;

        bool EnableInstantValidation { get; }
    }
}

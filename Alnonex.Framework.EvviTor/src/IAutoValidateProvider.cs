/*
 * Contract for objects that supply custom event arguments, clear expired validators and raise
 * automatic validation, which returns a bool.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 用来支持自动校验功能的接口。
    /// </summary>
    public interface IAutoValidateProvider
    {
        AutoValidateCustomEventArgs CustomEventArgs
        {
            get;
        }

        void ClearExpiredValidators();

        bool RaiseAutoValidate();
    }
}

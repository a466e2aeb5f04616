/*
 * Two roles in the cyclic validation flow: participants validate like IHSControlValidate and add
 * skip and focus-on-error flags, while sponsors start it. GotFocus and Validating match Control's
 * events in name and type, so a Control subclass provides them through inheritance.
 */
using System;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    //可以作为CV流程中公共验证参与者的控件都应该实现的接口，
    //用于简化CV流程的处理
    
    public interface IHSCyclicValidateParticipant
    {
        //这个前5个成员的语义完全同IHSControlValidate
        bool DoValidate(out string errorMsg);

        void DoValidated();

        void SetValid(bool isValid);

        event EventHandler<HSValidatingEventArgs> HSValidating;

        event EventHandler<HSValidatedEventArgs> HSValidated;

        //新增的在CV验证流程中控制下面交互行为
        bool EnableSkipCyclicValidate { get;}

        bool IsFocusErrorControl { get;}
    }

    //在CV验证流程中充当发起者的控件所要实现的接口
    public interface IHSCyclicValidateSponsor
    {
        bool EnableFireCyclicValidate { get;}

        event EventHandler GotFocus;

        event CancelEventHandler Validating;
    }
}

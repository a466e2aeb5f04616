/*
 * Runs validation for the controls that share a container with a raiser control, through the
 * nearest ancestor that implements IValidate. RaiseAutoValidate picks one of three modes from
 * HSValidateConfiguration. The two HS modes walk the container's visible descendants in TabIndex
 * order, register one custom validator per found control under this instance's group name, then
 * ask the ancestor to validate that group; the common mode only asks for the group to be
 * validated. The group name is fixed at construction and shared by every registration, every
 * DoValidate call and ClearExpiredValidators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Control自动检查通知类
    /// 本类用于自动检查控件所在容器后代控件上的任意实现了验证功能的接口（实现了IAutoValidateParticipant接口的控件）
    /// </summary>
    public class AutoValidateProvider : IAutoValidateProvider
    {
        #region Fields

        /// <summary>
        /// The control whose container is searched; the constructor requires it and its Parent to
        /// be non-null.
        /// </summary>
        private IAutoValidateRaiser raisedAutoValidateCtrl;
        /// <summary>
        /// 只读，标识一组非周期性的验证器
        /// </summary>
        private readonly string Readonly_GroupName = "";

        #endregion Fields

        #region CTOR

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="raisedAutoValidateCtrl">引起自动验证的Control对象</param>
        public AutoValidateProvider(IAutoValidateRaiser raisedAutoValidateCtrl)
        {
            // A raiser without a parent has no container to search and no ancestor to find, so
            // that case also fails with ArgumentNullException.
            if (raisedAutoValidateCtrl == null || raisedAutoValidateCtrl.Parent == null)
                throw new ArgumentNullException("raisedAutoValidateCtrl");

            this.raisedAutoValidateCtrl = raisedAutoValidateCtrl;
            // Joins a new GUID and the current tick count, so each provider gets a group name of
            // its own and its registrations stay apart from other providers' in the same ancestor.
            Readonly_GroupName = Guid.NewGuid().ToString() + ";" + DateTime.Now.Ticks;
            // The ancestor is looked up once here for the event arguments; every later method
            // looks it up again.
            this.CustomEventArgs = new AutoValidateCustomEventArgs(this.GetParentValidate(), this.Readonly_GroupName);
        }

        #endregion CTOR
        /// <summary>
        /// 查找本控件所在Panel上可以具有Validate功能的父控件
        /// 使用本控件的父节点往上遍历，知道找到一个具有Validate功能的父控件为止
        /// </summary>
        /// <returns>提供Validate控件</returns>
        protected IValidate GetParentValidate()
        {
            // The search starts at the raiser's parent, not the raiser itself, and climbs until it
            // meets an IValidate or passes the top-level control, in which case the result is
            // null.
            Control parentCtrl = this.raisedAutoValidateCtrl.Parent;
            while (parentCtrl != null)
            {
                if (parentCtrl is IValidate)
                    break;
                parentCtrl = parentCtrl.Parent;
            }

            return parentCtrl as IValidate;
        }

        /// <summary>
        /// 清空指定界面上的所有未被引用的验证器
        /// 未被引用的验证器是指在控件上没有定义验证的验证器
        /// </summary>
        public void ClearExpiredValidators()
        {
            IValidate parentValidater = this.GetParentValidate();
            // Removes every validator tagged with this provider's group, including those
            // registered by earlier RaiseAutoValidate calls.
            parentValidater.RemoveValidaters(this.Readonly_GroupName);
        }
        /// <summary>
        /// 用于引起验证器执行验证操作的方法
        /// </summary>
        /// <returns>验证的结果，如果验证成功则返回true</returns>
        public bool RaiseAutoValidate()
        {
            // Cyclic mode is checked first, so when both configuration flags are set the
            // control-mode path is not reached.
            if (HSValidateConfiguration.IsHSCyclicValidate)
            {
                return RaiseHSCyclicValidate();
            }

            if (HSValidateConfiguration.IsHSControlValidate)
            {
                return RaiseHSControlValidate();
            }

            return this.RaiseCommonValidate();
        }

        /// <summary>
        /// Searches under the regional container when one is set, otherwise under the raiser's
        /// parent, whose collection also holds the raiser itself. Each level is visited in TabIndex
        /// order, so the list comes out in depth-first tab order; OrderBy is stable, so equal
        /// TabIndex values keep their collection order.
        /// </summary>
        private List<IHSCyclicValidateParticipant> GetValidateParticipants()
        {
            List<IHSCyclicValidateParticipant> validateCtrls = new List<IHSCyclicValidateParticipant>();
            Control.ControlCollection ctrls = null;
            if (this.raisedAutoValidateCtrl.RegionalValidateContainer == null)
            {
                ctrls = this.raisedAutoValidateCtrl.Parent == null ? null : this.raisedAutoValidateCtrl.Parent.Controls;
            }
            else
            {
                ctrls = this.raisedAutoValidateCtrl.RegionalValidateContainer.Controls;
            }

            if (ctrls != null)
            {
                foreach (Control subCtrl in ctrls.Cast<Control>().OrderBy(p => p.TabIndex))
                {
                    GetSubValidateParticipants(subCtrl, ref validateCtrls);
                }
            }

            return validateCtrls;
        }

        /// <summary>
        /// Hidden controls are skipped with their whole subtree. A participant is added unless
        /// EnableSkipCyclicValidate is set, and either way its children are not searched; only
        /// non-participants are descended into. A visible panel holding participants with TabIndex
        /// 2 and 1 plus a hidden one yields the tab-1 then the tab-2 participant.
        /// </summary>
        protected virtual void GetSubValidateParticipants(Control curCtrl, ref List<IHSCyclicValidateParticipant> validateCtrls)
        {
            if (curCtrl.Visible)
            {
                if (curCtrl is IHSCyclicValidateParticipant)
                {
                    IHSCyclicValidateParticipant ctrl = curCtrl as IHSCyclicValidateParticipant;
                    if (!ctrl.EnableSkipCyclicValidate)
                    {
                        validateCtrls.Add(ctrl);
                    }
                }
                else if (curCtrl.HasChildren)
                {
                    foreach (Control subCtrl in curCtrl.Controls.Cast<Control>().OrderBy(p => p.TabIndex))
                    {
                        GetSubValidateParticipants(subCtrl, ref validateCtrls);
                    }
                }
            }
        }

        /// <summary>
        /// Same root choice and tab-order walk as GetValidateParticipants, but collecting
        /// IHSControlValidate controls.
        /// </summary>
        private List<IHSControlValidate> GetControlValidates()
        {
            List<IHSControlValidate> validateCtrls = new List<IHSControlValidate>();
            Control.ControlCollection ctrls = null;
            if (this.raisedAutoValidateCtrl.RegionalValidateContainer == null)
            {
                ctrls = this.raisedAutoValidateCtrl.Parent == null ? null : this.raisedAutoValidateCtrl.Parent.Controls;
            }
            else
            {
                ctrls = this.raisedAutoValidateCtrl.RegionalValidateContainer.Controls;
            }

            if (ctrls != null)
            {
                foreach (Control subCtrl in ctrls.Cast<Control>().OrderBy(p => p.TabIndex))
                {
                    GetSubControlValidates(subCtrl, ref validateCtrls);
                }
            }

            return validateCtrls;
        }

        private void GetSubControlValidates(Control curCtrl, ref List<IHSControlValidate> validateCtrls)
        {
            if (curCtrl.Visible)
            {
                if (curCtrl is IHSControlValidate)
                {
                    IHSControlValidate ctrl = curCtrl as IHSControlValidate;
                    // Unlike the cyclic walk, a control is included only when it opts in through
                    // EnableInstantValidation; an excluded one still stops the search of its
                    // children.
                    if (ctrl.EnableInstantValidation)
                    {
                        validateCtrls.Add(ctrl);
                    }
                }
                else if (curCtrl.HasChildren)
                {
                    foreach (Control subCtrl in curCtrl.Controls.Cast<Control>().OrderBy(p => p.TabIndex))
                    {
                        GetSubControlValidates(subCtrl, ref validateCtrls);
                    }
                }
            }
        }

        private bool RaiseHSCyclicValidate()
        {
            IValidate validater = this.GetParentValidate();
            List<IHSCyclicValidateParticipant> participants = this.GetValidateParticipants();

            // Without an IValidate ancestor nothing is registered and the result is false.
            if (validater == null || participants == null)
            {
                return false;
            }

            UIValidater v = null;
            foreach (IHSCyclicValidateParticipant p in participants)
            {
                // Each delegate captures its own control through this variable, so validation
                // later runs against the matching participant.
                IHSCyclicValidateParticipant targetCtrl = p;
                // A new validator is added per participant on every call; ClearExpiredValidators
                // is the method here that removes the group's validators.
                v = validater.AddCustomValidator(delegate
                {
                    ValidatingResult result = new ValidatingResult();

                    // The participant itself is reported as the error control, so a failure points
                    // at the control that produced it.
                    result.ErrorControls = new Control[] { targetCtrl as Control };
                    string errorMsg = "";

                    result.Success = targetCtrl.DoValidate(out errorMsg);

                    // The valid state is pushed back to the control on both outcomes, while
                    // DoValidated runs only after success.
                    targetCtrl.SetValid(result.Success);
                    if (result.Success)
                    {
                        targetCtrl.DoValidated();
                    }

                    result.ErrorMessage = errorMsg;
                    return result;
                });

                // Tagged with the group name so that DoValidate below and RemoveValidaters select
                // these validators.
                v.GroupName = this.Readonly_GroupName;
                v.IsEnable = true;
            }

            // The overall result comes from the ancestor validating the whole group, not from the
            // delegates directly.
            return validater.DoValidate(this.Readonly_GroupName);
        }

        private bool RaiseHSControlValidate()
        {
            IValidate validater = this.GetParentValidate();
            List<IHSControlValidate> validaters = this.GetControlValidates();

            if (validater == null || validaters == null)
            {
                return false;
            }

            UIValidater v = null;
            foreach (IHSControlValidate p in validaters)
            {
                IHSControlValidate targetCtrl = p;
                v = validater.AddCustomValidator(delegate
                {
                    ValidatingResult result = new ValidatingResult();

                    result.ErrorControls = new Control[] { targetCtrl as Control };
                    string errorMsg = "";

                    result.Success = targetCtrl.DoValidate(out errorMsg);

                    targetCtrl.SetValid(result.Success);
                    if (result.Success)
                    {
                        targetCtrl.DoValidated();
                    }

                    result.ErrorMessage = errorMsg;
                    return result;
                });

                v.GroupName = this.Readonly_GroupName;
                v.IsEnable = true;
            }

            return validater.DoValidate(this.Readonly_GroupName);
        }

        private bool RaiseCommonValidate()
        {
            
            IValidate validater = this.GetParentValidate();

            

            return validater.DoValidate(this.Readonly_GroupName);
        }

        /// <summary>
        /// 获取自定义验证控件的事件参数
        /// </summary>
        public AutoValidateCustomEventArgs CustomEventArgs { get; private set; }
    }
}

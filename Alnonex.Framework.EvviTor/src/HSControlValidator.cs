/*
 * Connects a control that implements IHSControlValidate to the validation event of a second
 * control. When that event fires, it runs the control's own check, writes the outcome back with
 * SetValid, and then either shows a tooltip with the error text or raises the success
 * notification. The constructor picks the hook: an hsComboBox supplies its own
 * hsComboBoxValidating event, and any other control its standard Validating event. Both paths end
 * in the same handler, and the subscriptions are removed when the bound control is disposed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    #region HSControlValidator
    /// <summary>
    /// 系统默认控件验证类
    /// </summary>
    internal class HSControlValidator
    {
        //实现IHSControlValidate接口的控件
        private IHSControlValidate  validateCtrl;
        //绑定事件的控件
        private Control eventBindCtrl;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="implementIHSControlValidateCtrl">实现IHSControlValidate接口的控件</param>
        /// <param name="eventBindCtrl">绑定相关效验事件的控件</param>
        public HSControlValidator(Control implementIHSControlValidateCtrl, Control eventBindCtrl)
        {
            //设计时不进行事件和生存期附加代码
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            //是否启用自动至效验
            if (!HSValidateConfiguration.IsHSControlValidate)
                return;

            // With a null argument the constructor returns before either field is set, so nothing
            // is attached.
            if (implementIHSControlValidateCtrl == null ||eventBindCtrl == null)
                return;

            //绑定控件必须要实现IHSControlValidate接口
            if (!(implementIHSControlValidateCtrl is IHSControlValidate))
                return;

            this.validateCtrl = implementIHSControlValidateCtrl as IHSControlValidate;
            this.eventBindCtrl = eventBindCtrl;

            // Only one of the two events is subscribed per instance, because hsComboBox validates
            // through its own event instead of Validating.
            if (this.eventBindCtrl is hsComboBox)
            {
                ((this.eventBindCtrl as hsComboBox)).hsComboBoxValidating += new EventHandler(HSControlValidator_hsComboBoxValidating);
            }
            else
            {
                this.eventBindCtrl.Validating += new CancelEventHandler(eventBindCtrl_Validating);
            }
            // Disposed triggers the matching unsubscription, so the bound control's event lists
            // stop holding this validator once the control goes away.
            this.eventBindCtrl.Disposed += new EventHandler(eventBindCtrl_Disposed);
        }

        private void eventBindCtrl_Disposed(object sender, EventArgs e)
        {
            // Mirrors the constructor's choice of event so that the handler removed is the one
            // that was added.
            if (sender is hsComboBox)
            {
                ((this.eventBindCtrl as hsComboBox)).hsComboBoxValidating -= HSControlValidator_hsComboBoxValidating;
            }
            else
            {
                // A new delegate built from the same target and method compares equal to the one
                // added earlier, so this removes that subscription.
                this.eventBindCtrl.Validating -= new CancelEventHandler(eventBindCtrl_Validating);
            }
            this.eventBindCtrl.Disposed -= eventBindCtrl_Disposed;
        }


        /// <summary>
        /// Combo validation goes through ManualFireValidating, which repeats the design-time and
        /// configuration checks before calling the common handler.
        /// </summary>
        void HSControlValidator_hsComboBoxValidating(object sender, EventArgs e)
        {
            //因为hsComboBox同时支持下拉框以及编辑框的校验，不知道哪种情况下触发的校验，所以可以完全退化为编辑框
            //的设计，框架不用继续修改啦
            this.ManualFireValidating();
        }

        private void eventBindCtrl_Validating(object sender, CancelEventArgs e)
        {
            // With instant validation off, the control is neither checked nor repainted, and no
            // tooltip appears.
            if (!this.validateCtrl.EnableInstantValidation)
                return;
            string errorMsg = "";

            // errorMsg is read only when the check fails; e.Cancel is never set, so a failed check
            // does not hold focus in the control.
            bool isOk = this.validateCtrl.DoValidate(out errorMsg);
            //设置IsValid属性，默认会触发控件重绘方法
            this.validateCtrl.SetValid(isOk);

            if (!isOk)
            {
                Control ctrl = sender as Control;
                // The tooltip is anchored to the sender; in the manual path the sender is
                // eventBindCtrl itself.
                HSValidateUtlity.ShowToolTip(ctrl,"提示", errorMsg);
            }
            else
            {
                // The success notification is raised after every passing check, once per
                // validating event.
                this.validateCtrl.DoValidated();
            }
        }

        #region 手动方式变动时候触发其事件
        /// <summary>
        /// 有的时候因特殊需求IHSControlValidate实现类需要在对象方法
        /// eventBindCtrl实现中手动触发
        /// 特殊使用类(DropDownTreeViewController-->中的SelectItem操作触发)
        /// </summary>
        internal void ManualFireValidating()
        {
            //设计时不进行事件和生存期附加代码
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            //是否启用自动至效验
            if (!HSValidateConfiguration.IsHSControlValidate)
                return;

            // A fresh CancelEventArgs is passed, and its Cancel flag is not read afterwards.
            this.eventBindCtrl_Validating(this.eventBindCtrl, new CancelEventArgs());
        } 
        #endregion
    }

    #endregion
}

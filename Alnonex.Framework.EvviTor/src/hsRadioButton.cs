/*
 * A RadioButton that combines theme colors with hooks for a validation framework. Theming works as
 * in the other themed controls: the static defaults are applied at construction, the theme is
 * reapplied on HSTheme or CustomTheme assignment, and an explicit BackColor or ForeColor turns
 * theming off. Validation runs through the HSValidating event, and both validation interfaces
 * funnel into the same DoValidate. The cyclic path also records Checked on success and raises
 * HSValidated only when that recorded value changed. SetValid on either interface updates IsValid
 * and repaints. Reset and Clear drop the recorded value, and WndProc draws focus cues that Windows
 * would otherwise hide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsRadioButton), "RadioButton.hsRadioButton.bmp")]
    [ToolboxItem(true), ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsRadioButton : RadioButton, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        /// <summary>
        /// Built in the constructor with this control as its only argument.
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;

        /// <summary>
        /// Receives this control twice, once for each of its constructor parameters.
        /// </summary>
        private HSControlValidator ctrlValidator;
        private HSControl_THEME hsTheme;
        /// <summary>
        /// Changed only through the private IsValid setter, which also repaints.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Backing delegate for HSValidated. The accessors below update it with a compare-exchange
        /// loop instead of a lock.
        /// </summary>
        private EventHandler<HSValidatedEventArgs> hsValidatedHandler;
        /// <summary>
        /// Backing delegate for HSValidating. Every interface event is routed here through the
        /// public event.
        /// </summary>
        private EventHandler<HSValidatingEventArgs> hsValidatingHandler;
        #region 成员变量

        /// <summary>
        /// 主题
        /// 单选框主题
        /// </summary>
        bool useCustomTheme = true;


        /// <summary>
        /// 存储校验的值
        /// </summary>
        ValidatedValuePair<bool> validatedValuePair = new ValidatedValuePair<bool>();

        /// <summary>
        /// Read only through IHSControlValidate.EnableInstantValidation.
        /// </summary>
        private bool enableInstantValidation = true;

        private bool enableSkipCyclicValidate = false;

        /// <summary>
        /// Exposed to the cyclic validator through IHSCyclicValidateSponsor.
        /// </summary>
        private bool enableFireCyclicValidate = true;

        private bool isFocusErrorControl = false;

        /// <summary>
        /// Drives all three IHSSkipSupport answers through IsSkipNextControl.
        /// </summary>
        private bool isSkipNextControl = true;

        private object tagEx = null;

        #endregion

        #region 构造函数

        public hsRadioButton()
            : base()
        {
            // Both validators get this control before InitDefault sets any colors.
            ctrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);
            this.InitDefault();
        }

        #endregion

        /// <summary>
        /// Static default colors, used by the constructor and by SetControlTheme in the designer.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_RadioButton_BackColor;
            base.ForeColor = ControlTheme.Static_RadioButton_ForeColor;
        }

        /// <summary>
        /// 通过皮肤配置设置控件的样式
        /// </summary>
        private void SetControlTheme()
        {
            // With theming off, both colors keep whatever values were last set explicitly.
            if (this.CustomTheme)
            {
                //UI设计器里面手动设置背景颜色
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                // If no theme is found, both colors stay as they are.
                if (theme == null) return;
                base.BackColor = theme.RadioButton_BackColor;
                base.ForeColor = theme.RadioButton_ForeColor;
            }
        }

        #region 重写父类属性背景色
        /// <summary>
        /// 重写父类的属性：背景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Transparent")]
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the current color changes nothing and leaves theming on.
                if (base.BackColor == value) return;
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// 重写父类的属性：前景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        public new System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Same rule as BackColor: only a real change turns theming off.
                if (base.ForeColor == value) return;
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 自定义的属性：是否启动系统主题
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("是否启用系统主题样式")]
        [DefaultValue(true), Category("Data")]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 隐藏主题属性
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        #endregion

        #region IHSControlValidator 成员
        /// <summary>
        /// 设置控件的数据有效性
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            // Both SetValid variants go through IsValid, so a status change always repaints.
            this.IsValid = isValid;
        }

        /// <summary>
        /// 执行校验
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            // Starts empty so the out parameter is set even when no handler is attached.
            errorMsg = "";

            bool validResult = true;

            if (validResult)
            {
                //校验事件
                if (this.hsValidatingHandler != null)
                {
                    // The args are created with true. All subscribers share them and run in order,
                    // so with several handlers the Result and ErrorMessage written last become the
                    // outcome.
                    HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                    this.hsValidatingHandler(this, e);

                    validResult = e.Result;
                    errorMsg = e.ErrorMessage;
                }
            }
            return validResult;
        }

        /// <summary>
        /// 执行校验成功后
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.hsValidatedHandler != null)
            {
                // HSValidatedEventArgs.Empty is passed because the event carries no data.
                this.hsValidatedHandler.Invoke(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// 校验事件
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add
            {
                // Forwarding to the public event keeps one delegate list for every way of
                // subscribing.
                this.HSValidating += value;
            }
            remove
            {
                this.HSValidating -= value;
            }
        }

        /// <summary>
        /// 校验成功后事件
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add
            {
                this.HSValidated += value;
            }
            remove
            {
                this.HSValidated -= value;
            }
        }

        /// <summary>
        /// 是否启用控件即时校验
        /// </summary>
        bool IHSControlValidate.EnableInstantValidation
        {
            // Read-only view of the public property, whose setter stays on the class.
            get { return this.EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidatorParticipant 成员

        /// <summary>
        /// 设置控件的数据有效性(通过循环校验机制方式)
        /// </summary>
        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Runs the same handler-based check as IHSControlValidate. Only a passing result
            // stores Checked as the validated value.
            bool result = (this as IHSControlValidate).DoValidate(out errorMsg);
            if (result)
            {
                this.validatedValuePair.SetValidatedValue(this.Checked);
            }
            return result;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // Unlike IHSControlValidate.DoValidated, this path raises HSValidated only when the
            // stored pair reports a change. It therefore depends on DoValidate having stored
            // Checked first.
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                (this as IHSControlValidate).DoValidated();
            }
        }

        /// <summary>
        /// 是否启用跳过循环校验
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            // Tells the cyclic validator whether this control is passed over when it sits in the
            // queue.
            get { return this.EnableSkipCyclicValidate; }
        }

        /// <summary>
        /// 是否聚焦错误控件
        /// </summary>
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            // Tells the cyclic validator whether to move focus here when validation fails.
            get { return this.IsFocusErrorControl; }
        }

        /// <summary>
        /// 校验事件
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add
            {
                // Same shared handler list as the public HSValidating event.
                this.HSValidating += value;
            }
            remove
            {
                this.HSValidating -= value;
            }
        }

        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add
            {
                // Same shared handler list as the public HSValidated event.
                this.HSValidated += value;
            }
            remove
            {
                this.HSValidated -= value;
            }
        }

        #endregion

        #region IHSCyclicValidateSponsor 成员

        /// <summary>
        /// 控件是否发起循环校验
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            // Reads the internal flag, which is hidden from the property grid.
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// 获取得焦点
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add
            {
                // Forwards to the standard Control.GotFocus event so a sponsor can react when this
                // control gains focus.
                this.GotFocus += value;
            }
            remove
            {
                this.GotFocus -= value;
            }
        }

        /// <summary>
        /// 失去焦点
        /// </summary>
        event System.ComponentModel.CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add
            {
                // Forwards to the standard WinForms Validating event, so a sponsor can cancel the
                // focus change through CancelEventArgs.
                this.Validating += value;
            }
            remove
            {
                this.Validating -= value;
            }
        }

        #endregion

        #region 校验

        /// <summary>
        /// 是否通过数据校验
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        System.ComponentModel.Browsable(false)]
        internal bool IsValid
        {
            get
            {
                return this.isValid;
            }
            // Invalidate forces a repaint so the drawn state follows the new validity.
            private set
            {
                this.isValid = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 重置校验值
        /// </summary>
        public new void Reset()
        {
            // Clears only the stored validated value and leaves Checked untouched.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        ///清空选项，并重置校验值
        /// </summary>
        public new void Clear()
        {
            // Unchecking raises CheckedChanged if the button was checked, and that happens before
            // the stored value is reset.
            this.Checked = false;
            this.Reset();
        }

        #endregion

        #region 校验

        /// <summary>
        /// 数据校验
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            add
            {
                EventHandler<HSValidatingEventArgs> snapshot;
                // Takes a snapshot, builds the combined list from it, and publishes it only if the
                // field still holds the snapshot. CompareExchange returns the value it found, so a
                // concurrent change makes that differ from the snapshot and the loop retries on
                // the newer list.
                EventHandler<HSValidatingEventArgs> hsValidatingHandler = this.hsValidatingHandler;
                do
                {
                    snapshot = hsValidatingHandler;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Combine(snapshot, value);
                    hsValidatingHandler = System.Threading.Interlocked.CompareExchange<EventHandler<HSValidatingEventArgs>>(ref this.hsValidatingHandler, updated, snapshot);
                }
                while (hsValidatingHandler != snapshot);
            }
            remove
            {
                // Same retry loop as add. Delegate.Remove drops the last matching entry and leaves
                // the list unchanged if value is not subscribed.
                EventHandler<HSValidatingEventArgs> snapshot;
                EventHandler<HSValidatingEventArgs> hsValidatingHandler = this.hsValidatingHandler;
                do
                {
                    snapshot = hsValidatingHandler;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Remove(snapshot, value);
                    hsValidatingHandler = System.Threading.Interlocked.CompareExchange<EventHandler<HSValidatingEventArgs>>(ref this.hsValidatingHandler, updated, snapshot);
                }
                while (hsValidatingHandler != snapshot);
            }
        }
        /// <summary>
        /// 数据校验通过
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            add
            {
                // Same lock-free add as HSValidating, applied to the validated-event list.
                EventHandler<HSValidatedEventArgs> snapshot;
                EventHandler<HSValidatedEventArgs> hsValidatedHandler = this.hsValidatedHandler;
                do
                {
                    snapshot = hsValidatedHandler;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Combine(snapshot, value);
                    hsValidatedHandler = System.Threading.Interlocked.CompareExchange<EventHandler<HSValidatedEventArgs>>(ref this.hsValidatedHandler, updated, snapshot);
                }
                while (hsValidatedHandler != snapshot);
            }
            remove
            {
                // Lock-free removal; removing the last handler leaves the field null.
                EventHandler<HSValidatedEventArgs> snapshot;
                EventHandler<HSValidatedEventArgs> hsValidatedHandler = this.hsValidatedHandler;
                do
                {
                    snapshot = hsValidatedHandler;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Remove(snapshot, value);
                    hsValidatedHandler = System.Threading.Interlocked.CompareExchange<EventHandler<HSValidatedEventArgs>>(ref this.hsValidatedHandler, updated, snapshot);
                }
                while (hsValidatedHandler != snapshot);
            }
        }



        /// <summary>
        /// 是否即时校验
        /// </summary>
        [Browsable(false), DefaultValue(true), Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation
        {
            get
            {
                return this.enableInstantValidation;
            }
            set
            {
                // The guard only skips a redundant write, because no change notification follows.
                if (this.enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// 启用跳过循环校验
        /// </summary>
        [DefaultValue(false), Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate
        {
            get
            {
                return this.enableSkipCyclicValidate;
            }
            set
            {
                // Plain flag with no side effect, read by the cyclic validator.
                if (this.enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 是否发起循环校验
        /// </summary>
        [DefaultValue(true), Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验"), Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            // Internal and hidden, so only code in this assembly can turn off starting cyclic
            // validation.
            get
            {
                return this.enableFireCyclicValidate;
            }
            set
            {
                if (this.enableFireCyclicValidate != value)
                {
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 是否聚焦错误控件
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候"), DefaultValue(false)]
        public bool IsFocusErrorControl
        {
            get
            {
                return this.isFocusErrorControl;
            }
            set
            {
                // Plain flag. Focus is moved by the cyclic validator, not by this control.
                if (this.isFocusErrorControl != value)
                {
                    this.isFocusErrorControl = value;
                }
            }
        }

        #endregion

        #region 辅助数据

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        [TypeConverter(typeof(StringConverter))]
        [Category("Data"), Description("获取或设置TagEx的值"), DefaultValue(null)]
        public object TagEx
        {
            get
            {
                return this.tagEx;
            }
            set
            {
                this.tagEx = value;
            }
        }

        #endregion

        /// <summary>
        /// The base class paints first, so the cues are drawn on top of the finished control.
        /// </summary>
        protected override void  WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0xf;
            // When the control has focus but Windows is hiding focus cues, for example after
            // mouse-only input, the cues are drawn by hand so keyboard focus stays visible.
            if (m.Msg == WM_PAINT && this.Focused && !this.ShowFocusCues)
            {
                GDIUtility.DrawFocusCues(m.HWnd, this.ClientRectangle);
            }
        }
        #region IHSSkipSupport Members
        /// <summary>
        /// One switch for all navigation keys; turning it off stops skipping by Enter, Up and Down
        /// together.
        /// </summary>
        [Browsable(true), DefaultValue(true), Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        public bool IsSkipNextControl
        {
            get
            {
                return this.isSkipNextControl;
            }
            set
            {
                this.isSkipNextControl = value;
            }
        }

        /// <summary>
        /// Enter, Up and Down return the same flag; there is no per-key setting.
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter
        {
            get
            {
                return this.IsSkipNextControl;
            }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get
            {
                return this.IsSkipNextControl;
            }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get
            {
                return this.IsSkipNextControl;
            }
        }

        #endregion

        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                // Exceptions from base.CreateHandle are discarded. If no handle exists afterwards,
                // RecreateHandle is tried once more.
                try
                {
                    base.CreateHandle();
                }
                catch
                {
                }
                finally
                {
                    if (!this.IsHandleCreated)
                        this.RecreateHandle();
                }
            }
        }

        #region IHSControlBase Members

        /// <summary>
        /// These explicit members pass straight through to the base control's properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return base.IsHandleCreated; }
        }

        int IHSControlBase.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        #endregion
    }
}

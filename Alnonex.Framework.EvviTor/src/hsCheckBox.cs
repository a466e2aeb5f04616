using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Checkbox that keeps its own colors, writes them to the base through RefreshStyle, and takes
    /// part in instant validation, cyclic validation and Enter/arrow skipping.
    /// </summary>
    [ToolboxItem(true), ToolboxBitmap(typeof(hsCheckBox), @"CheckBox.hsCheckBox.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsCheckBox : CheckBox,IHSControlBase,IHSSkinBase, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {
        #region 成员
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        private bool useCustomTheme = true;
        private Color hsBackColor = ControlTheme.Static_CheckBox_BackColor;
        private Color hsForeColor = ControlTheme.Static_CheckBox_ForeColor;
        private Color disabledHSBackColor = ControlTheme.Static_CheckBox_DisabledBackColor;
        private Color disabledHSForeColor = ControlTheme.Static_CheckBox_DisabledForeColor;
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator hsCtrlValidator;
        private HSControl_THEME hsTheme;
        private bool readOnly=false;
        private object tagEx;
        private bool isValid;
        /// <summary>
        /// Holds the last check state that passed cyclic validation.
        /// </summary>
        private ValidatedValuePair<CheckState> validatedValuePair = new ValidatedValuePair<CheckState>();
        private bool enableInstantValidation = true;
        private EventHandler<HSValidatedEventArgs> validated;
        private EventHandler<HSValidatingEventArgs> validating;
        private bool enableSkipCyclicValidate = false;
        private bool isFocusErrorControl = false;

        #endregion
        #region 初始化
        /// <summary>
        /// Validators are created before InitDefault; InitDefault repeats the field defaults and
        /// pushes them into the base colors, which the field initializers alone never do.
        /// </summary>
        public hsCheckBox()
        {
            hsCtrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);
            InitDefault();
        }
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_CheckBox_BackColor;
            hsForeColor = ControlTheme.Static_CheckBox_ForeColor;
            disabledHSBackColor = ControlTheme.Static_CheckBox_DisabledBackColor;
            disabledHSForeColor = ControlTheme.Static_CheckBox_DisabledForeColor;
            RefreshStyle();
        }
        #endregion
        #region 刷新外观
        /// <summary>
        /// ReadOnly, not Enabled, selects the disabled color pair. The base colors are written only
        /// here, since the public BackColor and ForeColor hide the base ones.
        /// </summary>
        internal void RefreshStyle()
        {
            if (ReadOnly)
            {
                base.BackColor = this.disabledHSBackColor;
                base.ForeColor = this.disabledHSForeColor;
            }
            else
            {

                base.BackColor = this.hsBackColor;
                base.ForeColor = this.hsForeColor;
            }

        }
        #endregion
        #region 设置主题
        /// <summary>
        /// In the designer the static defaults are restored; at run time the colors of the theme
        /// for hsTheme are loaded, and a null theme keeps the current colors. RefreshStyle runs
        /// even with CustomTheme off, so a ReadOnly change still repaints.
        /// </summary>
        void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode == true)
                {
                    InitDefault();
                }
                else
                {
                    ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                    if (theme != null)
                    {
                        hsBackColor = theme.CheckBox_BackColor;
                        hsForeColor = theme.CheckBox_ForeColor;
                        disabledHSBackColor = theme.CheckBox_DisabledBackColor;
                        disabledHSForeColor = theme.CheckBox_DisabledForeColor;
                    }
                }


            }
            RefreshStyle();
        }
        #endregion
        #region 公开属性
        [Description("是否启用系统主题样式")]
        [HSCategory]
        [DefaultValue(true)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            // Turning this off keeps the colors currently held; turning it on at run time replaces
            // them with the theme's.
            set
            {
                useCustomTheme = value;
                SetControlTheme();
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HSControl_THEME HSTheme
        {

            // Write-only; each assignment reapplies the theme when CustomTheme is on.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        [Description("获取或设置CheckBox的背景色。")]
        [HSCategory]
        public new Color BackColor
        {
            get
            {
                return hsBackColor;
            }
            set
            {
                // The equality check keeps a repeated assignment of the same color from switching
                // CustomTheme off.
                if (hsBackColor == value) return;
                hsBackColor = value;
                CustomTheme = false;//使颜色和豪华主题不一样但又保存显示自己定义的参数

            }
        }
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置CheckBox的前景色。")]
        [HSCategory]
        public new Color ForeColor
        {
            get
            {
                return hsForeColor;
            }
            set
            {
                // Same rule as BackColor: a changed color turns CustomTheme off, so
                // SetControlTheme keeps it instead of loading theme colors.
                if (hsForeColor == value) return;
                hsForeColor = value;
                CustomTheme = false;

            }
        }
        [DefaultValue(typeof(Color), "236,236,236")]
        [Description("获取或设置CheckBox不可用时的背景色。")]
        [HSCategory]
        public Color DisabledBackColor
        {
            get
            {
                return disabledHSBackColor;
            }
            set
            {
                // These colors are shown while ReadOnly is true; a change also turns CustomTheme
                // off.
                if (disabledHSBackColor == value) return;
                disabledHSBackColor = value;
                CustomTheme = false;
            }
        }
        [DefaultValue(typeof(Color), "173,173,173")]
        [Description("获取或设置CheckBox不可用时的前景色。")]
        [HSCategory]
        public Color DisabledForeColor
        {
            get
            {
                return disabledHSForeColor;
            }
            set
            {
                if (disabledHSForeColor == value) return;
                disabledHSForeColor = value;
                CustomTheme = false;
            }
        }
        [Description("控制能否更改复选框控件的选中状态。")]
        [HSCategory]
        [System.ComponentModel.DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    // Reapplying the theme swaps between the normal and disabled color pairs; with
                    // CustomTheme on at run time it also reloads theme colors.
                    SetControlTheme();
                }
            }
        }
        [Browsable(true)]
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object TagEx
        {
            get
            {

                return tagEx;
            }
            set
            {
                tagEx = value;
            }
        }
        #region IHSControlValidate 成员

        /// <summary>
        /// With no HSValidating handler this always succeeds with an empty message. All handlers
        /// share one args object, so the Result and ErrorMessage left after the last handler are
        /// what count.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool isValid = true;
            if (isValid)
            {
                if (this.validating != null)
                {
                    HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                    this.validating(this, e);
                    isValid = e.Result;
                    errorMsg = e.ErrorMessage;
                }
            }

            return isValid;
        }

        void IHSControlValidate.DoValidated()
        {
            if (this.validated != null)
            {
                this.validated(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// The interface events forward to the public events, so every subscriber lands in the same
        /// delegate field whichever view it used.
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add
            {
                this.HSValidating += value;
            }
            remove
            {
                this.HSValidating -= value;
            }
        }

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

        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }
        #endregion

        #region IHSControlValidate 成员


        bool IHSControlValidate.EnableInstantValidation
        {
            get { return EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidateParticipant 成员


        /// <summary>
        /// The check state is recorded only when validation succeeds, so a failed pass never
        /// becomes the baseline for ValidatedValueChanged.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool validated = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (validated)
            {
                validatedValuePair.SetValidatedValue(this.CheckState);
            }

            return validated;
        }

        /// <summary>
        /// HSValidated is raised only when the recorded value reports a change, so repeated passes
        /// over an unchanged state raise nothing.
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            if (validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            ((IHSControlValidate)this).SetValid(isValid);
        }

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return EnableSkipCyclicValidate; }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return IsFocusErrorControl; }
        }

        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add
            {
                HSValidating += value;
            }
            remove
            {
                HSValidating -= value;
            }
        }

        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add
            {
                HSValidated += value;
            }
            remove
            {
                HSValidated -= value;
            }
        }

        #endregion

        #region IHSCyclicValidateSponsor 成员

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return EnableFireCyclicValidate; }
        }

        /// <summary>
        /// Subscribing through the sponsor view attaches to the control's own GotFocus and
        /// Validating events.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add
            {
                this.GotFocus += value;
            }
            remove
            {
                this.GotFocus -= value;
            }
        }

        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add
            {
                this.Validating += value;
            }
            remove
            {
                this.Validating -= value;
            }
        }

        #endregion

        /// <summary>
        /// 是否校验成功
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        internal bool IsValid
        {
            get { return isValid; }
            private set
            {
                // Invalidate forces a repaint after every assignment, even when the value is
                // unchanged.
                isValid = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 重置控件校验状态
        /// </summary>
        public void Reset()
        {
            // Clears the recorded validated value, so the next successful cyclic validation starts
            // a fresh comparison.
            validatedValuePair.ResetValidatedValue();

        }
        /// <summary>
        /// 清除控件的状态，默认复选框为未选中
        /// </summary>
        public void Clear()
        {
            // Unchecking first and resetting last discards any value recorded while the uncheck
            // was handled.
            this.Checked = false;
            this.Reset();
        }

        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            // Lock-free add: the combined list is published only if the field still holds the list
            // it was built from; otherwise the loop retries with the newer list, so concurrent
            // subscribers are never lost.
            add
            {
                EventHandler<HSValidatedEventArgs> validated = this.validated;
                EventHandler<HSValidatedEventArgs> snapshot;
                do
                {
                    snapshot = validated;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Combine(snapshot, value);
                    validated = System.Threading.Interlocked.CompareExchange(ref this.validated, updated, snapshot);
                }
                while (validated != snapshot);

            }
            remove
            {
                // Same retry loop; removing a handler that is not subscribed leaves the list
                // unchanged.
                EventHandler<HSValidatedEventArgs> validated = this.validated;
                EventHandler<HSValidatedEventArgs> snapshot;
                do
                {
                    snapshot = validated;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Remove(snapshot, value);
                    validated = System.Threading.Interlocked.CompareExchange(ref this.validated, updated, snapshot);
                }
                while (validated != snapshot);
            }
        }

        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            // Same compare-and-swap pattern as HSValidated, applied to the validating handlers.
            add
            {
                EventHandler<HSValidatingEventArgs> validating = this.validating;
                EventHandler<HSValidatingEventArgs> snapshot;
                do
                {
                    snapshot = validating;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Combine(snapshot, value);
                    validating = System.Threading.Interlocked.CompareExchange(ref this.validating, updated, snapshot);
                }
                while (validating != snapshot);
            }
            remove
            {
                EventHandler<HSValidatingEventArgs> validating = this.validating;
                EventHandler<HSValidatingEventArgs> snapshot;
                do
                {
                    snapshot = validating;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Remove(snapshot, value);
                    validating = System.Threading.Interlocked.CompareExchange(ref this.validating, updated, snapshot);
                }
                while (validating != snapshot);
            }
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation
        {
            get
            {
                return enableInstantValidation;
            }
            set
            {
                if (enableInstantValidation != value)
                {
                    enableInstantValidation = value;
                }
            }
        }

        [DefaultValue(false)]
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate
        {
            get
            {
                return enableSkipCyclicValidate;
            }
            set
            {
                if (enableSkipCyclicValidate != value)
                {
                    enableSkipCyclicValidate = value;
                }
            }
        }
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get { return isFocusErrorControl; }
            set
            {
                if (isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }

        private bool enableFireCyclicValidate = true;
        /// <summary>
        /// Internal and hidden, so only code in this assembly can stop this control from starting a
        /// cyclic validation.
        /// </summary>
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            get
            {
                return enableFireCyclicValidate;
            }
            set
            {
                if (enableFireCyclicValidate != value)
                {
                    enableFireCyclicValidate = value;
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Does nothing when a handle already exists. An exception from base creation is swallowed,
        /// and whenever the handle still does not exist afterwards, RecreateHandle is tried once.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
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
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // In read-only mode keys classified by ReadOnlyUtility are consumed before the base
            // can change the check state; all other keys keep their normal handling.
            if (readOnly && ReadOnlyUtility.IsReadOnlyKey(e.KeyData))
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (readOnly)
            {
                // Clicks still move focus to a read-only box so it stays reachable; focus cues are
                // drawn by hand when ShowFocusCues is false.
                if (ReadOnlyUtility.IsFocusOnReadOnlyMouseMessage(m.Msg))
                {
                    this.Focus();
                    if (this.Focused && !this.ShowFocusCues)
                    {
                        GDIUtility.DrawFocusCues(m.HWnd, this.ClientRectangle);
                    }
                }

                // Focus is handled before this filter, because dropping the message first would
                // also drop the focus change. Filtered messages never reach the base, so the mouse
                // cannot toggle the box.
                if (ReadOnlyUtility.IsReadOnlyMouseMessage(m.Msg))
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private bool isSkipNextControl = true;

        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get
            {
                return isSkipNextControl;
            }
            set
            {
                isSkipNextControl = value;
            }
        }


        #region IHSSkipSupport 成员

        /// <summary>
        /// One flag controls skipping by Enter, Up and Down alike.
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.IsSkipNextControl; }
        }

        #endregion

        /// <summary>
        /// Explicit IHSControlBase members forward straight to the Control properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        int IHSControlBase.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }      

    }


}

/*
 * A DomainUpDown that takes part in two validation schemes, supports a read-only mode and paints
 * with themed colors. Both validation interfaces route into one _HSValidating handler list:
 * DoValidate returns the handlers' Result and ErrorMessage, and the cyclic path also records Text
 * after a pass, so its DoValidated raises HSValidated only when validatedValuePair reports a
 * change. Read-only mode blocks spinning, editing keys, flagged mouse messages and the context
 * menus, and shows the disabled colors. Colors start from the ControlTheme statics and follow
 * HSTheme while CustomTheme is on; setting any color property to a new value turns CustomTheme
 * off.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;


namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsDomainUpDown), "ComboBox.hsDomainUpDown.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class hsDomainUpDown : DomainUpDown, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant,
        IHSCyclicValidateSponsor, IHSSkipSupport
    {
        #region 组件资源

        #region 循环校验

        private HSCyclicValidator hsCyclicValidator;

        #endregion

        #region 控件校验

        /// <summary>
        /// HS控件校验器
        /// </summary>
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// 用于记录当前控件的值是否发生了变化
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        
        #endregion

        #endregion

        #region 构造函数

        public hsDomainUpDown()
            : base()
        {
            ctrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);
            // The field initializers already hold the static colors. InitDefault reloads them and
            // pushes them to the base BackColor and ForeColor through RefreshStyle, so the control
            // paints with them from the start.
            this.InitDefault();
        }

        #endregion

        #region IHSControlValidate 成员

        #region 校验部分


        /// <summary>
        /// 执行校验
        /// </summary>
        /// <param name="errorMsg">如果校验错误，返回校验错误的信息</param>
        /// <returns>通过校验，返回true;否则false</returns>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool isValidate = true;

            // With no HSValidating subscriber, the control always passes with an empty message.
            if (isValidate)
                if (this._HSValidating != null)
                {
                    // All subscribers share one args object created with true. The returned Result
                    // and ErrorMessage are whatever the last handler to write them left, and a
                    // handler that writes nothing keeps what the constructor set.
                    HSValidatingEventArgs args = new HSValidatingEventArgs(true);
                    this._HSValidating(this, args);
                    isValidate = args.Result;
                    errorMsg = args.ErrorMessage;
                }

            return isValidate;
        }

        /// <summary>
        /// 执行指定事件
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            // Raised with the shared HSValidatedEventArgs.Empty instance; nothing happens if there
            // is no subscriber.
            if (this._HSValidated != null)
                this._HSValidated(this, HSValidatedEventArgs.Empty);
        }

        /// <summary>
        /// 手动校验事件
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add
            {
                // Interface subscriptions are forwarded to the public event, so interface
                // subscribers and direct subscribers share the same _HSValidating list and see the
                // same args.
                this.HSValidating += value;
            }
            remove
            {
                this.HSValidating -= value;
            }
        }

        /// <summary>
        /// 手动校验指定处理事件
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
        /// 设置是否通过校验
        /// </summary>
        /// <param name="isValid"></param>
        void IHSControlValidate.SetValid(bool isValid)
        {
            // Both SetValid implementations go through IsValid, whose setter repaints the control.
            this.IsValid = isValid;
        }

        /// <summary>
        /// 是否启用控件即时校验
        /// </summary>
        bool IHSControlValidate.EnableInstantValidation
        {
            get
            {
                return this.EnableInstantValidation;
            }
        }

        #endregion

        #endregion

        #region IHSCyclicValidateParticipant 成员

        #region 校验部分

        /// <summary>
        /// 执行校验
        /// </summary>
        /// <param name="errorMsg">如果校验错误，返回校验错误的信息</param>
        /// <returns>通过校验，返回true;否则false</returns>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Reuses the control-validation path, so both schemes run the same handlers and return
            // the same result and message.
            bool validate = (this as IHSControlValidate).DoValidate(out errorMsg);

            //要在校验的时候进行存储，否则status进行值记录的时机，比校验要早，导致每一个控件属性的值永远是记录上一个值。
            if (validate)
                validatedValuePair.SetValidatedValue(Text);

            return validate;
        }

        /// <summary>
        /// 执行指定事件
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            // HSValidated is raised here only when validatedValuePair reports
            // ValidatedValueChanged, which depends on the values recorded by DoValidate and
            // cleared by Reset.
            if (validatedValuePair.ValidatedValueChanged)
                (this as IHSControlValidate).DoValidated();
        }

        /// <summary>
        /// 设置是否通过校验
        /// </summary>
        /// <param name="isValid"></param>
        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        /// <summary>
        /// 当控件作为循环校验列队中的参与者时，是否跳过循环校验
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get
            {
                // These explicit getters give the validators the values of the public flags.
                return this.EnableSkipCyclicValidate;
            }
        }

        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get
            {
                return this.IsFocusErrorControl;
            }
        }

        /// <summary>
        /// 手动校验事件
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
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

        /// <summary>
        /// 手动校验指定处理事件
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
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

        #endregion

        #endregion

        #region IHSCyclicValidateSponsor 成员

        #region 校验部分

        /// <summary>
        /// 当前控件作为循环校验发起者时，是否发起循环校验
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get
            {
                return this.EnableFireCyclicValidate;
            }
        }

        /// <summary>
        /// 进入事件
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add
            {
                // GotFocus and Validating are forwarded unchanged to the standard Control events,
                // so a sponsor can hook them through the interface.
                this.GotFocus += value;
            }
            remove
            {
                this.GotFocus -= value;
            }
        }

        /// <summary>
        /// 校验事件
        /// </summary>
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

        #endregion

        #region 属性

        #region 控件校验

        /// <summary>
        /// Backing field for IsValid; it stays false until a validator calls SetValid.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// 返回或设置控件是否已经通过校验
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get
            {
                return isValid;
            }
            // Only the SetValid implementations write it. There is no equality check, so every
            // call invalidates and repaints the control, even when the value is unchanged.
            private set
            {
                isValid = value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// 将已经校验过但未校验成功的值清除
        /// </summary>
        public void Reset()
        {
            // Clears only the recorded validated value; Text and the selection stay as they are.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清空所选内容
        /// </summary>
        public void Clear()
        {
            // An index of -1 deselects every item, Text is blanked separately, and Reset then
            // drops the recorded validated value.
            this.SelectedIndex = -1;
            this.Text = "";
            this.Reset();
        }

        private EventHandler<HSValidatedEventArgs> _HSValidated;
        /// <summary>
        /// 当验证正确时候的处理事件
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            add
            {
                // Delegate.Combine with a null field returns the added handler alone, and removing
                // the last handler returns null, so the raise sites can test the field for null.
                _HSValidated = (EventHandler<HSValidatedEventArgs>)System.Delegate.Combine(_HSValidated, value);
            }
            remove
            {
                _HSValidated = (EventHandler<HSValidatedEventArgs>)System.Delegate.Remove(_HSValidated, value);
            }
        }

        private EventHandler<HSValidatingEventArgs> _HSValidating;
        /// <summary>
        /// 指定是否经过验证，True表示经过验证
        /// </summary>

        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            add
            {
                _HSValidating = (EventHandler<HSValidatingEventArgs>)System.Delegate.Combine(_HSValidating, value);
            }
            remove
            {
                _HSValidating = (EventHandler<HSValidatingEventArgs>)System.Delegate.Remove(_HSValidating, value);
            }
        }

        /// <summary>
        /// True by default and hidden from the property grid; the validator reads it through
        /// IHSControlValidate.EnableInstantValidation.
        /// </summary>
        private bool enableInstantValidation = true;

        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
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
                    enableInstantValidation = value;
            }
        }

        /// <summary>
        /// False by default; the cyclic validator reads it through IHSCyclicValidateParticipant.
        /// </summary>
        private bool enableSkipCyclicValidate = false;

        /// <summary>
        /// 当控件在循环校验列队中时候，是否跳过循环校验
        /// </summary>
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
                    enableSkipCyclicValidate = value;
            }
        }

        /// <summary>
        /// Internal and true by default; it is read through
        /// IHSCyclicValidateSponsor.EnableFireCyclicValidate.
        /// </summary>
        private bool enableFireCyclicValidate = true;

        /// <summary>
        /// 当前控件作为循环校验发起者时，是否发起循环校验
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        internal bool EnableFireCyclicValidate
        {
            get
            {
                return enableFireCyclicValidate;
            }
            set
            {
                if (enableFireCyclicValidate != value)
                    enableFireCyclicValidate = value;
            }
        }

        /// <summary>
        /// False by default; it is read through IHSCyclicValidateParticipant.IsFocusErrorControl.
        /// </summary>
        private bool isFocusErrorControl = false;

        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get
            {
                return isFocusErrorControl;
            }
            set
            {
                if (isFocusErrorControl != value)
                    isFocusErrorControl = value;
            }
        }

        #endregion

        #region List

        /// <summary>
        /// Extra tag object, edited as text in the designer through StringConverter.
        /// </summary>
        private object tagEx;

        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [TypeConverter(typeof(StringConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]//默认为 Visible
        [Category("Data")]
        [DefaultValue("")]
        [Description("获取或设置TagEx的值")]
        [Browsable(true)]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion

        #endregion

        #region base override

        /// <summary>
        /// While the control is read-only, the spin request is ignored, so the selected item cannot
        /// change; UpButton follows the same rule.
        /// </summary>
        public override void DownButton()
        {
            if (this.ReadOnly)
                return;

            base.DownButton();
        }

        public override void UpButton()
        {
            if (this.ReadOnly)
                return;

            base.UpButton();
        }

        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            // While the control is read-only, keys that ReadOnlyUtility.IsReadOnlyKey flags are
            // marked handled and never reach the base handler; other keys pass through.
            if (this.ReadOnly && ReadOnlyUtility.IsReadOnlyKey(e.KeyData))
            {
                e.Handled = true;
                return;
            }

            base.OnTextBoxKeyDown(source, e);
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            // While the control is read-only, any printable character is swallowed, so typing
            // cannot change Text; control characters still reach the base.
            if (this.ReadOnly && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            base.OnTextBoxKeyPress(source, e);
        }

        protected override void CreateHandle()
        {
            // When a handle already exists, both attempts are skipped. Otherwise any exception
            // from base.CreateHandle is swallowed, and if there is still no handle afterwards the
            // finally block falls back to RecreateHandle.
            if (!IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch
                    { }
                }
                finally
                {
                    if (!IsHandleCreated)
                        RecreateHandle();
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // While the control is read-only, mouse messages flagged by ReadOnlyUtility are
            // dropped before default window processing; all other messages go through.
            if (this.ReadOnly && ReadOnlyUtility.IsReadOnlyMouseMessage(m.Msg))
                return;

            base.WndProc(ref m);
        }

        #endregion

        #region 功能特性相关属性

        /// <summary>
        /// Overwrites all four stored colors with the ControlTheme statics, discarding any colors
        /// set earlier, then applies them. SetControlTheme calls it in design mode in place of a
        /// theme lookup.
        /// </summary>
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_DomainUpDown_BackColor;
            hsForeColor = ControlTheme.Static_DomainUpDown_ForeColor;
            disabledHSBackColor = ControlTheme.Static_DomainUpDown_DisabledBackColor;
            disabledHSForeColor = ControlTheme.Static_DomainUpDown_DisabledForeColor;

            this.RefreshStyle();
        }

        /// <summary>
        /// Writes base.BackColor and base.ForeColor directly and bypasses the new color properties,
        /// so CustomTheme stays as it is. Read-only shows the disabled pair: after ReadOnly = true
        /// the visible background is DisabledBackColor, while BackColor still returns the normal
        /// color.
        /// </summary>
        internal void RefreshStyle()
        {
            if (this.ReadOnly)
            {
                base.BackColor = disabledHSBackColor;
                base.ForeColor = disabledHSForeColor;
            }
            else
            {
                base.BackColor = hsBackColor;
                base.ForeColor = hsForeColor;
            }
        }

        /// <summary>
        /// 控件默认颜色设置
        /// </summary>
        private void SetControlTheme()
        {
            // When CustomTheme is off, the stored colors are only reapplied; this is how the color
            // setters take effect.
            if (CustomTheme)
            {
                if (this.DesignMode == true)
                {
                    this.InitDefault();
                    return;
                }
                // A null result from GetDefaultTheme leaves the current colors unchanged.
                ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (defaultTheme != null)
                {
                    hsBackColor = defaultTheme.DomainUpDown_BackColor;
                    hsForeColor = defaultTheme.DomainUpDown_ForeColor;
                    disabledHSBackColor = defaultTheme.DomainUpDown_DisabledBackColor;
                    disabledHSForeColor = defaultTheme.DomainUpDown_DisabledForeColor;
                }
            }

            this.RefreshStyle();
            // Invalidate(true) also repaints the child controls.
            this.Invalidate(true);
        }
        #endregion

        #region 默认皮肤相关属性

        #region 私有变量

        /// <summary>
        /// True by default. The theme lookup itself runs only in SetControlTheme, which is reached
        /// through the CustomTheme, HSTheme and ReadOnly setters.
        /// </summary>
        private bool useCustomTheme = true;

        private Color hsBackColor = ControlTheme.Static_DomainUpDown_BackColor;

        private Color hsForeColor = ControlTheme.Static_DomainUpDown_ForeColor;

        private Color disabledHSBackColor = ControlTheme.Static_DomainUpDown_DisabledBackColor;

        private Color disabledHSForeColor = ControlTheme.Static_DomainUpDown_DisabledForeColor;

        /// <summary>
        /// Holds Default (0) until HSTheme is set; HSTheme has no getter, so the value is readable
        /// only here.
        /// </summary>
        private HSControl_THEME hsTheme;

        #endregion

        /// <summary>
        /// 是否使用系统默认的主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [DefaultValue(true)]
        [HSCategory]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Each assignment reruns SetControlTheme, even when the value is unchanged.
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 设置控件样式
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                // The theme is stored even when CustomTheme is off and is used once CustomTheme is
                // switched back on.
                hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 背景色。
        /// </summary>
        [Description("获取或设置DomainUpDown的背景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get
            {
                // Returns the stored normal color, not the painted one; while the control is
                // read-only, the base shows DisabledBackColor.
                return hsBackColor;
            }
            set
            {
                // An equal value returns early, so CustomTheme is left as it is.
                if (hsBackColor == value)
                    return;

                hsBackColor = value;
                // The new color reaches the base only here: setting CustomTheme to false runs
                // SetControlTheme, which skips the theme lookup and calls RefreshStyle. With the
                // theme off, a later HSTheme change also leaves these colors in place.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 前景色。
        /// </summary>
        [Description("获取或设置DomainUpDown的前景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return hsForeColor;
            }
            set
            {
                if (hsForeColor == value)
                    return;

                hsForeColor = value;
                // Same path as BackColor: the stored color is applied by turning CustomTheme off.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 背景色（DomainUpDown不可用）。
        /// </summary>
        [Description("获取或设置DomainUpDown不可用时的背景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "236,236,236")]
        public Color DisabledBackColor
        {
            get
            {
                return disabledHSBackColor;
            }
            set
            {
                if (disabledHSBackColor == value)
                    return;

                disabledHSBackColor = value;
                // Applied the same way, but shown only while ReadOnly is true.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 前景色（DomainUpDown不可用）。
        /// </summary>
        [Description("获取或设置DomainUpDown不可用时的前景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "173,173,173")]
        public Color DisabledForeColor
        {
            get
            {
                return disabledHSForeColor;
            }
            set
            {
                if (disabledHSForeColor == value)
                    return;

                disabledHSForeColor = value;
                // Applied by turning CustomTheme off; it shows only while the control is
                // read-only.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 控制能否更改编辑控件的文本。
        /// </summary>
        [Description("控制能否更改编辑控件的文本。")]
        [HSCategory]
        [DefaultValue(false)]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // The change guard keeps the saved menus intact; setting true twice would
                // otherwise save the empty menus over the previous ones.
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;

                    if (value)
                    {
                        // The current menus are saved and replaced with empty ones, so a
                        // right-click offers no commands; turning ReadOnly off restores the saved
                        // pair.
                        oldContextMenuStrip = base.ContextMenuStrip;
                        oldContextMenu = base.ContextMenu;

                        base.ContextMenuStrip = nullableContextMenuStrip;
                        base.ContextMenu = nullableContextMenu;
                    }
                    else
                    {
                        base.ContextMenuStrip = oldContextMenuStrip;
                        base.ContextMenu = oldContextMenu;
                    }

                    // Reapplies the colors, which selects the disabled pair while the control is
                    // read-only; with CustomTheme on, this also repeats the theme lookup.
                    SetControlTheme();
                }
            }
        }

        #region IHSSkipSupport 成员

        /// <summary>
        /// True by default; this one flag answers the Enter, Up and Down skip queries alike.
        /// </summary>
        private bool isSkipNextControl = true;

        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        [Browsable(true)]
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

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return IsSkipNextControl; }
        }

        #endregion

        #region 私有变量

        /// <summary>
        /// Menus saved when ReadOnly turns on; they are null until the first switch.
        /// </summary>
        private ContextMenuStrip oldContextMenuStrip;

        private ContextMenu oldContextMenu;

        /// <summary>
        /// Empty menus shown while the control is read-only, created once per instance and reused
        /// on every switch.
        /// </summary>
        private ContextMenuStrip nullableContextMenuStrip = new ContextMenuStrip();

        private ContextMenu nullableContextMenu = new ContextMenu();

        #endregion

        #endregion

        #region IHSSkinBase 成员


        /// <summary>
        /// Explicit IHSControlBase members forward straight to the matching Control properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region IHSControlBase 成员


        int IHSControlBase.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        #endregion

        #region IHSControlBase 成员


        int IHSControlBase.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        #endregion
    }
}

/*
 * A masked text box that takes part in the framework's validation and theming. The constructor
 * wires an HSControlValidator to the box's own Validating event, creates an HSCyclicValidator for
 * this control, and applies the static default colors. Colors live in four fields, and
 * RefreshStyle pushes them into the base BackColor and ForeColor, using the disabled pair while
 * ReadOnly is set; setting any color by hand turns CustomTheme off so a theme no longer overwrites
 * it. Validation runs through the HSValidating event, whose result sets IsValid and repaints. The
 * cyclic path also records the passing text and raises HSValidated only when that text has
 * changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 增强校验功能
    /// </summary>
    [ToolboxBitmap(typeof(hsMaskedTextBox), "TextBox.hsMaskedTextBox.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]  
    public partial class hsMaskedTextBox : MaskedTextBox,IHSControlBase,IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor,IHSSkipSupport
    {
        //循环效验管理规则处理类
        private HSCyclicValidator hsCyclicValidator;

        //HSControl通用控件显示、效验机制
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// Free-form payload exposed through TagEx; this class never reads it.
        /// </summary>
        private object tagEx;

        /// <summary>
        /// Written through HSTheme and read only in SetControlTheme to look up theme colors.
        /// </summary>
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        /// <summary>
        /// These initializers hold the same static defaults that InitDefault assigns again in the
        /// constructor.
        /// </summary>
        private Color hsBackColor = ControlTheme.Static_MaskedTextBox_BackColor;
        private Color hsForeColor = ControlTheme.Static_MaskedTextBox_ForeColor;
        private Color disabledHSBackColor = ControlTheme.Static_MaskedTextBox_DisabledBackColor;
        private Color disabledHSForeColor = ControlTheme.Static_MaskedTextBox_DisabledForeColor;

        /// <summary>
        /// 构造函数
        /// </summary>
        public hsMaskedTextBox()
        {
            // Passing this twice makes the box both the validated control and the event source; it
            // is not an hsComboBox, so the standard Validating event is the one hooked.
            ctrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);
            // Runs after both validators exist; it only sets colors and calls RefreshStyle.
            InitDefault();
        }

        #region 主题样式

        /// <summary>
        /// 恢复默认颜色
        /// </summary>
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_MaskedTextBox_BackColor;
            hsForeColor = ControlTheme.Static_MaskedTextBox_ForeColor;
            disabledHSBackColor = ControlTheme.Static_MaskedTextBox_DisabledBackColor;
            disabledHSForeColor = ControlTheme.Static_MaskedTextBox_DisabledForeColor;
            RefreshStyle();
        }

        /// <summary>
        /// 根据只读状态刷新颜色
        /// </summary>
        internal void RefreshStyle()
        {
            // ReadOnly, not Enabled, selects the disabled color pair; the new BackColor and
            // ForeColor below hide the inherited ones, so base is needed to reach the colors that
            // are actually painted.
            if (ReadOnly)
            {
                base.BackColor = disabledHSBackColor;
                base.ForeColor = disabledHSForeColor;
                return;
            }
            base.BackColor = hsBackColor;
            base.ForeColor = hsForeColor;
        }

        private void SetControlTheme()
        {
            // With CustomTheme false, the current field values are left as they are and only
            // reapplied by RefreshStyle.
            if (CustomTheme)
            {
                // In the designer the static defaults are used regardless of hsTheme, so the
                // chosen theme does not change design-time colors.
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }
                // A null theme leaves the previous colors in place, and RefreshStyle below still
                // runs.
                ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                if (theme != null)
                {
                    hsBackColor = theme.MaskedTextBox_BackColor;
                    hsForeColor = theme.MaskedTextBox_ForeColor;
                    disabledHSBackColor = theme.MaskedTextBox_DisabledBackColor;
                    disabledHSForeColor = theme.MaskedTextBox_DisabledForeColor;
                }
            }
            RefreshStyle();
        }

        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [DefaultValue(true)]
        [HSCategory]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Setting true reloads theme colors immediately; setting false keeps the current
                // colors and only reapplies them.
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// Write-only; assigning a theme changes colors only while CustomTheme is true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public HSControl_THEME HSTheme
        {
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// The getter returns the stored field, not base.BackColor, so while ReadOnly is set the
        /// value read here differs from the painted color.
        /// </summary>
        [HSCategory]
        [DefaultValue(typeof(Color), "Window")]
        [Description("获取或设置MaskedTextBox的背景色。")]
        public new Color BackColor
        {
            get
            {
                return hsBackColor;
            }
            set
            {
                // Assigning the current value returns early and does not switch the theme off. For
                // example, setting Red over Window stores Red and sets CustomTheme to false;
                // SetControlTheme then skips the theme lookup, and RefreshStyle paints Red unless
                // ReadOnly is set.
                if (hsBackColor == value)
                    return;
                hsBackColor = value;
                CustomTheme = false;
            }
        }

        [HSCategory]
        [Description("获取或设置MaskedTextBox的前景色。")]
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return hsForeColor;
            }
            set
            {
                // Same pattern as BackColor: an unchanged value does nothing, otherwise the theme
                // is switched off and the colors are reapplied.
                if (hsForeColor == value)
                    return;
                hsForeColor = value;
                CustomTheme = false;
            }
        }

        [Description("获取或设置MaskedTextBox不可用时的背景色。")]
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
                // The disabled pair is painted only while ReadOnly is true, but setting it still
                // stores the value and turns the theme off.
                if (disabledHSBackColor == value)
                    return;
                disabledHSBackColor = value;
                CustomTheme = false;
            }
        }

        [HSCategory]
        [Description("获取或设置MaskedTextBox不可用时的前景色。")]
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
                CustomTheme = false;
            }
        }

        [HSCategory]
        [DefaultValue(false)]
        [Description("控制能否更改编辑控件的文本。")]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // Only an actual change touches the base property and reruns SetControlTheme,
                // which swaps to the matching color pair; with CustomTheme on, the theme is also
                // looked up again.
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    SetControlTheme();
                }
            }
        }

        #endregion

        #region 字段自动显示

        /// <summary>
        /// StringConverter lets the designer edit this object-typed value as text.
        /// </summary>
        [TypeConverter(typeof(StringConverter))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data")]
        [DefaultValue(null)]
        [Description("获取或设置TagEx的值")]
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

        #region IHSSkipSupport
        /// <summary>
        /// One flag answers all three IHSSkipSupport queries, so Enter, Up and Down cannot be
        /// configured separately.
        /// </summary>
        bool isSkipNextControl = true;
        /// <summary>
        /// 获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        /// <value>
        ///   <c>true</c> 自动 Tab 到下一个控件；否则，<c>false</c>。默认为 <c>true</c>
        /// </value>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [Browsable(true)]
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

        #region 句柄创建

        /// <summary>
        /// If the base call throws, the exception is discarded; if no handle exists afterwards,
        /// RecreateHandle is called, and no error reaches the caller.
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

        #endregion

        #region IHSControlBase 成员

        /// <summary>
        /// The explicit IHSControlBase members forward to the inherited Control properties of the
        /// same names.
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

        #endregion
    }

    #region IHSControlValidate

    public partial class hsMaskedTextBox : MaskedTextBox,IHSControlBase,IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor,IHSSkipSupport
    {
        /// <summary>
        /// Written only through the IsValid setter, which also repaints the control.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// 记录校验通过的值，值改变后才触发校验成功事件
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();

        private bool enableInstantValidation = true;

        /// <summary>
        /// 是否启用控件即时校验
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
                if (this.enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// 默认启用为发起者启动循环校验
        /// </summary>
        private bool enableFireCyclicValidate = true;
        /// <summary>
        /// Internal, so only code in this assembly can stop the box from starting a cyclic
        /// validation as its sponsor.
        /// </summary>
        [Browsable(false), DefaultValue(true), Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        internal bool EnableFireCyclicValidate
        {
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
        /// 当控件在循环校验列队中时候，是否跳过循环校验
        /// </summary>
        private bool enableSkipCyclicValidate = false;
        [DefaultValue(false), Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate
        {
            get
            {
                return this.enableSkipCyclicValidate;
            }
            set
            {
                if (this.enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        #region IHSControlValidate 成员

        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool isSuccessed = true;

            // With no HSValidating subscribers, the check passes with an empty message. Every
            // subscriber receives the same args object, so the Result and ErrorMessage read
            // afterwards are those left by the last handler that set them.
            if (isSuccessed && HSValidating != null)
            {
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                HSValidating.Invoke(this, e);
                isSuccessed = e.Result;
                errorMsg = e.ErrorMessage;
            }
            return isSuccessed;
        }

        /// <summary>
        /// On the instant path this runs after every passing check, unlike the cyclic DoValidated
        /// below, which first checks for a change.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (HSValidated != null)
            {
                HSValidated.Invoke(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// The interface events forward to the public events, so subscribing through either
        /// interface or directly adds to the same handler list.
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
        bool IHSControlValidate.EnableInstantValidation
        {
            get
            {
                return this.EnableInstantValidation;
            }
        }

        #endregion

        #region IHSCyclicValidateParticipant 成员

        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Reuses the instant check and, only on success, records the current Text for the
            // change test in the cyclic DoValidated.
            bool isSuccessed = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (isSuccessed)
            {
                this.validatedValuePair.SetValidatedValue(this.Text);
            }

            return isSuccessed;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // HSValidated is raised only when ValidatedValueChanged reports a change in the
            // recorded text, so a repeated pass on the same text stays silent.
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get
            {
                return this.EnableSkipCyclicValidate;
            }
        }

        /// <summary>
        /// Only exposed to the cyclic validator through the interface; this class does not move
        /// focus itself.
        /// </summary>
        bool isFocusErrorControl=false;

        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候"), DefaultValue(false)]
        public bool IsFocusErrorControl
        {
            get
            {
                return isFocusErrorControl;
            }
            set
            {
                if (isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get
            {
                return this.IsFocusErrorControl;
            }
        }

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

        #region IHSCyclicValidateSponsor 成员

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get
            {
                return this.EnableFireCyclicValidate;
            }
        }

        /// <summary>
        /// Sponsor events forward to the control's own GotFocus and Validating, so the cyclic
        /// validator can hook them through the interface alone.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add
            {
                this.GotFocus+=value;
            }
            remove
            {
                this.GotFocus-=value;
            }
        }

        event System.ComponentModel.CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add
            {
                this.Validating+=value;
            }
            remove
            {
                this.Validating-=value;
            }
        }

        #endregion

        /// <summary>
        /// Read-only outside this class; both interfaces' SetValid methods write it.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get
            {
                return this.isValid;
            }
            private set
            {
                this.isValid = value;
                this.Invalidate(); //设置完了重绘方法
            }
        }

        /// <summary>
        /// 重置已校验的值
        /// </summary>
        public void Reset()
        {
            // Clears only the recorded validated value; IsValid and Text are left untouched.
            validatedValuePair.ResetValidatedValue();
        }

        public void Clear()
        {
            // Text is emptied first and the record cleared second; neither step calls DoValidate
            // directly.
            this.Text = "";
            this.Reset();
        }
        #region 校验事件
        /// <summary>
        /// 控件绑定数据校验结束后触发此事件
        /// </summary>
        [Category("Action"), Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 控件进行校验时触发此事件
        /// </summary>
        [Category("Action"), Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        #endregion
    }

    #endregion
}

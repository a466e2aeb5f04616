/*
 * A checked list box that plugs into the framework's validation, theming, key-skip and
 * base-control interfaces. Both validation interfaces lead into one DoValidate, which raises
 * HSValidating with a shared result and message. The cyclic path also records the current
 * selection, so that HSValidated fires only when that record reports a change. Colours start from
 * static theme defaults. Assigning a different BackColor or ForeColor turns CustomTheme off, while
 * turning CustomTheme on or setting HSTheme applies the looked-up theme's colours again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// CheckListBox控件类
    /// </summary>
    [ToolboxItem(true)]
	[ToolboxBitmap(typeof(hsCheckedListBox), "ListBox.hsCheckedListBox.bmp")]
	[ToolboxItemFilter("Alnonex.Framework.EvviTor")]
	[DesignTimeVisible(true)]
    public class hsCheckedListBox : CheckedListBox,IHSControlBase,IHSSkinBase,IHSControlValidate,IHSCyclicValidateSponsor,IHSCyclicValidateParticipant,IHSSkipSupport
    {
        #region 和校验直接相关的字段
        /// <summary>
        /// 循环校验类
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;
        /// <summary>
        /// 控件校验类
        /// </summary>
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// 是否校验通过
        /// </summary>
        private bool isValid = false;

        /// <summary>
        /// 是否启用控件即时校验
        /// </summary>
        private bool enableInstantValidation=true;

        /// <summary>
        /// 是否启用启用跳过循环校验
        /// </summary>
        private bool enableSkipCyclicValidate = false;

        /// <summary>
        /// 是否启用聚焦错误控件
        /// </summary>
        private bool isFocusErrorControl = false;

        /// <summary>
        /// 是否启用作为循环校验发起者
        /// </summary>
        private bool enableFireCyclicValidate = true;

         /// <summary>
        /// 记录校验值
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        #endregion

        #region 构造函数
        public hsCheckedListBox()
            : base()
        {
            // Both validator objects get this control passed in, so they are ready before any
            // property or theme code below runs.
            this.ctrlValidator = new HSControlValidator(this, this);
            this.hsCyclicValidator = new HSCyclicValidator(this);
            // InitDefault writes through base.BackColor and base.ForeColor, so these starting
            // colours leave CustomTheme at its default of true.
            this.InitDefault();
        }
        #endregion

        #region 校验接口方法
        /// <summary>
        /// Shared by the instant and the cyclic validation paths, which differ only in what they do
        /// after a successful result.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            // With no HSValidating subscribers the control always passes, with an empty message.
            errorMsg = "";
            bool result = true;
            if (result &&HSValidating!=null)
            {

                // One args object, created with a passing result, is handed to every subscriber in
                // turn. A later handler therefore sees, and can overwrite, what an earlier one
                // set. Only the values left after the last handler are returned.
                HSValidatingEventArgs args = new HSValidatingEventArgs(true);
                HSValidating(this, args);
                result = args.Result;
                errorMsg = args.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Raises HSValidated with the shared empty args whenever the instant path reports success.
        /// The cyclic path below adds a changed-value check first.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.HSValidated != null)
            {
                this.HSValidated(this, HSValidatedEventArgs.Empty);
            }


        }

        /// <summary>
        /// Both interfaces' HSValidating events map onto the one public event, so a handler added
        /// through either ends up in the same list.
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }

        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        /// <summary>
        /// Goes through the IsValid setter, so every status change also invalidates the control.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return EnableInstantValidation; }
        }

        #endregion

        #region 循环校验接口方法
        /// <summary>
        /// Runs the same handler-based check as instant validation. On success it also stores a
        /// snapshot of the selection for DoValidated to compare against.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            //调用HSControlValidator校验逻辑
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result)
            {
                //记录控件当前状态
                if (this.SelectionMode == SelectionMode.One)
                {
                    // In single-selection mode the snapshot is the index as text, for example "2",
                    // or "-1" when nothing is selected.
                    this.validatedValuePair.SetValidatedValue(this.SelectedIndex.ToString());
                }
                else if (this.SelectionMode != SelectionMode.None)
                {
                    // Multi-selection modes pass SelectedIndices to string.Join with a comma
                    // separator. In SelectionMode.None no snapshot is recorded at all.
                    this.validatedValuePair.SetValidatedValue(string.Join(",", this.SelectedIndices));

                }
           
            }

            return result;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // HSValidated is raised only when the recorded value reports a change. A cyclic pass
            // that finds the same selection as the previous one stays silent.
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                //如果状态改变，触发事件
                ((IHSControlValidate)this).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
        }
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return IsFocusErrorControl; }
        }

        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }


        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

       

        #endregion

        #region 循环校验发起者相关接口
        /// <summary>
        /// Tells the cyclic validator whether focus or validating on this control may start a
        /// cyclic pass. It defaults to true.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return EnableFireCyclicValidate; }
        }

        /// <summary>
        /// Forwards the sponsor's focus and validating subscriptions to the control's own Control
        /// events.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }

        event System.ComponentModel.CancelEventHandler IHSCyclicValidateSponsor.Validating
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

        #region 和验证直接相关的方法和属性
     
        /// <summary>
        /// 控件当前状态
        /// </summary>
        /// 
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get { return this.isValid; }
            // Invalidate forces a repaint each time the status is assigned, even when the value is
            // unchanged.
            private set { this.isValid = value; this.Invalidate(); }
        }

        /// <summary>
        /// 清除校验记录的值
        /// </summary>
        public void Reset()
        {
            // After this reset, the next successful cyclic validation is compared against a
            // cleared record.
            this.validatedValuePair.ResetValidatedValue();
        }

        #endregion

        #region Property
        /// <summary>
        /// 清除选中项和校验记录的值
        /// </summary>
        public void Clear()
        {
            // Only the selection is cleared. Item check states are left as they are.
            this.SelectedIndex = -1;
            this.Reset();
        }

        #region Validate系列事件
        /// <summary>
        /// 校验成功后事件
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 校验事件
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;
        #endregion
        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        [Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation
        {
            get
            {
                return this.enableInstantValidation;
            }
            set
            {
                // The equality guards in these setters only skip a redundant assignment. No other
                // side effect is tied to a change.
                if (this.enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }


            }
        }



        /// <summary>
        /// 启用跳过循环校验
        /// </summary>
        [DefaultValue(false)]
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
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

        /// <summary>
        /// Internal, so only code in this assembly can switch off firing cyclic validation from
        /// this control.
        /// </summary>
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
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
        /// 是否focus到错误控件
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get
            {
                return this.isFocusErrorControl;
            }
            set
            {
                if (this.isFocusErrorControl != value)
                {
                    this.isFocusErrorControl = value;
                }


            }
        }

        #region InitOverride
        /// <summary>
        /// Uses the static CheckedListBox colours and writes to base, so CustomTheme is not
        /// affected.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_CheckedListBox_BackColor;
            base.ForeColor = ControlTheme.Static_CheckedListBox_ForeColor;

        }

        /// <summary>
        /// 安装控件主题
        /// </summary>
        private void SetControlTheme()
        {
            // When CustomTheme is off, nothing is done, and user-assigned colours stay in place.
            if (this.CustomTheme)
            {
                // In the designer the static defaults are used instead of a theme lookup.
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(hsTheme);
                // If no theme is found for hsTheme, the current colours are kept.
                if (defaultTheme == null)
                {
                    return;
                }
                base.BackColor = defaultTheme.CheckedListBox_BackColor;
                base.ForeColor = defaultTheme.CheckedListBox_ForeColor;
            }

        }

        //子类用new屏蔽父类属性，通过属性时自动侦测用户是否更改样式，决定是否启用主题
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set 
            {
                // Assigning the current colour returns early, so it does not switch the theme off.
                if (base.BackColor == value)
                    return;

                base.BackColor = value;
                // Any real colour change marks the control as user-styled. The CustomTheme setter
                // then runs SetControlTheme, which does nothing because the flag is now false.
                this.CustomTheme = false;

            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set 
            {
                if (base.ForeColor == value)
                    return;

                base.ForeColor = value;
                // Same rule as BackColor: a changed ForeColor turns theming off.
                this.CustomTheme = false;

            }
        }

        #endregion

        /// <summary>
        /// 是否启用定制Theme
        /// </summary>
        [Category("Data")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("是否启用系统主题样式")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }

            set
            {
                // There is no equality guard, so every assignment applies the theme again. Setting
                // true after a manual colour change restores the theme colours.
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 定制Theme,设置此属性时，将设置背景和前景色
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only. Each assignment applies the theme again at once, but only while
            // CustomTheme is true.
            set { this.hsTheme = value; this.SetControlTheme(); }
        }

        /// <summary>
        /// 是否启用定制Theme
        /// </summary>
        private bool useCustomTheme = true;

        /// <summary>
        /// 定制Theme
        /// </summary>
        private HSControl_THEME hsTheme;


        #endregion

        #region InitOverride
        /// <summary>
        /// 重载父处理类CreateHandle方法，基类会报错"无法创建连柱于与父级不同的线程中级。" 
        /// </summary>
        protected override void CreateHandle()
        {
            // Skipped when a handle already exists, so repeated calls do not create a second one.
            if (!this.IsHandleCreated)
            {
                try
                {
                    // Any exception from base handle creation is swallowed so that control
                    // construction can go on.
                    try
                    {
                         base.CreateHandle();

                    }
                    catch (Exception)
                    {
                        //吃掉不影响程序运行
                    }
                }
                finally
                {
                    //如果创建失败则强制重新创建
                    if (!this.IsHandleCreated)
                    {
                        // Reached only when the first attempt left no handle, whether it threw or
                        // not.
                        this.RecreateHandle();
                    }
                }
            }
        }
        #endregion

        #region 附加属性
        /// <summary>
        /// 附加数据
        /// </summary> 
        [Category("Data")]
        [TypeConverter(typeof(StringConverter))]
        [Description("获取或设置TagEx的值")]
        [Browsable(true)]
        [DefaultValue(null)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public object TagEx
        {
            // A free-form slot that the control itself never reads. In the designer it is edited
            // through StringConverter.
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        private object tagEx;
        #endregion

        #region "流程跳转自动化控制"
        private bool isSkipNextControl = true;

        /// <summary>
        /// 是否跳转到下一个控件
        /// </summary>
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get { return isSkipNextControl; }
            set { isSkipNextControl = value; }
        }
        /// <summary>
        /// Enter, Up and Down skipping are all governed by the single IsSkipNextControl flag, which
        /// defaults to true.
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

        #region IHSControlBase 成员
        /// <summary>
        /// These members pass straight through to the inherited Control members of the same name.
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
}

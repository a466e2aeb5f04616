/*
 * A Button with the framework's theming, command images, auto-validation and key-navigation
 * settings. While CustomTheme is on, colors come from ControlTheme for the assigned HSTheme.
 * Setting BackColor or ForeColor to a new value turns CustomTheme off, so the user's colors are
 * not overwritten later. CommandType loads an image from the project resources by name. A click
 * first runs the normal click handling, then auto-validation through a provider that is created on
 * first use. The skip flags are only stored here and exposed through IHSSkipSupport, and
 * CreateHandle retries when creating the window handle fails.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    [DesignTimeVisible(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(hsButton), "Button.hsButton.bmp")]
    public class hsButton : Button, IHSControlBase, IHSSkinBase, IAutoValidateRaiser, IHSSkipSupport, IHSSupportInitialize
    {
        /// <summary>
        /// When true, SetControlTheme writes theme colors over the current ones. It is cleared by
        /// the BackColor and ForeColor setters.
        /// </summary>
        private bool useCustomTheme = true;
        private HSControl_THEME hsTheme;
        private object tagEx;
        private HSButton_CommandType commandType = HSButton_CommandType.Other;

        #region AutoValidate
        /// <summary>
        /// Created on the first enabled validation in FireAutoValidateEvent and reused for every
        /// later one.
        /// </summary>
        private IAutoValidateProvider autoValidateHelper;
        private bool enableAutoValidate = false;
        private hsPanel targetValidateContainer;
        #endregion

        #region Skip
        private bool isSkipNextControlByEnter;
        #endregion

        #region Skip
        private bool isSkipNextControlByUp = true;
        private bool isSkipNextControlByDown = true;
        #endregion

        /// <summary>
        /// FlatStyle is set before the colors. The colors are the static defaults, not a theme
        /// lookup, because no theme has been assigned yet.
        /// </summary>
        public hsButton()
        {
            this.FlatStyle = FlatStyle.Standard;
            this.InitDefault();
        }

        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_Button_BackColor;
            base.ForeColor = ControlTheme.Static_Button_ForeColor;
        }

        /// <summary>
        /// Does nothing while CustomTheme is off. In the designer it shows the static defaults
        /// instead of a looked-up theme. When no theme is found, the colors are left as they are.
        /// It writes base.BackColor and base.ForeColor directly, because the overriding setters
        /// would turn CustomTheme off.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme ct = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (ct == null)
                {
                    return;
                }
                base.BackColor = ct.Button_BackColor;
                base.ForeColor = ct.Button_ForeColor;
            }
        }
        [DefaultValue(typeof(System.Drawing.Color), "230, 237, 247")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            // Assigning the current color returns early, so reassigning the same value, for
            // example during designer loading, does not disable the theme. A new color turns
            // CustomTheme off. SetControlTheme then runs but changes nothing, because the flag is
            // false.
            set
            {
                if (base.BackColor == value)
                {
                    return;
                }
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (base.ForeColor == value)
                {
                    return;
                }
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        #region IHSSkinBase 成员

        [Browsable(true), Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data"), DefaultValue(true)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            // Turning the flag on reapplies the theme at once. Turning it off keeps whatever
            // colors are showing.
            set
            {
                useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only: storing the theme reapplies colors right away, but only while
            // CustomTheme is on.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        [Category("Data")]
        [Browsable(true)]
        [Description("获取或设置按钮图片类型")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(HSButton_CommandType.Other)]
        public HSButton_CommandType CommandType
        {
            get
            {
                return this.commandType;
            }
            // Other clears the image. Any other value clears it and then loads the matching
            // resource image.
            set
            {
                this.commandType = value;

                if (this.commandType != HSButton_CommandType.Other)
                {
                    this.Image = null;
                    this.Image = this.GetImage(this.commandType);
                }
                else
                {
                    this.Image = null;
                }
            }
        }

        /// <summary>
        /// The resource key is "Button_" plus the enum member name, so a member named X looks up
        /// "Button_X". The image alignment and text layout are set even when no image is found. A
        /// missing resource falls back to Button_ErrorImage instead of leaving the button blank.
        /// </summary>
        private Image GetImage(HSButton_CommandType cmd)
        {
            string resourceName = "Button_" + cmd.ToString();
            Image image = (Image)Resources.ResourceManager.GetObject(resourceName);
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            if (image == null)
            {
                return Resources.Button_ErrorImage;
            }
            return image;
        }
        #endregion

        #region IHSControlBase 成员

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [Category("Data")]
        [Browsable(true)]
        [Description("获取或设置TagEx的值")]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #region 以下是解决Button的FlatStyle有个Bug的方案
        /// <summary>
        /// Gets or sets the flat style appearance of the button control.
        /// </summary>
        /// <value>One of the <see cref="T:System.Windows.Forms.FlatStyle"></see> values. The default is <see cref="F:System.Windows.Forms.FlatStyle.Standard"></see>.</value>
        /// <exception cref="T:System.ComponentModel.InvalidEnumArgumentException">The value assigned is not one of the <see cref="T:System.Windows.Forms.FlatStyle"></see> values.</exception>
        [DefaultValue(FlatStyle.Standard)]
        [Description("确定当用户将鼠标移动到控件上并单击时该控件的外观。")]
        [HSCategory]
        public new FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                base.FlatStyle = value;
            }
        }
        #endregion
        #endregion

        #region IAutoValidate 成员


        [Description("是否启用自动校验,默认不启用自动校验")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool EnableAutoValidate
        {
            get
            {
                return this.enableAutoValidate;
            }
            set
            {
                this.enableAutoValidate = value;
            }
        }
        [Description("自动校验后事件，返回校验结果是否通过")]
        [Category("Action")]
        public event EventHandler<AutoValidateResultEventArgs> AfterAutoValidate;

        [Description("自动校验前事件")]
        [Category("Action")]
        public event EventHandler<AutoValidateCustomEventArgs> BeforeAutoValidate;

        /// <summary>
        /// 目标校验容器,目前约定为hsPanel
        /// </summary>
        [DefaultValue(null)]
        [Category("Data")]
        [Description("目标校验容器,目前约定为hsPanel")]
        [Browsable(true)]
        [TypeConverter(typeof(RegionalValidateContainerReferenceConverter))]
        public hsPanel TargetValidateContainer
        {
            get
            {
                return this.targetValidateContainer;
            }
            set
            {
                this.targetValidateContainer = value;
            }
        }
        #endregion

        /// <summary>
        /// The base call runs the Click handlers first, so validation follows them. The validation
        /// result is not used here.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.FireAutoValidateEvent();
        }

        /// <summary>
        /// When auto-validation is on, focusing the button clears the validation tooltip before
        /// normal focus handling.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.enableAutoValidate)
            {
                HSValidateUtlity.RemoveToolTip();
            }
            base.OnGotFocus(e);
        }
        #region IAutoValidate 成员

        /// <summary>
        /// Returns false whenever auto-validation is off, which reads the same as a failed
        /// validation. When it is on, expired validators are cleared, then BeforeAutoValidate
        /// receives the provider's own CustomEventArgs, so handlers can change what it validates.
        /// Validation then runs, and AfterAutoValidate gets the result.
        /// </summary>
        public bool FireAutoValidateEvent()
        {
            if (this.enableAutoValidate)
            {
                if (autoValidateHelper == null)
                {
                    // The provider is obtained from the service locator's factory and bound to
                    // this button as the raiser.
                    IHSValidateServiceFactory factory = HSValidateServiceLocator.Instance.GetServiceFactory();
                    autoValidateHelper = factory.GetAutoValidateProvider(this);
                }
                autoValidateHelper.ClearExpiredValidators();
                if (BeforeAutoValidate != null)
                {
                    BeforeAutoValidate(this, autoValidateHelper.CustomEventArgs);
                }
                bool isValidate = autoValidateHelper.RaiseAutoValidate();
                if (AfterAutoValidate != null)
                {
                    AfterAutoValidate(this, new AutoValidateResultEventArgs(isValidate));
                }
                return isValidate;
            }
            return false;
        }
        Control IAutoValidateRaiser.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        /// <summary>
        /// Exposes the hsPanel chosen in TargetValidateContainer to the validation provider.
        /// RegionalValidateContainerReferenceConverter lists such containers in the designer.
        /// </summary>
        IRegionalValidateContainer IAutoValidateRaiser.RegionalValidateContainer
        {
            get
            {
                return this.TargetValidateContainer;
            }
        }
        #endregion

        #region ISkipBase 成员

        /// <summary>
        /// The three skip flags only hold values; they default to skipping on Up and Down but not
        /// on Enter. They are read through the IHSSkipSupport members below.
        /// </summary>
        [Description("获取或设置一个值，该值指示按Up键是否跳转到上一个控件，默认是启用跳转。")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool IsSkipNextControlByUp
        {
            get { return isSkipNextControlByUp; }
            set { isSkipNextControlByUp = value; }
        }
        [Description("获取或设置一个值，该值指示按Down键是否跳转到下一个控件，默认是启用跳转。")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool IsSkipNextControlByDown
        {
            get { return isSkipNextControlByDown; }
            set { isSkipNextControlByDown = value; }
        }

        [Description("获取或设置一个值，该值指示按Enter键是否跳转到下一个控件，默认是不启用跳转。")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsSkipNextControlByEnter
        {
            get { return isSkipNextControlByEnter; }
            set { isSkipNextControlByEnter = value; }
        }
        #endregion

        #region ISkipSupport 成员

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return IsSkipNextControlByEnter; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return IsSkipNextControlByUp; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return IsSkipNextControlByDown; }
        }

        #endregion


        #region 在CreateHandle的时候截获异常
        /// <summary>
        /// CreateHandle - 截获创建Handle的处理
        /// </summary>
        protected override void CreateHandle()
        {
            // Only acts when no handle exists yet. Any exception from the base creation is
            // swallowed. If creation left no handle, RecreateHandle is called as a second attempt.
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

        /// <summary>
        /// The initialization callback does nothing for this button.
        /// </summary>
        void IHSSupportInitialize.OnInitialized()
        {

        }


        #region IHSControlBase 成员


        /// <summary>
        /// These explicit members forward IHSControlBase straight to the inherited Control members.
        /// </summary>
        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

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

        int IHSControlBase.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }
        #endregion
    }
}

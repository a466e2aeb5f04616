/*
 * A menu item that applies theme colors, loads a predefined image from resources by command type,
 * can run region-based auto-validation when clicked, and draws a border while disabled. Every
 * constructor starts from ControlTheme's static colors. While CustomTheme is on, setting HSTheme
 * swaps in that theme's colors, and assigning a new BackColor or ForeColor turns CustomTheme off.
 * On a click with EnableAutoValidate set, a lazily created provider clears expired validators and
 * runs validation, with BeforeAutoValidate and AfterAutoValidate raised around it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsToolStripMenuItem是描述下拉菜单项的控件
    /// </summary>
    [ToolboxBitmap(typeof(hsToolStripMenuItem), "Button.hsToolStripMenuItem.bmp")]
    [System.ComponentModel.ToolboxItemFilter("Alnonex.Framework.EvviTor")] 
	public class hsToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem, IHSControlBase, IHSSkinBase, IAutoValidateRaiser, IHSSupportInitialize
	{
		#region 属性

        #region 默认风格属性

        /// <summary>
        /// 是否自定义主题样式
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// 获取或设置是否启用定制主题
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [HSCategory]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                useCustomTheme = value;
                // Turning the flag on applies the theme at once. Turning it off makes
                // SetControlTheme do nothing, so the current colors stay as they are.
                SetControlTheme();
            }
        }

		#region IHSSkinBase 成员

        /// <summary>
        /// This stays at the enum's default value until HSTheme is assigned. The property is
        /// write-only, so this field is only read by SetControlTheme.
        /// </summary>
        private HSControl_THEME hsTheme;
        /// <summary>
        /// 获取或设置控件主题样式
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 设置控件默认风格
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                // In design mode no theme lookup happens; the static default colors are used and
                // the method returns early.
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                // When no theme is found for the value, the colors are left unchanged.
                if (theme == null)
                    return;

                // Writing through base skips the new BackColor and ForeColor setters, so applying
                // a theme does not itself switch CustomTheme off.
                base.BackColor = theme.ToolStripMenuItem_BackColor;
                base.ForeColor = theme.ToolStripMenuItem_ForeColor;
            }
        }
		#endregion
		#region BackColor

        /// <summary>
        /// 控件背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Empty colors and unchanged values are ignored, so assigning the current color
                // again does not disable theming.
                if (value.IsEmpty || base.BackColor == value)
                    return;
                // The color is stored first. Setting CustomTheme to false then calls
                // SetControlTheme, which does nothing when the flag is off, so the new color is
                // kept.
                base.BackColor = value;
                //改变颜色后，关闭系统样式支持
                this.CustomTheme = false;
            }
        }
		#endregion
		#region ForeColor

        /// <summary>
        /// 控件前景色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // Same rule as BackColor: empty or unchanged values return before CustomTheme is
                // touched.
                if (value.IsEmpty || base.ForeColor == value)
                    return;
                base.ForeColor = value;
                
                //改变颜色后，关闭系统样式支持
                this.CustomTheme = false;
            }
        }
		#endregion

        #endregion

		#region 属性

		#region CommandType
		HSButton_CommandType commandType = HSButton_CommandType.Other;
        /// <summary>
        /// 按钮类型
        /// </summary>
        [Browsable(true)]
        [Category("Data"), DefaultValue(HSButton_CommandType.Other)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置按钮图片类型")]
        public HSButton_CommandType CommandType
        {
            get { return commandType; }
            set
            {
                commandType = value;
                // Any type other than Other loads an image through GetImage, which also changes
                // the display settings. Other clears the image but leaves those settings as they
                // are.
                if (commandType != HSButton_CommandType.Other)
                {
                    Image = GetImage(commandType);
                }
                else
                    Image = null;
            }
        }
        /// <summary>
        /// 获取预定义图片
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        internal System.Drawing.Image GetImage(HSButton_CommandType cmd)
        {
            // The resource key is the enum value's name with a "Button_" prefix; a value named X
            // looks up "Button_X".
            string objKey = "Button_" + cmd.ToString();
            Image img = (Image)Properties.Resources.ResourceManager.GetObject(objKey);
            // These display settings are applied before the null check, so they change even when
            // the resource is missing.
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            if (img == null)
            {
                // A missing resource falls back to the error image, so CommandType leaves Image
                // null only for Other.
                return Properties.Resources.Button_ErrorImage;
            }
            return img;
        }
        #endregion

        #region TagEx
        object tagEx;
        /// <summary>
        /// 用户自定义值属性
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        [Category("Data"), DefaultValue(null)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置TagEx的值")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion
		#endregion

        #region Handle

        /// <summary>
        /// 该控件没有句柄,如果使用系统内部机制,请注意处理
        /// </summary>
        public IntPtr Handle
        {
            // A ToolStripItem has no window handle of its own, so callers always get IntPtr.Zero
            // here and false from IsHandleCreated.
            get { return IntPtr.Zero; }
        }
        /// <summary>
        /// 该控件没有句柄
        /// </summary>
        public bool IsHandleCreated
        {
            get { return false; }
        }
        #endregion

		#endregion

        #region IAutoValidateRaiser 成员

        Control IAutoValidateRaiser.Parent
        {
            get { return Parent; }
        }

        IRegionalValidateContainer IAutoValidateRaiser.RegionalValidateContainer
        {
            // The region to validate is whatever hsPanel is set in TargetValidateContainer, which
            // may be null.
            get { return this.TargetValidateContainer; }
        }
        #endregion
        #region 自动校验属性

        private hsPanel targetValidateContainer;
        [Browsable(true)]
        [Description("目标校验容器,目前约定为hsPanel")]
        [TypeConverter(typeof(RegionalValidateContainerReferenceConverter))]
        [DefaultValue(null), Category("Data")]
        public hsPanel TargetValidateContainer
        {
            get { return targetValidateContainer; }
            set { targetValidateContainer = value; }
        }

        /// <summary>
        /// 自动校验助手
        /// </summary>
        private IAutoValidateProvider autoValidateHelper;

        /// <summary>
        /// 是否启用自动校验
        /// </summary>
        bool enableAutoValidate;
        /// <summary>
        /// 是否启用自动校验,默认不启用自动校验
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("是否启用自动校验,默认不启用自动校验")]
        public bool EnableAutoValidate
        {
            get { return enableAutoValidate; }
            set { enableAutoValidate = value; }
        }

        /// <summary>
        /// 受控控件自动校验后发生事件
        /// </summary>
        [Category("Action")]
        [Description("自动校验后事件，返回校验结果是否通过")]
        public event EventHandler<AutoValidateResultEventArgs> AfterAutoValidate;

        /// <summary>
        /// 受控控件自动校验前发生的事件
        /// </summary>
        [Category("Action")]
        [Description("自动校验前事件")]
        public event EventHandler<AutoValidateCustomEventArgs> BeforeAutoValidate;

        /// <summary>
        /// 当鼠标单击该控件时覆盖OnClick事件
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnClick(EventArgs e)
        {
            // The base call runs first, so ordinary Click handlers fire before auto-validation
            // starts.
            base.OnClick(e);

            if (enableAutoValidate)
            {
                //首次建立自动校验处理对象
                if (autoValidateHelper == null)
                {
                    // The provider is created on the first validating click and then reused.
                    // Turning EnableAutoValidate off later does not discard it.
                    IHSValidateServiceFactory factory = HSValidateServiceLocator.Instance.GetServiceFactory();
                    autoValidateHelper = factory.GetAutoValidateProvider(this);
                }

                //清空所有过期的校验规则
                autoValidateHelper.ClearExpiredValidators();

                //添加自定义事件参数传值
                if (BeforeAutoValidate != null)
                {
                    // Handlers receive the provider's own CustomEventArgs instance, so values they
                    // put in it are there during the validation call that follows.
                    BeforeAutoValidate(this, autoValidateHelper.CustomEventArgs);
                }

                //进行自动校验
                bool validate = autoValidateHelper.RaiseAutoValidate();

                //触发事件通知外部当前区域是否通过验证
                if (AfterAutoValidate != null)
                {
                    // The boolean result of RaiseAutoValidate is passed on to subscribers wrapped
                    // in AutoValidateResultEventArgs.
                    AfterAutoValidate(this, new AutoValidateResultEventArgs(validate));
                }
            }
        }

        #endregion

        #region Implementation of ISupportInitialize

        /// <summary>
        /// Initialization completion needs no extra work for this item.
        /// </summary>
        void IHSSupportInitialize.OnInitialized()
        {
           
        }
        #endregion
        #region IHSControlBase 成员

        int IHSControlBase.Height
        {
            // The interface's Height and Width map directly onto the ToolStripItem's own size
            // properties.
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IHSControlBase.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        #endregion
        #region 重写方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsToolStripMenuItem()
            : base()
        {
            InitDefault();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        public hsToolStripMenuItem(string text, Image image)
            : base(text, image)
        {
            InitDefault();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <param name="onClick"></param>
        public hsToolStripMenuItem(string text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
            InitDefault();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <param name="onClick"></param>
        /// <param name="name"></param>
        public hsToolStripMenuItem(string text, Image image, EventHandler onClick, string name)
            : base(text, image, onClick, name)
        {
            InitDefault();
        }
        void InitDefault()
        {
            // Writing through base keeps construction from switching CustomTheme off, which the
            // new color setters would do.
            base.BackColor = ControlTheme.Static_ToolStripMenuItem_BackColor;
            base.ForeColor = ControlTheme.Static_ToolStripMenuItem_ForeColor;
        }

        /// <summary>
        /// 禁用时绘制边框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn only while the item is disabled and placed on a ToolStrip.
            if (this.Owner != null && !this.Enabled)
            {
                Color backColor = this.BackColor;
                // A Transparent item background is replaced by the owner's background color for
                // the pen.
                if (backColor == Color.Transparent)
                {
                    backColor = this.Owner.BackColor;
                }
                using (Pen pen = new Pen(backColor))
                {
                    // Subtracting 1 keeps the one-pixel rectangle inside the item; for example, a
                    // 100x22 item gets a rectangle from (0,0) to (99,21).
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Bounds.Width - 1, this.Bounds.Height - 1);
                }
            }
        }

        #endregion

	}
}

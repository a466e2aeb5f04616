/*
 * A labelled multi-line text input control for WinForms. A left panel holds a caption, a connector
 * suffix and a red required-field asterisk; a filled panel holds a multi-line text box. Typing is
 * capped by a byte count rather than a character count. The entered text is checked against
 * emptiness, minimum and maximum byte lengths, or a regular-expression mode, and any HSValidating
 * subscribers can then override the result. The control takes part in the framework's instant and
 * cyclic validation through explicit interface members, and those members share one set of public
 * events and state fields. Theme colours are applied only while CustomTheme is true; setting any
 * colour by hand switches it off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 标签多行文字输入框控件
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [DefaultProperty("LabelText")]
    [ToolboxBitmap(typeof(hsLabelTextBox), "Label.hsLabelMultiTextBox.bmp")]
    [Designer(typeof(LabelInputDesigner))]
    [DefaultEvent("ValueChanged")]
    public class hsLabelMultiTextBox : InputUserControl, IHSControlBase, IHSSkinBase,
                                             IHSControlValidate, IHSCyclicValidateParticipant,
                                             IHSCyclicValidateSponsor, IHSSkipSupport
    {
        /// <summary>
        /// Cyclic-validation helper built in the constructor around this control, once the inner
        /// text box has been told not to start cyclic validation itself.
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;
        /// <summary>
        /// Validation helper built in the constructor from this control and the inner text box,
        /// once the inner box's own instant validation has been switched off.
        /// </summary>
        private HSControlValidator hsCtrlValidator;

        /// <summary>
        /// Read only in OnLoad, where it re-docks the caption and asterisk to the left. Changing it
        /// after load has no effect on the layout.
        /// </summary>
        private bool isLeftLabel;
        /// <summary>
        /// Last text that passed IHSControlValidate.DoValidate. The Escape key handler restores it
        /// when it is not blank.
        /// </summary>
        private string validatedText;
        private object tagEx;
        /// <summary>
        /// Set at the end of OnLoad. Until then AllowEmpty does not touch the asterisk's
        /// visibility, because OnLoad sets that visibility from the final AllowEmpty value.
        /// </summary>
        private bool initialized;

        private System.ComponentModel.IContainer components;
        private hsPanel hsPanel1;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach the inner box
        /// directly.
        /// </summary>
        internal hsTextBox hsTextBox1;
        private hsLabel lblRequired;
        private hsLabel hsLabel1;
        private hsPanel pnlLeft;

        /// <summary>
        /// Defaults to true, so theme colours apply until a colour property is set by hand.
        /// </summary>
        private bool useCustomTheme = true;
        private Font _LabelFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        private Font _TextBoxFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        /// <summary>
        /// Suffix kept at the end of the caption text. LabelText strips it on read and appends it
        /// on write.
        /// </summary>
        private string connectors = ":";
        private Color requiredForeColor = Color.Red;
        /// <summary>
        /// Coupled to minLength: true forces minLength to 0, and false forces it to at least 1.
        /// </summary>
        private bool allowEmpty = true;
        /// <summary>
        /// Minimum byte count of Value. It is checked only by DoValidate, never while typing.
        /// </summary>
        private int minLength;
        /// <summary>
        /// Maximum byte count. The KeyPress handler enforces it while typing, and DoValidate checks
        /// it again.
        /// </summary>
        private int maxLength = 32767;
        private RegularValidationMode regularMode = RegularValidationMode.None;
        private string customRegExp = "";
        private string customErrorMessage = "";
        /// <summary>
        /// Records the value accepted by cyclic validation. Its ValidatedValueChanged flag decides
        /// whether the cyclic DoValidated raises HSValidated.
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        /// <summary>
        /// Written only through the two SetValid interface members, and read through the internal
        /// IsValid property.
        /// </summary>
        private bool isValid;
        private bool enableInstantValidation = true;
        private bool enableFireCyclicValidate = true;
        private bool enableSkipCyclicValidate;
        private bool isFocusErrorControl;
        /// <summary>
        /// One flag answers all three IHSSkipSupport questions: Enter, Up and Down.
        /// </summary>
        private bool isSkipNextControl = true;

        /// <summary>
        /// 初始化hsLabelMultiTextBox的新实例
        /// </summary>
        public hsLabelMultiTextBox()
        {
            // Must come first, because every child control used below is created inside
            // InitializeComponent.
            InitializeComponent();
            // 220 by 100 matches the designer size and ResetSize.
            DEFAULT_SIZE = new Size(220, 100);
            this.hsTextBox1.TextChanged += new System.EventHandler(this.hsTextBox1_TextChanged);
            this.hsTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hsTextBox1_KeyPress);

			// Keeps the Validating event raised, which the IHSCyclicValidateSponsor.Validating
			// accessor forwards to.
			CausesValidation = true;
            // Turns off the inner box's own instant validation, so that validation is driven
            // through this wrapper and HSControlValidator instead.
            hsTextBox1.EnableInstantValidation = false;

            hsCtrlValidator = new HSControlValidator(this, hsTextBox1);

            // The inner box is not allowed to start cyclic validation; the HSCyclicValidator below
            // is built around this control instead.
            hsTextBox1.EnableFireCyclicValidate = false;
            hsCyclicValidator = new HSCyclicValidator(this);

            // Lifts the inner box's character cap, so the byte-based limit in the KeyPress handler
            // is what stops typing. Setting MaxLength later copies its value into this cap again.
            hsTextBox1.MaxLength = int.MaxValue;

            // Applies the static default colours to this control and to both children before any
            // theme is set.
            InitDefault();
            // Each of these forwards an inner-box mouse event to the matching public TextBox...
            // event. This gives callers mouse events from the text area rather than from the
            // control's outer panel.
            this.hsTextBox1.MouseEnter += new System.EventHandler(this.hsTextBox1_MouseEnter);
            this.hsTextBox1.MouseHover += new System.EventHandler(this.hsTextBox1_MouseHover);
            this.hsTextBox1.MouseLeave += new System.EventHandler(this.hsTextBox1_MouseLeave);
            this.hsTextBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseClick);
            this.hsTextBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseDoubleClick);
            this.hsTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseMove);
            this.hsTextBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseWheel);
            this.hsTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseDown);
            this.hsTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hsTextBox1_MouseUp);
        }

        #region 属性
        /// <summary>
        /// 标签区域的宽度
        /// </summary>
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        [Category("Data")]
        public int LabelWidth
        {
            // The width lives only on pnlLeft, so the docked label area and this property can
            // never disagree.
            get { return pnlLeft.Width; }
            set
            {
                // Negative widths throw; zero is allowed and hides the label area.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", "标签区域的宽度不能小于0。");
                }

                if (value != pnlLeft.Width)
                {
                    pnlLeft.Width = value;
                }
            }
        }

        #region 格式化控件，用于外观显示
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [Category("Data")]
        [DefaultValue(true)]
        public override bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // Pushes the flag to the label and text box, then reapplies the theme.
                // SetControlTheme returns at once when the flag is false, so hand-set colours
                // survive.
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    this.hsLabel1.CustomTheme = value;
                    this.hsTextBox1.CustomTheme = value;
                    SetControlTheme();
                }
            }
        }

        /// <summary>
        /// 设置控件主题
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // There is no equality check, so assigning the same theme again still re-themes
                // the label, the text box and this control.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsTextBox1.HSTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The early return keeps a same-colour assignment from switching CustomTheme off.
                if (base.BackColor == value)
                {
                    return;
                }
                base.BackColor = value;
                // Turning CustomTheme off stops SetControlTheme from overwriting this hand-set
                // colour. It also propagates false to the label and the text box.
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体颜色
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置Label的字体颜色")]
        public Color LabelForeColor
        {
            get
            {
                return this.hsLabel1.ForeColor;
            }
            set
            {
                if (this.hsLabel1.ForeColor == value)
                {
                    return;
                }
                // Like the other colour setters, a real change also sets CustomTheme to false.
                hsLabel1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Description("获取或设置Label的背景色")]
        public Color LabelBackColor
        {
            get
            {
                return this.hsLabel1.BackColor;
            }
            set
            {
                if (this.hsLabel1.BackColor == value)
                {
                    return;
                }
                hsLabel1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置TextBox的字体颜色
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置TextBox的字体颜色")]
        public Color TextBoxForeColor
        {
            get
            {
                return this.hsTextBox1.ForeColor;
            }
            set
            {
                if (this.hsTextBox1.ForeColor == value)
                {
                    return;
                }
                hsTextBox1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置TextBox的背景色
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "Window")]
        [Description("获取或设置TextBox的背景色")]
        public Color TextBoxBackColor
        {
            get
            {
                return this.hsTextBox1.BackColor;
            }
            set
            {
                if (this.hsTextBox1.BackColor == value)
                {
                    return;
                }
                hsTextBox1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValueFont(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置Label的字体")]
        public Font LabelFont
        {
            get { return this._LabelFont; }
            set
            {
                // A null font is ignored, so the stored font and the label font both stay
                // non-null.
                if (value == null)
                {
                    return;
                }

                this._LabelFont = value;
                hsLabel1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置TextBox的字体
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValueFont(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置TextBox的字体")]
        public Font TextBoxFont
        {
            get { return this._TextBoxFont; }
            set
            {
                if (value == null)
                {
                    return;
                }

                this._TextBoxFont = value;
                hsTextBox1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [HSCategory]
        internal bool IsLeftLabel
        {
            get { return this.isLeftLabel; }
            set
            {
                // The setter only stores the flag; it takes effect once, in OnLoad.
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置编辑控件是否处在界面的安全模式中。
        /// </summary>
        [Description("获取或设置一个值，该值指示编辑控件是否处在界面的安全模式中。安全模式下快捷键和右键菜单的禁止拷贝和黏贴。")]
        [HSCategory]
        [DefaultValue(false)]
        public bool IsSecuredMode
        {
            get { return this.hsTextBox1.IsSecuredMode; }
            set { this.hsTextBox1.IsSecuredMode = value; }
        }
        /// <summary>
        /// 获取或设置输入区域内容的对齐方式
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left)]
        [Category("Data")]
        [Description("获取或设置输入区域内容的对齐方式")]
        public HorizontalAlignment TextBoxAlignment
        {
            get
            {
                return hsTextBox1.TextAlign;
            }
            set
            {
                hsTextBox1.TextAlign = value;
            }
        }

        /// <summary>
        /// 更改控件的可用性
        /// </summary>
        [DefaultValue(true)]
        [Localizable(false)]
        public new bool Enabled
        {
            get
            {
                return this.hsTextBox1.Enabled;
            }

            // Reads and writes go to the children, not to base.Enabled, so the outer control stays
            // enabled. TabStop follows the value so that a disabled control is skipped when
            // tabbing.
            set
            {
                hsTextBox1.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;
            }
        }

        /// <summary>
        /// 获取一个值，该值指示控件是否拥有输入焦点
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool Focused
        {
            // Focus lives in the inner text box, so focus is reported from there.
            get { return this.hsTextBox1.Focused; }
        }

        /// <summary>
        /// 必填项校验函数
        /// </summary>
        private Func<bool> ReqLogicFunc
        {
            get
            {
                // A new delegate is built on each get and reads Value and AllowEmpty when it is
                // invoked. It returns true when the required rule is broken, that is, when the
                // text is blank and empty input is not allowed.
                return new Func<bool>(()=>
                {
                    if (String.IsNullOrWhiteSpace(this.Value) && !this.AllowEmpty)
                        return true;
                    else
                        return false;
                });
            }
        }

        #endregion

        #region Value属性
        /// <summary>
        /// 获取或设置对应的数据，类型为Object，可用于用户放入一个与编辑控件对应的对象，以便获取相关的操作状态。无默认值。
        /// </summary>
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        /// <summary>
        /// 获取或设置Label的文本
        /// </summary>
        [Category("Data")]
        [Description("获取或设置Label的文本")]
        public string LabelText
        {
            get
            {
                // The connector is stripped with an ordinal, case-insensitive match. For example,
                // "Name:" with connector ":" reads back as "Name"; a caption that no longer ends
                // with the connector is returned unchanged.
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                }

                return this.hsLabel1.Text;
            }
            set
            {
                // Always appends the current connector. A null value leaves just the connector as
                // the caption.
                this.hsLabel1.Text = value + this.Connectors;
            }

        }

        /// <summary>
        /// 获取或设置标签和输入框之间的的连接符
        /// </summary>
        [DefaultValue(":")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        [Category("Data")]
        [Description("获取或设置标签和输入框之间的的连接符")]
        public string Connectors
        {
            set
            {
                // The old connector is still in the field here, so the caption can be rewritten
                // before the field changes. For example, "Name:" with old ":" and new "=" becomes
                // "Name=". If the caption does not end with the old connector, the new one is
                // appended.
                if (this.connectors == value)
                {
                    return;
                }

                // With no previous connector there is nothing to strip, so the new one is simply
                // appended.
                if (string.IsNullOrEmpty(this.connectors))
                {
                    this.hsLabel1.Text += value;
                }
                else if (this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {

                    // Cuts exactly the old connector's length from the end and then appends the
                    // new one.
                    this.hsLabel1.Text = this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                }
                else
                {
                    this.hsLabel1.Text += value;
                }

                //重绘Label。
                this.connectors = value;
                // The field is updated before the repaint, so LabelText immediately strips the new
                // connector.
                this.hsLabel1.Invalidate();
            }
            get
            {
                return this.connectors;
            }
        }
        /// <summary>
        /// 获取或设置TextBox的文本
        /// </summary>
        [Category("Data")]
        [Description("获取或设置TextBox的文本")]
        [Bindable(true)]
        [DefaultValue("")]
        public string Value
        {
            get { return this.hsTextBox1.Text; }
            set
            {
                this.hsTextBox1.Text = value;
            }
        }

        /// <summary>
        /// 获取或设置必输项提示的前景色
        /// </summary>
        [Category("Data")]
        [Description("获取或设置必输项提示的前景色")]
        [DefaultValue(typeof(Color), "Red")]
        public Color RequiredForeColor
        {
            set
            {
                // Transparent is refused and replaced by red in both the asterisk label and the
                // field, so the required marker stays visible.
                if (value == System.Drawing.Color.Transparent)
                {
                    //不接受透明
                    lblRequired.ForeColor = Color.Red;
                    requiredForeColor = Color.Red;
                    return;
                }
                // Color.Empty is ignored and leaves the previous colour in place.
                if (value == System.Drawing.Color.Empty)
                {
                    return;
                }

                lblRequired.ForeColor = value;
                requiredForeColor = value;
            }
            get
            {
                return requiredForeColor;
            }
        }

        /// <summary>
        /// 是否允许为空
        /// </summary>
        [Category("Data")]
        [Description("是否允许为空")]
        [DefaultValue(true)]
        public bool AllowEmpty
        {
            get
            {
                return this.allowEmpty;
            }
            set
            {
                if (this.allowEmpty != value)
                {
                    this.allowEmpty = value;

                    // Before OnLoad the asterisk is left alone, and OnLoad sets it from the final
                    // value.
                    if (this.initialized)
                    {
                        this.lblRequired.Visible = !value;
                    }

                    // Keeps minLength consistent. Turning AllowEmpty on with MinLength 5 drops it
                    // to 0, and turning it off with MinLength 0 raises it to 1. Because MinLength
                    // is corrected the same way, AllowEmpty has to be set before MinLength for a
                    // custom minimum to stick.
                    if (value)
                    {
                        if (this.minLength > 0)
                        {
                            this.minLength = 0;
                        }
                    }
                    else
                    {
                        if (this.minLength <= 0)
                        {
                            this.minLength = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 最小字节长度
        /// </summary>
        [Category("Data")]
        [DefaultValue(0)]
        [Description("最小字节长度")]
        public int MinLength
        {
            get
            {
                return this.minLength;
            }
            set
            {
                // Negative values are ignored silently.
                if (value < 0 || value > int.MaxValue)
                {
                    return;
                }
                if (value != this.minLength)
                {
                    // A minimum above maxLength throws at design time and is silently ignored at
                    // run time.
                    if (value > this.maxLength)
                    {
                        if (this.DesignMode)
                        {
                            throw new ArgumentOutOfRangeException("MinLength", "该值需要小于等于MaxLength的值。");
                        }
                        else
                        {
                            return;
                        }
                    }

                    int min = value;

                    // Coerces the value against allowEmpty rather than rejecting it. With
                    // AllowEmpty true, MinLength 3 is stored as 0; with AllowEmpty false, 0 is
                    // stored as 1. At design time a message box explains the change.
                    if (this.allowEmpty)   //当控件允许为空时。
                    {
                        if (min > 0)
                        {
                            if (this.DesignMode)
                            {
                                MessageBox.Show("允许为空(即AllowEmpty属性值为True)的情况下，MinLength属性值必须为0。");
                            }

                            min = 0;
                        }
                    }
                    else  //当控件不允许为空时。
                    {
                        if (min <= 0)
                        {
                            if (this.DesignMode)
                            {
                                MessageBox.Show("不允许为空(即AllowEmpty属性值为False)的情况下，MinLength属性值至少为1。");
                            }

                            min = 1;
                        }
                    }

                    // Only the coerced value is stored; the inner box is not affected, since the
                    // minimum is enforced only by DoValidate.
                    this.minLength = min;
                }
            }
        }

        /// <summary>
        /// 最大字节长度
        /// </summary>
        [DefaultValue(32767)]
        [Category("Data")]
        [Description("最大字节长度")]
        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                if (value < 0 || value > int.MaxValue)
                {
                    return;
                }

                if (value != this.maxLength)
                {
                    // A maximum below minLength throws at design time and is silently ignored at
                    // run time.
                    if (value < this.minLength)
                    {
                        if (this.DesignMode)
                        {
                            throw new ArgumentOutOfRangeException("MaxLength", "该值需要大于等于MinLength的值。");
                        }
                        else
                        {
                            return;
                        }
                    }

                    this.maxLength = value;
                    // The byte limit is also copied to the inner box's character cap, so the box
                    // itself cannot hold more characters than this number.
                    hsTextBox1.MaxLength = value;
                }
            }
        }

        /// <summary>
        /// 字符，该字符用于屏蔽单行 System.Windows.Forms.TextBox 控件中的密码字符
        /// </summary>
        [DefaultValue((char)0)]
        [Category("Data")]
        [Description("获取或设置字符，该字符用于屏蔽单行 System.Windows.Forms.TextBox 控件中的密码字符")]
        public char PasswordChar
        {
            get
            {
                return this.hsTextBox1.PasswordChar;
            }
            set
            {
                this.hsTextBox1.PasswordChar = value;
            }
        }

        /// <summary>
        /// 控制能否更改编辑控件的文本
        /// </summary>
        [HSCategory]
        [DefaultValue(false)]
        [Description("控制能否更改编辑控件的文本。")]
        public bool ReadOnly
        {
            get { return this.hsTextBox1.ReadOnly; }
            set
            {
                this.hsTextBox1.ReadOnly = value;
            }
        }

        /// <summary>
        /// 获取或设置文本框中的选定文本
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedText
        {
            get { return this.hsTextBox1.SelectedText; }
            set { this.hsTextBox1.SelectedText = value; }
        }

        /// <summary>
        /// 获取或设置文本框中所选的字符数
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLength
        {
            get { return this.hsTextBox1.SelectionLength; }
            set { this.hsTextBox1.SelectionLength = value; }
        }

        /// <summary>
        /// 获取或设置输入控件中所选文本的起始点，即当前未选中的光标位置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStart
        {
            get
            {
                return this.hsTextBox1.SelectionStart;
            }
            set
            {
                this.hsTextBox1.SelectionStart = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示控件中的文本是否应该以默认的密码字符显示
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示控件中的文本是否应该以默认的密码字符显示")]
        public bool UseSystemPasswordChar
        {
            get { return this.hsTextBox1.UseSystemPasswordChar; }
            set
            {
                this.hsTextBox1.UseSystemPasswordChar = value;
            }
        }
        #endregion
        #endregion

        #region 事件
        /// <summary>
        /// 值改变
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("当Value属性值更改时发生")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// 当文本框中的鼠标按键释放时发生
        /// </summary>
        [Description("当鼠标在TextBox上弹起时发生")]
        [Browsable(true)]
        [Category("Action")]
        public event MouseEventHandler TextBoxMouseUp;

        /// <summary>
        /// 当文本框中的鼠标按键按下时发生
        /// </summary>
        [Browsable(true)]
        [Category("Action")]
        [Description("当鼠标在TextBox上按下时发生")]
        public event MouseEventHandler TextBoxMouseDown;

        /// <summary>
        /// 当鼠标滚轮滚动时发生
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("当鼠标在TextBox上滚动时发生")]
        public event MouseEventHandler TextBoxMouseWheel;

        /// <summary>
        /// 当鼠标移动时发生
        /// </summary>
        [Description("当鼠标在TextBox上移动时发生")]
        [Category("Action")]
        [Browsable(true)]
        public event MouseEventHandler TextBoxMouseMove;

        /// <summary>
        /// 在双击控件时发生
        /// </summary>
        [Browsable(true)]
        [Category("Action")]
        [Description("当鼠标在TextBox上双击时发生")]
        public event MouseEventHandler TextBoxMouseDoubleClick;

        /// <summary>
        /// 在控件中单击鼠标按钮时发生
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("当鼠标在TextBox上单击时发生")]
        public event MouseEventHandler TextBoxMouseClick;

        /// <summary>
        /// 当鼠标指针离开控件时发生。
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("当鼠标移开TextBox时发生")]
        public event EventHandler TextBoxMouseLeave;

        /// <summary>
        /// 当鼠标指针定位在控件上超过之前设置的时间量时发生
        /// </summary>
        [Browsable(true)]
        [Category("Action")]
        [Description("当鼠标在TextBox上时发生")]
        public event EventHandler TextBoxMouseHover;

        /// <summary>
        /// 当鼠标指针移到控件上时发生
        /// </summary>
        [Browsable(true)]
        [Description("当鼠标进入TextBox时发生")]
        [Category("Action")]
        public event EventHandler TextBoxMouseEnter;

        /// <summary>
        /// 在控件具有焦点并且用户按下并释放某个键后发生
        /// </summary>
        [Description("在控件具有焦点并且用户按下并释放某个键后发生。")]
        [Category("Action")]
        [Browsable(true)]
        public event KeyPressEventHandler TextBoxKeyPress;

        /// <summary>
        /// 在更改控件的启用状态时发生
        /// </summary>
        [Browsable(true)]
        [Description("在更改控件的启用状态时发生")]
        [Category("Action")]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public new event EventHandler EnabledChanged
        {
            // Subscriptions go straight to the inner box's EnabledChanged, which matches the
            // Enabled property writing to that box.
            add
            {
                this.hsTextBox1.EnabledChanged += value;
            }
            remove
            {
                this.hsTextBox1.EnabledChanged -= value;
            }
        }

        private void hsTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // The sender and arguments received from the inner box are passed on unchanged. Unlike
            // ValueChanged, the sender is therefore not this control.
            if (TextBoxMouseUp != null)
            {
                TextBoxMouseUp(sender, e);
            }
        }

        private void hsTextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseDown != null)
            {
                TextBoxMouseDown(sender, e);
            }
        }

        private void hsTextBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseWheel != null)
            {
                TextBoxMouseWheel(sender, e);
            }
        }

        private void hsTextBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseMove != null)
            {
                TextBoxMouseMove(sender, e);
            }
        }

        private void hsTextBox1_MouseLeave(object sender, EventArgs e)
        {
            if (TextBoxMouseLeave != null)
            {
                TextBoxMouseLeave(sender, e);
            }
        }

        private void hsTextBox1_MouseHover(object sender, EventArgs e)
        {
            if (TextBoxMouseHover != null)
            {
                TextBoxMouseHover(sender, e);
            }
        }

        private void hsTextBox1_MouseEnter(object sender, EventArgs e)
        {
            if (TextBoxMouseEnter != null)
            {
                TextBoxMouseEnter(sender, e);
            }
        }

        private void hsTextBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseDoubleClick != null)
            {
                TextBoxMouseDoubleClick(sender, e);
            }
        }

        private void hsTextBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseClick != null)
            {
                TextBoxMouseClick(sender, e);
            }
        }
        #endregion

        #region 主题控制方法
        private void InitDefault()
        {
            // Writes base.BackColor and base.ForeColor directly, so the overriding BackColor
            // setter does not run and CustomTheme is left as it is.
            base.BackColor = ControlTheme.Static_LabelTextBox_BackColor;
            base.ForeColor = ControlTheme.Static_LabelTextBox_ForeColor;
            hsLabel1.InitDefault();
            hsTextBox1.InitDefault();
        }

        /// <summary>
        /// 如果允许使用主题权限，进行主题设定，如果不允许使用主题权限，则采用自定义属性设置值
        /// </summary>
        private void SetControlTheme()
        {
            // Skipped when CustomTheme is false, so colours set by hand are never overwritten.
            if (CustomTheme == false)
            {
                return;
            }
            // At design time the static defaults are used instead of a theme lookup.
            if (this.DesignMode)
            {
                InitDefault();
                return;
            }
            // If no theme is found for hsTheme, the current colours are kept.
            ControlTheme ct = ControlTheme.GetDefaultTheme(hsTheme);
            if (ct == null)
            {
                return;
            }
            base.BackColor = ct.LabelTextBox_BackColor;
            base.ForeColor = ct.LabelTextBox_ForeColor;
        }

        #endregion

        #region Public 方法
        /// <summary>
        /// 请不要在代码中调用这个方法,该方法只供VS调用
        /// </summary>
        [Obsolete("请不要在代码中调用这个方法,该方法只供VS调用")]
        public void ResetSize()
        {
            // Restores the same 220 by 100 size that the constructor stores in DEFAULT_SIZE.
            this.Size = new System.Drawing.Size(220, 100);
        }

        /// <summary>
        /// 设置输入焦点到这个控件。
        /// </summary>
        /// <returns>如果输入焦点已成功设置到控件上，则为 true；否则为 false。</returns>
        public override bool Focus()
        {
            // Focus is sent to the inner text box, and its result is returned.
            return this.hsTextBox1.Focus();
        }
        #endregion
        #region Protected 方法
        /// <summary>
        /// Gets or sets the font of the text displayed by the control.
        /// </summary>
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                // The location is saved and restored around the base font change, so a font change
                // cannot move the control on its parent.
                Point location = this.Location;
                base.Font = value;
                this.Location = location;
            }
        }
        #endregion

        #region Override InputControl
        /// <summary>
        /// 获取这个继承实例包含的子控件数组。
        /// </summary>
        /// <returns>编辑控件数组。</returns>
        protected override Control[] GetInputControls()
        {
            // The inner text box is the only input control reported to the base class.
            return new Control[] { this.hsTextBox1 };
        }
        #endregion

        #region 重写HandleCreated事件，避免在频繁跳转控件下，控件在创建句柄之前被聚焦导致无句柄可用的错误。
        protected override void CreateHandle()
        {
            // Any exception from base.CreateHandle is swallowed. The finally block then forces a
            // RecreateHandle if no handle exists, so a focus request that arrives early still
            // finds a handle.
            if (!IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch { }
                }
                finally
                {
                    // Runs whether the first attempt threw or simply produced no handle.
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        } 
        #endregion

        #region private 方法

        /// <summary>
        /// 检查输入是否过长
        /// </summary>
        private void hsTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The byte cap is enforced while typing only when no regular-expression mode is set.
            // With a mode set, length is not checked here or in DoValidate's regex branch.
            if (this.RegularMode == RegularValidationMode.None) //自动生成的正则表达式校验模式为None
            {
                // Enter is a control character, but in this multi-line box it inserts text, so it
                // is treated as two characters, "\r\n".
                bool controlIsReturn = e.KeyChar == '\r';

                // Other control characters, such as Backspace, are never blocked, because they do
                // not add text.
                if (!char.IsControl(e.KeyChar) || controlIsReturn)    //如果不是控制字符
                {
                    int selectStart = this.hsTextBox1.SelectionStart;
                    int textLength = this.hsTextBox1.Text.Length;
                    int selectedTextLength = this.hsTextBox1.SelectedText.Length;

                    // A full selection needs non-empty text. Partial selection is every case where
                    // some text, but not all of it, is selected.
                    bool isAllSelect = (textLength > 0 && textLength == selectedTextLength);  //是否全选
                    bool isTextSelected = (textLength > 0 && selectedTextLength > 0 && (textLength != selectedTextLength)); //是否有选择文本

                    string result = "";    //过滤所得文本

                    string resultGrow = e.KeyChar.ToString();
                    // Counting Enter as "\r\n" makes the check match the two characters a line
                    // break adds.
                    if (controlIsReturn)
                    {
                        resultGrow = "\r\n";
                    }

                    // Builds the text as it would be after the key. The new character is appended
                    // instead of being placed at the caret, since only the resulting byte count is
                    // used.
                    if (isAllSelect)   //全选
                    {
                        result = resultGrow;
                    }
                    else if (isTextSelected)
                    {
                        string mergeText = this.hsTextBox1.Text.Remove(selectStart, selectedTextLength);
                        result = mergeText + resultGrow;
                    }
                    else
                    {
                        result = this.hsTextBox1.Text + resultGrow;
                    }

                    // For example, with MaxLength 10 and text counting 9 bytes, a key that brings
                    // the count to 11 is suppressed by setting Handled.
                    int byteCount = EncodingUtility.GetByteCount(result);
                    if (byteCount > this.maxLength)
                    {

                        e.Handled = true;
                    }
                }
            }
            // Suppressed keystrokes are not forwarded, so TextBoxKeyPress subscribers see only
            // keys that were accepted.
            if (!e.Handled && TextBoxKeyPress != null)
            {
                TextBoxKeyPress(sender, e);
            }
        }

        private void hsTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // InitializeComponent hooks this handler to both the inner box and this control.
            // Escape rolls the text back to the last successfully validated value, unless that
            // value is blank.
            if (e.KeyCode == Keys.Escape && !String.IsNullOrWhiteSpace(this.validatedText))
            {
                this.Value = this.validatedText;
            }
        }

        private void hsTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The sender is this control, not the inner box. A programmatic change to Value raises
            // this event as well, if the inner box reports the text change.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        private void CtrlV()
        {
            // Pasting is refused on a disabled or read-only control.
            if (!this.Enabled || this.ReadOnly)
            {
                return;
            }

            // Only text clipboard content is considered. Non-text or empty content makes this a
            // no-op.
            IDataObject data = Clipboard.GetDataObject();

            if (!data.GetDataPresent(DataFormats.Text))
            {
                return;
            }

            string dataText = (string)data.GetData(DataFormats.Text);

            if (string.IsNullOrEmpty(dataText))
            {
                return;
            }

            int selectStart = this.hsTextBox1.SelectionStart;
            int textLength = this.hsTextBox1.Text.Length;
            int selectedTextLength = this.hsTextBox1.SelectedText.Length;

            bool isAllSelect = (textLength > 0 && textLength == selectedTextLength);  //是否全选
            bool isTextSelected = (textLength > 0 && selectedTextLength > 0 && (textLength != selectedTextLength)); //是否有选择文本

            string result = "";    //粘贴后的所得文本
            // Uses the same prediction as KeyPress, with the clipboard text in place of the typed
            // character.
            if (isAllSelect)   //全选
            {
                result = dataText;
            }
            else if (isTextSelected)
            {
                string mergeText = this.hsTextBox1.Text.Remove(selectStart, selectedTextLength);
                result = mergeText + dataText;
            }
            else
            {
                result = this.hsTextBox1.Text + dataText;
            }

            // Over the byte cap, the whole paste is dropped; the text is never truncated to fit.
            int byteCount = EncodingUtility.GetByteCount(result);
            if (byteCount > this.maxLength)
            {
                return;
            }

            // The paste itself is left to the inner box, which inserts at the caret and replaces
            // the selection.
            hsTextBox1.Paste();
        }
        #endregion

        #region IHSControlValidate 成员

        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            // Starts out valid with no message. Each branch below can fail it, and HSValidating
            // subscribers get the last word.
            errorMsg = "";
            bool result = true;

            int minLen = MinLength;
            int maxLen = MaxLength;


            // With AllowEmpty true, minLength is forced to 0, so empty text passes the length
            // check. In regex mode, blank text skips the regex entirely.
            if (AllowEmpty)  //允许为空的情况
            {
                // Length check in bytes. For example, with min 0 and max 10, a value counting 12
                // bytes fails with the LenInMinAndMax message.
                if (this.regularMode == RegularValidationMode.None)
                {
                    //根据长度进行校验
                    int intLength = EncodingUtility.GetByteCount(this.Value);   //获取一次。

                    if (intLength < minLen || intLength > maxLen)
                    {
                        // When min equals max, for example 6 and 6, a single exact-length message
                        // is used instead of a range.
                        if (maxLen == minLen)
                        {
                            errorMsg = string.Format(Resources.LenShouldInSpec, LabelText, maxLen);
                        }
                        else
                        {
                            errorMsg = string.Format(Resources.LenInMinAndMax, LabelText, minLen, maxLen);
                        }

                        result = false;
                    }
                }
                else
                {
                    //用Value与regularMode进行正则表达式校验
                    if (!string.IsNullOrWhiteSpace(this.Value))
                        result = RegularValidationModeHelper.IsMatchRegexMode(regularMode, this.Value, out errorMsg, CustomRegExp, CustomErrorMessage);
                }
            }
            else //不允许为空的情况
            {
                // Blank or whitespace-only text fails first with the NotNull message, before the
                // length or regex checks run.
                if (string.IsNullOrWhiteSpace(this.Value))
                {
                    errorMsg = LabelText + Resources.NotNull;
                    result = false;
                }
                else if (this.regularMode == RegularValidationMode.None)
                {
                    //根据长度进行校验
                    int intLength = EncodingUtility.GetByteCount(this.Value);

                    if (intLength < minLen || intLength > maxLen)
                    {
                        if (maxLen == minLen)
                        {
                            errorMsg = string.Format(Resources.LenShouldInSpec, LabelText, maxLen);
                        }
                        else
                        {
                            errorMsg = string.Format(Resources.LenInMinAndMax, LabelText, minLen, maxLen);
                        }

                        result = false;
                    }
                }
                else
                {
                    //用Value与regularMode进行正则表达式校验
                    result = RegularValidationModeHelper.IsMatchRegexMode(regularMode, this.Value, out errorMsg, CustomRegExp, CustomErrorMessage);
                }
            }

            // Subscribers run only when the built-in checks passed. They can turn the result to
            // false, and their ErrorMessage replaces errorMsg even when they keep it true.
            if (result && HSValidating != null)
            {
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                HSValidating(this, e);
                result = e.Result;
                errorMsg = e.ErrorMessage;
            }

            // Only a passing value becomes the Escape rollback target.
            if (result)
            {
                validatedText = this.Value;
            }

            return result;
        }

        void IHSControlValidate.DoValidated()
        {
            // Raised with the shared empty arguments. The cyclic DoValidated reaches this only
            // when its value pair reports a change.
            if (HSValidated != null)
            {
                HSValidated(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// 控件响应校验老接口
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            // Interface subscribers are added to the same public HSValidating event, so direct
            // handlers and interface handlers share one invocation list.
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }

        /// <summary>
        /// 控件响应校验老接口
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        /// <summary>
        /// 控件自身设置校验结果状态
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            // Both SetValid implementations write the same isValid field, so the last caller's
            // result wins.
            this.IsValid = isValid;
        }

        /// <summary>
        /// 是否支持实时校验老接口
        /// </summary>
        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidateParticipant 成员

        /// <summary>
        /// 循环校验使用该接口，不支持实时校验
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Runs the full IHSControlValidate check, including HSValidating subscribers and the
            // validatedText update.
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);

            if (result)
            {
                // Only a passing value is recorded, and that record is what the cyclic DoValidated
                // compares against.
                this.validatedValuePair.SetValidatedValue(this.Value);
            }

            return result;
        }

        /// <summary>
        /// 循环校验使用该接口，仅循环校验导致的值发生改变才会触发
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            //校验后导致控件改变，才触发
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        /// <summary>
        /// 循环校验使用该接口，设置控件校验状态
        /// </summary>
        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            // Shares the isValid field with IHSControlValidate.SetValid.
            this.IsValid = isValid;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否在循环校验中跳过当前控件。
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get
            {
                return this.EnableSkipCyclicValidate;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示当前控件是否是校验错误控件，是否聚焦。
        /// </summary>
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }

        /// <summary>
        /// 循环校验只认该事件
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }

        /// <summary>
        /// 循环校验只认该事件
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        #endregion

        #region IHSCyclicValidateSponsor 成员

        /// <summary>
        /// 判断当前控件能否发起循环校验
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// 控件聚焦事件，循环校验使用该接口
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            // The sponsor events map to this control's own GotFocus and Validating, not to the
            // inner box's. Validating is raised because the constructor sets CausesValidation.
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }

        /// <summary>
        /// 控件失焦或触发失焦校验事件，循环校验用该接口
        /// </summary>
        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { this.Validating += value; }
            remove { this.Validating -= value; }
        }

        #endregion

        #region 逻辑校验相关属性

        /// <summary>
        /// 表示当前是否校验成功
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsValid
        {
            get
            {
                return this.isValid;
            }
            private set
            {
                this.isValid = value;
            }
        }

        #endregion

        #region 外部方法

        /// <summary>
        /// 重置整个控件的校验定位标记
        /// 当前仅重置控件本身。
        /// 如果是组合控件，那么需要覆盖该方法，例如重置下属的文本输入框等。
        /// </summary>
        public void Reset()
        {
            // Only the value pair is cleared; validatedText, isValid and the text itself are left
            // unchanged.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清空值、并重置校验定位标记
        /// </summary>
        public void Clear()
        {
            // Emptying Value first can raise ValueChanged, and only then is the validation record
            // reset.
            this.Value = String.Empty;
            this.Reset();
        }

        #endregion

        #region 用户事件和属性

        /// <summary>
        /// 校验成功后事件
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 校验事件
        /// </summary>
        [Description("校验事件")]
        [Category("Action")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// 获取或设置一个值，该值确定是否启动即时校验，该值默认为True
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation
        {
            get { return this.enableInstantValidation; }
            set
            {
                if (this.enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// 是否跳过循环校验
        /// </summary>
        [DefaultValue(false)]
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate
        {
            get { return this.enableSkipCyclicValidate; }
            set
            {
                // Only turning skipping on changes the display. The wave-line bottom border is
                // switched off and the box repaints with its children; turning skipping off does
                // not restore the border.
                if (this.enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                    if (value)
                    {
                        //如果被列来过，则要去除波浪线
                        this.hsTextBox1.BottomBorderUseWaveLine = false;
                        this.hsTextBox1.Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// 是否启用该控件发起循环校验列队
        /// </summary>
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            get { return this.enableFireCyclicValidate; }
            set
            {
                if (this.enableFireCyclicValidate != value)
                {
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 设置是否聚焦出错控件
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get { return this.isFocusErrorControl; }
            set
            {
                if (this.isFocusErrorControl != value)
                {
                    this.isFocusErrorControl = value;
                }
            }
        }

        /// <summary>
        /// 文本数据正则校验模式，如校验文本为URL,Email,中国邮编，中国身份证等等
        /// </summary>
        [Description("文本数据正则校验模式，如校验文本为URL,Email,中国邮编，中国身份证等等")]
        [Category("Data")]
        [DefaultValue(RegularValidationMode.None)]
        public RegularValidationMode RegularMode
        {
            get
            {
                return this.regularMode;
            }
            set
            {
                // Stored with no side effects. The mode is read by KeyPress, which skips the byte
                // cap for any mode other than None, and by DoValidate.
                this.regularMode = value;
            }
        }

        /// <summary>
        /// 正则表达式，只当校验模式为Custom时
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("获取或设置正则表达式，只当校验模式为Custom时。无须首位加入^$,系统会默认加入。")]
        public string CustomRegExp
        {
            get
            {
                return this.customRegExp;
            }
            set
            {
                // Null and whitespace patterns are normalised to an empty string, so the field is
                // never null.
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.customRegExp = "";
                    return;
                }

                this.customRegExp = value;
            }
        }

        /// <summary>
        /// 正则校验错误时的提示信息，只当校验模式为Custom时
        /// </summary>
        [Category("Data")]
        [DefaultValue("")]
        [Description("获取或设置正则校验错误时的提示信息，只当校验模式为Custom时")]
        public string CustomErrorMessage
        {
            get
            {
                return this.customErrorMessage;
            }
            set
            {
                this.customErrorMessage = value;
            }
        }
        #endregion

        #region IHSSkipSupport 接口用
        /// <summary>
        /// 是否跳转到上或下一个控件
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到上或下一个控件，默认是启用跳转。")]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }

        /// <summary>
        /// 判断是否支持Enter键跳转下一个输入框
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter
        {
            // Enter, Up and Down all report the same IsSkipNextControl flag, so they cannot be set
            // separately.
            get { return this.IsSkipNextControl; }
        }

        /// <summary>
        /// 判断是否支持Up键跳转下一个输入框
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get { return this.IsSkipNextControl; }
        }

        /// <summary>
        /// 判断是否支持Down键跳转下一个输入框
        /// </summary>
        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.IsSkipNextControl; }
        }

        #endregion

        #region 重写onload事件
        /// <summary>
        /// 重写onload事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base OnLoad runs first, then the one-time layout change, and only then are the
            // asterisk and the initialized flag set.
            base.OnLoad(e);
            // Both labels are removed and re-added with Left docking, under a suspended layout.
            // Their Add order decides the dock order: lblRequired is added last and docked first,
            // so the asterisk stays in front of the caption, as in the designer layout.
            if (this.isLeftLabel)
            {
                this.pnlLeft.SuspendLayout();
                this.pnlLeft.Controls.Remove(this.lblRequired);
                this.pnlLeft.Controls.Remove(this.hsLabel1);
                this.hsLabel1.Dock = DockStyle.Left;
                this.lblRequired.Dock = DockStyle.Left;
                this.pnlLeft.Controls.Add(this.hsLabel1);
                this.pnlLeft.Controls.Add(this.lblRequired);
                this.pnlLeft.ResumeLayout();
            }

            // The asterisk is shown exactly when empty input is not allowed. From here on, the
            // AllowEmpty setter keeps it in sync.
            this.lblRequired.Visible = !AllowEmpty;
            this.initialized = true;
        } 
        #endregion

        #region 控件释放
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The child controls are members of Controls and are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Builds a caption panel docked left at 70 pixels and a filled panel holding a multi-line
        /// text box with vertical scrolling. hsPanel1 is added before pnlLeft because docking lays
        /// out the collection from its last member, so pnlLeft takes its strip first and hsPanel1
        /// fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.hsPanel1 = new hsPanel();
            this.hsTextBox1 = new hsTextBox();
            this.lblRequired = new hsLabel();
            this.hsLabel1 = new hsLabel();
            this.pnlLeft = new hsPanel();
            this.hsPanel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsTextBox1);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.LayoutIntervalHorizontal = 8;
            this.hsPanel1.LayoutIntervalVertical = 8;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 100);
            this.hsPanel1.TabIndex = 6;
            // 
            // hsTextBox1
            // 
            this.hsTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsTextBox1.Location = new System.Drawing.Point(0, 0);
            this.hsTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.hsTextBox1.Multiline = true;
            this.hsTextBox1.Name = "hsTextBox1";
            this.hsTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.hsTextBox1.Size = new System.Drawing.Size(150, 100);
            this.hsTextBox1.TabIndex = 9;
            this.hsTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsTextBox1_KeyDown);
            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.CustomTheme = false;
            this.lblRequired.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRequired.ForeColor = System.Drawing.Color.Red;
            this.lblRequired.Location = new System.Drawing.Point(6, 0);
            this.lblRequired.Margin = new System.Windows.Forms.Padding(0);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblRequired.Size = new System.Drawing.Size(11, 14);
            this.lblRequired.TabIndex = 13;
            this.lblRequired.Text = "*";
            this.lblRequired.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRequired.Visible = false;
            // 
            // hsLabel1
            // 
            this.hsLabel1.AutoSize = true;
            this.hsLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsLabel1.Location = new System.Drawing.Point(17, 0);
            this.hsLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.hsLabel1.Size = new System.Drawing.Size(53, 16);
            this.hsLabel1.TabIndex = 12;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblRequired);
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 100);
            this.pnlLeft.TabIndex = 14;
            // 
            // hsLabelMultiTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelMultiTextBox";
            this.Size = new System.Drawing.Size(220, 100);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsTextBox1_KeyDown);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Exposes the ordinary Control handle state through IHSControlBase.
        /// </summary>
        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }
    }
}

/*
 * A composite input control that pairs a check box with a text box and a unit label: the text box
 * stays read-only until the box is checked, and unchecking locks it again and re-runs validation.
 * Value is the text box's text, and ValueChanged and CheckedChanged relay the inner controls'
 * events. Validation passes while unchecked; otherwise it checks either a regular-expression mode
 * or a byte length range, after which HSValidating handlers may override the result. For cyclic
 * validation the last successfully validated value is kept, so HSValidated is raised only when
 * that value changes. Setting a colour explicitly turns CustomTheme off so later theme changes
 * leave it alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    //ToolboxItemFilterAttribute将一个筛选器字符串与工具箱项关联。筛选器字符串必须是完全限定名称。
    //ToolboxItemFilter是属性修饰符，它指示组件对其工具箱中的项具有特殊使用规则。
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(EvviTor.hsCheckBoxTextBox), @"CheckBox.hsCheckBox.bmp")]
    [Designer(typeof(Alnonex.Framework.EvviTor.LabelInputDesigner))]
    [DefaultProperty("CheckBoxText")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [DefaultEvent("ValueChanged")]
    public partial class hsCheckBoxTextBox : InputUserControl, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        public hsCheckBoxTextBox()
        {
            // The designer controls must exist before any event subscription below, since every
            // handler here touches hsTextBox1 or hsCheckBox1.
            InitializeComponent();
            //订阅hsTextBox的事件
            this.hsTextBox1.TextChanged += new EventHandler(this.hsTextBox1_TextChanged);
            // Enforces the byte length limit while typing; see hsTextBox1_KeyPress.
            this.hsTextBox1.KeyPress += new KeyPressEventHandler(this.hsTextBox1_KeyPress);
            // Recolours the text box whenever hsCheckBox1_CheckedChanged toggles ReadOnly, so
            // locked and unlocked states look different.
            this.hsTextBox1.ReadOnlyChanged += new EventHandler(hsTextBox1_ReadOnlyChanged);
            // A click on the locked text box checks the box, which in turn unlocks it.
            this.hsTextBox1.MouseClick += new MouseEventHandler(hsTextBox1_MouseClick);

            this.hsCheckBox1.CheckedChanged += new System.EventHandler(this.hsCheckBox1_CheckedChanged);

            // Turns off the inner text box's own validation; the validator built on the next line
            // runs this control's DoValidate instead, so the check box state and the byte rules
            // take part.
            this.hsTextBox1.EnableInstantValidation = false;//设置hsTextBox1不自执行验证
            this.hsCtrlValidator = new HSControlValidator(this, this.hsTextBox1);

            // The inner text box must not start a cyclic validation on its own; this control takes
            // part through the HSCyclicValidator built next.
            this.hsTextBox1.EnableFireCyclicValidate = false;//不发起循环校验
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // Runs last so the static theme colours replace the designer's colours.
            InitDefault();
        }

        #region 事件
        [Category("Action"), Description("当Value属性值更改后发生"), Browsable(true)]
        public event EventHandler ValueChanged;

        [Category("Action"), Description("当CheckBox的Checked属性值更改后发生"), Browsable(true)]
        public event EventHandler CheckedChanged;

        [Description("校验成功后事件"), Category("Action")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        [Category("Action"), Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;
        #endregion

        #region 初始
        private void InitDefault()
        {
            // Assigns base.BackColor rather than this control's BackColor so the CustomTheme flag
            // stays on; the public setter would switch it off.
            base.BackColor = ControlTheme.Static_CheckBoxTextBox_BackColor;
            this.ForeColor = ControlTheme.Static_CheckBoxTextBox_ForeColor;
            this.lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            this.lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;
            // The check box applies its own default theme colours.
            this.hsCheckBox1.InitDefault();
        }

        /// <summary>
        /// Applies the selected theme's colours, but only while CustomTheme is on; when it is off
        /// this does nothing and any explicit colours stay.
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                //设计模式下
                if (this.DesignMode)
                {
                    // At design time the static defaults are used instead of looking up a theme.
                    InitDefault();
                    return;
                }
                ControlTheme t = ControlTheme.GetDefaultTheme(this.hsTheme);
                // No theme was found for hsTheme, so the current colours are kept.
                if (t == null) return;
                base.BackColor = t.CheckBoxTextBox_BackColor;
                this.ForeColor = t.CheckBoxTextBox_ForeColor;
                this.lblUnit.BackColor = t.UnitBackColor;
                this.lblUnit.ForeColor = t.UnitForeColor;
            }
        }
        #endregion

        [Description("是否启用系统主题样式")]
        [Category("Data"), DefaultValue(true)]
        public override bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                // Only a real change passes the value on to the check box and repaints the theme.
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    // The check box follows the same theme flag as the container.
                    this.hsCheckBox1.CustomTheme = value;
                    SetControlTheme();
                }
            }
        }
        /// <summary>
        /// Setting a theme passes it on to the check box and re-applies the colours, which takes
        /// effect only while CustomTheme is on.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                this.hsCheckBox1.HSTheme = value;
                SetControlTheme();
            }
        }
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // An explicit colour switches CustomTheme off so that a later SetControlTheme
                // leaves it unchanged; assigning the same colour changes nothing.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        [Category("Data"), DefaultValue(typeof(Color), "ControlText"), Description("获取或设置CheckBox的字体颜色")]
        public Color CheckBoxForeColor
        {
            get
            {
                return this.hsCheckBox1.ForeColor;
            }
            set
            {
                // Like BackColor, a real change here turns CustomTheme off.
                if (this.hsCheckBox1.ForeColor != value)
                {
                    this.hsCheckBox1.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        [Category("Data"), DefaultValue(typeof(Color), "Transparent"), Description("获取或设置CheckBox的背景色")]
        public Color CheckBoxBackColor
        {
            get
            {
                return this.hsCheckBox1.BackColor;
            }
            set
            {
                if (this.hsCheckBox1.BackColor != value)
                {
                    this.hsCheckBox1.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        [Description("获取或设置CheckBox的字体"), DefaultValue(typeof(Font), "宋体, 9pt"), Category("Data")]
        public Font CheckBoxFont
        {
            get
            {
                return this.hsCheckBox1.Font;
            }
            set
            {
                // Fonts are passed through without touching CustomTheme.
                this.hsCheckBox1.Font = value;
            }
        }

        [Description("获取或设置TextBox的字体"), DefaultValue(typeof(Font), "宋体, 9pt"), Category("Data")]
        public Font TextBoxFont
        {
            get
            {
                return this.hsTextBox1.Font;
            }
            set
            {
                this.hsTextBox1.Font = value;
            }
        }
        [Obsolete("该属性和该控件无关", false)]
        [DefaultValue(typeof(Color), "ControlText")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color TextBoxForeColor
        {
            get
            {
                // Always reports Color.Empty, and assigned values are discarded.
                return Color.Empty;
            }
            set
            {

            }
        }
        [Category("Data"), Description("获取或设置LabelUnit的背景色"), DefaultValue(typeof(Color), "GradientInactiveCaption")]
        public Color LabelUnitBackColor
        {
            get
            {
                return this.lblUnit.BackColor;
            }
            set
            {
                // A changed unit label colour turns CustomTheme off, as the other colour setters
                // do.
                if (this.lblUnit.BackColor != value)
                {
                    this.lblUnit.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        [DefaultValue(typeof(Color), "DeepPink"), Category("Data"), Description("获取或设置LabelUnit的字体颜色")]
        public Color LabelUnitForeColor
        {
            get
            {
                return this.lblUnit.ForeColor;
            }
            set
            {
                if (this.lblUnit.ForeColor != value)
                {
                    this.lblUnit.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        [Category("Data"), DefaultValue(HorizontalAlignment.Left), Description("获取或设置输入区域内容的对齐方式")]
        public HorizontalAlignment TextBoxAlignment
        {
            get
            {
                return this.hsTextBox1.TextAlign;
            }
            set
            {
                this.hsTextBox1.TextAlign = value;
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            get
            {
                // Focus is reported from the inner text box, where input happens, not from the
                // container.
                return this.hsTextBox1.Focused;
            }
        }
        [Description("获取或设置TagEx的值"), TypeConverter(typeof(StringConverter)), DefaultValue(null), Category("Data")]
        public object TagEx{ get; set; }


        [Category("Data"), Description("获取或设置CheckBox的文本")]
        public string CheckBoxText
        {
            get
            {
                // Hides the trailing connector, compared without regard to case: with Text "Name:"
                // and connector ":" this returns "Name". When no connector is set, or the text
                // doesn't end with it, the text is returned as it is.
                if (!string.IsNullOrEmpty(this.connectors) && this.hsCheckBox1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return this.hsCheckBox1.Text.Remove(this.hsCheckBox1.Text.Length - this.connectors.Length, this.connectors.Length);
                }
                return this.hsCheckBox1.Text;
            }
            set
            {
                // The connector is always appended, so setting "Name" stores "Name:" while the
                // getter still returns "Name".
                this.hsCheckBox1.Text = value + this.Connectors;
            }
        }
        [TypeConverter(typeof(Alnonex.Framework.EvviTor.ConnectorStringConverter))]
        [Category("Data"), DefaultValue(":"), Description("获取或设置标签和输入框之间的的连接符")]
        public string Connectors
        {
            get { return this.connectors; }
            // Swaps the connector suffix on the check box text so that CheckBoxText keeps
            // returning the bare label.
            set
            {
                if (this.connectors != value)
                {
                    // With no previous connector there is no suffix to remove, so the new one is
                    // appended.
                    if (string.IsNullOrEmpty(this.connectors))
                    {
                        this.hsCheckBox1.Text = this.hsCheckBox1.Text + value;
                    }
                    else
                    {
                        // Example: text "Name:" and a change from ":" to " -" removes the last
                        // character and gives "Name -". If the old suffix is missing, the new
                        // connector is appended.
                        if (this.hsCheckBox1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                        {
                            this.hsCheckBox1.Text = this.hsCheckBox1.Text.Remove(this.hsCheckBox1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                        }
                        else
                        {
                            this.hsCheckBox1.Text = this.hsCheckBox1.Text + value;
                        }
                    }
                    // The field is updated only after the text has been rewritten, because the
                    // rewrite needs the old connector's length.
                    this.connectors = value;
                    // Repaints the check box so the new label shows at once.
                    this.hsCheckBox1.Invalidate();
                }
            }
        }
        [Description("获取或设置TextBox的宽度"), Category("Data"), DefaultValue(150)]
        public int TextBoxWidth
        {
            // The text area's width is that of the right-docked panel. The left panel fills
            // whatever remains, so with the designer's 220 pixel total, a width of 150 leaves 70
            // for the check box.
            get
            {
                return this.hsPanel1.Width;
            }
            set
            {
                this.hsPanel1.Width = value;
            }
        }
        [Category("Data"), DefaultValue(""), Description("获取或设置TextBox的文本")]
        [Bindable(true)]
        public string Value
        {
            get
            {
                // Reads and writes go straight to the text box, so setting Value raises
                // TextChanged and, through it, ValueChanged.
                return this.hsTextBox1.Text;
            }
            set
            {
                this.hsTextBox1.Text = value;
            }
        }
        [Category("Data"), Description("获取或设置TextBox的单位"), DefaultValue("")]
        public string TextBoxUnit
        {
            get
            {
                return this.lblUnit.Text;
            }
            set
            {
                this.lblUnit.Text = value;
            }
        }
        [Category("Data"), Description("获取或设置LabelUnit的字体"), DefaultValue(typeof(Font), "宋体, 9pt")]
        public Font LabelUnitFont
        {
            get
            {
                return this.lblUnit.Font;
            }
            set
            {
                this.lblUnit.Font = value;
            }
        }
        /// <summary>
        /// Measured in bytes as GetBytesLen counts them, not in characters.
        /// </summary>
        [Description("最小字节长度"), Category("Data"), DefaultValue(0)]
        public int MinLength
        {
            get { return minLength; }
            set
            {
                // Negative values are ignored and the previous minimum is kept.
                if (value < 0)
                {
                    return;
                }
                if (value != minLength)
                {
                    minLength = value;
                }
            }
        }
        [Description("最大字节长度"), Category("Data"), DefaultValue(32767)]
        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                // Values below 1 are ignored, so the maximum is always at least 1.
                if (value < 1)
                {
                    return;
                }
                if (value != maxLength)
                {
                    maxLength = value;
                }
            }
        }

        [DefaultValue(RegularValidationMode.None)]
        [Category("Data"), Description("文本数据正则校验模式，如校验文本为URL,Email,中国邮编，中国身份证等等")]
        public RegularValidationMode RegularMode
        {
            get { return this.regularMode; }
            set { this.regularMode = value; }
        }
        [Description("获取或设置正则表达式，只当校验模式为Custom时。无须首位加入^$,系统会默认加入。")]
        [Category("Data"), DefaultValue("")]
        public string CustomRegExp
        {
            get
            {
                return this.customRegExp;
            }
            set
            {
                // Null, empty and whitespace-only patterns are all stored as an empty string, so
                // the getter never returns null.
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.customRegExp = string.Empty;
                    return;
                }
                this.customRegExp = value;
            }
        }
        [Description("获取或设置正则校验错误时的提示信息，只当校验模式为Custom时")]
        [Category("Data"), DefaultValue("")]
        public string CustomErrorMessage
        {
            get
            {
                return customErrorMessage;
            }
            set
            {
                customErrorMessage = value;
            }
        }
        [Category("Data"), DefaultValue(false), Description("获取或设置一个值，该值指示CheckBox是否处于选中状态")]
        public bool CheckBoxChecked
        {
            get
            {
                return this.hsCheckBox1.Checked;
            }
            set
            {
                // Changing this raises CheckedChanged, which locks or unlocks the text box.
                this.hsCheckBox1.Checked = value;
            }
        }
        [Category("Data"), DefaultValue(ContentAlignment.MiddleLeft), Description("获取或设置 CheckBox 控件上的复选框的水平和垂直对齐方式")]
        public ContentAlignment CheckBoxCheckAlign
        {
            get
            {
                return this.hsCheckBox1.CheckAlign;
            }
            set
            {
                this.hsCheckBox1.CheckAlign = value;
            }
        }
        [Category("Data"), Description("获取或设置CheckBox控件上的文本对齐方式"), DefaultValue(ContentAlignment.MiddleRight)]
        public ContentAlignment CheckBoxTextAlign
        {
            get
            {
                return this.hsCheckBox1.TextAlign;
            }
            set
            {
                this.hsCheckBox1.TextAlign = value;
            }
        }

        /// <summary>
        /// Creates the window handle once. If the base call throws, the exception is discarded, and
        /// the finally block tries RecreateHandle when no handle exists yet.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if (!IsHandleCreated)
                    {
                        base.RecreateHandle();
                    }
                }
            }
        }
        public override bool Focus()
        {
            // Focus goes to the inner text box so typing can start at once.
            return this.hsTextBox1.Focus();
        }
        /// <summary>
        /// Counts characters above code 255 as two bytes and the rest as one. For example "ab中"
        /// gives 1 + 1 + 2 = 4. Null, empty and whitespace-only strings count as 0, so "   " gives
        /// 0.
        /// </summary>
        private int GetBytesLen(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return 0;
            int nChars = 0;
            foreach (char ch in s) nChars += ch > 255 ? 2 : 1;
            return nChars;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // At design time the height snaps back to PreferredHeight, so only the width can be
            // dragged.
            base.OnSizeChanged(e);
            if (this.DesignMode)
            {
                this.Height = PreferredHeight;
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Keeps the location across a font change, since with font-based auto scaling the
                // new font can rescale and move the control.
                Point p = this.Location;
                base.Font = value;
                this.Location = p;
            }
        }
        protected override Control[] GetInputControls()
        {
            // Only the text box is reported as an input control; the check box is not included.
            return new Control[] { this.hsTextBox1 };
        }
        #region 自定义事件处理

        void hsCheckBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The text box can be edited only while the box is checked.
            this.hsTextBox1.ReadOnly = !this.hsCheckBox1.Checked;
            if (!this.hsCheckBox1.Checked)
            {
                // Unchecking re-runs validation, which now passes because DoValidate returns true
                // for an unchecked box.
                this.hsCtrlValidator.ManualFireValidating();
            }

            // Handlers receive the inner check box as sender, not this control.
            if (CheckedChanged != null)
                CheckedChanged(sender, e);

        }
        void hsTextBox1_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Locked colours are fixed and do not depend on the theme.
            Color lockBackcolor = System.Drawing.ColorTranslator.FromHtml("#ececec");
            Color lockforecolor = System.Drawing.ColorTranslator.FromHtml("#adadad");
            Color unlockBackcolor = Color.White;
            Color unlockFrcolor = Color.Black;
            // Unlocked colours are white on black unless CustomTheme is on and a theme is found,
            // in which case the theme's text box colours are used.
            if (this.CustomTheme)
            {
                ControlTheme t = ControlTheme.GetDefaultTheme(HSTheme);
                if (t != null)
                {
                    unlockBackcolor = t.TextBox_BackColor;
                    unlockFrcolor = t.TextBox_ForeColor;
                }
            }

            if (this.hsTextBox1.ReadOnly)
            {
                this.hsTextBox1.BackColor = lockBackcolor;
                this.hsTextBox1.ForeColor = lockforecolor;
            }
            else
            {
                this.hsTextBox1.BackColor = unlockBackcolor;
                this.hsTextBox1.ForeColor = unlockFrcolor;
            }
        }
        void hsTextBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.hsCheckBox1.Checked) //启用该文本框，
            {
                // Checking the box raises CheckedChanged, which clears ReadOnly and so lets the
                // click start editing.
                this.hsCheckBox1.Checked = true;
            }
        }

        /// <summary>
        /// 处理多模式校验字节输入
        /// </summary>
        private void hsTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Limits input only when no regular-expression mode is set and the box is checked; in
            // regex mode the length is not enforced while typing.
            if (this.RegularMode == RegularValidationMode.None && this.hsCheckBox1.Checked)
            {
                int offset = this.hsTextBox1.SelectionStart;
                int zLen = this.hsTextBox1.Text.Length;
                int selectLen = this.hsTextBox1.SelectedText.Length;
                bool selectAll = zLen > 0 && zLen == selectLen;
                bool select = zLen > 0 && selectLen>0 && zLen!=selectLen;

                // When text is selected the keystroke replaces it, so it is let through without
                // the length check.
                if (selectAll || select)
                {
                    return;
                }

                // Backspace (char 8) is always allowed so text can be shortened at the limit.
                if (e.KeyChar == (char)8)
                {
                    return;
                }

                // Uses the byte count of the text already present: with MaxLength 4 and Value
                // "ab中" (4 bytes) the key is swallowed.
                int n = GetBytesLen(this.Value);
                if (n >= this.MaxLength)
                {
                    e.Handled = true;
                }
            }
        }

        private void hsTextBox1_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Re-raises the text change as ValueChanged with this control as sender.
        /// </summary>
        private void hsTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                ValueChanged(this, e);
        }
        #endregion

        #region 校验集成
        #region IHSControlValidate成员
        /// <summary>
        /// Works out validity in three steps: the check box state, then either the regex or the
        /// byte length rule, then the HSValidating handlers. errorMsg is reset to empty so a
        /// passing result carries no message.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";

            // An unchecked box always passes, whatever the text, because its value is not in use.
            if (!this.hsCheckBox1.Checked)
            {
                return true;
            }

            bool result = true;
            if (this.regularMode != RegularValidationMode.None)
            {
                // The regex helper returns the result and, on failure, the message; CustomRegExp
                // and CustomErrorMessage are passed along for the Custom mode.
                result = Alnonex.Framework.EvviTor.RegularValidationModeHelper.IsMatchRegexMode(this.regularMode, this.Value, out errorMsg, this.CustomRegExp, this.CustomErrorMessage);
            }
            else
            {
                int nRealLen = GetBytesLen(this.Value);
                // Both bounds are inclusive: with MinLength 2 and MaxLength 4, "中a" (3 bytes)
                // passes, while "中文x" (5 bytes) fails.
                if (nRealLen < this.MinLength || nRealLen > this.MaxLength)
                {
                    errorMsg = string.Format(Alnonex.Framework.EvviTor.Properties.Resources.LenInMinAndMax, this.CheckBoxText, this.MinLength, this.MaxLength);
                    result = false;
                }
            }

            // Handlers run only after the built-in checks pass. They start from a true result, and
            // their final Result and ErrorMessage replace those computed here.
            if (result && this.HSValidating != null)
            {
                HSValidatingEventArgs args = new HSValidatingEventArgs(true);
                this.HSValidating(this, args);
                result = args.Result;
                errorMsg = args.ErrorMessage;
            }

            return result;
        }
        void IHSControlValidate.DoValidated()
        {
            // Raises HSValidated with empty arguments; the cyclic path below reaches this only
            // when the validated value has changed.
            if (this.HSValidated != null)
                this.HSValidated(this, HSValidatedEventArgs.Empty);
        }
        /// <summary>
        /// The explicit interface events forward to the public ones, so handlers added either way
        /// share one invocation list.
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
        void IHSControlValidate.SetValid(bool isValid)
        {
            // Setting IsValid also repaints the control; see its setter.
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
            // Reuses the same validation as instant validation, and records the value only when it
            // passes.
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result)
            {
                validatedValuePair.SetValidatedValue(this.Value);
            }
            return result;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // Repeated cycles over an unchanged value do not raise HSValidated again.
            if (validatedValuePair.ValidatedValueChanged)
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
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get
            {
                return this.IsFocusErrorControl;
            }
        }
        /// <summary>
        /// Forwards to the same public events as the IHSControlValidate members above.
        /// </summary>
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
        #region IHSCyclicValidateSponsor 成员

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }
        /// <summary>
        /// The sponsor interface exposes this control's own GotFocus and Validating events, not
        /// those of the inner text box.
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
            add { this.Validating += value; }
            remove { this.Validating -= value; }
        }
        /// <summary>
        /// The explicit interface members pass straight through to the base control's Enabled and
        /// IsHandleCreated.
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
        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }
        #endregion
        #region IHSSkipSupport 成员
        /// <summary>
        /// Enter, Up and Down all use the single IsSkipNextControl setting.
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
        #region 校验属性
        [DefaultValue(true), Browsable(false), Description("是否启用控件即时校验,默认启用校验")]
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
        [Description("当控件在循环校验列队中时候，是否跳过循环校验"), DefaultValue(false)]
        public bool EnableSkipCyclicValidate
        {
            get { return this.enableSkipCyclicValidate; }
            set
            {
                if (this.enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }
        [DefaultValue(false), Description("是否聚焦错误控件在校验错误的时候")]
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
        [DefaultValue(true), Browsable(false), Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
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
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。"), DefaultValue(true), Browsable(true)]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }
        #endregion
        #region 本地属性（只有当本控件进入了循环校验才需要这些属性）
        /// <summary>
        /// 声明的校验状态，控制绘图重绘制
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
                // Repaints so the control's drawing reflects the new validation state.
                this.Invalidate();
            }
        }
        #endregion

        #endregion
        #region 成员属性
        /// <summary>
        /// 是否启用系统主题
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// The default connector ":" matches the DefaultValue on Connectors.
        /// </summary>
        private string connectors = ":";
        private int minLength = 0;
        /// <summary>
        /// 32767 matches the DefaultValue on MaxLength.
        /// </summary>
        private int maxLength = 32767;
        private RegularValidationMode regularMode = RegularValidationMode.None;
        private string customRegExp = "";
        private string customErrorMessage = "";
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator hsCtrlValidator;
        private bool isValid;
        /// <summary>
        /// Holds the last value that passed cyclic validation;
        /// IHSCyclicValidateParticipant.DoValidated compares against it before raising HSValidated.
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        private bool enableInstantValidation = true;
        /// <summary>
        /// The public field default is true, but the constructor clears the inner text box's copy
        /// of this flag, not this one.
        /// </summary>
        private bool enableFireCyclicValidate = true;
        private bool isSkipNextControl = true;
        private bool enableSkipCyclicValidate;
        private bool isFocusErrorControl;
        #endregion

        #region 过渡
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Clears the stored validated value through validatedValuePair.ResetValidatedValue.
            this.validatedValuePair.ResetValidatedValue();
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Unchecking first locks the text box and runs the validation that an unchecked box
            // passes. Emptying Value then raises ValueChanged, and Reset clears the stored
            // validated value last.
            this.CheckBoxChecked = false;
            this.Value = "";
            this.Reset();
        }
        #endregion
    }
}

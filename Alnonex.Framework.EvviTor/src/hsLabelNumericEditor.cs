/*
 * Combines a caption label, an optional red asterisk, a decimal numeric editor, an optional unit
 * label and a lock icon into one input control, and forwards most value and appearance properties
 * to those child controls. DataRangeType sets the editor's Minimum, Maximum and DecimalPlaces, and
 * the setters for those three clamp new values against the current range type. Text, focus and
 * size events go through RefreshChineseNumberVisibility or ShowChineseNumerLabel, which show the
 * value as a Chinese amount. The amount appears either in a sibling label placed in the Parent or
 * in a read-only box inside this control, which then grows in height. The explicit interface
 * members for instant and cyclic validation all lead to the HSValidating and HSValidated events
 * and to the IsValid flag.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using Alnonex.Framework.EvviTor;
using System.Drawing;
using System.Globalization;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 带标签的数值编辑控件
    /// </summary>
    [DefaultProperty("LabelText")]
    [DefaultEvent("ValueChanged")]
    [Designer(typeof(LabelInputDesigner))]
    [ToolboxBitmap(typeof(hsLabelNumericEditor), "Label.hsLabelNumericUpDown.bmp")]
    [ToolboxItem(true), ToolboxItemFilter("Alnonex.Framework.EvviTor"), DesignTimeVisible(true)]
    public class hsLabelNumericEditor : InputUserControl, IHSControlBase, 
                                                IHSSkinBase, IHSNumericConverter, 
                                                IHSControlValidate, IHSCyclicValidateSponsor, 
                                                IHSCyclicValidateParticipant, IHSSkipSupport
    {
        #region 私有字段定义
        /// <summary>
        /// On a successful cyclic validation, the current Value is recorded here. The cyclic
        /// DoValidated raises HSValidated only when this object's ValidatedValueChanged is true.
        /// Reset and Clear call its ResetValidatedValue.
        /// </summary>
        private ValidatedValuePair<decimal> validatedValuePair = new ValidatedValuePair<decimal>();
        private HSCyclicValidator hsCyclicValidator;
        /// <summary>
        /// Both validators are built once in the constructor and are not referenced again anywhere
        /// in this class.
        /// </summary>
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// Returned through the IHSControlValidate.EnableInstantValidation member. It is a separate
        /// switch from the inner editor's own EnableInstantValidation, which the constructor turns
        /// off.
        /// </summary>
        private bool enableInstantValidation = true;
        private bool enableSkipCyclicValidate = false;
        private bool enableFireCyclicValidate = true;
        private bool useCustomTheme = true;
        private bool isSkipNextControl = true;
        private bool isFocusErrorControl = false;
        private bool isValid = false;
        /// <summary>
        /// Only OnLoad reads this flag, so changing IsLeftLabel after the control has loaded does
        /// not re-dock the caption.
        /// </summary>
        private bool isLeftLabel = false;
        /// <summary>
        /// Set at the end of OnLoad. Until then, IsShowRequiredLabel only stores its flag, and
        /// OnLoad copies that flag onto the asterisk.
        /// </summary>
        private bool initialized = false;

        private bool isAssociateUnitAndChineseNumber = false;
        private bool isShowRequiredLabel = false;
        private bool isShowBottomChineseNumber = false;

        private Color requiredForeColor = Color.Red;
        private object tagEx;

        private bool showChineseNumberInGotFocus = false;
        private bool showChineseNumber = false;
        private bool chineseNumberLabelAutoSize = true;
        /// <summary>
        /// Extra pixels added to the fixed 5-pixel gap between this control and the floating amount
        /// label in ShowChineseNumerLabelEx. The in-control amount box does not use it.
        /// </summary>
        private int chineseNumberOffset = 0;
        private int bottomChineseNumberHeight = 45;
        /// <summary>
        /// Vertical gap in pixels below the input row. It is used both to place the in-control
        /// amount box and, in AdjustHeight, to add height to the control.
        /// </summary>
        private const int BOTTOM_CHINESE_NUMBER_SPACE = 2;
        /// <summary>
        /// Assigned to the floating amount label's Size on every show, right after its AutoSize is
        /// set from chineseNumberLabelAutoSize.
        /// </summary>
        private Size chineseNumberLabelSize = new Size(153, 20);
        /// <summary>
        /// Suffix kept at the end of hsLabel1.Text. LabelText appends it when set and strips it
        /// when read, and Connectors swaps it in place.
        /// </summary>
        private string connectors = ":";
        private NumericRangeType dataRangeType = NumericRangeType.PDecimal;
        private ChineseNumberAlign chineseNumberAlign = ChineseNumberAlign.Bottom;
        /// <summary>
        /// Floating amount label, created on first use in ShowChineseNumerLabelEx and added to this
        /// control's Parent rather than to this control. It stays null until the first show that
        /// does not take the special-parent path.
        /// </summary>
        private hsLabel chineseNumberLabel;
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private hsPanel pnlLeft;
        private hsPanel hsPanel1;
        private hsLabel hsLabel1;
        private hsLabel lblUnit;
        internal hsNumericEditor hsNumericEditor1;
        private hsLabel lblLock;
        private hsPanel pnlTop;
        private hsTextBox lblChineseForSpecPanel;
        private hsLabel lblRequired;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Base control disposal also disposes
            // the child controls in this control's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. pnlTop docks at the top and holds pnlLeft (caption and asterisk, both
        /// docked right) on the left, plus hsPanel1 filling the rest. Inside hsPanel1 the editor
        /// fills the space and the lock and unit labels dock right, so showing either of them
        /// narrows the editor. The read-only amount box sits hidden below the row at y = 21.
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new hsLabel();
            this.hsPanel1 = new hsPanel();
            this.hsNumericEditor1 = new hsNumericEditor();
            this.lblLock = new hsLabel();
            this.lblUnit = new hsLabel();
            this.pnlTop = new hsPanel();
            this.pnlLeft = new hsPanel();
            this.lblRequired = new hsLabel();
            this.lblChineseForSpecPanel = new hsTextBox();
            this.hsPanel1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsLabel1
            // 
            this.hsLabel1.AutoSize = true;
            this.hsLabel1.Dock = DockStyle.Right;
            this.hsLabel1.Location = new Point(17, 0);
            this.hsLabel1.Margin = new Padding(0);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Padding = new Padding(0, 4, 0, 0);
            this.hsLabel1.Size = new Size(53, 16);
            this.hsLabel1.TabIndex = 11;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsNumericEditor1);
            this.hsPanel1.Controls.Add(this.lblLock);
            this.hsPanel1.Controls.Add(this.lblUnit);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = DockStyle.Fill;
            this.hsPanel1.LayoutIntervalHorizontal = 8;
            this.hsPanel1.LayoutIntervalVertical = 8;
            this.hsPanel1.Location = new Point(70, 0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new Size(150, 21);
            this.hsPanel1.TabIndex = 10;
            // 
            // hsNumericEditor1
            // 
            this.hsNumericEditor1.Dock = DockStyle.Fill;
            this.hsNumericEditor1.Location = new Point(0, 0);
            this.hsNumericEditor1.Name = "hsNumericEditor1";
            this.hsNumericEditor1.Size = new Size(130, 21);
            this.hsNumericEditor1.TabIndex = 1;
            this.hsNumericEditor1.TextAlign = HorizontalAlignment.Right;
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Dock = DockStyle.Right;
            this.lblLock.Location = new Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new Size(20, 21);
            this.lblLock.TabIndex = 13;
            this.lblLock.Visible = false;
            this.lblLock.Click += new EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new EventHandler(this.lblLock_MouseLeave);
            // 
            // lblUnit
            // 
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = DockStyle.Right;
            this.lblUnit.Location = new Point(150, 0);
            this.lblUnit.Margin = new Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new Size(0, 21);
            this.lblUnit.TabIndex = 0;
            this.lblUnit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.hsPanel1);
            this.pnlTop.Controls.Add(this.pnlLeft);
            this.pnlTop.CustomTheme = false;
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Margin = new Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(220, 21);
            this.pnlTop.TabIndex = 12;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblRequired);
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(70, 21);
            this.pnlLeft.TabIndex = 12;
            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.CustomTheme = false;
            this.lblRequired.Dock = DockStyle.Right;
            this.lblRequired.ForeColor = Color.Red;
            this.lblRequired.Location = new Point(6, 0);
            this.lblRequired.Margin = new Padding(0);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Padding = new Padding(0, 2, 0, 0);
            this.lblRequired.Size = new Size(11, 14);
            this.lblRequired.TabIndex = 14;
            this.lblRequired.Text = "*";
            this.lblRequired.TextAlign = ContentAlignment.MiddleRight;
            this.lblRequired.Visible = false;
            // 
            // lblChineseForSpecPanel
            // 
            this.lblChineseForSpecPanel.CustomTheme = false;
            this.lblChineseForSpecPanel.DisabledBackColor = Color.FromArgb(166, 202, 240);
            this.lblChineseForSpecPanel.DisabledForeColor = SystemColors.ControlText;
            this.lblChineseForSpecPanel.Location = new Point(0, 21);
            this.lblChineseForSpecPanel.Name = "lblChineseForSpecPanel";
            this.lblChineseForSpecPanel.ReadOnly = true;
            this.lblChineseForSpecPanel.Size = new Size(220, 21);
            this.lblChineseForSpecPanel.TabIndex = 13;
            this.lblChineseForSpecPanel.TabStop = false;
            this.lblChineseForSpecPanel.Text = "hsLabel2";
            this.lblChineseForSpecPanel.Visible = false;
            // 
            // hsLabelNumericEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblChineseForSpecPanel);
            this.Controls.Add(this.pnlTop);
            this.Name = "hsLabelNumericEditor";
            this.Size = new Size(220, 23);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsLabelNumericEditor()
        {
            // The child controls must exist before any of the handlers below can be attached, so
            // InitializeComponent runs first.
            InitializeComponent();

            // Unit text changes resize the unit label. Editor text and focus changes drive the
            // Chinese amount display, and editor value changes are re-raised as this control's
            // ValueChanged.
            this.lblUnit.TextChanged += new EventHandler(lblUnit_TextChanged);
            this.hsNumericEditor1.TextChanged += new EventHandler(hsNumericEditor1_TextChanged);
            this.hsNumericEditor1.ValueChanged += new EventHandler(hsNumericEditor1_ValueChanged);
            this.hsNumericEditor1.GotFocus += new EventHandler(hsNumericEditor1_GotFocus);
            this.hsNumericEditor1.LostFocus += new EventHandler(hsNumericEditor1_LostFocus);

            // Instant validation and cyclic firing are switched off on the inner editor.
            // Validation objects are then built around this composite: the control validator
            // receives both this control and the inner editor, and the cyclic validator receives
            // only this control.
            this.hsNumericEditor1.EnableInstantValidation = false;

            ctrlValidator = new HSControlValidator(this, this.hsNumericEditor1);
            this.hsNumericEditor1.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // Gives the editor a range of 0 to decimal.MaxValue, matching the PDecimal default of
            // the field. ChangeImgForLabelLock returns at once here: enableLockMode is declared
            // further down, but its initializer runs before the constructor body, so it is already
            // false.
            this.DataRangeType = NumericRangeType.PDecimal;
            ChangeImgForLabelLock();
            // Applies the static default colours last, after the range setup.
            InitDefault();
        }
        #endregion

        #region 对内、在外成员实现

        /// <summary>
        /// 在循环校验列队中有校验失败后是否聚焦到当前失败的控件
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            // The cyclic participant interface reads this flag. Nothing in this class acts on it
            // directly.
            get { return isFocusErrorControl; }
            set
            {
                if (isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }

        /// <summary>
        /// 控件显示宽度
        /// LabelWidth + NumericEditorWidth = DefaultWidth
        /// </summary>
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        [Category("Data")] 
        public int LabelWidth
        {
            get
            {
                // This is the width of pnlLeft. Because hsPanel1 fills the rest of pnlTop, the
                // input area narrows by the same amount. At the 220-pixel design width, a label
                // width of 70 leaves 150 for the editor row.
                return this.pnlLeft.Width;
            }
            set
            {
                // Zero is accepted and collapses the caption area entirely; only negative values
                // throw.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", "标签区域的宽度不能小于0。");
                }

                if (value != this.pnlLeft.Width)
                {
                    this.pnlLeft.Width = value;
                }
            }
        }

        /// <summary>
        /// 获取数值区域的长度
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(150)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int NumericEditorWidth
        {
            get
            {
                // The input width is derived from docking as the control width minus LabelWidth.
                // The setter below discards any value, so change LabelWidth or the control width
                // instead.
                return this.hsPanel1.Width;
            }
            set
            {
                //do nothing 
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
            get
            {
                return this.isLeftLabel;
            }
            set
            {
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                }
            }
        }
        #endregion

        #region IHSControlValidate 成员实现

        /// <summary>
        /// With no HSValidating subscribers this returns true and an empty message. Otherwise one
        /// HSValidatingEventArgs object is passed to the whole multicast event, so when there are
        /// several subscribers, the Result and ErrorMessage last written by any of them are what
        /// get returned.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool validity = true;

            if (validity && this.HSValidating != null)
            {
                HSValidatingEventArgs valideArgs = new HSValidatingEventArgs(true);
                HSValidating(this, valideArgs);
                validity = valideArgs.Result;
                errorMsg = valideArgs.ErrorMessage;
            }

            return validity;
           
        }

        /// <summary>
        /// Raises HSValidated with the shared empty args. This is also the path the cyclic
        /// DoValidated uses.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.HSValidated != null)
                this.HSValidated(this, HSValidatedEventArgs.Empty);
        }

        /// <summary>
        /// Both interfaces' event members, this one included, add to and remove from the same
        /// public event fields. A handler attached through either interface, or directly, lands in
        /// one shared list.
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
        /// Both the instant and the cyclic SetValid go through the IsValid setter, which repaints
        /// the control.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }
        #endregion

        #region IHSCyclicValidateParticipant 成员实现

        /// <summary>
        /// Runs the same HSValidating check as instant validation. Only on success is the current
        /// Value recorded in validatedValuePair; a failed run leaves the previously recorded value
        /// as it was.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool validity = ((IHSControlValidate)this).DoValidate(out errorMsg);

            if (validity)
            {
                validatedValuePair.SetValidatedValue(this.Value);
            }

            return validity;
        }

        /// <summary>
        /// HSValidated is raised only when validatedValuePair reports ValidatedValueChanged.
        /// Otherwise the cyclic pass ends without raising any event.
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
            this.IsValid = isValid;
        }

        /// <summary>
        /// Both participant flags are read straight from the public and internal properties, so
        /// changing them takes effect on the next cyclic pass.
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return EnableSkipCyclicValidate; }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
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

        #region IHSCyclicValidateSponsor 成员实现

        /// <summary>
        /// The sponsor members map onto this composite's own GotFocus and Validating events, not
        /// the inner editor's, plus the internal EnableFireCyclicValidate flag.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add { this.GotFocus += value; }

            remove { this.GotFocus -= value; }
        }

        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { this.Validating += value; }

            remove { this.Validating -= value; }
        }
        #endregion

        /// <summary>
        /// 是否验证成功标记
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        internal bool IsValid
        {
            // The setter invalidates on every assignment, even an unchanged one, so each SetValid
            // call triggers a repaint.
            get { return this.isValid; }
            private set
            {
                this.isValid = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 重置默认值
        /// </summary>
        public void Reset()
        {
            // Resets only the validated-value record; the number shown in the editor is left as it
            // is.
            validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // The value is written first and the validated record is reset afterwards.
            this.Value = (Decimal)0;
            this.Reset();
        }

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

        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [Description("是否启用控件即时校验,默认启用校验")]
        [Browsable(false)]
        [DefaultValue(true)] //默认启用即时校验
        public bool EnableInstantValidation
        {
            get
            {
                return this.enableInstantValidation;
            }
            set
            {
                // Only stores the flag. The inner editor's own instant-validation switch, turned
                // off in the constructor, is not touched.
                if (enableInstantValidation != value)
                {
                    enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// 是否跳过循环校验
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
        public bool EnableSkipCyclicValidate
        {
            get { return enableSkipCyclicValidate; }
            set
            {
                if (enableSkipCyclicValidate != value)
                {
                    enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 是否启用发起控件循环校验，只专用于作为CyclicValidateSponsor,默认启用
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
        [DefaultValue(true)]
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

        private void InitDefault()
        {
            // Uses the static default theme colours for this control and the unit label, and lets
            // the caption and the editor apply their own defaults. Called at construction and, in
            // design mode, by SetControlTheme.
            base.BackColor = ControlTheme.Static_LabelNumericEditor_BackColor;
            base.ForeColor = ControlTheme.Static_LabelNumericEditor_ForeColor;
            this.lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            this.lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;
            this.hsLabel1.InitDefault();
            this.hsNumericEditor1.InitDefault();
        }

        private void SetControlTheme()
        {
            // Does nothing while CustomTheme is off, so colours set through the colour properties
            // are kept. In design mode it falls back to the static defaults. At run time it looks
            // up the theme for hsTheme and leaves all colours unchanged if that lookup returns
            // null.
            if (this.CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (theme == null)
                {
                    return;
                }
                base.BackColor = theme.LabelNumericEditor_BackColor;
                base.ForeColor = theme.LabelNumericEditor_ForeColor;
                this.lblUnit.BackColor = theme.UnitBackColor;
                this.lblUnit.ForeColor = theme.UnitForeColor;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否启用系统主题样式
        /// </summary>
        [DefaultValue(true)]
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        public override bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // Propagates the switch to the caption and the editor before re-applying colours
                // here. Turning the switch off applies nothing, because SetControlTheme then
                // returns immediately.
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    this.hsLabel1.CustomTheme = value;
                    this.hsNumericEditor1.CustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件的主题
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // There is no equality check, so every assignment pushes the theme to the caption
                // and the editor and re-applies it. The colours change only while CustomTheme is
                // true.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsNumericEditor1.HSTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 控制能否更改数值控件的文本。
        /// </summary>
        [DefaultValue(false)]
        [Description("控制能否更改数值控件的文本。")]
        [HSCategory]
        public bool ReadOnly
        {
            // Only the editor becomes read-only. The lock icon still toggles Enabled.
            get { return this.hsNumericEditor1.ReadOnly; }
            set { this.hsNumericEditor1.ReadOnly = value; }
        }

        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        [Category("Data")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Color.Empty and the current colour are ignored. Any other colour sets
                // CustomTheme to false, which also turns themes off on the caption and editor. A
                // later theme change therefore no longer overrides this colour until CustomTheme
                // is set back to true.
                if (base.BackColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                base.BackColor = value;
                this.CustomTheme = false;
            }
        }
        
        /// <summary>
        /// 获取或设置Label的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置Label的字体颜色")]
        [Category("Data")]
        public Color LabelForeColor
        {
            get
            {
                return this.hsLabel1.ForeColor;
            }
            set
            {
                // Follows the same rule as BackColor: Empty or an unchanged colour does nothing,
                // and any real change turns the whole control's theme off.
                if (this.hsLabel1.ForeColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsLabel1.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        [Description("获取或设置Label的背景色")]
        [Category("Data")]
        public Color LabelBackColor
        {
            get
            {
                return this.hsLabel1.BackColor;
            }
            set
            {
                if (this.hsLabel1.BackColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsLabel1.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置NumericEditor的字体颜色")]
        [Category("Data")]
        public Color NumericEditorForeColor
        {
            get
            {
                return this.hsNumericEditor1.ForeColor;
            }
            set
            {
                // Like every other colour setter here, it ends by setting CustomTheme to false.
                // Setting several colours turns the theme off only once, because the CustomTheme
                // setter acts only on a change.
                if (this.hsNumericEditor1.ForeColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsNumericEditor1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        [Description("获取或设置NumericEditor的背景色")]
        [Category("Data")]
        public Color NumericEditorBackColor
        {
            get
            {
                return this.hsNumericEditor1.BackColor;
            }
            set
            {
                if (this.hsNumericEditor1.BackColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsNumericEditor1.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置当控件不可使用时显示的背景色
        /// </summary >
        [Description("NumericEditor不可使用时的背景色。")]
        [DefaultValue(typeof(Color), "236,236,236")]
        [HSCategory]
        public Color DisabledNumericEditorBackColor
        {
            get
            {
                return this.hsNumericEditor1.DisabledBackColor;
            }
            set
            {
                // Writes to the editor's colour for its disabled state, which shows when Enabled
                // is turned off from here or through the lock icon.
                if (this.hsNumericEditor1.DisabledBackColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsNumericEditor1.DisabledBackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置当控件不可使用时显示的前景色
        /// </summary >
        [DefaultValue(typeof(Color), "173,173,173")]
        [Description("NumericEditor不可使用时的前景色。")]
        [HSCategory]
        public Color DisabledNumericEditorForeColor
        {
            get
            {
                return this.hsNumericEditor1.DisabledForeColor;
            }
            set
            {
                if (this.hsNumericEditor1.DisabledForeColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.hsNumericEditor1.DisabledForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置LabelUnit的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "GradientInactiveCaption")]
        [Description("获取或设置LabelUnit的背景色")]
        [Category("Data")]
        public Color LabelUnitBackColor
        {
            get
            {
                return this.lblUnit.BackColor;
            }
            set
            {
                // The unit label's colours are also written by InitDefault and SetControlTheme.
                // While CustomTheme stays true, a later theme application replaces them.
                if (this.lblUnit.BackColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.lblUnit.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置LabelUnit的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "DeepPink")]
        [Description("获取或设置LabelUnit的字体颜色")]
        [Category("Data")]
        public Color LabelUnitForeColor
        {
            get
            {
                return this.lblUnit.ForeColor;
            }
            set
            {
                if (this.lblUnit.ForeColor == value || Color.Empty == value)
                {
                    //如果设置的值相同或是传入的值是空，直接返回；
                    return;
                }

                this.lblUnit.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [DefaultValueFont(null)]
        [Description("获取或设置Label的字体")]
        [Category("Data")]
        public Font LabelFont
        {
            get
            {
                return this.hsLabel1.Font;
            }
            set
            {
                // Unlike the colour setters, the font setters leave CustomTheme alone. The value,
                // null included, is passed straight to the child.
                this.hsLabel1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的字体
        /// </summary>
        [DefaultValueFont(null)]
        [Description("获取或设置NumericEditor的字体")]
        [Category("Data")]
        public Font NumericEditorFont
        {
            get
            {
                return this.hsNumericEditor1.Font;
            }
            set
            {
                this.hsNumericEditor1.Font = value;
            }
        }

        /// <summary>
        /// 获取有符号16位二进制。
        /// <returns>16位带符号的整数类型</returns>
        /// </summary>
        public Int16 ToInt16()
        {
            // The conversions are delegated to the inner editor, so they reflect its current
            // Value, whatever the caption or unit shows.
            return this.hsNumericEditor1.ToInt16();
        }

        /// <summary>
        ///  获取有符号32位二进制。
        /// <returns>32位带符号的整数类型</returns>
        /// </summary>
        public Int32 ToInt32()
        {
            return this.hsNumericEditor1.ToInt32();
        }

        /// <summary>
        ///  获取64位带符整数类型
        /// <returns>64位带符号的整数类型</returns>
        /// </summary>
        public Int64 ToInt64()
        {
            return this.hsNumericEditor1.ToInt64();
        }

        /// <summary>
        ///  获取单精度浮点数。
        ///<returns>单精度浮点数</returns>
        /// </summary>
        public float ToFloat()
        {
            return this.hsNumericEditor1.ToFloat();
        }

        /// <summary>
        ///  获取64位双精度浮点二进制 
        /// </summary>
        public double ToDouble()
        {
            return this.hsNumericEditor1.ToDouble();
        }

        /// <summary>
        /// 获取一个表示当前对象的字符串。
        /// </summary>
        public override string ToString()
        {
            // Returns the editor's string form, not the caption text.
            return this.hsNumericEditor1.ToString();
        }

        /// <summary>
        /// 获取或设置是否启用自动跳转到下一个控件
        /// 如果使用者代码已经设置并启用了KeyPreview，那么建议主动设置该属性为false,并自己实现TabStop属性
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        public bool IsSkipNextControl
        {
            get
            {
                // This one flag answers all three IHSSkipSupport directions: Enter, Up and Down.
                return this.isSkipNextControl;
            }
            set
            {
                this.isSkipNextControl = value;
            }
        }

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

        /// <summary>
        /// 是否自动关联单位和中文大写
        /// </summary>
        [DefaultValue(false)]
        [Description("是否自动关联单位和中文大写")]
        [HSCategory]
        public bool IsAssociateUnitAndChineseNumber
        {
            get
            {
                return this.isAssociateUnitAndChineseNumber;
            }
            set
            {
                // When true, the unit text is passed with the value to
                // CurrencyUtility.GetTraditionalChineseAmount; otherwise an empty string is
                // passed. At run time the refresh redraws the amount at once.
                if (this.isAssociateUnitAndChineseNumber != value)
                {
                    this.isAssociateUnitAndChineseNumber = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置提示项的前景色
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        [Description("获取或设置提示项提示的前景色")]
        [HSCategory]
        public Color RequiredForeColor
        {
            get
            {
                return this.requiredForeColor;
            }
            set
            {
                // Color.Empty is ignored and Transparent is replaced by Red, so the asterisk
                // cannot be given a transparent colour. The field and the label are always kept
                // equal.
                if (value == Color.Empty)
                {
                    return;
                }

                if (value == Color.Transparent)
                {
                    this.lblRequired.ForeColor = Color.Red;
                    this.requiredForeColor = Color.Red;
                    return;
                }

                this.lblRequired.ForeColor = value;
                this.requiredForeColor = value;
            }
        }

        /// <summary>
        /// 是否显示提示项标签
        /// </summary>
        [DefaultValue(false)]
        [Description("是否显示提示项标签")]
        [HSCategory]
        public bool IsShowRequiredLabel
        {
            get
            {
                return this.isShowRequiredLabel;
            }
            set
            {
                if (this.isShowRequiredLabel != value)
                {
                    this.isShowRequiredLabel = value;
                    // Before OnLoad, only the flag is stored; OnLoad then applies it to the
                    // asterisk. After load, the asterisk shows or hides immediately.
                    if (this.initialized)
                    {
                        this.lblRequired.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置输入区域内容的对齐方式.
        /// </summary>
        [DefaultValue(typeof(HorizontalAlignment), "Right")]
        [Description("获取或设置输入区域内容的对齐方式")]
        [Category("Data")]
        public HorizontalAlignment NumericEditorAlignment
        {
            get
            {
                return this.hsNumericEditor1.TextAlign;
            }
            set
            {
                // The in-control amount box also copies this alignment every time it is shown.
                this.hsNumericEditor1.TextAlign = value;
            }
        }

        /// <summary>
        /// 显示中文大写的标签是否自动大小，如果不自动大小应该设置ChineseNumberLabelSize属性
        /// </summary>
        [DefaultValue(true)]
        [Description("显示中文大写的标签是否自动大小")]
        [Category("Data")]
        public bool ChineseNumberLabelAutoSize
        {
            get
            {
                return this.chineseNumberLabelAutoSize;
            }
            set
            {
                if (this.chineseNumberLabelAutoSize != value)
                {
                    // While IsSpecParent is true, the floating-label layout settings do not apply.
                    // In design mode this throws to explain why; at run time the new value is
                    // dropped without notice. The same rule guards ChineseNumberLabelSize,
                    // ChineseNumberAlign and ChineseNumberOffset.
                    if (IsSpecParent)
                    {
                        if(this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，该属性与中文金额显示无关。");
                        }
                        return;
                    }
                    this.chineseNumberLabelAutoSize = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        private bool IsSpecParent
        {
            get
            {
                // Picks the in-control amount box instead of the floating sibling label. It is
                // true in bottom mode, or when the parent is a FlowLayoutPanel or
                // TableLayoutPanel, whose own layout positions their children.
                if (this.IsShowBottomChineseNumber
                    || this.Parent is FlowLayoutPanel
                    || this.Parent is TableLayoutPanel)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        ///是否固定显示中文大写在底部
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("是否固定显示中文大写在底部")]
        public bool IsShowBottomChineseNumber
        {
            get
            {
                return this.isShowBottomChineseNumber;
            }
            set
            {
                // There is no equality check, so every assignment refreshes at run time. Setting
                // this to true also makes IsSpecParent true, which locks the four floating-label
                // layout setters.
                this.isShowBottomChineseNumber = value;
                if (!DesignMode)
                {
                    RefreshChineseNumberVisibility();
                }
            }
        }

        /// <summary>
        /// 底部中文大写的高度
        /// </summary>
        [DefaultValue(45)]
        [Description("底部中文大写的高度")]
        [Browsable(true)]
        public int BottomChineseNumberHeight
        {
            get
            {
                return this.bottomChineseNumberHeight;
            }
            set
            {
                // Zero and negative heights are ignored. The value is used only in bottom mode,
                // where the text-driven height calculation in lblChineseForSpecPanel_TextChanged
                // is skipped.
                if (value <= 0)
                {
                    return;
                }
                this.bottomChineseNumberHeight = value;
                if (!DesignMode)
                {
                    RefreshChineseNumberVisibility();
                }
            }
        }

        /// <summary>
        /// 在显示中文大写的标签不自动大小的情况下的自定义大小
        /// </summary>
        [DefaultValue(typeof(Size), "153,20")]
        [Category("Data")]
        [Description("在显示中文大写的标签不自动大小的情况下的自定义大小")]
        public Size ChineseNumberLabelSize
        {
            get
            {
                return this.chineseNumberLabelSize;
            }
            set
            {
                if (this.chineseNumberLabelSize != value)
                {
                    if (IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时，中文金额显示的高度是根据文本动态大小的，宽度为数值控件的宽度，与该属性值无关。");
                        }
                        return;
                    }
                    // Takes effect the next time the floating label is shown, when
                    // ShowChineseNumerLabelEx assigns it.
                    this.chineseNumberLabelSize = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    } 
                }
            }
        }

        /// <summary>
        /// 获取或设置是否允许输入
        /// </summary>
        public bool Enabled
        {
            // This property has no override modifier, so it hides Control.Enabled instead of
            // replacing it. Code that works through a Control reference sets the outer control's
            // state. Reads return the editor's state.
            get
            {
                return this.hsNumericEditor1.Enabled;
            }
            set
            {
                // The editor and caption are disabled and TabStop follows. lblLock is left
                // enabled, so a click on it can turn the control back on.
                this.hsNumericEditor1.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;
                ChangeImgForLabelLock();
            }
        }

        /// <summary>
        /// 获取数值编辑控件是否获得了焦点；
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool Focused
        {
            get
            {
                // Reports the inner editor's focus. RefreshChineseNumberVisibility and the text
                // handler rely on this in focus-only mode.
                return this.hsNumericEditor1.Focused;
            }
        }

        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get
            {
                // A free slot for callers; nothing in this control reads it.
                return this.tagEx;
            }
            set
            {
                this.tagEx = value;
            }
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
                // Strips one trailing connector using a case-insensitive ordinal comparison. For
                // example, "Amount:" with connector ":" reads back as "Amount", and "A::" reads
                // back as "A:". A null or empty connector returns the whole text.
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                }
                return this.hsLabel1.Text;
            }
            set
            {
                // Always appends the current connector, so "Amount" is stored as "Amount:", and a
                // null value becomes just ":".
                this.hsLabel1.Text = value + this.Connectors;
            }
        }

        /// <summary>
        /// 获取或设置标签和输入框之间的的连接符
        /// </summary>
        [DefaultValue(":")]
        [Category("Data")]
        [Description("获取或设置标签和输入框之间的的连接符")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        public string Connectors
        {
            get
            {
                return this.connectors;
            }
            set
            {
                // Three cases. An empty old connector means the new one is appended. If the text
                // ends with the old connector, that suffix is replaced; for example, "Price:" with
                // ":" changed to " =" becomes "Price =". Otherwise the new connector is appended.
                // Setting null removes the suffix and leaves the text unchanged.
                if (this.connectors == value)
                {
                    return;
                }

                if (string.IsNullOrEmpty(this.connectors))
                {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }
                else if (this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    this.hsLabel1.Text = this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                }
                else
                {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }

                this.connectors = value;
                this.hsLabel1.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的单位
        /// </summary>
        [Description("获取或设置NumericEditor的单位")]
        [DefaultValue("")]
        [Category("Data")]
        public string NumericEditorUnit
        {
            get
            {
                return this.lblUnit.Text;
            }
            set
            {
                // The text change fires lblUnit_TextChanged, which resizes the unit label and so
                // narrows or widens the editor.
                this.lblUnit.Text = value;
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的文本
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        [DefaultValue(typeof(decimal), "0")]
        [Description("获取或设置NumericEditor的文本")]
        [Category("Data")]
        public decimal Value
        {
            get
            {
                return this.hsNumericEditor1.Value;
            }
            set
            {
                // The editor's ValueChanged is re-raised as this control's ValueChanged, with this
                // control as the sender.
                this.hsNumericEditor1.Value = value;
            }
        }

        /// <summary>
        /// 获取或设置LabelUnit的字体
        /// </summary>
        [DefaultValueFont(null)]
        [Description("获取或设置LabelUnit的字体")]
        [Category("Data")]
        public Font LabelUnitFont
        {
            get
            {
                return this.lblUnit.Font;
            }
            set
            {

                // The unit label's width is measured only when its text changes, not when its font
                // changes.
                this.lblUnit.Font = value;
            }
        }

        /// <summary>
        /// 是否允许到达最大值
        /// </summary>
        [Description("是否允许到达最大值")]
        [DefaultValue(false)]
        [Category("Data")]
        public bool MaxAllow
        {
            get
            {
                return this.hsNumericEditor1.MaxAllow;
            }
            set
            {
                this.hsNumericEditor1.MaxAllow = value;
            }
        }

        /// <summary>
        /// 是否允许到达最小值
        /// </summary>
        [Description("是否允许到达最小值")]
        [DefaultValue(true)]
        [Category("Data")]
        public bool MinAllow
        {
            get
            {
                return this.hsNumericEditor1.MinAllow;
            }
            set
            {
                this.hsNumericEditor1.MinAllow = value;
            }
        }

        /// <summary>
        /// 获取或设置最大值，NumericEditor 必须包含一个介于 Minimum 和 Decimal.MaxValue 之间的值。
        /// 指定的数值范围的最大值不同，如PInt16最大值为32767，NInt16最大值为0；
        ///            PInt32最大值为2147483647，NInt32最大值为0；其他类推
        /// </summary>
        [DefaultValue(typeof(decimal), "79228162514264337593543950335")]
        [Description("最大值，默认值是79228162514264337593543950335。" +
            "指定的数值范围的最大值不同，如PInt16最大值为32767，NInt16最大值为0；" +
            "PInt32最大值为2147483647，NInt32最大值为0；其他类推")]
        [Category("Data")]
        public decimal Maximum
        {
            get
            {
                return this.hsNumericEditor1.Maximum;
            }
            set
            {
                // Values are clamped against the current range type. With PInt16, 500 is kept, but
                // 40000 and -3 both become 32767. The P types also turn zero into their upper
                // limit.
                switch (dataRangeType)
                {
                    case NumericRangeType.PInt16:
                        if (value <= 0 || value >= short.MaxValue)
                        {
                            this.hsNumericEditor1.Maximum = short.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.PInt32:
                        if (value <= 0 || value >= int.MaxValue)
                        {
                            this.hsNumericEditor1.Maximum = int.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.PInt64:
                        if (value <= 0 || value >= long.MaxValue)
                        {
                            this.hsNumericEditor1.Maximum = long.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.PFloat:
                        if (value <= 0 || value >= decimal.MaxValue)
                        {
                            this.hsNumericEditor1.Maximum = decimal.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.PDecimal:
                        if (value <= 0 || value >= decimal.MaxValue)
                        {
                            this.hsNumericEditor1.Maximum = decimal.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt16:
                        // With N types, an input at or above 0, or at or below the type's minimum,
                        // becomes 0. For example, NInt16 keeps -100, but 5 and -32768 both become
                        // 0.
                        if (value >= 0 || value <= short.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt32:
                        if (value >= 0 || value <= int.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt64:
                        if (value >= 0 || value <= long.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.NFloat:
                        if (value >= 0 || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        if (value >= 0 || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.Int16:
                        // With signed types, an input at either limit becomes the positive limit.
                        // Int32 keeps 1000 and turns int.MinValue into int.MaxValue.
                        if (value >= short.MaxValue || value <= short.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = short.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Int32:
                        if (value >= int.MaxValue || value <= int.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = int.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Int64:
                        if (value >= long.MaxValue || value <= long.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = long.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Float:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = decimal.MaxValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Decimal:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Maximum = decimal.MaxValue;
                            return;
                        }
                        break;
                    // Any and unlisted types replace only the decimal extremes, so this can lift
                    // the upper bound set by DataRangeType beyond it.
                    case NumericRangeType.Any:
                       if (value >= decimal.MaxValue || value <= decimal.MinValue)
                       {
                           this.hsNumericEditor1.Maximum = decimal.MaxValue;
                           return;
                       }
                       break;
                    default:
                       if (value >= decimal.MaxValue || value <= decimal.MinValue)
                       {
                           this.hsNumericEditor1.Maximum = decimal.MaxValue;
                           return;
                       }
                       break;
                }
                // Only values that passed the type's check reach the editor unchanged.
                this.hsNumericEditor1.Maximum = value;
            }
        }

        /// <summary>
        /// 获取或设置最小值，NumericEditor 必须包含一个介于 Decimal.MinValue 和 Maximum 之间的值。
        /// </summary>
        [DefaultValue(typeof(decimal), "0")]
        [Description("最小值，默认值是0。只有指定的数值范围的最小值不同，如PInt16最小值为0，NInt16最小值为-32768；" +
         "PInt32最小值为0，，NInt32最小值为-2147483648；其他类推")]
        [Category("Data")]
        public decimal Minimum
        {
            get
            {
                return this.hsNumericEditor1.Minimum;
            }
            set
            {
                // For P types, zero, negatives and values at or above the type's maximum all
                // become 0. PInt16 keeps 100 but turns 40000 into 0.
                switch (dataRangeType)
                {
                    case NumericRangeType.PInt16:
                        if (value <= 0 || value >= short.MaxValue)
                        {
                            this.hsNumericEditor1.Minimum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.PInt32:
                        if (value <= 0 || value >= int.MaxValue)
                        {
                            this.hsNumericEditor1.Minimum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.PInt64:
                        if (value <= 0 || value >= long.MaxValue)
                        {
                            this.hsNumericEditor1.Minimum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.PFloat:
                        if (value <= 0 || value >= decimal.MaxValue)
                        {
                            this.hsNumericEditor1.Minimum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.PDecimal:
                        if (value <= 0 || value >= decimal.MaxValue)
                        {
                            this.hsNumericEditor1.Minimum = 0;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt16:
                        // For N types, an input at or above 0, or at or below the type minimum,
                        // becomes that minimum. NInt32 turns 0 into int.MinValue and keeps -50.
                        if (value >= 0 || value <= short.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = short.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt32:
                        if (value >= 0 || value <= int.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = int.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.NInt64:
                        if (value >= 0 || value <= long.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = long.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.NFloat:
                        if (value >= 0 || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        if (value >= 0 || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                    // With signed types, out-of-range or boundary input becomes the type minimum.
                    // Int16 turns 32767 into -32768.
                    case NumericRangeType.Int16:
                        if (value >= short.MaxValue || value <= short.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = short.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Int32:
                        if (value >= int.MaxValue || value <= int.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = int.MinValue;
                            return;
                        }
                         break;
                    case NumericRangeType.Int64:
                        if (value >= long.MaxValue || value <= long.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = long.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Float:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Decimal:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                    case NumericRangeType.Any:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                    default:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            this.hsNumericEditor1.Minimum = decimal.MinValue;
                            return;
                        }
                        break;
                }
                // The bounds are written one at a time, so the editor may briefly hold a Minimum
                // above its Maximum while a caller sets both.
                this.hsNumericEditor1.Minimum = value;
            }
        }

        /// <summary>
        /// 获取或设置要显示的十进制小数位数
        /// </summary>
        [Description("获取或设置要显示的十进制小数位数,默认值为 0,只有在数值范围设定为的Float,PFloat,NFloat,Decimal,PDecimal,Decimal,Any时候才能设置小数位数")]
        [Category("Data")]
        [DefaultValue(0)]
        [TypeConverter(typeof(DecimalPlacesConverter))]
        public int DecimalPlaces
        {
            get
            {
                return this.hsNumericEditor1.DecimalPlaces;
            }
            set
            {
                // The allowed decimal places depend on the current range type, read from the field
                // that DataRangeType stores first.
                switch (dataRangeType)
                {
                    case NumericRangeType.PFloat:
                    case NumericRangeType.NFloat:
                    case NumericRangeType.Float:
                        // Float types accept 0 to 6 places. Any other value is ignored and the
                        // previous setting is kept.
                        if ((value <= 6 && value >= 0))
                        {
                            this.hsNumericEditor1.DecimalPlaces = value;
                        }
                        break;
                    case NumericRangeType.PDecimal:
                    case NumericRangeType.NDecimal:
                    case NumericRangeType.Decimal:
                    case NumericRangeType.Any:
                        // Decimal types and Any pass the value through unchanged.
                        this.hsNumericEditor1.DecimalPlaces = value;
                        break;
                    default:
                        // Every integer type forces 0, whatever value is requested.
                        this.hsNumericEditor1.DecimalPlaces = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取或设置控件的数值范围类型,P代表Positive,即正的，如NumericRangeType.PInt32,代表正整数；
        /// N代表Negative,即负的，如NumericRangeType.NInt32,代表负整数。其他类推。
        /// </summary>
        [Category("Data")]
        [Description("获取或设置控件的数值范围类型,P代表Positive,即正的，如NumericRangeType.PInt32,代表正整数；" +
            "N代表Negative,即负的，如NumericRangeType.NInt32,代表负整数。其他类推。")]
        [DefaultValue(NumericRangeType.PDecimal)]
        public NumericRangeType DataRangeType
        {
            get
            {
                return this.dataRangeType;
            }
            set
            {
               
                // The field is stored before the switch because the DecimalPlaces setter called
                // below reads it. For integer types that call then lands in its default branch and
                // forces 0. The switch also overwrites Minimum and Maximum, so set DataRangeType
                // before setting custom bounds.
                this.dataRangeType = value;
                switch (value)
                {
                    case NumericRangeType.PInt16:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = short.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.PInt32:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = int.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.PInt64:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = long.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.PFloat:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = decimal.MaxValue;
                        // Float types cap the existing decimal places at 6. Values of 6 or fewer
                        // are left alone.
                        if (this.DecimalPlaces > 6)
                        {
                            this.DecimalPlaces = 6;
                        }
                        break;
                    // Decimal types keep whatever decimal places are already set.
                    case NumericRangeType.PDecimal:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = decimal.MaxValue;
                        break;
                    case NumericRangeType.NInt16:
                        this.hsNumericEditor1.Minimum = short.MinValue;
                        this.hsNumericEditor1.Maximum = 0;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.NInt32:
                        this.hsNumericEditor1.Minimum = int.MinValue;
                        this.hsNumericEditor1.Maximum = 0;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.NInt64:
                        this.hsNumericEditor1.Minimum = long.MinValue;
                        this.hsNumericEditor1.Maximum = 0;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.NFloat:
                        this.hsNumericEditor1.Minimum = decimal.MinValue;
                        this.hsNumericEditor1.Maximum = 0;
                        if (this.DecimalPlaces > 6)
                        {
                            this.DecimalPlaces = 6;
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        this.hsNumericEditor1.Minimum = decimal.MinValue;
                        this.hsNumericEditor1.Maximum = 0;
                        break;
                    case NumericRangeType.Int16:
                        this.hsNumericEditor1.Minimum = short.MinValue;
                        this.hsNumericEditor1.Maximum = short.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.Int32:
                        this.hsNumericEditor1.Minimum = int.MinValue;
                        this.hsNumericEditor1.Maximum = int.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.Int64:
                        this.hsNumericEditor1.Minimum = long.MinValue;
                        this.hsNumericEditor1.Maximum = long.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeType.Float:
                        this.hsNumericEditor1.Minimum = decimal.MinValue;
                        this.hsNumericEditor1.Maximum = decimal.MaxValue;
                        if (this.DecimalPlaces > 6)
                        {
                            this.DecimalPlaces = 6;
                        }
                        break;
                    case NumericRangeType.Decimal:
                        this.hsNumericEditor1.Minimum = decimal.MinValue;
                        this.hsNumericEditor1.Maximum = decimal.MaxValue;
                        break;
                    // Any and unlisted types get the range 0 to 9999999999, unlike the decimal
                    // extremes used by the Maximum and Minimum setters.
                    case NumericRangeType.Any:
                    default:
                        this.hsNumericEditor1.Minimum = 0;
                        this.hsNumericEditor1.Maximum = 9999999999;
                        break;
                }
            }
        }

        /// <summary>
        /// 是否只有得到焦点才显示中文大写，丢失焦点不显示
        /// </summary>
        [DefaultValue(false)]
        [Category("Data")]
        [Description("是否只有得到焦点才显示中文大写，丢失焦点不显示")]
        public bool ShowChineseNumberInGotFocus
        {
            get
            {
                return this.showChineseNumberInGotFocus;
            }
            set
            {
                if (this.showChineseNumberInGotFocus != value)
                {
                    // Switching to focus-only mode at run time hides the amount at once unless the
                    // editor currently has focus.
                    this.showChineseNumberInGotFocus = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// 是否提示中文大写
        /// </summary>
        [Description("是否提示中文大写")]
        [DefaultValue(false)]
        [Category("Data")]
        public bool ShowChineseNumber
        {
            get
            {
                return this.showChineseNumber;
            }
            set
            {
                if (this.showChineseNumber != value)
                {
                    // At run time the refresh applies the change straight away; in design mode
                    // nothing is drawn.
                    this.showChineseNumber = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置中文大写的显示位置
        /// </summary>
        [DefaultValue(ChineseNumberAlign.Bottom)]
        [Description("中文大写的显示位置")]
        [Category("Data")]
        public ChineseNumberAlign ChineseNumberAlign
        {
            get
            {
                return this.chineseNumberAlign;
            }
            set
            {
                if (this.chineseNumberAlign != value)
                {
                    if (IsSpecParent)
                    {
                        if(this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，将直接放在数值控件下方，与该属性无关。");
                        }
                        return;
                    }
                    // The position is recomputed on the next ShowChineseNumerLabelEx call, which
                    // the refresh triggers if the amount is currently shown.
                    this.chineseNumberAlign = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///获取或设置中文大写提示信息显示的位置偏移
        /// </summary>
        [DefaultValue(0)]
        [Description("中文大写提示信息显示的位置偏移")]
        [Category("Data")]
        public int ChineseNumberOffset
        {
            get
            {
                return this.chineseNumberOffset;
            }
            set
            {
                if (this.chineseNumberOffset != value)
                {
                    if (IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，该属性不起作用。");
                        }
                        return;
                    }
                    // The offset is applied in the away-from-control direction for each alignment:
                    // up for Top, right for Right, left for Left and down for Bottom.
                    this.chineseNumberOffset = value;
                    if (!DesignMode)
                    {
                        RefreshChineseNumberVisibility();
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置是否显示千位分隔符
        /// </summary>
        [Category("Data")]
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示是否显示千位分隔符,默认值为 false")]
        public bool ThousandsSeparator
        {
            get
            {
                return this.hsNumericEditor1.ThousandsSeparator;
            }
            set
            {
                // Leading group separators in the editor text are trimmed by GetCorrectText before
                // the amount is parsed.
                this.hsNumericEditor1.ThousandsSeparator = value;
            }
        }

        /// <summary>
        /// 当Value属性值更改时发生
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("当Value属性值更改时发生")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// 在更改控件的启用状态时发生
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("在更改控件的启用状态时发生")]
        public event EventHandler EnabledChanged
        {
            // Handlers are attached to the inner editor, so the sender they receive is the editor,
            // not this control.
            add { this.hsNumericEditor1.EnabledChanged += value; }
            remove { this.hsNumericEditor1.EnabledChanged -= value; }
        }

        private void RefreshChineseNumberVisibility()
        {
            // Decision table: ShowChineseNumber off hides the amount; on with focus-only mode
            // shows it only while the editor has focus; on without focus-only mode always shows
            // it.
            if (this.showChineseNumber)
            {
                if (this.showChineseNumberInGotFocus)
                {
                    if (Focused)
                    {
                        ShowChineseNumerLabel();
                    }
                    else
                    {
                        HideChineseNumerLabel();
                    }
                }
                else
                {
                    ShowChineseNumerLabel();
                }
            }
            else
            {
                HideChineseNumerLabel();
            }
        }

        /// <summary>
        /// 获取或设置获取数值编辑控件当前显示的文本为默认值
        /// </summary>
        public override void ResetText()
        {
            // Resets the value to the current Minimum, for example -32768 under NInt16 or 0 under
            // PDecimal.
            this.hsNumericEditor1.Value = this.Minimum;
        }

        /// <summary>
        /// 尝试对该控件定位输入焦点
        /// </summary>
        /// <returns>如果焦点实际落在控件上，则为 true；否则为 false。</returns>
        public override bool Focus()
        {
            // Focus goes to the inner editor, which is also what the Focused property reports.
            return this.hsNumericEditor1.Focus();
        }

        private string GetCorrectText()
        {
            //去掉文本开头的千位分隔符，避免影响中文金额的解析。
            char groupSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator[0];
            // Only the first character of the current UI culture's group separator is trimmed. For
            // a comma separator, ",123" becomes "123", while "1,234" keeps its inner comma, which
            // NumberStyles.Currency accepts.
            string text = this.hsNumericEditor1.Text;
            text = text.TrimStart(groupSeparator);
            return text;
        }


        #region 显示中文金额标签
        //对于有背景色的Panel内的控件不能区显示在新的Parent内，否则可能显示在背景色下方。
        private void ShowChineseNumerLabelForSpeical()
        {
            string text = GetCorrectText();
            // An empty or whitespace-only editor text hides both amount displays instead of
            // showing a stale amount.
            if (!this.ShowChineseNumber || string.IsNullOrWhiteSpace(text))
            {
                HideChineseNumerLabel();
                return;
            }

            decimal newValue = 0;
            // NumberStyles.Currency also allows a currency symbol and parentheses. Any exception
            // from parsing or conversion is swallowed, so the box keeps its previous text and is
            // still made visible below.
            try
            {
                newValue = decimal.Parse(text, NumberStyles.Currency);
                this.lblChineseForSpecPanel.Text = CurrencyUtility.GetTraditionalChineseAmount(newValue, this.isAssociateUnitAndChineseNumber ? this.NumericEditorUnit : "");
            }
            catch
            {
            }

            // The font and colours are re-applied on every show, regardless of the control's theme
            // settings.
            this.lblChineseForSpecPanel.AutoSize = false;
            this.lblChineseForSpecPanel.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
            // Removing each handler before adding it keeps exactly one subscription, because
            // delegates for the same target and method compare equal. Size and visibility changes
            // both call AdjustHeight.
            this.lblChineseForSpecPanel.SizeChanged -= new EventHandler(lblChineseForSpecPanel_SizeChanged);
            this.lblChineseForSpecPanel.SizeChanged += new EventHandler(lblChineseForSpecPanel_SizeChanged);
            this.lblChineseForSpecPanel.VisibleChanged -= new EventHandler(lblChineseForSpecPanel_SizeChanged);
            this.lblChineseForSpecPanel.VisibleChanged += new EventHandler(lblChineseForSpecPanel_SizeChanged);
            this.lblChineseForSpecPanel.TextChanged -= new EventHandler(lblChineseForSpecPanel_TextChanged);
            this.lblChineseForSpecPanel.TextChanged += new EventHandler(lblChineseForSpecPanel_TextChanged);
            this.lblChineseForSpecPanel.TextAlign = this.NumericEditorAlignment;
            this.lblChineseForSpecPanel.RightToLeft = RightToLeft.No;
            this.lblChineseForSpecPanel.ForeColor = Color.Green;
            // Aligned under the input area. With LabelWidth 70 and a 21-pixel row, the box starts
            // at (70, 23) and is as wide as hsPanel1.
            this.lblChineseForSpecPanel.Location = new Point(this.hsPanel1.Location.X, this.hsPanel1.Bottom + BOTTOM_CHINESE_NUMBER_SPACE);
            this.lblChineseForSpecPanel.Multiline = true;
            this.lblChineseForSpecPanel.WordWrap = true;
            this.lblChineseForSpecPanel.Width = this.hsPanel1.Width;
            // Bottom mode uses the fixed BottomChineseNumberHeight. Otherwise the height comes
            // from lblChineseForSpecPanel_TextChanged.
            if (this.IsShowBottomChineseNumber)
            {
                this.lblChineseForSpecPanel.Height = BottomChineseNumberHeight;
            }
            // Making the box visible fires VisibleChanged, which runs AdjustHeight and grows the
            // control to fit it.
            this.lblChineseForSpecPanel.Visible = true;
            this.lblChineseForSpecPanel.BringToFront();
        }

        void hsPanel1_SizeChanged(object sender, EventArgs e)
        {
            // A resized input area re-runs the show-or-hide decision so the in-control box keeps
            // hsPanel1's width and position.
            RefreshChineseNumberVisibility();
        }

        void lblChineseForSpecPanel_TextChanged(object sender, EventArgs e)
        {
            // Bottom mode keeps its fixed height, so no text measurement is done.
            if (this.IsShowBottomChineseNumber)
            {
                return;
            }

            Size sizeMeasure = TextRenderer.MeasureText(lblChineseForSpecPanel.Text, lblChineseForSpecPanel.Font);
            // The line count is the measured text width divided by the usable width, rounded up.
            // For example, 300 pixels of text in a 150-pixel box with no padding gives 2 lines.
            // With a 16-pixel font and a 1-pixel border the height is 2 × 16 + 4 + 3 = 39.
            int lines = (int)Math.Ceiling(sizeMeasure.Width / Convert.ToDouble(lblChineseForSpecPanel.Width - lblChineseForSpecPanel.Padding.Horizontal));
            int newHeight = lines * lblChineseForSpecPanel.Font.Height + SystemInformation.BorderSize.Height * 4 + 3;
            if (this.lblChineseForSpecPanel.Height != newHeight)
            {
                this.lblChineseForSpecPanel.Height = newHeight;
            }
        }

        void lblChineseForSpecPanel_SizeChanged(object sender, EventArgs e)
        {
            // Any size or visibility change of the box is passed on to the control's own height.
            AdjustHeight();
        }

        private void ShowChineseNumerLabel()
        {
            // Returns in design mode, or whenever there is no Parent, because the floating label
            // must be added to the Parent.
            if (this.DesignMode || (this.Parent == null && this.FindForm() == null) || this.Parent == null || this.Parent.Controls == null)
            {
                return;
            }

            // Subscribed here rather than in the constructor. The remove-then-add pair keeps
            // exactly one subscription however often the amount is shown.
            this.hsPanel1.SizeChanged -= new EventHandler(hsPanel1_SizeChanged);
            this.hsPanel1.SizeChanged += new EventHandler(hsPanel1_SizeChanged);

            // Flow/table parents and bottom mode use the box inside this control; every other
            // parent gets the floating sibling label.
            if (this.IsSpecParent)
            {
                ShowChineseNumerLabelForSpeical();
                return;
            }
            ShowChineseNumerLabelEx();
        }

        private void HideChineseNumerLabel()
        {
            // Hides both displays, because either one may have been shown under an earlier
            // IsSpecParent state.
            this.lblChineseForSpecPanel.Visible = false;
            HideChineseNumerLabelEx();
        }
        #endregion

        #region Common方式
        private void ShowChineseNumerLabelEx()
        {
            // Created once, in the Parent that exists on the first call, starting hidden, and
            // reused on every later show.
            if (chineseNumberLabel == null)
            {
                this.chineseNumberLabel = new hsLabel();
                this.chineseNumberLabel.CustomTheme = false;
                this.Parent.SuspendLayout();
                chineseNumberLabel.ForeColor = Color.Green;
                chineseNumberLabel.Font = this.Font;
                chineseNumberLabel.Visible = false;
                this.Parent.Controls.Add(chineseNumberLabel);
                this.Parent.ResumeLayout(false);
            }

            string text = GetCorrectText();
            // The label is created before this check, so it exists in the Parent even when it is
            // then hidden.
            if (!this.ShowChineseNumber || string.IsNullOrWhiteSpace(text))
            {
                HideChineseNumerLabel();
                return;
            }

            decimal newValue = 0;
            // As in the in-control path, a failed parse is swallowed and the previous label text
            // stays.
            try
            {
                newValue =  decimal.Parse(text, NumberStyles.Currency);
                chineseNumberLabel.Text = CurrencyUtility.GetTraditionalChineseAmount(newValue, this.isAssociateUnitAndChineseNumber ? this.NumericEditorUnit : "");
            }
            catch
            {
            }
            // The text is set before AutoSize and Size, so the Width and Height read by the Top
            // and Left cases below reflect the new text.
            chineseNumberLabel.AutoSize = this.chineseNumberLabelAutoSize;
            chineseNumberLabel.Size = this.chineseNumberLabelSize;
            int x;
            int y;
            // Coordinates are in the Parent's space. For a control at (10, 40) that is 220 × 23
            // with LabelWidth 70, a 20-pixel-high label and offset 0: Top gives (80, 15), Right
            // gives (235, 40), and Bottom gives (80, 68).
            switch (this.chineseNumberAlign)
            {
                case ChineseNumberAlign.Top:
                    x = this.Location.X + hsPanel1.Location.X;
                    y = this.Location.Y - chineseNumberLabel.Height - 5 - this.ChineseNumberOffset;
                    chineseNumberLabel.TextAlign = ContentAlignment.BottomLeft;
                    break;
                case ChineseNumberAlign.Right:
                    x = this.Location.X + Width + 5 + this.ChineseNumberOffset;
                    y = this.Location.Y;
                    chineseNumberLabel.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                case ChineseNumberAlign.Left:
                    x = this.Location.X - chineseNumberLabel.Width - 5 - this.ChineseNumberOffset;
                    y = this.Location.Y;
                    chineseNumberLabel.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                default:
                    x = this.Location.X + hsPanel1.Location.X;
                    y = this.Location.Y + Height + 5 + this.ChineseNumberOffset;
                    chineseNumberLabel.TextAlign = ContentAlignment.TopLeft;
                    break;
            }
            chineseNumberLabel.Location = new Point(x, y);
            chineseNumberLabel.Visible = true;
            // BringToFront keeps the label above the sibling controls it may overlap in the
            // Parent.
            chineseNumberLabel.BringToFront();
        }

        private void HideChineseNumerLabelEx()
        {
            // The label is only hidden, never removed, so it stays in the Parent's Controls.
            if (this.chineseNumberLabel != null)
            {
                this.chineseNumberLabel.Visible = false;
            }
        }
        #endregion

        private void AdjustHeight()
        {
            // PreferredHeight plus, when the in-control box is visible, its height and the 2-pixel
            // gap. For example, a 39-pixel box adds 41 pixels.
            if (this.lblChineseForSpecPanel.Visible)
            {
                this.Height = this.PreferredHeight + lblChineseForSpecPanel.Height + BOTTOM_CHINESE_NUMBER_SPACE;
            }
            else
            {
                this.Height = this.PreferredHeight;
            }
        }

        /// <summary>
        /// 控件大小改变时事件
        /// </summary>        
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Setting Height from inside the size-change handler re-enters here only if the height
            // really changes. The second pass computes the same height, so the recursion stops.
            AdjustHeight();
        }

        /// <summary>
        /// 创建句柄
        /// </summary>
        protected override void CreateHandle()
        {
            // Any exception from creating the handle is swallowed. If no handle exists afterwards,
            // RecreateHandle is tried once.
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

        /// <summary>
        ///  所有子控件的字体属性
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // The location is captured before any font change, and the font is then copied to
                // the caption, the unit and the editor before the height is recalculated.
                Point location = this.Location;
                base.Font = value;
                this.LabelFont = value;
                this.LabelUnitFont = value;
                this.NumericEditorFont = value;
                AdjustHeight();
                //adjustHeight会改变控件的位置
                this.Location = location;
            }
        }

        #region InputControl方法重写
        /// <summary>
        /// 返回输入控件数组，该数组是实际用于表示UI的输入控件。用于协调模拟模态时控件输入提示
        /// </summary>        
        protected override Control[] GetInputControls()
        {
            // Only the inner editor counts as an input control for the base class's input-prompt
            // handling.
            return new Control[] { this.hsNumericEditor1 };
        }

        /// <summary>
        /// 设置输入提示工具提示
        /// </summary>
        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
            base.SetInputToolTip(toolTip, caption);
            // The lock icon gets the same tooltip caption as the input controls.
            toolTip.SetToolTip(this.lblLock, caption);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In always-show mode the amount appears at load time. Focus-only mode waits for the
            // editor's GotFocus.
            if (!this.DesignMode)
            {
                if (this.showChineseNumber && !this.showChineseNumberInGotFocus)
                {
                    ShowChineseNumerLabel();
                }
            }

            // Controls added later are docked first. With Left docking, adding the caption and
            // then the asterisk places the asterisk at the far left, before the caption text, just
            // as the designer's right-docked order does.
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

            // Applies the flag stored before load, then marks the control initialized so later
            // IsShowRequiredLabel changes take effect immediately.
            this.lblRequired.Visible = this.IsShowRequiredLabel;
            this.initialized = true;
        }
        #endregion

        #region 数字编辑框事件
        private void hsNumericEditor1_LostFocus(object sender, EventArgs e)
        {
            // In focus-only mode, losing focus hides the amount. In always-show mode, the text
            // handler controls visibility.
            if (this.showChineseNumberInGotFocus)
            {
                this.HideChineseNumerLabel();
            }
        }

        private void hsNumericEditor1_GotFocus(object sender, EventArgs e)
        {
            // GotFocus matters only in focus-only mode. It then shows or hides the amount
            // depending on ShowChineseNumber.
            if (this.showChineseNumberInGotFocus)
            {
                if (this.ShowChineseNumber)
                {
                    this.ShowChineseNumerLabel();
                }
                else
                {
                    this.HideChineseNumerLabel();
                }
            }
        }
         
        private void hsNumericEditor1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void hsNumericEditor1_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, so the amount follows each keystroke. It shows the
            // amount whenever ShowChineseNumber is on, and in focus-only mode only while focused.
            if (this.ShowChineseNumber && (!this.showChineseNumberInGotFocus || this.Focused))
            {
                // Each call parses the full editor text again and repositions or resizes the
                // display.
                this.ShowChineseNumerLabel();
            }
            else
            {
                this.HideChineseNumerLabel();
            }
        }

        private void hsNumericEditor1_ValueChanged(object sender, EventArgs e)
        {
            // Re-raised with this control as the sender and the editor's event args, so
            // subscribers never see the inner editor.
            if (this.ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }


        #endregion


        #region Lock

        /// <summary>
        /// 获取或设置是否启用锁
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("获取或者设置是否启用锁定模式")]
        [Localizable(false)]
        public bool EnableLockMode
        {
            get { return this.enableLockMode; }
            set
            {
                // The image is chosen before the icon becomes visible. Turning the mode off only
                // hides the icon and leaves its last image.
                this.enableLockMode = value;
                ChangeImgForLabelLock();
                this.lblLock.Visible = this.enableLockMode;
            }
        }

        private void ChangeImgForLabelLock()
        {
            // Without lock mode the image is never touched. This is also why the call in the
            // constructor does nothing.
            if (!this.enableLockMode)
            {
                return;
            }

            // The enabled state selects the Lock images and the disabled state the UnLock images.
            // Mouse hover then picks the Enter or Leave variant.
            if (Enabled)
            {
                lblLock.Image = isEnterLockLabel ? Properties.Resources.LockEnter : Properties.Resources.LockLeave;
            }
            else
            {
                lblLock.Image = isEnterLockLabel ? Properties.Resources.UnLockEnter : Properties.Resources.UnLockLeave;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these defaults apply even though
        /// they are declared after the methods that use them.
        /// </summary>
        private bool enableLockMode = false;
        private bool isEnterLockLabel=false;

        private void lblLock_MouseEnter(object sender, EventArgs e)
        {
            // Hover tracking only swaps the icon image; it has no effect on the Enabled state.
            isEnterLockLabel = true;
            ChangeImgForLabelLock();
        }

        private void lblLock_MouseLeave(object sender, EventArgs e)
        {
            isEnterLockLabel = false;
            ChangeImgForLabelLock();
        }

        private void lblLock_Click(object sender, EventArgs e)
        {
            // Toggles through this class's own Enabled property, which also refreshes the lock
            // image.
            Enabled = ! Enabled;
        }

        
        #endregion

        private void lblUnit_TextChanged(object sender, EventArgs e)
        {
            // The unit label is sized to its measured text plus one pixel. Because it docks right
            // inside hsPanel1, the editor loses the same width; for example, a 24-pixel unit takes
            // 25 pixels from the editor.
            Size sizeMeasure = TextRenderer.MeasureText(this.lblUnit.Text, this.lblUnit.Font);
            this.lblUnit.Width = sizeMeasure.Width + 1;
        }

        bool IHSControlBase.IsHandleCreated
        {
            // Explicit mapping to the inherited handle state, for callers that work through
            // IHSControlBase.
            get { return this.IsHandleCreated; }
        }
    }
}

/*
 * Wraps an hsNumericUpDown in a user control that adds a caption label with a trailing connector,
 * a unit label sized to its text, an optional lock icon and an optional Chinese amount read-out of
 * the typed number. Most public properties forward to the inner controls, while DataRangeType,
 * Maximum, Minimum and DecimalPlaces clamp bounds according to the chosen NumericRangeType. Both
 * validation interfaces are answered by raising this control's own HSValidating and HSValidated
 * events, with a ValidatedValuePair recording the last value that passed cyclic validation. The
 * amount read-out is shown either in a sibling hsLabel added to the parent and placed around this
 * control, or, when IsSpecParent holds, in the embedded read-only text box under the input, in
 * which case this control's own height grows to include it. Text, focus and size changes of the
 * inner controls all route back through RefreshChineseNumberVisibility or ShowChineseNumerLabel to
 * keep that read-out current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(hsLabelNumericUpDown), "Label.hsLabelNumericUpDown.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DefaultEvent("ValueChanged")]
    [DefaultProperty("LabelText")]
    [Designer(typeof(LabelInputDesigner))]
    public partial class hsLabelNumericUpDown : InputUserControl, IHSControlBase ,IHSSkinBase, IHSNumericConverter, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        /// <summary>
        /// Holds the value last accepted by cyclic validation;
        /// IHSCyclicValidateParticipant.DoValidate stores into it on success and DoValidated checks
        /// its ValidatedValueChanged flag before raising HSValidated. Reset and Clear reset it.
        /// </summary>
        private ValidatedValuePair<decimal> validatedValuePair = new ValidatedValuePair<decimal>();
        /// <summary>
        /// Reported through IHSControlValidate.EnableInstantValidation for this outer control; the
        /// inner numeric box has its own flag switched off in the constructor.
        /// </summary>
        private bool enableInstantValidation = true;
        /// <summary>
        /// Reported through IHSCyclicValidateSponsor.EnableFireCyclicValidate for this outer
        /// control; the inner control's equivalent is forced to false in the constructor.
        /// </summary>
        private bool enableFireCyclicValidate = true;

        /// <summary>
        /// Backs CustomTheme; while true, SetControlTheme overwrites the outer back and fore colors
        /// and the unit label colors from the theme, and each explicit color setter below turns it
        /// off when it changes a color.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// One flag answers all three IHSSkipSupport queries, for Enter, Up and Down alike.
        /// </summary>
        private bool isSkipNextControl = true;
        /// <summary>
        /// Copied onto the sibling amount label's AutoSize on each show; the setter refuses changes
        /// while IsSpecParent is true, because the embedded text box sizes itself instead.
        /// </summary>
        private bool chineseNumberLabelAutoSize = true;
        /// <summary>
        /// Fixed height of the embedded amount box when IsShowBottomChineseNumber is true; the
        /// setter ignores zero and negative values.
        /// </summary>
        private int bottomChineseNumberHeight = 45;
        /// <summary>
        /// Size given to the sibling amount label on each show, assigned right after its AutoSize,
        /// so it only holds as a fixed size when auto-sizing is off.
        /// </summary>
        private Size chineseNumberLabelSize = new Size(153, 20);
        /// <summary>
        /// Suffix kept at the end of hsLabel1.Text; LabelText strips it on read and appends it on
        /// write, and Connectors swaps it in place.
        /// </summary>
        private string connectors = ":";
        /// <summary>
        /// Starts as PDecimal, but the DataRangeType setter is not run in the constructor, so the
        /// inner control keeps its own initial Minimum and Maximum until DataRangeType is assigned.
        /// Maximum, Minimum and DecimalPlaces read this field to choose how to clamp.
        /// </summary>
        private NumericRangeType dataRangeType = NumericRangeType.PDecimal;
        /// <summary>
        /// Used only by the sibling-label path; Bottom is also the default branch of the placement
        /// switch in ShowChineseNumerLabelEx.
        /// </summary>
        private ChineseNumberAlign chineseNumberAlign = ChineseNumberAlign.Bottom;

        private bool isFocusErrorControl;
        private bool isAssociateUnitAndChineseNumber;
        /// <summary>
        /// When true, IsSpecParent is true whatever the parent type, forcing the embedded text box
        /// path with a fixed height.
        /// </summary>
        private bool isShowBottomChineseNumber;
        private object tagEx;
        private bool showChineseNumberInGotFocus;
        private bool showChineseNumber;
        /// <summary>
        /// Extra pixels added to the 5-pixel gap between this control and the sibling amount label,
        /// always measured away from the control in the chosen direction.
        /// </summary>
        private int chineseNumberOffset;
        /// <summary>
        /// Drives lblLock visibility and whether ChangeImgForLabelLock assigns any image at all.
        /// </summary>
        private bool enableLockMode;

        public hsLabelNumericUpDown()
        {
            // Must run first: every child control used below, including hsNumericUpDown1 and
            // lblUnit, is created inside InitializeComponent.
            InitializeComponent();

            // Keeps the unit label only as wide as its text, so the fill-docked numeric box takes
            // the rest of hsPanel1.
            lblUnit.TextChanged += new EventHandler(lblUnit_TextChanged);

            // Text changes rebuild the amount read-out; focus changes affect it only when
            // ShowChineseNumberInGotFocus is on.
            hsNumericUpDown1.TextChanged += new EventHandler(hsNumericUpDown1_TextChanged);
            hsNumericUpDown1.GotFocus += new EventHandler(hsNumericUpDown1_GotFocus);
            hsNumericUpDown1.LostFocus += new EventHandler(hsNumericUpDown1_LostFocus);

            // The inner control's instant validation is switched off before the HSControlValidator
            // is constructed with both this control and the inner one; this control keeps its own
            // EnableInstantValidation flag, which defaults to true.
            hsNumericUpDown1.EnableInstantValidation = false;
            this.ctrlValidator = new HSControlValidator(this, this.hsNumericUpDown1);

            // Same pattern for cyclic validation: the inner control is told not to fire it, and
            // the HSCyclicValidator is constructed with this control, which implements both the
            // participant and the sponsor interfaces.
            hsNumericUpDown1.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // enableLockMode is still false here, so this call returns without touching lblLock;
            // an image is first assigned when EnableLockMode is set to true.
            ChangeImgForLabelLock();
            // Applies the static theme colors to this control and the unit label, then lets the
            // caption label and numeric box initialise their own defaults.
            InitDefault();
        }

        #region 属性
        [Category("Data")]
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        public int LabelWidth
        {
            // The width of pnlLeft, which hosts the caption label; hsPanel1 fills whatever width
            // remains in pnlTop.
            get { return pnlLeft.Width; }
            set
            {
                // Negative widths throw rather than clamp; zero is accepted and collapses the
                // caption area.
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


        [DefaultValue(150)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumericUpDownWidth
        {
            // Reports the width of hsPanel1, which is docked to fill, so it follows LabelWidth and
            // the overall control width.
            get { return this.hsPanel1.Width; }
            set
            {
            }
        }

        /// <summary>
        /// Backs IsLeftLabel; false matches the DockStyle.Right that InitializeComponent gives
        /// hsLabel1.
        /// </summary>
        private bool isLeftLabel;
        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [DefaultValue(false)]
        [HSCategory]
        internal bool IsLeftLabel
        {
            get { return isLeftLabel; }
            set
            {
                if (isLeftLabel != value)
                {
                    isLeftLabel = value;
                    // Right docking pushes the caption text against the input area; Left docking
                    // pushes it against the control's left edge.
                    this.hsLabel1.Dock = isLeftLabel ? DockStyle.Left : DockStyle.Right;
                }
            }
        }
        #endregion

        #region 实现接口

        #region IHSControlValidate 成员

        /// <summary>
        /// Starts from success with an empty message, so with no HSValidating subscribers the
        /// control passes. With subscribers, one HSValidatingEventArgs built with true is shared by
        /// the whole invocation list, so whatever Result and ErrorMessage the handlers leave on it
        /// after the last one runs decide the outcome.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            var rs = true;
            if (rs && this.HSValidating != null)
            {
                var validatingEventArgs = new HSValidatingEventArgs(true);

                this.HSValidating(this, validatingEventArgs);

                rs = validatingEventArgs.Result;
                errorMsg = validatingEventArgs.ErrorMessage;
            }

            return rs;
        }

        /// <summary>
        /// Raises HSValidated with HSValidatedEventArgs.Empty; unlike the cyclic version, no check
        /// of whether the value changed is made here.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.HSValidated != null)
            {
                this.HSValidated(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// The explicit interface events add to and remove from the public HSValidating and
        /// HSValidated events, so subscribing through either interface or directly reaches the same
        /// handlers.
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

        /// <summary>
        /// Goes through the private IsValid setter, which also repaints the control.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        #endregion 实现接口

        #region IHSCyclicValidateParticipant 成员

        /// <summary>
        /// Reuses the single-control validation and records the current Value only on success, so a
        /// failing run leaves the previously recorded value in place.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            var rs = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (rs)
            {
                this.validatedValuePair.SetValidatedValue(this.Value);
            }

            return rs;
        }

        /// <summary>
        /// HSValidated is raised here only when the pair's ValidatedValueChanged is true; otherwise
        /// the cyclic pass ends without the event.
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        /// <summary>
        /// Taken from the public EnableSkipCyclicValidate auto-property, which defaults to false.
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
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

        #region IHSCyclicValidateSponsor 成员

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// The sponsor's GotFocus and Validating events are this outer control's own, not the inner
        /// numeric box's.
        /// </summary>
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

        #endregion 实现接口
        #endregion

        #region 校验
        /// <summary>
        /// Validation state set through either interface's SetValid; there is no public setter.
        /// </summary>
        private bool isValid;
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get
            {
                return this.isValid;
            }

            private set
            {
                this.isValid = value;
                // Invalidate repaints the control on every assignment, even when the state did not
                // change.
                this.Invalidate();
            }
        }


        /// <summary>
        /// Only the recorded validated value is reset; Value itself is left untouched.
        /// </summary>
        public void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// Sets Value to zero first, which goes through the inner control and can raise
        /// ValueChanged, then resets the recorded validated value.
        /// </summary>
        public void Clear()
        {
            this.Value = 0;
            this.Reset();
        }

        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;


        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        [Browsable(false)]
        [DefaultValue(true)]
        [Description("是否启用控件即时校验,默认启用校验")]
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

        [DefaultValue(false)]
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate { get; set; }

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

        #endregion

        #region 实现接口
        /// <summary>
        /// Uses the static ControlTheme colors, independent of hsTheme; called from the constructor
        /// and from SetControlTheme in design mode.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_LabelNumericUpDown_BackColor;
            base.ForeColor = ControlTheme.Static_LabelNumericUpDown_ForeColor;
            lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;

            this.hsLabel1.InitDefault();
            this.hsNumericUpDown1.InitDefault();
        }

        /// <summary>
        /// Does nothing while CustomTheme is false, so explicitly chosen colors survive later theme
        /// assignments. In design mode it falls back to the static defaults; at run time it looks
        /// up the theme for hsTheme and leaves the colors unchanged when none is returned.
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                if (DesignMode)
                {
                    InitDefault();
                    return;
                }

                ControlTheme cv = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (null == cv)
                {
                    return;
                }

                base.BackColor = cv.LabelNumericUpDown_BackColor;
                base.ForeColor = cv.LabelNumericUpDown_ForeColor;
                this.lblUnit.BackColor = cv.UnitBackColor;
                this.lblUnit.ForeColor = cv.UnitForeColor;
            }
        }
        /// <summary>
        /// 获取或设置是否启用系统设定的主题样式
        /// </summary>
        [Category("Data")]
        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public override bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // The new setting is pushed down to the caption label and numeric box before this
                // control is recolored; turning theming off leaves the current colors as they are.
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;

                    this.hsLabel1.CustomTheme = value;
                    this.hsNumericUpDown1.CustomTheme = value;

                    this.SetControlTheme();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // The theme is pushed to the caption label and numeric box, then applied to this
                // control only if CustomTheme is still on.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsNumericUpDown1.HSTheme = value;

                this.SetControlTheme();
            }
        }

        #region 只读
        [HSCategory]
        [DefaultValue(false)]
        [Description("控制能否更改数值控件的文本。")]
        public bool ReadOnly
        {
            // Forwarded to the inner numeric box only; the caption and unit labels are unaffected.
            get { return hsNumericUpDown1.ReadOnly; }
            set { hsNumericUpDown1.ReadOnly = value; }
        }
        #endregion 只读

        #region 视图
        #region 控件颜色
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
                // A color that differs from the current one switches CustomTheme off, which
                // through its setter also switches theming off on the caption label and numeric
                // box. Assigning the same color leaves theming as it was.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }


        [Category("Data")]
        [Description("获取或设置Label的字体颜色")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color LabelForeColor
        {
            get { return hsLabel1.ForeColor; }
            set
            {
                // Same rule as BackColor: a real change turns theming off for the whole control,
                // so later HSTheme assignments stop recoloring it.
                if (hsLabel1.ForeColor != value)
                {
                    hsLabel1.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Description("获取或设置Label的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "Transparent")]
        public Color LabelBackColor
        {
            get { return hsLabel1.BackColor; }
            set
            {
                if (hsLabel1.BackColor != value)
                {
                    hsLabel1.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Category("Data")]
        [Description("获取或设置NumericUpDown的字体颜色")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color NumericUpDownForeColor
        {
            get { return hsNumericUpDown1.ForeColor; }
            set
            {
                // Same rule: changing the numeric box color turns CustomTheme off for this control
                // and both inner controls.
                if (hsNumericUpDown1.ForeColor != value)
                {
                    hsNumericUpDown1.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Category("Data")]
        [Description("获取或设置NumericUpDown的背景色")]
        [DefaultValue(typeof(Color), "Window")]
        public Color NumericUpDownBackColor
        {
            get { return hsNumericUpDown1.BackColor; }
            set
            {
                if (hsNumericUpDown1.BackColor != value)
                {
                    hsNumericUpDown1.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Description("NumericUpDown不可使用时的背景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "236,236,236")]
        public Color DisabledNumericUpDownBackColor
        {
            get { return hsNumericUpDown1.DisabledBackColor; }
            set
            {
                // The disabled colors are held by the inner box and take effect while the hiding
                // Enabled property has it disabled.
                if (hsNumericUpDown1.DisabledBackColor != value)
                {
                    hsNumericUpDown1.DisabledBackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [HSCategory]
        [Description("NumericUpDown不可使用时的前景色。")]
        [DefaultValue(typeof(Color), "173,173,173")]
        public Color DisabledNumericUpDownForeColor
        {
            get { return hsNumericUpDown1.DisabledForeColor; }
            set
            {
                if (hsNumericUpDown1.DisabledForeColor != value)
                {
                    hsNumericUpDown1.DisabledForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Description("获取或设置LabelUnit的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "GradientInactiveCaption")]
        public Color LabelUnitBackColor
        {
            get { return lblUnit.BackColor; }
            set
            {
                // Same rule for the unit label colors, which are otherwise supplied by InitDefault
                // or SetControlTheme.
                if (lblUnit.BackColor != value)
                {
                    lblUnit.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [Category("Data")]
        [Description("获取或设置LabelUnit的字体颜色")]
        [DefaultValue(typeof(Color), "DeepPink")]
        public Color LabelUnitForeColor
        {
            get { return lblUnit.ForeColor; }
            set
            {
                if (lblUnit.ForeColor != value)
                {
                    lblUnit.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        #endregion

        #region 控件字体
        [Description("获取或设置Label的字体")]
        [DefaultValueFont(null)]
        [Category("Data")]
        public Font LabelFont
        {
            get { return hsLabel1.Font; }
            set
            {
                // A null font is ignored and the caption label keeps its current font.
                if (value == null)
                {
                    return;
                }

                hsLabel1.Font = value;
            }
        }

        [Description("获取或设置NumericUpDown的字体")]
        [DefaultValueFont(null)]
        [Category("Data")]
        public Font NumericUpDownFont
        {
            get { return hsNumericUpDown1.Font; }
            set
            {
                // A null font is ignored, which also lets the Font override pass null without
                // touching the numeric box.
                if (value == null)
                {
                    return;
                }

                hsNumericUpDown1.Font = value;
            }
        }
        #endregion 控件字体
        #endregion 视图

        #region 数据

        #region 类型转换
        /// <summary>
        /// Convert.ToInt16 rounds a decimal to the nearest integer with halves going to the even
        /// neighbour, so 2.5 gives 2 and 3.5 gives 4; values outside the Int16 range throw
        /// OverflowException.
        /// </summary>
        public Int16 ToInt16()
        {
            return Convert.ToInt16(this.Value);
        }

        /// <summary>
        /// Same rounding as ToInt16; under PInt64 or a decimal range type a Value above
        /// Int32.MaxValue throws OverflowException.
        /// </summary>
        public Int32 ToInt32()
        {
            return Convert.ToInt32(this.Value);
        }

        public Int64 ToInt64()
        {
            return Convert.ToInt64(this.Value);
        }

        /// <summary>
        /// Convert.ToSingle keeps only about seven significant digits, so a Value such as
        /// 123456789.12 comes back rounded.
        /// </summary>
        public float ToFloat()
        {
            return Convert.ToSingle(this.Value);
        }

        /// <summary>
        /// Delegates to the inner control rather than converting Value here.
        /// </summary>
        public double ToDouble()
        {
            return this.hsNumericUpDown1.ToDouble();
        }

        /// <summary>
        /// Formats Value with the current culture and the decimal's own scale, without
        /// DecimalPlaces padding or thousands separators, so it can differ from the text shown in
        /// the box.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(this.Value);
        }
        #endregion

        #region 文本框关联
        #region 是否启用焦点跳转
        [DefaultValue(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [Browsable(true)]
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
        /// Enter, Up and Down all answer from IsSkipNextControl, so focus skipping is on or off for
        /// all three keys together.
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
        /// 是否自动关联单位和财务大写
        /// </summary>
        [DefaultValue(false)]
        [HSCategory]
        [Description("是否自动关联单位和中文大写")]
        public bool IsAssociateUnitAndChineseNumber
        {
            get
            {
                return isAssociateUnitAndChineseNumber;
            }
            set
            {
                if (isAssociateUnitAndChineseNumber != value)
                {
                    isAssociateUnitAndChineseNumber = value;

                    // At design time only the flag is stored; at run time the read-out is rebuilt
                    // so the unit is added to or dropped from the amount text at once.
                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                }
            }
        }
        #endregion

        #region 数据对齐
        [Description("获取或设置输入区域内容的对齐方式")]
        [DefaultValue(HorizontalAlignment.Left)]
        [Category("Data")]
        public HorizontalAlignment NumericUpDownAlignment
        {
            get { return hsNumericUpDown1.TextAlign; }
            set { hsNumericUpDown1.TextAlign = value; }
        }

        #endregion

        #region 中文大写
        [Category("Data")]
        [Description("显示中文大写的标签是否自动大小")]
        [DefaultValue(true)]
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
                    // Under IsSpecParent the embedded text box is used and this setting has no
                    // effect: the designer reports that with an exception, while run-time
                    // assignments return without storing the value.
                    if (this.IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，该属性与中文金额显示无关。");
                        }
                        return;
                    }

                    this.chineseNumberLabelAutoSize = value;

                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// True when the bottom read-out is fixed on or the direct parent is a FlowLayoutPanel or
        /// TableLayoutPanel. It picks between the embedded text box inside this control and a
        /// sibling label in the parent, and is evaluated on each call, so a change of parent
        /// switches the path on the next show.
        /// </summary>
        private bool IsSpecParent
        {
            get
            {
                if (this.IsShowBottomChineseNumber || this.Parent is FlowLayoutPanel || this.Parent is TableLayoutPanel)
                {
                    return true;
                }
                return false;
            }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        [Description("是否固定显示中文大写在底部")]
        public bool IsShowBottomChineseNumber
        {
            get { return this.isShowBottomChineseNumber; }
            set
            {
                // There is no equality check here, so each run-time assignment refreshes the
                // read-out, even with the same value.
                this.isShowBottomChineseNumber = value;

                if (!this.DesignMode)
                {
                    this.RefreshChineseNumberVisibility();
                }
            }
        }


        [Browsable(true)]
        [DefaultValue(45)]
        [Description("底部中文大写的高度")]
        public int BottomChineseNumberHeight
        {
            get { return this.bottomChineseNumberHeight; }
            set
            {
                // Zero and negative heights are ignored and the previous height is kept.
                if (value <= 0)
                {
                    return;
                }

                this.bottomChineseNumberHeight = value;

                if (!this.DesignMode)
                {
                    this.RefreshChineseNumberVisibility();
                }
            }
        }


        [Description("在显示中文大写的标签不自动大小的情况下的自定义大小")]
        [DefaultValue(typeof(Size), "153,20")]
        [Category("Data")]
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
                    // Ignored under IsSpecParent, where the box width follows hsPanel1 and its
                    // height follows the text or BottomChineseNumberHeight.
                    if (this.IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时，中文金额显示的高度是根据文本动态大小的，宽度为数值控件的宽度，与该属性值无关。");
                        }
                        return;
                    }

                    this.chineseNumberLabelSize = value;

                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        #endregion

        #region 状态
        public new bool Enabled
        {
            // Hides Control.Enabled: only the numeric box and caption label are enabled or
            // disabled, and the user control itself stays enabled, so lblLock stays clickable.
            // Code that reaches this control through a Control reference sets the base property
            // instead, which this setter does not see.
            get { return hsNumericUpDown1.Enabled; }
            set
            {
                hsNumericUpDown1.Enabled = value;
                hsLabel1.Enabled = value;
                // TabStop follows the value so a disabled input is passed over by Tab.
                this.TabStop = value;

                // Refreshes the lock icon because its image set depends on the enabled state.
                ChangeImgForLabelLock();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            // Reports focus of the inner numeric box; RefreshChineseNumberVisibility relies on
            // this for the focus-only mode.
            get { return hsNumericUpDown1.Focused; }
        }
        #endregion

        #region 自定义
        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion
        #endregion

        #region 文本查询
        [Description("获取或设置Label的文本")]
        [Category("Data")]
        public string LabelText
        {
            get
            {
                // Strips one trailing connector, compared ordinally ignoring case: with the
                // default ":" a caption of "Amount:" reads back as "Amount", and a caption that no
                // longer ends with the connector is returned whole.
                if (!String.IsNullOrEmpty(connectors) && hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return hsLabel1.Text.Remove(hsLabel1.Text.Length - connectors.Length, connectors.Length);
                }
                else
                {
                    return hsLabel1.Text;
                }

            }
            set
            {
                // Appends the current connector, so assigning "Amount" stores "Amount:"; a null
                // value leaves just the connector.
                hsLabel1.Text = value + this.Connectors;
            }
        }

        [Description("获取或设置标签和输入框之间的的连接符")]
        [TypeConverter(typeof(Alnonex.Framework.EvviTor.ConnectorStringConverter))]
        [Category("Data")]
        [DefaultValue(":")]
        public string Connectors
        {
            get { return connectors; }
            set
            {
                // Swaps the connector in place: with text "Qty:" and ":" changed to " =", the old
                // suffix is removed and the label becomes "Qty =". If the old connector was empty
                // or the text no longer ends with it, the new connector is simply appended.
                if (connectors == value)
                    return;

                if (String.IsNullOrEmpty(connectors))
                {
                    hsLabel1.Text = hsLabel1.Text + value;
                }
                else
                {
                    if (hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase))
                    {
                        hsLabel1.Text = hsLabel1.Text.Remove(hsLabel1.Text.Length - connectors.Length, connectors.Length) + value;
                    }
                    else
                    {
                        hsLabel1.Text = hsLabel1.Text + value;
                    }
                }
                connectors = value;
                hsLabel1.Invalidate();
            }
        }

        [Description("获取或设置NumericUpDown的文本")]
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(typeof(decimal), "0")]
        public decimal Value
        {
            get { return hsNumericUpDown1.Value; }
            // Goes straight to the inner control, so its range rules apply and its ValueChanged
            // event, re-raised by hsNumericUpDown1_ValueChanged, fires.
            set { hsNumericUpDown1.Value = value; }
        }

        [Description("获取或设置NumericUpDown的单位")]
        [Category("Data")]
        [DefaultValue("")]
        public string NumericUpDownUnit
        {
            get { return lblUnit.Text; }
            // Changing the unit resizes lblUnit through lblUnit_TextChanged; with
            // IsAssociateUnitAndChineseNumber on, the new unit appears in the amount text when the
            // read-out is next rebuilt.
            set { lblUnit.Text = value; }
        }

        [Description("获取或设置LabelUnit的字体")]
        [Category("Data")]
        [DefaultValueFont(null)]
        public Font LabelUnitFont
        {
            get { return lblUnit.Font; }
            set
            {
                if (value == null)
                {
                    return;
                }

                lblUnit.Font = value;
            }
        }
        #endregion

        #region 数值范围
        [Description("是否允许到达最大值")]
        [Category("Data")]
        [DefaultValue(false)]
        public bool MaxAllow
        {
            get
            {
                return hsNumericUpDown1.MaxAllow;
            }
            set
            {
                hsNumericUpDown1.MaxAllow = value;
            }
        }

        [Category("Data")]
        [Description("是否允许到达最小值")]
        [DefaultValue(true)]
        public bool MinAllow
        {
            get
            {
                return hsNumericUpDown1.MinAllow;
            }
            set
            {
                hsNumericUpDown1.MinAllow = value;
            }
        }

        [Description("最大值，默认值是79228162514264337593543950335。只有指定的数值范围的最大值不同，如PInt16最大值为32767，NInt16最大值为0；PInt32最大值为2147483647，NInt32最大值为0；其他类推")]
        [Category("Data")]
        [DefaultValue(typeof(decimal), "79228162514264337593543950335")]
        public decimal Maximum
        {
            get { return hsNumericUpDown1.Maximum; }
            set
            {
                // Clamping depends on the current DataRangeType, and assigning DataRangeType
                // afterwards overwrites both bounds, so the range type has to be set before
                // Maximum or Minimum.
                switch (this.dataRangeType)
                {

                    // Out-of-range input falls back to the type's natural maximum instead of
                    // throwing, and for positive types zero and negatives count as out of range.
                    // Example: PInt16 with 40000 or with -3 gives 32767, while 500 is kept.
                    case NumericRangeType.PInt16:
                        if (value > Int16.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Maximum = Int16.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.Int16:
                        if (value > Int16.MaxValue || value <= Int16.MinValue)
                        {
                            hsNumericUpDown1.Maximum = Int16.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;

                    case NumericRangeType.PInt32:
                        if (value > Int32.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Maximum = Int32.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.Int32:
                        if (value > Int32.MaxValue || value <= Int32.MinValue)
                        {
                            hsNumericUpDown1.Maximum = Int32.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;


                    case NumericRangeType.PInt64:
                        if (value > Int64.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Maximum = Int64.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.Int64:
                        if (value > Int64.MaxValue || value <= Int64.MinValue)
                        {
                            hsNumericUpDown1.Maximum = Int64.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;


                    // For the float and decimal families the fallback is decimal.MaxValue; PFloat
                    // and PDecimal also treat values at or below zero as out of range.
                    case NumericRangeType.PFloat:
                        if (value >= decimal.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.Float:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;


                    case NumericRangeType.PDecimal:
                        if (value > decimal.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;

                    // For negative types the maximum has to lie below zero; zero, positives or
                    // values under the type minimum reset it to 0. Example: NInt32 with -10 keeps
                    // -10, with 5 gives 0.
                    case NumericRangeType.NInt16:
                        if (value < Int16.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Maximum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.NInt32:
                        if (value < Int32.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Maximum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.NInt64:
                        if (value < Int64.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Maximum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.NFloat:
                        if (value <= decimal.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Maximum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        if (value < decimal.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Maximum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;


                    // Remaining range types such as Decimal and Any reach this branch; no decimal
                    // lies outside decimal's own range, so the value is used as given.
                    default:
                        if (value > decimal.MaxValue || value < decimal.MinValue)
                        {
                            hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Maximum = value;
                        }
                        break;
                }
            }
        }

        [DefaultValue(0)]
        [Category("Data")]
        [Description("最小值，默认值是0。只有指定的数值范围的最小值不同，如PInt16最小值为0，NInt16最小值为-32768；PInt32最小值为0，，NInt32最小值为-2147483648；其他类推")]
        public decimal Minimum
        {
            get { return hsNumericUpDown1.Minimum; }
            set
            {
                switch (this.dataRangeType)
                {
                    // Mirrors Maximum: out-of-range input falls back to the type's natural
                    // minimum, which is 0 for positive types. Example: PInt32 with -5 gives 0 and
                    // with 100 keeps 100; Int16 with -40000 gives -32768.
                    case NumericRangeType.PInt16:
                        if (value > Int16.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Minimum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.Int16:
                        if (value > Int16.MaxValue || value <= Int16.MinValue)
                        {
                            hsNumericUpDown1.Minimum = Int16.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;

                    case NumericRangeType.PInt32:
                        if (value > Int32.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Minimum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.Int32:
                        if (value > Int32.MaxValue || value <= Int32.MinValue)
                        {
                            hsNumericUpDown1.Minimum = Int32.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;


                    case NumericRangeType.PInt64:
                        if (value > Int64.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Minimum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.Int64:
                        if (value > Int64.MaxValue || value <= Int64.MinValue)
                        {
                            hsNumericUpDown1.Minimum = Int64.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;


                    case NumericRangeType.PFloat:
                        if (value >= decimal.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Minimum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.Float:
                        if (value >= decimal.MaxValue || value <= decimal.MinValue)
                        {
                            hsNumericUpDown1.Minimum = decimal.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;


                    case NumericRangeType.PDecimal:
                        if (value > decimal.MaxValue || value <= 0)
                        {
                            hsNumericUpDown1.Minimum = 0;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;

                    // Negative types need a minimum below zero; zero or positive input resets it
                    // to the type minimum, so NInt16 with 3 gives -32768.
                    case NumericRangeType.NInt16:
                        if (value < Int16.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Minimum = Int16.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.NInt32:
                        if (value < Int32.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Minimum = Int32.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.NInt64:
                        if (value < Int64.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Minimum = Int64.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.NFloat:
                        if (value <= decimal.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Minimum = decimal.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        if (value < decimal.MinValue || value >= 0)
                        {
                            hsNumericUpDown1.Minimum = decimal.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;


                    // Decimal, Any and other remaining types take the value as given.
                    default:
                        if (value > decimal.MaxValue || value < decimal.MinValue)
                        {
                            hsNumericUpDown1.Minimum = decimal.MinValue;
                        }
                        else
                        {
                            hsNumericUpDown1.Minimum = value;
                        }
                        break;
                }
            }
        }

        [DefaultValue(0)]
        [Category("Data")]
        [TypeConverter(typeof(DecimalPlacesConverter))]
        [Description("获取或设置要显示的十进制小数位数,默认值为 0,只有在数值范围设定为的Float,PFloat,NFloat,Decimal,PDecimal,Decimal,Any时候才能设置小数位数")]
        public int DecimalPlaces
        {
            get { return hsNumericUpDown1.DecimalPlaces; }
            set
            {
                // The float family accepts 0 to 6 places and drops anything else, so PFloat with 8
                // keeps the old setting; the decimal family and Any take the value unchecked;
                // integer types get 0 whatever is passed.
                switch (this.dataRangeType)
                {

                    case NumericRangeType.Float:
                    case NumericRangeType.PFloat:
                    case NumericRangeType.NFloat:
                        if (value <= 6 && value >= 0)
                        {
                            hsNumericUpDown1.DecimalPlaces = value;
                        }
                        break;

                    case NumericRangeType.Decimal:
                    case NumericRangeType.PDecimal:
                    case NumericRangeType.NDecimal:
                    case NumericRangeType.Any:
                        hsNumericUpDown1.DecimalPlaces = value;
                        break;

                    default:
                        hsNumericUpDown1.DecimalPlaces = 0;
                        break;
                }
            }
        }

        [Category("Data")]
        [Description("获取或设置控件的数值范围类型,P代表Positive,即正的，如NumericRangeType.PInt32,代表正整数；N代表Negative,即负的，如NumericRangeType.NInt32,代表负整数。其他类推。")]
        [DefaultValue(NumericRangeType.PDecimal)]
        public NumericRangeType DataRangeType
        {
            get
            {
                return dataRangeType;
            }
            set
            {
                // The field is stored before the switch so the DecimalPlaces assignments below are
                // judged against the new type. Bounds are written straight to the inner control,
                // bypassing the clamping in Maximum and Minimum.
                this.dataRangeType = value;
                switch (value)
                {
                    case NumericRangeType.PInt16:
                        {
                            this.hsNumericUpDown1.Minimum = 0;
                            this.hsNumericUpDown1.Maximum = Int16.MaxValue;
                            // Routed through the DecimalPlaces setter, whose default branch forces
                            // 0 for integer types anyway.
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.PInt32:
                        {
                            this.hsNumericUpDown1.Minimum = 0;
                            this.hsNumericUpDown1.Maximum = Int32.MaxValue;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.PInt64:
                        {
                            this.hsNumericUpDown1.Minimum = 0;
                            this.hsNumericUpDown1.Maximum = Int64.MaxValue;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.PFloat:
                        {
                            this.hsNumericUpDown1.Minimum = 0;
                            this.hsNumericUpDown1.Maximum = decimal.MaxValue;
                            // Float types keep existing places up to 6; 8 places become 6 through
                            // the DecimalPlaces setter, which accepts 6.
                            if (this.DecimalPlaces > 6)
                            {
                                this.DecimalPlaces = 6;
                            }
                        }
                        break;
                    case NumericRangeType.PDecimal:
                        {
                            // Decimal types keep whatever DecimalPlaces already holds.
                            this.hsNumericUpDown1.Minimum = 0;
                            this.hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        break;
                    case NumericRangeType.NInt16:
                        {
                            this.hsNumericUpDown1.Minimum = Int16.MinValue;
                            this.hsNumericUpDown1.Maximum = 0;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.NInt32:
                        {
                            this.hsNumericUpDown1.Minimum = Int32.MinValue;
                            this.hsNumericUpDown1.Maximum = 0;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.NInt64:
                        {
                            this.hsNumericUpDown1.Minimum = Int64.MinValue;
                            this.hsNumericUpDown1.Maximum = 0;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.NFloat:
                        {
                            this.hsNumericUpDown1.Minimum = decimal.MinValue;
                            this.hsNumericUpDown1.Maximum = 0;
                            if (this.DecimalPlaces > 6)
                            {
                                this.DecimalPlaces = 6;
                            }
                        }
                        break;
                    case NumericRangeType.NDecimal:
                        {
                            this.hsNumericUpDown1.Minimum = decimal.MinValue;
                            this.hsNumericUpDown1.Maximum = 0;
                        }
                        break;
                    case NumericRangeType.Int16:
                        {
                            this.hsNumericUpDown1.Minimum = Int16.MinValue;
                            this.hsNumericUpDown1.Maximum = Int16.MaxValue;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.Int32:
                        {
                            this.hsNumericUpDown1.Minimum = Int32.MinValue;
                            this.hsNumericUpDown1.Maximum = Int32.MaxValue;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.Int64:
                        {
                            this.hsNumericUpDown1.Minimum = Int64.MinValue;
                            this.hsNumericUpDown1.Maximum = Int64.MaxValue;
                            this.DecimalPlaces = 0;
                        }
                        break;
                    case NumericRangeType.Float:
                        {
                            this.hsNumericUpDown1.Minimum = decimal.MinValue;
                            this.hsNumericUpDown1.Maximum = decimal.MaxValue;
                            if (this.DecimalPlaces > 6)
                            {
                                this.DecimalPlaces = 6;
                            }

                        }
                        break;
                    case NumericRangeType.Decimal:
                        {
                            this.hsNumericUpDown1.Minimum = decimal.MinValue;
                            this.hsNumericUpDown1.Maximum = decimal.MaxValue;
                        }
                        break;
                    // Any and other unlisted types get a fixed range of 0 to 9999999999 and keep
                    // their decimal places.
                    default:
                        this.hsNumericUpDown1.Minimum = 0;
                        this.hsNumericUpDown1.Maximum = 9999999999;
                        break;
                }
            }
        }
        #endregion

        #region 数值变化
        [Category("Data")]
        [DefaultValue(1)]
        [Description("获取或设置单击向上或向下按钮时，数字显示框（也称作 up-down 控件）递增或递减的值。默认值为1。")]
        public decimal Increment
        {
            get { return hsNumericUpDown1.Increment; }
            set { hsNumericUpDown1.Increment = value; }
        }
        #endregion

        #region 千位分隔符和中文大写
        [Category("Data")]
        [DefaultValue(false)]
        [Description("是否只有得到焦点才显示中文大写，丢失焦点不显示")]
        public bool ShowChineseNumberInGotFocus
        {
            get
            {
                return showChineseNumberInGotFocus;
            }
            set
            {
                // When on, the read-out appears on the inner box's GotFocus and disappears on its
                // LostFocus; the refresh here uses Focused to match the current state.
                if (showChineseNumberInGotFocus != value)
                {
                    showChineseNumberInGotFocus = value;

                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                }
            }
        }

        [Category("Data")]
        [Description("是否提示中文大写")]
        [DefaultValue(false)]
        public bool ShowChineseNumber
        {
            get
            {
                return showChineseNumber;
            }
            set
            {
                if (showChineseNumber != value)
                {
                    // Turning this off at run time hides both the embedded box and the sibling
                    // label.
                    showChineseNumber = value;

                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                }
            }
        }


        [Category("Data")]
        [DefaultValue(ChineseNumberAlign.Bottom)]
        [Description("中文大写的显示位置")]
        public ChineseNumberAlign ChineseNumberAlign
        {
            get { return chineseNumberAlign; }
            set
            {
                if (chineseNumberAlign != value)
                {
                    // Same design-time exception and silent run-time refusal under IsSpecParent as
                    // the other sibling-label settings, since the embedded box always sits under
                    // the input.
                    if (this.IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，将直接放在数值控件下方，与该属性无关。");
                        }
                        return;
                    }

                    chineseNumberAlign = value;
                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }
                    // Invalidate runs after the stored value changes, in design mode as well.
                    this.Invalidate();
                }
            }
        }

        [Description("中文大写提示信息显示的位置偏移")]
        [DefaultValue(0)]
        [Category("Data")]
        public int ChineseNumberOffset
        {
            get { return chineseNumberOffset; }
            set
            {
                if (chineseNumberOffset != value)
                {
                    // Refused under IsSpecParent like the alignment, because the embedded box is
                    // placed a fixed 2 pixels below the input.
                    if (this.IsSpecParent)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("将数值控件放在FlowLayoutPanel或者TableLayoutPanel内时候，该属性不起作用。");
                        }
                        return;
                    }

                    chineseNumberOffset = value;

                    if (!this.DesignMode)
                    {
                        this.RefreshChineseNumberVisibility();
                    }

                    this.Invalidate();
                }
            }
        }

        [Category("Data")]
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示在适当的时候是否显示千位分隔符,默认值为 false")]
        public bool ThousandsSeparator
        {
            // The read-out parse uses NumberStyles.Currency, which allows group separators, and
            // GetCorrectText removes any leading one, so separators in the text still parse.
            get { return hsNumericUpDown1.ThousandsSeparator; }
            set { hsNumericUpDown1.ThousandsSeparator = value; }
        }
        #endregion

        #endregion 数据

        #region Event
        /// <summary>
        /// Raised from the inner control's ValueChanged with that control as sender, not this
        /// control.
        /// </summary>
        [Category("Action")]
        [Description("当Value 属性更改后发生")]
        [Browsable(true)]
        public event EventHandler ValueChanged;

        [Category("Action")]
        [Description("在更改控件的启用状态时发生")]
        [Browsable(true)]
        public new event EventHandler EnabledChanged
        {
            // Handlers are attached to the inner numeric box, so they see it as sender and fire
            // when the hiding Enabled property changes its state.
            add
            {
                hsNumericUpDown1.EnabledChanged += value;
            }
            remove
            {
                hsNumericUpDown1.EnabledChanged -= value;
            }
        }
        #endregion

        #region 中文大写显示

        /// <summary>
        /// 刷新中文大写的显示情况
        /// </summary>
        private void RefreshChineseNumberVisibility()
        {
            // ShowChineseNumber off hides the read-out; on without focus mode shows it; on with
            // focus mode shows it only while the inner box has focus.
            if (showChineseNumber)
            {
                if (showChineseNumberInGotFocus)
                {
                    if (this.Focused)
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

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // At load the always-on mode shows the read-out, since earlier refreshes from setters
            // can return early in ShowChineseNumerLabel while there is no parent; focus-only mode
            // waits for GotFocus.
            if (!this.DesignMode && showChineseNumber && !showChineseNumberInGotFocus)
            {
                ShowChineseNumerLabel();
            }
        }

        #region 当前的父类控件对中文金额的影响

        #region 特殊父类

        /// <summary>
        /// 重置控件的值至初始状态
        /// </summary>
        public override void ResetText()
        {
            // The text is cleared and then Minimum assigned, so the box ends at the lowest allowed
            // value, for example -32768 under NInt16 rather than 0.
            this.hsNumericUpDown1.Text = "";
            Value = Minimum;
        }

        public override bool Focus()
        {
            // Focus goes to the inner numeric box, whose GotFocus and LostFocus drive the
            // focus-only read-out.
            return hsNumericUpDown1.Focus();
        }
        #endregion
        #endregion

        #region 中文大写标签

        /// <summary>
        /// 获取去除开头分隔符后的string
        /// </summary>
        /// <returns></returns>
        private string GetCorrectText()
        {
            // Takes the first character of the current UI culture's group separator and trims it
            // from the start of the text, so ",123" becomes "123"; separators inside the number
            // stay for the Currency parse.
            char separator = CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator[0];
            string text = this.hsNumericUpDown1.Text;
            text = text.TrimStart(separator);
            return text;
        }

        /// <summary>
        /// 创建句柄
        /// </summary>
        protected override void CreateHandle()
        {
            // Acts only when no handle exists yet; an exception from the base call is discarded
            // and, if the handle is still missing afterwards, RecreateHandle is called.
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
        /// 显示中文大写的标签
        /// </summary>
        private void ShowChineseNumerLabelForSpeical()
        {
            string text = GetCorrectText();
            // Hides and stops when the read-out is off or the text is empty or whitespace, so an
            // empty box shows no amount text.
            if (!this.ShowChineseNumber || string.IsNullOrWhiteSpace(text))
            {
                HideChineseNumerLabel();
                return;
            }

            // Parsing uses NumberStyles.Currency with the current culture; if parsing or the
            // conversion throws, the box keeps its previous text and the layout below still runs.
            try
            {
                decimal value = decimal.Parse(text, NumberStyles.Currency);
                this.lblChineseForSpecPanel.Text = CurrencyUtility.GetTraditionalChineseAmount(value, isAssociateUnitAndChineseNumber ? this.NumericUpDownUnit : "");
            }
            catch
            {
            }

            this.lblChineseForSpecPanel.AutoSize = false;
            // A new 10-point bold font in the control's font family is assigned on each show.
            this.lblChineseForSpecPanel.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
            // Each handler is removed before being added, so repeated shows leave exactly one
            // subscription. Size and visibility changes both call AdjustHeight, which grows this
            // control to include the box; text changes recompute the box height.
            this.lblChineseForSpecPanel.SizeChanged -= lblChineseForSpecPanel_SizeChanged;
            this.lblChineseForSpecPanel.SizeChanged += lblChineseForSpecPanel_SizeChanged;
            this.lblChineseForSpecPanel.VisibleChanged -= lblChineseForSpecPanel_SizeChanged;
            this.lblChineseForSpecPanel.VisibleChanged += lblChineseForSpecPanel_SizeChanged;
            this.lblChineseForSpecPanel.TextChanged -= lblChineseForSpecPanel_TextChanged;
            this.lblChineseForSpecPanel.TextChanged += lblChineseForSpecPanel_TextChanged;
            this.lblChineseForSpecPanel.TextAlign = this.NumericUpDownAlignment;
            this.lblChineseForSpecPanel.RightToLeft = RightToLeft.No;
            this.lblChineseForSpecPanel.ForeColor = Color.Green;
            // pnlTop sits at the origin of this control, so hsPanel1's coordinates place the box 2
            // pixels below the input and exactly as wide, lined up under it rather than under the
            // caption. With LabelWidth 70 and a 21-pixel row the box starts at (70, 23).
            this.lblChineseForSpecPanel.Location = new Point(this.hsPanel1.Location.X, this.hsPanel1.Bottom + 2);
            this.lblChineseForSpecPanel.Multiline = true;
            this.lblChineseForSpecPanel.WordWrap = true;
            this.lblChineseForSpecPanel.Width = this.hsPanel1.Width;

            // In bottom mode the height is fixed to BottomChineseNumberHeight and the text-change
            // handler leaves it alone; otherwise lblChineseForSpecPanel_TextChanged sets it.
            if (this.IsShowBottomChineseNumber)
            {
                this.lblChineseForSpecPanel.Height = this.BottomChineseNumberHeight;
            }

            // Becoming visible raises VisibleChanged, whose handler calls AdjustHeight so the
            // control grows by the box height.
            this.lblChineseForSpecPanel.Visible = true;
            this.lblChineseForSpecPanel.BringToFront();
        }




        /// <summary>
        /// hsPanel1控件尺寸发生变化的时候，刷新中文金额标签的显示情况
        /// </summary>
        private void hsPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Re-running the visibility logic after a resize re-lays the embedded box at the new
            // input width or re-positions the sibling label.
            RefreshChineseNumberVisibility();
        }

        /// <summary>
        /// 根据显示中文金额的TextBox的文本大小，计算出高度
        /// </summary>
        private void lblChineseForSpecPanel_TextChanged(object sender, EventArgs e)
        {
            // Bottom mode keeps its fixed height, so no measuring is done.
            if (this.IsShowBottomChineseNumber)
            {
                return;
            }

            Size size = TextRenderer.MeasureText(lblChineseForSpecPanel.Text, lblChineseForSpecPanel.Font);
            // Row count is the single-line text width divided by the usable box width, rounded up;
            // height is rows times the font height plus four border heights plus 3. Example: text
            // 300 px wide in a 150 px box with no padding gives 2 rows, and with a 17 px font and
            // 1 px borders that is 34 + 4 + 3 = 41.
            int rowSpace = (int)Math.Ceiling(size.Width / Convert.ToDouble(this.lblChineseForSpecPanel.Width - this.lblChineseForSpecPanel.Padding.Horizontal));
            int newHeight = rowSpace * lblChineseForSpecPanel.Font.Height + SystemInformation.BorderSize.Height * 4 + 3;

            // Only a real change is assigned, because a new height raises SizeChanged and makes
            // the whole control grow through AdjustHeight.
            if (this.lblChineseForSpecPanel.Height != newHeight)
            {
                this.lblChineseForSpecPanel.Height = newHeight;
            }
        }

        private void lblChineseForSpecPanel_SizeChanged(object sender, EventArgs e)
        {
            AdjustHeight();
        }

        /// <summary>
        /// 显示中文大写的标签
        /// </summary>
        private void ShowChineseNumerLabel()
        {
            // Nothing is shown in design mode or while the control has no parent, because the
            // sibling label is added to the parent's Controls.
            if (this.DesignMode || (this.Parent == null && this.FindForm() == null) || (this.Parent == null || this.Parent.Controls == null))
            {
                return;
            }

            // Removing before adding keeps a single subscription to hsPanel1.SizeChanged however
            // often this runs.
            this.hsPanel1.SizeChanged -= hsPanel1_SizeChanged;
            this.hsPanel1.SizeChanged += hsPanel1_SizeChanged;

            // IsSpecParent selects the embedded text box; every other case uses the sibling label.
            if (this.IsSpecParent)
            {
                ShowChineseNumerLabelForSpeical();
                return;
            }

            ShowChineseNumerLabelEx();
        }

        /// <summary>
        /// 隐藏中文大写的标签
        /// </summary>
        private void HideChineseNumerLabel()
        {
            // Both forms of the read-out are hidden because IsSpecParent can change between a show
            // and the matching hide.
            this.lblChineseForSpecPanel.Visible = false;
            HideChineseNumerLabelEx();
        }
        #endregion

        #region 中文大写的TextBox

        /// <summary>
        /// 显示中文大写的标签
        /// </summary>
        private void ShowChineseNumerLabelEx()
        {
            // The sibling label is created once, on the first show, and added to the parent's
            // Controls rather than this control's, so it can sit outside this control's bounds; it
            // stays in that first parent.
            if (chineseNumberLabel == null)
            {
                chineseNumberLabel = new hsLabel();
                chineseNumberLabel.CustomTheme = false;
                //避免嵌套控件重绘
                this.Parent.SuspendLayout();

                chineseNumberLabel.ForeColor = System.Drawing.Color.Green;
                chineseNumberLabel.Font = this.Font;
                chineseNumberLabel.Visible = false;
                this.Parent.Controls.Add(chineseNumberLabel);
                this.Parent.ResumeLayout(false);
            }

            string text = GetCorrectText();
            // Same off-or-empty check as the embedded path, applied after the label exists so the
            // hide can reach it.
            if (!this.ShowChineseNumber || string.IsNullOrWhiteSpace(text))
            {
                HideChineseNumerLabel();
                return;
            }

            decimal value;
            // A failed parse keeps the label's previous text and still repositions it.
            try
            {
                value = decimal.Parse(text, NumberStyles.Currency);
                chineseNumberLabel.Text = CurrencyUtility.GetTraditionalChineseAmount(value, isAssociateUnitAndChineseNumber ? this.NumericUpDownUnit : "");
            }
            catch
            {
            }

            // AutoSize and Size are reapplied on each show, so changes to
            // ChineseNumberLabelAutoSize or ChineseNumberLabelSize take effect on the next
            // refresh.
            chineseNumberLabel.AutoSize = this.chineseNumberLabelAutoSize;
            chineseNumberLabel.Size = this.chineseNumberLabelSize;

            int x;
            int y;
            // Positions are in the parent's coordinates, built from this control's Location. With
            // the control at (10, 20), 220 by 21, hsPanel1 at X 70, offset 0 and a 20-pixel label:
            // Bottom gives (80, 46), Top gives (80, -5), Right gives (235, 20), and Left gives x =
            // 10 - label width - 5.
            switch (chineseNumberAlign)
            {
                case ChineseNumberAlign.Top:
                    x = this.Location.X + hsPanel1.Location.X;
                    // The offset moves the label further up, away from the control.
                    y = this.Location.Y - chineseNumberLabel.Height - 5 - ChineseNumberOffset;
                    this.chineseNumberLabel.TextAlign = ContentAlignment.BottomLeft;
                    break;
                case ChineseNumberAlign.Right:
                    x = this.Location.X + this.Width + 5 + ChineseNumberOffset;
                    y = this.Location.Y;
                    this.chineseNumberLabel.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                case ChineseNumberAlign.Left:
                    x = this.Location.X - this.chineseNumberLabel.Width - 5 - ChineseNumberOffset;
                    y = this.Location.Y;
                    this.chineseNumberLabel.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                default:
                    x = this.Location.X + hsPanel1.Location.X;
                    y = this.Location.Y + this.Height + 5 + ChineseNumberOffset;
                    this.chineseNumberLabel.TextAlign = ContentAlignment.TopLeft;
                    break;
            }

            chineseNumberLabel.Location = new Point(x, y);
            chineseNumberLabel.Visible = true;
            // BringToFront keeps the label above sibling controls it overlaps.
            chineseNumberLabel.BringToFront();
        }

        /// <summary>
        /// 隐藏中文大写的标签
        /// </summary>
        private void HideChineseNumerLabelEx()
        {
            // Before the first show the label field is null and there is nothing to hide.
            if (chineseNumberLabel != null)
            {
                chineseNumberLabel.Visible = false;
            }
        }

        #endregion 中文大写的TextBox

        #region 改变高度
        /// <summary>
        /// 调整控件的高度
        /// </summary>
        private void AdjustHeight()
        {
            // Height is PreferredHeight alone, or PreferredHeight plus the embedded box height
            // while the box is visible; with a PreferredHeight of 21 and a 41-pixel box that is
            // 62. Any other height assigned to the control is replaced.
            if (this.lblChineseForSpecPanel.Visible)
            {
                this.Height = this.PreferredHeight + this.lblChineseForSpecPanel.Height;
            }
            else
            {
                this.Height = this.PreferredHeight;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Each resize re-imposes AdjustHeight; the nested Height assignment raises SizeChanged
            // again only when the height actually differs, so it settles after at most one extra
            // pass.
            AdjustHeight();
        }
        #endregion

        #region 重写属性改变方法
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                // Location is captured here and restored after the font changes and the height
                // adjustment.
                Point point = this.Location;
                // A null font reaches only the base property, because the three forwarding setters
                // below ignore null.
                base.Font = value;
                LabelFont = value;
                LabelUnitFont = value;
                NumericUpDownFont = value;
                AdjustHeight();
                this.Location = point;
            }
        }
        #endregion

        #region 设置支持的操作

        protected override Control[] GetInputControls()
        {
            // Only the numeric box is reported as an input control; the caption, unit and lock
            // labels are left out.
            return new Control[] { hsNumericUpDown1 };
        }

        #endregion

        #region 控件方法
        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
            base.SetInputToolTip(toolTip, caption);
            // The lock label gets the same tooltip caption as the input controls.
            toolTip.SetToolTip(this.lblLock, caption);
        }
        #endregion

        #region 控件事件
        #region hsNumericUpDown1事件
        private void hsNumericUpDown1_LostFocus(object sender, EventArgs e)
        {
            // Hides only in focus-only mode; in always-on mode the read-out stays after focus
            // leaves.
            if (showChineseNumberInGotFocus)
            {
                HideChineseNumerLabel();
            }
        }

        private void hsNumericUpDown1_GotFocus(object sender, EventArgs e)
        {
            // Outside focus-only mode focus changes nothing here, since TextChanged and the
            // setters already keep the read-out current.
            if (showChineseNumberInGotFocus)
            {
                if (this.ShowChineseNumber)
                {
                    ShowChineseNumerLabel();
                }
                else
                {
                    HideChineseNumerLabel();
                }
            }
        }

        private void hsNumericUpDown1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void hsNumericUpDown1_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the read-out from the new text on each change while ShowChineseNumber is
            // on, which is how the amount follows typing.
            if (this.ShowChineseNumber)
            {
                ShowChineseNumerLabel();
            }
            else
            {
                HideChineseNumerLabel();
            }
        }

        #region 调用控件外部事件

        private void hsNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Forwards with the inner control as sender.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }
        #endregion
        #endregion hsNumericUpDown1事件

        #region 锁定模式
        /// <summary>
        /// True while the mouse is over lblLock; selects the Enter or Leave variant of the icon.
        /// </summary>
        bool isEnterLockLabel;
        /// <summary>
        /// 获取或设置是否启用锁定模式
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
                // Turning lock mode off only hides lblLock; ChangeImgForLabelLock returns early
                // and the last image stays assigned.
                this.enableLockMode = value;

                ChangeImgForLabelLock();

                lblLock.Visible = enableLockMode;
            }
        }



        /// <summary>
        /// 根据当前状态设置文本框上的锁定标识
        /// </summary>
        private void ChangeImgForLabelLock()
        {
            // Four images: the Lock pair while the input is enabled and the UnLock pair while it
            // is disabled, each in an Enter or Leave variant by hover state. Enabled here is the
            // hiding property, that is, the numeric box's state.
            if (!this.enableLockMode)
            {
                return;
            }

            if (this.Enabled)
            {
                this.lblLock.Image = this.isEnterLockLabel ?
                    global::Alnonex.Framework.EvviTor.Properties.Resources.LockEnter :
                    global::Alnonex.Framework.EvviTor.Properties.Resources.LockLeave;
            }
            else
            {
                this.lblLock.Image = isEnterLockLabel ?
                    global::Alnonex.Framework.EvviTor.Properties.Resources.UnLockEnter :
                    global::Alnonex.Framework.EvviTor.Properties.Resources.UnLockLeave;
            }
        }

        private void lblLock_MouseEnter(object sender, EventArgs e)
        {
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
            // Toggles the input through the hiding Enabled property, which also updates TabStop
            // and the icon; lblLock itself is not disabled, so it stays clickable.
            this.Enabled = !this.Enabled;
        }
        #endregion 锁定模式


        private void lblUnit_TextChanged(object sender, EventArgs e)
        {
            // Width is the measured text width plus one pixel; lblUnit is docked right inside
            // hsPanel1, so the fill-docked numeric box shrinks by the same amount.
            Size size = TextRenderer.MeasureText(lblUnit.Text, lblUnit.Font);
            lblUnit.Width = size.Width + 1;
        }
        #endregion
        #endregion

    }
}

/*
 * A NumericUpDown that holds its text within Minimum and Maximum, with each bound inclusive or
 * exclusive, filters keystrokes before the text box gets them, colors itself from a theme that
 * switches to a disabled pair when ReadOnly, and joins the HS validation framework. Bound changes,
 * flag changes and Value assignments pass through GetValidatedText, which clamps to a bound or
 * moves one smallest decimal step inside it. OnValidating repairs whatever typing left behind.
 * Explicit validation interface members funnel into the public HSValidating and HSValidated
 * events, and a passing cyclic check records Value in validatedValuePair.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 数字输入框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(hsNumericUpDown), "ComboBox.hsNumericUpDown.bmp")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsNumericUpDown : NumericUpDown, IHSControlBase, IHSSkinBase, IHSNumericConverter, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {
        /// <summary>
        /// Initial text written by the constructor; Minimum is 0 and MinAllow is true at that
        /// point, so "0" is already an allowed value.
        /// </summary>
        private const decimal INIT_VALUE = 0;

        /// <summary>
        /// Decimal separator the key filter recognizes, taken from the current culture's currency
        /// decimal separator when the type is first used; only its first character is compared with
        /// typed keys.
        /// </summary>
        private static readonly char POINT_CHAR = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator[0];
        /// <summary>
        /// First character of the current culture's negative sign, captured once per process like
        /// POINT_CHAR.
        /// </summary>
        private static readonly char NEGATIVE_CHAR = NumberFormatInfo.CurrentInfo.NegativeSign[0];
        /// <summary>
        /// The group separator is a comma regardless of culture; the key filter allows it only
        /// while no decimal separator lies outside the selection.
        /// </summary>
        private static readonly char THOUSANDS_CHAR = ',';

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public hsNumericUpDown()
            : base()
        {
            // The base menus are set directly because the ContextMenu and ContextMenuStrip
            // overrides below discard every assignment, so these empty menus stay in place.
            base.ContextMenu = new ContextMenu();
            base.ContextMenuStrip = new ContextMenuStrip();

            // MinAllow and MaxAllow must be set before the bounds, because the Minimum and Maximum
            // setters re-run GetValidatedText with these flags. Raising Maximum to
            // Decimal.MaxValue with MaxAllow false leaves "0" untouched, since 0 is far below it.
            this.minAllow = true;
            this.maxAllow = false;
            this.Minimum = 0;
            this.Maximum = Decimal.MaxValue;
            this.Text = INIT_VALUE.ToString();

            // Both validators are handed this control and work with it through its explicit
            // IHSControlValidate and cyclic validation members.
            this.ctrlValidator = new HSControlValidator(this, this);
            this.hsCyclicValidator = new HSCyclicValidator(this);
            // Loads the static theme colors into the color fields and pushes them into the base
            // BackColor and ForeColor.
            this.InitDefault();
        }

        #endregion

        #region 校验

        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator ctrlValidator;

        #region IHSControlValidate

        /// <summary>
        /// Result starts true and is replaced by whatever the HSValidating handlers leave in the
        /// shared event args. With no subscribers the control passes with an empty message.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool result = true;

            // Copying the delegate to a local before the null check keeps an unsubscribe between
            // the check and the invoke from nulling it.
            EventHandler<HSValidatingEventArgs> hsValidating = HSValidating;
            if (result && hsValidating != null)
            {
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                hsValidating.Invoke(this, e);
                result = e.Result;
                errorMsg = e.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Raises HSValidated with the shared empty args when anyone is subscribed.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            EventHandler<HSValidatedEventArgs> hsValidated = HSValidated;
            if (hsValidated != null)
            {
                hsValidated.Invoke(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// The explicit add and remove forward to the public HSValidating event, and the
        /// HSValidated pair below does the same. Handlers attached through this interface, the
        /// cyclic interface or directly therefore share one invocation list.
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
        /// Setting IsValid also triggers a repaint through its setter.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get
            {
                return EnableInstantValidation;
            }
        }

        #endregion

        #region IHSCyclicValidateParticipant

        /// <summary>
        /// Runs the same HSValidating check as the instant path. Only when it passes does it record
        /// the current Value in validatedValuePair, so DoValidated can tell whether the value
        /// changed.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result)
            {
                this.validatedValuePair.SetValidatedValue(this.Value);
            }
            return result;
        }

        /// <summary>
        /// HSValidated is raised only when validatedValuePair reports ValidatedValueChanged, judged
        /// against the value recorded by the last successful DoValidate; Reset clears that record.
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

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get
            {
                return EnableSkipCyclicValidate;
            }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }

        /// <summary>
        /// Same forwarding as the IHSControlValidate events, onto the same public delegates.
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

        #region IHSCyclicValidateSponsor

        /// <summary>
        /// Exposes the internal EnableFireCyclicValidate switch to the sponsor interface.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get
            {
                return this.EnableFireCyclicValidate;
            }
        }

        /// <summary>
        /// The sponsor interface receives the control's own GotFocus and Validating events.
        /// Validating is raised by base.OnValidating at the end of the OnValidating override, after
        /// the text has been corrected.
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
        /// Set only through the two SetValid members; every assignment calls Invalidate, even when
        /// the value is unchanged.
        /// </summary>
        private bool isValid;
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        internal bool IsValid
        {
            get
            {
                return isValid;
            }
            private set
            {
                isValid = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only forgets the recorded validated value; Value and Text are left as they are.
        /// </summary>
        public void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// Value = 0 goes through the Value setter, so it is clamped: with Minimum 5 and MinAllow
        /// true the control ends at 5. If Value is already 0 the setter does nothing. Reset then
        /// clears the validated record.
        /// </summary>
        public void Clear()
        {
            Value = 0;
            Reset();
          
        }

        #region IHSControlValidate & IHSSpDataCyclicValidatable

        /// <summary>
        /// 校验成功后事件
        /// </summary>
        [Description("校验成功后事件"), Category("Action")]
        public event System.EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 校验事件
        /// </summary>
        [Description("校验事件"), Category("Action")]
        public event System.EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// Holds the value from the last successful cyclic validation and is compared in
        /// IHSCyclicValidateParticipant.DoValidated.
        /// </summary>
        private ValidatedValuePair<decimal> validatedValuePair = new ValidatedValuePair<decimal>();

        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [Description("是否启用控件即时校验,默认启用校验")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool EnableInstantValidation
        {
            get { return enableInstantValidation; }
            set
            {
                // The inequality check only avoids a redundant assignment; this flag and the
                // similar ones below trigger no other work when changed.
                if (enableInstantValidation != value)
                {
                    enableInstantValidation = value;
                }
            }
        }

        private bool enableInstantValidation = true;

        /// <summary>
        /// 当控件在循环校验列队中时候，是否跳过循环校验
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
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
        private bool enableSkipCyclicValidate;

        /// <summary>
        /// 当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验"), Browsable(false), DefaultValue(true)]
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
        private bool enableFireCyclicValidate = true;

        [Description("是否聚焦错误控件在校验错误的时候"), DefaultValue(false)]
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
        private bool isFocusErrorControl;

        #endregion
        #endregion

        #region 显示样式

        #region 显示方案

        /// <summary>
        /// Resets the four color fields to the static defaults and applies them; CustomTheme is not
        /// changed.
        /// </summary>
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_NumericUpDown_BackColor;
            hsForeColor = ControlTheme.Static_NumericUpDown_ForeColor;
            disabledHSBackColor = ControlTheme.Static_NumericUpDown_DisabledBackColor;
            disabledHSForeColor = ControlTheme.Static_NumericUpDown_DisabledForeColor;
            RefreshStyle();
        }

        /// <summary>
        /// Writes to base.BackColor and base.ForeColor because the new BackColor and ForeColor
        /// properties below only store values. ReadOnly selects the disabled pair, so a read-only
        /// control is drawn with DisabledBackColor and DisabledForeColor.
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

        /// <summary>
        /// With CustomTheme on, colors come from the static defaults at design time and from
        /// ControlTheme.GetDefaultTheme(hsTheme) at run time, where a null theme leaves the current
        /// colors. With CustomTheme off the stored colors are kept. Either way RefreshStyle then
        /// applies them.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                }
                else
                {
                    ControlTheme ct = ControlTheme.GetDefaultTheme(hsTheme);
                    if (ct != null)
                    {
                        hsBackColor = ct.NumericUpDown_BackColor;
                        hsForeColor = ct.NumericUpDown_ForeColor;
                        disabledHSBackColor = ct.NumericUpDown_DisabledBackColor;
                        disabledHSForeColor = ct.NumericUpDown_DisabledForeColor;
                    }
                }
            }
            RefreshStyle();
        }

        private bool useCustomTheme = true;
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [DefaultValue(true), HSCategory(), Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            // Every assignment, even an unchanged one, re-runs SetControlTheme.
            set
            {
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 系统主题配色标识
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only: the theme id is used only by SetControlTheme, which runs at once, so a
            // new theme shows immediately while CustomTheme is on.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        private HSControl_THEME hsTheme;
        #endregion

        #region 颜色属性

        /// <summary>
        /// 背景色
        /// </summary>
        [HSCategory(), DefaultValue(typeof(Color), "Window"), Description("获取或设置NumericUpDown的背景色。")]
        public new Color BackColor
        {
            get
            {
                return hsBackColor;
            }
            // Storing a new color turns CustomTheme off; that setter calls SetControlTheme, which
            // keeps the stored colors and runs RefreshStyle. Assigning the current color returns
            // early and leaves the theme on. ForeColor and the disabled colors follow the same
            // pattern.
            set
            {
                if (hsBackColor == value)
                {
                    return;
                }
                hsBackColor = value;
                CustomTheme = false;
            }
        }
        private Color hsBackColor = ControlTheme.Static_NumericUpDown_BackColor;

        /// <summary>
        /// 前景色
        /// </summary>
        [HSCategory(), DefaultValue(typeof(Color), "ControlText"), Description("获取或设置NumericUpDown的前景色。")]
        public new Color ForeColor
        {
            get
            {
                return hsForeColor;
            }
            set
            {
                if (hsForeColor == value)
                {
                    return;
                }
                hsForeColor = value;
                CustomTheme = false;
            }
        }
        private Color hsForeColor = ControlTheme.Static_NumericUpDown_ForeColor;

        /// <summary>
        /// 无效背景色
        /// </summary>
        [HSCategory(), DefaultValue(typeof(Color), "236,236,236"), Description("获取或设置NumericUpDown不可用时的背景色。")]
        public Color DisabledBackColor
        {
            get
            {
                return disabledHSBackColor;
            }
            // The disabled colors show only while ReadOnly is true, since RefreshStyle chooses
            // between the pairs by ReadOnly, not by Enabled.
            set
            {
                if (disabledHSBackColor == value)
                {
                    return;
                }
                disabledHSBackColor = value;
                CustomTheme = false;
            }
        }
        private Color disabledHSBackColor = ControlTheme.Static_NumericUpDown_DisabledBackColor;

        /// <summary>
        /// 无效前景色
        /// </summary>
        [HSCategory(), DefaultValue(typeof(Color), "173,173,173"), Description("获取或设置NumericUpDown不可用时的前景色。")]
        public Color DisabledForeColor
        {
            get
            {
                return disabledHSForeColor;
            }
            set
            {
                if (disabledHSForeColor == value)
                {
                    return;
                }
                disabledHSForeColor = value;
                CustomTheme = false;
            }
        }
        private Color disabledHSForeColor = ControlTheme.Static_NumericUpDown_DisabledForeColor;

        /// <summary>
        /// 设置控件为只读
        /// </summary>
        [HSCategory(), Description("控制能否更改数值控件的文本。"), DefaultValue(false)]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            // Changing ReadOnly re-runs SetControlTheme, so the control switches between the
            // normal and disabled color pairs.
            set
            {
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    SetControlTheme();
                }
            }
        }

        #endregion

        #region Hide

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            // Every value is discarded, so the empty menu installed by the constructor cannot be
            // replaced; the attributes also hide the property from the designer and its
            // serialization.
            set
            {
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            // Discards every value, for the same reason as ContextMenu.
            set
            {
            }
        }

        #endregion

        #endregion

        #region 数值属性

        /// <summary>
        /// 设置或获取小数位数,默认0位，最多15位
        /// </summary>
        [Category("Behavior"), DefaultValue(0), TypeConverterAttribute(typeof(DecimalPlacesConverter)), Description("设置或获取小数位数,默认0位，最多15位")]
        public new int DecimalPlaces
        {
            get
            {
                return base.DecimalPlaces;
            }
            set
            {
                // Values outside 0 to 15 are ignored without an error, so DecimalPlaces = 20
                // leaves the old setting. The count also sets the step that GetDefaultIncrement
                // builds.
                if (base.DecimalPlaces != value && value >= 0 && value <= 15)
                {
                    base.DecimalPlaces = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置TagEx的值")]
        [Category("Data"), DefaultValue(null), Browsable(true)]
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
        private object tagEx;

        [Description("获取或设置数字显示框（也称作 up-down 控件）的最大值")]
        [Category("Data"), DefaultValue(typeof(Decimal), "79228162514264337593543950335"), RefreshProperties(RefreshProperties.All)]
        public new decimal Maximum
        {
            get
            {
                return base.Maximum;
            }
            set
            {
                if (base.Maximum != value)
                {
                    base.Maximum = value;
                    bool passValidated;//没有用
                    // After the base accepts the new bound, the current text is re-checked so
                    // MaxAllow and MinAllow apply at once. For example, with Maximum 10, MaxAllow
                    // false and 0 decimals, text "10" becomes "9".
                    this.Text = GetValidatedText(this.Text, out passValidated);
                }
            }
        }

        [Description("获取或设置数字显示框（也称作 up-down 控件）的最小允许值。")]
        [Category("Data"), DefaultValue(typeof(Decimal), "0"), RefreshProperties(RefreshProperties.All)]
        public new decimal Minimum
        {
            get
            {
                return base.Minimum;
            }
            set
            {
                if (base.Minimum != value)
                {
                    base.Minimum = value;
                    bool passValidated;
                    // Same re-check for the lower bound: Minimum 5, MinAllow false and 2 decimals
                    // turn text "5" into "5.01".
                    this.Text = GetValidatedText(this.Text, out passValidated);
                }
            }
        }

        /// <summary>
        /// 是否允许到达最大值
        /// </summary>
        [Description("是否允许到达最大值"), Category("Data"), DefaultValue(false), Browsable(true)]
        public bool MaxAllow
        {
            get
            {
                return maxAllow;
            }
            set
            {
                if (maxAllow != value)
                {
                    maxAllow = value;
                    bool passValidated;
                    // Toggling the flag re-checks the text under the new rule: with Maximum 100
                    // and text "100", turning MaxAllow off gives "99" at 0 decimals.
                    this.Text = GetValidatedText(this.Text, out passValidated);
                }
            }
        }

        /// <summary>
        /// 是否允许到达最小值
        /// </summary>
        [Description("是否允许到达最小值"), Category("Data"), DefaultValue(true), Browsable(true)]
        public bool MinAllow
        {
            get
            {
                return minAllow;
            }
            set
            {
                if (minAllow != value)
                {
                    minAllow = value;
                    // With Minimum 0 and text "0", turning MinAllow off gives "1" at 0 decimals,
                    // or "0.1" at 1 decimal.
                    bool passValidated;
                    this.Text = GetValidatedText(this.Text, out passValidated);
                }
            }
        }

        [Category("Data")]
        [Description("获取或设置赋给数字显示框（也称作 up-down 控件）的值")]
        [Bindable(true)]
        public new decimal Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (base.Value != value)
                {
                    bool passValidated;//没有用
                    // The new value is turned into text, corrected by GetValidatedText and parsed
                    // back, so Value = 150 with Maximum 100 and MaxAllow true stores 100. Both
                    // conversions use the current culture, so the round trip matches.
                    string newText = GetValidatedText(value.ToString(), out passValidated);
                    decimal decimalValue = 0;
                    if (decimal.TryParse(newText, out decimalValue))
                    {
                        // The base setter throws when the corrected number is still outside its
                        // inclusive range. For example, with Minimum 0, Maximum 0.5, MinAllow
                        // false and 0 decimals, setting 0 yields 1, and the catch keeps the
                        // previous value.
                        try
                        {
                            base.Value = decimalValue;
                        }
                        catch { }
                    }
                    // Reformats the displayed text from base.Value even when parsing or the
                    // assignment failed.
                    this.UpdateEditText();
                }
            }
        }

        /// <summary>
        /// True makes a bound itself an allowed value; false keeps values one smallest step inside
        /// it. The constructor sets minAllow to true and maxAllow to false.
        /// </summary>
        private bool maxAllow;
        private bool minAllow;

        /// <summary>
        /// Checks the text against the bounds in a fixed order and returns the first correction
        /// that applies, or the text unchanged; passValidated is false whenever a correction was
        /// made. When the flag is set, an out-of-range number becomes the bound. When it is clear,
        /// a number at or past the bound becomes the bound moved one GetDefaultIncrement step
        /// inward.
        /// </summary>
        private string GetValidatedText(string txt, out bool passValidated)
        {
            passValidated = true;
            decimal value;
            // decimal.TryParse uses the current culture, matching value.ToString() in the Value
            // setter.
            if (decimal.TryParse(txt, out value))
            {
                // Example with Minimum 0, Maximum 100 and 2 decimals: "-3" with MinAllow becomes
                // "0"; "0" without MinAllow becomes "0.01"; "150" with MaxAllow becomes "100";
                // "100" without MaxAllow becomes "99.99".
                if (minAllow && value < this.Minimum)
                {
                    txt = this.Minimum.ToString();
                    passValidated = false;
                }
                else if (!minAllow && value <= this.Minimum)
                {
                    txt = (this.Minimum + decimal.Parse(GetDefaultIncrement(), CultureInfo.InvariantCulture)).ToString();
                    passValidated = false;
                }
                else if (maxAllow && value > this.Maximum)
                {
                    txt = this.Maximum.ToString();
                    passValidated = false;
                }
                else if (!maxAllow && value >= this.Maximum)
                {
                    txt = (this.Maximum - decimal.Parse(GetDefaultIncrement(), CultureInfo.InvariantCulture)).ToString();
                    passValidated = false;
                }
            }
            else if (minAllow)
            {
                txt = this.Minimum.ToString();
                passValidated = false;
            }
            else if (!minAllow)
            {
                txt = (this.Minimum + decimal.Parse(GetDefaultIncrement(), CultureInfo.InvariantCulture)).ToString();
                passValidated = false;
            }
            return txt;
        }

        /// <summary>
        /// PageUp and PageDown step the value through UpButton and DownButton, which do nothing
        /// while ReadOnly. keyData carries modifiers, so Shift+PageUp and similar combinations fall
        /// through.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.PageUp:
                    this.UpButton();
                    return true;
                case Keys.PageDown:
                    this.DownButton();
                    return true;
            }
            // Any key combined with Alt is reported as handled here, so base command-key
            // processing never receives it.
            if ((keyData & Keys.Alt) != 0)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region 方法

        /// <summary>
        /// Before the Validating event is raised, an empty text is replaced by the corrected form
        /// of "0" (Minimum 5 with MinAllow gives "5"). Other text is rewritten only when
        /// GetValidatedText changed it, so valid text stays as typed.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            bool passValidated = true;
            if (Text.Length == 0)
            {
                this.Text = GetValidatedText("0", out passValidated);
            }
            else
            {
                String validatedText = GetValidatedText(this.Text, out passValidated);
                if (!passValidated)
                {
                    this.Text = validatedText;
                }
            }
            // Raises Validating, which is also exposed through
            // IHSCyclicValidateSponsor.Validating, only after the text has been corrected.
            base.OnValidating(e);
        }

        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            // Up and Down are typically used to move focus at the Form.
            // We need to handle them and prevent them from being passed to the NumericUpDown in order to have correct behavior.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                // base.OnKeyDown still raises the control's own KeyDown event with the arrow key,
                // while base.OnTextBoxKeyDown is skipped.
                base.OnKeyDown(e);
            }
            else
            {
                base.OnTextBoxKeyDown(source, e);
            }

        }

        /// <summary>
        /// Filters each typed character against the text box state before base.OnTextBoxKeyPress
        /// sees it. Setting Handled rejects the character. The early returns skip the base handler
        /// and let the character through unhandled; this happens when a selection is about to be
        /// replaced.
        /// </summary>
        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            //ctrl+v
            if (e.KeyChar == 22)
            {
                // Handled plus return keeps both the text box and the base handler from acting on
                // this character.
                e.Handled = true;
                return;
            }
            TextBox textBox = (TextBox)source;
            if (textBox != null)
            {
                #region 验证输入值
                // Selection and separator positions are read before the key is applied;
                // LastIndexOf gives -1 when there is no separator.
                int selectionStart = textBox.SelectionStart;
                int len = textBox.Text.Length;
                int slen = textBox.SelectedText.Length;

                //全部选中
                bool allSelected = (len > 0 && len == slen);
                //部分选中
                bool isSelected = (len > 0 && slen > 0 && !(len == slen));
                //小数点位置
                int pointPosition = textBox.Text.LastIndexOf(POINT_CHAR);
                //选中文本中的小数点位置
                int pointSelectPosition = textBox.SelectedText.LastIndexOf(POINT_CHAR);

                // A negative sign typed over fully selected text goes straight through. Otherwise
                // it is rejected when Minimum is 0 or more, since no negative value can then be
                // valid.
                if (e.KeyChar == NEGATIVE_CHAR)
                {
                    if (allSelected)
                    {
                        return;
                    }
                    if (this.Minimum >= 0)
                    {
                        e.Handled = true;
                    }
                }
                else if (e.KeyChar == POINT_CHAR)
                {
                    // With DecimalPlaces 0 the separator is rejected. If the text already has one
                    // that is not inside the selection, the caret jumps just past it instead: in
                    // "12.5" with the caret at 1, typing the separator moves the caret to 3.
                    if (allSelected)
                    {
                        return;
                    }
                    if (DecimalPlaces == 0)
                    {
                        e.Handled = true;
                    }
                    else if (DecimalPlaces > 0 && pointPosition > -1 && pointSelectPosition < 0)
                    {
                        textBox.SelectionStart = pointPosition + 1;
                        e.Handled = true;
                    }
                }
                else if (e.KeyChar == THOUSANDS_CHAR)
                {
                    if (allSelected)
                    {
                        return;
                    }
                    // A comma is refused once the text holds a decimal separator outside the
                    // selection, wherever the caret is.
                    if (pointPosition > -1 && pointSelectPosition < 0)
                    {
                        e.Handled = true;
                    }
                }
                else if (Char.IsDigit(e.KeyChar))
                {
                    // Any selection lets the digit replace it without further checks and without
                    // the base handler.
                    if (allSelected || isSelected)
                    {
                        return;
                    }
                    // The text as it would read with the digit inserted at the caret.
                    string newText = textBox.Text.Insert(selectionStart, e.KeyChar.ToString());
                    // With the caret after the decimal separator, the fraction is limited to
                    // DecimalPlaces. With 2 places and "1.25", typing 7 at index 3 would give
                    // "1.275", so the following "5" is selected and the 7 overwrites it, giving
                    // "1.27". At the end of the text the key is rejected.
                    if (pointPosition > -1 && pointPosition < selectionStart)
                    {
                        if (DecimalPlaces > 0)
                        {
                            // RemoveEmptyEntries leaves a single item when the text ends in the
                            // separator, so the length check is skipped then.
                            string[] items = newText.Split(new char[] { POINT_CHAR }, StringSplitOptions.RemoveEmptyEntries);
                            if (items != null && items.Length == 2 && items[1] != null && items[1].Length > DecimalPlaces)
                            {
                                if (len > selectionStart)
                                {
                                    textBox.Select(selectionStart, 1);
                                }
                                else
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With the caret before the separator, or with no separator, the digit is
                        // rejected only when GetValidatedText would correct the new text back to
                        // exactly the current text. With Maximum 100, MaxAllow false and 0
                        // decimals, typing 9 after "99" gives "999", corrected to "99", so the key
                        // is refused. Typing 0 after "10" gives "100", corrected to "99", which
                        // differs, so the key is accepted and OnValidating fixes the text later.
                        bool passValidated = true;
                        string validatedText = GetValidatedText(newText, out passValidated);
                        if (textBox.Text == validatedText)
                        {
                            e.Handled = true;
                        }
                    }
                }
                else if (char.IsLetter(e.KeyChar))
                {
                    // Letters are refused; other characters such as Backspace pass on to the base
                    // handler.
                    e.Handled = true;
                }
                #endregion
            }

            base.OnTextBoxKeyPress(source, e);
        }

        public override void DownButton()
        {
            // While ReadOnly, stepping does nothing; this covers the PageUp and PageDown mapping
            // in ProcessCmdKey as well as any other caller.
            if (ReadOnly)
            {
                return;
            }
            base.DownButton();
        }

        public override void UpButton()
        {
            if (ReadOnly)
            {
                return;
            }
            base.UpButton();
        }

        /// <summary>
        /// Builds the smallest step for the current DecimalPlaces as invariant text: 0 places gives
        /// "1", and 3 places gives "0." plus "00" plus "1", which is "0.001". The Increment
        /// property plays no part. Callers parse the result with InvariantCulture because it uses
        /// '.'.
        /// </summary>
        private string GetDefaultIncrement()
        {
            string increment = "";
            if (this.DecimalPlaces > 0)
            {
                increment = "0.";
                for (int i = 1; i < this.DecimalPlaces; i++)
                {
                    increment += "0";
                }
            }
            increment += "1";
            return increment;
        }

        protected override void CreateHandle()
        {
            // Exceptions from base.CreateHandle are swallowed, and if no handle exists afterwards
            // RecreateHandle is called.
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch { }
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
        /// Convert rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4.
        /// It throws OverflowException when Value is out of range for the target type, and the same
        /// holds for ToInt32 and ToInt64.
        /// </summary>
        public Int16 ToInt16()
        {
            return Convert.ToInt16(this.Value);
        }

        public int ToInt32()
        {
            return Convert.ToInt32(this.Value);
        }

        public Int64 ToInt64()
        {
            return Convert.ToInt64(this.Value);
        }

        /// <summary>
        /// Single and double conversions can drop digits that the decimal value holds.
        /// </summary>
        public float ToFloat()
        {
            return Convert.ToSingle(this.Value);
        }

        public double ToDouble()
        {
            return Convert.ToDouble(this.Value);
        }

        /// <summary>
        /// Returns only the value formatted in the current culture, in place of the base
        /// description of the control.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(this.Value);
        }

        #region IHSSkipSupport
        /// <summary>
        /// 获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        [DefaultValue(true),Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。"),Browsable(true)]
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

        private bool isSkipNextControl = true;

        /// <summary>
        /// The single IsSkipNextControl switch drives all three IHSSkipSupport properties, so
        /// skipping by Enter, Up and Down cannot be set separately.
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

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // While ReadOnly, messages that ReadOnlyUtility.IsReadOnlyMouseMessage identifies are
            // dropped before the base window procedure, so those mouse actions have no effect.
            if (this.ReadOnly && ReadOnlyUtility.IsReadOnlyMouseMessage(m.Msg))
            {
                return;
            }
            base.WndProc(ref m);
        }

        #region IHSControlBase

        /// <summary>
        /// The IHSControlBase members forward to the inherited Control properties of the same
        /// names.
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
            get { return this.IsHandleCreated; }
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
        #endregion
    }
}

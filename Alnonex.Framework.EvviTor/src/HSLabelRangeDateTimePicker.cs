/*
 * Combines a caption label, two date-time pickers and an optional lock label into one begin–end
 * range input, bounded by MinDate and MaxDate and shown as dates or as times according to
 * FormatType. The DateTime properties ignore bad input, while the yyyyMMdd/HHmmss integer
 * properties and SetValue throw, and they order their assignments so begin never passes end.
 * Validation checks begin ≤ end and then lets HSValidating handlers overrule the result; the
 * cyclic interfaces reuse that check and record the end value. Handlers keep both pickers' check
 * boxes in one state, and OnLoad replaces earlier values with a one-minute range ending now.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace Alnonex.Framework.EvviTor {
    /// <summary>
    /// 日期时间范围输入框
    /// </summary>
    [DefaultEvent("BeginValueChanged")]
    [DefaultProperty("LabelText")]
    [Designer(typeof(LabelInputDesigner))]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(Alnonex.Framework.EvviTor.hsLabelDateTimePicker), "Label.hsLabelDateTimePicker.bmp")]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsLabelRangeDateTimePicker : InputUserControl,IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant,IHSSkipSupport
    {
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// 初始化日期时间范围控件
        /// </summary>
        public hsLabelRangeDateTimePicker() {
            // InitializeComponent must run first, because it creates dtpBegin, dtpEnd and the
            // labels that every following line touches.
            InitializeComponent();

            // Both pickers are opened to the full range the platform picker allows before any
            // value is assigned, so the assignments below cannot fall outside a narrower limit.
            // The minDate and maxDate fields start at the same bounds.
            this.dtpBegin.MaxDate = DateTimePicker.MaximumDateTime;
            this.dtpEnd.MaxDate = DateTimePicker.MaximumDateTime;
            this.dtpBegin.MinDate = DateTimePicker.MinimumDateTime;
            this.dtpEnd.MinDate = DateTimePicker.MinimumDateTime;

            // The initial range ends at the current time and begins one minute earlier, so begin ≤
            // end holds from construction. OnLoad later replaces these values through Clear.
            this.dtpBegin.Value = DateTime.Now.AddMinutes(-1);
            this.dtpEnd.Value = DateTime.Now;
            // Instant validation is switched off on the inner pickers. IHSControlValidate reports
            // this control's own EnableInstantValidation property instead.
            this.dtpBegin.EnableInstantValidation = false;
            this.dtpEnd.EnableInstantValidation = false;

            // This control is passed in both arguments because it implements IHSControlValidate,
            // whose members below supply the range check.
            this.ctrlValidator = new HSControlValidator(this, this);

            // The inner pickers are kept from starting cyclic validation themselves. This control
            // reports its own EnableFireCyclicValidate through IHSCyclicValidateSponsor.
            this.dtpBegin.EnableFireCyclicValidate = false;
            this.dtpEnd.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // The DropDown, MouseDown and KeyUp handlers keep the two pickers' check boxes in the
            // same state when ShowCheckBox is on. ValueChanged and KeyDown are wired in
            // InitializeComponent instead.
            this.dtpBegin.DropDown += new EventHandler(dtpBegin_DropDown);
            this.dtpEnd.DropDown += new EventHandler(dtpEnd_DropDown);
            this.dtpBegin.MouseDown += new MouseEventHandler(dtpBegin_MouseDown);
            this.dtpEnd.MouseDown += new MouseEventHandler(dtpEnd_MouseDown);
            this.dtpBegin.KeyUp += new KeyEventHandler(dtpBegin_KeyUp);
            this.dtpEnd.KeyUp += new KeyEventHandler(dtpEnd_KeyUp);


            // enableLockMode is still false at this point, so ChangeImgForLabelLock returns
            // without changing the image. InitDefault then applies the static theme colours to
            // this control and its children.
            this.ChangeImgForLabelLock();
            this.InitDefault();
        }
       
        /// <summary>
        /// 标签区域的宽度
        /// </summary>
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        [Category("Data")]
        public int LabelWidth {
            get {
                return this.pnlLeft.Width;
            }
            set {
                // A negative width throws. Assigning the current width leaves the panel untouched.
                if (value < 0) {
                    throw new ArgumentOutOfRangeException("value", "标签区域的宽度不能小于0。") ;
                }
                if (value != this.pnlLeft.Width)
                {
                    this.pnlLeft.Width = value;
                }
            }
        }
        private bool isLeftLabel;
        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [HSCategory]
        [DefaultValue(false)]
        internal bool IsLeftLabel {
            get {
                return this.isLeftLabel;
            }
            // Docks the caption label to the left or right edge of pnlLeft, and only a change of
            // value moves it. InitializeComponent starts the label docked Right, which matches the
            // false default.
            set {
                if (this.isLeftLabel != value) {
                    this.isLeftLabel = value;
                    this.hsLabel1.Dock = this.isLeftLabel ? DockStyle.Left : DockStyle.Right;
                }
            }
        }
        #region Code For HS Validation 用以提供主动校验，主要用户布局容器内部校验

        /// <summary>
        /// Validation algorithm
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool IHSControlValidate.DoValidate(out string errorMsg) {
            // The method starts out valid with an empty message. The range check fails only when
            // begin is strictly later than end. The message uses 日期 when FormatType is Date and 时间
            // for any other format.
            errorMsg="";
            bool validateResult = true;
            if (this.dtpBegin.Value > this.dtpEnd.Value) {
                errorMsg = string.Format("开始的{0}要小于等于结束的{0}", (FormatType == DateTimeFormatType.Date) ? "日期" : "时间");
                validateResult = false;
            }
            // HSValidating handlers run only after the range check passes, with a Result of true
            // preset. The handler's Result and ErrorMessage then replace the local values, so a
            // handler can reject the range or change the message.
            if (validateResult && this.HSValidating != null) {
                HSValidatingEventArgs hsValidateEvent = new HSValidatingEventArgs(true);
                this.HSValidating(this, hsValidateEvent);
                validateResult = hsValidateEvent.Result;
                errorMsg = hsValidateEvent.ErrorMessage;
            }
            return validateResult;

        }
        /// <summary>
        /// Raises HSValidated only when at least one handler is subscribed.
        /// </summary>
        void IHSControlValidate.DoValidated() {
            if (this.HSValidated != null) {
                this.HSValidated(this, HSValidatedEventArgs.Empty);
            }
        }
        /// <summary>
        /// The interface events forward to the public HSValidating and HSValidated events. Handlers
        /// added through either interface or added directly therefore share one invocation list.
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating {
            add {
                this.HSValidating += value;
            }
            remove {
                this.HSValidating -= value;
            }
        }
        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated {
            add {
                this.HSValidated += value;
            }
            remove {
                this.HSValidated -= value;
            }
        }
        /// <summary>
        /// Routes to the private IsValid setter, which also repaints the control.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid) {
            this.IsValid = isValid;
        }
        bool IHSControlValidate.EnableInstantValidation {
            get {
                return this.EnableInstantValidation;
            }
        }

        #endregion

        #region Code For HS CyclicValidate 用以提供循环校验

        /// <summary>
        /// Reuses the IHSControlValidate check. On success the current EndValue is stored in
        /// validatedValuePair, and DoValidated reads ValidatedValueChanged from that pair. Only the
        /// end value is stored; the begin value is not passed to the pair.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg) {
            bool validateResult = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (validateResult) {
                validatedValuePair.SetValidatedValue(this.EndValue);
            }
            return validateResult;
        }

        /// <summary>
        /// In a cyclic pass, HSValidated is raised only when the pair reports
        /// ValidatedValueChanged. Otherwise this method does nothing.
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated() {
            if (validatedValuePair.ValidatedValueChanged) {
                ((IHSControlValidate)this).DoValidated();
            }
        }
        void IHSCyclicValidateParticipant.SetValid(bool isValid) {
            this.IsValid = isValid;
        }
        /// <summary>
        /// The participant members expose the same public settings as the properties further down.
        /// Their events forward exactly as in the IHSControlValidate block.
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate {
            get {
                return this.EnableSkipCyclicValidate;
            }
        }
        bool IHSCyclicValidateParticipant.IsFocusErrorControl {
            get {
                return this.IsFocusErrorControl;
            }
        }
        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating {
            add {
                this.HSValidating += value;
            }
            remove {
                this.HSValidating -= value;
            }
        }
        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated {
            add {
                this.HSValidated += value;
            }
            remove {
                this.HSValidated -= value;
            }
        }

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate {
            get {
                return this.EnableFireCyclicValidate;
            }
        }
        /// <summary>
        /// The interface's GotFocus and Validating map onto this control's own Control events, not
        /// onto those of the inner pickers.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus {
            add {
                this.GotFocus += value;
            }
            remove {
                this.GotFocus -= value;
            }
        }
        event CancelEventHandler IHSCyclicValidateSponsor.Validating {
            add {
                this.Validating += value;
            }
            remove {
                this.Validating -= value;
            }
        }

        #endregion

        /// <summary>
        /// 是否通过校验
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid {
            get {
                return this.isValid;
            }
            // Every assignment calls Invalidate, even when the value is unchanged, so the control
            // repaints after each validation result.
            private set {
                this.isValid = value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// 重置控件
        /// </summary>
        public void Reset() {
            // Only the recorded validated value is cleared; the picker values stay as they are.
            // Clear calls this after it has reset the range.
            validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清除控件(初始化）
        /// </summary>
        public void Clear()
        {
            DateTime nowDateTime = System.DateTime.Now;
            // Now is capped at MaxDate. If a minute before that is not after MinDate, the range is
            // instead anchored at MinDate and up to one minute later. The picker values are
            // assigned directly, bypassing the BeginValue/EndValue checks.
            if (nowDateTime > this.MaxDate)
            {
                nowDateTime = this.MaxDate;
            }
            if (nowDateTime.AddMinutes(-1) > this.MinDate)
            {
                // These direct picker assignments raise ValueChanged. The ValueChanged handlers
                // then copy each picker's Checked state to both pickers through the Checked
                // property.
                this.dtpBegin.Value = nowDateTime.AddMinutes(-1);
                this.dtpEnd.Value = nowDateTime;
            }
            else {
                this.dtpBegin.Value = this.MinDate;
                // For example, if MaxDate is only thirty seconds after MinDate, MinDate plus one
                // minute exceeds MaxDate. The end is then set to MaxDate and the range is thirty
                // seconds long.
                this.dtpEnd.Value = this.MinDate.AddMinutes(1) > this.MaxDate ? this.MaxDate : this.MinDate.AddMinutes(1);
            }
            // Reset comes last, so the recorded validated value is cleared only after the new
            // range is in place.
            this.Reset();
        }

        private bool isValid;

        /// <summary>
        /// 校验成功后事件
        /// </summary>
        /// <remarks>引发应用户要求而验证该控件的校验类型成功之后的事件</remarks>
        [Description("校验成功后事件"), Category("Action")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 校验事件
        /// </summary>
        [Category("Action"), Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// This value is read through IHSControlValidate.EnableInstantValidation. The setter only
        /// stores a changed value and triggers nothing else.
        /// </summary>
        private bool enableInstantValidation = true;
        /// <summary>
        /// 是否启用控件即时校验，默认启用校验。
        /// </summary>
        /// true：启用校验，即及时显示校验错误
        /// false：禁用校验，即所有的错误均要点击主控件（窗口）的校验按钮才能出现
        [DefaultValue(true)]
        [Description("是否启用控件即时校验,默认启用校验"), Browsable(false)]
        public bool EnableInstantValidation {
            get {
                return this.enableInstantValidation;
            }
            set {
                if (this.enableInstantValidation != value) {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// Reported to the cyclic validation queue through
        /// IHSCyclicValidateParticipant.EnableSkipCyclicValidate.
        /// </summary>
        private bool enableSkipCyclicValidate = false;
        /// <summary>
        /// 当控件在循环校验队列中的时候，是否跳过循环校验
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
        public bool EnableSkipCyclicValidate {
            get {
                return this.enableSkipCyclicValidate;
            }
            set {
                if (this.enableSkipCyclicValidate != value) {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Reported through IHSCyclicValidateSponsor. The equivalent flags on the inner pickers are
        /// forced off in the constructor.
        /// </summary>
        private bool enableFireCyclicValidate = true;
        /// <summary>
        /// 当前控件作为循环校验列队的发起者的时候，是否发起循环校验
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
        [DefaultValue(true)]
        internal bool EnableFireCyclicValidate {
            get {
                return this.enableFireCyclicValidate;
            }
            set {
                if (this.enableFireCyclicValidate != value) {
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Reported through IHSCyclicValidateParticipant.IsFocusErrorControl.
        /// </summary>
        private bool isFocusErrorControl = false;
        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候")]
        [DefaultValue(false)]
        public bool IsFocusErrorControl {
            get {
                return this.isFocusErrorControl;
            }
            set {
                if (this.isFocusErrorControl != value) {
                    this.isFocusErrorControl = value;
                }
            }
        }

        /// <summary>
        /// 获取一个值，该值指示控件循环校验值
        /// </summary>
        private ValidatedValuePair<DateTime> validatedValuePair = new ValidatedValuePair<DateTime>();

        #region Control Theme Code
        /// <summary>
        /// 初始化默认样式
        /// </summary>
        private void InitDefault() {
            //外观属性初始化
            base.BackColor = ControlTheme.Static_LabelRangeDateTimePicker_BackColor;
            // The static theme colours are applied to this control first. InitDefault is then
            // called on the caption label and on both pickers; lblLock and lblRangeText are not
            // touched here.
            base.ForeColor = ControlTheme.Static_LabelRangeDateTimePicker_ForeColor;
            this.hsLabel1.InitDefault();
            this.dtpBegin.InitDefault();
            this.dtpEnd.InitDefault();
        }
        /// <summary>
        /// 设置控件皮肤样式
        /// </summary>
        private void SetControlTheme() {
            // The method acts only while CustomTheme is true. In design mode it falls back to the
            // static defaults. At run time it looks up the theme for hsTheme and leaves the
            // colours unchanged when no theme is found. Only this control's back and fore colours
            // are set here; the children receive theme settings through the HSTheme and
            // CustomTheme setters.
            if (CustomTheme) {
                if (this.DesignMode) {
                    InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (theme == null) {
                    return;
                }
                //外观属性初始化
                base.BackColor = theme.LabelRangeDateTimePicker_BackColor;
                base.ForeColor = theme.LabelRangeDateTimePicker_ForeColor;
            }
        }

        private bool useCustomTheme = true;
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式"), Category("Data"), DefaultValue(true)]
        public override bool CustomTheme {
            get {
                return this.useCustomTheme;
            }
            set {
                // A change is pushed to the caption and both pickers before SetControlTheme runs.
                // Turning the theme off keeps the current colours, because SetControlTheme does
                // nothing while CustomTheme is false.
                if (this.useCustomTheme != value) {
                    this.useCustomTheme = value;

                    this.hsLabel1.CustomTheme = value;
                    this.dtpBegin.CustomTheme = value;
                    this.dtpEnd.CustomTheme = value;

                    SetControlTheme();
                }
            }
        }
        /// <summary>
        /// 设置皮肤样式
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme {
            // The property has a setter only. The value is stored in hsTheme, passed to the
            // caption and both pickers, and applied at once through SetControlTheme.
            set {
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.dtpBegin.HSTheme = value;
                this.dtpEnd.HSTheme = value;

                SetControlTheme();
            }
        }

        /// <summary>
        /// 获取或设置底色
        /// </summary>
        [Category("Data"), DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                // Assigning the same colour returns early and keeps the theme on. A new colour
                // switches CustomTheme off for this control and its children, so a later HSTheme
                // assignment leaves this control's colours unchanged.
                if (base.BackColor == value) {
                    return;
                }
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText"), Description("获取或设置Label的字体颜色"), Category("Data")]
        public Color LabelForeColor {
            get {
                return this.hsLabel1.ForeColor;
            }
            set {
                // Follows the same rule as BackColor: a changed caption colour turns CustomTheme
                // off for the whole control.
                if (this.hsLabel1.ForeColor == value) {
                    return;
                }
                this.hsLabel1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色
        /// </summary>
        [Category("Data"), DefaultValue(typeof(Color), "Transparent"), Description("获取或设置Label的背景色")]
        public Color LabelBackColor {
            get {
                return this.hsLabel1.BackColor;
            }
            set {
                if (this.hsLabel1.BackColor == value) {
                    return;
                }
                this.hsLabel1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [Category("Data"), DefaultValueFont(null), Description("获取或设置Label的字体")]
        public  Font LabelFont {
            get {
                return this.hsLabel1.Font;
            }
            set {
                // A null font is ignored. Unlike the colour properties, a font change leaves
                // CustomTheme on.
                if (value == null) {
                    return;
                }
                this.hsLabel1.Font = value;
            }
        }
        #endregion Control Theme Code
        #region DateRange Properties

        /// <summary>
        /// These two formats turn a DateTime into digit strings that Convert.ToInt32 parses. For
        /// example, 09:30:05 gives "093005" and then the integer 93005, so the leading zero is
        /// lost.
        /// </summary>
        private const string CONST_DateIntegerFormat = "yyyyMMdd";
        private const string CONST_TimeIntegerFormat = "HHmmss";
        private const string DateCustomFormat = "yyyyMMdd";
        /// <summary>
        /// TimeCustomFormat is the display format in Time mode. Date mode displays with
        /// CONST_DateIntegerFormat.
        /// </summary>
        private const string TimeCustomFormat = "HH:mm:ss";

        //2010-03-01 增加静态变量来替代代码中频繁使用的转换
        private static int Static_MaxDateInteger = Convert.ToInt32(DateTimePicker.MaximumDateTime.ToString("yyyyMMdd"));
        /// <summary>
        /// These are the bounds for an HHmmss integer: 0 is midnight and 235959 is 23:59:59. A
        /// value inside the bounds with minutes or seconds above 59, such as 126000, passes the
        /// range check but is rejected by the DateTime constructor.
        /// </summary>
        private static int Static_MaxTimeInteger = 235959;
        private static int Static_MinTimeInteger = 0;

        /// <summary>
        /// 获取或设置整型的开始日期值
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Int32 BeginDateValue {
            get {
                // The begin picker's date part is returned as an eight-digit yyyyMMdd integer. The
                // time of day is dropped.
                string dateString = this.dtpBegin.Value.ToString(CONST_DateIntegerFormat);
                return Convert.ToInt32(dateString);
            }
            set {
                bool bMaxDateFlag = false;

                // MinDate and MaxDate are reduced to the same integer form, so the bounds check
                // compares calendar days only. The clamp further down covers a time of day that
                // would run past MaxDate on its last day.
                int minDateInt = Convert.ToInt32(this.MinDate.ToString(CONST_DateIntegerFormat));
                int maxDateInt = Convert.ToInt32(this.MaxDate.ToString(CONST_DateIntegerFormat));
                if (value < minDateInt || value > maxDateInt) {
                    throw new ArgumentOutOfRangeException("BeginDateValue", string.Format(Properties.Resources.DateIntergerValueBetweenFormat, minDateInt, maxDateInt));
                }

                // Begin must not be later than the current EndDateValue, again comparing days
                // only. Only when that test passes is the value compared with
                // Static_MaxDateInteger, the date of DateTimePicker.MaximumDateTime as an integer.
                if (value > this.EndDateValue) {
                    throw new ArgumentOutOfRangeException("BeginDateValue", "整型开始日期值[BeginDateValue]必须小于等于整型结束日期值[EndDateValue]。");
                } else if (value == hsLabelRangeDateTimePicker.Static_MaxDateInteger) {
                    bMaxDateFlag = true;
                }
                // The integer is split by position: digits 1–4 are the year, 5–6 the month and 7–8
                // the day. A value that passes the range check but names no real day, such as
                // month 13, makes the DateTime constructor throw.
                string strInputInt = value.ToString();
                string strYear = strInputInt.Substring(0, 4);
                string strMonth = strInputInt.Substring(4, 2);
                string strDay = strInputInt.Substring(6, 2);
                DateTime currentDateTime = this.dtpBegin.Value;
                // The picker's current time of day is kept. On the library's maximum date the time
                // is reset to midnight instead.
                var hour = (bMaxDateFlag ? 0 : currentDateTime.Hour);
                var minute = (bMaxDateFlag ? 0 : currentDateTime.Minute);
                var second = (bMaxDateFlag ? 0 : currentDateTime.Second);
                var millisecond = (bMaxDateFlag ? 0 : currentDateTime.Millisecond);
                DateTime newBeginValue = new DateTime(Convert.ToInt32(strYear), Convert.ToInt32(strMonth), Convert.ToInt32(strDay), hour, minute, second, millisecond);
                // If keeping the old time of day would put the result past MaxDate, the value is
                // clamped to MaxDate.
                this.dtpBegin.Value = newBeginValue > this.MaxDate ? this.MaxDate : newBeginValue;
                // With check boxes shown, the begin picker's check state is copied to both pickers
                // through the Checked property.
                if (ShowCheckBox) {
                    this.Checked = this.dtpBegin.Checked;
                }
            }
        }

        /// <summary>
        /// 获取或设置整型的结束日期值
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Int32 EndDateValue {
            get {
                string dateString = this.dtpEnd.Value.ToString(CONST_DateIntegerFormat);
                return Convert.ToInt32(dateString);
            }
            // Mirrors BeginDateValue for the end picker: the same day-level bounds, the same
            // handling of the maximum date, and the same clamp to MaxDate.
            set {
                bool bMaxDateFlag = false;

                int minDateInt = Convert.ToInt32(this.MinDate.ToString(CONST_DateIntegerFormat));
                int maxDateInt = Convert.ToInt32(this.MaxDate.ToString(CONST_DateIntegerFormat));
                if (value < minDateInt || value > maxDateInt) {
                    throw new ArgumentOutOfRangeException("EndDateValue", string.Format(Properties.Resources.DateIntergerValueBetweenFormat, minDateInt, maxDateInt));
                }

                // An end day equal to the begin day is accepted. Only an earlier day throws.
                if (value < this.BeginDateValue) {
                    throw new ArgumentOutOfRangeException("EndDateValue", "整型结束日期值[EndDateValue]必须大于整型开始日期值[BeginDateValue]。");
                } else if (value == hsLabelRangeDateTimePicker.Static_MaxDateInteger) {
                    bMaxDateFlag = true;
                }
                string strInputInt = value.ToString();
                string strYear = strInputInt.Substring(0, 4);
                string strMonth = strInputInt.Substring(4, 2);
                string strDay = strInputInt.Substring(6, 2);

                DateTime currentDateTime = this.dtpEnd.Value;
                var hour = (bMaxDateFlag ? 0 : currentDateTime.Hour);
                var minute = (bMaxDateFlag ? 0 : currentDateTime.Minute);
                var second = (bMaxDateFlag ? 0 : currentDateTime.Second);
                var millisecond = (bMaxDateFlag ? 0 : currentDateTime.Millisecond);
                DateTime newEndValue = new DateTime(Convert.ToInt32(strYear), Convert.ToInt32(strMonth), Convert.ToInt32(strDay), hour, minute, second, millisecond);
                this.dtpEnd.Value = newEndValue > this.MaxDate ? this.MaxDate : newEndValue;
                if (ShowCheckBox) {
                    this.Checked = this.dtpEnd.Checked;
                }
            }
        }

        /// <summary>
        /// 获取或设置整型的开始时间值
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Int32 BeginTimeValue {
            get {
                // The begin picker's time of day is returned as an HHmmss integer, for example
                // 14:05:09 gives 140509.
                string dateString = this.dtpBegin.Value.ToString(CONST_TimeIntegerFormat);
                return Convert.ToInt32(dateString);
            }
            set {
                // The integer is range-checked and then compared with EndTimeValue. Both are times
                // of day only, so the dates of the two pickers play no part in this comparison.
                if (value < Static_MinTimeInteger || value > Static_MaxTimeInteger) {
                    throw new ArgumentOutOfRangeException("BeginTimeValue", string.Format(Properties.Resources.TimeIntergerValueBetweenFormat, Static_MinTimeInteger, Static_MaxTimeInteger));
                }

                if (value > this.EndTimeValue) {
                    throw new ArgumentOutOfRangeException("BeginTimeValue", "整型开始时间值[BeginTimeValue]必须小于等于整型结束时间值[EndTimeValue]。");
                }

                // Any time change is refused while the begin picker sits on MaxDate's day, capped
                // at Static_MaxDateInteger, whatever time is requested. The error message names
                // that day.
                int iCurrent = Convert.ToInt32(this.dtpBegin.Value.ToString(CONST_DateIntegerFormat));
                int iMaximum = Convert.ToInt32(this.MaxDate.ToString(CONST_DateIntegerFormat));
                bool bMaximumIsReset = (iMaximum > hsLabelRangeDateTimePicker.Static_MaxDateInteger);
                int iMaximumCurRest = bMaximumIsReset ? hsLabelRangeDateTimePicker.Static_MaxDateInteger : iMaximum;
                if (iCurrent == iMaximumCurRest) {
                    throw new ArgumentOutOfRangeException("BeginTimeValue",
                        string.Format(Properties.Resources.ModifyTimeIntergerValueMaxDateErrorFormat, bMaximumIsReset ? DateTimePicker.MaximumDateTime.Date.ToShortDateString() : this.MaxDate.Date.ToShortDateString()));
                }
                // Padding restores the leading zeros before the split, for example 93005 becomes
                // "093005" and then 09, 30, 05. Milliseconds are set to 0 and the date part is
                // kept.
                string strInputInt = value.ToString().PadLeft(6, '0');
                string strHour = strInputInt.Substring(0, 2);
                string strMinute = strInputInt.Substring(2, 2);
                string strSecond = strInputInt.Substring(4, 2);

                DateTime currentDate = this.dtpBegin.Value;
                this.dtpBegin.Value = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day,
                    Convert.ToInt32(strHour), Convert.ToInt32(strMinute), Convert.ToInt32(strSecond), 0);
                if (ShowCheckBox) {
                    this.Checked = this.dtpBegin.Checked;
                }
            }
        }

        /// <summary>
        /// 获取或设置整型的结束时间值
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Int32 EndTimeValue {
            get {
                string dateString = this.dtpEnd.Value.ToString(CONST_TimeIntegerFormat);
                return Convert.ToInt32(dateString);
            }
            set {
                if (value < Static_MinTimeInteger || value > Static_MaxTimeInteger) {
                    throw new ArgumentOutOfRangeException("EndTimeValue", string.Format(Properties.Resources.TimeIntergerValueBetweenFormat, Static_MinTimeInteger, Static_MaxTimeInteger));
                }

                // An end time equal to the begin time passes. Only an earlier time throws; the
                // pickers' dates are ignored in this comparison.
                if (value < this.BeginTimeValue) {
                    throw new ArgumentOutOfRangeException("EndTimeValue", "整型结束时间值[EndTimeValue]必须大于整型开始时间值[BeginTimeValue]。");
                }

                // Follows the same MaxDate-day rule as BeginTimeValue, applied to the end picker's
                // date.
                int iCurrent = Convert.ToInt32(this.dtpEnd.Value.ToString(CONST_DateIntegerFormat));
                int iMaximum = Convert.ToInt32(this.MaxDate.ToString(CONST_DateIntegerFormat));
                bool bMaximumIsReset = (iMaximum > hsLabelRangeDateTimePicker.Static_MaxDateInteger);
                int iMaximumCurRest = bMaximumIsReset ? hsLabelRangeDateTimePicker.Static_MaxDateInteger : iMaximum;
                if (iCurrent == iMaximumCurRest) {
                    throw new ArgumentOutOfRangeException("EndTimeValue",
                        string.Format(Properties.Resources.ModifyTimeIntergerValueMaxDateErrorFormat, bMaximumIsReset ? DateTimePicker.MaximumDateTime.Date.ToShortDateString() : this.MaxDate.Date.ToShortDateString()));
                }
                // The end time is split and padded the same way as the begin time, keeping the end
                // picker's date and zeroing the milliseconds.
                string strInputInt = value.ToString().PadLeft(6, '0');
                string strHour = strInputInt.Substring(0, 2);
                string strMinute = strInputInt.Substring(2, 2);
                string strSecond = strInputInt.Substring(4, 2);

                DateTime currentDate = this.dtpEnd.Value;
                this.dtpEnd.Value = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day,
                    Convert.ToInt32(strHour), Convert.ToInt32(strMinute), Convert.ToInt32(strSecond), 0);
                if (ShowCheckBox) {
                    this.Checked = this.dtpEnd.Checked;
                }
            }
        }

        /// <summary>
        /// 控制能否更改日期时间范围控件的文本。
        /// </summary>
        [Description("控制能否更改日期时间范围控件的文本。"), DefaultValue(false), HSCategory()]
        public bool ReadOnly { 
            get {
                // The getter reads the begin picker only. The setter writes the value to both
                // pickers.
                return this.dtpBegin.ReadOnly;
            }
            set {
                this.dtpBegin.ReadOnly = value;
                this.dtpEnd.ReadOnly = value;
            }
        }

        /// <summary>
        /// 控制输入框是否可用
        /// </summary>
        public bool Enabled {
            get {
                // The getter reads the begin picker. The setter changes both pickers and the
                // caption, sets TabStop to match, and refreshes the lock image. lblLock itself is
                // not disabled here, so clicking it can toggle the state back.
                return this.dtpBegin.Enabled;
            }
            set {
                this.dtpBegin.Enabled = value;
                this.dtpEnd.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;
                this.ChangeImgForLabelLock();
            }
        }
        /// <summary>
        /// 控制输入框是否被聚焦
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused {
            get {
                // Returns true when either inner picker has focus.
                return this.dtpBegin.Focused || this.dtpEnd.Focused;
            }
        }

        /// <summary>
        /// TagEx is declared with new. The value is kept in this field, separate from the base
        /// member of the same name.
        /// </summary>
        private object tagEx;

        /// <summary>
        /// 获取或设置 TagEx
        /// </summary>
        [Category("Data"),TypeConverter(typeof(System.ComponentModel.StringConverter)),DefaultValue(null), Description("获取或设置TagEx的值")]
        public new object TagEx {
            get {
                return this.tagEx;
            }
            set {
                this.tagEx = value;
            }
        }

        /// <summary>
        /// 获取或设置Label的键值的文本
        /// </summary>
        [Description("获取或设置Label的文本"), Category("Data")]
        public string LabelText {
            get {
                // The connector is stored as part of the caption's text. The getter strips one
                // trailing copy, ignoring case: with connector ":" and caption "Name:" it returns
                // "Name". A caption that does not end in the connector is returned unchanged.
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.EndsWith(connectors,StringComparison.OrdinalIgnoreCase)) {
                    return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                }
                return this.hsLabel1.Text;
            }
            set {
                // The setter appends the current connector, so assigning "Name" shows "Name:".
                this.hsLabel1.Text = value + this.Connectors;
            }
        }

        private string connectors = ":";
        /// <summary>
        /// 获取或设置标签和输入框之间的的连接符
        /// </summary>
        [Description("获取或设置标签和输入框之间的的连接符")]
        [Category("Data")]
        [DefaultValue(":")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        public string Connectors {
            get {
                return this.connectors;
            }
            set {
                // Example: with caption "Name:" and new value "-", the old ":" is removed and "-"
                // is appended, giving "Name-". If the old connector is empty, or the caption does
                // not end with it, the new value is simply appended.
                if(this.connectors == value){
                    return;
                }
                if (string.IsNullOrEmpty(this.connectors)) {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }
                else if (this.hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase)) {
                    this.hsLabel1.Text = this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                } else {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }
                this.connectors = value;
                this.hsLabel1.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置开始的DateTimePicker的值,该值需要小于等于EndValue,而且需要在最大，最小值之间
        /// </summary>
        [Description("获取或设置开始的DateTimePicker的值,该值需要小于等于EndValue,而且需要在最大，最小值之间")]
        [Category("Data"), Bindable(true)]
        public DateTime BeginValue {
            get {
                return this.dtpBegin.Value;
            }
            set {
                // Unlike the integer setters, a value outside MinDate..MaxDate or later than
                // EndValue is ignored without throwing. These comparisons use full DateTime
                // values, time included.
                if (value > this.MaxDate || value < this.MinDate)
                {
                    return;
                }
                if (value > this.EndValue)
                {
                    return;
                }
                dtpBegin.Value = value;
                if (this.ShowCheckBox)
                {
                    this.Checked = this.dtpBegin.Checked; 
                }
            }
        }

        /// <summary>
        /// 获取或设置结束的DateTimePicker的值,该值需要大于等于BeginValue,而且需要在最大，最小值之间
        /// </summary>
        [Description("获取或设置结束的DateTimePicker的值,该值需要大于等于BeginValue,而且需要在最大，最小值之间")]
        [Category("Data"), Bindable(true)]
        public DateTime EndValue {
            get {
                return this.dtpEnd.Value;
            }
            set {
                // Mirrors BeginValue: a value out of bounds or earlier than BeginValue is dropped
                // without throwing.
                if (value > this.MaxDate || value < this.MinDate)
                {
                    return;
                }
                if (value < this.BeginValue)
                {
                    return;
                }
                dtpEnd.Value = value;
                if (this.ShowCheckBox)
                {
                    this.Checked = this.dtpEnd.Checked;
                }
            }
        }
        private DateTimeFormatType formatType;
        /// <summary>
        /// 获取或设置控件中显示的日期和时间格式类型
        /// </summary>
        [Description("获取或设置控件中显示的日期和时间格式类型")]
        [DefaultValue(DateTimeFormatType.Date)]
        [Category("Data")]
        public DateTimeFormatType FormatType { 
            get {
                return this.formatType;
            }
            set {
                // Only a change of value reconfigures the pickers. Date uses the yyyyMMdd format
                // with the calendar drop-down. Time switches both pickers to an HH:mm:ss up-down
                // spinner. Any other value is stored without touching the pickers, and SetValue
                // then throws for it.
                if (this.formatType != value)
                {
                    this.formatType = value;
                    if (this.formatType == DateTimeFormatType.Date) {
                        this.dtpBegin.CustomFormat = CONST_DateIntegerFormat;
                        this.dtpBegin.ShowUpDown = false;
                        this.dtpEnd.CustomFormat = CONST_DateIntegerFormat;
                        this.dtpEnd.ShowUpDown = false;
                    } else if (this.formatType == DateTimeFormatType.Time) {
                        this.dtpBegin.CustomFormat = TimeCustomFormat;
                        this.dtpBegin.ShowUpDown = true;
                        this.dtpEnd.CustomFormat = TimeCustomFormat;
                        this.dtpEnd.ShowUpDown = true;
                    }
                }
            }
        }

        private DateTime maxDate = DateTimePicker.MaximumDateTime;
        /// <summary>
        /// 获取或设置可在控件中选择的最大日期和时间,默认最大值为 12/31/9998 00:00:00
        /// </summary>
        [Description("获取或设置可在控件中选择的最大日期和时间,默认最大值为 12/31/9998 00:00:00")]
        [DefaultValue(typeof(DateTime), "12/31/9998 00:00:00")]
        [Category("Data")]
        public DateTime MaxDate {
            get {
                return this.maxDate;
            }
            set {
                // A new value is accepted only when it differs from the current one, is not below
                // minDate and does not exceed DateTimePicker.MaximumDateTime. Rejected values are
                // ignored without an exception. Both pickers get the new limit before the field is
                // updated.
                if (this.maxDate != value 
                    && value >= this.minDate 
                    && value <= DateTimePicker.MaximumDateTime)
                {
                    this.dtpBegin.MaxDate = value;
                    this.dtpEnd.MaxDate = value;
                    this.maxDate = value;
                }
            }
        }

        private DateTime minDate = DateTimePicker.MinimumDateTime;
        /// <summary>
        /// 获取或设置可在控件中选择的最小日期和时间,默认最小值为 1/1/1753 00:00:00
        /// </summary>
        [Description("获取或设置可在控件中选择的最小日期和时间,默认最小值为 1/1/1753 00:00:00")]
        [DefaultValue(typeof(DateTime), "1/1/1753 00:00:00")]
        [Category("Data")]
        public DateTime MinDate {
            get {
                return this.minDate;
            }
            set {
                // Mirrors MaxDate: a new value must not exceed maxDate and must not be below
                // DateTimePicker.MinimumDateTime; otherwise it is ignored.
                if (this.minDate != value 
                    && value <= this.maxDate
                    && value >= DateTimePicker.MinimumDateTime)
                {
                    this.dtpBegin.MinDate = value;
                    this.dtpEnd.MinDate = value;
                    this.minDate = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [Browsable(true), DefaultValue(true)]
        public bool IsSkipNextControl {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }

        /// <summary>
        /// Skipping by Enter, Up and Down all follows the single IsSkipNextControl flag.
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByUp {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown {
            get { return this.IsSkipNextControl; }
        }

        private bool isSkipNextControl = true;

        /// <summary>
        /// 当ShowCheckBox为true时，确定是否选中复选框，以指示用户已选择某个值。
        /// </summary>
        [Description("当ShowCheckBox为true时，确定是否选中复选框，以指示用户已选择某个值。")]
        [DefaultValue(true), HSCategory]
        public bool Checked {
            get {
                // The getter is true only when both pickers are checked. The setter writes the
                // same state to both.
                return this.dtpBegin.Checked && this.dtpEnd.Checked;
            }
            set {
                this.dtpBegin.Checked = value;
                this.dtpEnd.Checked = value;
            }
        }
        /// <summary>
        /// 确定是否在控件中显示复选框。当复选框未选中时，表示未选择任何值。
        /// </summary>
        [Description("确定是否在控件中显示复选框。当复选框未选中时，表示未选择任何值。")]
        [DefaultValue(false), HSCategory]
        public bool ShowCheckBox {
            get {
                // The getter reports true only when both pickers show a check box. The setter
                // applies the value to both.
                return this.dtpBegin.ShowCheckBox && this.dtpEnd.ShowCheckBox;
            }
            set {
                this.dtpBegin.ShowCheckBox = value;
                this.dtpEnd.ShowCheckBox = value;
            }
        }

        /// <summary>
        /// 当开始DateTimePicker的 Value 属性值更改时发生
        /// </summary>
        [Category("Action"), Description("当开始DateTimePicker的日期时间的Value属性值更改时发生"), Browsable(true)]
        public event EventHandler BeginValueChanged;

        /// <summary>
        /// 当结束DateTimePicker的 Value 属性值更改时发生
        /// </summary>
        [Category("Action"), Description("当结束DateTimePicker的日期时间的Value属性值更改时发生"), Browsable(true)]
        public event EventHandler EndValueChanged;

        /// <summary>
        /// 在更改控件的 Enabled 属性值时发生
        /// </summary>
        /// <remarks>
        ///如果控件或容器的父级不可用，则该控件和包含的任何子控件都不可用。属性更改时发生。</remarks>
        [Category("Action"), Description("在更改控件的启用状态时发生"), Browsable(true)]
        public event EventHandler EnabledChanged {
            add {
                // Subscriptions go to the begin picker's EnabledChanged. Because the Enabled
                // setter always changes both pickers together, that single picker's event covers
                // the whole range.
                this.dtpBegin.EnabledChanged += value;
            }
            remove {
                this.dtpBegin.EnabledChanged -= value;
            }
        }

        private void dtpEnd_DropDown(object sender, EventArgs e) {
            // When the user opens the end picker's calendar while the check states differ, the
            // begin picker takes on the end picker's state.
            if (this.ShowCheckBox && this.dtpEnd.Checked != this.dtpBegin.Checked) {
                this.dtpBegin.Checked = this.dtpEnd.Checked;
            }
        }
        private void dtpBegin_DropDown(object sender, EventArgs e) {
            if (this.ShowCheckBox && this.dtpBegin.Checked != this.dtpEnd.Checked) {
                this.dtpEnd.Checked = this.dtpBegin.Checked;
            }
        }
        void dtpEnd_KeyUp(object sender, KeyEventArgs e) {
            // Space toggles a picker's check box. When the key is released, the other picker
            // copies the new state.
            if (e.KeyCode == Keys.Space && this.ShowCheckBox && this.dtpEnd.Checked != this.dtpBegin.Checked) {
                this.dtpBegin.Checked = this.dtpEnd.Checked;
            }
        }

        void dtpBegin_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Space && this.ShowCheckBox && this.dtpBegin.Checked != this.dtpEnd.Checked) {
                this.dtpEnd.Checked = this.dtpBegin.Checked;
            }
        }
        void dtpEnd_MouseDown(object sender, MouseEventArgs e) {
            if (this.ShowCheckBox && e.Button == MouseButtons.Left) {
                // The check box is approximated by a square at (2,2) whose side grows with font
                // size. Size 9 gives offset 0 and a 16-pixel side; size 12 gives
                // Convert.ToInt32(12 − 9 − 1) = 2 and an 18-pixel side; size 8 gives −2 and a
                // 14-pixel side. A left click inside that square while the states differ copies
                // the end picker's state to the begin picker.
                int fontOffset = 0;
                if (this.Font.Size != 9F) {
                    fontOffset = Convert.ToInt32(this.Font.Size - 9F - 1);
                }
                Rectangle checkBoxRect = new Rectangle(2, 2, 16 + fontOffset, 16 + fontOffset);
                if (checkBoxRect.X <= e.Location.X
                    && e.Location.X <= checkBoxRect.X + checkBoxRect.Width
                    && checkBoxRect.Y <= e.Location.Y
                    && e.Location.Y <= checkBoxRect.Y + checkBoxRect.Height
                    && this.dtpEnd.Checked != this.dtpBegin.Checked
                    ) {
                    this.dtpBegin.Checked = this.dtpEnd.Checked;
                }
            }
        }

        void dtpBegin_MouseDown(object sender, MouseEventArgs e) {
            // Uses the same hit test as dtpEnd_MouseDown, but copies the begin picker's state to
            // the end picker.
            if (this.ShowCheckBox && e.Button == MouseButtons.Left) {
                int fontOffset = 0;
                if (this.Font.Size != 9F) {
                    fontOffset = Convert.ToInt32(this.Font.Size - 9F - 1);
                }
                Rectangle checkBoxRect = new Rectangle(2, 2, 16 + fontOffset, 16 + fontOffset);
                if (checkBoxRect.X <= e.Location.X
                    && e.Location.X <= checkBoxRect.X + checkBoxRect.Width
                    && checkBoxRect.Y <= e.Location.Y
                    && e.Location.Y <= checkBoxRect.Y + checkBoxRect.Height
                    && this.dtpBegin.Checked != this.dtpEnd.Checked
                    ) {
                    this.dtpEnd.Checked = this.dtpBegin.Checked;
                }
            }
        }

        private void dtpBegin_ValueChanged(object sender, EventArgs e) {
            // Assigning Checked from the begin picker sets both pickers to its state.
            // BeginValueChanged is then raised with the inner picker, not this control, as sender.
            this.Checked = this.dtpBegin.Checked;
            if (this.BeginValueChanged != null) {
                this.BeginValueChanged(sender, e);
            }
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e) {
            // Assigning Checked from the end picker sets both pickers to its state.
            // EndValueChanged is then raised with the end picker as sender.
            this.Checked = this.dtpEnd.Checked;
            if (this.EndValueChanged != null) {
                this.EndValueChanged(sender, e);
            }
        }
        private void dtpBegin_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dtpEnd_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 设置日期范围值
        /// </summary>
        /// <param name="beginDateValue">开始日期值</param>
        /// <param name="endDateValue">结束日期值</param>
        public void SetDateValue(Int32 beginDateValue, Int32 endDateValue) {
            // Does nothing unless FormatType is Date. Equal begin and end values are allowed. A
            // begin later than the end throws a plain Exception before any picker changes.
            if (this.FormatType != DateTimeFormatType.Date) {
                return;
            }
            if (beginDateValue > endDateValue) {
                throw new Exception("开始日期值不能比结束日期值大。");
            }
            // The assignment order keeps each setter's own check satisfied. If the new begin is
            // past the current end, the end moves first, so BeginDateValue then finds begin ≤ end.
            // Otherwise begin moves first, so EndDateValue finds end ≥ begin. The opposite order
            // could throw halfway, after one picker has already changed.
            if (beginDateValue > this.EndDateValue)
            {
                this.EndDateValue = endDateValue;
                this.BeginDateValue = beginDateValue;
            }
            else {
                this.BeginDateValue = beginDateValue;
                this.EndDateValue = endDateValue;
            }
        }
        /// <summary>
        /// 设置时间范围值
        /// </summary>
        /// <param name="beginTimeValue">开始时间整型值</param>
        /// <param name="endTimeValue">结束时间整型值</param>
        public void SetTimeValue(Int32 beginTimeValue, Int32 endTimeValue){
            if(this.FormatType != DateTimeFormatType.Time){
                return;
            }
            if (beginTimeValue > endTimeValue) {
                throw new Exception("开始时间值不能比结束时间值大。");
            }
            // Example: with current range 080000–090000 and new range 100000–110000, 100000 >
            // 090000, so the end becomes 110000 first and then the begin becomes 100000. For a new
            // range 060000–070000 the begin moves first; setting the end to 070000 first would
            // fail against the old begin of 080000.
            if (beginTimeValue > this.EndTimeValue) {
                this.EndTimeValue = endTimeValue;
                this.BeginTimeValue = beginTimeValue;
            }
            else {
                this.BeginTimeValue = beginTimeValue;
                this.EndTimeValue = endTimeValue;
            }
        }

        /// <summary>
        /// 设置日期范围值
        /// </summary>
        /// <param name="beginValue">开始整型值</param>
        /// <param name="endValue">结束整型值</param>
        /// <remarks>精确到时间便会调用时间输入的赋初始值的方法，而没有精确到时间则调用日期输入的赋初始值的方法
        /// </remarks>
        public void SetValue(Int32 beginValue, Int32 endValue) {
            // Dispatches on FormatType. The integers are read as HHmmss in Time mode and as
            // yyyyMMdd in Date mode.
            if (this.FormatType == DateTimeFormatType.Time) {
                this.SetTimeValue(beginValue, endValue);
                return;
            }
            if (this.FormatType == DateTimeFormatType.Date) {
                this.SetDateValue(beginValue, endValue);
                return;
            }
            throw new Exception("不支持的格式化类型。");
        }

        /// <summary>
        ///  尝试对控件赋予输入焦点(此处设置首控件用来获取焦点)
        /// </summary>
        /// <returns>控件是否获取了输入焦点 </returns>
        public override bool Focus() {
            // Focus goes to the begin picker, and its Focus result is returned.
            return dtpBegin.Focus();
        }

        /// <summary>
        /// 在控件大小发生改变时强制指定控件的宽度和高度
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e) {
            // At design time the height snaps to PreferredHeight after every resize. At run time
            // any height is kept.
            base.OnSizeChanged(e);
            if (this.DesignMode) {
                this.Height = PreferredHeight;
            }
        }

        /// <summary>
        /// 获取或设置标签的文本输入字体
        /// </summary>
        public override System.Drawing.Font Font {
            get {
                return base.Font;
            }
            set {
                // Location is captured before the base font change and restored afterwards, so the
                // control stays at its former position whatever the font change does to the
                // layout.
                var locatrion = this.Location;
                base.Font = value;
                this.Location = locatrion;
            }
        }

        /// <summary>
        /// 强制创建控件的处理
        /// </summary>
        protected override void CreateHandle() {
            // Runs only when no handle exists yet. Exceptions from base creation are swallowed,
            // and if there is still no handle afterwards, RecreateHandle is called.
            if (!this.IsHandleCreated) {
                try {
                    base.CreateHandle();
                }
                catch{
                
                }
                finally{
                    if (!this.IsHandleCreated) {
                        this.RecreateHandle();
                    }
                }
            }
        }
        bool IHSControlBase.IsHandleCreated {
            // Exposes Control.IsHandleCreated through IHSControlBase.
            get { return this.IsHandleCreated; }
        }

        protected override Control[] GetInputControls() {
            // Returns the begin picker and then the end picker, in that order.
            return new Control[] { this.dtpBegin, this.dtpEnd };
        }

        protected override void SetInputToolTip(ToolTip toolTip, string caption) {
            // Extends the base tool-tip handling to lblLock, so the lock label shows the same
            // caption.
            base.SetInputToolTip(toolTip, caption);
            toolTip.SetToolTip(this.lblLock, caption);
        }

        private bool enableLockMode;

        [Browsable(true), Localizable(false), DefaultValue(false)]
        [Description("获取或者设置是否启用锁定模式")]
        public bool EnableLockMode {
            get {
                return this.enableLockMode;
            }
            set {
                // The image is refreshed before the label is shown. Turning the mode off hides the
                // label but leaves its last image in place.
                this.enableLockMode = value;
                this.ChangeImgForLabelLock();
                this.lblLock.Visible = this.enableLockMode;
            }
        }

        private bool isEnterLockLabel;
        /// <summary>
        /// Has no effect while lock mode is off. The image is chosen by Enabled and by hover state:
        /// enabled uses the Lock images and disabled the UnLock ones, each with an Enter variant
        /// while the mouse is over the label and a Leave variant otherwise.
        /// </summary>
        private void ChangeImgForLabelLock() {
            if (!this.enableLockMode) {
                return;
            }
            if (this.Enabled) {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.LockEnter : Properties.Resources.LockLeave;
            }
            else {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.UnLockEnter : Properties.Resources.UnLockLeave;

            }
        }
        private void lblLock_MouseEnter(object sender, EventArgs e) {
            this.isEnterLockLabel = true;
            this.ChangeImgForLabelLock();
        }
        private void lblLock_MouseLeave(object sender, EventArgs e) {
            this.isEnterLockLabel = false;
            this.ChangeImgForLabelLock();
        }
        private void lblLock_Click(object sender, EventArgs e) {
            // Toggles the range control's own Enabled property, which also updates TabStop and the
            // lock image.
            this.Enabled = !this.Enabled;
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Clear resets the pickers to a one-minute range ending now, which replaces any value
            // assigned before load. Its picker assignments raise ValueChanged, which rewrites
            // Checked from each picker, so the Checked state read beforehand is restored at the
            // end. RefreshText runs on each picker in between.
            bool needChecked = this.Checked;
            this.Clear();
            DateTimePickerUtility.RefreshText(dtpBegin);
            DateTimePickerUtility.RefreshText(dtpEnd);
            this.Checked = needChecked;
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Component container of the designer pattern. Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// pnlLeft is docked left and holds hsLabel1, the caption. hsPanel1 is a four-column table
        /// holding dtpBegin, the "~" label lblRangeText, dtpEnd and lblLock, and is docked to fill
        /// the remaining width.
        /// </summary>
        private hsPanel pnlLeft;
        private hsLabel lblRangeText;
        /// <summary>
        /// The pickers are internal, so other types in this assembly can reach them directly.
        /// </summary>
        internal hsDateTimePicker dtpBegin;
        internal hsDateTimePicker dtpEnd;
        private hsLabel hsLabel1;
        private hsLabel lblLock;
        private hsTableLayoutPanel hsPanel1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // Disposes the component container only on an explicit dispose, and always passes the
            // call on to the base class.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent() {
            this.dtpEnd = new hsDateTimePicker();
            this.lblRangeText = new hsLabel();
            this.dtpBegin = new hsDateTimePicker();
            this.hsLabel1 = new hsLabel();
            this.lblLock = new hsLabel();
            this.hsPanel1 = new hsTableLayoutPanel();
            this.pnlLeft = new hsPanel();
            this.hsPanel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyyMMdd";
            this.dtpEnd.Dock = DockStyle.Fill;
            this.dtpEnd.Format = DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new Point(69, 0);
            this.dtpEnd.Margin = new Padding(0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(59, 21);
            this.dtpEnd.TabIndex = 2;
            this.dtpEnd.ValueChanged += new EventHandler(this.dtpEnd_ValueChanged);
            this.dtpEnd.KeyDown += new KeyEventHandler(this.dtpEnd_KeyDown);
            // 
            // lblRangeText
            // 
            this.lblRangeText.Dock = DockStyle.Fill;
            this.lblRangeText.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblRangeText.Location = new Point(59, 1);
            this.lblRangeText.Margin = new Padding(0);
            this.lblRangeText.Name = "lblRangeText";
            this.lblRangeText.Padding = new Padding(0, 6, 0, 0);
            this.lblRangeText.Size = new Size(10, 20);
            this.lblRangeText.TabIndex = 1;
            this.lblRangeText.Text = "~";
            this.lblRangeText.TextAlign = ContentAlignment.BottomCenter;
            // 
            // dtpBegin
            // 
            this.dtpBegin.CustomFormat = "yyyyMMdd";
            this.dtpBegin.Dock = DockStyle.Fill;
            this.dtpBegin.Format = DateTimePickerFormat.Custom;
            this.dtpBegin.Location = new Point(0, 0);
            this.dtpBegin.Margin = new Padding(0);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new Size(59, 21);
            this.dtpBegin.TabIndex = 0;
            this.dtpBegin.ValueChanged += new EventHandler(this.dtpBegin_ValueChanged);
            this.dtpBegin.KeyDown += new KeyEventHandler(this.dtpBegin_KeyDown);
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
            this.hsLabel1.TabIndex = 3;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Location = new Point(128, 1);
            this.lblLock.Margin = new Padding(0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new Size(21, 20);
            this.lblLock.TabIndex = 14;
            this.lblLock.Visible = false;
            this.lblLock.Click += new EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new EventHandler(this.lblLock_MouseLeave);
            // 
            // hsPanel1
            // 
            this.hsPanel1.ColumnCount = 4;
            this.hsPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.hsPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.hsPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.hsPanel1.ColumnStyles.Add(new ColumnStyle());
            this.hsPanel1.Controls.Add(this.lblLock, 3, 1);
            this.hsPanel1.Controls.Add(this.dtpEnd, 2, 0);
            this.hsPanel1.Controls.Add(this.dtpBegin, 0, 0);
            this.hsPanel1.Controls.Add(this.lblRangeText, 1, 1);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = DockStyle.Fill;
            this.hsPanel1.Location = new Point(70, 0);
            this.hsPanel1.Margin = new Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.RowCount = 2;
            this.hsPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.hsPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.hsPanel1.Size = new Size(150, 21);
            this.hsPanel1.TabIndex = 15;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(70, 21);
            this.pnlLeft.TabIndex = 16;
            // 
            // hsLabelRangeDateTimePicker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelRangeDateTimePicker";
            this.Size = new Size(220, 21);
            this.hsPanel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Combines a caption label, an optional required asterisk and an inner date/time picker with
 * optional clear and lock buttons, forwarding most picker properties and events so callers can
 * treat the composite as one input. Validation has two paths. DoValidate checks the empty rules
 * and then lets HSValidating subscribers decide, while the cyclic path also records the validated
 * Value so that HSValidated fires only when that value changed. An empty display is produced by
 * switching the picker to a Custom format of one space, and the next ValueChanged restores the
 * saved format. Dates and times can also be read and written as yyyyMMdd and HHmmss integers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 具有标签和日期输入文本框的用户控件
    /// </summary>
    [System.ComponentModel.DefaultProperty("LabelText"), System.ComponentModel.ToolboxItemFilter("Alnonex.Framework.EvviTor"), System.ComponentModel.DesignTimeVisible(true), System.ComponentModel.DefaultEvent("ValueChanged"), System.ComponentModel.Designer(typeof(LabelInputDesigner)), System.ComponentModel.ToolboxItem(true), ToolboxBitmap(typeof(hsLabelDateTimePicker), "Label.hsLabelDateTimePicker.bmp")]
    public class hsLabelDateTimePicker : InputUserControl,IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        /// <summary>
        /// Format strings behind DateIntegerValue and TimeIntegerValue. Because the text is parsed
        /// as an int, leading zeros vanish: a time of 09:30:05 becomes 93005.
        /// </summary>
        private const string CONST_DateIntegerFormat = "yyyyMMdd";
        private const string CONST_TimeIntegerFormat = "HHmmss";
        /// <summary>
        /// The yyyyMMdd integer of the picker's largest supported date. DateIntegerValue and
        /// TimeIntegerValue compare against it so the time part never pushes a value past that
        /// limit.
        /// </summary>
        private static int Static_MaxDateInteger = Convert.ToInt32(DateTimePicker.MaximumDateTime.ToString("yyyyMMdd"));
        /// <summary>
        /// Bounds for TimeIntegerValue in HHmmss form: 235959 is 23:59:59 and 0 is midnight.
        /// </summary>
        private static int Static_MaxTimeInteger = 235959;
        private static int Static_MinTimeInteger = 0;
        /// <summary>
        /// 采用带有标签区域的日期控件
        /// </summary>
        public hsLabelDateTimePicker()
        {
            // Must run first, because every following step uses the child controls it creates.
            InitializeComponent();
            // Opens the inner picker to its full supported range. Clear, DateIntegerValue and the
            // Value setter later read these limits through the MinDate and MaxDate wrappers.
            this.hsDateTimePicker1.MaxDate = DateTimePicker.MaximumDateTime;
            this.hsDateTimePicker1.MinDate = DateTimePicker.MinimumDateTime;
            //必须设置
            this.hsDateTimePicker1.EnableInstantValidation = false;
            // The inner picker's own instant validation is switched off before the validator is
            // built. HSControlValidator receives this wrapper together with the inner picker as
            // its input control.
            this.ctrlValidator = new HSControlValidator(this, this.hsDateTimePicker1);

            // The same split applies to cyclic validation: the inner picker may not fire it, and
            // the cyclic validator is built around this wrapper instead.
            this.hsDateTimePicker1.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // Returns at once here because enableLockMode defaults to false.
            this.ChangeImgForLabelLock();

            // Writes the static theme colours through base.BackColor and base.ForeColor, so
            // CustomTheme stays on; the public BackColor setter would switch it off.
            this.InitDefault();
        }

        #region 私有字段 private fields
        /// <summary>
        /// Read only in OnLoad, so changing it after the control has loaded does not re-dock the
        /// labels.
        /// </summary>
        private bool isLeftLabel = false;
        /// <summary>
        /// Created in the constructor around this control and not referenced elsewhere in this
        /// class.
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator ctrlValidator;
        /// <summary>
        /// Holds the last Value that passed cyclic validation. Reset clears it, and the cyclic
        /// DoValidated consults its ValidatedValueChanged flag.
        /// </summary>
        private ValidatedValuePair<DateTime> validatedValuePair = new ValidatedValuePair<DateTime>();
        /// <summary>
        /// Backing store for TagEx; it is never read by the control itself.
        /// </summary>
        private object tagEx;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Left-docked panel whose Width is exposed as LabelWidth; it holds hsLabel1 and
        /// lblRequired.
        /// </summary>
        private hsPanel pnlLeft;
        private hsLabel hsLabel1;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach the picker
        /// directly, without going through the wrapper's Format and ShowCheckBox checks.
        /// </summary>
        internal hsDateTimePicker hsDateTimePicker1;
        /// <summary>
        /// Lock toggle button, visible only while EnableLockMode is on.
        /// </summary>
        private hsLabel lblLock;
        /// <summary>
        /// Clear button, made visible by EnableEmptyText; clicking it blanks the displayed text.
        /// </summary>
        private hsLabel lblClearText;
        /// <summary>
        /// Fill-docked panel that holds the picker, the clear button and the lock button;
        /// DateTimePickerWidth reports its width.
        /// </summary>
        private hsPanel hsPanel1;
        /// <summary>
        /// The "*" marker, shown when AllowEmpty is false.
        /// </summary>
        private hsLabel lblRequired;
        #endregion 

        #region 公开属性 public property
        /// <summary>
        /// 标签区域的宽度，默认为70像素。
        /// </summary>
        [DefaultValue(70)]
        [Category("Data")]
        [Description("标签区域的宽度，默认为70像素。")]
        public int LabelWidth
        {
            get {
                return this.pnlLeft.Width; 
            }
            set
            {
                // Zero is accepted and collapses the label area to nothing. A negative width
                // throws before the panel is touched.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", "标签区域的宽度不能小于0。");
                }
                if(value!=this.pnlLeft.Width)
                {
                    this.pnlLeft.Width = value;
                }
            }
        }

        /// <summary>
        /// 日期控件的宽度，默认为150像素。
        /// </summary>
        [Browsable(false), DefaultValue(150), EditorBrowsable(EditorBrowsableState.Never), Obsolete("该属性和该类无关"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DateTimePickerWidth
        {
            get 
            {
                // The panel fills whatever pnlLeft leaves, so this value follows the control width
                // minus LabelWidth.
                return this.hsPanel1.Width;
            }
            // The setter discards its value, so assigning this property has no effect.
            set 
            {
                //不需要处理 Do Nothing; 
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [HSCategory]
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [DefaultValue(false)]
        internal bool IsLeftLabel
        {
            get
            {
                return this.isLeftLabel;
            }
            // Only stores the flag; OnLoad applies it once, so later changes are not reflected in
            // the layout.
            set
            {
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                }
            }
        }
        #endregion
   
        #region 接口成员实现

        #region IHSControlValidate
 
        /// <summary>
        /// Both validation interfaces share this check. The empty rules apply only when allowEmpty
        /// is false. With ShowCheckBox on, an unchecked box fails; otherwise, with EnableEmptyText
        /// on, a blank display fails. The two features cannot both be on. If neither is enabled,
        /// nothing fails here and the asterisk is only a visual hint.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool result = true;
            if (!this.allowEmpty)
            {
                //不允许为空的时候，启用ShowCheckBox时校验CheckBox是否被选中，否则启用空值显示时校验是否为空
                if (this.ShowCheckBox && !this.Checked)
                {
                    errorMsg = "请设置有效的日期值或时间值！";
                    result = false;
                }
                else if (this.enableEmptyText && this.IsEmptyText)
                {
                    errorMsg = "请设置非空的日期值或时间值！";
                    result = false;
                }
            }

            //进行校验校验
            if (result && this.HSValidating != null)
            {
                // Subscribers start from a passing result and may overturn it. Their Result and
                // ErrorMessage replace the local values, so the handlers decide the message too.
                // The event is not raised when an empty rule has already failed.
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                this.HSValidating(this, e);
                result = e.Result;
                errorMsg = e.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// On the instant path HSValidated is raised on every successful validation, without
        /// comparing against an earlier value.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.HSValidated != null)
            {
                this.HSValidated(this,HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// Explicit interface events route to the public HSValidating event, so subscribers added
        /// here and subscribers added directly share one delegate list.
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
        /// Goes through IsValid, whose setter also repaints the control.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        /// <summary>
        /// Reports the wrapper's own flag. The constructor turns off only the inner picker's flag,
        /// so this one keeps its default of true.
        /// </summary>
        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidateParticipant

        /// <summary>
        /// Runs the same checks as the instant path. Only on success is the current Value recorded,
        /// so a failing value never becomes the baseline for the change test in DoValidated.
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

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // HSValidated fires only when validatedValuePair reports that the validated value
            // changed. Repeated cyclic rounds over an unchanged date therefore raise nothing.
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
        /// Exposes the public EnableSkipCyclicValidate flag, default false, to the cyclic
        /// validation logic.
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
        }

        /// <summary>
        /// Exposes IsFocusErrorControl, default false, for the cyclic machinery to decide whether
        /// to focus this control after a failure.
        /// </summary>
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }

        /// <summary>
        /// The same delegate list backs both interfaces' events, so a handler subscribed through
        /// both is invoked twice.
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
        /// Hands the sponsor flag to the cyclic logic. This is the wrapper's own flag, not the
        /// inner picker's, which the constructor disables.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get
            {
                return this.EnableFireCyclicValidate;
            }
        }

        /// <summary>
        /// Exposes the wrapper's own GotFocus event, not the inner picker's, to the cyclic sponsor
        /// logic.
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

        /// <summary>
        /// Likewise exposes the wrapper's Validating event, not the inner picker's.
        /// </summary>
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
        /// Starts false, so the control counts as not valid until a validator calls SetValid.
        /// </summary>
        private bool isValid = false;
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get
            {
                return isValid;
            }
            private set
            {
                this.isValid = value;
                // Repaints after every assignment, even when the value has not changed.
                this.Invalidate();
            }
        }

        #endregion

        #region IHSControlBase
        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                // Reports the wrapper's handle, not the inner picker's.
                return base.IsHandleCreated;
            }
        }
        #endregion
        /*********************************************************************/

        #region 公开方法和事件
 
        /// <summary>
        /// 将控件重置为自创建之后就存在的数据校验状态
        /// </summary>
        public void Reset()
        {
            // Clears only the validated baseline; Value, Checked and the displayed text are left
            // unchanged.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 将控件内数据清理。EnableEmptyText=True时为空值，否则为当前时间或最小日期。
        /// 执行前后Checked的状态保持不变。
        /// 执行将会把控件设置为业务数据校验状态。
        /// </summary>
        public void Clear()
        {
            // Checked is captured first and restored in finally, so it ends as it began whatever
            // the Value setter does to it or if a step throws. Value falls back to MinDate only
            // when the clock reads at or before MinDate.
            bool isChecked = this.Checked;
            try
            {
                //如果当前时间 大于 MinDate，那么设置控件值为：DateTime.Now，否则设置为MinDate。
                if (DateTime.Now > this.MinDate)
                {
                    this.Value = DateTime.Now;
                }
                else
                {
                    this.Value = this.MinDate;
                }
                // Without EnableEmptyText the control keeps showing the current time. With it the
                // text is blanked, but Value still holds that time.
                if (this.EnableEmptyText)
                {
                    this.ClearDisplayText();
                }
                // Runs last, so the next cyclic DoValidated compares against a cleared baseline
                // rather than the value from before the clear.
                this.Reset();
            }
            finally
            {
                this.Checked = isChecked;
            }
        }

        /// <summary>
        /// 当控件数据内容发生变化并通过主、被控件交互机制校验成功后发生
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;

        /// <summary>
        /// 当控件数据内容发生变化并通过主、被控件交互机制验证时发生
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// The wrapper's flag, separate from the inner picker's flag that the constructor sets to
        /// false.
        /// </summary>
        private bool enableInstantValidation = true;
        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [DefaultValue(true)]
        [Description("是否启用控件即时校验,默认启用校验")]
        [Browsable(false)]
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

        private bool enableSkipCyclicValidate = false;
        /// <summary>
        /// 是否跳过主被控件的交互机制
        /// </summary>
        [DefaultValue(false)]
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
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

        /// <summary>
        /// Internal and hidden from the designer; the constructor turns off the inner picker's
        /// matching flag, not this one.
        /// </summary>
        private bool enableFireCyclicValidate = true;
        /// <summary>
        /// 是否允许该控件发起主、被控件校验交互
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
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
        /// Read by the cyclic machinery through IHSCyclicValidateParticipant.IsFocusErrorControl.
        /// </summary>
        private bool isFocusErrorControl = false;
        /// <summary>
        /// 控件校验失败后是否需要聚焦(在主、被控件交互机制下有效)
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
        #endregion
        /*********************************************************************/

        #region 控件外观相关
        private bool useCustomTheme = true;
        private void InitDefault()
        {
            // Also pushes defaults into the child label and picker, so the whole composite starts
            // from one palette.
            base.BackColor = ControlTheme.Static_LabelDateTimePicker_BackColor;
            base.ForeColor = ControlTheme.Static_LabelDateTimePicker_ForeColor;
            this.hsLabel1.InitDefault();
            this.hsDateTimePicker1.InitDefault();
        }

        /// <summary>
        /// Does nothing while CustomTheme is false, so explicitly set colours survive. In design
        /// mode the static defaults are used. At run time the colours come from the theme stored in
        /// hsTheme, and a null theme leaves the current colours unchanged.
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme curTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (curTheme == null)
                {
                    return;
                }
                base.BackColor = curTheme.LabelDateTimePicker_BackColor;
                base.ForeColor = curTheme.LabelDateTimePicker_ForeColor;
            }
        }

        /// <summary>
        /// 获取或设置是否使用公共主题样式
        /// </summary>
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        [DefaultValue(true)]
        public override bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // The child controls are switched before SetControlTheme runs, so the whole
                // composite changes together. Turning the theme off only stops future theme
                // writes; colours already applied stay in place.
                if (this.useCustomTheme != value)
                {
                    //更新样式属性的只读值
                    this.useCustomTheme = value;
                    this.hsLabel1.CustomTheme = value;
                    this.hsDateTimePicker1.CustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }


        /// <summary>
        /// 设置控件主题，并同步到内部标签和日期控件。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // hsTheme is stored even while CustomTheme is false, so switching CustomTheme back
                // on later applies this theme.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsDateTimePicker1.HSTheme = value;
                this.SetControlTheme();
            }
        }


        /// <summary>
        /// 获取或设置控件的背景色,一般设置为透明背景。
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // base.BackColor is written before CustomTheme turns false. Because
                // SetControlTheme does nothing once CustomTheme is false, the new colour is not
                // overwritten. Assigning the current colour again leaves the theme on.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// 获取或设置Label的前景色(即字体颜色)。
        /// </summary>
        [Category("Data"),DefaultValue(typeof(Color),"ControlText"),Description("获取或设置Label的字体颜色")]
        public Color LabelForeColor
        {
            get
            {
                return this.hsLabel1.ForeColor;
            }
            set
            {
                // Same rule as BackColor: a real change to the label colour turns off the shared
                // theme for the whole composite.
                if (this.hsLabel1.ForeColor != value)
                {
                    this.hsLabel1.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色,一般设置为透明背景。
        /// </summary>
        [Category("Data"), Description("获取或设置Label的背景色"), DefaultValue(typeof(Color), "Transparent")]
        public Color LabelBackColor
        {
            get 
            {
                return this.hsLabel1.BackColor;
            }
            set 
            {
                // Same rule: a changed label background switches CustomTheme off.
                if (this.hsLabel1.BackColor != value)
                {
                    this.hsLabel1.BackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// 获取或设置DateTimePicker的背景色。
        /// </summary>
        [Category("Data"), Description("获取或设置DateTimePicker的背景色"), Obsolete("此属性和此类无关", false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DateTimePickerBackColor
        {
            get 
            {
                // The getter returns the picker's colour, but the setter discards its value, so
                // this property cannot restyle the picker.
                return this.hsDateTimePicker1.BackColor ;
            }
            set 
            {
                //不需要处理 Do Nothing;
            }
        }

        /// <summary>
        /// 获取或设置DateTimePicker的前景色(即字体颜色)。
        /// </summary>
        [Category("Data"), Description("获取或设置DateTimePicker的字体颜色"), Obsolete("此属性和此类无关", false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DateTimePickerForeColor
        {
            get 
            {
                return this.hsDateTimePicker1.ForeColor ;
            }
            set 
            {
                //不需要处理 Do Nothing;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [Category("Data"), DefaultValueFont(null),Description("获取或设置Label的字体")]
        public Font LabelFont
        {
            get 
            {
                return this.hsLabel1.Font;
            }
            set 
            {
                // Unlike the colour properties, changing the label font does not turn CustomTheme
                // off.
                this.hsLabel1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置DateTimePicker的字体
        /// </summary>
        [Category("Data"), DefaultValueFont(null),Description("获取或设置DateTimePicker的字体")]
        public Font DateTimePickerFont
        {
            get { return this.hsDateTimePicker1.Font; }
            set { this.hsDateTimePicker1.Font = value; }
        }


        #endregion
        /*********************************************************************/

        #region Skip相关
        private bool isSkipNextControl = true;

        /// <summary>
        /// 是否跳转到下一个控件。
        /// </summary>
        [Browsable(true), DefaultValue(true), Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }
    

        /// <summary>
        /// Cleared for about a second by hsDateTimePicker1_ValueChanged on NT 5 systems, so the
        /// Enter key it sends does not jump focus; IsSkipByEnter combines it with
        /// IsSkipNextControl.
        /// </summary>
        private bool Internal_IsSkipNextControlByEnter = true;
        //是否启用ENTER键跳转功能
        //此属性是配合属性 enableEmptyText 使用的
        //启用了日期空值显示，在启用了ENTER键跳转，
        //将会因为日期控件的值更改后会重新跳转到下一个控件
        bool IHSSkipSupport.IsSkipByEnter
        {
            // Both flags must be true for Enter to move focus.
            get { return this.Internal_IsSkipNextControlByEnter && this.IsSkipNextControl; }
        }

        /// <summary>
        /// Up and Down navigation depend only on IsSkipNextControl and are unaffected by the
        /// temporary Enter suppression.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.IsSkipNextControl; }
        }

        #endregion
        /*********************************************************************/

        #region 属性
        /// <summary>
        /// 获取或设置控件中显示的日期值。启用ShowCheckBox且未选中时返回-1。 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DateIntegerValue
        {
            get
            {
                // -1 signals an unchecked box only when ShowCheckBox is on; otherwise the date is
                // returned even if Checked is false. Parsing yyyyMMdd yields year*10000 +
                // month*100 + day, so the integers sort the same way as the dates.
                if (this.ShowCheckBox)
                {
                    if (!this.Checked)
                    {
                        return -1;
                    }
                }
                string tmpString = this.Value.ToString(CONST_DateIntegerFormat);
                return Convert.ToInt32(tmpString);
            }
            set
            {
                bool isMaxDateInteger = false;
                // The bounds are the current MinDate and MaxDate in the same yyyyMMdd form.
                // Comparing integers works because that form sorts like dates. Only the range is
                // checked; an in-range integer whose month or day digits form no real date makes
                // the DateTime constructor throw instead.
                int minDateInteger = Convert.ToInt32(this.MinDate.ToString(CONST_DateIntegerFormat));
                int maxDateInteger = Convert.ToInt32(this.MaxDate.ToString(CONST_DateIntegerFormat));
                if (value < minDateInteger || value > maxDateInteger)
                {
                    throw new ArgumentOutOfRangeException("DateIntegerValue", string.Format(Properties.Resources.DateIntergerValueBetweenFormat, minDateInteger, maxDateInteger));
                }
                // On the picker's final day, hour through millisecond are set to 0, so the result
                // cannot lie past the maximum.
                if (value == Static_MaxDateInteger)
                {
                    isMaxDateInteger = true;
                }
                // The lower bound is at least the picker's minimum year, so the value always has
                // eight digits and fixed slices give four digits of year, two of month and two of
                // day.
                string tmp = value.ToString();
                string year = tmp.Substring(0, 4);
                string month = tmp.Substring(4,2);
                string day = tmp.Substring(6, 2);
                // The time of day is carried over from the current Value, except on the final day
                // as noted above.
                DateTime curDtValue = this.Value;
                //防止超出DateTimePicker所能显示的最大时间
                int hour = isMaxDateInteger?0:curDtValue.Hour;
                int minute = isMaxDateInteger ? 0 : curDtValue.Minute;
                int second = isMaxDateInteger ? 0 : curDtValue.Second;
                int millsecond = isMaxDateInteger ? 0 : curDtValue.Millisecond;
                this.Value = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day),hour, minute, second, millsecond);
                
            }
        }

        /// <summary>
        /// 获取或设置控件中显示的时间值。启用ShowCheckBox且未选中时返回-1。 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int TimeIntegerValue
        {
            get
            {
                // Mirrors DateIntegerValue: -1 only for an unchecked box. Leading zeros are
                // dropped, so 09:05:00 reads as 90500.
                if (this.ShowCheckBox)
                {
                    if (!this.Checked)
                    {
                        return -1;
                    }
                }
                string tmpString = this.Value.ToString(CONST_TimeIntegerFormat);
                return Convert.ToInt32(tmpString);
            }
            set
            {
                // Only the numeric range is checked here.
                if (value < Static_MinTimeInteger || value > Static_MaxTimeInteger)
                {
                    throw new ArgumentOutOfRangeException("TimeIntegerValue", string.Format(Properties.Resources.TimeIntergerValueBetweenFormat, Static_MinTimeInteger, Static_MaxTimeInteger));
                }
                // minDate holds the yyyyMMdd of the current Value's date. Changing the time is
                // refused on the picker's final day, where any time after midnight would exceed
                // the range.
                int minDate = Convert.ToInt32(this.Value.ToString(CONST_DateIntegerFormat));
                //防止时间修改时候，日期的时分秒超出了能够显示的最大时间
                if (minDate == Static_MaxDateInteger)
                {
                    throw new ArgumentOutOfRangeException("TimeIntegerValue", string.Format(Properties.Resources.ModifyTimeIntergerValueMaxDateErrorFormat, DateTimePicker.MaximumDateTime.Date.ToShortDateString()));
                }

                // PadLeft restores the dropped zeros: 93005 becomes "093005" and is read as
                // 09:30:05. The date parts are kept and milliseconds are set to 0.
                string tmp = value.ToString().PadLeft(6, '0');
                string hour = tmp.Substring(0, 2);
                string minute = tmp.Substring(2, 2);
                string second = tmp.Substring(4, 2);

                DateTime dt = this.Value;
                this.Value = new DateTime(dt.Year, dt.Month, dt.Day,Convert.ToInt32(hour), Convert.ToInt32(minute), Convert.ToInt32(second),0);
            }
        }

        /// <summary>
        /// Checked in OnLoad; when true, Clear resets the value to the current time each time the
        /// control loads.
        /// </summary>
        private bool loadTodayEachTime = true;

        /// <summary>
        /// 每次显示的时候是否启用当前日期显示(默认启用)
        /// </summary>
        [Description("每次加载的时候是否显示当前日期。")]
        [HSCategory]
        [DefaultValue(true)]
        public bool LoadTodayEachTime
        {
            get { return this.loadTodayEachTime; }
            set { this.loadTodayEachTime = value; }
        }

        /// <summary>
        /// 获取或设置控件是否只读。
        /// </summary>
        [Description("控制能否更改日期控件的文本。"), DefaultValue(false), HSCategory]
        public bool ReadOnly
        {
            get
            {
                // Read and written straight on the inner picker; the label is unaffected.
                return this.hsDateTimePicker1.ReadOnly; ;
            }
            set
            {
                this.hsDateTimePicker1.ReadOnly = value;
            }
        }

        /// <summary>
        /// 获取或设置日期控件是否被启用。
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return this.hsDateTimePicker1.Enabled;
            }
            set
            {
                // Disabling also clears TabStop, so tabbing skips the wrapper, and refreshes the
                // lock image to its unlocked variant. Because this member is declared new, code
                // holding the object as a Control reaches the base Enabled instead.
                this.hsDateTimePicker1.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;
                this.ChangeImgForLabelLock();
            }
        }


        /// <summary>
        /// 获取一个值，该值指示该控件是否具有焦点。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            get
            {
                // Reports the inner picker's focus, because the wrapper itself never holds focus
                // while the user is typing.
                return this.hsDateTimePicker1.Focused;
            }
        }

        /// <summary>
        /// 获取或设置TagEx的值。
        /// </summary>
        [Category("Data"), DefaultValue(null),TypeConverter(typeof(StringConverter)),Description("获取或设置TagEx的值")]
        public object TagEx 
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }

        /// <summary>
        /// 获取或设置Label的文本
        /// </summary>
        [Category("Data"), Description("获取或设置Label的文本")]
        public string LabelText
        {
            get
            {
                // Strips one trailing copy of the connector, compared case-insensitively. With ":"
                // a label showing "Name:" returns "Name"; text without the suffix is returned
                // unchanged.
                if (!string.IsNullOrEmpty(this.connectors))
                {
                    if (this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                    {
                        return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                    }
                }
                 return this.hsLabel1.Text;
            }
            set
            {
                // Always appends the current connector, so assigning the getter's result back
                // leaves the label unchanged.
                this.hsLabel1.Text = value + this.Connectors;
            }
        }

        private string connectors = ":";

        /// <summary>
        /// 获取或设置标签和输入框中间的连接符。
        /// </summary>
        [Category("Data"), DefaultValue(":"), TypeConverter(typeof(ConnectorStringConverter)), Description("获取或设置标签和输入框之间的的连接符")]
        public string Connectors
        {
            get
            {
                return this.connectors;
            }
            set
            {
                // Swaps the old suffix for the new one: with ":" replaced by " -", "Name:" becomes
                // "Name -". If the old connector was empty or not at the end, the new one is
                // simply appended. The field is updated last because the suffix check needs the
                // old value.
                if (this.connectors != value)
                {
                    if (string.IsNullOrEmpty(this.connectors))
                    {
                         this.hsLabel1.Text = this.hsLabel1.Text + value;
                    }
                    else
                    {
                        //判断文本末尾是否是当前的连接符
                        if (this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                        {
                            this.hsLabel1.Text = this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                        }
                        else
                        {
                            this.hsLabel1.Text = this.hsLabel1.Text + value;
                        }
                    }
                    this.connectors = value;
                    this.hsLabel1.Invalidate();
                }
            }
        }


        /// <summary>
        /// 获取或设置该控件中选择的时间值。
        /// </summary>
        [Category("Data"), Bindable(BindableSupport.Yes), Description("获取或设置DateTimePicker的值")]
        public DateTime Value
        {
            get { return this.hsDateTimePicker1.Value; }
            set
            {
                // DateTime.MinValue and DateTime.MaxValue map to the current limits, because the
                // picker accepts only values inside MinDate..MaxDate. Other values go to the
                // picker unchanged.
                if (value == DateTime.MinValue)
                {
                    this.hsDateTimePicker1.Value = this.MinDate;
                }
                else if (value == DateTime.MaxValue)
                {
                    this.hsDateTimePicker1.Value = this.MaxDate;
                }
                else
                {
                    this.hsDateTimePicker1.Value = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置该控件中显示的日期和时间格式。
        /// </summary>
        [Category("Data"), DefaultValue(DateTimePickerFormat.Long), Description("获取或设置控件中显示的日期和时间格式")]
        public DateTimePickerFormat Format
        {
            get { return this.hsDateTimePicker1.Format; }
            set 
            {
                // While EnableEmptyText is on, only Short and Long are accepted, because
                // IsEmptyText and the restore path rely on a saved Short or Long format. Other
                // formats throw in design mode and are dropped silently at run time.
                if (this.enableEmptyText && value != DateTimePickerFormat.Short && value != DateTimePickerFormat.Long)
                {
                    if (this.DesignMode)
                    {
                        throw new Exception("因为你已经启用日期显示空值功能，所以请选择目标格式类型为Short或Long或不启用显示空值功能。");
                    }
                    return;
                }
                this.hsDateTimePicker1.Format = value;
            }
        }

        /// <summary>
        /// 获取或设置用于显示日期和时间的自定义格式。
        /// </summary>
        [Category("Data"), Localizable(true), Description("获取或设置自定义日期/时间格式字符串"), DefaultValue(null)]
        public string CustomFormat
        {
            get { return this.hsDateTimePicker1.CustomFormat; }
            set 
            {
                // Passed straight through. While the display is blanked, the picker is showing the
                // " " custom format, and ValueChanged later restores oldCustomFormatString over
                // it.
                this.hsDateTimePicker1.CustomFormat = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否已设置 Value 属性。
        /// </summary>
        [Category("Behavior"), DefaultValue(true), Description("获取或设置一个值，该值指示是否已用有效日期/时间值设置了 System.Windows.Forms.DateTimePicker.Value 属性且显示的值可以更新")]
        public bool Checked
        {
            get { return this.hsDateTimePicker1.Checked; }
            set { this.hsDateTimePicker1.Checked = value; }
        }

        /// <summary>
        /// 获取或设置一个值，该值是否在选择的时间左侧显示一个复选框。
        /// </summary>
        [Category("Appearance"), DefaultValue(false), Description("获取或设置一个值，该值指示在选定日期的左侧是否显示一个复选框。如果在选定日期的左边显示复选框，则为 true；否则为 false。默认值为 false。")]
        public bool ShowCheckBox
        {
            get { return this.hsDateTimePicker1.ShowCheckBox; }
            set 
            {
                //注意：不能同时启用ShowCheckBox功能和enableEmptyText功能
                if (value && this.enableEmptyText)
                {
                    // Same pattern as EnableEmptyText: the conflict throws only in design mode and
                    // is ignored at run time. Turning ShowCheckBox off is always allowed.
                    if (this.DesignMode)
                    {
                        throw new InvalidOperationException("EnableEmptyText属性和ShowCheckBox属性不能同时启用，请先设置是EnableEmptyText属性值为False。");
                    }
                    return;
                }
                this.hsDateTimePicker1.ShowCheckBox = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值是否启用上下调节按钮。
        /// </summary>
        [Category("Appearance"), DefaultValue(false), Description("获取或设置一个值，该值指示是否使用数值调节钮控件（也称为 up-down 控件）调整日期/时间值。如果数值调节钮控件用于调整日期/时间值，则为 true；否则为 false。默认值为 false。")]
        public bool ShowUpDown
        {
            get { return this.hsDateTimePicker1.ShowUpDown; }
            set { this.hsDateTimePicker1.ShowUpDown = value; }
        }

        /// <summary>
        /// 获取或设置日期选择器上的日历的对齐方式和填充方向。
        /// </summary>
        [Category("Appearance"), DefaultValue(LeftRightAlignment.Left), Description("获取或设置 System.Windows.Forms.DateTimePicker 控件上下拉日历的对齐方式，默认值为 System.Windows.Forms.LeftRightAlignment.Left")]
        public LeftRightAlignment DropDownAlign
        {
            get { return this.hsDateTimePicker1.DropDownAlign; }
            set { this.hsDateTimePicker1.DropDownAlign = value; }
        }


        /// <summary>
        /// 获取或设置控件的最大日期和时间。
        /// </summary>
        [Category("Data"), DefaultValue(typeof(DateTime), "12/31/9998 00:00:00"), Description("获取或设置可在控件中选择的最大日期和时间,默认最大值为 12/31/9998 00:00:00")]
        public DateTime MaxDate
        {
            get { return this.hsDateTimePicker1.MaxDate; }
            set
            {
                // Accepted only when strictly later than the current MinDate; an equal or earlier
                // value is dropped without error. MinDate has no such guard and passes its value
                // straight to the picker.
                if (value > this.hsDateTimePicker1.MinDate)
                {
                    this.hsDateTimePicker1.MaxDate = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置控件的最小日期和时间。
        /// </summary>
        [Category("Data"), Description("获取或设置可在控件中选择的最小日期和时间,默认最小值为 1/1/1753 00:00:00"), DefaultValue(typeof(System.DateTime), "1/1/1753 00:00:00")]
        public DateTime MinDate
        {
            get { return this.hsDateTimePicker1.MinDate; }
            set
            {
                this.hsDateTimePicker1.MinDate = value;
            }
        }

        private bool allowEmpty = true;
        /// <summary>
        /// 获取或设置用户输入是否可以为空值。如果为是，则不校验 Checked 属性或 IsEmptyText 属性，否则会根据状态是否启用进行校验。
        /// </summary>
        [HSCategory]
        [Description("是否允许为空或是否运行无效值，即当启用ShowCheckBox时校验Checked值，而当启用EnableEmptyText时校验IsEmptyText值。如果ShowCheckBox和EnableEmptyText都未启用，则不进行校验，只是纯粹的显示*号。")]
        [DefaultValue(true)]
        public bool AllowEmpty
        {
            get { return allowEmpty; }
            set 
            {
                if (this.allowEmpty != value)
                {
                    this.allowEmpty = value;
                    // Before OnLoad, initialized is false and the marker is left alone; OnLoad
                    // then sets it from AllowEmpty.
                    if (this.initialized)
                    {
                        this.lblRequired.Visible = !value;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置必输项提示的前景色.
        /// </summary>
        [HSCategory]
        [Description("获取或设置必输项提示的前景色.")]
        [DefaultValue(typeof(Color), "Red")]
        public Color RequiredForeColor
        {
            get
            {
                return this.lblRequired.ForeColor;
            }
            set
            {
                // Transparent is replaced by Red, so this property cannot make the marker
                // invisible.
                if (value == Color.Transparent)
                {
                    this.lblRequired.ForeColor = Color.Red;
                }
                else
                {
                    this.lblRequired.ForeColor = value;
                }
            }
        }
        #endregion
        /************************************************************************/

        #region 事件相关
        /// <summary>
        /// 下拉菜单消失事件
        /// </summary>
        [Category("Action"),Browsable(true),Description("当下拉日历被关闭并消失时发生")]
        public event EventHandler CloseUp;

        /// <summary>
        /// 下拉菜单显示事件
        /// </summary>
        [Category("Action"), Browsable(true), Description("当显示下拉日历时发生。")]
        public event EventHandler DropDown;

        /// <summary>
        /// Value属性值改变事件
        /// </summary>
        [Category("Action"), Browsable(true), Description("当Value属性值更改时发生")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Enabled属性值改变事件
        /// </summary>
        [Category("Action"), Browsable(true), Description("在更改控件的启用状态时发生")]
        public new event EventHandler EnabledChanged
        {
            add
            {
                // Subscriptions go to the inner picker, so handlers receive the picker as sender.
                this.hsDateTimePicker1.EnabledChanged += value;
            }
            remove
            {
                this.hsDateTimePicker1.EnabledChanged -= value;
            }
        } 
        #endregion

        #region 事件处理方法
     
        /// <summary>
        /// 处理按键事件(按下删除键和退格键时清空控件值)
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void hsDateTimePicker1_KeyDown(object sender, KeyEventArgs e)
        {
            // Back or Delete blanks the control through ClearValueAndText, and Handled keeps the
            // picker from processing the key. Without EnableEmptyText the keypress only resets
            // Value to the current time.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                this.ClearValueAndText();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 下拉菜单消失事件处理
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void hsDateTimePicker1_CloseUp(object sender, EventArgs e)
        {
            if (this.CloseUp != null)
            {
                // Forwarded with the inner picker as sender, not this wrapper.
                this.CloseUp(sender, e);
            }
        }

        /// <summary>
        /// 下拉菜单显示事件处理
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void hsDateTimePicker1_DropDown(object sender, EventArgs e)
        {
            if (this.DropDown != null)
            {
                this.DropDown(sender, e);
            }
        }

        /// <summary>
        /// 解决设计界面控件Size布局变动的问题
        /// </summary>
        /// <param name="e">所处事件参数</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.DesignMode)
            {
                // In the designer the height is pinned to PreferredHeight, so resizing there
                // changes only the width.
                this.Height = this.PreferredHeight;
            }
        }

        /// <summary>
        /// 重写这个，因为该控件采用不是严格意义上的Fill全Dock布局，所以需要另外处理。
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Location is captured before the font change and written back afterwards, undoing
                // any move the change causes.
                Point p = this.Location;
                base.Font = value;
                this.Location = p;
            }
        }

        /// <summary>
        /// 创建控件句柄，创建失败时重新创建句柄。
        /// </summary>
        protected override void CreateHandle()
        {
            // An exception from base.CreateHandle is swallowed. If no handle exists afterwards,
            // RecreateHandle is called once. When a handle already exists, nothing happens.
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
                        // ignored
                    }
                }
                finally
                {
                    if (!IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }

        #endregion
        /*********************************************************************/

        #region 重载父类继承的方法

        /// <summary>
        /// 获取该用户控件内的输入框。
        /// </summary>
        /// <returns>触发该事件的控件</returns>
        protected override Control[] GetInputControls()
        {
            // Only the picker counts as an input control; the labels and buttons are excluded.
            return new Control[] { this.hsDateTimePicker1 };
        }

        /// <summary>
        /// 处理关联工具的显示。
        /// </summary>
        /// <param name="toolTip">关联类</param>
        /// <param name="caption">提示题目</param>
        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
           base.SetInputToolTip(toolTip, caption);
           // The lock button gets the same tooltip, because it sits outside the input controls
           // that the base class handles.
           toolTip.SetToolTip(this.lblLock, caption);
        } 

        /// <summary>
        /// 聚焦到输入框。
        /// </summary>
        /// <returns>是否成功聚焦到输入框。</returns>
        public override bool Focus()
        {
            // Focus always goes to the inner picker, matching the Focused override.
            return this.hsDateTimePicker1.Focus();
        }

        #endregion
        /*********************************************************************/

        #region 锁定及解锁该控件
        private bool enableLockMode = false;
        /// <summary>
        /// 是否启用锁定模式
        /// </summary>
        [Localizable(false), Description("获取或者设置是否启用锁定模式"), DefaultValue(false), Browsable(true)]
        public bool EnableLockMode
        {
            get { return enableLockMode; }
            set
            {
                // The image is chosen before the button becomes visible. Setting the mode to false
                // hides the button but keeps the last image.
                enableLockMode = value;
                this.ChangeImgForLabelLock();
                this.lblLock.Visible = enableLockMode;
            }
        }

        /// <summary>
        /// 在启用锁定模式的情况下，切换图片。
        /// </summary>
        private void ChangeImgForLabelLock()
        {
            if (!this.enableLockMode)
            {
                return;
            }
            // An enabled control shows the lock images and a disabled one the unlock images; the
            // Enter variants are used while the mouse hovers. For example, hovering over an
            // enabled control shows LockEnter.
            if (this.Enabled)
            {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.LockEnter : Properties.Resources.LockLeave;
            }
            else
            {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.UnLockEnter : Properties.Resources.UnLockLeave;
            }
        }

        /// <summary>
        /// Set by the lock button's MouseEnter and MouseLeave handlers and read only by
        /// ChangeImgForLabelLock.
        /// </summary>
        private bool isEnterLockLabel = false;

        /// <summary>
        /// 处理mouse enter事件
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void lblLock_MouseEnter(object sender, EventArgs e)
        {
            this.isEnterLockLabel = true;
            this.ChangeImgForLabelLock();
        }

        /// <summary>
        /// 处理mouse leave事件
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void lblLock_MouseLeave(object sender, EventArgs e)
        {
            this.isEnterLockLabel = false;
            this.ChangeImgForLabelLock();
        }

        /// <summary>
        /// 处理click事件-> 切换Enabled
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void lblLock_Click(object sender, EventArgs e)
        {
            // The Enabled setter disables only the picker and hsLabel1, so the lock button stays
            // clickable and can switch the control back on.
            this.Enabled = !this.Enabled;
        }
        #endregion
        /*********************************************************************/

        #region 处理失去焦点显示空值

        private bool enableEmptyText = false;
        /// <summary>
        /// 启用显示空值功能,注意只有日期格式才支持空显示值。
        /// </summary>
        [Localizable(false), Description("获取或者设置是否启用日期显示空值功能"), DefaultValue(false), Browsable(true)]
        public bool EnableEmptyText
        {
            get { return this.enableEmptyText; }
            set 
            {
                //注意：不能启用ShowCheckBox功能和enableEmptyText功能
                if (value && this.ShowCheckBox)
                {
                    if (this.DesignMode)
                    {
                        throw new InvalidOperationException("EnableEmptyText属性和ShowCheckBox属性不能同时启用，请先设置ShowCheckBox属性值为False。");
                    }
                    return;
                }
                if (this.enableEmptyText != value)
                {
                    // Switching the feature off while the display is blank restores the saved
                    // format first, so the date becomes visible and the check below sees the real
                    // format.
                    if (!value && this.IsEmptyText)
                    {
                        this.hsDateTimePicker1.Format = this.oldFormatBeforeClear.Value;
                        this.hsDateTimePicker1.CustomFormat = this.oldCustomFormatString;
                    }
                    // The check uses the picker's current format. If it is not Short or Long, the
                    // change throws in design mode or is dropped at run time, and enableEmptyText
                    // keeps its old value.
                    if(this.hsDateTimePicker1.Format != DateTimePickerFormat.Short && this.hsDateTimePicker1.Format != DateTimePickerFormat.Long)
                    {
                        if (this.DesignMode)
                        {
                            throw new Exception("只有日期格式才支持空显示值，请选择Format属性为Short或Long。");
                        }
                        return;
                    }
                    this.enableEmptyText = value;
                    this.lblClearText.Visible = this.enableEmptyText;
                    // Starts with the Leave image; the hover handlers swap it afterwards.
                    this.lblClearText.Image = Properties.Resources.ClearTextLeave;
                }
            }
        }

        private void lblClearText_MouseEnter(object sender, EventArgs e)
        {
            this.lblClearText.Image = Properties.Resources.ClearTextEnter;
        }

        private void lblClearText_MouseLeave(object sender, EventArgs e)
        {
            this.lblClearText.Image = Properties.Resources.ClearTextLeave;
        }

        private void lblClearText_Click(object sender, EventArgs e)
        {
            this.ClearValueAndText();
        }

        /// <summary>
        /// 将控件内数据清理。EnableEmptyText=True时显示为空值，值为当前时间或最小日期。
        /// 执行前后Checked的状态保持不变。
        /// </summary>
        private void ClearValueAndText()
        {
            // Like Clear, but always attempts ClearDisplayText and does not call Reset, so the
            // validated baseline is kept. Checked is restored in finally.
            bool isChecked = this.Checked;
            try
            {
                //如果当前时间 大于 MinDate，那么设置控件值为：DateTime.Now，否则设置为MinDate。
                if (DateTime.Now > this.MinDate)
                {
                    this.Value = DateTime.Now;
                }
                else
                {
                    this.Value = this.MinDate;
                }
                this.ClearDisplayText();
            }
            finally
            {
                this.Checked = isChecked;
            }
        }

        /// <summary>
        /// 当值更改时候，调整显示格式。
        /// </summary>
        /// <param name="sender">触发该事件的控件</param>
        /// <param name="e">事件参数类</param>
        private void hsDateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Any value change while the display is blank puts the saved format back, so picking
            // or typing a date makes the text visible again.
            if (this.enableEmptyText && this.IsEmptyText)
            {
                this.hsDateTimePicker1.Format = this.oldFormatBeforeClear.Value;
                this.hsDateTimePicker1.CustomFormat = this.oldCustomFormatString;

                // The Enter key is sent while Enter navigation is suppressed, so IsSkipByEnter
                // reports false while it is processed.
                if (this.IsWindowsNT5)
                {//锁定了IsSkipNextControlByEnter属性,因为Value值更改了从而造成了跳转当前控件的下面一个控件。

                    // 先暂停回车跳转，发送{Enter}后再通过新线程等待一段时间恢复，以保证恢复语句在{Enter}处理之后执行
                    this.Internal_IsSkipNextControlByEnter = false;//先将值置为false。
                    if (!this.Focused)
                    {
                        // 日期为空的时候，Focused属性值可能返回False，强制聚焦到日期控件。
                        this.Focus();
                    }
                    SendKeys.Send("{Enter}"); //注意：仅仅当焦点在日期DateTimePicker上才有效！
                    // A thread-pool thread joins itself, which simply waits 1000 ms, and
                    // BeginInvoke then runs the flag reset on the control's UI thread. A fixed
                    // delay, not a signal, decides when Enter navigation returns.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        Thread.CurrentThread.Join(1000);
                        this.BeginInvoke(new Action(() =>
                        {
                            this.Internal_IsSkipNextControlByEnter = true;
                        }));
                    });
                }

                

            }
            // Raised after the format is restored, so handlers see visible text. The inner picker
            // is passed as sender.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// 是不是在Windows NT 5(Windows 2000)系统。
        /// </summary>
        private bool IsWindowsNT5
        {
            // True when the platform is Win32NT with major version 5.
            get
            {
                //Windows 8.1 NT 6.3 
                //Windows 8 NT 6.2
                //window 7 NT 6.1
                //Windows Vista NT 6.0
                //Windows Server 2003 NT 5.2
                //Windows XP NT 5.1
                //Windows 2000 NT 5.0
                //Windows NT NT 4.0
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5;
            }
        }

        /// <summary>
        /// 获取时间输入框中的时间是否为空提示文本和格式。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEmptyText
        {
            get
            {
                // All four conditions must hold: the text is a single space, Format is Custom,
                // CustomFormat is a single space, and a Short or Long format has been saved. A
                // caller's own Custom " " format without a saved format does not count as empty.
                if (this.hsDateTimePicker1.Text == " ")
                {
                    if (this.hsDateTimePicker1.Format == DateTimePickerFormat.Custom && this.hsDateTimePicker1.CustomFormat == " ")
                    {
                        if (this.oldFormatBeforeClear.HasValue)
                        {
                            if (this.oldFormatBeforeClear.Value == DateTimePickerFormat.Long || this.oldFormatBeforeClear.Value == DateTimePickerFormat.Short)
                            {
                                return true;
                            }
                        }
                        
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 尝试将dateTimePicker的显示文本设置为空值（注意不是将dateTimePicker的值置为null，值保持不变）
        /// </summary>
        public void ClearDisplayText()
        {
            // Does nothing unless EnableEmptyText is on. Value is untouched, so Value and
            // DateIntegerValue still report the underlying time.
            if (!this.enableEmptyText)
            {
                return;
            }
            // This guard matters: clearing twice would save Custom as the old format, and the
            // restore would then never bring the date back.
            if (this.IsEmptyText)
            {
                return;
            }
            // Both formats are saved before switching, and ValueChanged or EnableEmptyText put
            // them back.
            this.oldFormatBeforeClear = this.hsDateTimePicker1.Format;
            this.oldCustomFormatString = this.hsDateTimePicker1.CustomFormat;

            this.hsDateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.hsDateTimePicker1.CustomFormat = " ";//{DateTimePicker.CustomFormat = " "}=="控件显示空值"
        }

        //保存以前的格式值和自定义格式值
        private DateTimePickerFormat? oldFormatBeforeClear = null;
        /// <summary>
        /// Paired with oldFormatBeforeClear, which stays null until the first ClearDisplayText.
        /// Both are restored onto the picker when the blank display ends.
        /// </summary>
        private string oldCustomFormatString = "";
        #endregion
        /*********************************************************************/

        #region 初始化及绘制控件

        private bool initialized = false;
        /// <summary>
        /// 控件载入事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Clear resets Value to the current time (or MinDate), blanks the text if enabled and
            // resets the validated baseline; DateTimePickerUtility.RefreshText is then run on the
            // picker.
            if (this.LoadTodayEachTime)
            {
                this.Clear();
                DateTimePickerUtility.RefreshText(this.hsDateTimePicker1);
            }
            //设计初始化项
            if (this.isLeftLabel)
            {
                // Layout is suspended while both labels are removed, re-docked Left and re-added.
                // The add order is the reverse of InitializeComponent's because the dock side
                // flips, which keeps the asterisk to the left of the text.
                this.pnlLeft.SuspendLayout();
                this.pnlLeft.Controls.Remove(this.lblRequired);
                this.pnlLeft.Controls.Remove(this.hsLabel1);
                this.hsLabel1.Dock = DockStyle.Left;
                this.lblRequired.Dock = DockStyle.Left;
                this.pnlLeft.Controls.Add(this.hsLabel1);
                this.pnlLeft.Controls.Add(this.lblRequired);
                this.pnlLeft.ResumeLayout();
            }

            //设计初始化项
            this.lblRequired.Visible = !this.AllowEmpty;
            // Set only after the marker has been sized to AllowEmpty; from here on the AllowEmpty
            // setter toggles the marker directly.
            this.initialized = true;
        }

        /// <summary>
        /// 销毁用户控件。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsDateTimePicker1 = new Alnonex.Framework.EvviTor.hsDateTimePicker();
            this.lblLock = new Alnonex.Framework.EvviTor.hsLabel();
            this.lblClearText = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.pnlLeft = new hsPanel();
            this.lblRequired = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsPanel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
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
            this.hsLabel1.TabIndex = 1;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsDateTimePicker1
            // 
            this.hsDateTimePicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsDateTimePicker1.Location = new System.Drawing.Point(0, 0);
            this.hsDateTimePicker1.Margin = new System.Windows.Forms.Padding(0);
            this.hsDateTimePicker1.Name = "hsDateTimePicker1";
            this.hsDateTimePicker1.Size = new System.Drawing.Size(110, 21);
            this.hsDateTimePicker1.TabIndex = 0;
            this.hsDateTimePicker1.CloseUp += new System.EventHandler(this.hsDateTimePicker1_CloseUp);
            this.hsDateTimePicker1.ValueChanged += new System.EventHandler(this.hsDateTimePicker1_ValueChanged);
            this.hsDateTimePicker1.DropDown += new System.EventHandler(this.hsDateTimePicker1_DropDown);
            this.hsDateTimePicker1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsDateTimePicker1_KeyDown);
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLock.Location = new System.Drawing.Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 12;
            this.lblLock.Visible = false;
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);
            // 
            // lblClearText
            // 
            this.lblClearText.CustomTheme = false;
            this.lblClearText.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblClearText.Location = new System.Drawing.Point(110, 0);
            this.lblClearText.Name = "lblClearText";
            this.lblClearText.Size = new System.Drawing.Size(20, 21);
            this.lblClearText.TabIndex = 13;
            this.lblClearText.Visible = false;
            this.lblClearText.Click += new System.EventHandler(this.lblClearText_Click);
            this.lblClearText.MouseEnter += new System.EventHandler(this.lblClearText_MouseEnter);
            this.lblClearText.MouseLeave += new System.EventHandler(this.lblClearText_MouseLeave);
            //
            // hsPanel1
            //
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = DockStyle.Fill;
            this.hsPanel1.Controls.Add(this.hsDateTimePicker1);
            this.hsPanel1.Controls.Add(this.lblClearText);
            this.hsPanel1.Controls.Add(this.lblLock);
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 14;

            //
            // pnlLeft
            //
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Controls.Add(lblRequired);
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 15;

            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.CustomTheme = false;
            this.lblRequired.Dock = DockStyle.Right;
            this.lblRequired.ForeColor = Color.Red;
            this.lblRequired.Location = new System.Drawing.Point(6, 0);
            this.lblRequired.Margin = new System.Windows.Forms.Padding(0);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblRequired.Size = new System.Drawing.Size(11, 14);
            this.lblRequired.TabIndex = 14;
            this.lblRequired.Text = "*";
            this.lblRequired.TextAlign = ContentAlignment.MiddleRight;
            this.lblRequired.Visible = false;
            // 
            // hsLabelDateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelDateTimePicker";
            this.Size = new System.Drawing.Size(220, 21);
            this.hsPanel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

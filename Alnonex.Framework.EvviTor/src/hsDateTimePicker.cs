/*
 * Extends the date picker with theme-driven calendar colors, a read-only mode, hooks for a
 * validation framework and flags for moving to the next control. The constructor applies static
 * default colors. Setting HSTheme or CustomTheme re-reads ControlTheme.GetDefaultTheme, and
 * assigning any calendar color directly turns CustomTheme off. ReadOnlyUtility decides which keys
 * and mouse messages read-only mode blocks. Validation raises HSValidating and returns its
 * outcome; the cyclic path also records each value that passes, and raises HSValidated only when
 * validatedValuePair reports that value changed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true),
    DesignTimeVisible(true),
    ToolboxBitmap(typeof(hsDateTimePicker), "Time.hsDateTimePicker.bmp")]
    public class hsDateTimePicker : DateTimePicker
        , IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        /// <summary>
        /// Both validators are built once in the constructor and are given this control.
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator hsCtrlValidator;
        private HSControl_THEME hsTheme;
        object tagEx = null;
        bool readOnly = false;
        /// <summary>
        /// Set through SetValid on either validation interface; every assignment repaints the
        /// control.
        /// </summary>
        bool isValid;
        bool enableSkipCyclicValidate;
        bool isFocusErrorControl;

        /// <summary>
        /// Holds the value recorded by the last successful cyclic validation; Reset and Clear clear
        /// the record.
        /// </summary>
        private ValidatedValuePair<DateTime> validatedValuePair = new ValidatedValuePair<DateTime>();
        /// <summary>
        /// Field initializers run first, so CustomTheme is already true when InitDefault applies
        /// the static colors.
        /// </summary>
        public hsDateTimePicker()
        {
            this.hsCtrlValidator = new HSControlValidator(this, this);
            this.hsCyclicValidator = new HSCyclicValidator(this);
            this.InitDefault();
        }

        /// <summary>
        /// Writes the base calendar colors rather than the new properties, so CustomTheme is not
        /// switched off.
        /// </summary>
        internal void InitDefault()
        {
            base.CalendarForeColor = ControlTheme.Static_DateTimePicker_ForeColor;
            base.CalendarMonthBackground = ControlTheme.Static_DateTimePicker_MonthBackground;
            base.CalendarTitleBackColor = ControlTheme.Static_DateTimePicker_TitleBackColor;
            base.CalendarTitleForeColor = ControlTheme.Static_DateTimePicker_TitleForeColor;
            base.CalendarTrailingForeColor = ControlTheme.Static_DateTimePicker_TrailingForeColor;
        }

        /// <summary>
        /// Applies theme colors only while CustomTheme is true. In design mode it falls back to the
        /// static defaults. A null theme leaves the current colors unchanged. It also writes the
        /// base properties, so it never clears CustomTheme.
        /// </summary>
        void SetControlTheme()
        {
            if (this.CustomTheme == false)
                return;
            if (this.DesignMode)
            {
                this.InitDefault();
                return;
            }
            ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
            if (theme == null)
                return;

            base.CalendarForeColor = theme.DateTimePicker_ForeColor;
            base.CalendarMonthBackground = theme.DateTimePicker_MonthBackground;
            base.CalendarTitleBackColor = theme.DateTimePicker_TitleBackColor;
            base.CalendarTitleForeColor = theme.DateTimePicker_TitleForeColor;
            base.CalendarTrailingForeColor = theme.DateTimePicker_TrailingForeColor;
        }

        #region  Alnonex特定属性
        private bool enableInstantValidation = true;
        private bool enableFireCyclicValidate = true;
        bool useCustomTheme = true;

        /// <summary>
        /// Hidden from the designer and from serialization. Assigning a different color turns
        /// CustomTheme off, so later HSTheme changes no longer overwrite it. Assigning the color it
        /// already has does nothing and leaves the theme active.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText"),
        Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color CalendarForeColor
        {
            get
            {
                return base.CalendarForeColor;
            }
            set
            {
                if (base.CalendarForeColor == value)
                    return;
                base.CalendarForeColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as CalendarForeColor: a real change switches CustomTheme off.
        /// </summary>
        [DefaultValue(typeof(Color), "Window"),
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color CalendarMonthBackground
        {
            get
            {
                return base.CalendarMonthBackground;
            }
            set
            {
                if (base.CalendarMonthBackground == value)
                    return;
                base.CalendarMonthBackground = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as CalendarForeColor.
        /// </summary>
        [DefaultValue(typeof(Color), "ActiveCaption"),
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color CalendarTitleBackColor
        {
            get
            {
                return base.CalendarTitleBackColor;
            }
            set
            {
                if (base.CalendarTitleBackColor == value)
                    return;
                base.CalendarTitleBackColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as CalendarForeColor.
        /// </summary>
        [DefaultValue(typeof(Color), "ActiveCaptionText"),
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color CalendarTitleForeColor
        {
            get
            {
                return base.CalendarTitleForeColor;
            }
            set
            {
                if (base.CalendarTitleForeColor == value)
                    return;
                base.CalendarTitleForeColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as CalendarForeColor.
        /// </summary>
        [DefaultValue(typeof(Color), "GrayText"),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color CalendarTrailingForeColor
        {
            get
            {
                return base.CalendarTrailingForeColor;
            }
            set
            {
                if (base.CalendarTrailingForeColor == value)
                    return;
                base.CalendarTrailingForeColor = value;
                this.CustomTheme = false;
            }
        }


        /// <summary>
        /// Setting true re-applies the current hsTheme at once. Setting false only stops later
        /// theme updates; the present colors stay as they are.
        /// </summary>
        [Description("是否启用系统主题样式"), DefaultValue(true), Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never),
        Obsolete("此属性与此类无关"),
        Browsable(false)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set { useCustomTheme = value; this.SetControlTheme(); }
        }

        /// <summary>
        /// Write-only. It stores the theme and re-applies it, which has an effect only while
        /// CustomTheme is true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false),
        Obsolete("此属性与此类无关")]
        public HSControl_THEME HSTheme
        {
            set { this.hsTheme = value; this.SetControlTheme(); }
        }
        /// <summary>
        /// Free-form value that the designer edits as a string through StringConverter.
        /// </summary>
        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("获取或设置TagEx的值"),
        DefaultValue(null), Category("Data"),
        TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        /// <summary>
        /// Only stores the flag; OnKeyDown, OnKeyPress and WndProc read it on each event, so a
        /// change takes effect from the next input.
        /// </summary>
        [DefaultValue(false)]
        [Description("控制能否更改日期控件的文本。")]
        [HSCategory()]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                }
            }
        }
        #endregion

        #region  Alnonex特定事件
        /// <summary>
        /// Steps the year only in a year-only up-down picker (ShowUpDown, Custom format,
        /// CustomFormat "yyyy"). With a check box shown, it acts only while Checked. Each wheel
        /// event moves exactly one year, whatever the size of Delta. The bounds tests are strict,
        /// so a value exactly one year from MaxDate or MinDate is not moved. base.OnMouseWheel runs
        /// first, so MouseWheel handlers see the old value.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (this.ShowUpDown && this.Format == System.Windows.Forms.DateTimePickerFormat.Custom && this.CustomFormat == "yyyy")
            {
                if (this.ShowCheckBox)
                {
                    if (Checked)
                    {
                        if (e.Delta > 0)
                        {
                            if (this.Value.AddYears(1) < this.MaxDate)
                            {
                                this.Value = this.Value.AddYears(1);
                            }
                        }
                        else if ((e.Delta < 0))
                        {
                            if (this.Value.AddYears(-1) > this.MinDate)
                            {
                                this.Value = this.Value.AddYears(-1);
                            }
                        }
                    }
                }
                else
                {
                    if (e.Delta > 0)
                    {
                        if (this.Value.AddYears(1) < this.MaxDate)
                        {
                            this.Value = this.Value.AddYears(1);
                        }
                    }
                    else if ((e.Delta < 0))
                    {
                        if (this.Value.AddYears(-1) > this.MinDate)
                        {
                            this.Value = this.Value.AddYears(-1);
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click gives the picker the keyboard, so typed digits and Up/Down reach the part
            // clicked. (Windows' own picker takes focus on a click; Mono's moves focus on a click
            // only while its window already holds it, and otherwise only once its calendar closes.)
            this.Focus();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// While read-only, keys flagged by IsReadOnlyKey are marked handled and never reach base,
        /// so KeyDown subscribers are not raised for them; all other keys pass through.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)   //只读控制
        {
            if (this.readOnly && ReadOnlyUtility.IsReadOnlyKey(e.KeyData))
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        /// <summary>
        /// While read-only, every character is swallowed without any key filtering, and KeyPress
        /// subscribers are not raised.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)   //只读控制
        {
            if (this.readOnly == true)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
        #endregion

        #region 低频率控件处理控件句柄机制

        /// <summary>
        /// Does nothing if a handle already exists. Any exception from base.CreateHandle is
        /// swallowed, and if there is still no handle afterwards it falls back to RecreateHandle.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void CreateHandle()
        {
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
                        this.RecreateHandle();
                }
            }
        }
        #endregion

        #region 只读控制重写消息
        /// <summary>
        /// In read-only mode the focus check comes before the block check, so a single message can
        /// both focus the control and be dropped before the base picker sees it.
        /// </summary>
        protected override void WndProc(ref Message m)   //只读控制
        {
            if (readOnly)
            {
                if (ReadOnlyUtility.IsFocusOnReadOnlyMouseMessage(m.Msg))
                {
                    this.Focus();
                }
                if (ReadOnlyUtility.IsReadOnlyMouseMessage(m.Msg))
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }
        #endregion

        #region IHSControlValidate 成员
        /// <summary>
        /// Passes with an empty errorMsg when no HSValidating handler is attached. Otherwise a new
        /// args object with Result true goes to the handlers, and whatever Result and ErrorMessage
        /// they leave is returned.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool result = true;

            if (result && this.hsValidating != null)
            {
                HSValidatingEventArgs args = new HSValidatingEventArgs(true);
                this.hsValidating(this, args);
                result = args.Result;
                errorMsg = args.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Raises HSValidated every time it is called, unlike the cyclic path below.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (this.hsValidated != null)
                this.hsValidated(this, HSValidatedEventArgs.Empty);
        }

        /// <summary>
        /// Forwards to the public event, so subscribers through either interface or directly share
        /// one handler list.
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
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        /// <summary>
        /// The private setter invalidates on every assignment, even an unchanged one.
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
                isValid = value;
                this.Invalidate();
            }
        }

        #endregion

        #region IHSCyclicValidateParticipant 成员

        /// <summary>
        /// Runs the same check as IHSControlValidate.DoValidate. Only on success does it record the
        /// current Value; a failure keeps the previous record.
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
        /// HSValidated is raised only while validatedValuePair.ValidatedValueChanged is true.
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

        #region IHSCyclicValidateSponsor 成员

        /// <summary>
        /// Lets a cyclic validator ask whether this control starts a cycle and subscribe to its
        /// GotFocus and Validating events.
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
        /// Clears only the recorded validated value; Value and the displayed date are left as they
        /// are.
        /// </summary>
        public new void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// Sets Value to the current local time, then clears the record. If now lies outside
        /// MinDate–MaxDate, the Value setter throws before Reset runs.
        /// </summary>
        public new void Clear()
        {
            this.Value = System.DateTime.Now;
            this.Reset();
        }
        #region 校验事件机制
        /// <summary>
        /// Private backing delegates; the public HSValidated and HSValidating events and both
        /// interfaces add and remove handlers here.
        /// </summary>
        private event EventHandler<HSValidatedEventArgs> hsValidated;
        private event EventHandler<HSValidatingEventArgs> hsValidating;
        [Description("校验成功后事件"), Category("Action")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            add { this.hsValidated += value; }
            remove { this.hsValidated -= value; }
        }
        [Description("校验事件"), Category("Action")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            add { this.hsValidating += value; }
            remove { this.hsValidating -= value; }
        }

        /// <summary>
        /// Only stored here; validators read it through IHSControlValidate.EnableInstantValidation.
        /// </summary>
        [Description("是否启用控件即时校验,默认启用校验"), DefaultValue(true), Browsable(false)]
        public bool EnableInstantValidation
        {
            get { return this.enableInstantValidation; }
            set
            {
                if (enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// Read by the cyclic validator through
        /// IHSCyclicValidateParticipant.EnableSkipCyclicValidate.
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验"), DefaultValue(false)]
        public bool EnableSkipCyclicValidate
        {
            get { return this.enableSkipCyclicValidate; }
            set
            {
                if (enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Internal and hidden; read only through
        /// IHSCyclicValidateSponsor.EnableFireCyclicValidate.
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验"), DefaultValue(true), Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            get { return this.enableFireCyclicValidate; }
            set
            {
                if (enableFireCyclicValidate != value)
                {
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Exposed to the cyclic validator through
        /// IHSCyclicValidateParticipant.IsFocusErrorControl.
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get { return this.isFocusErrorControl; }
            set
            {
                if (isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }
        #endregion

        #region 跳转控制
        /// <summary>
        /// This one flag answers all three IHSSkipSupport queries for Enter, Up and Down.
        /// </summary>
        bool isSkipNextControl = true;                         //是否跳转下一控件
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。"), Browsable(true), DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }

        #endregion
        #region IHSSkipSupport 成员

        /// <summary>
        /// Enter, Up and Down all return the same IsSkipNextControl value.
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
        /// These explicit members forward to the Control properties of the same name.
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
    }
}

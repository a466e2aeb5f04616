/*
 * Builds a labelled slider from a caption panel docked left, a track bar filling the rest, and a
 * unit label plus an optional lock label docked right; most public properties simply read or write
 * those child controls. The control takes part in the framework's validation through several
 * interfaces, all of which run the same HSValidating and HSValidated handlers held in this class.
 * The constructor's order matters: children must exist before handlers are hooked and validators
 * built, the inner track bar's own instant and cyclic validation are switched off, and the static
 * theme colours are applied last. Any explicit colour setter switches CustomTheme off so later
 * theme changes leave those colours alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsLabelTrackerBar
    /// </summary>
    [ToolboxBitmap(typeof(hsLabelTrackerBar), "Other.hsTrackBar.bmp")]
    [DefaultProperty("LabelText"), DefaultEvent("ValueChanged")]
    [Designer(typeof(LabelInputDesigner)), DesignTimeVisible(true), ToolboxItem(true), ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public partial class hsLabelTrackerBar : InputUserControl, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
    {
        #region 字段
        /// <summary>
        /// Backing field for IsLeftLabel; false matches the designer, which docks the caption label
        /// to the right of its panel.
        /// </summary>
        private bool isLeftLabel = false;

        /// <summary>
        /// Built in the constructor with this control as its only argument; nothing else in the
        /// class reads it.
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;
        /// <summary>
        /// Built with both this control and the inner track bar, so it is created only after
        /// InitializeComponent has made hsTrackBar1.
        /// </summary>
        private HSControlValidator ctrlValidator;
        /// <summary>
        /// Set through the SetValid method of either validation interface, always via the IsValid
        /// setter so the control repaints.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Shared delegate store behind the public HSValidated event; the explicit interface events
        /// add to and remove from this same field.
        /// </summary>
        private EventHandler<HSValidatedEventArgs> hsValidatedHandler;
        /// <summary>
        /// Shared delegate store behind HSValidating; DoValidate reads it to decide the result,
        /// whichever route a handler was added by.
        /// </summary>
        private EventHandler<HSValidatingEventArgs> hsValidatingHandler;
        private bool enableSkipCyclicValidate = false;
        private bool isFocusErrorControl = false;
        /// <summary>
        /// Called from hsTrackBar1_ValueChanged, so subscribers see this control as the sender
        /// rather than the inner track bar.
        /// </summary>
        private EventHandler valueChangedHandler;
        private bool enableInstantValidation = true;
        private bool enableFireCyclicValidate = true;
        /// <summary>
        /// Holds the value recorded by the last successful cyclic validation; Reset and Clear clear
        /// it, and cyclic DoValidated asks it whether that value changed.
        /// </summary>
        private ValidatedValuePair<Int32> validatedValuePair = new ValidatedValuePair<Int32>();
        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置标签区域的宽度。
        /// </summary>       
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        [Category("Data")]
        public int LabelWidth
        {
            // The left panel's width is the caption area; the track-bar panel fills what remains,
            // e.g. 220 - 70 = 150 pixels in the designer layout.
            get { return pnlLeft.Width; }
            set
            {
                // Negative widths throw; zero is accepted and leaves no room for the caption.
                if (value < 0) throw new ArgumentOutOfRangeException("value", "标签区域的宽度不能小于0。");
                if (value != pnlLeft.Width)
                    pnlLeft.Width = value;
            }
        }

        /// <summary>
        /// 获取跟踪条区域的宽度。
        /// </summary>
        [DefaultValue(150)]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TrackBarWidth
        {
            // Read-only in effect: the width follows from the control width minus LabelWidth, so
            // it cannot be set on its own.
            get { return hsPanel1.Width; }
            set
            {
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [DefaultValue(false), Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [HSCategory]
        internal bool IsLeftLabel
        {
            get { return this.isLeftLabel; }
            set
            {
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                    // Left docking pushes the caption text to the panel's left edge; right docking
                    // keeps it next to the track bar.
                    this.hsLabel1.Dock = this.isLeftLabel ? DockStyle.Left : DockStyle.Right;
                }
            }
        }

        #region IHSControlValidate接口

        /// <summary>
        /// Starts as valid with an empty message; if any HSValidating handler is attached, one args
        /// object created with true is passed to all of them and its final Result and ErrorMessage
        /// become the outcome. With no handler the control always passes.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = string.Empty;
            bool result = true;
            if (result && hsValidatingHandler != null)
            {
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                hsValidatingHandler(this, e);
                result = e.Result;
                errorMsg = e.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Raises HSValidated with the shared empty args; does nothing when no handler is attached.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (hsValidatedHandler != null)
            {
                hsValidatedHandler(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// Both explicit interface events forward to the public events, so a handler added here
        /// lands in the same delegate field.
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add { HSValidating += value; }
            remove { HSValidating -= value; }
        }

        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { HSValidated += value; }
            remove { HSValidated -= value; }
        }

        /// <summary>
        /// Goes through the private IsValid setter so the validity change is followed by a repaint.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidateParticipant接口
        /// <summary>
        /// Reuses the plain validation and, only on success, records the current Value; a failed
        /// validation leaves the previously recorded value in place.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result)
            {
                validatedValuePair.SetValidatedValue(this.Value);
            }
            return result;
        }

        /// <summary>
        /// Unlike the IHSControlValidate path, HSValidated is raised here only when
        /// validatedValuePair reports ValidatedValueChanged as true.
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
            IsValid = isValid;
        }

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return EnableSkipCyclicValidate; }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return IsFocusErrorControl; }
        }

        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add { HSValidating += value; }
            remove { HSValidating -= value; }
        }

        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add { HSValidated += value; }
            remove { HSValidated -= value; }
        }
        #endregion

        #region IHSCyclicValidateSponsor接口
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return EnableFireCyclicValidate; }
        }

        /// <summary>
        /// The sponsor sees the GotFocus and Validating events of this user control itself, not
        /// those of the inner track bar.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add { base.GotFocus += value; }
            remove { base.GotFocus -= value; }
        }

        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { base.Validating += value; }
            remove { base.Validating -= value; }
        }
        #endregion

        /// <summary>
        /// 获取或者设置当前控件是不是校验通过
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            // IsValid can only be changed from inside the class; the two SetValid implementations
            // are the routes in.
            get { return this.isValid; }
            private set
            {
                this.isValid = value;
                // No equality check, so every assignment repaints, even when the validity stays
                // the same.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 重置验证时的值。
        /// </summary>
        public void Reset()
        {
            // Clears only the recorded validated value; the slider position is untouched.
            validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清除控件的显示。
        /// </summary>
        public void Clear()
        {
            // Moves the slider to the track bar's current Minimum, then forgets the recorded
            // validated value.
            hsTrackBar1.Value = hsTrackBar1.Minimum;
            this.Reset();
        }
        #endregion

        #region Event
        /// <summary>
        /// 校验成功后事件
        /// </summary>
        [Description("校验成功后事件")]
        [Category("Action")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            // Handlers land in the field that DoValidated invokes.
            add { hsValidatedHandler += value; }
            remove { hsValidatedHandler -= value; }
        }

        /// <summary>
        /// 校验事件
        /// </summary>
        [Description("校验事件")]
        [Category("Action")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            // Handlers land in the field that DoValidate invokes to produce its result and error
            // text.
            add { hsValidatingHandler += value; }
            remove { hsValidatingHandler -= value; }
        }

        /// <summary>
        /// 是否启用控件即时校验,默认启用校验
        /// </summary>
        [DefaultValue(true), Browsable(false)]
        [Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation
        {
            // The constructor turns instant validation off on the inner track bar; this composite
            // flag, true by default, is what IHSControlValidate reports.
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
        /// 当控件在循环校验列队中时候，是否跳过循环校验
        /// </summary>
        [DefaultValue(false), Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        public bool EnableSkipCyclicValidate
        {
            // Reported to the cyclic validator through
            // IHSCyclicValidateParticipant.EnableSkipCyclicValidate.
            get { return enableSkipCyclicValidate; }
            set
            {
                if (enableSkipCyclicValidate != value)
                    enableSkipCyclicValidate = value;
            }
        }

        /// <summary>
        /// 当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验
        /// </summary>
        [DefaultValue(true), Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            // Internal and hidden from the designer; exposed to the cyclic validator through
            // IHSCyclicValidateSponsor.
            get { return enableFireCyclicValidate; }
            set
            {
                if (enableFireCyclicValidate != value)
                    enableFireCyclicValidate = value;
            }
        }

        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        [DefaultValue(false), Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl 
        {
            // Reported to the cyclic validator through
            // IHSCyclicValidateParticipant.IsFocusErrorControl.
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
        /// 当Value属性值更改时发生
        /// </summary>
        [Description("当Value属性值更改时发生"), Category("Action"), Browsable(true)]
        public event EventHandler ValueChanged
        {
            // Subscribers are stored here and called by the forwarder with this control as sender.
            add { this.valueChangedHandler += value; }
            remove { this.valueChangedHandler -= value; }
        }

        #endregion
        public hsLabelTrackerBar()
        {
            InitializeComponent();
            // The designer gives the unit label zero width, so its width is recomputed from its
            // text every time the text changes.
            lblUnit.TextChanged +=   lblUnit_TextChanged;

            // The inner track bar's own instant validation is off; the composite's
            // EnableInstantValidation is what the interface exposes instead.
            hsTrackBar1.EnableInstantValidation = false;

            this.ctrlValidator = new HSControlValidator(this, this.hsTrackBar1);
            hsTrackBar1.ValueChanged += new EventHandler(hsTrackBar1_ValueChanged);
            // The inner track bar does not start cyclic validation; the sponsor interface exposes
            // this control's own focus and validating events instead.
            hsTrackBar1.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);
            // Returns at once here because lock mode starts off; EnableLockMode calls it again
            // when the mode is switched on.
            ChangeImgForLabelLock();
            // Applied last so the child controls already exist when their defaults and colours are
            // set.
            InitDefault();
        }

        #region 事件转发

        /// <summary>
        /// Forwards the track bar's change with this control as sender and the original event args.
        /// </summary>
        private void hsTrackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (this.valueChangedHandler != null)
                this.valueChangedHandler(this, e);
        }

        /// <summary>
        /// 在更改控件的启用状态时发生。
        /// </summary>
        [Category("Action"), Browsable(true)]
        [Description("在更改控件的启用状态时发生")]
        public new event EventHandler EnabledChanged
        {
            // Hides the base event and subscribes straight to the inner track bar, so handlers
            // receive the track bar as sender and fire when the Enabled property below changes it.
            add { this.hsTrackBar1.EnabledChanged += value; }
            remove { this.hsTrackBar1.EnabledChanged -= value; }
        }

        #endregion

        #region 设置样式相关
        /// <summary>
        /// 初始化默认样式属性
        /// </summary>
        private void InitDefault()
        {
            // Writes base.BackColor directly because the public BackColor setter would switch
            // CustomTheme off.
            base.BackColor = ControlTheme.Static_LabelTrackerBar_BackColor;
            base.ForeColor = ControlTheme.Static_LabelTrackerBar_ForeColor;

            lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;
            // The caption label and track bar reset their own default styles.
            hsLabel1.InitDefault();
            hsTrackBar1.InitDefault();
        }

        /// <summary>
        /// 根据主题设置控件属性
        /// </summary>
        private void SetControlTheme()
        {
            // With CustomTheme off nothing is changed, so colours set by hand are kept.
            if (this.CustomTheme)
            {
                if (DesignMode)
                {
                    // In the designer the static defaults are shown instead of looking up a theme.
                    InitDefault();
                }
                else
                {
                    ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                    // An unknown theme leaves every colour as it was.
                    if (theme == null) return;
                    base.BackColor = theme.LabelTrackerBar_BackColor;
                    base.ForeColor = theme.LabelTrackerBar_ForeColor ;
                    lblUnit.BackColor = theme.UnitBackColor;
                    lblUnit.ForeColor = theme.UnitForeColor;
                }
            }
        }

        #endregion

        #region 重写基类/实现接口
        /// <summary>
        /// Backing field for CustomTheme; true by default, matching the DefaultValue attribute.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// 是否启用自定义样式。
        /// </summary>
        [DefaultValue(true), Category("Data"), Description("是否启用系统主题样式")]
        public override bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                if (useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    // The flag is pushed to the caption label and track bar before this control
                    // reapplies its own colours; turning it off does not restore any colour, since
                    // SetControlTheme then returns early.
                    this.hsLabel1.CustomTheme = value;
                    this.hsTrackBar1.CustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }

        /// <summary>
        /// 获取或设置当前控件的风格主题。
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // There is no equality check, so every assignment stores the theme, pushes it to
                // both children and reapplies the colours.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsTrackBar1.HSTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 控制能否更改跟踪条控件的刻度值。
        /// </summary>
        [Description("控制能否更改跟踪条控件的刻度值。"), DefaultValue(false), HSCategory]
        public bool ReadOnly
        {
            // Read-only state belongs entirely to the inner track bar.
            get { return this.hsTrackBar1.ReadOnly; }
            set { this.hsTrackBar1.ReadOnly = value; }
        }

        /// <summary>
        /// 获取或设置LabelTrackerBar的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent"), Category("Data")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Assigning an equal colour returns early and keeps CustomTheme; a different
                // colour turns CustomTheme off here and on both children, so later HSTheme changes
                // no longer overwrite it. The other colour properties below follow the same rule.
                if (base.BackColor == value)
                    return;
                base.BackColor = value;
                CustomTheme = false;
            }
        }
        /// <summary>
        /// 获取或设置Label的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText"), Description("获取或设置Label的字体颜色"), Category("Data")]
        public Color LabelForeColor
        {
            get
            {
                return this.hsLabel1.ForeColor;
            }
            set
            {
                if (this.hsLabel1.ForeColor == value)
                    return;
                this.hsLabel1.ForeColor = value;
                CustomTheme = false;
            }
        }
        /// <summary>
        /// 获取或设置Label的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent"), Description("获取或设置Label的背景色"), Category("Data")]
        public Color LabelBackColor
        {
            get
            {
                return this.hsLabel1.BackColor;
            }
            set
            {
                if (this.hsLabel1.BackColor == value)
                    return;
                this.hsLabel1.BackColor = value;
                CustomTheme = false;
            }
        }
        /// <summary>
        /// 获取或设置TrackBar的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Window"), Description("获取或设置TrackBar的背景色"), Category("Data")]
        public Color TrackBarBackColor
        {
            get
            {
                return hsTrackBar1.BackColor;
            }
            set
            {
                if (this.hsTrackBar1.BackColor == value)
                    return;
                this.hsTrackBar1.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// TrackBar不可使用时的背景色。
        /// </summary>
        [Description("TrackBar不可使用时的背景色。"), DefaultValue(typeof(Color), "236,236,236"), HSCategory]
        public Color DisabledTrackBarBackColor
        {
            // The colour used when the track bar is disabled is stored on the track bar itself.
            get { return this.hsTrackBar1.DisabledBackColor; }
            set
            {
                if (this.hsTrackBar1.DisabledBackColor == value)
                    return;
                this.hsTrackBar1.DisabledBackColor = value;
                CustomTheme = false;
            }
        }
        /// <summary>
        /// 获取或设置LabelUnit的背景色
        /// </summary>
        [Description("获取或设置LabelUnit的背景色"), DefaultValue(typeof(Color), "GradientInactiveCaption"), Category("Data")]
        public Color LabelUnitBackColor
        {
            get { return this.lblUnit.BackColor; }
            set
            {
                if (this.lblUnit.BackColor == value)
                    return;
                this.lblUnit.BackColor = value;
                CustomTheme = false;
            }
        }
        /// <summary>
        /// 获取或设置LabelUnit的字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "DeepPink"), Description("获取或设置LabelUnit的字体颜色"), Category("Data")]
        public Color LabelUnitForeColor
        {
            get { return this.lblUnit.ForeColor; }
            set
            {
                if (this.lblUnit.ForeColor == value)
                    return;
                this.lblUnit.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [Description("获取或设置Label的字体"), DefaultValueFont(null), Category("Data")]
        public Font LabelFont
        {
            get { return hsLabel1.Font; }
            set
            {
                // A null font is ignored and the caption keeps its font; unlike the colour
                // setters, a font change leaves CustomTheme on.
                if (value == null)
                    return;
                hsLabel1.Font = value;
            }
        }
        /// <summary>
        /// 获取或设置控件是否可用
        /// </summary>
        [DefaultValue(true), Localizable(false)]
        public new bool Enabled
        {
            // Enabled is read from the track bar, and the setter never changes the user control's
            // own Enabled, so the lock label stays enabled and clickable while the slider is
            // disabled.
            get { return hsTrackBar1.Enabled; }
            set {
                hsTrackBar1.Enabled = value;
                hsLabel1.Enabled = value;
                // A disabled control also stops being a tab stop.
                this.TabStop = value;
                // Refreshes the lock image so it matches the new state.
                ChangeImgForLabelLock();
            }
        }
        /// <summary>
        /// 获取一个值，该值指示该控件是否具有输入焦点。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            get
            {
                // Focus is reported for the inner track bar only, which is where Focus() sends it.
                return hsTrackBar1.Focused;
            }
        }

        private object tagEx = null;
        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [Description("获取或设置TagEx的值"), DefaultValue(null), TypeConverter(typeof(StringConverter)), Category("Data")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        /// <summary>
        /// 获取或设置Label的文本
        /// </summary>
        [Description("获取或设置Label的文本"), Category("Data")]
        public string LabelText
        {
            get
            {
                // When the caption ends with the connector, compared ignoring case, it is removed,
                // e.g. "Speed:" with ":" gives "Speed"; an empty connector returns the caption
                // unchanged.
                if (!string.IsNullOrEmpty(connectors))
                {
                    if (hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase))
                    {
                        return hsLabel1.Text.Remove(hsLabel1.Text.Length - connectors.Length, connectors.Length);
                    }
                }
                return hsLabel1.Text;
            }
            set
            {
                // The current connector is always appended, e.g. "Speed" becomes "Speed:"; a null
                // value leaves just the connector.
                hsLabel1.Text = value + Connectors;
            }
        }

        private string connectors = ":";
        /// <summary>
        /// 获取或设置标签和输入框之间的的连接符
        /// </summary>
        [Description("获取或设置标签和输入框之间的的连接符"), Category("Data"), DefaultValue(":")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        public string Connectors
        {
            get
            {
                return connectors;
            }
            set
            {
                if (connectors == value)
                    return;
                // With no previous connector there is nothing to strip, so the new one is only
                // appended.
                if (string.IsNullOrEmpty(connectors))
                {
                    hsLabel1.Text += value;
                }
                else
                {
                    // A trailing old connector is replaced, e.g. "Speed:" changing ":" to " ="
                    // gives "Speed =".
                    if (hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase))
                    {
                        hsLabel1.Text = hsLabel1.Text.Remove(hsLabel1.Text.Length - connectors.Length, connectors.Length) + value;
                    }
                    else
                    {
                        // If the caption no longer ends with the old connector, the new one is
                        // appended without removing anything.
                        hsLabel1.Text += value;
                    }
                }
                // Stored only after the caption has been rewritten, because the rewrite needs the
                // old connector.
                connectors = value;
                hsLabel1.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置TrackBar的单位。
        /// </summary>
        [Description("获取或设置TrackBar的单位"), Category("Data"), DefaultValue("")]
        public string TrackBarUnit
        {
            get { return lblUnit.Text; }
            // Setting the unit text triggers lblUnit_TextChanged, which resizes the unit label and
            // so narrows or widens the track bar area.
            set { lblUnit.Text = value; }
        }

        /// <summary>
        /// 获取或设置LabelUnit的字体。
        /// </summary>
        [Description("获取或设置LabelUnit的字体"), DefaultValueFont(null), Category("c")]
        public Font LabelUnitFont
        {
            get { return lblUnit.Font; }
            set { lblUnit.Font = value; }
        }

        /// <summary>
        /// 获取或设置此 System.Windows.Form.TrackBar 使用的范围的上限。
        /// </summary>
        [Description("获取或设置此TrackBar使用的范围的上限"), DefaultValue(10), Category("Data")]
        public int Maximum
        {
            // Range, tick and step properties pass straight through to the inner track bar, which
            // holds the values.
            get { return hsTrackBar1.Maximum; }
            set { hsTrackBar1.Maximum = value; }
        }

        /// <summary>
        /// 获取或设置此 System.Windows.Form.TrackBar 使用的范围的下限。
        /// </summary>
        [Description("获取或设置此TrackBar使用的范围的下限"), DefaultValue(0), Category("Data")]
        public int Minimum
        {
            get { return hsTrackBar1.Minimum; }
            set { hsTrackBar1.Minimum = value; }
        }

        /// <summary>
        /// 获取或设置一个值，该值指定控件上绘制的刻度之间的增量。
        /// </summary>
        [Description("获取或设置一个值，该值指定控件上绘制的刻度之间的增量"), DefaultValue(1), Category("Data")]
        public int TickFrequency
        {
            get { return hsTrackBar1.TickFrequency; }
            set { hsTrackBar1.TickFrequency = value; }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示如何显示跟踪条上的刻度线。
        /// </summary>
        [Description("获取或设置一个值，该值指示如何显示跟踪条上的刻度线"), DefaultValue(TickStyle.BottomRight), Category("Data")]
        public TickStyle TickStyle
        {
            get { return hsTrackBar1.TickStyle; }
            set { hsTrackBar1.TickStyle = value; }
        }

        /// <summary>
        /// 滑块为响应鼠标单击或 Page Up 和 Page Down 键而移动的位置数。
        /// </summary>
        [Description("滑块为响应鼠标单击或Page Up和Page Down键而移动的位置数"), DefaultValue(5)]
        public int LargeChange
        {
            get { return hsTrackBar1.LargeChange; }
            set { hsTrackBar1.LargeChange = value; }
        }

        /// <summary>
        /// 滑块为响应键盘输入（箭头键）而移动的位置数。
        /// </summary>
        [Description("滑块为响应键盘输入（箭头键）而移动的位置数"), DefaultValue(1)]
        public int SmallChange
        {
            get { return hsTrackBar1.SmallChange; }
            set { hsTrackBar1.SmallChange = value; }
        }

        /// <summary>
        /// 获取或设置表示跟踪条上滚动框的当前位置的数值。
        /// </summary>
        [Description("获取或设置表示跟踪条上滚动框的当前位置的数值"), Bindable(true), DefaultValue(0), Category("Data")]
        public int Value
        {
            get
            {
                // The slider position lives on the inner track bar; its ValueChanged is what
                // ValueChanged forwards.
                return hsTrackBar1.Value;
            }
            set
            {
                hsTrackBar1.Value = value;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // In the designer the height snaps back to PreferredHeight after every resize, so only
            // the width can be changed there.
            if (DesignMode)
            {
                base.Height = base.PreferredHeight;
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
                // The location is saved and restored around the font change, so a change of font
                // does not leave the control at a new position.
                Point p = this.Location;
                base.Font = value;
                this.Location = p;
            }
        }

        public override bool Focus()
        {
            // Focus goes to the inner track bar, matching the Focused property.
            return hsTrackBar1.Focus();
        }

        protected override void CreateHandle()
        {
            // Runs only when no handle exists yet; any exception from creating it is swallowed,
            // and if there is still no handle afterwards RecreateHandle is called.
            if (!IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch { }
                finally
                {
                    if (!IsHandleCreated)
                        RecreateHandle();
                }
            }
        }

        protected override Control[] GetInputControls()
        {
            // Only the track bar is reported as an input control; the caption, unit and lock
            // labels are excluded.
            return new Control[] { hsTrackBar1 };
        }

        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
            base.SetInputToolTip(toolTip, caption);
            // Besides what the base sets, the same tooltip text is attached to the lock label.
            toolTip.SetToolTip(this.lblLock, caption);
        }

        /// <summary>
        /// One flag drives all three IHSSkipSupport properties: Enter, Up and Down skipping are
        /// turned on or off together.
        /// </summary>
        private bool isSkipNextControl = true;
        /// <summary>
        /// 获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。"), Browsable(true), DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get { return isSkipNextControl; }
            set { isSkipNextControl = value; }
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
        /// Exposes the Control.IsHandleCreated state through the framework interface.
        /// </summary>
        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        #endregion

        private bool enableLockMode = false;
        /// <summary>
        /// 获取或者设置是否启用锁定模式
        /// </summary>
        [Description("获取或者设置是否启用锁定模式")]
        [Browsable(true)]
        [Localizable(false)]
        [DefaultValue(false)]
        public bool EnableLockMode
        {
            get
            {
                return enableLockMode;
            }
            set
            {
                // There is no equality check; the image is refreshed before the lock label becomes
                // visible, so it appears with the image for the current state.
                enableLockMode = value;
                ChangeImgForLabelLock();
                this.lblLock.Visible = enableLockMode;
            }
        }

        #region 锁定按钮
        private void ChangeImgForLabelLock()
        {
            // With lock mode off the image is left as it is; switching the mode on calls this
            // method again so the image catches up.
            if (!enableLockMode)
            {
                return;
            }
            // Enabled here is the track bar's state: an enabled slider shows the Lock images and a
            // disabled one the UnLock images, and hovering chooses the Enter variant over the
            // Leave variant.
            if (this.Enabled)
            {
                this.lblLock.Image = isEnterLockLabel ? Resources.LockEnter : Resources.LockLeave;
            }
            else
            {
                this.lblLock.Image = isEnterLockLabel ? Resources.UnLockEnter : Resources.UnLockLeave;
            }
        }
        /// <summary>
        /// Set and cleared by the lock label's mouse enter and leave handlers, and read to choose
        /// the hover image.
        /// </summary>
        private bool isEnterLockLabel = false;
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
            // Toggles through the Enabled property, which flips the track bar, caption and tab
            // stop and refreshes the lock image.
            this.Enabled = !this.Enabled;
        }
        private void lblUnit_TextChanged(object sender, EventArgs e)
        {

            // The unit label is measured with its own font; it is docked right, so widening it
            // takes width from the filling track bar.
            Size size = TextRenderer.MeasureText(lblUnit.Text, lblUnit.Font);

            // One extra pixel is added to the measured width.
            this.lblUnit.Width = size.Width + 1;
        }

        #endregion
    }
}

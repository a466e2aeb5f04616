/*
 * Combines a caption label on a left panel with a domain up-down editor, an optional lock icon and
 * a unit label into one input control. Most public properties forward straight to these child
 * controls. The colour setters switch CustomTheme off so that a later theme change does not
 * overwrite a hand-set colour. Validation runs through two helpers built in the constructor, an
 * HSControlValidator and an HSCyclicValidator, which reach this control through its explicit
 * interface members; those members raise HSValidating, read Result and ErrorMessage back, and
 * raise HSValidated. The caption stores its text with the connector appended, and LabelText strips
 * that connector off again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Drawing.Drawing2D;

using Alnonex.Framework.EvviTor.Properties;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.EvviTor
{
	/// <summary>
	/// 集合标签框，标签与输入框之间带连接符，用于帮助用户输入文本信息。具有自带的两个内标签。完整的Labeled的操作和属性。
	/// </summary>
    /// <example>
    /// <code lang="CS">
    /// <![CDATA[
    /// this.Controls.Add(new hsLabelDomainUpDown());
    /// ]]>
    /// </code>
    /// </example>
    [Designer(typeof(LabelInputDesigner))]
    [DefaultProperty("LabelText")]
    [DefaultEvent("SelectedItemChanged")]
    [ToolboxBitmap(typeof(hsLabelDomainUpDown), "Label.hsLabelDomainUpDown.bmp")]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsLabelDomainUpDown : InputUserControl, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateParticipant, IHSCyclicValidateSponsor, IHSSkipSupport
	{
        /// <summary>
        /// Holds the value that last passed the cyclic DoValidate. The participant DoValidated asks
        /// it whether that value changed, and Reset clears it.
        /// </summary>
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        /// <summary>
        /// Starts false to match the DockStyle.Right that InitializeComponent gives hsLabel1, so by
        /// default the caption sits against the editor.
        /// </summary>
        private bool isLeftLabel = false;   // 左侧Label位置标记
        
        #region 私有成员

        // 默认值
        private const string DefaultValue = null;
        /// <summary>
        /// These constants feed the DefaultValue attributes below. Each backing field is
        /// initialised to the same value so that the designer's notion of a default matches the
        /// real starting state.
        /// </summary>
        private const bool DefaultEnableLockMode = false;
        private const bool DefaultEnableInstantValidation = true;
        private const bool DefaultEnableSkipCyclicValidate = false;
        private const bool DefaultEnableFireCyclicValidate = true;
        private const bool DefaultIsFocusErrorControl = false;
        private const bool DefaultUseCustomTheme = true;
        /// <summary>
        /// Backs IsSkipNextControl and, through it, all three IHSSkipSupport flags.
        /// </summary>
        private bool isSkipNextControl = true;
       

        // 自定义验证
        private HSCyclicValidator hsCyclicValidator;
        // 控件验证器
        private HSControlValidator ctrlValidator;

        // 事件
        private EventHandler<HSValidatedEventArgs> onValidated;
        /// <summary>
        /// The public events and both explicit interface event forms add to these two delegates. A
        /// handler registered through any of them is therefore invoked by the IHSControlValidate
        /// DoValidate and DoValidated below.
        /// </summary>
        private EventHandler<HSValidatingEventArgs> onValidating;

        /// <summary>
        /// Written only through the IsValid setter, which the validation helpers reach via
        /// SetValid.
        /// </summary>
        private bool isValid;   // 是否校验正确
        private bool enableInstantValidation = true;    // 是否启用无焦点自动即时校验, 默认启用校验
        private bool enableSkipCyclicValidate;  // 是否启用跳过无用的循环校验, 默认不跳过校验
        private bool enableFireCyclicValidate = true;  // 是否将当前控件作为循环校验的引发控件
        private bool isFocusErrorControl;   // 校验错误的时候是否通过编辑框获取焦点
        private bool enableLockMode;    // 启用锁定模式
        private bool isEnterLockLabel; // 是否进入label lock控件。默认为false。

        /// <summary>
        /// Free-form extra data exposed by TagEx; nothing in this control reads it.
        /// </summary>
        private object tagEx;   // 附加信息标记        

        /// <summary>
        /// Appended to the caption text. For example, LabelText "Name" with ":" displays "Name:".
        /// LabelText and Connectors both rely on the label text ending with this value.
        /// </summary>
        private string connectors = ":";

        /// <summary>
        /// Raised from the inner editor's SelectedItemChanged handler, so subscribers see the inner
        /// editor as sender.
        /// </summary>
        EventHandler selectedItemChanged;
        /// <summary>
        /// Starts true to match DefaultUseCustomTheme. The CustomTheme setter acts only when the
        /// value actually changes.
        /// </summary>
        private bool useCustomTheme = true;
       

        #endregion 私有成员

        #region 构造方法

        /// <summary>
		/// 构造集合标签框
		/// </summary>
		public hsLabelDomainUpDown()
		{
           
            // Must run first, because every following line uses the child controls it creates.
            InitializeComponent();
          
            //界面控件的事件
            this.lblUnit.TextChanged += new EventHandler(lblUnit_TextChanged);
            
            // The inner editor's own instant validation is switched off. The HSControlValidator is
            // then built from this composite control together with the editor, so the HSValidating
            // handlers registered on this control are the ones it reaches.
            this.hsDomainUpDown1.EnableInstantValidation = false;
            this.ctrlValidator = new HSControlValidator(this, this.hsDomainUpDown1);

            // The inner editor is told not to start a cyclic validation itself. The
            // HSCyclicValidator is given this control, which implements both the sponsor and the
            // participant interfaces.
            this.hsDomainUpDown1.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // At construction enableLockMode is still false, so this call returns at once. The
            // lock image is set only once EnableLockMode is turned on.
            this.ChangeImgForLabelLock();

            // Applies the static theme colours last, after InitializeComponent, so that they
            // replace the designer-set colours of the control and its children.
            this.InitDefault();
        }

        #endregion 构造方法

        #region hsLabel和DomainUpDown的布局

        /// <summary>
        /// 标签区域的宽度，默认为70像素。
        /// </summary>
        /// <value>标签区域的宽度。</value>
        /// <exception cref="System.ArgumentOutOfRangeException">当属性值小于0时，抛出异常：标签区域的宽度不能小于0。</exception>
        [DefaultValue(70)]
        [Category("Data")]
        [Description("标签区域的宽度，默认为70像素。")]
        public int LabelWidth
        {
            get
            {
                // The label width is the width of pnlLeft, which is docked left and holds the
                // caption.
                return pnlLeft.Width;
            }
            set
            {
                // Negative widths are rejected. Zero is accepted and leaves no room for the
                // caption.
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

        /// <summary>
        /// 获取或者设编辑器的域宽
        /// </summary>
        /// <value>The text box width.</value>
        [DefaultValue(150)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DomainUpDownWidth
        {
            // Reports the width of hsPanel1, which fills whatever LabelWidth leaves free and
            // includes the lock and unit labels. The setter does nothing, so this width follows
            // only from the control width and LabelWidth; with the designer sizes it is 220 - 70 =
            // 150.
            get { return this.hsPanel1.Width; }
            set { }
        }
  
        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft, 若该属性的为false则使用DockRight。
        /// </summary>
        [DefaultValue(false), HSCategory(), Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        internal bool IsLeftLabel
        {
            get { return this.isLeftLabel; }
            set
            {
                // Docking the caption Left places it at the outer edge of pnlLeft. Docking it
                // Right places it next to the editor.
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                    this.hsLabel1.Dock = this.isLeftLabel ? DockStyle.Left : DockStyle.Right;
                }
            }
        }
       

        #endregion

        #region IHSControlValidate 成员

        /// <summary>
        /// 对控件值进行校验。（此方法在控件获取焦点时触发。）
        /// </summary>
        /// <param name="errorMsg">用于返回校验值的消息。</param>
        /// <returns>返回校验值是否成功。</returns>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            // Starts from success with an empty message, so a control with no HSValidating
            // handlers passes.
            errorMsg = "";
            bool result = true;
            if (result && onValidating != null)
            {
                // The arguments start with Result true, so a handler that leaves Result untouched
                // lets the value pass. All handlers share this one object, so the last write to
                // Result and ErrorMessage is the one returned.
                HSValidatingEventArgs hsVaildatingEventargs = new HSValidatingEventArgs(true);
                this.onValidating(this, hsVaildatingEventargs);
                result = hsVaildatingEventargs.Result;
                errorMsg = hsVaildatingEventargs.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// 在控件值校验结束后触发的方法。（此方法在控件失去焦点时触发。）
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            // HSValidated is raised only when a handler is attached, and it is passed
            // HSValidatedEventArgs.Empty.
            if (this.onValidated != null)
            {
                this.onValidated(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// 当控件值需要校验是触发的事件。
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            // Routed to the public HSValidating, so handlers added through the interface land in
            // onValidating.
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }

        /// <summary>
        /// 当控件值校验成功之后触发的事件。
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        /// <summary>
        /// 设置控件当前值是否校验通过。该方法由强制校验管理器调用，控件本身无法获知当前校验是否在有效。
        /// </summary>
        /// <param name="isValid">是否有效。</param>
        void IHSControlValidate.SetValid(bool isValid)
        {
            // Goes through the IsValid setter so that the control is also redrawn.
            this.IsValid = isValid;
        }

        /// <summary>
        /// 获取控件是否启用即时自动校验。该方法由强制校验管理器调用，控件本身还是无法获知是否和强制校验管理器绑定。
        /// </summary>
        bool IHSControlValidate.EnableInstantValidation
        {
            // Exposes the public EnableInstantValidation to the validation helper.
            get { return this.EnableInstantValidation; }
        }

        #endregion

        #region IHSCyclicValidateParticipant 成员

        /// <summary>
        /// 对控件值进行校验。（此方法强制校验管理器调用，当校验成功时不会触发HSValidated事件。）
        /// </summary>
        /// <param name="errorMsg">用于返回校验值的消息。</param>
        /// <returns>返回校验值是否成功。</returns>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Reuses the same handler-based check as the focus path. Only a passing value is
            // stored in validatedValuePair; a failing value leaves the last passing one in place.
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result) // 校验通过将最新的控件值存储到已经校验过了的值中
            {
                this.validatedValuePair.SetValidatedValue(this.Value);
            }
            return result;
        }
        /// <summary>
        /// 在控件值校验结束后触发的方法。（此方法强制校验管理器调用，只有当控件值发生改变的时候才会触发校验结束事件。）
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            // Whether HSValidated fires here depends on validatedValuePair, which the DoValidate
            // above updates and Reset clears.
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        /// <summary>
        /// 设置控件当前值是否校验通过。该方法由强制校验管理器调用，控件本身无法获知当前校验是否在有效。
        /// </summary>
        /// <param name="isValid">是否有效。</param>
        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        /// <summary>
        /// 获取一个值，该值指示控件是否设置为可以跳过强制校验。
        /// </summary>
        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            // Reads the public EnableSkipCyclicValidate.
            get { return this.EnableSkipCyclicValidate; }
        }

        /// <summary>
        /// 获取一个值，该值指示在校验失败的时候是否聚焦控件。
        /// </summary>
        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            // Reads the public IsFocusErrorControl.
            get { return this.IsFocusErrorControl; }
        }

        /// <summary>
        /// 当控件值需要校验是触发的事件。
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }

        /// <summary>
        /// 当控件值校验成功之后触发的事件。
        /// </summary>
        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        #endregion

        #region IHSCyclicValidateSponsor 成员

        /// <summary>
        /// 获取一个值，该值指示控件是否设置为可以开启强强制校验。
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            // Defaults to true for this composite, while the constructor set the inner editor's
            // flag to false.
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// 在控件获取焦点之后触发的事件。
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            // Forwarded to this control's own GotFocus and Validating events, so a cyclic
            // validator hooks the focus changes of the composite.
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }

        /// <summary>
        /// 在控件失去焦点后触发的事件
        /// </summary>
        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { this.Validating += value; }
            remove { this.Validating -= value; }
        }
		#endregion		
       
        #region IHSControlValidate成员

        /// <summary>
        /// 获取一个值，该值指示当前控件值是否通过校验。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        internal bool IsValid
        {
            get { return this.isValid; }
            // Every assignment invalidates the control, even one that leaves the value unchanged,
            // so it is repainted.
            private set { this.isValid = value; this.Invalidate(); }
        }

        /// <summary>
        /// 重置校验状态。
        /// </summary>
        /// <remarks> &lt;br/>此方法仅可在没有在校验管理器中使用控件时使用。</remarks>
        /// <example>
        /// 这个例子演示了如何把状态重设为初始的(未进行校验的)状态:
        /// <code lang="CS">
        /// <![CDATA[
        /// hsLabelDomainUpDown.Reset();
        /// ]]>
        /// </code>
        /// </example>
        public void Reset()
        {
            // Clears only the remembered validated value; isValid keeps its current state.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清空所有信息。
        /// </summary>
        /// <example>
        /// 这个例子演示了如何清空控件中所有的数据信息：
        /// <code lang="CS">
        /// <![CDATA[
        /// //清空该控件的值
        /// hsLabelDomainUpDown.Clear();
        /// ]]>
        /// </code>
        /// </example>
        public void Clear()
        {
            // Clears the selection first (-1 means no item), then empties the editor text, then
            // forgets the remembered validated value.
            this.SelectedIndex = -1;
            this.Value = "";
            this.Reset();
        }

        #endregion IHSControlValidate成员

      
      

        #region hsLabelDomainUpDown的事件

        /// <summary>
        /// 当控件值校验成功之后触发的事件。
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            // Adds to the same delegate that both interface forms of HSValidated use.
            add { this.onValidated += value; }
            remove { this.onValidated -= value; }
        }

        /// <summary>
        /// 当控件值需要校验是触发的事件。
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            // Adds to the same delegate that both interface forms of HSValidating use.
            add { this.onValidating += value; }
            remove { this.onValidating -= value; }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否启用即时校验。
        /// </summary>
        [Browsable(false)]
        [Description("是否启用控件即时校验,默认启用校验")]
        [DefaultValue(DefaultEnableInstantValidation)]
        public bool EnableInstantValidation
        {
            get { return this.enableInstantValidation; }
            set
            {
                if (this.enableInstantValidation != value)
                {
                    // Only stores the flag; the validation helper reads it through
                    // IHSControlValidate.EnableInstantValidation.
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示当控件在循环校验列队中时候，是否跳过无用的循环校验。
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(DefaultEnableSkipCyclicValidate)]
        public bool EnableSkipCyclicValidate
        {
            get { return this.enableSkipCyclicValidate; }
            set
            {
                if (this.enableSkipCyclicValidate != value)
                {
                    // Only stores the flag; the cyclic validator reads it through the participant
                    // interface.
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示当前控件作为循环校验发起者时，是否发起循环校验。
        /// </summary>
        [Browsable(false)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [DefaultValue(DefaultEnableFireCyclicValidate)]
        internal bool EnableFireCyclicValidate
        {
            get { return this.enableFireCyclicValidate; }
            set
            {
                if (this.enableFireCyclicValidate != value)
                {
                    // Only stores the flag; the sponsor interface exposes it to the cyclic
                    // validator.
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示在校验失败的时候是否自动聚焦控件。
        /// </summary>
        [DefaultValue(DefaultIsFocusErrorControl)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get { return this.isFocusErrorControl; }
            set
            {
                if (this.isFocusErrorControl != value)
                {
                    // Only stores the flag; the participant interface exposes it.
                    this.isFocusErrorControl = value;
                }
            }
        }
      
        /// <summary>
        /// 启用默认皮肤
        /// </summary>
        private void InitDefault()
        {

            // Writes base.BackColor rather than this.BackColor, because the new BackColor setter
            // would switch CustomTheme off.
            base.BackColor = ControlTheme.Static_LabelDomainUpDown_BackColor;
            this.ForeColor = ControlTheme.Static_LabelDomainUpDown_ForeColor;

            this.lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            this.lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;
  
            // 子控件的自定义样式
            this.hsLabel1.InitDefault();          
           // Each child control applies its own default colours.
           this.hsDomainUpDown1.InitDefault();
        }

        /// <summary>
        /// 设置控件指定样式的属性值
        /// </summary>
        private void SetControlTheme()
        {
            // 自定义样式
            if (this.CustomTheme)
            {
                // In the designer the static defaults are used instead of looking up hsTheme.
                if (this.DesignMode)    // DesignMode下，设置默认值
                {
                    this.InitDefault();
                    return;
                }

                // If no theme exists for the current hsTheme, the colours are left as they are.
                ControlTheme controlTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (controlTheme == null)
                {
                    return;
                }

                // base.BackColor is used again so that applying a theme does not turn CustomTheme
                // off. When CustomTheme is false, this method changes nothing, so the current
                // colours stay.
                base.BackColor = controlTheme.LabelDomainUpDown_BackColor;
                this.ForeColor = controlTheme.LabelDomainUpDown_ForeColor;

                this.lblUnit.BackColor = controlTheme.UnitBackColor;
                this.lblUnit.ForeColor = controlTheme.UnitForeColor;
            }
        }

        /// <summary>
        ///  获取或者设置是否启用系统默认样式
        /// </summary>
        [DefaultValue(DefaultUseCustomTheme)]
        [Description("是否启用系统主题样式")]
        [Category("Data")]
        public override bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    // The flag is pushed to both child controls before the colours are re-applied.
                    // A colour setter that turns the theme off therefore also turns it off for
                    // hsLabel1 and hsDomainUpDown1.
                    this.hsLabel1.CustomTheme = value;
                    this.hsDomainUpDown1.CustomTheme = value;

                    this.SetControlTheme();
                }
            }
        }

        /// <summary>
        /// 设置控件的样式
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // Set-only. It stores the theme in the inherited hsTheme field and passes it to
                // both child controls. SetControlTheme then applies it, but only while CustomTheme
                // is true.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsDomainUpDown1.HSTheme = value;
                this.SetControlTheme();
            }

        }

        /// <summary>
        /// 获取或设置一个值，该值指示能否更改编辑控件的文本。
        /// </summary>
        [DefaultValue(false), HSCategory()]
        [Description("控制能否更改编辑控件的文本。")]
        public bool ReadOnly
        {
            get { return this.hsDomainUpDown1.ReadOnly; }
            set { this.hsDomainUpDown1.ReadOnly = value; }
        }

        /// <summary>
        /// 获取或设置背景颜色 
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
                // Assigning the current colour returns early and leaves CustomTheme alone. A new
                // colour is stored and the theme is switched off, so a later theme change does not
                // replace it.
                if (base.BackColor == value)
                    return;
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体颜色。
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
                // Same pattern as BackColor, applied to the caption label.
                if (this.hsLabel1.ForeColor == value)
                    return;
                this.hsLabel1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色。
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
                    return;
                // Same pattern as BackColor, applied to the caption label's background.
                this.hsLabel1.BackColor = value;
                this.CustomTheme = false;
            }


        }

        /// <summary>
        /// 获取或设置DomainUpDown的字体颜色。
        /// </summary>
        [Description("获取或设置DomainUpDown的字体颜色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color DomainUpDownForeColor
        {
            get
            {
                return this.hsDomainUpDown1.ForeColor;
            }

            set
            {
                if (this.hsDomainUpDown1.ForeColor == value)
                    return;
                // Same pattern as BackColor, applied to the editor's text colour.
                this.hsDomainUpDown1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        ///  获取或设置DomainUpDown的背景色。
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        [Description("获取或设置DomainUpDown的背景色")]
        [Category("Data")]
        public Color DomainUpDownBackColor
        {
            get
            {
                return this.hsDomainUpDown1.BackColor;
            }

            set
            {
                if (this.hsDomainUpDown1.BackColor == value)
                    return;
                // Same pattern as BackColor, applied to the editor's background.
                this.hsDomainUpDown1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置DomainUpDown不可使用时的背景色。
        /// </summary>
        [DefaultValue(typeof(Color), "236,236,236")]
        [Description("DomainUpDown不可使用时的背景色。")]
        [HSCategory()]
        public Color DisabledDomainUpDownBackColor
        {
            get
            {
                return this.hsDomainUpDown1.DisabledBackColor;
            }

            set
            {
                if (this.hsDomainUpDown1.DisabledBackColor == value)
                    return;
                // Same pattern, applied to the colour the editor uses when disabled.
                this.hsDomainUpDown1.DisabledBackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置DomainUpDown不可使用时的前景色。
        /// </summary>
        [DefaultValue(typeof(Color), "173,173,173")]
        [Description("DomainUpDown不可使用时的前景色。")]
        [HSCategory()]
        public Color DisabledDomainUpDownForeColor
        {
            get
            {
                return this.hsDomainUpDown1.DisabledForeColor;
            }

            set
            {
                if (this.hsDomainUpDown1.DisabledForeColor == value)
                    return;
                // Same pattern, applied to the disabled text colour of the editor.
                this.hsDomainUpDown1.DisabledForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置LabelUnit的背景色
        /// </summary>
        [Description("获取或设置LabelUnit的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "GradientInactiveCaption")]
        public Color LabelUnitBackColor
        {
            get
            {
                return lblUnit.BackColor;
            }
            set
            {
                if (lblUnit.BackColor == value)
                    return;
                // Same pattern, applied to the unit label.
                lblUnit.BackColor = value;
                this.CustomTheme = false;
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
                return lblUnit.ForeColor;
            }
            set
            {
                if (lblUnit.ForeColor == value)
                    return;
                // Same pattern, applied to the unit label's text.
                lblUnit.ForeColor = value;
                this.CustomTheme = false;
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
                // Font setters do not touch CustomTheme.
                this.hsLabel1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置DomainUpDown的字体
        /// </summary>
        [DefaultValueFont(null)]
        [Description("获取或设置DomainUpDown的字体")]
        [Category("Data")]
        public Font DomainUpDownFont
        {
            get
            {
                return hsDomainUpDown1.Font;
            }

            set
            {
                // Does not touch CustomTheme, like the other font setters.
                hsDomainUpDown1.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool IsSkipNextControl
        {
            get { return isSkipNextControl; }
            set { isSkipNextControl = value; }
        }

        #region IHSSkipSupport 成员

        bool IHSSkipSupport.IsSkipByEnter
        {
            // All three skip directions return the same flag, so Enter, Up and Down navigation are
            // switched on or off together.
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
        /// 获取或设置控件输入区域文本的对齐方式。
        /// </summary>
        [Category("Data")]
        [DefaultValue(HorizontalAlignment.Left)]
        [Description("获取或设置输入区域内容的对齐方式")]
        public HorizontalAlignment DomainUpDownAlignment
        {
            get { return this.hsDomainUpDown1.TextAlign; }
            set { this.hsDomainUpDown1.TextAlign = value; }
        }


        /// <summary>
        /// 获取或设置该组件是否启用。
        /// </summary>
		public bool Enabled
		{
            // Reports the editor's Enabled state, not the UserControl's own state. The setter
            // changes the editor, the caption and TabStop, then refreshes the lock image. The
            // composite itself stays enabled, so the lock label inside it can still be clicked to
            // re-enable the editor.
            get { return this.hsDomainUpDown1.Enabled; }
            set
            {
                this.hsDomainUpDown1.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;

                ChangeImgForLabelLock();
            }
		}

        /// <summary>
        /// 获取一个值，该值指示组件是否具有输入焦点。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            // True only while the inner editor holds focus.
            get { return this.hsDomainUpDown1.Focused; }
        }

        /// <summary>
        ///  获取或设置TagEx的值
        /// </summary>
        [TypeConverter(typeof(StringConverter))]
        [DefaultValue(DefaultValue)]
        [Description("获取或设置TagEx的值")]
        [Category("Data")]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }

        /// <summary>
        /// 获取或设置佟布标签的文本
        /// </summary>
        [Description("获取或设置Label的文本")]
        [Category("Data")]
        public string LabelText
        {
            get
            {
                // Strips one trailing connector, compared case-insensitively. For example, "Name:"
                // with ":" gives "Name". If the connector is empty or the text does not end with
                // it, the full text is returned.
                if (!String.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                }

                return this.hsLabel1.Text;
            }
            set
            {
                // Appends the current connector. For example, "Ratio:" with ":" is stored as
                // "Ratio::", and the getter then returns "Ratio:".
                this.hsLabel1.Text = value + this.Connectors;
            }
        }

        /// <summary>
        ///  获取或设置佟布标签和输入框之间的的间隔，此属性会影响输入框获取的文本值。
        /// </summary>
        [Description("获取或设置标签和输入框之间的的连接符")]
        [DefaultValue(":")]
        [Category("Data")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        public string Connectors
        {
            get { return this.connectors; }
            set
            {
                if (this.connectors == value)
                {
                    return;
                }

                // With no previous connector, the new one is simply appended to the label text.
                if (String.IsNullOrEmpty(this.connectors))
                {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }
                else if (this.hsLabel1.Text.EndsWith(this.connectors, StringComparison.OrdinalIgnoreCase))
                {
                    // Swaps the old trailing connector for the new one. For example, "Name:"
                    // changing from ":" to " -" becomes "Name -".
                    this.hsLabel1.Text = this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length) + value;
                }
                else
                {
                    // If the label text was changed directly and no longer ends with the old
                    // connector, the new connector is appended without removing anything.
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }

                // Stored only after the label text was rewritten, because the steps above need the
                // old connector.
                this.connectors = value;
                this.hsLabel1.Invalidate();
            }
        }

        /// <summary>
        /// 获取包含项的集合。
        /// </summary>
        [Description("分配DomainUpDown（也称为 up-down 控件）的对象集合。返回包含一个 System.Object 集合的 System.Windows.Forms.DomainUpDown.DomainUpDownItemCollection")]
        [Category("Data")]
        [Localizable(true)]
        [MergableProperty(false)] //不允许多个值
        [Browsable(true)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DomainUpDown.DomainUpDownItemCollection DomainUpDownItems
        {
            // Returns the editor's live item collection. The designer serialises its contents into
            // the form code.
            get { return this.hsDomainUpDown1.Items; }
        }

        /// <summary>
        /// 获取或设置输入框的值。
        /// </summary>
        [DefaultValue("")]
        [Description("获取或设置DomainUpDown的文本")]
        [Category("Data"), Bindable(true)]
        public string Value
        {
            get
            {
                // Reads the editor's Text, which can differ from the selected item when the user
                // has typed into it.
                return hsDomainUpDown1.Text;
            }
            set
            {
                hsDomainUpDown1.Text = value;
            }
        }

        /// <summary>
        ///  获取或设置输入框的单位。
        /// </summary>
        [DefaultValue("")]
        [Description("获取或设置DomainUpDown的单位")]
        [Category("Data")]
        public string DomainUpDownUnit
        {
            get
            {
                return lblUnit.Text;
            }
            set
            {
                // Setting the text triggers lblUnit_TextChanged, which resizes the unit label.
                lblUnit.Text = value;
            }

        }

        /// <summary>
        ///  获取或设置LabelUnit的字体
        /// </summary>
        [DefaultValueFont(null)]
        [Description("获取或设置LabelUnit的字体")]
        [Category("Data")]
        public Font LabelUnitFont
        {
            get
            {
                return lblUnit.Font;
            }
            set
            {
                lblUnit.Font = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示项集合是否排序。
        /// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(false)]
        [Description("获取或设置一个值，该值指示项集合是否排序。默认值为 false。")]
        public bool Sorted
        {
            get { return this.hsDomainUpDown1.Sorted; }
            set { this.hsDomainUpDown1.Sorted = value; }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示如果用户继续滚动时超过了列表的末尾，项的集合是否继续第一项或最后一项。
        /// </summary>
        [Category("Behavior"), Localizable(true), DefaultValue(false), Browsable(true)]
        [Description("获取或设置一个值，该值指示如果用户继续滚动时超过了列表的末尾，项的集合是否继续第一项或最后一项。默认值为 false。")]
        public bool Wrap
        {
            get { return this.hsDomainUpDown1.Wrap; }
            set { this.hsDomainUpDown1.Wrap = value; }
        }

        /// <summary>
        /// 获取或设置选定项的索引值。
        /// </summary>
        [Category("CatAppearance"), DefaultValue(-1), Browsable(false)]
        [Description("获取或设置选定项的索引值。默认值为 -1。")]
        public int SelectedIndex
        {
            // -1 means no item is selected.
            get { return this.hsDomainUpDown1.SelectedIndex; }
            set { this.hsDomainUpDown1.SelectedIndex = value; }
        }

        /// <summary>
        /// 获取或设置选定项。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        [Description("获取或设置基于集合中选定项的索引值的选定项。默认值为 null。")]
        public object SelectedItem
        {
            get { return this.hsDomainUpDown1.SelectedItem; }
            set { this.hsDomainUpDown1.SelectedItem = value; }
        }

        /// <summary>
        ///  在更改 Enabled 属性后发生。
        /// </summary>
        [Category("Action"), Browsable(true)]
        [Description("在更改控件的启用状态时发生")]
        public new event EventHandler EnabledChanged
        {
            // Handlers are attached to the editor, so they run when the Enabled setter of this
            // control changes the editor's state.
            add { this.hsDomainUpDown1.EnabledChanged += value; }
            remove { this.hsDomainUpDown1.EnabledChanged -= value; }
        }

        /// <summary>
        /// 在更改 SelectedItem 属性后发生。
        /// </summary>
        [Browsable(true)]
        [Description("在更改SelectedItem 属性后发生。")]
        [Category("Action")]
        public event EventHandler SelectedItemChanged
        {
            add { this.selectedItemChanged += value; }
            remove { this.selectedItemChanged -= value; }
        }

        /// <summary>
        /// 当按下且释放了键盘上的一个键的时发生。
        /// </summary>
        private void hsDomainUpDown1_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        /// <summary>
        /// 组合控件的进入选择Item时触发Item的改变事件。
        /// </summary>
        private void hsDomainUpDown1_SelectedItemChanged(object sender, EventArgs e)
        {
            if (this.selectedItemChanged != null)
            {
                // Re-raised with the original sender and arguments from the inner editor.
                this.selectedItemChanged(sender, e);
            }
        }

        /// <summary>
        /// 激活组件并使其获得焦点。当此方法返回时，如果调用是成功的，则将聚焦控件。如果调用不成功，则控件将保留输入焦点。
        /// </summary>
        /// <returns>如果输入焦点已接收到控件，则为 true；否则为 false。</returns>
        public override bool Focus()
        {
            // Focus goes to the inner editor, not to the composite.
            return this.hsDomainUpDown1.Focus();
        }

        /// <summary>
        /// 处理 Resize 事件。
        /// 控件为适应宽度，在改变控件大小时会自动适应新的大小值。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.DesignMode)
            {
                // In the designer the height is snapped to PreferredHeight after each resize, so
                // only the width follows the drag.
                this.Height = PreferredHeight;         
            }
        }

        /// <summary>
        /// 获取或设置控件显示的文本的字体
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                // Font-based auto-scaling is in use (AutoScaleMode.Font in InitializeComponent).
                // The position is saved before the font changes and written back afterwards so
                // that the control keeps its place.
                Point locPoint = this.Location;
                base.Font = value;
                this.Location = locPoint;
            }
        }

        protected override Control[] GetInputControls()
        {
            // Only the editor is reported to InputUserControl as an input control.
            return new Control[] { this.hsDomainUpDown1 };
        }

        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
            // The same tooltip caption is also put on the lock label.
            base.SetInputToolTip(toolTip, caption);
            toolTip.SetToolTip(this.lblLock, caption);
        }         
        protected override void CreateHandle()
        {
            // Runs only when no handle exists yet. Any exception from the base CreateHandle is
            // caught and dropped. If there is still no handle afterwards, RecreateHandle is called
            // in the finally block.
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
                        RecreateHandle();
                    }
                }
            }
        }


        [Description("获取或者设置是否启用锁定模式")]
        [Localizable(false), DefaultValue(DefaultEnableLockMode), Browsable(true)]
        public bool EnableLockMode
        {
            get { return this.enableLockMode; }
            set
            {
                // The flag is set before ChangeImgForLabelLock runs so that it does not return
                // early. Turning the mode off hides the lock label but leaves its image as it was.
                this.enableLockMode = value;
                this.ChangeImgForLabelLock();
                this.lblLock.Visible = enableLockMode;
            }
        }

        /// <summary>
        /// 设置lock按钮的图片。
        /// </summary>
        private void ChangeImgForLabelLock()
        {
            // With lock mode off, the image is left unchanged.
            if (!this.enableLockMode)
            {
                return;
            }
            // Enabled here is this class's own property, meaning the editor's state. An enabled
            // editor shows the Lock images and a disabled one shows the UnLock images; hovering
            // picks the Enter variant over the Leave variant.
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
        /// 当鼠标进入区域时，进入label Lock事件
        /// </summary>
        private void lblLock_MouseEnter(object sender, EventArgs e)
        {
            // Records the hover state, then redraws the lock image.
            this.isEnterLockLabel = true;
            this.ChangeImgForLabelLock();
        }

        /// <summary>
        /// 当鼠标离开区域时，离开label Lock事件
        /// </summary>
        private void lblLock_MouseLeave(object sender, EventArgs e)
        {
            // Records that the mouse left, then restores the non-hover image.
            this.isEnterLockLabel = false;
            this.ChangeImgForLabelLock();
        }

        /// <summary>
        /// 点击Label Lock事件。
        /// </summary>
        private void lblLock_Click(object sender, EventArgs e)
        {
            // Toggles this control's Enabled property, which changes the editor, caption, TabStop
            // and lock image together.
            this.Enabled = !this.Enabled;
        }
        /// <summary>
        /// 显示单位发生变化事件
        /// </summary>
        private void lblUnit_TextChanged(object sender, EventArgs e)
        {
            // Measures the unit text in its current font, and the label is widened to that width
            // plus 1 pixel. The designer gives the unit label an initial width of 0.
            Size size = TextRenderer.MeasureText(lblUnit.Text, lblUnit.Font);
            lblUnit.Width = size.Width+1;
        }

        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here. Child controls are disposed by the
			// base Control.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// 该方法由设计器定义且禁止被修改且忽略编辑器格式行规
        /// </summary>
        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// pnlLeft is docked left and holds the caption. hsPanel1 fills the rest and holds the
        /// editor, the lock label and the unit label.
        /// </summary>
        private hsPanel pnlLeft;
        private hsPanel hsPanel1;
        private hsLabel hsLabel1;
        /// <summary>
        /// Internal rather than private, so other types in the assembly can reach the editor
        /// directly.
        /// </summary>
        internal hsDomainUpDown hsDomainUpDown1;
        private hsLabel lblUnit;
        private hsLabel lblLock;

        /// <summary>
        /// WinForms docks children in reverse order of addition. As a result pnlLeft takes the left
        /// edge before hsPanel1 fills the remainder, and inside hsPanel1 the unit label takes the
        /// right edge, then the lock label, then the editor fills the rest. The sizes 220, 70 and
        /// 150 match the DefaultValue attributes of the size and width properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new hsLabel();
            this.hsPanel1 = new hsPanel();
            this.hsDomainUpDown1 = new hsDomainUpDown();
            this.lblLock = new hsLabel();
            this.lblUnit = new hsLabel();
            this.pnlLeft = new hsPanel();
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
            this.hsLabel1.TabIndex = 10;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsDomainUpDown1);
            this.hsPanel1.Controls.Add(this.lblLock);
            this.hsPanel1.Controls.Add(this.lblUnit);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.LayoutIntervalHorizontal = 8;
            this.hsPanel1.LayoutIntervalVertical = 8;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 9;
            // 
            // hsDomainUpDown1
            // 
            this.hsDomainUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsDomainUpDown1.Location = new System.Drawing.Point(0, 0);
            this.hsDomainUpDown1.Margin = new System.Windows.Forms.Padding(0);
            this.hsDomainUpDown1.Name = "hsDomainUpDown1";
            this.hsDomainUpDown1.Size = new System.Drawing.Size(130, 21);
            this.hsDomainUpDown1.TabIndex = 11;
            this.hsDomainUpDown1.TagEx = null;
            this.hsDomainUpDown1.SelectedItemChanged += new System.EventHandler(this.hsDomainUpDown1_SelectedItemChanged);
            this.hsDomainUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsDomainUpDown1_KeyDown);
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLock.Location = new System.Drawing.Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 13;
            this.lblLock.Visible = false;
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);
            // 
            // lblUnit
            // 
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnit.Location = new System.Drawing.Point(150, 0);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 21);
            this.lblUnit.TabIndex = 12;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 11;
            // 
            // hsLabelDomainUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelDomainUpDown";
            this.Size = new System.Drawing.Size(220, 21);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsDomainUpDown1_KeyDown);
            this.hsPanel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region IHSControlBase 成员

        // 获取控件认为自身是不是已经创建句柄，确定是否能操作控件属性。
        bool IHSControlBase.IsHandleCreated
        {
            // Exposes the handle state of the composite control through IHSControlBase.
            get { return this.IsHandleCreated; }
        }

        #endregion
    }
}

/*
 * Wraps a custom combo box in a user control, with a caption label and a red required-field
 * asterisk on the left and an optional lock icon on the right. Most data, selection and event
 * members pass straight through to the inner hsComboBox1. This class itself owns the theme
 * colours, the caption text and its connector, the required-field state and validation. The
 * constructor turns off the inner box's own instant and cyclic validation and binds an
 * HSControlValidator and an HSCyclicValidator to this wrapper, so all validation results and error
 * markings go through it. OnLoad finishes the label layout and sets the initialized flag; after
 * that, AllowEmpty changes show or hide the asterisk at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
#pragma warning disable 1591

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 定制过的ComboBox
    /// </summary>
    [DefaultProperty("LabelText")]
    [DefaultEvent("HSValueChanged")]
    [ToolboxItem(true)]   
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(typeof(hsLabelComboBox), "Label.hsLabelComboBox.bmp")]    
    [Designer(typeof(LabelInputDesigner))]
    public partial class hsLabelComboBox : InputUserControl, IHSControlBase, IHSSkinBase, IComboBox, IComboBoxControlHost<DataTable>, IHSControlValidate, ISupportInitialize, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {
        #region 私有变量
        /// <summary>
        /// 控件高度缺省值 
        /// </summary>
        private const int DefaultHeight = 21;
        /// <summary>
        /// Backing field for CustomTheme. It starts true, so theme colours apply until any explicit
        /// colour property is set; each of those setters flips it to false.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// Backing font returned by LabelFont. Only the LabelFont setter writes it. The Font setter
        /// also changes the label's font but leaves this field as it is.
        /// </summary>
        private Font _LabelFont = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// Backing font returned by the Font property. It is kept apart from base.Font, and the
        /// Font setter writes both together.
        /// </summary>
        private Font _Font = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// Caption used at construction and the reference value for ResetLabelText and
        /// ShouldSerializeLabelText. The label shows it with the connector appended, so with the
        /// default connector the label reads "hsLabel:".
        /// </summary>
        private string _LabelText = "hsLabel";
        /// <summary>
        /// Connector appended after the caption. LabelText strips it when read, and the Connectors
        /// setter swaps it inside the existing label text.
        /// </summary>
        private string connectors = ":";
        /// <summary>
        /// Backing field for AllowEmpty. When it is false, DoValidate rejects a blank or whitespace
        /// Value, and OnLoad (or a later change) shows the asterisk label.
        /// </summary>
        private bool allowEmpty = true;
        // 校验器
        private HSControlValidator hsCtrlValidator;
        // 循环校验支持
        private HSCyclicValidator hsCyclicValidator;
        // 校验是否成功
        private bool isValid = true;       
        // 校验值对，用于校验用
        private ValidatedValuePair<string> validatedValuePair = new ValidatedValuePair<string>();
        // 是否即时校验
        private bool enableInstantValidation = true;
        // 是否允许当前控件作为循环校验发起者
        private bool enableFireCyclicValidate = true;
        // 是否允许在一次循环校验中跳过当前控件
        private bool enableSkipCyclicValidate = false;
        //是否聚焦错误控件
        private bool isFocusErrorControl = false;
        /// <summary>
        /// 是否启用锁定模式
        /// </summary>
        private bool enableLockMode = false;
        /// <summary>
        /// 是否跳转到下一个控件
        /// </summary>
        private bool isSkipNextControl = true;
        /// <summary>
        /// 是否左侧区域的Label是DockLeft状态。
        /// </summary>
        private bool isLeftLabel = false;
        /// <summary>
        /// 鼠标是否进入了锁定Label
        /// </summary>
        private bool isEnterLockLabel = false;
        /// <summary>
        /// 自定义属性，存储自定义数据
        /// </summary>
        private object tagEx = null;
        //是否设置组件已经被初始化
        private bool initialized = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsLabelComboBox()
        {
            // Builds the panels, labels and combo box. This must come first because every
            // following line touches hsComboBox1 or the labels.
            InitializeComponent();
            // Gives the inner box delegates bound to this control's virtual DisplayText and
            // DisplayValue. Any call through them reaches the most-derived override, so a subclass
            // can change how rows are shown and which key value is read.
            hsComboBox1.SetDisplayTextDele(this.DisplayText);
            hsComboBox1.SetDisplayValueDele(this.DisplayValue);
            // Compare defaults to Contains, which calls back into hsComboBox1.Contains. Without an
            // override, the filtering result still comes from the inner box's own matching.
            hsComboBox1.SetCompareDele(this.Compare);


            //禁用combox控件的即时校验，由组合控件统一处理下
            hsComboBox1.EnableInstantValidation = false;
            //combox 和该包装类的校验绑定
            this.hsCtrlValidator = new HSControlValidator(this, hsComboBox1);
            //禁用combox控件的循环校验功能，由组合控件统一处理下
            hsComboBox1.EnableFireCyclicValidate = false;
            //创建循环校验功能
            this.hsCyclicValidator = new HSCyclicValidator(this);

            // These three event accessors forward to hsComboBox1's events, so the handlers are
            // registered on the inner box and not on this wrapper. Their descriptions require
            // binding before DataSource is assigned; doing it here in the constructor comes before
            // any DataSource assignment.
            this.HSInitCustomStyle += this.InitCustomStyle;
            this.HSDisplayingText += this.DisplayText;          
            this.HSDisplayingValue += this.DisplayValue;
            
            // Routes the default caption through the LabelText setter so the connector is
            // appended: "hsLabel" is shown as "hsLabel:" with the default ":".
            LabelText = _LabelText;
            // Lock mode is still off here, so this returns without choosing an image. The image is
            // picked once EnableLockMode is set to true.
            ChangeImgForLabelLock();
            //初始化缺省属性值
            InitDefault();
        }
        #endregion

        #region 外观属性/处理
        /// <summary>
        /// 删除该属性，不序列化
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("该属性和该类无关")]        
        [DefaultValue(150)]
        public int ComboBoxWidth
        {
            get
            {
                return hsComboBox1.ComboBoxWidth;
            }
            set { }         
        }

        /// <summary>
        /// 获取或设置标签区域的宽度。
        /// </summary>
        [DefaultValue(70)]
        [Description("标签区域的宽度，默认为70像素。")]
        [Category("Data")]
        public int LabelWidth
        {
            // The label area width is the left panel's width. The right panel is Fill-docked, so
            // it takes whatever width remains.
            get {
                return pnlLeft.Width;
            }
            set {                
                // Zero or negative widths are ignored and the current width is kept.
                if (value <= 0) {
                    return;
                }
                // An equal width skips both the resize and the repaint. For example, on the
                // default 220-pixel control, setting 90 leaves 220 - 90 = 130 pixels for the combo
                // area.
                if (this.pnlLeft.Width != value) {
                    this.pnlLeft.Width = value;
                    // Invalidate(true) repaints the child controls too, because resizing the left
                    // panel shifts and resizes the Fill-docked right panel.
                    this.Invalidate(true);
                }
            }
        }
        
        
        /// <summary>
        /// 获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。
        /// </summary>
        [DefaultValue(false)]
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [HSCategory()]
        internal bool IsLeftLabel {
            get {
                return isLeftLabel;
            }
            set {
                // Only stores the flag. The labels are re-docked once, in OnLoad, so a change made
                // after load has no visible effect.
                if (isLeftLabel != value) {                    
                    this.isLeftLabel = value;                    
                }
            }
        }
        /// <summary>
        /// 对控件的基本属性/外观等初始化
        /// </summary>
        private void InitDefault()
        {
          
            // Writes base.BackColor directly. This bypasses the new BackColor setter, which would
            // otherwise turn CustomTheme off while the defaults are being applied.
            base.BackColor = ControlTheme.Static_LabelComboBox_BackColor;
            this.ForeColor = ControlTheme.Static_LabelComboBox_ForeColor;

            // Each child also resets its own default appearance, so the whole composite starts
            // from the static theme values.
            this.hsLabel1.InitDefault();
            this.hsComboBox1.InitDefault();
        }

        /// <summary>
        /// 根据主题设置控件颜色
        /// </summary>
        private void SetControlTheme()
        {
            // Does nothing when CustomTheme is false, so colours the user set explicitly are not
            // overwritten by theme changes.
            if (this.CustomTheme) {
                // In the designer, the static default colours from InitDefault are used instead of
                // looking up a theme.
                if (this.DesignMode) {
                    this.InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);

                // If no theme is found for the current hsTheme, the existing colours are left
                // unchanged.
                if (theme == null) {
                    return;
                }
                // Again writes base.BackColor, so applying a theme does not switch CustomTheme off
                // as the public setter would.
                base.BackColor = theme.LabelComboBox_BackColor;
                this.ForeColor = theme.LabelComboBox_ForeColor;
            }
        }

        /// <summary>
        /// 获取或设置是否启用主题显示样式
        /// </summary>
        [DefaultValue(true)]
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        public override bool CustomTheme
        {
            set
            {
                // Only a real change does anything. Both children take the same flag, and the
                // wrapper reapplies its own colours; SetControlTheme does nothing when the new
                // value is false.
                if (this.useCustomTheme != value) {                    
                    this.useCustomTheme = value;
                    hsLabel1.CustomTheme = value;
                    hsComboBox1.CustomTheme = value;
                    this.SetControlTheme();
                }
            }
            get
            {
                return useCustomTheme;
            }
        }

        /// <summary>
        /// 获取或设置HSTheme
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]        
        [Browsable(false)]   
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                // There is no equality check, so every assignment pushes the theme to both
                // children and reapplies the wrapper's colours, even when the value is unchanged.
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.hsComboBox1.HSTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 获取或设置组合控件的背景色。
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {                 
                return base.BackColor;
            }
            set
            {
                // Assigning the current colour returns early and leaves CustomTheme alone. Any
                // real change turns CustomTheme off, so a later theme switch will not replace the
                // colour.
                if (this.BackColor == value) {
                    return;
                }
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体颜色
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置Label的字体颜色")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("Data")]
        public Color LabelForeColor
        {
            get
            {
                return hsLabel1.ForeColor;
            }
            set
            {
                if (hsLabel1.ForeColor == value) {
                    return;
                }
                // As with every explicit colour setter here, this switches CustomTheme off for the
                // whole composite. The CustomTheme setter cascades the false value to both the
                // label and the combo box, so one label colour also stops theming the combo box.
                hsLabel1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置Label的背景色
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置Label的背景色")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Category("Data")]
        public Color LabelBackColor
        {
            get
            {
                return hsLabel1.BackColor;
            }
            set
            {
                if (hsLabel1.BackColor == value) {
                    return;
                }
                // Same pattern: equal values are ignored, and a new background colour for the
                // label disables theming for all parts.
                hsLabel1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置ComboBox的背景色
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置ComboBox的背景色")]
        [DefaultValue(typeof(Color), "Window")]
        [Category("Data")]
        public Color ComboBoxBackColor
        {
            get
            {
                return hsComboBox1.ComboBoxBackColor;
            }
            set
            {
                if (this.hsComboBox1.ComboBoxBackColor == value) {
                    return;
                }
                // The combo box's own background colour is changed, not the wrapper's. Theming is
                // still switched off for the whole control.
                hsComboBox1.ComboBoxBackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置ComboBox的字体颜色
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置ComboBox的字体颜色")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("Data")]
        public Color ComboBoxForeColor
        {
            get
            {
                return hsComboBox1.ComboBoxForeColor;
            }
            set
            {
                if (this.hsComboBox1.ComboBoxForeColor == value) {
                    return;
                }
                hsComboBox1.ComboBoxForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 选择框不可使用时的背景颜色。
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("选择框不可使用时的背景颜色。")]
        [DefaultValue(typeof(Color), "236,236,236")]
        [Category("Data")]
        public Color DisabledComboBoxBackColor
        {
            get
            {
                return this.hsComboBox1.DisabledComboBoxBackColor;
            }
            set
            {
                if (this.hsComboBox1.DisabledComboBoxBackColor == value) {
                    return;
                }
                // The disabled-state colours are stored in the inner box and matter only while
                // Enabled is false. Setting one still disables theming for the whole control.
                this.hsComboBox1.DisabledComboBoxBackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 选择框不可使用时的字体颜色。
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("选择框不可使用时的字体颜色。")]
        [DefaultValue(typeof(Color), "173,173,173")]
        [Category("Data")]
        public Color DisabledComboBoxForeColor
        {
            get
            {
                return this.hsComboBox1.DisabledComboBoxForeColor;
            }
            set
            {
                if (this.hsComboBox1.DisabledComboBoxForeColor == value) {
                    return;
                }
                this.hsComboBox1.DisabledComboBoxForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 获取或设置ComboBox的字体
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置ComboBox的字体")]
        [DefaultValueFont(null)]
        [Category("Data")]
        public Font ComboBoxFont
        {
            get
            {
                return hsComboBox1.ComboBoxFont;
            }
            set
            {
                // Unlike the colour setters, this has no equality check and does not touch
                // CustomTheme. It also leaves _Font unchanged, so the Font getter keeps returning
                // the earlier font.
                hsComboBox1.ComboBoxFont = value;
            }
        }

        /// <summary>
        /// 获取或设置Label的字体
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置Label的字体")]
        [DefaultValueFont(null)]
        [Category("Data")]
        public Font LabelFont {
            get {
                return _LabelFont;
            }
            set {
                // A null font is ignored and the previous label font stays in place.
                if (value == null) {
                    return;
                }
                _LabelFont = value;
                this.hsLabel1.Font = value;                
            }
        }

        /// <summary>
        /// 获取或设置组合控件的字体。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Description("获取或设置组合控件的字体")]
        [DefaultValueFont(null)]
        [Category("Data")]
        public new Font Font {
            get
            {
                return _Font;
            }
            set
            {
                // A null font is ignored, so Font never returns null once constructed.
                if (value == null) {
                    return;
                }
                // The location is captured before and restored after base.Font is changed, so the
                // font change cannot leave the control at a different position on its parent.
                System.Drawing.Point point = this.Location;
                base.Font = value;
                _Font = value;
                // One font is applied to both the caption label and the combo box text.
                hsLabel1.Font = _Font;
                hsComboBox1.ComboBoxFont = _Font;
                this.Location = point;
            }
        }
        
        /// <summary>   
        /// 鼠标焦点
        /// </summary>
        /// <returns></returns>
        public override bool Focus()
        {
            // Focus is moved to the inner combo box, and its result is returned. The wrapper does
            // not try to take focus itself.
            return hsComboBox1.Focus();
        }


        /// <summary>
        /// 失去焦点
        /// </summary>
        [Description("在控件丢失焦点时发生")]
        [Category("Action")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new event EventHandler LostFocus
        {
            add
            {
                // Handlers attach to the inner combo box's LostFocus. Callbacks therefore receive
                // hsComboBox1 as sender, not this wrapper.
                hsComboBox1.LostFocus += value;
            }
            remove
            {
                hsComboBox1.LostFocus -= value;
            }
        }

        /// <summary>
        /// 获取或设置是否可用
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Category("Data")]
        [Description("是否可用")]
        public new bool Enabled
        {
            set
            {
                // The getter reads hsComboBox1.Enabled, so the combo box holds the enabled state.
                // base.Enabled is never changed here, which keeps the lock label clickable so it
                // can re-enable the control.
                this.hsComboBox1.Enabled = value;
                this.hsLabel1.Enabled = value;
                // TabStop follows the enabled state, so a disabled control is skipped when
                // tabbing.
                this.TabStop = value;
                // Switches the lock icon between the lock and unlock images. The call returns
                // early when lock mode is off.
                ChangeImgForLabelLock();

                // An open dropdown is closed when the control is disabled at runtime. Design mode
                // is excluded, where no dropdown should be shown.
                if (!this.DesignMode && value == false) {
                    this.hsComboBox1.CloseDropDown();
                }
            }
            get
            {
                return this.hsComboBox1.Enabled;
            }
        }

        /// <summary>
        /// 是否启用被选中后改变文字颜色，启用后 被选中的请表情文字颜色为白色。
        /// 默认不启用的
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableSelectedStyle
        {
            get {
                return hsComboBox1.EnableSelectedStyle;
            }
            set {
                hsComboBox1.EnableSelectedStyle = value;
            }
        }

        /// <summary>
        /// 获取或设置必须项提示的前景色
        /// </summary>
        [Description("获取或设置必输项提示的前景色")]
        [DefaultValue(typeof(Color), "Red")]
        [Category("Data")]
        public Color RequiredForeColor
        {
            get {
                return lblRequired.ForeColor;
            }
            set {
                // Transparent is replaced by red, so the asterisk cannot be hidden through its
                // colour. Any other colour is used as given.
                if (value == System.Drawing.Color.Transparent) {
                    lblRequired.ForeColor = System.Drawing.Color.Red;
                }
                else {
                    lblRequired.ForeColor = value;
                }
            }
        }

        #endregion

        #region 数据和数据处理
        /// <summary>
        /// 判断下拉的是否展开
        /// </summary>
        internal bool DropDownVisible
        {
            get
            {
                // Read by the IHSSkipSupport members so that Enter and the arrow keys stay inside
                // an open dropdown instead of moving to another control.
                return this.hsComboBox1.DropDownVisible;
            }
        }
       
       
        /// <summary>
        /// 表示控件是否有输入焦点。
        /// </summary>
        [Browsable(false)]   
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            get
            {
                // Reports the inner combo box's focus, matching Focus, which moves focus there.
                return this.hsComboBox1.Focused;
            }
        }

        /// <summary>
        /// 扩展属性e
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [Description("获取或设置TagEx的值")]
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        [Category("Data")]
        public object TagEx
        {
            get
            {
                // Free storage for callers; nothing in this class reads or changes it.
                return this.tagEx;
            }
            set
            {
                this.tagEx = value;
            }
        }

        /// <summary>
        /// 获取或设置控件提示文本,会妨碍设计器对Label控件的设计操作 
        /// </summary>
        [Description("获取或设置Label的文本")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string LabelText
        {
            get
            {
                // Removes every occurrence of the connector from the label text. Example: with ":"
                // the label "Name:" reads back as "Name". An empty connector returns the text
                // unchanged.
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.Contains(this.connectors)) {
                    return this.hsLabel1.Text.Replace(this.connectors, "");
                }
                else {
                    return this.hsLabel1.Text;
                }
            }
            set
            {
                // The current connector is appended on every write, so assigning "Name" with
                // connector ":" displays "Name:".
                this.hsLabel1.Text = value + Connectors;
            }
        }

        private void hsLabelComboBox_LostFocus(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// 标签与组合框之间的连接符，显示的时候会在文本后拼接上该连接符
        /// </summary>
        [DefaultValue(":")]
        [Description("获取或设置Label和ComboBox的连接符")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string Connectors
        {
            set
            {
                // Assigning the same connector is a no-op.
                if (this.connectors == value) {
                    return;
                }
                // DBC不会处理输赋值的问题
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.Contains(this.connectors)) {
                    // Swaps the old connector for the new one inside the text already shown. For
                    // example, "Name:" becomes "Name-" when the connector changes from ":" to "-".
                    // When the old connector is empty, nothing is replaced, and the new one
                    // appears only on the next LabelText write.
                    this.hsLabel1.Text = this.hsLabel1.Text.Replace(this.connectors, value);
                }
                this.connectors = value;
            }
            get
            {
                return this.connectors;
            }
        }

        /// <summary>
        /// 单选，多选
        /// </summary>
        [DefaultValue(ComboBoxSelectionModel.Single)]
        [Description("设置单选、多选")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public ComboBoxSelectionModel ComboBoxSelectionModel
        {
            set
            {
                // This property and most of those below are pass-throughs: the inner hsComboBox1
                // stores the value and applies it, and the wrapper adds no checks of its own.
                hsComboBox1.ComboBoxSelectionModel = value;
            }
            get
            {
                return hsComboBox1.ComboBoxSelectionModel;
            }
        }

        /// <summary>
        /// 下拉模式
        /// </summary>
        [DefaultValue(ComboBoxDropDown.DropDown)]
        [Description("设置下拉模式：1.可以输入可以选  2.不能输入只能选")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public ComboBoxDropDown ComboBoxDropDown
        {
            set
            {
                hsComboBox1.ComboBoxDropDown = value;
            }
            get
            {
                return hsComboBox1.ComboBoxDropDown;
            }
        }

        /// <summary>
        /// 是否允许为空
        /// </summary>
        [DefaultValue(true)]
        [Description("是否允许为空")]
        [Category("Data")]
        public bool AllowEmpty
        {
            set
            {
                // Equal values do nothing. Before OnLoad has run, initialized is false and only
                // the flag is stored; OnLoad then sets the asterisk from the final value. After
                // load, the asterisk follows each change immediately.
                if (allowEmpty != value) {
                    this.allowEmpty = value;
                    if (this.initialized) {
                        lblRequired.Visible = !value;
                    }
                }
            }
            get
            {
                return this.allowEmpty;
            }
        }

        private hsComboBox ComboBox
        {
            get
            {
                return hsComboBox1;
            }
        }
       
        /// <summary>
        /// 列宽
        /// </summary>
        [DefaultValue("0")]
        [Description("设置下拉列表可见列第一列的宽度")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ColumnsWidth
        {
            get
            {
                return hsComboBox1.ColumnsWidth;
            }
            set
            {
                hsComboBox1.ColumnsWidth = value;
            }
        }

        /// <summary>
        /// 默认选中
        /// </summary>
        [DefaultValue(-1)]
        [Description("缺省选中第几项。")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DefaultSelect
        {
            get
            {
                return hsComboBox1.DefaultSelect;
            }
            set
            {
                hsComboBox1.DefaultSelect = value;
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        [DefaultValue(false)]
        [Description("是否只读")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            set
            {
                hsComboBox1.ReadOnly = value;
            }
            get
            {
                return hsComboBox1.ReadOnly;
            }
        }

        /// <summary>
        /// 插入空值项
        /// </summary>
        [Category("Data")]
        [DefaultValue(false)]
        [Description("针对单选是否添加一个空选择项")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool InsertNullItem
        {
            set
            {
                hsComboBox1.InsertNullItem = value;
            }
            get
            {
                return hsComboBox1.InsertNullItem;
            }
        }

        /// <summary>
        /// 是否启用下拉可见项全选
        /// </summary>
        [Category("Data")]
        [DefaultValue(false)]
        [Description("给下拉添加一个全选项")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllItemVisible
        {
            set
            {
                hsComboBox1.AllItemVisible = value;
            }
            get
            {
                return hsComboBox1.AllItemVisible;
            }
        }

        /// <summary>
        /// 显示全选的文本
        /// </summary>
        [DefaultValue("全选")]
        [Description("给下拉添加一个全选项时，显示列的文本")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AllItemCaption
        {
            set
            {
                hsComboBox1.AllItemCaption = value;
            }
            get
            {
                return hsComboBox1.AllItemCaption;
            }
        }

        /// <summary>
        /// 显示全选的值
        /// </summary>
        [DefaultValue("-1")]
        [Description("给下拉添加一个全选项时，显示列的值")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AllItemValue
        {
            set
            {
                hsComboBox1.AllItemValue = value;
            }
            get
            {
                return hsComboBox1.AllItemValue;
            }
        }

        /// <summary>
        /// 排除一些项目
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("排除项，以','隔开")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Excludes
        {
            set
            {
                hsComboBox1.Excludes = value;
            }
            get
            {
                return hsComboBox1.Excludes;
            }
        }

        /// <summary>
        /// 包含项  目
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("包含项，以','隔开")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Includes
        {
            set
            {
                hsComboBox1.Includes = value;
            }
            get
            {
                return hsComboBox1.Includes;
            }
        }

        /// <summary>
        /// 树节点
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Data")]
        [Description("获取或设置TreeView的Nodes")]
        [MergableProperty(false)]
        internal TreeNodeCollection Tv_Nodes
        {
            set
            {
                hsComboBox1.Tv_Nodes = value;
            }
            get
            {
                return hsComboBox1.Tv_Nodes;
            }
        }

        /// <summary>
        /// 列表项集合
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Data")]
        [Description("获取或设置ListView的Items")]
        [MergableProperty(false)]
        [Editor("System.Windows.Forms.Design.ListViewItemCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        internal ListView.ListViewItemCollection Lv_Items
        {
            get
            {
                return hsComboBox1.Lv_Items;
            }
        }

        /// <summary>
        /// 获取或设置ComboBox的Items
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("Data")]
        [Description("获取或设置ComboBox的Items")]
        [MergableProperty(false)]
        [EditorAttribute("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public ComboBox.ObjectCollection Items
        {
            get
            {
                // Returns the inner box's Items. EndInit checks this collection to decide whether
                // to drop DataSource, and ClearDataSource clears it.
                return hsComboBox1.Items;
            }
        }

        /// <summary>
        /// 多选框
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(false)]
        [Description("是否显示CheckBoxes")]
        [Category("Data")]
        internal bool ShowCheckBoxes
        {
            set
            {
                hsComboBox1.ShowCheckBoxes = value;
            }
            get
            {
                return hsComboBox1.ShowCheckBoxes;
            }
        }

        /// <summary>
        /// 下拉菜单可见项数目
        /// </summary>
        [DefaultValue(8)]
        [Description("设置下拉可见项数目")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemCount
        {
            set
            {
                hsComboBox1.ItemCount = value;
            }
            get
            {
                return hsComboBox1.ItemCount;
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal DataTable DataSourceEx
        {
            // Used by DisplayValue to reach rows by index. It can be null before data has been
            // loaded, and DisplayValue handles that case.
            get { return hsComboBox1.DataSourceEx; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new object DataSource
        {
            get { return hsComboBox1.DataSource; }
            // Assignment goes to the inner box. EndInit sets it to null when the designer has
            // filled Items, and ClearDataSource nulls it after clearing Items.
            set { hsComboBox1.DataSource = value; }
        }

        /// <summary>
        /// 主键
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("主键字段或属性名称")]
        public string KeyName
        {
            set
            {
                hsComboBox1.KeyName = value;
            }
            get
            {
                return hsComboBox1.KeyName;
            }
        }

        /// <summary>
        /// 外部访问显示的值
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Data")]
        [Description("取值、赋值")]
        [Bindable(true)]
        [DefaultValue("")]
        public string Value
        {
            set
            {
                // Value is what DoValidate tests for emptiness, and what cyclic validation records
                // and hands back to the inner box as the last validated value.
                hsComboBox1.Value = value;               
            }
            get
            {
               return hsComboBox1.Value;    
            }
        }

        /// <summary>
        /// 只选中一个值的时候，各项之间的连接符号
        /// </summary>
        [DefaultValue("    ")]
        [Category("Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("只选中一个值的时候，各项之间的连接符号")]
        internal string DisplayTextJoinStrUseSingle
        {
            set
            {
                hsComboBox1.DisplayTextJoinStrUseSingle = value;
            }
            get
            {
                return hsComboBox1.DisplayTextJoinStrUseSingle;
            }
        }


        /// <summary>
        /// 取值式的连接符号
        /// </summary>
        [DefaultValue(",")]
        [Description("取值时候的连接符号")]
        [Category("Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual string DisplayValueJoinStr
        {
            set
            {
                hsComboBox1.DisplayValueJoinStr = value;
            }
            get
            {
                return hsComboBox1.DisplayValueJoinStr;
            }
        }

        /// <summary>
        /// 取值式的连接符号
        /// </summary>
        [DefaultValue(",")]
        [Description("指多选模式下选择多个值的连接符号 ,只能是“分号”或者“逗号”")]
        [TypeConverter(typeof(ControlSplitStringConverter))]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DisplayTextJoinStr
        {
            set
            {
                hsComboBox1.DisplayTextJoinStr = value;
            }
            get
            {
                return hsComboBox1.DisplayTextJoinStr;
            }
        }

        /// <summary>
        /// 风格（列表，树形）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        [Category("Data")]
        [DefaultValue(ComboBoxSelectionStyle.List)]
        [Description("显示方式（列表方式、树形方式）")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComboBoxSelectionStyle ComboBoxSelectionStyle
        {
            set
            {
                hsComboBox1.ComboBoxSelectionStyle = ComboBoxSelectionStyle.List;
            }
            get
            {
                return hsComboBox1.ComboBoxSelectionStyle;
            }
        }

        /// <summary>
        /// 列样式
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("列的样式")]
        internal List<ListViewColumnStyle> Lv_ColumnStyles
        {
            set
            {
                hsComboBox1.Lv_ColumnStyles = value;
            }
            get
            {
                return hsComboBox1.Lv_ColumnStyles;
            }
        }

        /// <summary>
        /// 是否支持在DROPDOWNLIST模式下支持键盘匹配功能。
        /// 当文本小于3个字母的情况下只支持左匹配
        /// 大于等于3个字母的情况下支持全匹配
        /// </summary>
        [DefaultValue(true)]
        [Description("是否支持DropDownList模式下的键盘匹配")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsSupportDropDownListEnter
        {
            set
            {
                hsComboBox1.IsSupportDropDownListEnter = value;
            }
            get
            {
                return hsComboBox1.IsSupportDropDownListEnter;
            }
        }
        
        /// <summary>
        /// 在输入检索关键字时候是否区分大小写
        /// </summary>
        [DefaultValue(ComboBoxStringEqualType.Strict)]
        [Description("检索关键字是否区分大小写")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ComboBoxStringEqualType EqualType
        {
            set
            {
                hsComboBox1.EqualType = value;
            }
            get
            {
                return hsComboBox1.EqualType;
            }
        }

        /// <summary>
        /// 获取或设置是否允许失去焦点的时候校验
        /// </summary>
        [Browsable(false)]
        public bool EnableLostFocusValidate
        {
            get
            {
                return hsComboBox1.EnableLostFocusValidate;
            }
            set
            {
                hsComboBox1.EnableLostFocusValidate = value;
            }
        }
        /// <summary>
        /// 当单独使用Items作为数据源时，各数据项之间的分隔符，缺省是"|"
        /// </summary>
        [Category("Data")]
        [Description("当单独使用Items作为数据源时，各数据项之间的分隔符号")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue('|')]
        public char ItemsSplitChar
        {
            get
            {
                return this.hsComboBox1.ItemsSplitChar;
            }
            set
            {
                this.hsComboBox1.ItemsSplitChar = value;
            }
        }

        /// <summary>
        /// 指定对一列进行按拼音过滤，这里设置的的数据项索引（或者属性）必须是VisibleColumnIndexs中
        /// 设置过的某一个值
        /// </summary>
        [Description("下拉列表指定对可见列中的某一列进行按拼音过滤，这里设置的的数据项索引（或者属性）必须是VisibleColumnIndexs中设置过的某一个值。注意：属性名称区分大小写，单选时该功能才有效。")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        public string PinYinColumnIndexs {
            get {
                return this.hsComboBox1.PinYinColumnIndexs;
            }
            set {
                this.hsComboBox1.PinYinColumnIndexs = value;
            }
        }
        
        /// <summary>
        /// 该列表要显示的列值
        /// </summary>
        [Description("下拉列表要包含显示的数据项索引（或者属性）列表，以','分隔   ，比如（0,1）或者(Id,Name)代表只显示数据源中的指定索引（属性）列，其它列则隐藏。注意：属性名称区分大小写")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("0,1")]
        public string VisibleColumnIndexs {
            get {
                return this.hsComboBox1.VisibleColumnIndexs;
            }
            set {
                this.hsComboBox1.VisibleColumnIndexs = value;
            }
        }

        /// <summary>
        /// 重载属性 不能赋值 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get {
                // Reads and writes go to the inner combo box's text, not the wrapper's, so the
                // caption is unaffected. LabelText changes the caption.
                return this.hsComboBox1.Text; 
            }
            set {
                this.hsComboBox1.Text = value;
            }
        }

        /// <summary>
        /// 默认选中行为
        /// </summary>
        public virtual void SelectDefault()
        {
            hsComboBox1.SelectDefault();
        }

        /// <summary>
        ///  下拉菜单格式自定义
        /// </summary>
        /// <param name="ctrl"></param>
        public virtual void InitCustom(Control ctrl)
        {
            hsComboBox1.InitCustom(ctrl);
        }

        /// <summary>
        /// 产生一个新的Items项目
        /// </summary>
        /// <returns></returns>
        public virtual object CreatNew()
        {
            return hsComboBox1.CreatNew();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        internal void InitData(bool isProcessData = true)
        {
            InitDataOnLoad();
        }

        /// <summary>
        /// 控件放大处理
        /// </summary>
        internal void Scale()
        {
            hsComboBox1.Scale();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        internal void InitDataOnLoad()
        {
            // The inner box loads its data first. Only then is the virtual InitCustom called with
            // the inner dropdown control, so a subclass override can format a list that already
            // holds its items.
            hsComboBox1.InitDataOnLoad();
            InitCustom(hsComboBox1.Control);
        }

        /// <summary>
        /// 子类重写该方法实现自定义列显示样式
        /// </summary>
        protected virtual void InitCustomStyle(Object data, ListViewItem item)
        {
            
        }

        /// <summary>
        /// 将数据从一个DataRow转换为一个目标类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        public virtual T Convert<T>(DataRow row)
        {
            return default(T);
        }
        /// <summary>
        /// 根据数据对象自定义获取显示数据的方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual string DisplayText(object data)
        {
            return hsComboBox1.DisplayText(data);
        }

        /// <summary>
        /// 根据选中值自定义获取取值数据的方法。    
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        internal virtual string DisplayValue(int index)
        {            
            // Missing or empty data returns an empty string before KeyName is checked, so a blank
            // KeyName only throws once rows exist.
            if (this.DataSourceEx == null || this.DataSourceEx.Rows.Count == 0) {
                return "";
            }
            if (this.KeyName == null || this.KeyName=="") {
                throw new Exception("KeyName Can not be empty!");
            }
            // Valid indices run from 0 to Rows.Count - 1. With 3 rows, index 2 is the last valid
            // one, and both 3 and -1 throw.
            if (index < 0 || index > this.DataSourceEx.Rows.Count-1) {
                throw new Exception("index out of range!");
            }
            // Returns the KeyName column of that row as text. A DBNull cell yields an empty string
            // through ToString.
            return DataSourceEx.Rows[index][this.KeyName].ToString();
        }

        /// <summary>
        /// 过滤方法
        /// 返回值应该能表示：“包含”、“包含前项”、”包含后项“、“中间包含”、”不包含“ 5种情况之一。
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="keys"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public virtual ContainsType Compare(DataRow dr, List<string> keys, ref string match)
        {
            // By default this defers to Contains. The inner box receives this method as a delegate
            // in the constructor, so an override here changes how rows are matched against the
            // search keys.
            return Contains(dr, keys, ref match);
        }

        /// <summary>
        /// 过滤方法
        /// </summary>
        /// <param name="row"></param>
        /// <param name="keys"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected ContainsType Contains(DataRow row, List<string> keys, ref string match)
        {
            return hsComboBox1.Contains(row, keys, ref match);
        }
        /// <summary>
        /// 给控件赋值
        /// 注意：所有的List<T>的支持以及赋值都是以byte[]或者是数组的方式存储的。如果传入的是T[]，该方法也作出了处理，会自动转换为List<T>。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        internal void SetValue<T>(List<T> list)
        {
            hsComboBox1.SetValue<T>(list);
        }
        /// <summary>
        /// 获取控件的取值列表。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public List<T> GetValue<T>(string fieldName)
        {
            // This getter and the following value and selection methods forward to the inner box
            // unchanged. Field names passed in are case-sensitive, as the parameter note says.
            return this.hsComboBox1.GetValue<T>(fieldName);
        }
        /// <summary>
        /// 获取控件的基于固定分隔符的字符串数据。
        /// </summary>
        /// <param name="fieldName">取值的属性名称或者字段名称 ，注意大小写</param>
        /// <returns></returns>
        public string GetValueToString(string fieldName)
        {
            return this.hsComboBox1.GetValueToString(fieldName);
        }
        /// <summary>
        /// 设置控件的基于固定分隔符的字符串数据。
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValues"></param>
        public void SetValueToString(string fieldName, string fieldValues)
        {
             this.hsComboBox1.SetValueToString(fieldName, fieldValues);
        }

        /// <summary>
        ///  获取控件的基于固定分隔符的字符串数据。
        /// </summary>
        /// <param name="fieldIndex">取值的属性名称或者字段名称 ，注意大小写（主要是为了兼容性，无法对一个bool型赋值）</param>
        /// <returns></returns>
        public string GetValueToString(int fieldIndex)
        {
            return this.hsComboBox1.GetValueToString(fieldIndex);
        }
        /// <summary>
        /// 获取控件的取值列表。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public List<T> GetValue<T>(int fieldIndex)
        {
            return this.hsComboBox1.GetValue<T>(fieldIndex);
        }
        /// <summary>
        /// 获取DisplayValue的List<T>列表。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetValue<T>()
        {
            return this.hsComboBox1.GetValue<T>();
        } 
        /// <summary>
        /// </summary>
        /// <returns>多个选中的ItemIndex</returns>
        public List<int> GetSelectItemIndexs()
        {
            return hsComboBox1.GetSelectItemIndexs();
        }
        /// <summary>
        /// </summary>
        /// <returns>最后一次选中的ItemIndex</returns>
        public int GetSelectItemIndex()
        {
            return hsComboBox1.GetSelectItemIndex();
        }
        /// <summary>
        /// </summary>
        /// <returns>最后一个选中项</returns>
        public object GetSelectItem()
        {
            return hsComboBox1.GetSelectItem();
        }

        /// <summary>
        ///  </summary>
        /// <returns>第一个选中的项目</returns>
        public T GetSelectItem<T>()
        {
            return hsComboBox1.GetSelectItem<T>();
        }
        /// <summary>
        /// </summary>
        /// <returns>多个选中项</returns>
        public List<object> GetSelectItems()
        {
            return hsComboBox1.GetSelectItems();
        }
        /// <summary>
        ///  </summary>
        /// <returns>多个选中项</returns>
        public List<T> GetSelectItems<T>()
        {
            return hsComboBox1.GetSelectItems<T>();
        }
        /// <summary>
        /// 根据关键字过滤用于搜索。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="isCheck"></param>
        public virtual void Filter(string key, bool isCheck = false)
        {
            hsComboBox1.Filter(key, isCheck);
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// 重写父类的OnSizeChanged方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // In the designer, every resize snaps the height back to PreferredHeight, so only the
            // width can be changed there. At runtime, any height is kept.
            if (this.DesignMode) {
                this.Height = this.PreferredHeight;
            }
        }

        /// <summary>
        /// 计算一个下拉组合框应有的高度。
        /// </summary>
        internal override int PreferredHeight
        {
            get
            {
                // When the inner box allows zooming, the fixed 21-pixel default height is used.
                if (hsComboBox1.AllowZoom) {
                    return DefaultHeight;
                }
                // Otherwise the height is the combo font's height plus four border heights plus 3.
                // With a 12-pixel font height and 1-pixel borders, that is 12 + 4 + 3 = 19.
                int height = this.ComboBoxFont.Height;
                height += SystemInformation.BorderSize.Height * 4 + 3;
                return height;
            }
        }


        /// <summary>
        /// 获取输入控件
        /// </summary>
        /// <returns></returns>
        protected override Control[] GetInputControls()
        {
            // Only the combo box is reported as an input control; the labels and the lock icon are
            // not.
            return new Control[1] { this.hsComboBox1 };
        }
        #endregion

        #region 校验相关
        /// <summary>
        /// 校验当前控件
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            bool result = true;
            errorMsg = "";

            // 校验是否允许为空
            if ((!AllowEmpty) && string.IsNullOrWhiteSpace(this.Value)) {
                errorMsg = this.LabelText + Properties.Resources.NotNull;
                result = false;
            }
            // 校验通过，调用附加校验
            if (result && this.HSValidating != null) {
                HSValidatingEventArgs eventArgs = new HSValidatingEventArgs(true);
                this.HSValidating(this, eventArgs);
                result = eventArgs.Result;
                errorMsg = eventArgs.ErrorMessage;
            }

            return result;            
        }

        void IHSControlValidate.DoValidated()
        {
            // HSValidated is raised only when there is at least one subscriber, with empty
            // arguments.
            if (this.HSValidated != null) {
                this.HSValidated(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// The interface event is mapped onto the class's own HSValidating event. Subscribing
        /// through either interface or through the class therefore reaches a single handler list.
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
        /// Goes through IsValid so that the wave-line error marking is updated together with the
        /// flag.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get
            {
                return this.EnableInstantValidation;
            }
        }

        /// <summary>
        /// 循环校验
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            // Runs the same checks as instant validation. Only a passing value is recorded in
            // validatedValuePair, so a failing value never becomes the last validated value.
            bool result = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (result) {
                this.validatedValuePair.SetValidatedValue(this.Value);
            }
            return result;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            // The current value is always handed to the inner box as its last successful value.
            // HSValidated is raised only when validatedValuePair reports that the validated value
            // changed, so validating the same value again raises no event.
            this.hsComboBox1.ValidatedSuccessValue = this.Value;
            if (this.validatedValuePair.ValidatedValueChanged) {
                (this as IHSControlValidate).DoValidated();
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

        bool IHSCyclicValidateParticipant.IsFocusErrorControl {
            get {
                return this.IsFocusErrorControl;
            }
        }

        /// <summary>
        /// Both cyclic-participant events map onto the same public HSValidating and HSValidated
        /// events used by IHSControlValidate.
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

        /// <summary>
        /// Tells the cyclic validator, which the constructor created with this control as its
        /// sponsor, whether a failed check here may start a cyclic validation.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get
            {
                return this.EnableFireCyclicValidate;
            }
        }

        /// <summary>
        /// GotFocus and Validating are exposed to the sponsor as the wrapper's own events.
        /// LostFocus, by contrast, is redirected to the inner combo box.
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
        
        /// <summary>
        /// 用于校验是否成功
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
                // An invalid state draws a wave line along the combo box's bottom border.
                // Invalidate(true) repaints the box and its children so the marking appears or
                // disappears at once.
                this.isValid = value;
                this.hsComboBox1.BottomBorderUseWaveLine = !this.isValid;                
                this.hsComboBox1.Invalidate(true);
            }
        }

        /// <summary>
        /// 重置校验状态
        /// </summary>
        public void Reset()
        {
            // Only clears the recorded validated value. IsValid and any wave line are left as they
            // are.
            this.validatedValuePair.ResetValidatedValue();
        }
        /// <summary>
        /// 清理数据
        /// </summary>
        public void Clear()
        {
            // The value is blanked first, and the validated-value record is reset afterwards.
            this.Value = "";
            this.Reset();
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearDataSource() {
            // Items are cleared and DataSource is dropped before Value is blanked and the
            // validation record is reset, so both the list data and the selection end up empty.
            this.Items.Clear();
            this.DataSource = null;
            this.Value = "";
            this.Reset();
        }
        /// <summary>
        /// 校验成功后事件；在校验成功的时候会触发，不仅仅是控件即时校验或知道发送Validate消息的时候。
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;
        /// <summary>
        /// 校验事件；可以在校验事件处理函数中获取校验对象及控件并对是否成功进行赋值。
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// 获取或设置是否启用控件即时校验，缺省是启用校验。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [Category("Data")]
        [Description("是否启用控件即时校验,默认启用校验")]
        public bool EnableInstantValidation {
            get {
                return this.enableInstantValidation;
            }
            set {
                // The validator reads this through IHSControlValidate.EnableInstantValidation. The
                // inner box's own instant validation stays off, as set in the constructor.
                if (this.enableInstantValidation != value) {
                    this.enableInstantValidation = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置是否在一次循环校验中跳过该校验对象。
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
                    // Turning skipping on clears any wave-line marking right away. Turning it off
                    // leaves the current marking unchanged.
                    if (value) {
                        this.hsComboBox1.BottomBorderUseWaveLine = false;
                        this.hsComboBox1.Invalidate(true);
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置当前控件是否为循环校验的发起者。
        /// 该属性作用是：当控件作为发起者校验失败之后，是否发起循环校验。
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [DefaultValue(true)]
        internal bool EnableFireCyclicValidate {
            get {
                return this.enableFireCyclicValidate;
            }
            set {
                // Read only through IHSCyclicValidateSponsor by the cyclic validator. The inner
                // box's own sponsor flag stays off, as set in the constructor.
                if (this.enableFireCyclicValidate != value) {
                    this.enableFireCyclicValidate = value;
                }
            }
        }
        /// <summary>
        /// 是否聚焦错误控件
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候")]
        [DefaultValue(false)]
        public bool IsFocusErrorControl {
            get {
                return this.isFocusErrorControl;
            }
            set {
                // Exposed to the cyclic validator through
                // IHSCyclicValidateParticipant.IsFocusErrorControl.
                if (this.isFocusErrorControl != value) {
                    this.isFocusErrorControl = value;
                }
            }
        }

        #endregion        
        #region 枚举绑定相关
        /// <summary>
        /// 获取或设置组合控件的关联右键菜单
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]        
        public new ContextMenuStrip ContextMenuStrip {
            get {
                // The menu is attached to the inner combo box, so it opens when the box is
                // right-clicked. The wrapper's inherited menu is not changed.
                return hsComboBox1.ContextMenuStrip;
            }
            set {
                 hsComboBox1.ContextMenuStrip = value; 
            }
        }
        /// <summary>
        /// 下拉控件展开前的事件；在该事件发生后选择框的下拉列表才会弹出,通过该事件可以发过滤条件等信息
        /// </summary>
        [Category("Action")]
        [Description("下拉框展开前事件")]
        [Browsable(false)]
        public event EventHandler BeforeShowDropDown
        {
            add
            {
                // Handlers are registered on the inner box, which raises the event before its list
                // opens, so filter conditions set in the handler take effect for that opening.
                hsComboBox1.BeforeShowDropDown += value;
            }
            remove
            {
                hsComboBox1.BeforeShowDropDown -= value;
            }
        }
        /// <summary>
        /// 值改变事件
        /// </summary>
        [Category("Action")]
        [Description("用户自定义选中值改变事件")]
        [Browsable(true)]
        public event EventHandler<ComboBoxValueChangedEventArgs> ValueChanged
        {
            add
            {
                // Handlers attach to the inner box, so the sender in value-change callbacks is
                // hsComboBox1, not this wrapper.
                hsComboBox1.ValueChanged += value;
            }
            remove
            {
                hsComboBox1.ValueChanged -= value;
            }
        }
        /// <summary>
        /// 初始化样式事件，重写这个事件您可以完成自定义的列的显示样式
        /// </summary>
        [Category("Action")]
        [Description("用户自定义每个列表项的样式")]
        [Browsable(true)]
        public event InitCustomStyleDele HSInitCustomStyle
        {
            add
            {
                hsComboBox1.HSInitCustomStyle += value;
            }
            remove
            {
                hsComboBox1.HSInitCustomStyle -= value;
            }
        }

        /// <summary>
        /// 自定义显示到Text中的文本
        /// </summary>
        [Category("Action")]
        [Description("用户自定义显示到Text中的文本(必须在给DataSource赋值前绑定)")]
        [Browsable(true)]
        public event DisplayTextDele HSDisplayingText
        {
            add
            {
                hsComboBox1.HSDisplayingText += value;
            }
            remove
            {
                hsComboBox1.HSDisplayingText -= value;
            }
        }

        /// <summary>
        /// 自定义显示到Text中的文本
        /// </summary>
        [Category("Action")]
        [Description("用户自定义每个选中项的取值(必须在给DataSource赋值前绑定)")]
        [Browsable(true)]
        internal event DisplayValueDele HSDisplayingValue
        {
            add
            {
                hsComboBox1.HSDisplayingValue += value;
            }
            remove
            {
                hsComboBox1.HSDisplayingValue -= value;
            }
        }
        /// <summary>
        /// 重置控件的标签属性
        /// </summary>
        protected virtual void ResetLabelText()
        {
            // Restores the constructor caption "hsLabel", with the current connector appended by
            // the LabelText setter.
            LabelText = _LabelText;
        }
        /// <summary>
        /// 控制是否系列化属性的值
        /// </summary>
        /// <returns>是否可系列化</returns>
        protected virtual bool ShouldSerializeLabelText()
        {
            // Compares the caption with the connector stripped against "hsLabel". The designer
            // writes LabelText only when the caption differs, so changing the connector alone does
            // not cause LabelText to be serialized.
            return LabelText != _LabelText;
        }
        /// <summary>
        /// 是否能可用状态发生改变时触发；一般显示为灰色不可用状态。
        /// </summary>
        [Browsable(true)]
        [Category("Action")]
        [Description("在更改控件的启用状态时发生")]
        public new event EventHandler EnabledChanged
        {
            add {
                // Forwarded to the inner box, which matches the Enabled getter reading the combo
                // box's state.
                hsComboBox1.EnabledChanged += value;
            }
            remove {
                hsComboBox1.EnabledChanged -= value;
            }
        }
        #endregion

        #region IInit
        /// <summary>
        /// 开始初始化
        /// </summary>
        public void BeginInit()
        {
            //任何事情都不做，等初始化完成设置数据源

        }
        /// <summary>
        /// 完成初始化
        /// </summary>
        public void EndInit()
        {
            // 如果Items中已有项目，则清空数据源
            if ((this.Items != null && this.Items.Count > 0))
                 this.DataSource = null;
        }
        #endregion

        #region Load,在加载的时候设置是否跳转到下一个控件
        /// <summary>
        /// 是否跳转到下一个控件
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。但是请注意，下拉控件在显示下拉的情况下是上下键和回车键有下拉框自行处理,所以该值在这个时候不启作用。")]        
        public bool IsSkipNextControl {
            get {
                return this.isSkipNextControl;
            }
            set {
                this.isSkipNextControl = value;
            }
        }
        /// <summary>
        /// While the dropdown is open, this returns false so Enter stays with the dropdown and
        /// selects an item. Otherwise IsSkipNextControl decides whether Enter moves to the next
        /// control.
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter
        {
            get
            {
                // 如果该控件的下拉是打开的，启用回车键直接会选中
                if (this.DropDownVisible)
                {
                    return false;
                }
                return this.IsSkipNextControl;
            }
        }
        /// <summary>
        /// Same rule for the Up key: an open list keeps it for moving between items.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp {
            get {
                // 如果该控件的下拉是打开的，启用Event直接会选中
                if (this.DropDownVisible) {
                    return false;
                }
                return this.IsSkipNextControl;
            }
        }
        /// <summary>
        /// Same rule for the Down key as for Up and Enter.
        /// </summary>
        bool IHSSkipSupport.IsSkipByDown {
            get {
                // 如果该控件的下拉是打开的，启用Event直接会选中
                if (this.DropDownVisible)
                {
                    return false;
                }
                return this.IsSkipNextControl;
            }
        }
        #endregion

        #region 锁定模式
        /// <summary>
        /// 获取或设置一个值，该值指示是否启用锁定模式。
        /// </summary>
        [Browsable(true)]
        [Description("获取或者设置是否启用锁定模式")]        
        [Localizable(false)]
        [DefaultValue(false)]
        public bool EnableLockMode {
            get {
                return this.enableLockMode;
            }
            set {
                // The flag is set before ChangeImgForLabelLock runs, because that method returns
                // early when lock mode is off. Turning lock mode on therefore picks the right
                // image, while turning it off only hides the label with its last image.
                this.enableLockMode = value;
                ChangeImgForLabelLock();
                lblLock.Visible = enableLockMode;
            }
        }

        /// <summary>
        /// 改变锁定Label的图片
        /// </summary>
        private void ChangeImgForLabelLock() {
            if (!this.enableLockMode) {
                return;
            }
            // Two inputs choose among four images. Enabled picks the lock set, disabled picks the
            // unlock set, and hovering picks the Enter variant over the Leave one. For example,
            // disabled and hovered shows UnLockEnter.
            if (this.Enabled) {                
                this.lblLock.Image = this.isEnterLockLabel ? global::Alnonex.Framework.EvviTor.Properties.Resources.LockEnter : global::Alnonex.Framework.EvviTor.Properties.Resources.LockLeave;
            } else {
                this.lblLock.Image = this.isEnterLockLabel ? global::Alnonex.Framework.EvviTor.Properties.Resources.UnLockEnter : global::Alnonex.Framework.EvviTor.Properties.Resources.UnLockLeave;
            }
        }

        private void lblLock_MouseEnter(object sender, EventArgs e) {
            // The hover state is stored rather than passed, so an Enabled change made while the
            // pointer is over the icon keeps the hover variant.
            this.isEnterLockLabel = true;
            ChangeImgForLabelLock();
        }

        private void lblLock_MouseLeave(object sender, EventArgs e) {
            // Leaving the icon switches back to the Leave variant of whichever set matches the
            // current Enabled state.
            this.isEnterLockLabel = false;
            ChangeImgForLabelLock();
        }

        private void lblLock_Click(object sender, EventArgs e) {
            // A click toggles Enabled through the wrapper's setter, which updates the combo box,
            // the label, TabStop and this icon. Because the wrapper itself stays enabled, the next
            // click can switch it back.
            this.Enabled = !this.Enabled;
        }
        #endregion

        #region 是否显示上下项

        /// <summary>
        /// 是否显示上下区域，就是全选区域和排除区域
        /// </summary>
        [DefaultValue(false)]
        [Description("是否显示下拉框底部区域，多选时可用")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ShowBottom
        {
            get
            {
                return hsComboBox1.ShowBottom;
            }
            set
            {
                hsComboBox1.ShowBottom = value;
            }
        }

        [Category("Data")]
        [Description("是否显示下拉框顶部区域，多选时可用。")]
        [DefaultValue(false)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal bool ShowTop
        {
            get
            {
                return hsComboBox1.ShowTop;
            }
            set
            {
                hsComboBox1.ShowTop = value;
            }
        }
        #endregion


        /// <summary>
        /// 为了解决textbox句柄创建异常问题
        /// </summary>
        protected override void CreateHandle()
        {
            // Acts only when no handle exists yet. An exception from the first attempt is caught
            // and dropped, and the finally block calls RecreateHandle whenever the handle is still
            // missing, whether or not an exception occurred.
            if (!this.IsHandleCreated) {                
                try {
                    base.CreateHandle();
                } catch {                    
                }
                finally {
                    // 如果刚开始创建失败，则重新创建
                    if (!this.IsHandleCreated) {                        
                        this.RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// 设置工具提示
        /// </summary>
        /// <param name="toolTip"></param>
        /// <param name="caption"></param>
        protected override void SetInputToolTip(ToolTip toolTip, string caption) {
            // After the base sets its tooltips, the lock label gets the same caption, so hovering
            // the icon shows the same hint as the input.
            base.SetInputToolTip(toolTip, caption);
            toolTip.SetToolTip(lblLock, caption);
        }

        /// <summary>
        /// 窗体加载的时候处理文本框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // When IsLeftLabel is set, both labels are re-docked to the left. They are removed and
            // re-added so that lblRequired is added last; with docking it then sits at the far
            // left, keeping the asterisk before the caption as in the right-docked layout.
            if (this.isLeftLabel) {
                // 将内部的Label放到左侧面板中
                pnlLeft.SuspendLayout();
                pnlLeft.Controls.Remove(lblRequired);
                pnlLeft.Controls.Remove(hsLabel1);
                hsLabel1.Dock = DockStyle.Left;
                lblRequired.Dock = DockStyle.Left;
                pnlLeft.Controls.Add(hsLabel1);
                pnlLeft.Controls.Add(lblRequired);
                pnlLeft.ResumeLayout();
            }
            // The asterisk is shown from AllowEmpty only now, and initialized is set after that.
            // AllowEmpty changes made before load were only stored; from this point on they take
            // effect at once.
            this.lblRequired.Visible = !this.AllowEmpty;
            this.initialized = true;
        }
        /// <summary>
        /// 获取控件句柄是否存在
        /// </summary>
        bool IHSControlBase.IsHandleCreated {
            // Exposes the inherited handle state through the IHSControlBase interface.
            get {                
                return this.IsHandleCreated;
            }
        } 
    }

}
#pragma warning restore 1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsLabelRangeNumericEditor 的摘要说明。
    /// </summary>
    [ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultProperty("LabelText")]
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsLabelNumericEditor), "Label.hsLabelNumericUpDown.bmp")]
    [System.ComponentModel.Designer(typeof(LabelInputDesigner))]
    public class hsLabelRangeNumericEditor : InputUserControl, IHSControlBase, IHSSkinBase, IHSNumericConverter, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {
        /// <summary>
        /// Required designer variable.
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private hsPanel pnlLeft = null;
        private hsLabel hsLabel1 = null;
        private hsTableLayoutPanel hsPanel1 = null;
        internal hsNumericEditor neBegin = null;
        internal hsNumericEditor neEnd = null;
        private hsLabel lblUnit = null;
        private hsLabel lblRangeText = null;
        private hsLabel lblLock;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlLeft = new Alnonex.Framework.EvviTor.hsPanel();
            this.lblUnit = new Alnonex.Framework.EvviTor.hsLabel();
            this.lblRangeText = new Alnonex.Framework.EvviTor.hsLabel();
            this.neBegin = new Alnonex.Framework.EvviTor.hsNumericEditor();
            this.lblLock = new Alnonex.Framework.EvviTor.hsLabel();
            this.neEnd = new Alnonex.Framework.EvviTor.hsNumericEditor();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsTableLayoutPanel();
            this.pnlLeft.SuspendLayout();
            this.hsPanel1.SuspendLayout();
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
            this.hsLabel1.TabIndex = 11;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 12;
            // 
            // lblUnit
            // 
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnit.Location = new System.Drawing.Point(151, 0);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 21);
            this.lblUnit.TabIndex = 0;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRangeText
            // 
            this.lblRangeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRangeText.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblRangeText.Location = new System.Drawing.Point(57, 0);
            this.lblRangeText.Margin = new System.Windows.Forms.Padding(0);
            this.lblRangeText.Name = "lblRangeText";
            this.lblRangeText.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblRangeText.Size = new System.Drawing.Size(10, 21);
            this.lblRangeText.TabIndex = 14;
            this.lblRangeText.Text = "~";
            this.lblRangeText.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // neBegin
            // 
            this.neBegin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neBegin.Location = new System.Drawing.Point(0, 0);
            this.neBegin.Margin = new System.Windows.Forms.Padding(0);
            this.neBegin.Name = "neBegin";
            this.neBegin.Size = new System.Drawing.Size(57, 21);
            this.neBegin.TabIndex = 0;
            this.neBegin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLock
            //            
            this.lblLock.CustomTheme = false;
            this.lblLock.Location = new System.Drawing.Point(127, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 13;
            this.lblLock.Visible = false;
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);
            // 
            // neEnd
            // 
            this.neEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neEnd.Location = new System.Drawing.Point(67, 0);
            this.neEnd.Margin = new System.Windows.Forms.Padding(0);
            this.neEnd.Name = "neEnd";
            this.neEnd.Size = new System.Drawing.Size(57, 21);
            this.neEnd.TabIndex = 1;
            this.neEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // hsPanel1
            // 
            this.hsPanel1.ColumnCount = 5;
            this.hsPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hsPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.hsPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hsPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.hsPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.hsPanel1.Controls.Add(this.neBegin, 0, 0);
            this.hsPanel1.Controls.Add(this.neEnd, 2, 0);
            this.hsPanel1.Controls.Add(this.lblUnit, 4, 0);
            this.hsPanel1.Controls.Add(this.lblLock, 3, 0);
            this.hsPanel1.Controls.Add(this.lblRangeText, 1, 0);
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.RowCount = 1;
            this.hsPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 16;
            // 
            // hsLabelRangeNumericEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelRangeNumericEditor";
            this.Size = new System.Drawing.Size(220, 21);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// 源控件：<see cref="hsNumericEditor"/>的数值范围类型，暴露给上层的属性<see cref="hsLabelRangeNumericEditor.DataRangeType"/>
        /// </summary>
        private NumericRangeTypeSimple dataRangeType = NumericRangeTypeSimple.Decimal;

        /// <summary>
        /// 记录校验值得封装
        /// </summary>
        private ValidatedValuePair<decimal> validatedValuePair = new ValidatedValuePair<decimal>();

        /// <summary>
        /// 是否启用控件即时校验
        /// </summary>
        private bool enableInstantValidation = true;

        /// <summary>
        /// 控件是否校验通过
        /// </summary>
        private bool isValid;

        /// <summary>
        /// 是否启用循环校验
        /// </summary>
        private bool enableFireCyclicValidate = true;

        /// <summary>
        /// 是否跳过循环校验
        /// </summary>
        private bool enableSkipCyclicValidate = false;

        /// <summary>
        /// 是否支持聚焦一个错误的控件，当校验的时候
        /// </summary>
        private bool isFocusErrorControl = false;

        /// <summary>
        /// 循环校验封装类
        /// </summary>
        private HSCyclicValidator hsCyclicValidator;

        /// <summary>
        /// 控件校验机制的封装类
        /// </summary>
        private HSControlValidator ctrlValidator;

        /// <summary>
        /// 校验成功后触发的事件
        /// </summary>
        private System.EventHandler<HSValidatedEventArgs> hsValidatedEventHandler;

        /// <summary>
        /// 校验触发的事件
        /// </summary>
        private System.EventHandler<HSValidatingEventArgs> hsValidatingEventHandler;

        /// <summary>
        /// 是否使用系统主题样式
        /// </summary>
        private bool useCustomTheme = true;

        /// <summary>
        /// 控件是否可以默认跳转
        /// </summary>
        private bool isSkipNextControl = true;

        /// <summary>
        /// 左侧区域的文字
        /// </summary>
        private string _LabelText = "hsLabel1";
        /// <summary>
        /// 标签和输入框之间的连接符
        /// </summary>
        private string connectors = ":";

        /// <summary>
        /// 是否使用左侧的标签
        /// </summary>
        private bool isLeftLabel = false;

        /// <summary>
        /// TagEx属性值
        /// </summary>
        private object tagEx = null;

        /// <summary>
        /// 构造函数，初始化控件并挂接内部事件与校验机制
        /// </summary>
        public hsLabelRangeNumericEditor()
        {
            InitializeComponent();
            this.lblUnit.TextChanged += new System.EventHandler(this.lblUnit_TextChanged);
            this.neBegin.ValueChanged += new System.EventHandler(this.neBegin_ValueChanged);
            this.neEnd.ValueChanged += new System.EventHandler(this.neEnd_ValueChanged);
            this.neBegin.EnableInstantValidation = false;
            this.neEnd.EnableInstantValidation = false;
            this.ctrlValidator = new HSControlValidator(this, this);
            this.neBegin.EnableFireCyclicValidate = false;
            this.neEnd.EnableFireCyclicValidate = false;
            this.hsCyclicValidator = new HSCyclicValidator(this);
            this.DataRangeType = NumericRangeTypeSimple.Decimal;
            this.LabelText = this._LabelText;
            this.ChangeImgForLabelLock();
            this.InitDefault();
        }


        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [DefaultValue(null)]
        [Description("获取或设置TagEx的值")]
        [Category("Data")]
        [TypeConverter(typeof(StringConverter))]
        public Object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }

        #region GetSet

        /// <summary>
        /// 获取或设置左侧区域的宽度，默认是70像素。
        /// </summary>
        [DefaultValue(70)]
        [Category("Data")]
        [Description("标签区域的宽度，默认为70像素。")]
        public int LabelWidth
        {
            get { return this.pnlLeft.Width; }
            set
            {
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
        /// 获取或者设置是否启用新增的鎖機制
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Localizable(false)]
        [Description("获取或者设置是否启用锁定模式")]
        public bool EnableLockMode
        {
            get { return this.enableLockMode; }
            set
            {
                enableLockMode = value;
                this.ChangeImgForLabelLock();
                this.lblLock.Visible = enableLockMode;
            }
        }
        /// <summary>
        /// 记录当前锁以及开启状态
        /// </summary>
        private bool enableLockMode = false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(150)]
        public int NumericEditorWidth {
            get {
                return this.hsPanel1.Width;
            }
            set { }
        }

        #endregion

        #region 实现IHSControlValidate

        /// <summary>
        /// 实现校验需要
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            if(this.neBegin.Value > this.neEnd.Value)
            {
                errorMsg = "开始的值要小于等于结束的值";
                return false;
            }

            bool result = true;
            if (hsValidatingEventHandler != null)
            {
                HSValidatingEventArgs ve = new HSValidatingEventArgs(true);
                hsValidatingEventHandler(this, ve);
                result = ve.Result;
                errorMsg = ve.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// 校验后的处理
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (hsValidatedEventHandler != null)
            {
                hsValidatedEventHandler(this, HSValidatedEventArgs.Empty);
            }
        }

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

        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        #endregion

        #region 实现循环校验

        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool result = (this as IHSControlValidate).DoValidate(out errorMsg);
            if (result)
            {
                this.validatedValuePair.SetValidatedValue(this.EndValue);
            }
            return result;
        }

        void IHSCyclicValidateParticipant.DoValidated()
        {
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                (this as IHSControlValidate).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }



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

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }

        event System.ComponentModel.CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { this.Validating += value; }
            remove { this.Validating -= value; }
        }

        #endregion

        #region 实现控件状态

        /// <summary>
        /// 获取或设置控件是否校验通过
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get { return this.isValid; }
            private set
            {
                this.isValid = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// 校验目前任何的状态标记，包括正确性等，重新设置为原始值
        /// </summary>
        public void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清除输入的数值
        /// </summary>
        public void Clear()
        {
            this.BeginValue = 0;
            this.EndValue = 0;
            this.Reset();
        }

        #region 自定义事件

        /// <summary>
        /// 在控件完成校验后发生。 
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            add
            {
                System.EventHandler<HSValidatedEventArgs> ehVaildated = this.hsValidatedEventHandler;
                System.EventHandler<HSValidatedEventArgs> ehRead;
                do
                {
                    ehRead = ehVaildated;
                    System.EventHandler<HSValidatedEventArgs> ehNew =
                        (System.EventHandler<HSValidatedEventArgs>)System.Delegate.Combine(ehRead, value);
                    ehVaildated = System.Threading.Interlocked.CompareExchange<System.EventHandler<HSValidatedEventArgs>>(
                        ref this.hsValidatedEventHandler, ehNew, ehRead);
                } while ((object)ehVaildated != (object)ehRead);
            }
            remove
            {
                System.EventHandler<HSValidatedEventArgs> ehVaildated = this.hsValidatedEventHandler;
                System.EventHandler<HSValidatedEventArgs> ehRead; ;
                do
                {
                    ehRead = ehVaildated;
                    System.EventHandler<HSValidatedEventArgs> ehNew =
                        (System.EventHandler<HSValidatedEventArgs>)System.Delegate.Remove(ehRead, value);
                    ehVaildated = System.Threading.Interlocked.CompareExchange<System.EventHandler<HSValidatedEventArgs>>(
                        ref this.hsValidatedEventHandler, ehNew, ehRead);
                } while ((object)ehVaildated != (object)ehRead);
            }
        }

        /// <summary>
        /// 在控件校验完成后触发，通过表达式判断控件输入值的正确性，
        /// 如果正确性得到认可则执行控件的用户自定义部分。
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {

            add
            {
                System.EventHandler<HSValidatingEventArgs> ehValidation = this.hsValidatingEventHandler;
                System.EventHandler<HSValidatingEventArgs> ehRead;
                do
                {
                    ehRead = ehValidation;
                    System.EventHandler<HSValidatingEventArgs> ehNew =
                        (System.EventHandler<HSValidatingEventArgs>)System.Delegate.Combine(ehRead, value);
                    ehValidation = System.Threading.Interlocked.CompareExchange<System.EventHandler<HSValidatingEventArgs>>(
                        ref this.hsValidatingEventHandler, ehNew, ehRead);
                } while ((object)ehValidation != (object)ehRead);
            }
            remove
            {
                System.EventHandler<HSValidatingEventArgs> ehValidation = this.hsValidatingEventHandler;
                System.EventHandler<HSValidatingEventArgs> ehRead;
                do
                {
                    ehRead = ehValidation;
                    System.EventHandler<HSValidatingEventArgs> ehNew =
                        (System.EventHandler<HSValidatingEventArgs>)System.Delegate.Remove(ehRead, value);
                    ehValidation = System.Threading.Interlocked.CompareExchange<System.EventHandler<HSValidatingEventArgs>>(
                        ref this.hsValidatingEventHandler, ehNew, ehRead);
                } while ((object)ehValidation != (object)ehRead);
            }
        }

        #endregion

        #region 控件的自定义属性

        /// <summary>
        /// 是否可以实时校验控件
        /// </summary>
        [Description("是否启用控件即时校验,默认启用校验")]
        [DefaultValue(true)]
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

        /// <summary>
        /// 设计是否需要在校验列队中跳过控件
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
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
        /// 当前控件是否启用循环校验
        /// </summary>

        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [DefaultValue(true)]
        [Browsable(false)]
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
        /// 设置是否支持聚焦一个错误的控件，当校验的时候
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候")]
        [DefaultValue(false)]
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

        #region 实现IHSControlBase成员
        /// <summary>
        /// 内部控件是否完成句柄的创建
        /// </summary>
        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        #endregion

        #region 尺寸改变时候的处理
        /// <summary>
        /// 设置自适应
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.DesignMode)
            {
                this.Height = this.PreferredHeight;
            }
        }
        #endregion

        #region 初始化

        private void SetControlTheme(){
            if (this.CustomTheme)
            {
                //如果是在Designer状态
                if (this.DesignMode)
                {
                    //进行初始化
                    InitDefault();
                    return;
                }

                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (theme == null) return;

                base.BackColor = theme.LabelNumericEditor_BackColor;
                this.ForeColor = theme.LabelNumericEditor_ForeColor;
                this.lblUnit.BackColor = theme.UnitBackColor;
                this.lblUnit.ForeColor = theme.UnitForeColor;
            }
        }

        /// <summary>
        /// 初始化默认值
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_LabelNumericEditor_BackColor;
            this.ForeColor = ControlTheme.Static_LabelNumericEditor_ForeColor;
            this.lblUnit.BackColor = ControlTheme.Static_UnitBackColor;
            this.lblUnit.ForeColor = ControlTheme.Static_UnitForeColor;
            this.hsLabel1.InitDefault();
            this.neBegin.InitDefault();
            this.neEnd.InitDefault();
        }

        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [Category("Data")]
        [DefaultValue(true)]
        public override bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    this.hsLabel1.CustomTheme = value;
                    this.neBegin.CustomTheme = value;
                    this.neEnd.CustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }

        /// <summary>
        /// 设置控件主题
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                this.hsLabel1.HSTheme = value;
                this.neBegin.HSTheme = value;
                this.neEnd.HSTheme = value;
                this.SetControlTheme();
            }
        }

        #endregion
        #region redefined virtual properties...
        /// <summary>
        /// 获取或设置控件是否只读（包括BeginValue和EndValue这两个NumericEditor），默认为false
        /// </summary>
        [Description("控制能否更改数值控件的文本。")]
        [DefaultValue(false)]
        [HSCategory()]
        public bool ReadOnly
        {
            get { return this.neEnd.ReadOnly; }
            set
            {
                this.neEnd.ReadOnly = value;
                this.neBegin.ReadOnly = value;
            }
        }

        /// <summary>
        /// 获取或设置背景颜色（最外面的面板） 默认值透明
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
                if (base.BackColor == value || Color.Empty == value) return;
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 标签文字颜色 默认值TextColor
        /// </summary>
        [Description("获取或设置Label的字体颜色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color LabelForeColor
        {
            get
            {
                return hsLabel1.ForeColor;
            }
            set
            {
                if (hsLabel1.ForeColor == value || Color.Empty == value) return;
                this.hsLabel1.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 标签文字背景色 默认值 Transparent
        /// </summary>
        [Description("获取或设置Label的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "Transparent")]
        public Color LabelBackColor
        {
            get { return hsLabel1.BackColor; }
            set
            {
                if (hsLabel1.BackColor == value || Color.Empty == value) return;
                this.hsLabel1.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 输入区域的前景色 默认值TextColor
        /// </summary>
        [Description("获取或设置NumericEditor的字体颜色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color NumericEditorForeColor
        {
            get { return this.neEnd.ForeColor; }
            set
            {
                if (neEnd.ForeColor == value || Color.Empty == value) return;
                this.neBegin.ForeColor = value;
                this.neEnd.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 输入区域的背景色 默认值 Window
        /// </summary>
        [Description("获取或设置NumericEditor的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "Window")]
        public Color NumericEditorBackColor
        {
            get { return this.neEnd.BackColor; }
            set
            {
                if (neEnd.BackColor == value || Color.Empty == value) return;
                this.neBegin.BackColor = value;
                this.neEnd.BackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 输入区域被禁用后的背景色
        /// </summary>
        [HSCategory()]
        [Description("NumericEditor不可使用时的背景色。")]
        [DefaultValue(typeof(Color), "236,236,236")]
        public Color DisabledNumericEditorBackColor
        {
            get { return this.neEnd.DisabledBackColor; }
            set
            {
                if (neEnd.DisabledBackColor == value || Color.Empty == value) return;
                this.neBegin.DisabledBackColor = value;
                this.neEnd.DisabledBackColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 输入区域被禁用后的前景色
        /// </summary>
        [HSCategory()]
        [Description("NumericEditor不可使用时的前景色。")]
        [DefaultValue(typeof(Color), "173,173,173")]
        public Color DisabledNumericEditorForeColor
        {
            get { return this.neEnd.DisabledForeColor; }
            set
            {
                if (this.neEnd.DisabledForeColor == value || Color.Empty == value) return;
                this.neBegin.DisabledForeColor = value;
                this.neEnd.DisabledForeColor = value;

                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 右侧区域的单位的背景色 默认值GradientInactiveCaption
        /// </summary>
        [Description("获取或设置LabelUnit的背景色")]
        [Category("Data")]
        [DefaultValue(typeof(Color), "GradientInactiveCaption")]
        public Color LabelUnitBackColor
        {
            get
            {
                return this.lblUnit.BackColor;
            }
            set
            {
                if (this.lblUnit.BackColor == value || Color.Empty == value) return;
                this.lblUnit.BackColor = value;

                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 右侧区域的文字 默认值DeepPink
        /// </summary>
        [DefaultValue(typeof(Color), "DeepPink")]
        [Category("Data")]
        [Description("获取或设置LabelUnit的字体颜色")]
        public Color LabelUnitForeColor
        {
            get
            {
                return this.lblUnit.ForeColor;
            }
            set
            {
                if (this.lblUnit.ForeColor == value || Color.Empty == value) return;
                this.lblUnit.ForeColor = value;

                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 左侧区域的文字字体
        /// </summary>
        [Description("获取或设置Label的字体")]
        [Category("Data")]
        [DefaultValueFontAttribute(null)]
        public Font LabelFont
        {
            get
            {
                return hsLabel1.Font;
            }
            set
            {
                hsLabel1.Font = value;
            }
        }

        /// <summary>
        /// 输入区域的字体
        /// </summary>
        [Description("获取或设置NumericEditor的字体")]
        [Category("Data")]
        [DefaultValueFontAttribute(null)]
        public Font NumericEditorFont
        {
            get
            {
                return this.neEnd.Font;
            }
            set
            {
                this.neBegin.Font = value;
                this.neEnd.Font = value;
            }
        }

        #endregion

        #region 方法


        /// <summary>
        /// 获取结束值转换成的Int16
        /// </summary>
        public Int16 ToInt16()
        {
            return this.neEnd.ToInt16();
        }


        /// <summary>
        /// 获取结束值转换成的Int32
        /// </summary>
        public Int32 ToInt32()
        {
            return this.neEnd.ToInt32();
        }

        /// <summary>
        /// 获取结束值转换成的Int64
        /// </summary>
        public Int64 ToInt64()
        {
            return this.neEnd.ToInt64();
        }

        /// <summary>
        /// 获取结束值转换成的float
        /// </summary>
        public float ToFloat()
        {
            return this.neEnd.ToFloat();
        }


        /// <summary>
        /// 获取结束值转换成的double
        /// </summary>
        public double ToDouble()
        {
            return this.neEnd.ToDouble();
        }

        /// <summary>
        /// 得到此NumericEditor的字符串文本
        /// </summary>
        public override string ToString()
        {
            return this.neEnd.ToString();
        }
        #endregion

        /// <summary>
        /// 跳转到下个控件属性，按下Enter键后是否跳转到下个节点
        /// </summary>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }

        #region 实现IHSSkipSupport成员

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
        /// 左侧区域的值是不是dock left
        /// </summary>
        [Description("获取或设置一个值，该值指示左侧区域的内标签的Dock属性是不是DockLeft。")]
        [DefaultValue(false)]
        [HSCategory()]
        internal bool IsLeftLabel
        {
            get { return this.isLeftLabel; }
            set
            {
                if (this.isLeftLabel != value)
                {
                    this.isLeftLabel = value;
                    this.hsLabel1.Dock = (isLeftLabel ? DockStyle.Left : DockStyle.Right);
                }
            }
        }

        [Description("获取或设置输入区域内容的对齐方式")]
        [DefaultValue(HorizontalAlignment.Right)]
        [Category("Data")]
        public HorizontalAlignment NumericEditorAlignment
        {
            get
            {
                return neEnd.TextAlign;
            }
            set
            {
                this.neBegin.TextAlign = value;
                this.neEnd.TextAlign = value;
            }
        }

        private bool IsSpecParent
        {
            get
            {
                if (this.Parent is FlowLayoutPanel || this.Parent is TableLayoutPanel)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 获取或设置控件是否可用
        /// </summary>
        public bool Enabled
        {
            get { return neEnd.Enabled; }
            set
            {
                this.neBegin.Enabled = value;
                this.neEnd.Enabled = value;
                this.hsLabel1.Enabled = value;
                this.TabStop = value;
                this.ChangeImgForLabelLock();
            }
        }

        /// <summary>
        /// 获取一个值，该值指示该用户控件是否有焦点.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Focused
        {
            get
            {
                return neEnd.Focused || neBegin.Focused;
            }
        }

        /// <summary>
        /// 标签的显示文本
        /// </summary>
        [Description("获取或设置Label的文本")]
        [Category("Data")]
        public string LabelText
        {
            get
            {
                if (!string.IsNullOrEmpty(this.connectors) && this.hsLabel1.Text.EndsWith(connectors, StringComparison.OrdinalIgnoreCase))
                {
                    return this.hsLabel1.Text.Remove(this.hsLabel1.Text.Length - this.connectors.Length, this.connectors.Length);
                }
                else
                {
                    return this.hsLabel1.Text;
                }
            }
            set
            {
                this.hsLabel1.Text = value + this.Connectors;
            }
        }

        /// <summary>
        /// 标签与编辑框之间的连接符
        /// </summary>
        [Description("获取或设置标签和输入框之间的的连接符")]
        [Category("Data")]
        [DefaultValue(":")]
        [TypeConverter(typeof(ConnectorStringConverter))]
        public string Connectors
        {
            get { return connectors; }
            set
            {
                if (this.connectors == value) return;
                if (String.IsNullOrEmpty(this.connectors))
                {
                    this.hsLabel1.Text = this.hsLabel1.Text + value;
                }
                else
                {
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

        /// <summary>
        /// 获取或设置右侧区域的文本
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("获取或设置NumericEditor的单位")]
        public string NumericEditorUnit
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


        /// <summary>
        ///  获取或设置开始的NumericEditor的值。需要小于等于EndValue,而且需要在最大，最小值之间
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        [DefaultValue(typeof(decimal), "0")]
        [Category("Data")]
        [Description("获取或设置开始的NumericEditor的值，该值需要小于等于EndValue,而且需要在最大，最小值之间")]
        public decimal BeginValue
        {
            get { return this.neBegin.Value; }
            set { this.neBegin.Value = value; }
        }

        /// <summary>
        ///  获取或设置结束的NumericEditor的值。需要大于等于BeginValue,而且需要在最大，最小值之间
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        [DefaultValue(typeof(decimal), "0")]
        [Category("Data")]
        [Description("获取或设置结束的NumericEditor的值，该值需要大于等于BeginValue,而且需要在最大，最小值之间")]
        public decimal EndValue
        {
            get { return this.neEnd.Value; }
            set { this.neEnd.Value = value; }
        }

        /// <summary>
        /// 获取或设置右侧单位区域的文字字体
        /// </summary>
        [Description("获取或设置LabelUnit的字体")]
        [Category("Data")]
        [DefaultValueFontAttribute(null)]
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
        ///  获取或设置两个NumericEditor是否允许到达最大值
        /// </summary>
        [Description("两个NumericEditor是否允许到达最大值")]
        [Category("Data")]
        [DefaultValue(false)]
        public bool MaxAllow
        {
            get { return this.neEnd.MaxAllow; }
            set
            {
                this.neEnd.MaxAllow = value;
                this.neBegin.MaxAllow = value;
            }
        }
        /// <summary>
        /// 获取或设置两个NumericEditor是否允许到达最小值
        /// </summary>
        [Description("两个NumericEditor是否允许到达最小值")]
        [Category("Data")]
        [DefaultValue(true)]
        public bool MinAllow
        {
            get { return this.neEnd.MinAllow; }
            set
            {
                this.neBegin.MinAllow = value;
                this.neEnd.MinAllow = value;
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的可用的最大值。
        /// </summary>
        [Description("最大值，默认值是79228162514264337593543950335。指定的数值范围的最大值不同，如Int16最大值为32767；Int32最大值为2147483647；其他类推")]
        [Category("Data")]
        [DefaultValue(typeof(decimal), "79228162514264337593543950335")]
        public decimal Maximum
        {
            get { return this.neEnd.Maximum; }

            set
            {
                switch (this.dataRangeType)
                {
                    case NumericRangeTypeSimple.Int16:
                        if (value < 32767 && value > -32768)
                        {
                            this.neBegin.Maximum = value;
                            this.neEnd.Maximum = value;
                        }
                        else
                        {
                            this.neBegin.Maximum = 32767;
                            this.neEnd.Maximum = 32767;
                        }
                        break;
                    case NumericRangeTypeSimple.Int32:
                        if (value < System.Int32.MaxValue && value > System.Int32.MinValue)
                        {
                            this.neBegin.Maximum = value;
                            this.neEnd.Maximum = value;
                        }
                        else
                        {
                            this.neBegin.Maximum = System.Int32.MaxValue;
                            this.neEnd.Maximum = System.Int32.MaxValue;
                        }
                        break;
                    case NumericRangeTypeSimple.Int64:
                        if (value < System.Int64.MaxValue && value > System.Int64.MinValue)
                        {
                            this.neBegin.Maximum = value;
                            this.neEnd.Maximum = value;
                        }
                        else
                        {
                            this.neBegin.Maximum = System.Int64.MaxValue;
                            this.neEnd.Maximum = System.Int64.MaxValue;
                        }
                        break;
                    case NumericRangeTypeSimple.Float:
                        if (value < System.Decimal.MaxValue && value > System.Decimal.MinValue)
                        {
                            this.neBegin.Maximum = value;
                            this.neEnd.Maximum = value;
                        }
                        else
                        {
                            this.neBegin.Maximum = System.Decimal.MaxValue;
                            this.neEnd.Maximum = System.Decimal.MaxValue;
                        }
                        break;
                    case NumericRangeTypeSimple.Decimal:
                    default:
                        if (value < System.Decimal.MaxValue && value > System.Decimal.MinValue)
                        {
                            this.neBegin.Maximum = value;
                            this.neEnd.Maximum = value;
                        }
                        else
                        {
                            this.neBegin.Maximum = System.Decimal.MaxValue;
                            this.neEnd.Maximum = System.Decimal.MaxValue;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 获取或设置NumericEditor的可用的最小值。为指定NumericEditor可以包含的值的范围下限。该值默认情况下为-79,228,162,514,264,337,593,543,950,335。
        /// </summary>
        [Description("最小值，默认值是-79228162514264337593543950335。指定的数值范围的最小值不同，如Int16最小值为-32768；Int32最小值为-2147483648；其他类推")]
        [Category("Data")]
        [DefaultValue(typeof(decimal), "-79228162514264337593543950335")]
        public decimal Minimum
        {
            get { return this.neEnd.Minimum; }

            set
            {
                switch (this.dataRangeType)
                {
                    case NumericRangeTypeSimple.Int16:
                        if (value >= 32767 || value <= -32768)
                        {
                            this.neBegin.Minimum = -32768;
                            this.neEnd.Minimum = -32768;
                        }
                        else
                        {
                            this.neBegin.Minimum = value;
                            this.neEnd.Minimum = value;
                        }
                        break;
                    case NumericRangeTypeSimple.Int32:
                        if (value >= System.Int32.MaxValue || value <= System.Int32.MinValue)
                        {
                            this.neBegin.Minimum = System.Int32.MinValue;
                            this.neEnd.Minimum = System.Int32.MinValue;
                        }
                        else
                        {
                            this.neBegin.Minimum = value;
                            this.neEnd.Minimum = value;
                        }
                        break;
                    case NumericRangeTypeSimple.Int64:
                        if (value >= System.Int64.MaxValue || value <= System.Int64.MinValue)
                        {
                            this.neBegin.Minimum = System.Int64.MinValue;
                            this.neEnd.Minimum = System.Int64.MinValue;
                        }
                        else
                        {
                            this.neBegin.Minimum = value;
                            this.neEnd.Minimum = value;
                        }
                        break;
                    case NumericRangeTypeSimple.Float:
                        if (value >= System.Decimal.MaxValue || value <= System.Decimal.MinValue)
                        {
                            this.neBegin.Minimum = System.Decimal.MinValue;
                            this.neEnd.Minimum = System.Decimal.MinValue;
                        }
                        else
                        {
                            this.neBegin.Minimum = value;
                            this.neEnd.Minimum = value;
                        }
                        break;
                    case NumericRangeTypeSimple.Decimal:
                    default:
                        if (value >= System.Decimal.MaxValue || value <= System.Decimal.MinValue)
                        {
                            this.neBegin.Minimum = System.Decimal.MinValue;
                            this.neEnd.Minimum = System.Decimal.MinValue;
                        }
                        else
                        {
                            this.neBegin.Minimum = value;
                            this.neEnd.Minimum = value;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// 获取或设置要在 NumericEditor 中显示的小数位数。该属性的默认值为 0,只有在指定的数值范围为Float,Decimal是才能对小数位数赋值
        /// </summary>
        [Description("获取或设置要显示的十进制小数位数,默认值为 0,只有在数值范围设定为的Float,Decimal,Any时候才能设置小数位数")]
        [DefaultValue(0)]
        [Category("Data")]
        [TypeConverter(typeof(DecimalPlacesConverter))]
        public int DecimalPlaces
        {
            get { return this.neEnd.DecimalPlaces; }

            set
            {
                switch (this.dataRangeType)
                {
                    case NumericRangeTypeSimple.Float:
                        if (value <= 6 && value >= 0)
                        {
                            this.neBegin.DecimalPlaces = value;
                            this.neEnd.DecimalPlaces = value;
                        }
                        break;
                    case NumericRangeTypeSimple.Decimal:
                        this.neBegin.DecimalPlaces = value;
                        this.neEnd.DecimalPlaces = value;
                        break;
                    case NumericRangeTypeSimple.Int16:
                    case NumericRangeTypeSimple.Int32:
                    case NumericRangeTypeSimple.Int64:
                    default:
                        this.neBegin.DecimalPlaces = 0;
                        this.neEnd.DecimalPlaces = 0;
                        break;
                }
            }
        }

        /// <summary>
        ///  获取或设置控件的数值范围类型
        /// </summary>
        [Description("获取或设置控件的数值范围类型")]
        [Category("Data")]
        [DefaultValue(NumericRangeTypeSimple.Decimal)]
        public NumericRangeTypeSimple DataRangeType
        {
            get { return this.dataRangeType; }
            set
            {
                this.dataRangeType = value;
                switch (this.dataRangeType)
                {
                    case NumericRangeTypeSimple.Int16:
                        this.neBegin.Minimum = -32768;
                        this.neBegin.Maximum = 32767;
                        this.neEnd.Minimum = -32768;
                        this.neEnd.Maximum = 32767;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeTypeSimple.Int32:
                        this.neBegin.Minimum = System.Int32.MinValue;
                        this.neBegin.Maximum = System.Int32.MaxValue;
                        this.neEnd.Minimum = System.Int32.MinValue;
                        this.neEnd.Maximum = System.Int32.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeTypeSimple.Int64:
                        this.neBegin.Minimum = System.Int64.MinValue;
                        this.neBegin.Maximum = System.Int64.MaxValue;
                        this.neEnd.Minimum = System.Int64.MinValue;
                        this.neEnd.Maximum = System.Int64.MaxValue;
                        this.DecimalPlaces = 0;
                        break;
                    case NumericRangeTypeSimple.Float:
                        this.neBegin.Minimum = System.Decimal.MinValue;
                        this.neBegin.Maximum = System.Decimal.MaxValue;
                        this.neEnd.Minimum = System.Decimal.MinValue;
                        this.neEnd.Maximum = System.Decimal.MaxValue;
                        if (this.DecimalPlaces > 6)
                        {
                            this.DecimalPlaces = 6;
                        }
                        break;
                    case NumericRangeTypeSimple.Decimal:
                        this.neBegin.Minimum = System.Decimal.MinValue;
                        this.neBegin.Maximum = System.Decimal.MaxValue;
                        this.neEnd.Minimum = System.Decimal.MinValue;
                        this.neEnd.Maximum = System.Decimal.MaxValue;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否使用千位分隔符。默认为false
        /// </summary>
        [Description("获取或设置一个值，该值指示是否显示千位分隔符,默认值为 false")]
        [DefaultValue(false)]
        [Category("Data")]
        public bool ThousandsSeparator
        {
            get { return this.neEnd.ThousandsSeparator; }
            set
            {
                this.neBegin.ThousandsSeparator = value;
                this.neEnd.ThousandsSeparator = value;
            }
        }

        /// <summary>
        /// 对应开始的NumericEditor的值更改事件进行处理的方法。
        /// </summary>
        [Description("当开始的NumericEditor的Value属性值更改时发生")]
        [Category("Action")]
        [Browsable(true)]
        public event EventHandler BeginValueChanged;
        /// <summary>
        /// 对应结束的NumericEditor的值更改事件进行处理的方法。
        /// </summary>
        [Description("当结束的NumericEditor的Value属性值更改时发生")]
        [Category("Action")]
        [Browsable(true)]
        public event EventHandler EndValueChanged;

        /// <summary>
        /// 对应EnabledChanged事件进行处理的方法。
        /// </summary>
        [Description("在更改控件的启用状态时发生")]
        [Category("Action")]
        [Browsable(true)]
        public new event EventHandler EnabledChanged
        {
            add
            {
                this.neBegin.EnabledChanged += value;
            }
            remove
            {
                neBegin.EnabledChanged -= value;
            }
        }

        /// <summary>
        /// 设置控件内容为最小值
        /// </summary>
        public override void ResetText()
        {
            this.neBegin.Value = this.Minimum;
            this.neEnd.Value = this.Minimum;
        }

        /// <summary>
        /// 聚焦到开始的NumericEditor上面
        /// </summary>
        public override bool Focus()
        {
            return this.neBegin.Focus();
        }

        [DefaultValueFontAttribute(null)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                Point location = this.Location;
                base.Font = value;
                this.Location = location;

            }
        }

        /// <summary>
        /// 为在处理句柄解除分配之前创建句柄做好准备
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated)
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
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// 获取输入控件集合。
        /// </summary>
        /// <returns></returns>
        protected override Control[] GetInputControls()
        {
            return new Control[] { this.neBegin, this.neEnd };
        }

        /// <summary>
        /// 设置输入控件的提示，这个方法会自动调用，取决于ShowInputToolTip属性和InputToolTip属性。
        /// </summary>
        /// <param name="toolTip">要设置到的ToolTip控件。</param>
        /// <param name="caption">提示的文字。</param>
        protected override void SetInputToolTip(ToolTip toolTip, string caption)
        {
            base.SetInputToolTip(toolTip, caption);
            toolTip.SetToolTip(this.lblLock, caption);
        }

        private void neBegin_ValueChanged(object sender, EventArgs e)
        {
            if (this.BeginValueChanged != null)
            {
                this.BeginValueChanged(sender, e);
            }
        }

        private void neEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this.EndValueChanged != null)
            {
                this.EndValueChanged(sender, e);
            }
        }


        /// <summary>
        /// 改变锁的模式
        /// </summary>
        private void ChangeImgForLabelLock()
        {
            if (!this.enableLockMode) return;
            if (this.Enabled)
            {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.LockEnter : Properties.Resources.LockLeave;
            }
            else
            {
                this.lblLock.Image = this.isEnterLockLabel ? Properties.Resources.UnLockEnter : Properties.Resources.UnLockLeave;
            }
        }

        private bool isEnterLockLabel = false;
        private void lblLock_MouseEnter(object sender, EventArgs e)
        {
            this.isEnterLockLabel = true;
            this.ChangeImgForLabelLock();
        }

        private void lblLock_MouseLeave(object sender, EventArgs e)
        {
            this.isEnterLockLabel = false;
            this.ChangeImgForLabelLock();
        }

        private void lblLock_Click(object sender, EventArgs e)
        {
            this.Enabled = !this.Enabled;
        }

        private void lblUnit_TextChanged(object sender, EventArgs e)
        {
            Size size = TextRenderer.MeasureText(this.lblUnit.Text, this.lblUnit.Font);
            this.lblUnit.Width = size.Width + 1;
        }



    }
}

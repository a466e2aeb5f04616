/*
 * A single-selection ListBox that draws each item as a radio button glyph followed by its text,
 * and takes part in the framework's validation. A control-level validation asks HSValidating
 * subscribers for a verdict. A cyclic validation reuses that verdict, records SelectedIndex in
 * validatedValuePair on success, and raises HSValidated only when that pair reports a change.
 * Colours come from ControlTheme while CustomTheme is on; explicitly setting a different BackColor
 * or ForeColor turns it off. Every back-colour change must go through ResetBackBrush, because
 * OnDrawItem paints backgrounds with the cached backBrush. Left and Right keys move the selection,
 * and WndProc keeps an item selected after painting while the control is focused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Alnonex.Framework.EvviTor.PushPanel.Win32;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsRadioButton), "RadioButton.hsRadioButton.bmp")]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsRadioButtonList : ListBox, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {
        #region ---HSFramework LogOut codeDom---
        #region   自定义消息
        #region   HSValidated
        /// <summary>
        /// Holds the SelectedIndex recorded by the last successful cyclic validation; Reset and
        /// Clear clear it, and the cyclic DoValidated consults it before raising HSValidated.
        /// </summary>
        ValidatedValuePair<int> validatedValuePair = new ValidatedValuePair<int>();

        #region   IHSControlValidate Members
        /// <summary>
        /// With no HSValidating subscriber the result is true with an empty message; otherwise the
        /// handler's Result and ErrorMessage are returned as set on the event args.
        /// </summary>
        bool IHSControlValidate.DoValidate(out  string errorMsg)
        {
            errorMsg = "";
            bool isValidated = true;
            if (isValidated)
            {
                if (HSValidating != null)
                {
                    HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                    HSValidating(this, e);
                    isValidated = e.Result;
                    errorMsg = e.ErrorMessage;// 提示信息（校验失败的情况下，有效）
                }
            }
            return isValidated;
        }

        /// <summary>
        /// Raises HSValidated with the shared empty args, and only when someone has subscribed.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (HSValidated != null)
            {
                HSValidated(this, HSValidatedEventArgs.Empty);
            }
        }

        [Category("Action"), Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;
        [Category("Action"), Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        /// <summary>
        /// The interface events forward to the public events, so subscribers added through the
        /// interface or the class share one invocation list.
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
        /// Goes through the IsValid setter, which invalidates the control so it repaints.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        /// <summary>
        /// Read by the validation framework through the read-only
        /// IHSControlValidate.EnableInstantValidation below.
        /// </summary>
        bool enableInstantValidation = true;
        /// <summary>
        /// 检验是否即时启用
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

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        #endregion
        #endregion

        #region   HSCyclicValidate
        #region   IHSCyclicValidateParticipant 成员

        /// <summary>
        /// Delegates to the control-level DoValidate; only a passing result updates the recorded
        /// index, so a failure keeps the previously recorded value.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool isValidated = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (isValidated)
            {
                validatedValuePair.SetValidatedValue(this.SelectedIndex);
            }
            return isValidated;
        }

        /// <summary>
        /// HSValidated is raised only when validatedValuePair reports ValidatedValueChanged, so a
        /// cyclic pass may end without raising it.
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

        bool enableSkipCyclicValidate = false;
        /// <summary>
        /// 默认不启用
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

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
        }

        /// <summary>
        /// Internal, so it can be set only from within this assembly; the sponsor interface exposes
        /// it read-only.
        /// </summary>
        bool enableFireCyclicValidate = true;
        /// <summary>
        /// 默认启用
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [DefaultValue(true)]
        [Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            get { return enableFireCyclicValidate; }
            set
            {
                if (enableFireCyclicValidate != value)
                {
                    enableFireCyclicValidate = value;
                }
            }
        }

        bool isFocusErrorControl = false;
        /// <summary>
        /// 是否聚焦错误控件在校验错误的时候
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候")]
        [DefaultValue(false)]
        public bool IsFocusErrorControl
        {
            get { return isFocusErrorControl; }
            set
            {
                if (this.isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }
        #endregion

        /// <summary>
        /// Same forwarding as the IHSControlValidate events, so both interfaces reach the same
        /// handlers.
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

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// Lets code holding the control as IHSCyclicValidateSponsor subscribe to the control's own
        /// GotFocus event.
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
        /// Forwards to Control.Validating, whose CancelEventArgs can cancel leaving the control.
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
        #endregion
        #endregion

        /// <summary>
        /// Text format copied from GenericDefault in the constructor, with vertical centering so
        /// text lines up with the glyph.
        /// </summary>
        StringFormat align;
        /// <summary>
        /// Solid brush in the current back colour, owned by this control; ResetBackBrush disposes
        /// it and replaces it.
        /// </summary>
        Brush backBrush;
        bool isTransparent = false;
        /// <summary>
        /// Both validators are built in the constructor and are handed this control.
        /// </summary>
        HSCyclicValidator hsCyclicValidator;
        HSControlValidator ctrlValidator;
        bool isValid = true;
        /// <summary>
        /// Passed to ControlTheme.GetDefaultTheme when the theme is applied at run time.
        /// </summary>
        private HSControl_THEME hsTheme;//主题设置,设计器UI
        private bool useCustomTheme = true;//默认启用自定义主题样式

        /// <summary>
        /// DrawMode and SelectionMode must be given exactly these values, because their overridden
        /// setters ignore anything else. InitDefault runs last to set the starting colours and
        /// create backBrush.
        /// </summary>
        public hsRadioButtonList()
            : base()
        {
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.MultiColumn = true;
            this.ColumnWidth = 75;
            this.Height = 68;
            // Rows are two pixels taller than the font; for example, FontHeight 12 gives 14-pixel
            // items.
            ItemHeight = FontHeight + 2;
            
            align = new StringFormat(StringFormat.GenericDefault);
            align.LineAlignment = StringAlignment.Center;
            BackColor = BackColor;//触发刷新

            #region KeyDown
            this.KeyDown += new KeyEventHandler(hsRadioButtonList_KeyDown);
            #endregion 

            // Created after the KeyDown hookup; both validators receive this control as their
            // target.
            this.ctrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);

            this.InitDefault();
        }

        /// <summary>
        /// 是否校验成功
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsValid
        {
            get { return this.isValid; }
            private set
            {
                this.isValid = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 重置控件校验信息
        /// </summary>
        public void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 只清除选择项(不等同于Reset()方法，Reset保留了初始校验值）
        /// </summary>
        public void Clear()
        {
            base.SelectedIndex = -1;
            this.Reset();
        }

        /// <summary>
        /// Writes the base colours directly, bypassing the overridden setters, so CustomTheme is
        /// not switched off; it then rebuilds backBrush from the new colour.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_RadioButtonList_BackColor;
            base.ForeColor = ControlTheme.Static_RadioButtonList_ForeColor;

            ResetBackBrush();
        }

        /// <summary>
        /// Does nothing when CustomTheme is off. In the designer it uses the static defaults; at
        /// run time it uses the theme for hsTheme, and a null theme leaves the colours unchanged.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (DesignMode)
                {
                    this.InitDefault();
                }
                else
                {
                    ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                    if (defaultTheme == null) return;

                    base.BackColor = defaultTheme.RadioButtonList_BackColor;
                    base.ForeColor = defaultTheme.RadioButtonList_ForeColor;

                    ResetBackBrush();
                }
            }
        }

        /// <summary>
        /// The old brush is disposed before being replaced. Invalidate makes the next paint use the
        /// new colour.
        /// </summary>
        private void ResetBackBrush()
        {
            if (backBrush != null)
            {
                backBrush.Dispose();
            }
            backBrush = new SolidBrush(base.BackColor);
            Invalidate();
        }

        #region ---UI---
        /// <summary>
        /// 控件背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (base.BackColor==value)
                {
                    return;
                }
                base.BackColor = value;
                this.CustomTheme = false;

                ResetBackBrush();
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (base.ForeColor == value)
                {
                    return;
                }
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        [DefaultValue(true)]
        [Category("Data"), Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false)]//主题
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false)]
        public override DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                if (value != DrawMode.OwnerDrawFixed)
                {
                    return;
                }
                base.DrawMode = value;
            }
        }

        [Browsable(false)]
        public override SelectionMode SelectionMode
        {
            get
            {
                return base.SelectionMode;
            }
            set
            {
                if (value != SelectionMode.One)
                {
                    return;
                }
                base.SelectionMode = value;
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示 System.Windows.Forms.ListBox 是否支持多列")]
        public new bool MultiColumn
        {
            get { return base.MultiColumn; }
            set
            {
                base.MultiColumn = value;
            }
        }


        [Browsable(true)]
        [Description("获取或设置多列 System.Windows.Forms.ListBox 中列的宽度,默认为75")]
        [DefaultValue(75)]
        public new int ColumnWidth
        {
            get { return base.ColumnWidth; }
            set
            {
                base.ColumnWidth = value;
            }
        }

        [Browsable(false)]
        public new System.Drawing.Size Size
        {
            get { return base.Size; }
            set
            {
                base.Size = value;
            }
        }

        /// <summary>
        /// Paints one item: background, radio glyph, then text resolved through DisplayMember when
        /// set.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Last valid index; it is -1 for an empty list.
            int fNumberOfItems = Items.Count - 1;

            // An out-of-range index, such as -1 when the list is empty, fills the whole client
            // area with the background.
            if (e.Index < 0 || e.Index > fNumberOfItems)
            {
                e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
            }
            else
            {
                Brush drawBrush;
                Rectangle itemRect = e.Bounds;

                // The last item's rectangle is stretched to the client bottom. For example, with
                // client height 68 and item top 42, the height becomes 68 - 42 = 26.
                if (e.Index == fNumberOfItems)//最后一项特殊处理，使后续的背景和当前项保持正常颜色（开启多列后滚动后面也有空行）
                {
                    itemRect.Height = ClientRectangle.Top + ClientRectangle.Height - e.Bounds.Top;
                }

                e.Graphics.FillRectangle(this.backBrush, itemRect);

                // Selected items get a checked glyph; the disabled or grayed states below switch
                // to the disabled glyph variants.
                bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                RadioButtonState state = isSelected ?
                    RadioButtonState.CheckedNormal :
                    RadioButtonState.UncheckedNormal;

                // Set orinal color and text color
                if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                {
                    // Disabled and grayed items both use gray text and disabled glyph states.
                    drawBrush = SystemBrushes.GrayText;
                    state = isSelected ?
                        RadioButtonState.CheckedDisabled :
                        RadioButtonState.UncheckedDisabled;
                }
                else if ((e.State & DrawItemState.Grayed) == DrawItemState.Grayed)
                {
                    drawBrush = SystemBrushes.GrayText;
                    state = isSelected ?
                        RadioButtonState.CheckedDisabled :
                        RadioButtonState.UncheckedDisabled;
                }
                else
                {
                    // Enabled items draw text in the current ForeColor.
                    drawBrush = new SolidBrush(this.ForeColor);
                }

                // The glyph size depends on the Graphics and the chosen state; it decides both the
                // vertical offset and where the text starts.
                System.Drawing.Size glyphSize = RadioButtonRenderer.GetGlyphSize(e.Graphics, state);


                //绘制选项
                Point loc = e.Bounds.Location;
                // Centres the glyph vertically; for example, a 20-pixel row and a 13-pixel glyph
                // give (20 - 13) / 2 = 3 with integer division.
                loc.Y += (e.Bounds.Height - glyphSize.Height) / 2;

                //绘制文字，计算文字宽度,必须减去选项框，否则文字会有左移
                Rectangle textRect = new Rectangle(e.Bounds.X + glyphSize.Width, e.Bounds.Y, e.Bounds.Width - glyphSize.Width, e.Bounds.Height);

                // The glyph sits at the left edge of the item; the text rectangle starts right
                // after its width.
                RadioButtonRenderer.DrawRadioButton(e.Graphics, loc, state);

                // Draw content
                if (!String.IsNullOrEmpty(this.DisplayMember))
                {
                    // A DataRowView is read by the DisplayMember column. Otherwise, when
                    // DataSource is an IList, the property named by DisplayMember is read by
                    // reflection. Any other item uses its string form.
                    object item = this.Items[e.Index];
                    string displayValue = "";
                    if (item is System.Data.DataRowView)
                    {
                        displayValue = Convert.ToString(((System.Data.DataRowView)item)[this.DisplayMember]);
                    }
                    else if (this.DataSource is System.Collections.IList)
                    {
                        displayValue = Convert.ToString(item.GetType().GetProperty(this.DisplayMember).GetValue(item, null));
                    }
                    else
                    {
                        displayValue = Convert.ToString(item);
                    }

                    e.Graphics.DrawString(displayValue, e.Font, drawBrush, textRect, this.align);
                }
                else
                {
                    // Without DisplayMember the item's own string form is drawn.
                    e.Graphics.DrawString(Convert.ToString(this.Items[e.Index]), e.Font, drawBrush, textRect, this.align);
                }

                // DrawFocusRectangle draws only when the state includes Focus.
                e.DrawFocusRectangle();

                // WinForms 控件使用额外的代码来处理这个，自绘 listbox 必须这样做。
                if (this.Focused && !this.ShowFocusCues && ((e.State & DrawItemState.Selected) == DrawItemState.Selected))
                {
                    // When keyboard cues are hidden, a focused, selected item still gets a focus
                    // rectangle drawn explicitly.
                    ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, e.ForeColor, e.BackColor);
                }
            }
        }

        /// <summary>
        /// 当父控件背景色改变触发该方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            BackColor = BackColor;
        }

        /// <summary>
        /// 父控件发生改变时候触发透明背景
        /// 继承/托出ListBox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            BackColor = BackColor;   
        }

        /// <summary>
        /// 防止创建句柄时抛出异常
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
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
                    if (!this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }
        #endregion

        #region ---Events---
        /// <summary>
        /// KeyDown 事件
        /// </summary>
        private void hsRadioButtonList_KeyDown(object sender, KeyEventArgs e)
        {
            // Left at index 0 or with no selection selects the first item, or -1 for an empty
            // list; otherwise the selection moves back one.
            if (e.KeyCode == Keys.Left)
            {
                if (this.SelectedIndex <= 0)
                {
                    this.SelectedIndex = Items.Count > 0 ? 0 : -1;
                }
                else
                {
                    this.SelectedIndex -= 1;
                }
                // Marking the key handled stops the ListBox's own key handling.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right)
            {
                // Right at the last index stays there, and gives -1 on an empty list. For example,
                // with 3 items and no selection, Right selects index 0.
                if (this.SelectedIndex >= Items.Count - 1)
                {
                    this.SelectedIndex = Items.Count - 1;
                }
                else
                {
                    this.SelectedIndex += 1;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// 重写 WndProc 方法，因为自绘控件获得焦点默认不会出现焦点矩阵
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Base processing runs first, so the check below acts after the paint message has been
            // handled.
            base.WndProc(ref m);

            // 0xf is WM_PAINT; the check applies only while the list is focused, keyboard cues are
            // hidden and the list has items.
            if (m.Msg == 0xf/*WM_PAINT*/
                && this.Focused
                && !this.ShowFocusCues
                && this.Items.Count > 0)//这个就不需要焦点初始化方法了，其内部已经调用
            {
                // With no selection the first item is selected and the method returns; otherwise
                // the current item is re-selected so its selected state is redrawn.
                if (SelectedIndex < 0)
                {
                    this.SelectedIndex = 0;
                    return;
                }
                this.SetSelected(this.SelectedIndex, true);
            }
        }
        #endregion

        #region   IHSSkipSupport实现
        /// <summary>
        /// One flag answers all three IHSSkipSupport queries: up, down and Enter.
        /// </summary>
        private bool isSkipNextControl = true;
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get { return this.isSkipNextControl; }
            set { this.isSkipNextControl = value; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return this.IsSkipNextControl; }
        }
        #endregion


        #region 接口实现

        /// <summary>
        /// Each IHSControlBase member forwards to the inherited Control property of the same name.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        int IHSControlBase.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        int IHSControlBase.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        #endregion
    }
}

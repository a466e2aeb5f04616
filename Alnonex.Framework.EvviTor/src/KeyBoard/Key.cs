/*
 * Abstract Label-based keyboard key that paints its own face: a vertical gradient background
 * picked by pointer state, a 3D border, and the character returned by the subclass's KeyChar. The
 * mouse enter, leave, down and up handlers update a private hover flag and a private pressed flag,
 * then redraw at once through Draw instead of waiting for a normal paint. OnPaint calls the same
 * Draw. Subclasses supply KeyChar and may override DrawBorder, DrawKey and the
 * OnMouseDownDeal/OnMouseUpDeal hooks. The five colour properties only feed DrawBackground.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// Hidden from the Toolbox and from design-time listing. Being abstract, only subclasses that
    /// supply KeyChar can be created.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public abstract class Key : Label
    {

        #region 构造函数

        /// <summary>
        /// AutoSize is turned off through base because this class's own AutoSize setter discards
        /// values. Without that, the fixed 24x24 Size could be overridden by Label's sizing.
        /// </summary>
        public Key()
        {
            this.Font = new System.Drawing.Font("宋体", 9);
            this.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            base.AutoSize = false;
            // UserPaint with AllPaintingInWmPaint routes all drawing, background included, through
            // OnPaint with no separate erase step. OptimizedDoubleBuffer draws off-screen first,
            // which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Size = new System.Drawing.Size(24, 24);
        }

        #endregion

        #region 事件容器

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _isMouseHover = true;
            // A window DC is requested only on Win32NT platforms. Elsewhere the handle is zero, so
            // the method returns without drawing and the hover look waits for the next ordinary
            // paint. A window DC's origin is the window's top-left corner, not the client area's.
            IntPtr hdc = Environment.OSVersion.Platform == PlatformID.Win32NT ? GetWindowDC(Handle) : IntPtr.Zero;
            if (hdc.ToInt32() == 0)
            {
                return;
            }
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                Draw(g);
            }
        }
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// Leaving draws through CreateGraphics (client area) rather than a window DC, so this
        /// redraw has no platform check.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _isMouseHover = false;
            using (Graphics g = CreateGraphics())
            {
                Draw(g);
            }
        }

        /// <summary>
        /// The hook runs before drawing so the pressed flag is already set. In the other order, the
        /// key would be painted in its previous state.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            OnMouseDownDeal(e);
            using (Graphics g = CreateGraphics())
            {
                Draw(g);
            }
        }

        /// <summary>
        /// As on press, the hook clears the flag before the redraw. The redraw uses the window-DC
        /// path with the same Win32NT check as OnMouseEnter.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            OnMouseUpDeal(e);
            IntPtr hdc = Environment.OSVersion.Platform == PlatformID.Win32NT ? GetWindowDC(Handle) : IntPtr.Zero;
            if (hdc.ToInt32() == 0)
            {
                return;
            }
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                Draw(g);
            }
        }

        /// <summary>
        /// 处理鼠标按下事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected virtual void OnMouseDownDeal(MouseEventArgs e)
        {
            // Set for whichever mouse button went down, since e.Button is not checked. An override
            // that skips the base call leaves the flag unchanged, so the pressed colours and
            // sunken border never appear.
            _isMousePressed = true;
        }

        /// <summary>
        /// 处理鼠标弹起事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected virtual void OnMouseUpDeal(MouseEventArgs e)
        {
            // Cleared on release of any button.
            _isMousePressed = false;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 是否自动大小
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        public override bool AutoSize
        {
            get
            {
                // Always reads false, whatever was assigned.
                return false;
            }
            // Assignments are ignored, so neither the designer nor code can turn on auto sizing.
            set
            {
            }
        }

        /// <summary>
        /// 指示鼠标左键是否被按下
        /// </summary>
        [Browsable(false)]
        public bool IsMousePressed
        {
            get
            {
                return this._isMousePressed;
            }

            // Lets subclasses change the pressed state outside the mouse hooks. Nothing is
            // repainted here, so the change shows at the next Draw.
            protected set
            {
                this._isMousePressed = value;
            }
        }

        /// <summary>
        /// 指示鼠标是否悬停
        /// </summary>
        [Browsable(false)]
        public bool IsMouseHover
        {
            get
            {
                // Read-only; only OnMouseEnter and OnMouseLeave change the flag.
                return this._isMouseHover;
            }
        }

        /// <summary>
        /// 标准状态时的颜色
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        [DefaultValue(typeof(Color), "#d1e1f6")]
        public Color NormalColor
        {
            get { return this._normalColor; }
            set
            {//保证颜色非空
                // Color.Empty and unchanged values are ignored. A new colour does not trigger a
                // repaint and appears at the next Draw.
                if (_normalColor != value && !value.IsEmpty)
                {
                    _normalColor = value;
                }
            }
        }

        /// <summary>
        /// 按下颜色的起始部分
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        [DefaultValue(typeof(Color), "#7da7e0")]
        public Color PressedBeginColor
        {
            get { return this._pressedBeginColor; }
            set
            {//保证颜色非空
                // Same rule as NormalColor: empty colours are rejected and nothing is repainted.
                if (_pressedBeginColor != value && !value.IsEmpty)
                {
                    _pressedBeginColor = value;
                }
            }
        }
        /// <summary>
        /// 按下颜色
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        [DefaultValue(typeof(Color), "#96ccff")]
        public Color PressedEndColor
        {
            get { return this._pressedEndColor; }
            set
            {//保证颜色非空
                // Used as the bottom colour of the pressed gradient. Empty values are rejected.
                if (_pressedEndColor != value && !value.IsEmpty)
                {
                    _pressedEndColor = value;
                }
            }
        }

        /// <summary>
        /// 悬停颜色的起始部分
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        [DefaultValue(typeof(Color), "#ffefa4")]
        public Color HoverBeginColor
        {
            get { return this._hoverBeginColor; }
            set
            {//保证颜色非空
                // Top colour of the hover gradient. Empty values are rejected.
                if (_hoverBeginColor != value && !value.IsEmpty)
                {
                    _hoverBeginColor = value;
                }
            }
        }
        /// <summary>
        /// 悬停颜色
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//不启用Designer持久代码生成
        [DefaultValue(typeof(Color), "#ffe066")]
        public Color HoverEndColor
        {
            get { return this._hoverEndColor; }
            set
            {//保证颜色非空
                // Bottom colour of the hover gradient. Empty values are rejected.
                if (_hoverEndColor != value && !value.IsEmpty)
                {
                    _hoverEndColor = value;
                }
            }
        }
        /// <summary>
        /// 键值
        /// </summary>
        [Browsable(false)]//不在designer中显示
        public abstract char KeyChar { get; }
        #endregion

        #region 私有字段
        /// <summary>
        /// 鼠标左键是否被按下
        /// </summary>
        private bool _isMousePressed = false;
        /// <summary>
        /// 鼠标是否悬停
        /// </summary>
        private bool _isMouseHover = false;
        /// <summary>
        /// 标准状态时的颜色
        /// </summary>
        private Color _normalColor = ColorTranslator.FromHtml("#d1e1f6");
        /// <summary>
        /// 按下颜色的起始部分
        /// </summary>
        private Color _pressedBeginColor = ColorTranslator.FromHtml("#7da7e0");
        /// <summary>
        /// 按下颜色
        /// </summary>
        private Color _pressedEndColor = ColorTranslator.FromHtml("#96ccff");
        /// <summary>
        /// 悬停颜色的起始部分
        /// </summary>
        private Color _hoverBeginColor = ColorTranslator.FromHtml("#ffefa4");
        /// <summary>
        /// 悬停颜色
        /// </summary>
        private Color _hoverEndColor = ColorTranslator.FromHtml("#ffe066");

        #endregion

        #region protected override void OnPaint(PaintEventArgs e)

        /// <summary>
        /// base.OnPaint is not called, so Label's own Text is never drawn. Only what Draw paints,
        /// including KeyChar, is shown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.Draw(e.Graphics);
        }
        #endregion

        #region 处理绘制
        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="graphic"></param>
        private void Draw(Graphics graphic)
        {
            // The rectangle is one pixel narrower and shorter than the control; a 24x24 key gives
            // (0, 0, 23, 23). The order matters because the background step clears the surface.
            // Drawing it after the border or key would wipe them out.
            Rectangle backgroundRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            //绘制背景
            this.DrawBackground(graphic, backgroundRect);
            //绘制边框
            this.DrawBorder(graphic, backgroundRect);
            //绘制键
            this.DrawKey(graphic);
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        /// <param name="graphic">GDI+绘图容器</param>
        /// <param name="backgroundRect">绘图范围</param>
        private void DrawBackground(Graphics graphic, Rectangle backgroundRect)
        {
            // Both ends start as the normal colour, so an idle key gets a flat fill.
            Color beginColor = NormalColor;
            Color endColor = NormalColor;

            //按下时的颜色
            if (this._isMousePressed)
            {
                // Pressed is checked first, so a key that is both pressed and hovered uses the
                // pressed colours.
                beginColor = this._pressedBeginColor;
                endColor = this._pressedEndColor;
            }
            else if (this._isMouseHover)
            {//当前鼠标悬停
                beginColor = this._hoverBeginColor;
                endColor = this._hoverEndColor;
            }

            //清空绘制区域
            graphic.Clear(Color.Transparent);
            //绘制矩形
            LinearGradientBrush linearBrush = new LinearGradientBrush(backgroundRect, beginColor, endColor, LinearGradientMode.Vertical);
            // The gradient runs from beginColor at the top edge to endColor at the bottom edge.
            graphic.FillRectangle(linearBrush, backgroundRect);
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="graphic">GDI+绘图容器</param>
        /// <param name="backgroundRect">绘图范围</param>
        protected virtual void DrawBorder(Graphics graphic, Rectangle backgroundRect)
        {
            //当前鼠标按下
            if (_isMousePressed)
            {
                // A pressed key gets a sunken inner border; every other state gets a raised inner
                // one.
                ControlPaint.DrawBorder3D(graphic, backgroundRect, Border3DStyle.SunkenInner);
                return;
            }
            ControlPaint.DrawBorder3D(graphic, backgroundRect, Border3DStyle.RaisedInner);
        }

        /// <summary>
        /// 绘制键
        /// </summary>
        /// <param name="graphic">GDI+绘图容器</param>
        protected virtual void DrawKey(Graphics graphic)
        {
            // KeyChar is read on every paint. State a subclass uses to pick the character
            // therefore shows after the next repaint.
            Rectangle backgroundRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            //绘制字符串的容器
            StringFormat charFormat = new StringFormat();
            // Centred on both axes within the same rectangle the border uses, drawn in the
            // control's Font and ForeColor.
            charFormat.Alignment = StringAlignment.Center;
            charFormat.LineAlignment = StringAlignment.Center;
            //将绘制的键转换为字符串
            graphic.DrawString(Convert.ToString(KeyChar), this.Font, new SolidBrush(this.ForeColor), backgroundRect, charFormat);
        }
        #endregion
    }
}

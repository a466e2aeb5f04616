/*
 * Draws a WinForms tab control entirely by itself. Each paint fills the background, then draws
 * every tab as a rounded gradient shape with an optional image, text and close cross, then traces
 * the content border with a gap under the selected tab. The native arrow pair that the tab strip
 * shows when tabs overflow is found as a child window and subclassed through a nested
 * NativeWindow, whose paint handler calls back into OnPaintUpDownButton. Mouse handlers add a
 * hover highlight and click-to-close on the close icon, raising TabClosing first, and optional
 * wheel scrolling over the header. Colors come from a ControlTheme while CustomTheme is true;
 * setting any color property turns it off, and each theme change pushes TabPageBackColor onto
 * every page.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItemFilter("Alnonex.Framework.EvviTor"), DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(hsTabControlEx), "TabControl.hsTabControl.bmp")]
    [ToolboxItem(true)]
    public class hsTabControlEx : TabControl, IHSControlBase, IHSSkinBase, ISupportInitialize
    {
        /// <summary>
        /// Passed to AddArc as the arc's bounding size, so rounded corners have a 4-pixel radius
        /// and the Radius / 2 offsets used with the lines meet the arc ends exactly; text and
        /// images are also indented by Radius / 2.
        /// </summary>
        private static readonly int Radius = 8;

        /// <summary>
        /// Window class of the native up-down (arrow pair) child that the tab control creates when
        /// single-line tabs don't fit; FindUpDownButton searches the children by this name.
        /// </summary>
        private const string UpDownButtonClassName = "msctls_updown32";

        /// <summary>
        /// Subclass wrapper around the up-down child; at most one exists at a time, created by the
        /// attach checks below and disposed in OnHandleDestroyed.
        /// </summary>
        private UpDownButtonNativeWindow _upDownButtonNativeWindow;
        /// <summary>
        /// Key for the PaintUpDownButton delegate in the inherited Events list, so no delegate
        /// field is kept when nobody subscribes.
        /// </summary>
        private static readonly object EventPaintUpDownButton = new object();

        /// <summary>
        /// Raised at the end of OnPaintUpDownButton, after the built-in buttons and arrows are
        /// drawn, so handlers paint on top with the same Graphics.
        /// </summary>
        public event UpDownButtonPaintEventHandler PaintUpDownButton
        {
            add { this.Events.AddHandler(EventPaintUpDownButton, value); }
            remove { this.Events.RemoveHandler(EventPaintUpDownButton, value); }
        }

        private bool _hideTabs;
        private bool supportMouseWheel = false;

        /// <summary>
        /// Side of the square that holds the close circle and the new-tab square;
        /// GetCloseEllipseRect and GetNewTabPageRect size their results to it.
        /// </summary>
        private const int _closeEllipseSize = 16;
        private bool isFlat = false;
        private bool showCloseIcon = false;
        private bool showNewTabPageIcon = false;
        /// <summary>
        /// Hover counter for the close circle, driven by OnMouseMove: 0 means the cursor is not
        /// over a close circle, 1 means the highlight was just drawn, and it is held at 2 while the
        /// cursor stays there; OnMouseLeave and leaving the circle reset it to 0.
        /// </summary>
        private long index = new long();
        HSControl_THEME hsTheme;

        private System.ComponentModel.IContainer components;

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// Default palette; the constructor's InitDefault call overwrites these with the static
        /// ControlTheme values, so the literals here only mirror the DefaultValue attributes on the
        /// properties.
        /// </summary>
        private Color _baseColor = Color.FromArgb(166, 222, 255);
        private Color _backColor = Color.FromArgb(234, 247, 254);
        private Color _borderColor = Color.FromArgb(23, 169, 254);
        private Color _arrowColor = Color.FromArgb(0, 79, 125);
        private Color _backColorForCloseEllipse = Color.FromArgb(206, 24, 33);
        private Color _closeIconColorOnMouseOver = Color.White;
        private Color _closeIconColorOnNormal = Color.Gray;
        private Color _tabPageBackColor = Color.FromArgb(230, 237, 247);
        private Color _selectedBaseColor = Color.FromArgb(54, 129, 202);
        private Color _selectedForeColor = SystemColors.ControlText;
        private StringAlignment tabHeaderAlignment = StringAlignment.Center;
        private StringAlignment tabHeaderLineAlignment = StringAlignment.Center;
        private StringFormatFlags stringFormatFlag = StringFormatFlags.DirectionVertical;
        /// <summary>
        /// When false, tab 0 gets no close cross and no hover highlight, and clicks while it is
        /// selected do not close it.
        /// </summary>
        private bool isCloseFirstTabPage = true;
        /// <summary>
        /// Backs CustomTheme; while true, SetControlTheme loads the seven colors from ControlTheme.
        /// </summary>
        private bool useCustomTheme = true;


        /// <summary>
        /// 自定义Tab空间
        /// </summary>
        public hsTabControlEx()
        {
            // Styles are set first so OnPaint owns all drawing from the start; InitDefault then
            // loads the static theme colors.
            SetStyles();
            InitDefault();
        }

        /// <summary>
        /// 关闭Tab页前触发的事件
        /// </summary>
        public event EventHandler<TabControlCancelEventArgs> TabClosing;

        /// <summary>
        /// 新添加的控件的初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hsTabControlEx_ControlAdded(object sender, ControlEventArgs e)
        {
            // Gives a newly added page the content back color and repaints it and its children at
            // once; the as-cast yields null for a control that is not a TabPage.
            TabPage tabPage = e.Control as TabPage;
            tabPage.BackColor = TabPageBackColor;
            tabPage.Invalidate(true);
            tabPage.Update();
        }

        [Description("Tab标题的水平对齐方式")]
        [DefaultValue(StringAlignment.Center)]
        [RefreshProperties(RefreshProperties.All)]
        public StringAlignment TabHeaderAlignment
        {
            get
            {
                return tabHeaderAlignment;
            }
            set
            {
                // Only a real change triggers Refresh, which invalidates and repaints
                // synchronously; the other simple flags below follow the same pattern.
                if (tabHeaderAlignment != value)
                {
                    tabHeaderAlignment = value;
                    Refresh();
                }
            }
        }

        [DefaultValue(StringAlignment.Center)]
        [Description("Tab标题的垂直对齐方式")]
        [RefreshProperties(RefreshProperties.All)]
        public StringAlignment TabHeaderLineAlignment
        {
            get
            {
                return tabHeaderLineAlignment;
            }
            set
            {
                if (tabHeaderLineAlignment != value)
                {
                    tabHeaderLineAlignment = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Read only for Left and Right alignment in DrawtabText; the default DirectionVertical
        /// lays the title out top-to-bottom along the tab.
        /// </summary>
        [DefaultValue(StringFormatFlags.DirectionVertical)]
        [Description("Tab标题的字体绘制方式")]
        [RefreshProperties(RefreshProperties.All)]
        public StringFormatFlags StringFormatFlag
        {
            get
            {
                return stringFormatFlag;
            }
            set
            {
                if (stringFormatFlag != value)
                {
                    stringFormatFlag = value;
                    Refresh();
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [Description("是否支持鼠标滚轮滚动卡片")]
        public bool SupportMouseWheel
        {
            get
            {
                return supportMouseWheel;
            }
            set
            {
                if (supportMouseWheel != value)
                {
                    supportMouseWheel = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// When false, RenderTabBackgroundInternal skips both the white inner outline and the
        /// colored outer outline of each tab.
        /// </summary>
        private bool showTabPageBorder = true;
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        [Description("是否支持标题栏显示边框")]
        public bool ShowTabPageBorder
        {
            get
            {
                return showTabPageBorder;
            }
            set
            {
                if (showTabPageBorder != value)
                {
                    showTabPageBorder = value;
                    Refresh();
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [Description("是否支持扁平化")]
        public bool IsFlat
        {
            get
            {
                return isFlat;
            }
            set
            {
                if (isFlat == value)
                {
                    return;
                }

                isFlat = value;
                Refresh();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool ShowCloseIcon
        {
            get
            {
                return showCloseIcon;
            }
            set
            {
                if (showCloseIcon == value)
                {
                    return;
                }
                showCloseIcon = value;
                // 调整一下标题为Near,编辑器中设置， 这个样式是重绘TAB用到，默认值为Center时，会出现重绘后不留空间
                if (showCloseIcon)
                {
                    // The field is written directly rather than through TabHeaderAlignment, so no
                    // extra Refresh runs here; the Refresh below covers both changes.
                    tabHeaderAlignment = StringAlignment.Near;
                }
                else
                {
                    tabHeaderAlignment = StringAlignment.Center;
                }
                Refresh();
            }
        }

        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("是否在关闭按钮显示时关闭第一个Tab页")]
        public bool IsCloseFirstTabPage
        {
            get
            {
                return isCloseFirstTabPage;
            }
            set
            {
                // Unlike the other flags, this setter refreshes even when the value is unchanged.
                isCloseFirstTabPage = value;
                Refresh();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool HideTabs
        {
            get
            {
                return _hideTabs;
            }
            set
            {
                if (_hideTabs != value)
                {
                    _hideTabs = value;
                    // Hidden tabs need Multiline on, and the Multiline getter then keeps reporting
                    // true; turning HideTabs off leaves base.Multiline at whatever it currently
                    // is.
                    if (value)
                    {
                        base.Multiline = true;
                    }
                    UpdateStyles();
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public new bool Multiline
        {
            get
            {
                return (HideTabs) ? true : base.Multiline;
            }
            set
            {
                if (HideTabs)
                {
                    base.Multiline = true;
                }
                else
                {
                    base.Multiline = value;
                }
            }
        }

        /// <summary>
        /// Looked up again with FindWindowEx on every read, so it is IntPtr.Zero whenever the
        /// up-down child does not exist at that moment.
        /// </summary>
        internal IntPtr UpDownButtonHandle
        {
            get
            {
                return FindUpDownButton();
            }
        }

        /// <summary>
        /// Draws the up-down area as two side-by-side buttons, left arrow on the left half and
        /// right arrow on the right half. Example: a clip of (0,0,40,20) gives leftRect (4,4,12,12)
        /// and rightRect (18,4,12,12), since each width is 40 / 2 - 8 = 12 and the right one starts
        /// 2 pixels after the left one's Right of 16.
        /// </summary>
        protected virtual void OnPaintUpDownButton(UpDownButtonPaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.ClipRectangle;
            Color baseColor = _baseColor;
            Color borderColor = _borderColor;
            Color arrowColor = _arrowColor;
            // The translucent set belongs to the right button; it starts equal to the normal
            // colors and only changes when the mouse hovers or presses over that half.
            Color translucentBaseColor = _baseColor;
            Color translucentBorderColor = _borderColor;
            Color translucentArrowColor = _arrowColor;
            Rectangle leftRect = rect;
            leftRect.X += 4;
            leftRect.Y += 4;
            leftRect.Width = rect.Width / 2 - 8;
            leftRect.Height -= 8;
            Rectangle rightRect = rect;
            rightRect.X = leftRect.Right + 2;
            rightRect.Y += 4;
            rightRect.Width = rect.Width / 2 - 8;
            rightRect.Height -= 8;
            if (Enabled)
            {
                // While the mouse is over the up-down, the half under the cursor is darkened by
                // (35,24,9) when the button is down and lightened by the same amount otherwise.
                // With the default base (166,222,255), pressing gives (131,198,246) and hovering
                // gives (201,246,255), blue clamped at 255.
                if (e.MouseOver)
                {
                    if (e.MousePress)
                    {
                        if (e.MouseInUpButton)
                        {
                            baseColor = GetColor(_baseColor, 0, -35, -24, -9);
                        }
                        else
                        {
                            translucentBaseColor = GetColor(_baseColor, 0, -35, -24, -9);
                        }
                    }
                    else
                    {
                        if (e.MouseInUpButton)
                        {
                            baseColor = GetColor(_baseColor, 0, 35, 24, 9);
                        }
                        else
                        {
                            translucentBaseColor = GetColor(_baseColor, 0, 35, 24, 9);
                        }
                    }
                }
            }
            else
            {
                // Disabled: both buttons use system colors and the mouse state is ignored.
                baseColor = SystemColors.Control;
                borderColor = SystemColors.ControlDark;
                arrowColor = SystemColors.ControlDark;
                translucentBaseColor = SystemColors.Control;
                translucentBorderColor = SystemColors.ControlDark;
                translucentArrowColor = SystemColors.ControlDark;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Same background color rule as the header, so the up-down blends into the tab strip.
            Color color = (Enabled) ? _backColor : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(color))
            {
                // Inflating by one pixel fills one pixel beyond the clip on each side before the
                // two buttons are drawn over it.
                rect.Inflate(1, 1);
                g.FillRectangle(brush, rect);
            }
            RenderButton(g, leftRect, baseColor, borderColor, arrowColor, ArrowDirection.Left);
            RenderButton(g, rightRect, translucentBaseColor, translucentBorderColor, translucentArrowColor, ArrowDirection.Right);
            // Fetched after the built-in drawing so subscribers draw over it.
            UpDownButtonPaintEventHandler handler = Events[EventPaintUpDownButton] as UpDownButtonPaintEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Widens the base content area by 4 pixels on every side, so pages reach closer to the
        /// control's edges. Example: a base rectangle of (4,26,292,170) becomes (0,22,300,178).
        /// With HideTabs the whole control is content. Header sizes in GetHeaderScreenRect and
        /// DrawDrawBackgroundAndHeader are derived from this value.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                if (HideTabs == true)
                {
                    return new Rectangle(0, 0, this.Width, this.Height);
                }
                Rectangle r = base.DisplayRectangle;
                return new Rectangle(r.X - 4, r.Y - 4, r.Width + 8, r.Height + 8);
            }
        }

        /// <summary>
        /// Returns the index of the first tab whose header rectangle contains the client point, or
        /// -1 when none does, which includes the case of no tabs.
        /// </summary>
        protected int HitTest(System.Drawing.Point ptMouse)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(ptMouse) == true)
                    return i;

            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (showCloseIcon == true)
            {
                // Hit testing uses the tab under the cursor, so any tab's close circle can show
                // the hover highlight, not only the selected one's.
                int nTabPage = HitTest(e.Location);
                // 检查要关闭的Tab页是否为第一页
                if ((isCloseFirstTabPage == false) && (nTabPage == 0))
                {
                    return;
                }

                if (nTabPage > -1)
                {
                    Rectangle recClose = GetCloseEllipseRect(nTabPage);
                    using (Graphics g = this.CreateGraphics())
                    {
                        // The first move inside the circle (counter becomes 1) paints the red
                        // circle and white cross straight onto the control; later moves only
                        // count, and the counter is held at 2 so it never grows past that.
                        if (recClose.Contains(e.Location) == true)
                        {
                            index++;
                            if (index == 1)
                            {
                                // Start and end colors are equal, so this gradient brush fills
                                // with one solid color.
                                Brush brs = new LinearGradientBrush(new Point(0, this.Width / 2), new Point(this.Height, this.Width / 2), _backColorForCloseEllipse, _backColorForCloseEllipse);
                                g.FillEllipse(brs, recClose);
                                DrawtabCloseIcon(g, nTabPage, _closeIconColorOnMouseOver);
                            }
                            if (index > 2)
                            {
                                index--;
                            }
                        }
                        else
                        {
                            // Leaving the circle after at least two moves inside it repaints the
                            // whole control to remove the highlight; the counter then goes back to
                            // 0 for the next entry.
                            if (index > 1)
                            {
                                Invalidate();
                            }
                            index = 0;
                        }
                    }
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Repaints to clear any close-circle highlight and resets the hover counter so the
            // next entry into a circle draws it again.
            base.OnMouseLeave(e);
            Invalidate();
            index = 0;
        }

        /// <summary>
        /// The close check runs before base.OnMouseDown, which raises the MouseDown event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (showCloseIcon == true)
            {
                // 检查要关闭的Tab页是否为第一页
                if ((isCloseFirstTabPage == false) && (SelectedIndex == 0))
                {
                    // Returning here skips base.OnMouseDown, so no MouseDown event is raised for
                    // any click while close icons are shown, the first tab is protected and it is
                    // selected.
                    return;
                }
                if ((e.Button == MouseButtons.Left) && (SelectedIndex > -1))
                {
                    int iMouseDownPointX = e.X;
                    int iMouseDownPointY = e.Y;
                    // Tests the close circle of the selected tab, not of the tab under the cursor,
                    // with strict comparisons so the circle's edge pixels do not count.
                    RectangleF rect = GetCloseEllipseRect(SelectedIndex);

                    bool isMouseDownInCloseIcon = iMouseDownPointX > rect.X && iMouseDownPointX < rect.Right && iMouseDownPointY > rect.Y && iMouseDownPointY < rect.Bottom;
                    if (isMouseDownInCloseIcon == true)
                    {
                        TabPage page = this.SelectedTab;
                        int index = this.SelectedIndex;
                        if (TabClosing != null)
                        {
                            // Closing is reported as a Deselecting action with Cancel preset to
                            // false; a handler that sets Cancel keeps the page, and the early
                            // return also skips base.OnMouseDown.
                            TabControlCancelEventArgs args = new TabControlCancelEventArgs(page, index, false, TabControlAction.Deselecting);
                            TabClosing(this, args);
                            if (args.Cancel == true)
                            {
                                return;
                            }
                        }
                        // After the page is removed, base.OnMouseDown still runs below for the
                        // same click.
                        TabPages.Remove(page);
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Returns the tab strip in screen coordinates as the part of the client area outside
        /// DisplayRectangle. Example: Top alignment with a 300x200 client and a display height of
        /// 178 gives a 300x22 strip at the control's screen origin. With hidden tabs it is
        /// Rectangle.Empty, so no point is contained.
        /// </summary>
        private Rectangle GetHeaderScreenRect()
        {
            if (HideTabs == true)
            {
                return Rectangle.Empty;
            }

            int xOffset = 0;
            int yOffset = 0;
            int width = 0;
            int height = 0;
            switch (this.Alignment)
            {
                case TabAlignment.Top:
                    xOffset = 0;
                    yOffset = 0;
                    width = this.ClientRectangle.Width;
                    height = this.ClientRectangle.Height - this.DisplayRectangle.Height;
                    break;

                case TabAlignment.Bottom:
                    xOffset = 0;
                    yOffset = this.DisplayRectangle.Height;
                    width = this.ClientRectangle.Width;
                    height = this.ClientRectangle.Height - this.DisplayRectangle.Height;
                    break;

                case TabAlignment.Left:
                    xOffset = 0;
                    yOffset = 0;
                    width = this.ClientRectangle.Width - this.DisplayRectangle.Width;
                    height = this.ClientRectangle.Height;
                    break;

                case TabAlignment.Right:
                    xOffset = this.DisplayRectangle.Width;
                    yOffset = 0;
                    width = this.ClientRectangle.Width - this.DisplayRectangle.Width;
                    height = this.ClientRectangle.Height;
                    break;
            }

            // Converts the client origin to screen coordinates so the result can be compared with
            // Control.MousePosition.
            Point point = this.PointToScreen(Point.Empty);

            Rectangle rect = new Rectangle(point.X + xOffset, point.Y + yOffset, width, height);

            return rect;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only scrolls while the cursor, in screen coordinates, is over the header strip;
            // otherwise the wheel is left to the base behavior alone.
            if (SupportMouseWheel)
            {
                Point mousepoint = Control.MousePosition;
                Rectangle headerRect = GetHeaderScreenRect();
                if (headerRect.Contains(mousepoint))
                {
                    // A positive delta selects the previous tab and any other delta, zero
                    // included, the next one; the bounds checks keep the index between 0 and
                    // TabCount - 1, so nothing happens at either end or with no tabs.
                    if (e.Delta > 0)
                    {
                        if (SelectedIndex > 0)
                        {
                            SelectedIndex--;
                        }
                    }
                    else
                    {
                        if (SelectedIndex < TabCount - 1)
                        {
                            SelectedIndex++;
                        }
                    }
                }
            }
            // base.OnMouseWheel raises MouseWheel whether or not the selection changed.
            base.OnMouseWheel(e);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint raises the Paint event first; the control's own drawing then covers the
            // whole client area.
            base.OnPaint(e);

            DrawTabContrl(e.Graphics);
        }

        /// <summary>
        /// The up-down child can appear only later, when tabs stop fitting, so the same attach
        /// check is repeated on handle creation, control creation, added pages and resizing; the
        /// null test keeps a single wrapper.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if ((UpDownButtonHandle != IntPtr.Zero) && (_upDownButtonNativeWindow == null))
            {
                _upDownButtonNativeWindow = new UpDownButtonNativeWindow(this);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if ((UpDownButtonHandle != IntPtr.Zero) && (_upDownButtonNativeWindow == null))
            {
                _upDownButtonNativeWindow = new UpDownButtonNativeWindow(this);
            }
        }

        /// <summary>
        /// Releasing the wrapper with the handle lets a recreated handle get a fresh wrapper
        /// through the checks above.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (_upDownButtonNativeWindow != null)
            {
                _upDownButtonNativeWindow.Dispose();
                _upDownButtonNativeWindow = null;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if ((UpDownButtonHandle != IntPtr.Zero) && (_upDownButtonNativeWindow == null))
            {
                _upDownButtonNativeWindow = new UpDownButtonNativeWindow(this);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if ((UpDownButtonHandle != IntPtr.Zero) && (_upDownButtonNativeWindow == null))
            {
                _upDownButtonNativeWindow = new UpDownButtonNativeWindow(this);
            }
        }

        /// <summary>
        /// Returns the first child window of class msctls_updown32, or IntPtr.Zero when there is
        /// none; reading Handle creates the control's handle if it does not exist yet.
        /// </summary>
        private IntPtr FindUpDownButton()
        {
            return NativeMethodss.FindWindowEx(this.Handle, IntPtr.Zero, UpDownButtonClassName, null);
        }

        /// <summary>
        /// 设置样式。
        /// </summary>
        private void SetStyles()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            //// 刷新控件样式
            UpdateStyles();
        }

        /// <summary>
        /// 绘制整个Tab控件。
        /// </summary>
        /// <param name="g"></param>
        private void DrawTabContrl(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            //// 绘制背景色及标题区域
            DrawDrawBackgroundAndHeader(g);

            //// 绘制标题
            DrawTabPages(g);

            //// 绘制标题区域与内容区域之间的停靠线
            DrawBorder(g);
        }

        /// <summary>
        /// 绘制背景色及标题区域
        /// </summary>
        /// <param name="g"></param>
        private void DrawDrawBackgroundAndHeader(Graphics g)
        {
            // tab标题区域所占范围
            int xOffset = 0;
            // Same header geometry as GetHeaderScreenRect, but in client coordinates; the
            // rectangle is filled with the same brush as the whole client area, so both end up one
            // color.
            int yOffset = 0;
            int width = 0;
            int height = 0;
            switch (this.Alignment)
            {
                case TabAlignment.Top:
                    xOffset = 0;
                    yOffset = 0;
                    width = this.ClientRectangle.Width;
                    height = this.ClientRectangle.Height - this.DisplayRectangle.Height;
                    break;

                case TabAlignment.Bottom:
                    xOffset = 0;
                    yOffset = this.DisplayRectangle.Height;
                    width = this.ClientRectangle.Width;
                    height = this.ClientRectangle.Height - this.DisplayRectangle.Height;
                    break;

                case TabAlignment.Left:
                    xOffset = 0;
                    yOffset = 0;
                    width = this.ClientRectangle.Width - this.DisplayRectangle.Width;
                    height = this.ClientRectangle.Height;
                    break;

                case TabAlignment.Right:
                    xOffset = this.DisplayRectangle.Width;
                    yOffset = 0;
                    width = this.ClientRectangle.Width - this.DisplayRectangle.Width;
                    height = this.ClientRectangle.Height;
                    break;
            }

            // 获取标题区域范围
            Rectangle headerRect = new Rectangle(xOffset, yOffset, width, height);
            // 如果控件为Enabled时，使用自定义的背景色； 如果为不Enable时， 使用系统控件的背景色
            Color color = (Enabled) ? _backColor : SystemColors.Control;

            using (SolidBrush brush = new SolidBrush(color))
            {
                // 绘制整个背景
                g.FillRectangle(brush, this.ClientRectangle);
                // 绘制标题区域的背景色
                g.FillRectangle(brush, headerRect);
            }
        }

        /// <summary>
        /// 绘制标题卡片
        /// </summary>
        /// <param name="g"></param>
        private void DrawTabPages(Graphics g)
        {
            // 获取卡片在Tab标题区域的范围
            Rectangle tabRect;
            // 鼠标是否放在这个卡片上的Tmap标题区
            bool isRectTabMouseOver;
            // 这个卡片是否是选中的
            bool isRectTabSelected;
            bool isTraslucent = false;
            // isTop covers both Top and Bottom, meaning horizontal tabs; it picks a vertical
            // gradient across the tab's height and enables the up-down clipping below.
            bool isTop = (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom);
            LinearGradientMode lineGradientMode = (isTop ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
            // 取出鼠标在Tab页的位置
            Point currentMousePosition = this.PointToClient(System.Windows.Forms.Control.MousePosition);

            if (isTop)
            {
                // 获取UpDown按钮的句柄
                IntPtr hwnd = UpDownButtonHandle;
                // 如果UpDown按钮在显示
                if (hwnd != IntPtr.Zero && NativeMethodss.IsWindowVisible(hwnd))
                {
                    // 获取窗体的矩形
                    NativeMethodss.RECT value = default(NativeMethodss.RECT);
                    // 取出UpDown坐标
                    NativeMethodss.GetWindowRect(hwnd, ref value);
                    // 根据窗体矩形，创建矩形区域
                    Rectangle upDownRect = Rectangle.FromLTRB(value.Left, value.Top, value.Right, value.Bottom); ;
                    // 取出UpDown相对Tab的范围
                    upDownRect = this.RectangleToClient(upDownRect);
                    // The excluded band spans the up-down's columns at the full client height, so
                    // no tab is painted under the arrows; for Top it starts at y = 0.
                    switch (Alignment)
                    {
                        case TabAlignment.Top:
                            upDownRect.Y = 0;
                            break;

                        case TabAlignment.Bottom:
                            upDownRect.Y = ClientRectangle.Height - DisplayRectangle.Height;
                            break;
                    }
                    upDownRect.Height = ClientRectangle.Height;
                    // 在绘制Tab页时将Tab控件的右侧UpDown区域会略去
                    g.SetClip(upDownRect, CombineMode.Exclude);
                    // Records that a clip was set so it is reset after the loop.
                    isTraslucent = true;
                }
            }

            for (int i = 0; i < TabCount; i++)
            {
                // 取出这个页卡的信息
                TabPage page = TabPages[i];
                // 取出这个页卡的范围
                tabRect = GetTabRect(i);
                // 判断当前这个页卡是否在鼠标下
                isRectTabMouseOver = tabRect.Contains(currentMousePosition);
                // 判断这个页卡是否选中
                isRectTabSelected = (SelectedIndex == i);
                // 获取控件的基础背景色
                Color baseColor = _baseColor;
                // 获取控件的边框颜色
                Color borderColor = _borderColor;
                // 如果页卡被选中
                if (isRectTabSelected)
                {
                    baseColor = _selectedBaseColor;
                }
                else
                {
                    // 如果鼠标来到需要绘制的Tab标题上时， 这个标题要加亮
                    if (isRectTabMouseOver)
                    {
                        // Hover lightening by (35,24,9): with the default base (166,222,255) the
                        // result is (201,246,255), blue clamped at 255.
                        baseColor = GetColor(_baseColor, 0, 35, 24, 9);
                    }
                }

                // A band position of 0 removes the white upper band for flat tabs; 0.45 puts the
                // plain base color at 0.50 of the tab, with lighter tones before and after it.
                if (isFlat)
                {
                    RenderTabBackgroundInternal(g, tabRect, baseColor, borderColor, 0f, lineGradientMode);
                }
                else
                {
                    RenderTabBackgroundInternal(g, tabRect, baseColor, borderColor, 0.45f, lineGradientMode);
                }

                // 绘制标题的小图标
                bool hasImage = DrawTabImage(g, page, tabRect);
                // The text rectangle depends on whether an image was drawn, so the image goes
                // first.
                DrawtabText(g, page, tabRect, hasImage, i);

                // Every tab gets its normal gray cross here; the hover highlight from OnMouseMove
                // is painted separately and disappears on the next full repaint.
                DrawtabCloseIcon(g, i, _closeIconColorOnNormal);

            }

            if (isTraslucent)
            {
                g.ResetClip();
            }
        }
        /// <summary>
        /// 绘制关闭图标的矩形。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Rectangle GetCloseRect(int index)
        {
            Rectangle rec = GetCloseEllipseRect(index);

            rec.Offset(4, 4);
            rec.Width = 8;
            rec.Height = rec.Width;
            return rec;
        }

        /// <summary>
        /// 获取CloseEllipse矩形。
        /// </summary>
        /// <param name="index">Tab索引。</param>
        /// <returns>矩形。</returns>
        protected Rectangle GetCloseEllipseRect(int index)
        {
            Rectangle tabRect = GetTabRect(index);

            Rectangle rec = tabRect;
            switch (this.Alignment)
            {
                case TabAlignment.Top:
                case TabAlignment.Bottom:
                    rec.Offset(rec.Width - 20, (rec.Height - _closeEllipseSize) / 2);
                    break;
                case TabAlignment.Left:
                case TabAlignment.Right:
                    rec.Offset((rec.Width - _closeEllipseSize) / 2, rec.Height - 20);
                    break;
            }

            rec.Width = _closeEllipseSize;
            rec.Height = _closeEllipseSize;

            return rec;
        }

        /// <summary>
        /// 获取New TabPage矩形。
        /// </summary>
        /// <returns></returns>
        protected Rectangle GetNewTabPageRect()
        {
            int tt = TabPages.Count;
            Rectangle rec;
            if (tt < 1)
            {
                rec = new Rectangle();
                switch (this.Alignment)
                {
                    case TabAlignment.Top:
                    case TabAlignment.Bottom:
                        rec.Offset(10, (this.ItemSize.Height - _closeEllipseSize) / 2);
                        break;
                    case TabAlignment.Left:
                    case TabAlignment.Right:
                        rec.Offset((this.ItemSize.Width - _closeEllipseSize) / 2, 10);
                        break;
                }

            }
            else
            {
                Rectangle tabRect = this.GetTabRect(tt - 1);
                rec = tabRect;
                switch (this.Alignment)
                {
                    case TabAlignment.Top:
                    case TabAlignment.Bottom:
                        rec.Offset(rec.Width + 10, (rec.Height - _closeEllipseSize) / 2);
                        break;
                    case TabAlignment.Left:
                    case TabAlignment.Right:
                        rec.Offset((rec.Width - _closeEllipseSize) / 2, rec.Height + 10);
                        break;
                }

            }
            rec.Width = _closeEllipseSize;
            rec.Height = _closeEllipseSize;

            return rec;
        }

        #region Draw Controls

        /// <summary>
        /// Draws a plus sign, two 8-pixel strokes crossing at (8,8) inside the 16x16 square, over a
        /// base-colored fill; does nothing unless showNewTabPageIcon is set.
        /// </summary>
        private void DrawNewTabPageIcon(Graphics g, Color color)
        {
            if (!showNewTabPageIcon)
                return;
            Rectangle rec = GetNewTabPageRect();
            using (Pen pen = new Pen(color, 1f))
            {
                g.FillRectangle(new SolidBrush(_baseColor), rec);
                PointF pf1 = new PointF(rec.X + 4, rec.Y + 8);
                PointF pf2 = new PointF(rec.X + 12, rec.Y + 8);
                g.DrawLine(pen, pf1, pf2);
                PointF pf3 = new PointF(rec.X + 8, rec.Y + 4);
                PointF pf4 = new PointF(rec.X + 8, rec.Y + 12);
                g.DrawLine(pen, pf3, pf4);
            }
        }

        /// <summary>
        /// 绘制CloseIcon
        /// </summary>
        /// <param name="g"></param>
        /// <param name="index"></param>
        /// <param name="closeColor"></param>

        private void DrawtabCloseIcon(Graphics g, int index, Color closeColor)
        {
            if (!showCloseIcon)
            {
                return;
            }
            // 检查要关闭的Tab页是否为第一页
            if ((isCloseFirstTabPage == false) && (index == 0))
            {
                return;
            }
            RectangleF rec = GetCloseRect(index);
            using (Pen pen = new Pen(closeColor, 2f))
            {
                PointF pf1 = new PointF(rec.X, rec.Y);
                PointF pf2 = new PointF(rec.X + rec.Width, rec.Y + rec.Height);
                g.DrawLine(pen, pf1, pf2);
                PointF pf3 = new PointF(rec.X, rec.Y + rec.Height);
                PointF pf4 = new PointF(rec.X + rec.Width, rec.Y);
                g.DrawLine(pen, pf3, pf4);
            }
        }

        /// <summary>
        /// 绘制标题文本。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="page"></param>
        /// <param name="tabRect"></param>
        /// <param name="hasImage"></param>
        private void DrawtabText(Graphics g, TabPage page, Rectangle tabRect, bool hasImage, int index)
        {
            Rectangle rect = tabRect;
            bool selected = (SelectedIndex == index);
            Color foreColor = selected ? _selectedForeColor : page.ForeColor;
            switch (this.Alignment)
            {
                case TabAlignment.Top:
                case TabAlignment.Bottom:
                    if (hasImage)
                    {
                        rect.X = tabRect.X + Radius / 2 + tabRect.Height - 2;
                        rect.Width = tabRect.Width - Radius - tabRect.Height;
                    }
                    StringFormat topStringFormat = new StringFormat();
                    topStringFormat.Alignment = tabHeaderAlignment;
                    topStringFormat.LineAlignment = tabHeaderLineAlignment;
                    using (SolidBrush brs = new SolidBrush(foreColor))
                    {
                        g.DrawString(page.Text, page.Font, brs, rect, topStringFormat);
                    }
                    break;
                case TabAlignment.Left:
                    if (hasImage)
                    {
                        // On Left tabs the image sits at the bottom, so only the height shrinks,
                        // by the tab width less 2, and the text keeps the top.
                        rect.Height = tabRect.Height - tabRect.Width + 2;
                    }

                    // Left and Right use StringFormatFlag, by default DirectionVertical, and trim
                    // by character when the title does not fit.
                    StringFormat leftStringFormat = new StringFormat(this.stringFormatFlag);
                    leftStringFormat.Alignment = tabHeaderAlignment;
                    leftStringFormat.LineAlignment = tabHeaderLineAlignment;
                    leftStringFormat.Trimming = StringTrimming.Character;
                    Rectangle rectNameFitBack = rect;
                    using (SolidBrush brs = new SolidBrush(foreColor))
                    {
                        g.DrawString(page.Text, page.Font, brs, rectNameFitBack, leftStringFormat);
                    }
                    // Clears any transform on g, which the following tabs share.
                    g.ResetTransform();
                    break;
                case TabAlignment.Right:
                    if (hasImage)
                    {
                        // On Right tabs the image sits at the top, so the text starts below it by
                        // the tab width plus the corner indent and shrinks by the same amount plus
                        // Radius / 2.
                        rect.Y = tabRect.Y + Radius / 2 + tabRect.Width - 2;
                        rect.Height = tabRect.Height - Radius - tabRect.Width;
                    }
                    StringFormat rightStringFormat = new StringFormat(this.stringFormatFlag);
                    rightStringFormat.Alignment = tabHeaderAlignment;
                    rightStringFormat.LineAlignment = tabHeaderLineAlignment;
                    rightStringFormat.Trimming = StringTrimming.Character;
                    Rectangle rectNameFitFront = rect;
                    using (SolidBrush brs = new SolidBrush(foreColor))
                    {
                        g.DrawString(page.Text, page.Font, brs, rectNameFitFront, rightStringFormat);
                    }
                    g.ResetTransform();
                    break;
            }
        }

        /// <summary>
        /// 转换字符串。
        /// </summary>
        /// <param name="text">输入字符串。</param>
        /// <returns>转换后的字符串。</returns>
        private string Reverse(string text)
        {
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// 绘制停靠线。
        /// </summary>
        /// <param name="g"></param>
        private void DrawBorder(Graphics g)
        {
            if (this.SelectedIndex != -1 && (this.SelectedIndex < this.TabCount))
            {
                Rectangle tabRect = GetTabRect(SelectedIndex);
                Point[] points = new Point[6];
                Rectangle clientRect = ClientRectangle;
                IntPtr hwnd = UpDownButtonHandle;
                if (hwnd != IntPtr.Zero && NativeMethodss.IsWindowVisible(hwnd))
                {
                    NativeMethodss.RECT value = default(NativeMethodss.RECT);
                    NativeMethodss.GetWindowRect(hwnd, ref value);
                    Rectangle upDownRect = Rectangle.FromLTRB(value.Left, value.Top, value.Right, value.Bottom); ;
                    upDownRect = this.RectangleToClient(upDownRect);

                    // When the up-down is visible, the selected tab is cut off at the arrows' left
                    // edge. Example: tab X 250, Right 330 with arrows at 280 gives X 250 and width
                    // 30; a tab starting at 300 gives X 280 and width 0.
                    tabRect.X = (tabRect.X > upDownRect.X) ? upDownRect.X : tabRect.X;
                    tabRect.Width = (tabRect.Right > upDownRect.X) ? (upDownRect.X - tabRect.X) : tabRect.Width;
                }
                switch (Alignment)
                {
                    case TabAlignment.Top:
                        // Top: from the tab's bottom-left out to the left edge, down, across the
                        // bottom, up the right edge and back in to the tab's bottom-right.
                        points[0] = new Point(tabRect.X, tabRect.Bottom);
                        points[1] = new Point(clientRect.X, tabRect.Bottom);
                        points[2] = new Point(clientRect.X, clientRect.Bottom - 1);
                        points[3] = new Point(clientRect.Right - 1, clientRect.Bottom - 1);
                        points[4] = new Point(clientRect.Right - 1, tabRect.Bottom);
                        points[5] = new Point(tabRect.Right, tabRect.Bottom);
                        break;

                    case TabAlignment.Bottom:
                        // Bottom mirrors Top, running along the tab's top edge and the client's
                        // top.
                        points[0] = new Point(tabRect.X, tabRect.Y);
                        points[1] = new Point(clientRect.X, tabRect.Y);
                        points[2] = new Point(clientRect.X, clientRect.Y);
                        points[3] = new Point(clientRect.Right - 1, clientRect.Y);
                        points[4] = new Point(clientRect.Right - 1, tabRect.Y);
                        points[5] = new Point(tabRect.Right, tabRect.Y);
                        break;

                    case TabAlignment.Left:
                        // Left runs along the tab's right edge, around the client's top, right
                        // side and bottom.
                        points[0] = new Point(tabRect.Right, tabRect.Y);
                        points[1] = new Point(tabRect.Right, clientRect.Y);
                        points[2] = new Point(clientRect.Right - 1, clientRect.Y);
                        points[3] = new Point(clientRect.Right - 1, clientRect.Bottom - 1);
                        points[4] = new Point(tabRect.Right, clientRect.Bottom - 1);
                        points[5] = new Point(tabRect.Right, tabRect.Bottom);
                        break;

                    case TabAlignment.Right:
                        // Right mirrors Left, running along the tab's left edge and the client's
                        // left side.
                        points[0] = new Point(tabRect.X, tabRect.Y);
                        points[1] = new Point(tabRect.X, clientRect.Y);
                        points[2] = new Point(clientRect.X, clientRect.Y);
                        points[3] = new Point(clientRect.X, clientRect.Bottom - 1);
                        points[4] = new Point(tabRect.X, clientRect.Bottom - 1);
                        points[5] = new Point(tabRect.X, tabRect.Bottom);
                        break;
                }

                using (Pen pen = new Pen(_borderColor))
                {
                    g.DrawLines(pen, points);
                }
            }
        }

        #endregion

        #region Renderer

        /// <summary>
        /// 渲染上下按钮的小箭头。
        /// </summary>
        /// <param name="dropDownRect">按钮的位置。</param>
        /// <param name="direction">按钮箭头方向。</param>
        internal void RenderArrowInternal(Graphics g, Rectangle dropDownRect, ArrowDirection direction, Brush brush)
        {
            Point middle = new Point(dropDownRect.Left + dropDownRect.Width / 2, dropDownRect.Top + dropDownRect.Height / 2);

            Point[] arrow = null;

            switch (direction)
            {
                case ArrowDirection.Left:
                    arrow = new Point[] {
						new Point(middle.X + 1, middle.Y - 4), 
						new Point(middle.X + 1, middle.Y + 4), 
						new Point(middle.X - 2, middle.Y) 
				};
                    break;
                case ArrowDirection.Up:
                    arrow = new Point[] {
						new Point(middle.X - 3, middle.Y + 1), 
						new Point(middle.X + 3, middle.Y + 1), 
						new Point(middle.X, middle.Y - 1) 
				};
                    break;
                case ArrowDirection.Right:
                    arrow = new Point[] {
						new Point(middle.X - 1, middle.Y - 4), 
						new Point(middle.X - 1, middle.Y + 4), 
						new Point(middle.X + 2, middle.Y)
				};
                    break;
                case ArrowDirection.Down:
                default:
                    arrow = new Point[] {
						new Point(middle.X - 3, middle.Y - 1), 
						new Point(middle.X + 3, middle.Y - 1), 
						new Point(middle.X, middle.Y + 1)
				};
                    break;
            }
            g.FillPolygon(brush, arrow);
        }

        /// <summary>
        /// 渲染上下按钮的背景。
        /// </summary>
        /// <param name="rect">位置及矩形。</param>
        /// <param name="baseColor">起始颜色。</param>
        /// <param name="borderColor">边框颜色。</param>
        /// <param name="arrowColor">箭头颜色。</param>
        internal void RenderButton(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color arrowColor, ArrowDirection direction)
        {
            // 绘制按钮的背景色
            RenderBackgroundInternal(g, rect, baseColor, borderColor, 0.45f, true, LinearGradientMode.Vertical);
            // 绘制左右按钮上的箭头
            using (SolidBrush brush = new SolidBrush(arrowColor))
            {
                RenderArrowInternal(g, rect, direction, brush);
            }
        }

        /// <summary>
        /// 渲染一个矩形背景，用于拿来绘制按钮的标题区域的背景。
        /// </summary>
        /// <param name="rect">矩形位置及大小。</param>
        /// <param name="baseColor">起始颜色。</param>
        /// <param name="borderColor">边框颜色。</param>
        /// <param name="basePosition">开始颜色的位置。</param>
        /// <param name="drawBorder">是否绘制边框。</param>
        /// <param name="mode">渐变模式。</param>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, float basePosition, bool drawBorder, LinearGradientMode mode)
        {
            // 渐变颜色笔刷
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                Color[] colors = new Color[4];
                colors[0] = GetColor(baseColor, 0, 35, 24, 9);
                colors[1] = GetColor(baseColor, 0, 13, 8, 3);
                colors[2] = baseColor;
                colors[3] = GetColor(baseColor, 0, 68, 69, 54);

                ColorBlend blend = new ColorBlend();
                blend.Positions = new float[] { 0.0f, basePosition, basePosition + 0.05f, 1.0f };
                blend.Colors = colors;
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, rect);
            }
            // 下方的透明变化
            if (baseColor.A > 80)
            {
                Rectangle lightRect = rect;
                if (mode == LinearGradientMode.Vertical)
                {
                    lightRect.Height = (int)(lightRect.Height * basePosition);
                }
                else
                {
                    lightRect.Width = (int)(rect.Width * basePosition);
                }

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                {
                    g.FillRectangle(brush, lightRect);
                }
            }
            // 绘制矩形边框
            if (drawBorder)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// 渲染Tab标题的背景。
        /// </summary>
        /// <param name="rect">矩形位置及大小。</param>
        /// <param name="baseColor">起始颜色。</param>
        /// <param name="borderColor">边框颜色。</param>
        /// <param name="basePosition">开始颜色的位置。</param>
        /// <param name="mode">渐变模式。</param>
        internal void RenderTabBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, float basePosition, LinearGradientMode mode)
        {
            using (GraphicsPath path = CreateTabPath(rect))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
                {
                    Color[] colors = new Color[4];
                    if (IsFlat)
                    {
                        colors[0] = baseColor;
                        colors[1] = baseColor;
                        colors[2] = baseColor;
                        colors[3] = baseColor;
                    }
                    else
                    {
                        colors[0] = GetColor(baseColor, 0, 35, 24, 9);
                        colors[1] = GetColor(baseColor, 0, 13, 8, 3);
                        colors[2] = baseColor;
                        colors[3] = GetColor(baseColor, 0, 68, 69, 54);
                    }

                    ColorBlend blend = new ColorBlend();
                    // With basePosition 0 the stops are 0, 0, 0.05 and 1; for flat tabs all four
                    // colors are equal, so the fill is solid.
                    blend.Positions = new float[] { 0.0f, basePosition, basePosition + 0.05f, 1f };
                    blend.Colors = colors;
                    brush.InterpolationColors = blend;
                    g.FillPath(brush, path);
                }
                // 绘制下半部分的透明背景
                if (baseColor.A > 80)
                {
                    Rectangle lightRect = rect;
                    if (mode == LinearGradientMode.Vertical)
                    {
                        lightRect.Height = (int)(lightRect.Height * basePosition);
                    }
                    else
                    {
                        lightRect.Width = (int)(rect.Width * basePosition);
                    }

                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                    {
                        g.FillRectangle(brush, lightRect);
                    }
                }
                // 绘制边框
                rect.Inflate(-1, -1);

                if (showTabPageBorder)
                {
                    using (GraphicsPath path1 = CreateTabPath(rect))
                    {
                        using (Pen pen = new Pen(Color.FromArgb(255, 255, 255)))
                        {
                            // In Multiline mode the closed path is drawn, including the side
                            // facing the page; otherwise DrawLines through PathPoints leaves that
                            // closing side undrawn.
                            if (Multiline)
                            {
                                g.DrawPath(pen, path1);
                            }
                            else
                            {
                                g.DrawLines(pen, path1.PathPoints);
                            }
                        }
                    }

                    using (Pen pen1 = new Pen(borderColor))
                    {
                        if (Multiline)
                        {
                            g.DrawPath(pen1, path);
                        }
                        // DrawLines runs in both modes; in Multiline the closed path has been
                        // drawn as well.
                        g.DrawLines(pen1, path.PathPoints);
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 绘制TabPage前面的小图标，返回是否绘制成功
        /// </summary>
        /// <param name="g"></param>
        /// <param name="page"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private bool DrawTabImage(Graphics g, TabPage page, Rectangle rect)
        {
            // 判断是否有设置小图标
            bool hasImage = false;
            if (ImageList != null)
            {
                Image image = null;
                // 判断是否通过ImageIndex方式
                if (page.ImageIndex != -1)
                {
                    // ImageIndex wins whenever it is not -1; ImageKey is consulted only otherwise.
                    image = ImageList.Images[page.ImageIndex];
                }
                // 判断是否通过ImageKey方式
                else if (page.ImageKey != null)
                {
                    // A key that is not in the list gives a null image, so hasImage stays false.
                    image = ImageList.Images[page.ImageKey];
                }

                if (image != null)
                {
                    hasImage = true;
                    Rectangle imageRect = Rectangle.Empty;
                    // 初始化即将绘制的图片在横放状态下显示的位置及尺寸
                    Rectangle srcRect = new Rectangle(Point.Empty, image.Size);
                    switch (Alignment)
                    {
                        case TabAlignment.Top:
                        case TabAlignment.Bottom:
                            // Top and Bottom: a square of side Height - 4 at X + 6, the corner
                            // indent 4 plus 2. Example: tab (10,2,100,24) gives (16,4,20,20).
                            imageRect = new Rectangle(rect.X + Radius / 2 + 2, rect.Y + 2, rect.Height - 4, rect.Height - 4);
                            break;
                        case TabAlignment.Left:
                            // Left: the square sits at the bottom of the tab, above the corner
                            // indent; Right: at the top, below it.
                            imageRect = new Rectangle(rect.X + 2, rect.Bottom - (rect.Width - 4) - Radius / 2 - 2, rect.Width - 4, rect.Width - 4);
                            break;
                        case TabAlignment.Right:
                            imageRect = new Rectangle(rect.X + 2, rect.Y + Radius / 2 + 2, rect.Width - 4, rect.Width - 4);
                            break;
                    }
                    g.DrawImage(image, imageRect, srcRect, GraphicsUnit.Pixel);
                }
            }
            return hasImage;
        }

        /// <summary>
        /// 绘制Tab标题背景的路径
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private GraphicsPath CreateTabPath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            switch (Alignment)
            {
                case TabAlignment.Top:
                    rect.X += 1;
                    rect.Width -= 2;
                    path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y + Radius / 2);
                    path.AddArc(rect.X, rect.Y, Radius, Radius, 180, 90);
                    path.AddArc(rect.Right - Radius, rect.Y, Radius, Radius, 270, 90);
                    path.AddLine(rect.Right, rect.Y + Radius / 2, rect.Right, rect.Bottom);
                    break;

                case TabAlignment.Bottom:
                    rect.X += 1;
                    rect.Width -= 2;
                    path.AddLine(rect.X, rect.Y, rect.X, rect.Bottom - Radius / 2);
                    // Bottom uses negative sweeps so the arcs follow the same order as the lines,
                    // with the corners at the bottom.
                    path.AddArc(rect.X, rect.Bottom - Radius, Radius, Radius, 180, -90);
                    path.AddArc(rect.Right - Radius, rect.Bottom - Radius, Radius, Radius, 90, -90);
                    path.AddLine(rect.Right, rect.Bottom - Radius / 2, rect.Right, rect.Y);
                    break;

                case TabAlignment.Left:
                    rect.Y += 1;
                    rect.Height -= 2;
                    path.AddLine(rect.Right, rect.Y, rect.X + Radius / 2, rect.Y);
                    path.AddArc(rect.X, rect.Y, Radius, Radius, 270, -90);
                    path.AddArc(rect.X, rect.Bottom - Radius, Radius, Radius, 180, -90);
                    path.AddLine(rect.X + Radius / 2, rect.Bottom, rect.Right, rect.Bottom);
                    break;

                case TabAlignment.Right:
                    rect.Y += 1;
                    rect.Height -= 2;
                    path.AddLine(rect.X, rect.Y, rect.Right - Radius / 2, rect.Y);
                    path.AddArc(rect.Right - Radius, rect.Y, Radius, Radius, 270, 90);
                    path.AddArc(rect.Right - Radius, rect.Bottom - Radius, Radius, Radius, 0, 90);
                    path.AddLine(rect.Right - Radius / 2, rect.Bottom, rect.X, rect.Bottom);
                    break;
            }


            // CloseFigure adds the straight side facing the page; filling and DrawPath use it,
            // while DrawLines on PathPoints does not.
            path.CloseFigure();
            return path;
        }
        /// <summary>
        /// 颜色处理
        /// </summary>
        /// <param name="colorBase"></param>
        /// <param name="a"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int colorBaseA = colorBase.A;
            int colorBaseR = colorBase.R;
            int colorBaseG = colorBase.G;
            int colorBaseB = colorBase.B;

            if (a + colorBaseA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(a + colorBaseA, 0);
            }
            if (r + colorBaseR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(r + colorBaseR, 0);
            }
            if (g + colorBaseG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(g + colorBaseG, 0);
            }
            if (b + colorBaseB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(b + colorBaseB, 0);
            }

            Color colorResult = Color.FromArgb(a, r, g, b);

            return colorResult;
        }

        #region IHSSkinBase 成员

        /// <summary>
        /// Color setters ignore Color.Empty and unchanged values. Setting one turns CustomTheme
        /// off, so theme values stop overwriting it, and SetControlTheme pushes TabPageBackColor
        /// onto the pages before the repaint.
        /// </summary>
        [DefaultValue(typeof(Color), "166, 222, 255"),
         Description("选项卡标题正常情况下的背景色")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                if (value == Color.Empty || _baseColor == value)
                {
                    return;
                }
                _baseColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        [Browsable(true),
         DefaultValue(typeof(Color), "234, 247, 254"),
         Description("TabControl标题区域的背景色")]
        public override Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                if (value == Color.Empty || _backColor == value)
                {
                    return;
                }
                _backColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        [DefaultValue(typeof(Color), "23, 169, 254"),
         Description("选项卡标题边框的颜色")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                if (value == Color.Empty || _borderColor == value)
                {
                    return;
                }
                _borderColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; it only colors the up-down arrows.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
         Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         DefaultValue(typeof(Color), "0, 79, 125")]
        public Color ArrowColor
        {
            get
            {
                return _arrowColor;
            }
            set
            {
                if (value == Color.Empty || _arrowColor == value)
                {
                    return;
                }
                _arrowColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        [DefaultValue(typeof(Color), "230, 237, 247"),
         Description("选项卡内容区域的背景色")]
        public Color TabPageBackColor
        {
            get
            {
                return _tabPageBackColor;
            }
            set
            {
                // The field is assigned before CustomTheme is cleared, so the SetControlTheme call
                // that follows pushes the new color onto every page.
                if (value == Color.Empty || _tabPageBackColor == value)
                {
                    return;
                }
                _tabPageBackColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        [DefaultValue(typeof(Color), "54,129,202"),
         Description("选项卡标题选中情况下的背景色")]
        public Color SelectedBaseColor
        {
            get
            {
                return _selectedBaseColor;
            }
            set
            {
                if (value == Color.Empty || _selectedBaseColor == value)
                {
                    return;
                }
                _selectedBaseColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Text color of the selected tab only; other tabs use their page's ForeColor.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText"),
         Description("选项卡标题选中情况下的前景色")]
        public Color SelectedForeColor
        {
            get
            {
                return _selectedForeColor;
            }
            set
            {
                if (value == Color.Empty || _selectedForeColor == value)
                {
                    return;
                }
                _selectedForeColor = value;
                CustomTheme = false;
                Invalidate(true);
            }
        }

        [Category("Data"),
         DefaultValue(true),
         Description("是否启用系统主题样式"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         Browsable(true)]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 皮肤事件
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
         Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        #endregion

        /// <summary>
        /// 设置默认颜色
        /// </summary>
        private void InitDefault()
        {
            _baseColor = ControlTheme.Static_TabControlEx_BaseColor;
            _backColor = ControlTheme.Static_TabControlEx_BackColor;
            _borderColor = ControlTheme.Static_TabControlEx_BorderColor;
            _arrowColor = ControlTheme.Static_TabControlEx_ArrowColor;
            _tabPageBackColor = ControlTheme.Static_TabControlEx_TabPageBackColor;
            _selectedBaseColor = ControlTheme.Static_TabControlEx_SelectedBaseColor;
            _selectedForeColor = ControlTheme.Static_TabControlEx_SelectedForeColor;
        }

        /// <summary>
        /// 设置控件皮肤
        /// </summary>
        private void SetControlTheme()
        {
            // 如果是适用自定义，则要取得当前的皮肤赋值， 否则直接以tabPage为单位设置背景色即可
            if (this.CustomTheme)
            {
                //在设计窗口里显示要求直接取值如果放在else中设计窗口显示就会报错
                if (this.DesignMode)
                {
                    InitDefault();
                }
                else
                {

                    ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                    if (theme == null)
                    {
                        return;
                    }
                    _baseColor = theme.TabControlEx_BaseColor;
                    _backColor = theme.TabControlEx_BackColor;
                    _borderColor = theme.TabControlEx_BorderColor;
                    _arrowColor = theme.TabControlEx_ArrowColor;
                    _tabPageBackColor = theme.TabControlEx_TabPageBackColor;
                    _selectedBaseColor = theme.TabControlEx_SelectedBaseColor;
                    _selectedForeColor = theme.TabControlEx_SelectedForeColor;
                }
                Invalidate(true);
            }

            // Runs whether or not the theme is custom, so clearing CustomTheme still pushes the
            // current TabPageBackColor onto every page and repaints each page and its children
            // immediately.
            foreach (object p in this.TabPages)
            {
                (p as TabPage).BackColor = TabPageBackColor;
                (p as TabPage).Invalidate(true);
                (p as TabPage).Update();
            }

        }
        #endregion

        #region ISupportInitialize 成员

        /// <summary>
        /// Nothing is prepared here; EndInit does the work.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// In the designer, pages loaded after construction get the current TabPageBackColor once
        /// initialization finishes.
        /// </summary>
        public void EndInit()
        {
            if (this.DesignMode)
            {
                foreach (object p in this.TabPages)
                {
                    (p as TabPage).BackColor = TabPageBackColor;
                    (p as TabPage).Invalidate(true);
                    (p as TabPage).Update();
                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes the components container when disposing; the up-down wrapper is released
        /// separately in OnHandleDestroyed.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.hsTabControlEx_ControlAdded);
        }
        #endregion

        #region IHSControlBase 成员

        /// <summary>
        /// Explicit interface members forward to the Control properties of the same name, so
        /// interface callers read and write the same state.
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

        /// <summary>
        /// Subclasses the native up-down child through AssignHandle so its messages pass through
        /// WndProc here; the owner reference lets it call OnPaintUpDownButton.
        /// </summary>
        private class UpDownButtonNativeWindow : NativeWindow, IDisposable
        {
            private hsTabControlEx _owner;
            /// <summary>
            /// Set while a paint is in progress, so a nested paint message gets default handling
            /// instead of recursing.
            /// </summary>
            private bool _bPainting;

            public UpDownButtonNativeWindow(hsTabControlEx owner)
            {
                _owner = owner;
                AssignHandle(owner.UpDownButtonHandle);
            }

            /// <summary>
            /// Checks the physical button that acts as the primary one, reading the right button
            /// when buttons are swapped; GetKeyState sets the high-order bit while a key is down,
            /// which makes the result negative.
            /// </summary>
            private bool LeftKeyPressed()
            {
                if (SystemInformation.MouseButtonsSwapped)
                {
                    return (NativeMethodss.GetKeyState((int)Keys.RButton) < 0);
                }
                else
                {
                    return (NativeMethodss.GetKeyState((int)Keys.LButton) < 0);
                }
            }

            /// <summary>
            /// Collects the pressed state, the client size and where the cursor is, then hands a
            /// Graphics for the child window to the owner.
            /// </summary>
            private void DrawUpDownButton()
            {
                bool mouseOver = false;
                bool mousePress = LeftKeyPressed();
                bool mouseInUpButton = false;
                NativeMethodss.RECT rect = new NativeMethodss.RECT();
                NativeMethodss.GetClientRect(Handle, ref rect);
                // GetClientRect reports a zero origin, so this rectangle starts at (0,0) with the
                // client's width and height.
                Rectangle clipRect = Rectangle.FromLTRB(rect.Top, rect.Left, rect.Right, rect.Bottom);
                Point mousePoint = new Point();
                NativeMethodss.GetCursorPos(ref mousePoint);
                NativeMethodss.GetWindowRect(Handle, ref rect);
                // Cursor and window rect are both in screen coordinates; the cursor is then made
                // window-relative, and being in the left half marks the left button, e.g. x < 20
                // for a 40-pixel-wide child.
                mouseOver = NativeMethodss.PtInRect(ref rect, mousePoint);
                mousePoint.X -= rect.Left;
                mousePoint.Y -= rect.Top;
                mouseInUpButton = mousePoint.X < clipRect.Width / 2;
                // Draws directly on the child window; the Graphics is disposed as soon as the
                // owner has painted.
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    UpDownButtonPaintEventArgs e = new UpDownButtonPaintEventArgs(g, clipRect, mouseOver, mousePress, mouseInUpButton);
                    _owner.OnPaintUpDownButton(e);
                }
            }

            /// <summary>
            /// Handles WM_PAINT (0xF) itself: BeginPaint and EndPaint validate the update region so
            /// the message stops repeating, and the native arrows are never drawn; the result is
            /// set to TRUE. Other messages, and a paint that arrives during another, get default
            /// handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
				if (m.Msg == 0xF)
				{
                    if (!_bPainting)
                    {
                        NativeMethodss.PAINTSTRUCT ps = new NativeMethodss.PAINTSTRUCT();
                        _bPainting = true;
                        NativeMethodss.BeginPaint(m.HWnd, ref ps);
                        DrawUpDownButton();
                        NativeMethodss.EndPaint(m.HWnd, ref ps);
                        _bPainting = false;
                        m.Result = NativeMethodss.TRUE;
                    }
                    else
                    {
                        base.WndProc(ref m);
                    }
                }
                else
                {
                    base.WndProc(ref m);
                }
            }


            /// <summary>
            /// Drops the owner reference and releases the handle, which restores the child's own
            /// window procedure.
            /// </summary>
            public void Dispose()
            {
                _owner = null;
                ReleaseHandle();
            }
        }
    }
}

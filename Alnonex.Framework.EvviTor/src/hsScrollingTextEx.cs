/*
 * Scrolls a list of ScrollElement items horizontally across the control and raises an element's
 * image or text click on double-click. A WinForms timer forces a repaint every interval. Each
 * paint does the initial layout on its first call, then shifts every element by a fixed pixel step
 * or wraps them all back to the starting edge, and draws the background, elements and border
 * through a BufferedGraphics buffer. After rendering it hit-tests the mouse, recording the hovered
 * element in the shared CurrentScrollInfo and pausing scrolling, which double-click handling later
 * reads. Adding or removing elements re-chains positions so that neighbours stay ElementGap pixels
 * apart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Scroll;
using ScrollEventArgs = Alnonex.Framework.EvviTor.Scroll.ScrollEventArgs;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Holds the element under the mouse and whether its image or its text is hit; it starts as
    /// Text with empty args, is rewritten by EnableTextLink, and is cleared when the hovered
    /// element is removed.
    /// </summary>
    internal class ScrollInfo
    {
        public ScrollEventArgs args { get; set; }
        public MouseInfo mouseInfo { get; set; }

        public ScrollInfo()
        {
            this.args = new ScrollEventArgs();
            this.mouseInfo = MouseInfo.Text;
        }
    }

    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(hsScrollingTextEx), "TextBox.hsScrollingText.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsScrollingTextEx : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Parsed by ColorConverter into the default border color and also used by BorderColor's
        /// DefaultValue attribute, so the designer treats that color as unchanged.
        /// </summary>
        private const string _borderColor = "144, 144, 144";
        /// <summary>
        /// Set by the first paint, which also does the first layout; until then AddScrollElement
        /// and RemoveScrollElement skip layout and leave it to that paint.
        /// </summary>
        private bool runing = false;

        /// <summary>
        /// The hit test widens image and text bands by half of this value (3 / 2.0F = 1.5 pixels),
        /// splitting the space beside the image between neighbouring bands.
        /// </summary>
        internal int ImgGap = 3;
        /// <summary>
        /// Pixels left between the end of one element and the start of the next when positions are
        /// chained.
        /// </summary>
        internal int ElementGap = 5;

        /// <summary>
        /// Pixels each element moves per tick; element X positions are floats, so fractional steps
        /// such as 0.5 accumulate.
        /// </summary>
        private float scrollPixelDistance = 1;
        /// <summary>
        /// Only seeds the timer interval in the constructor; afterwards TextScrollRate reads and
        /// writes timer.Interval directly. At 25 ms and 1 pixel, text moves about 40 pixels per
        /// second.
        /// </summary>
        private int scrollInterval = 25;
        private bool stopScrollOnMouseOver = true;
        /// <summary>
        /// Written by the paint-time hit test and read by the double-click handler and by ID.
        /// </summary>
        private ScrollInfo CurrentScrollInfo = new ScrollInfo();
        private VerticleTextPosition verticleTextPosition = VerticleTextPosition.Center;
        private bool showBorder = true;
        // 是否需要显示边框
        private bool scrollOn = true;
        // 是否滚动
        private Timer timer;
        private Color borderColor = ((Color)(new System.Drawing.ColorConverter()).ConvertFrom(_borderColor));
        private ScrollDirection scrollDirection = ScrollDirection.RightToLeft;
        /// <summary>
        /// Selects the hit-test mode in EnableTextLink: OnArea pauses whenever the mouse is
        /// anywhere in the client area, while OnElement pauses only over an element's image or text
        /// rectangle.
        /// </summary>
        private ScrollMouseMove MouseOver = ScrollMouseMove.OnArea;
        private bool isShowImage = true;
        private ScrollSpeed _TextScrollSpeed = ScrollSpeed.Normal;

        /// <summary>
        /// When set, this brush fills the background instead of BackColor; the control disposes it
        /// in Dispose.
        /// </summary>
        private System.Drawing.Brush backgroundBrush = null;

        [Browsable(false)]
        public IList<ScrollElement> Message
        {
            // Read-only wrapper over the live list: callers see later additions and removals but
            // cannot change the list except through AddScrollElement and RemoveScrollElement.
            get { return this.Elements.AsReadOnly(); }
        }
        internal List<ScrollElement> Elements { get; set; }

        [Browsable(false)]
        public int ItemCount
        {
            get { return this.Elements.Count; }
        }

        [Browsable(false)]
        public string ID
        {
            // Read from the current hover args, whose element the remove methods clear.
            get { return this.CurrentScrollInfo.args.ID; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // With this bit cleared, Windows does not exclude child-window areas when this
                // control paints.
                cp.Style = cp.Style & ~0x2000000; // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }

        public hsScrollingTextEx()
        {
            InitializeComponent();

            // Control-level double buffering is on, although DrawScrollingText also paints through
            // its own buffer; ResizeRedraw repaints the whole control on resize, so the border
            // follows the new size.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.Elements = new List<ScrollElement>();
            this.timer = new Timer();
            this.timer.Interval = scrollInterval;
            // Enabled before any element exists; Tick returns early while the list is empty, so an
            // empty control is not repainted by the timer.
            this.timer.Enabled = true;
            this.timer.Tick += new System.EventHandler(this.Tick);
            this.MouseMove += new MouseEventHandler(ScrollingTextEx_MouseMove);
            this.MouseDown += new MouseEventHandler(ScrollingTextEx_MouseDown);
            this.MouseUp += new MouseEventHandler(ScrollingTextEx_MouseUp);
            this.FontChanged += new EventHandler(ScrollingTextEx_FontChanged);
        }

        void ScrollingTextEx_FontChanged(object sender, EventArgs e)
        {
            // Re-lays out the elements from the first element's current position rather than
            // restarting at the edge, so a running marquee does not jump.
            this.DoDraw(false);
        }

        // 鼠标松开
        void ScrollingTextEx_MouseUp(object sender, MouseEventArgs e)
        {
            // 如果滚动文本控件在FormFloating上，则由FormFloating的WndProc处理鼠标消息，
            // 传出的鼠标消息与滚动文本控件上的消息不同，所以要单独处理。
            if (this.Parent is FormFloating)
            {
                (this.Parent as FormFloating).FormFloating_MouseUp(sender, e);
            }
        }

        // 鼠标按下
        void ScrollingTextEx_MouseDown(object sender, MouseEventArgs e)
        {
            // 如果滚动文本控件在FormFloating上，则由FormFloating的WndProc处理鼠标消息，
            // 传出的鼠标消息与滚动文本控件上的消息不同，所以要单独处理。
            if (this.Parent is FormFloating)
            {
                (this.Parent as FormFloating).FormFloating_MouseDown(sender, e);
            }
        }

        // 鼠标移动
        void ScrollingTextEx_MouseMove(object sender, MouseEventArgs e)
        {
            // 如果滚动文本控件在FormFloating上，则由FormFloating的WndProc处理鼠标消息，
            // 传出的鼠标消息与滚动文本控件上的消息不同，所以要单独处理。
            if (this.Parent is FormFloating)
            {
                (this.Parent as FormFloating).FormFloating_MouseMove(sender, e);
            }
        }

        /// <summary>
        /// Elements still in the list are disposed along with the brush and the timer, so elements
        /// passed to AddScrollElement belong to the control from then on; RemoveScrollElement and
        /// RemoveAllScrollElement do not dispose what they remove.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // 释放资源
                foreach (var se in this.Elements)
                {
                    se.Dispose();
                }

                if (this.backgroundBrush != null)
                {
                    this.backgroundBrush.Dispose();
                }

                if (this.timer != null)
                {
                    this.timer.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                // Any exception from base handle creation is swallowed here; the finally block
                // then calls RecreateHandle only when no handle was created.
                try
                {
                    // 如果当前控件位于TabControl下，
                    // 可能会造成TabControl第一次显示时，当前控件不显示。
                    base.CreateHandle();
                }
                catch
                {

                }
                finally
                {
                    if (!this.IsHandleCreated)
                    {
                        // 把当前控件的payload设为0可修正这个问题
                        this.RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the default name, a 216 by 40 size and the click and double-click handlers; it runs
        /// before Elements exists, so nothing here may touch the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ScrollingText";
            this.Size = new System.Drawing.Size(216, 40);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ScrollingTextEx_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ScrollingTextEx_MouseDoubleClick);
        }

        private void ScrollingTextEx_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // EnableTextLink sets the Hand cursor only while hovering has paused scrolling, so
            // with StopScrollOnMouseOver false, or while scrolling, a double-click raises no
            // element event; a null Element means the last hit test found nothing.
            if (e.Button == MouseButtons.Left &&
                    this.Cursor == Cursors.Hand &&
                    this.CurrentScrollInfo.args.Element != null)
            {
                // The region recorded by the last paint's hit test picks which element callback
                // runs; the shared args carrying the element are passed along.
                switch (this.CurrentScrollInfo.mouseInfo)
                {
                    case MouseInfo.Image:
                        this.CurrentScrollInfo.args.Element.DoImageClick(sender, this.CurrentScrollInfo.args);
                        break;

                    case MouseInfo.Text:
                        this.CurrentScrollInfo.args.Element.DoTextClick(sender, this.CurrentScrollInfo.args);
                        break;

                    case MouseInfo.None:
                    default:
                        break;
                }
            }
        }

        private void ScrollingTextEx_MouseClick(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    break;

                case MouseButtons.Middle:
                case MouseButtons.None:
                case MouseButtons.Right:
                case MouseButtons.XButton1:
                case MouseButtons.XButton2:
                default:
                    break;
            }
        }

        private void Tick(Object sender, System.EventArgs e)
        {
            if (this.Elements.Count == 0)
            {
                return;
            }
            // Invalidate followed by Update paints synchronously, so each tick advances the
            // marquee by one step through OnPaint.
            this.DoInvalidate();
        }

        private bool IsSkipContextMenuStrip
        {
            // True when there is no context menu or it is hidden; while the menu is open the
            // marquee freezes and CurrentScrollInfo keeps the element that was hovered when the
            // menu opened.
            get { return this.ContextMenuStrip == null ? true : !this.ContextMenuStrip.Visible; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawScrollingText(pe.Graphics);
            base.OnPaint(pe);
        }

        // 实现滚动
        public void DrawScrollingText(Graphics graphic)
        {
            // Only the first paint does the full layout from the starting edge; after that, layout
            // happens in the add, remove, font and direction paths.
            if (!this.runing)
            {
                this.runing = true;
                this.DoDraw();
            }

            // A buffer for the client rectangle is allocated on every paint and disposed after
            // Render, so each frame reaches the screen in one step.
            BufferedGraphicsContext context = BufferedGraphicsManager.Current;//获取当前应用程序域缓冲上下文。
            // 从指定的设备和矩形中创建新分配的缓冲区，该设备称为绘制目标设备。
            BufferedGraphics bufferGraphics = context.Allocate(graphic, this.ClientRectangle);

            // 定义缓冲上下文纯种
            Graphics g = bufferGraphics.Graphics;

            // Positions advance only when there are elements, hovering has not paused scrolling
            // and no context menu is open; otherwise the frame is redrawn at the same positions.
            if (this.Elements.Count != 0 && this.scrollOn && IsSkipContextMenuStrip)
            {
                switch (this.scrollDirection)
                {
                    case ScrollDirection.RightToLeft:
                        // Chaining makes the last element the rightmost, so once its text passes
                        // the left edge the whole strip is off screen and is rebuilt starting one
                        // pixel inside the right edge. Example: width 216, widths 100 and 80 and
                        // gap 5 give X values 215 and 320, and each tick then subtracts the step.
                        if (this.Elements[(this.Elements.Count - 1)].TextRec.Right < 0)
                        {
                            this.Elements[0].X = this.ClientSize.Width - 1;
                            for (int i = 1; i < this.Elements.Count; i++)
                            {
                                this.Elements[i].X = this.Elements[i - 1].X + this.Elements[i - 1].Width + this.ElementGap;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < this.Elements.Count; i++)
                            {
                                this.Elements[i].X -= this.scrollPixelDistance;
                            }
                        }
                        break;

                    case ScrollDirection.LeftToRight:
                        // Mirror case: element 0 is the rightmost and the others trail to its
                        // left, so when the last, leftmost text passes the right edge the strip
                        // restarts with element 0's right edge at x = 1. Widths 100 and 80 with
                        // gap 5 give X values -99 and -99 - 80 - 5 = -184.
                        if (this.Elements[(this.Elements.Count - 1)].TextRec.Left > this.ClientSize.Width)
                        {
                            this.Elements[0].X = -1 * this.Elements[0].Width + 1;
                            for (int i = 1; i < this.Elements.Count; i++)
                            {
                                this.Elements[i].X = this.Elements[i - 1].X - this.Elements[i].Width - this.ElementGap;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < this.Elements.Count; i++)
                            {
                                this.Elements[i].X += this.scrollPixelDistance;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            // Each frame is fully repainted, with the brush or with BackColor, so moved text
            // leaves no trail.
            if (this.backgroundBrush != null)
            {
                g.FillRectangle(this.backgroundBrush, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
            }
            else
            {
                g.Clear(this.BackColor);
            }

            foreach (ScrollElement se in this.Elements)
            {
                // IsShowImage is passed on every paint, so a change to it shows on the next frame.
                se.Draw(g, se.BuildImage, this.IsShowImage);
            }

            if (this.showBorder)
            {
                using (Pen pen = new Pen(this.borderColor))
                {
                    // Minus one on both axes keeps the right and bottom border lines inside the
                    // client area.
                    g.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
                }
            }
            bufferGraphics.Render();//将当前缓冲区的内容显示在关联的设备上。
            bufferGraphics.Dispose();//释放由System.Drawing.BufferedGraphics对象使用的所有资源
            // The hover hit test runs after rendering and decides whether the next tick moves
            // anything; it is skipped while the context menu is shown.
            if (IsSkipContextMenuStrip)
            {
                this.EnableTextLink();
            }
        }

        // 文本滚动绘制
        private void DoDraw(bool all = true)
        {
            // An empty list has nothing to lay out; this also covers a removal that empties the
            // list.
            if (this.Elements.Count == 0)
            {
                return;
            }

            // Chains positions: all = true restarts element 0 at the starting edge, false keeps it
            // where it is, and each later element is placed relative to the one before it,
            // ElementGap pixels apart.
            switch (this.scrollDirection)
            {
                case ScrollDirection.RightToLeft:
                    for (int i = 0; i < this.Elements.Count; i++)
                    {
                        if (i == 0)
                        {
                            // A restart uses client width minus one, the same spot the scroll wrap
                            // uses, so element 0 enters from the right edge.
                            float x = all ? this.ClientSize.Width - 1 : this.Elements[i].X;
                            this.Elements[i].DoDraw(x);
                        }
                        else
                        {
                            // Element i starts at the previous element's end plus the gap: X 215
                            // and width 100 with gap 5 give 320.
                            this.Elements[i].DoDraw(this.Elements[(i - 1)].X + this.Elements[(i - 1)].Width + this.ElementGap);
                        }
                    }
                    break;

                case ScrollDirection.LeftToRight:
                    for (int i = 0; i < this.Elements.Count; i++)
                    {
                        if (i == 0)
                        {
                            // In this direction the values passed are right edges: 1 on restart,
                            // matching the wrap where X = 1 - width, or current X plus width to
                            // keep element 0 in place.
                            float x = all ? 1 : this.Elements[i].X + this.Elements[i].Width;
                            this.Elements[i].DoDraw(x);
                        }
                        else
                        {
                            // The next element's right edge is the previous element's X minus the
                            // gap, so the strip grows leftward.
                            this.Elements[i].DoDraw(this.Elements[(i - 1)].X - this.ElementGap);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        private void EnableTextLink()
        {
            // Reads the cursor position directly instead of using mouse events, so hover state is
            // refreshed on every paint, even when the mouse is still and text moves under it.
            Point p = this.PointToClient(Cursor.Position);
            bool badMouse = true;

            // 为原型时，是否需要移动判断
            if (this.MouseOver == ScrollMouseMove.OnElement)
            {
                // The first element whose image or text rectangle contains the point wins, with
                // the image tested before the text.
                foreach (ScrollElement se in this.Elements)
                {
                    // 图片区域判断
                    RectangleF rectImg = se.ImgRec;
                    if (rectImg.Contains(p))
                    {
                        this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                        this.CurrentScrollInfo.args.Element = se;
                        badMouse = false;
                        break;
                    }
                    // 文本区域判断
                    RectangleF rectText = se.TextRec;
                    if (rectText.Contains(p))
                    {
                        this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                        this.CurrentScrollInfo.args.Element = se;
                        badMouse = false;
                        break;
                    }
                }

                // No hit resets the hover state and resumes scrolling; a hit pauses scrolling only
                // when StopScrollOnMouseOver is true.
                if (badMouse)
                {
                    this.CurrentScrollInfo.mouseInfo = MouseInfo.None;
                    this.CurrentScrollInfo.args.Element = null;
                    this.scrollOn = true;
                }
                else
                {
                    if (this.stopScrollOnMouseOver)
                    {
                        this.scrollOn = false;
                    }
                    else
                    {
                        this.scrollOn = true;
                    }
                }
                // The Hand cursor marks the paused state, and double-click acts only while it is
                // shown.
                this.Cursor = this.scrollOn ? Cursors.Default : Cursors.Hand;
            }
            else // 覆盖区域时，是否移动判断
            {
                // 如果鼠标在客户区内
                if (this.ClientRectangle.Contains(p))
                {
                    // In OnArea mode, any point inside the client area pauses scrolling when
                    // StopScrollOnMouseOver is true, even empty space between elements.
                    if (this.stopScrollOnMouseOver)
                    {
                        this.scrollOn = false;
                    }
                    else
                    {
                        this.scrollOn = true;
                    }
                    this.Cursor = this.scrollOn ? Cursors.Default : Cursors.Hand;
                }
                else
                {
                    // Leaving the client area clears the hover state and resumes scrolling before
                    // any element band is tested.
                    this.CurrentScrollInfo.mouseInfo = MouseInfo.None;
                    this.CurrentScrollInfo.args.Element = null;
                    this.scrollOn = true;
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Assigns the point to an element by horizontal position only; band edges are
                // widened by half of ImgGap and by ElementGap so the gaps count toward a
                // neighbour, and the first band that matches wins.
                for (int i = 0; i < this.Elements.Count; i++)
                {
                    // 向左滚动
                    if (this.ScrollDirection == ScrollDirection.RightToLeft)
                    {
                        ScrollElement el = this.Elements[i];

                        // 第一个
                        if (i == 0)
                        {
                            // 区域包含
                            if (0 <= p.X && p.X <= el.ImgRec.Right + this.ImgGap / 2.0F)
                            {
                                // Element 0 is leftmost in this direction, so its image band
                                // starts at x = 0 and also takes in anything to its left.
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (el.TextRec.X - this.ImgGap / 2.0F < p.X &&
                                p.X <= el.TextRec.Right + this.ElementGap)
                            {
                                // The text band runs from 1.5 pixels before the text, exclusive,
                                // to the end of the following gap: text from 120 to 200 gives
                                // 118.5 to 205 with the defaults.
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 如果只有一个
                            if (this.ItemCount == 1)
                            {
                                // With a single element, any point not matched by the two bands
                                // above counts as its text.
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        } // 最后一个
                        else if (i == this.Elements.Count - 1)
                        {
                            // 区域包含
                            if (el.ImgRec.X <= p.X && p.X <= el.ImgRec.Right + this.ImgGap / 2.0F)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (el.TextRec.X - this.ImgGap / 2.0F < p.X &&
                                p.X <= this.ClientSize.Width)
                            {
                                // The last element's text band reaches the client's right edge, so
                                // empty space after it still selects it.
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        }
                        else
                        {
                            // 区域包含
                            if (el.ImgRec.X <= p.X && p.X <= el.ImgRec.Right + this.ImgGap / 2.0F)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (el.TextRec.X - this.ImgGap / 2.0F < p.X &&
                                p.X <= el.TextRec.Right + this.ElementGap)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        }
                    }


                    // 向右滚动
                    if (this.ScrollDirection == ScrollDirection.LeftToRight)
                    {
                        // Here element 0 is the rightmost, so its image band reaches the client's
                        // right edge and its text band takes in the ElementGap to its left; the
                        // last element's text band reaches x = 0.
                        ScrollElement el = this.Elements[i];

                        // 第一个
                        if (i == 0)
                        {
                            // 区域包含
                            if (el.ImgRec.X - this.ImgGap / 2.0F <= p.X &&
                                p.X <= this.ClientSize.Width)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (el.TextRec.X - this.ElementGap < p.X &&
                                p.X <= el.TextRec.Right + this.ImgGap / 2.0F)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 如果只有一个
                            if (this.ItemCount == 1)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        } // 最后一个
                        else if (i == this.Elements.Count - 1)
                        {
                            // 区域包含
                            if (el.ImgRec.X - this.ImgGap / 2.0F <= p.X && p.X <= el.ImgRec.Right)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (0 <= p.X && p.X <= el.TextRec.Right + this.ImgGap / 2.0F)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        }
                        else
                        {
                            // 区域包含
                            if (el.ImgRec.X - this.ImgGap / 2.0F <= p.X &&
                                p.X <= el.ImgRec.Right)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Image;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }

                            // 排除当前项图片，以及倒数第一项的后面
                            if (el.TextRec.Left - this.ElementGap <= p.X &&
                                p.X <= el.TextRec.Right + this.ImgGap / 2.0F)
                            {
                                this.CurrentScrollInfo.mouseInfo = MouseInfo.Text;
                                this.CurrentScrollInfo.args.Element = el;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Top places the text 2 pixels below the top edge, Botom aligns its bottom with the client
        /// bottom, and any other value gives 0.
        /// </summary>
        internal float GetY(float h)
        {
            float y = 0;

            switch (this.verticleTextPosition)
            {
                case VerticleTextPosition.Top:
                    y = 2;
                    break;

                case VerticleTextPosition.Center:
                    Size s = this.ClientSize;
                    // Height / 2 is integer division before half of h is subtracted as a float:
                    // height 41 and h 15 give 20 - 7.5 = 12.5, the same as height 40.
                    y = s.Height / 2 - h / 2.0F;
                    break;

                case VerticleTextPosition.Botom:
                    y = this.ClientSize.Height - h;
                    break;

                default:
                    break;
            }

            return y;
        }

        public void AddScrollElement(ScrollElement se)
        {
            // Elements are unique by ID; adding one whose ID is already present is ignored without
            // notice, and the passed object is left untouched.
            if (this.Elements.Find(p => p.ID == se.ID) == null)
            {
                this.Elements.Add(se);
                // Before the first paint, layout waits for that paint; after it, a lone element
                // starts at the edge and a longer list is re-chained from element 0's current
                // position, so the marquee does not jump.
                if (this.runing)
                {
                    if (this.Elements.Count == 1)
                    {
                        this.DoDraw();
                    }
                    else
                    {
                        this.DoDraw(false);
                    }
                }
                // Repaints at once, even when no layout was done yet.
                this.DoInvalidate();
            }
        }

        public void RemoveScrollElement(string id)
        {
            ScrollElement se = this.Elements.Find(p => p.ID == id);
            if (se != null)
            {
                // isFirst stays true only when element 0 is removed before it has fully entered
                // the view, for example with its text right edge at or past 216 in a
                // 216-pixel-wide control scrolling right to left. Only then does layout restart
                // from the edge; otherwise the remaining elements are re-chained from the new
                // element 0.
                bool isFirst = se == this.Elements[0];
                if (isFirst)
                {
                    switch (this.scrollDirection)
                    {
                        // 已经最左边
                        case ScrollDirection.RightToLeft:
                            isFirst = se.TextRec.Right >= this.ClientSize.Width;
                            break;

                        // 已经最右边
                        case ScrollDirection.LeftToRight:
                            isFirst = se.TextRec.Left <= 0;
                            break;

                        default:
                            break;
                    }
                }

                this.Elements.Remove(se);
                if (this.runing)
                {
                    this.DoDraw(isFirst);
                }
                this.DoInvalidate();

                // 如果删除的是当前控件
                if (se.ID == this.CurrentScrollInfo.args.ID)
                {
                    // Once the removed element's ID matches the hover args, clearing them means a
                    // double-click cannot reach an element that is no longer listed.
                    this.CurrentScrollInfo.mouseInfo = MouseInfo.None;
                    this.CurrentScrollInfo.args.Element = null;
                }
            }
        }

        public void RemoveAllScrollElement()
        {
            // Clears the list without disposing the elements and leaves runing set, so the next
            // AddScrollElement lays its element out at the starting edge at once.
            this.Elements.Clear();
            this.DoInvalidate();

            this.CurrentScrollInfo.mouseInfo = MouseInfo.None;
            this.CurrentScrollInfo.args.Element = null;
        }

        private void DoInvalidate()
        {
            // Update runs the pending paint synchronously instead of waiting for the message
            // queue.
            this.Invalidate();
            this.Update();
        }

        #region 公共属性

        [DefaultValue(null)]
        [Category("Scrolling")]
        [Browsable(true)]
        [Description("设置右键菜单")]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                // Adds only designer attributes; whether the menu is visible is what pauses
                // scrolling and hover tracking through IsSkipContextMenuStrip.
                base.ContextMenuStrip = value;
            }
        }

        [Browsable(true)]
        [Category("Scrolling"), Description("是否显示图片")]
        [DefaultValue(true)]
        public bool IsShowImage
        {
            get { return this.isShowImage; }
            set { this.isShowImage = value; }
        }

        [Browsable(true)]
        [DefaultValue(ScrollSpeed.Normal)]
        [Category("Scrolling"), Description("文本滚动速度")]
        public ScrollSpeed TextScrollSpeed
        {
            get { return this._TextScrollSpeed; }
            set
            {
                // Setting the current value does nothing, so the initial Normal value never runs
                // this switch; the field defaults of 25 ms and 1 pixel already match it.
                if (this._TextScrollSpeed == value)
                {
                    return;
                }
                this._TextScrollSpeed = value;

                // Presets: Low is 35 ms and 1 pixel (about 29 pixels per second), Normal 25 ms and
                // 1 pixel (40), High 25 ms and 2 pixels (80); any other value keeps the current
                // rate and step.
                switch (this._TextScrollSpeed)
                {
                    case ScrollSpeed.Low:
                        this.TextScrollRate = 35;
                        this.TextScrollDistance = 1.0F;
                        break;

                    case ScrollSpeed.Normal:
                        this.TextScrollRate = 25; 
                        this.TextScrollDistance = 1.0F;
                        break;

                    case ScrollSpeed.High:
                        this.TextScrollRate = 25;
                        this.TextScrollDistance = 2.0F;
                        break;

                    default:
                        break;
                }
            }
        }

        [DefaultValue(25)]
        [Browsable(true)]
        [Category("Scrolling"), Description("文本滚动频率，以毫秒为单位")]
        internal int TextScrollRate
        {
            get { return this.timer.Interval; }
            // Writes the WinForms timer interval directly; the timer rejects values below 1 with
            // an ArgumentOutOfRangeException.
            set { this.timer.Interval = value; }
        }

        [Browsable(true)]
        [DefaultValue(1)]
        [Category("Scrolling"), Description("移动速度,以像素为单位")]
        internal float TextScrollDistance
        {
            get { return this.scrollPixelDistance; }
            // Subtracted from or added to every element's X on each tick, depending on the
            // direction.
            set { this.scrollPixelDistance = value; }
        }

        [Browsable(true)]
        [DefaultValue(ScrollDirection.RightToLeft)]
        [Category("Scrolling"), Description("文本移动方向")]
        public ScrollDirection ScrollDirection
        {
            get { return this.scrollDirection; }
            set
            {
                // A real change restarts layout from the new starting edge, because the two
                // directions chain elements differently; with no elements DoDraw returns without
                // effect.
                if (this.scrollDirection != value)
                {
                    this.scrollDirection = value;
                    this.DoDraw();
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(VerticleTextPosition.Center)]
        [Category("Scrolling"), Description("文本排列方式")]
        public VerticleTextPosition VerticleTextPosition
        {
            get { return this.verticleTextPosition; }
            // Only stored; GetY reads it, and no relayout or repaint happens here.
            set { this.verticleTextPosition = value; }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [Category("Scrolling"), Description("是否显示边框")]
        public bool ShowBorder
        {
            get { return this.showBorder; }
            // Only stored; the next paint decides whether the border is drawn.
            set { this.showBorder = value; }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), _borderColor)]
        [Category("Scrolling"), Description("边框颜色")]
        public Color BorderColor
        {
            get { return this.borderColor; }
            // Only stored; the next paint draws with a new pen in this color.
            set { this.borderColor = value; }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Scrolling"), Description("鼠标移动上去是否停止滚动")]
        public bool StopScrollOnMouseOver
        {
            get { return this.stopScrollOnMouseOver; }
            // Also decides whether the Hand cursor appears, which the double-click handler
            // requires.
            set { this.stopScrollOnMouseOver = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal System.Drawing.Brush BackgroundBrush
        {
            get
            {
                return this.backgroundBrush;
            }
            set
            {
                // Replacing the brush does not dispose the previous one; only the brush held when
                // the control is disposed is disposed with it.
                this.backgroundBrush = value;
            }
        }

        #endregion

        #region ISupportInitialize 成员

        public void BeginInit()
        {

        }

        public void EndInit()
        {

        }

        #endregion
    }
}

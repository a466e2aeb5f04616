/*
 * Shows a notification window at the bottom-right of the primary screen's working area, slides it
 * in, and hides it again when a timer fires. PopShow places the form, attaches Timer_Tick and
 * starts the timer before showing. Timer_Tick hides the form and, when AutoDispose is true,
 * disposes it. Showing and hiding both pass through PopForm_VisibleChanged, which runs the
 * AnimateWindow effects on NT-family systems. Hovering pauses the timer, and WndProc changes
 * hit-test results when CanDrag is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 弹出窗体
    /// </summary>
    public class PopForm : Skin.SkinForm
    {
        #region Win32api
        /// <summary>
        /// Native animation call. The PopFormVFX flags are combined with bitwise OR to pick a
        /// direction, slide or fade, and show or hide.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        internal static class PopFormVFX
        {
            internal const int AW_HOR_POSITIVE = 0X00000001;//从左到右显示
            internal const int AW_HOR_NEGATIVE = 0X00000002;//从右到左显示
            internal const int AW_VER_POSITIVE = 0X00000004;//从上到下显示
            internal const int AW_VER_NEGATIVE = 0X00000008;//从下到上显示
            internal const int AW_CENTER = 0X00000010;//中间
            internal const int AW_HIDE = 0X00010000;//隐藏窗口
            internal const int AW_ACTIVE = 0X00020000;//窗体被激活
            internal const int AW_SLIDE = 0X00040000;//滑动窗体
            internal const int AW_BLEND = 0X00080000;//淡入
        }
        #endregion

        private System.ComponentModel.IContainer components;

        //弹出窗体自动关闭计数器
        private Timer timer;
        //Windows功能：是否可以拖动
        private bool canDrag = false;


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 121);
            this.Name = "PopForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PopForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PopForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.PopForm_VisibleChanged);
            this.MouseEnter += new System.EventHandler(this.PopForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PopForm_MouseLeave);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 弹出窗体自动关闭计数器
        /// </summary>
        public Timer Timer
        {
            get
            {
                return timer;
            }
        }

        /// <summary>
        /// 是否可以拖动标题栏
        /// </summary>
        public bool CanDrag
        {
            get
            {
                return canDrag;
            }
            set
            {
                canDrag = value;
            }
        }

        /// <summary>
        /// Defaults to true, so a popup that times out is disposed and cannot be shown again unless
        /// the caller turns this off.
        /// </summary>
        private bool autoDispose = true;
        /// <summary>
        /// 是否自动释放窗体资源
        /// </summary>
        public bool AutoDispose
        {
            get
            {
                return autoDispose;
            }
            set
            {
                autoDispose = value;
            }
        }

        /// <summary>
        /// 初始化PopForm类的新实例
        /// </summary>
        /// <param name="showTime">弹出窗体显示的时间(单位毫秒)</param>
        /// <param name="canDrag">是否可以拖动标题栏</param>
        public PopForm(int showTime, bool canDrag)
        {
            this.InitializeComponent();

            this.canDrag = canDrag;

            // The timer is created here and not in the designer code, so Interval comes from the
            // constructor argument. The overloads without a time use 5000 ms.
            this.timer = new Timer();
            this.timer.Interval = showTime; //窗口显示时间
        }

        /// <summary>
        /// 初始化PopForm类的新实例
        /// </summary>
        /// <param name="showTime">弹出窗体显示的时间(单位毫秒)</param>
        public PopForm(int showTime)
            : this(showTime, true)
        {
        }

        /// <summary>
        /// 初始化PopForm类的新实例
        /// </summary>
        /// <param name="canDrag">是否可以拖动标题栏</param>
        public PopForm(bool canDrag)
            : this(5000, canDrag)
        {
        }

        /// <summary>
        /// 初始化PopForm类的新实例
        /// </summary>
        public PopForm()
            : this(5000, true)
        {
        }

        /// <summary>
        /// 弹出显示窗体，在计时显示到达时关闭
        /// </summary>
        /// <param name="negX">相对于工作面板最右边的位移</param>
        /// <param name="negY">相对于工作面板最下边的位移</param>
        /// <param name="modal">显示模式(true显示为模式对话框, false显示为无模式窗体)</param>
        public void PopShow(uint negX = 23, uint negY = 0, bool modal = false)
        {
            // A call on a form that is already showing returns at once and does not restart the
            // timer.
            if (this.Visible) return;

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            // Example: a working area with right 1920 and a client width of 252 with negX 23 gives
            // x = 1645. A bottom of 1040, height 121 and negY 0 give y = 919. Negative results are
            // clamped to 0 below.
            int x = (workingArea.Right - this.ClientRectangle.Width - (int)negX);
            int y = (workingArea.Bottom - this.ClientRectangle.Height - (int)negY);
            if (x < 0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            Location = new Point(x, y);

            // The timer has to start before ShowDialog. That call blocks until the form is hidden,
            // so only a running timer can end a modal popup.
            Timer.Tick += new EventHandler(Timer_Tick);
            Timer.Start();

            if (modal)
            {
                //以模式对话框方式显示弹出窗体
                this.ShowDialog();
            }
            else
            {
                //以无模式窗体显示弹出窗体
                this.Show();
            }
        }

        /// <summary>
        /// 弹出显示窗体，在计时显示到达时关闭
        /// </summary>
        /// <param name="negX">相对于工作面板最右边的位移</param>
        public void PopShow(uint negX)
        {
            this.PopShow(negX, 0, false);
        }

        /// <summary>
        /// 弹出显示窗体，在计时显示到达时关闭
        /// </summary>
        public void PopShow()
        {
            this.PopShow(23, 0, false);
        }

        /// <summary>
        /// 根据计时器关闭窗体和释放资源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first prevents more ticks. Setting Visible to false runs the fade in
            // PopForm_VisibleChanged before any disposal.
            Timer.Stop();
            this.Visible = false;
            if (AutoDispose)
            {
                this.Dispose(true);
            }
        }

        /// <summary>
        /// 不可拖动时屏蔽标题栏的拖动
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // After default processing, a 0x84 message whose result is 2 gets result 1. The
            // summary above describes this as blocking title-bar drags when CanDrag is false.
            if (!CanDrag && m.Msg == 0x84 && (IntPtr)2 == m.Result)
                m.Result = (IntPtr)1;
        }

        private void PopForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Slides in from bottom to top over 1000 ms and activates the window. On platforms
                // other than NT this is skipped and the form just appears.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) AnimateWindow(Handle, 1000, PopFormVFX.AW_VER_NEGATIVE | PopFormVFX.AW_ACTIVE | PopFormVFX.AW_SLIDE);
            }
            else
            {
                // On hide, fades out over 1000 ms.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) AnimateWindow(Handle, 1000, PopFormVFX.AW_HIDE | PopFormVFX.AW_BLEND);
            }  
        }

        private void PopForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the countdown so that Timer_Tick cannot run after closing, and hides the form
            // first so the fade plays.
            timer.Stop();
            this.Visible = false;
        }

        private void PopForm_MouseEnter(object sender, EventArgs e)
        {
            timer.Stop();
        }

        private void PopForm_MouseLeave(object sender, EventArgs e)
        {
            // Hovering stopped the timer, so the full interval starts again once the pointer
            // leaves.
            timer.Start();
        }
    }
}

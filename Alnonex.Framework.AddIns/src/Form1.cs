/*
 * Shows a borderless "about" window that the user can drag, minimize and close. The constructor
 * fills in the version text and images and adds a drop shadow. Form1_Paint draws a three-layer
 * frame each time the form repaints. The three mouse handlers share mouseOff and leftFlag to move
 * the window. A press sets them, moves follow the cursor, and a release stops the drag. Clicking
 * the picture opens GlobalData.guanWangURL, unless that string is empty.
 */
namespace Alnonex.Framework.AddIns
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
    using Alnonex.Framework.Entity;
    using AddIns_Global_View;
    using System.Data.SQLite;
    using System.Security.Cryptography;

    public class Form1 : System.Windows.Forms.Form
    {
        # region <DLL>

        //拖动窗口
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// The constructor ORs this bit into the value that GetClassLong returns for GCL_STYLE, so
        /// the other class-style bits are kept. The change applies to the window class, not only to
        /// this one window.
        /// </summary>
        private const int CS_DropSHADOW = 131072;       // 窗体拥有外阴影 *
        private const int GCL_STYLE = (-26);        // *
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        #endregion
        private System.Windows.Forms.Label lblClose; // * 退出窗口的lable
        private System.Windows.Forms.Label label2; // * 最小化
        private System.Windows.Forms.Panel panel1; // * 中间容层
        private System.Windows.Forms.PictureBox pictureBoxHq; // * 中间容层的picturebox
        private Alnonex.Framework.EvviTor.hsPanel hsPanel2;// * 底部容层
        private Alnonex.Framework.EvviTor.hsLabel hsLabel4;// * 底部文本
        private Alnonex.Framework.EvviTor.hsLabel hsLabel3;// *
        private Alnonex.Framework.EvviTor.hsLabel hsLabel2;// *
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;// *
        private Alnonex.Framework.EvviTor.hsLabel hsLabel5;// * 左上文本
        private Alnonex.Framework.EvviTor.hsLabel hsLabel6;// * 左上图片
        private Point mouseOff;    // * 拖动时用来保存鼠标相对位置
        private bool leftFlag;    // * 是否是拖动状态
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label2 = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hsPanel2 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsLabel4 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel3 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel2 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.pictureBoxHq = new System.Windows.Forms.PictureBox();
            this.hsLabel5 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel6 = new Alnonex.Framework.EvviTor.hsLabel();
            this.panel1.SuspendLayout();
            this.hsPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHq)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Image = global::Alnonex.Framework.AddIns.Properties.Resources.About_Min;
            this.label2.Location = new System.Drawing.Point(456, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 17);
            this.label2.TabIndex = 17;
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label2_MouseClick);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.SystemColors.Control;
            this.lblClose.Image = global::Alnonex.Framework.AddIns.Properties.Resources.About_close;
            this.lblClose.Location = new System.Drawing.Point(474, 7);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(23, 17);
            this.lblClose.TabIndex = 15;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.hsPanel2);
            this.panel1.Controls.Add(this.pictureBoxHq);
            this.panel1.Location = new System.Drawing.Point(12, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 286);
            this.panel1.TabIndex = 18;
            // 
            // hsPanel2
            // 
            this.hsPanel2.Controls.Add(this.hsLabel4);
            this.hsPanel2.Controls.Add(this.hsLabel3);
            this.hsPanel2.Controls.Add(this.hsLabel2);
            this.hsPanel2.Controls.Add(this.hsLabel1);
            this.hsPanel2.CustomTheme = false;
            this.hsPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel2.Location = new System.Drawing.Point(0, 178);
            this.hsPanel2.Name = "hsPanel2";
            this.hsPanel2.Size = new System.Drawing.Size(338, 108);
            this.hsPanel2.TabIndex = 5;
            // 
            // hsLabel4
            // 
            this.hsLabel4.Location = new System.Drawing.Point(39, 83);
            this.hsLabel4.Name = "hsLabel4";
            this.hsLabel4.Size = new System.Drawing.Size(259, 23);
            this.hsLabel4.TabIndex = 3;
            this.hsLabel4.Text = "All   Right   Reserved";
            this.hsLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hsLabel3
            // 
            this.hsLabel3.Location = new System.Drawing.Point(30, 60);
            this.hsLabel3.Name = "hsLabel3";
            this.hsLabel3.Size = new System.Drawing.Size(259, 23);
            this.hsLabel3.TabIndex = 2;
            this.hsLabel3.Text = "copyright   2013-2018";
            this.hsLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hsLabel2
            // 
            this.hsLabel2.Location = new System.Drawing.Point(39, 37);
            this.hsLabel2.Name = "hsLabel2";
            this.hsLabel2.Size = new System.Drawing.Size(259, 23);
            this.hsLabel2.TabIndex = 1;
            this.hsLabel2.Text = "示例信息技术有限公司    版权所有";
            this.hsLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hsLabel1
            // 
            this.hsLabel1.Location = new System.Drawing.Point(39, 3);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Size = new System.Drawing.Size(259, 23);
            this.hsLabel1.TabIndex = 0;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxHq
            // 
            this.pictureBoxHq.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxHq.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxHq.Name = "pictureBoxHq";
            this.pictureBoxHq.Size = new System.Drawing.Size(338, 178);
            this.pictureBoxHq.TabIndex = 4;
            this.pictureBoxHq.TabStop = false;
            this.pictureBoxHq.Click += new System.EventHandler(this.pictureBoxHq_Click);
            // 
            // hsLabel5
            // 
            this.hsLabel5.Location = new System.Drawing.Point(39, 9);
            this.hsLabel5.Name = "hsLabel5";
            this.hsLabel5.Size = new System.Drawing.Size(79, 23);
            this.hsLabel5.TabIndex = 19;
            this.hsLabel5.Text = "关于本系统";
            this.hsLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel6
            // 
            this.hsLabel6.Location = new System.Drawing.Point(12, 9);
            this.hsLabel6.Name = "hsLabel6";
            this.hsLabel6.Size = new System.Drawing.Size(22, 23);
            this.hsLabel6.TabIndex = 20;
            this.hsLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(505, 353);
            this.Controls.Add(this.hsLabel6);
            this.Controls.Add(this.hsLabel5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblClose);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于本系统";
            this.TransparencyKey = System.Drawing.SystemColors.ButtonFace;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
            this.panel1.ResumeLayout(false);
            this.hsPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHq)).EndInit();
            this.ResumeLayout(false);

        }
        public Form1()
        {
            InitializeComponent();

            System.Version appVersion = new System.Version(Application.ProductVersion);
            string totalVerstion = System.Convert.ToString(appVersion);

            // This replaces the designer size of 259x23, so the version label has room for the
            // longer text.
            hsLabel1.Size = new System.Drawing.Size(350, 126);
            hsLabel1.Text = "版本号: V" + totalVerstion;
            pictureBoxHq.Image = Alnonex.Framework.Entity.VersionUtility.GetPicture<Image>("about.png");
            hsLabel6.Image = VersionUtility.GetPicture<Image>("logo2.png");

            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);  //添加窗体阴影 *
            // The form has no border, so this also becomes the client size, shrinking it from the
            // designer's 505x353. The close and minimize labels are anchored Top|Right, so they
            // keep their distance to the right edge. lblClose is 505-474-23 = 8 px from it, so it
            // moves to x = 368-8-23 = 337.
            this.Size = new Size(368, 349);

            // This drawing uses a Graphics made before the form is shown. The lasting frame comes
            // from Form1_Paint, which draws on each repaint.
            Graphics g = this.CreateGraphics();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(g, rect, Color.Black, 6, ButtonBorderStyle.Solid, Color.Black, 6, ButtonBorderStyle.Solid, Color.Black, 6, ButtonBorderStyle.Solid, Color.Blue, 6, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The override does not call base.OnLoad, so any handlers attached to the Load event are
        /// not raised.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
        }

        private void lblClose_Click(object sender, System.EventArgs e) // * 窗口退出
        {
            this.Close();
        }
        /// <summary>
        /// The first rectangle is a 1 px outer line. The second is a light band 7 px wide on three
        /// sides and 35 px at the top, which forms the title strip behind hsLabel5, hsLabel6 and
        /// the buttons. The third is a 1 px frame around the content. At the constructor's 368x349
        /// size, that frame is 353x302 starting at (7,34), which encloses panel1 at (12,41) with
        /// size 338x286.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e) // * 调整窗口边框颜色
        {
            // 第一个边框
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(e.Graphics, rect, Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid, Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid, Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid, Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid);
            // 第二个边框
            Rectangle rect02 = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
            ControlPaint.DrawBorder(e.Graphics, rect02, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 35, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid);
            // 第三个边框
            Rectangle rect03 = new Rectangle(7, 34, this.Width - 15, this.Height - 47);
            ControlPaint.DrawBorder(e.Graphics, rect03, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// The press point is stored negated, in client coordinates, so adding it to the screen
        /// cursor gives the form's new top-left corner. Only presses on the form's own surface
        /// start a drag, because child controls such as panel1 receive their own mouse events.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)// * 窗口移动1
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }
        /// <summary>
        /// For example, if the user pressed at client point (50,10) and the cursor is now at screen
        /// point (300,200), Location becomes (250,190).
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)// * 窗口移动2
        {
            if (leftFlag)
            {
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = mouseSet;
            }
        }
        private void Form1_MouseUp(object sender, MouseEventArgs e)// * 窗口移动3
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }
        private void label2_MouseClick(object sender, MouseEventArgs e)// * 窗口最小化
        {
            WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches this handler even while a
        /// child control has focus.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)// * 按Esc关闭窗口
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        private void pictureBoxHq_Click(object sender, EventArgs e)// * 跳转到官网
        {
            // An empty URL means there is no site to open, so the click does nothing.
            if (AddIns_Global_View.GlobalData.guanWangURL == "") return;
            System.Diagnostics.Process.Start(AddIns_Global_View.GlobalData.guanWangURL);
        }
    }
}

/*
 * Shows the borderless login window of the trading client and takes a user from a typed account
 * and password to a dialog closed with DialogResult OK. On load it fills the station list from
 * h5sdk.xml. When no handler was passed in, it starts a thread that opens the T2 trading
 * connection, and it reads saved accounts and RSA-encrypted passwords from accountInfo.xml on a
 * pool thread. A login click checks the account through two T2 requests, fills GlobalData, saves
 * the account and records it in tradeBizUnity.loginAccount. Worker threads reach controls only
 * through the Invoke and BeginInvoke helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.IoC;
using Alnonex.Framework.MVP.SmartParts;
using AddIns_Global_View;
using Alnonex.Framework.AddIns;
using System.Diagnostics;
using System.Xml;

namespace Alnonex.Framework.Client
{
    /// <summary>
    /// 功能描述：应用程序主窗体加载界面，并提供登录功能。
    /// </summary>
    [SmartPart]
    public class ReFormLogin : Form
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(HandleRef hWnd, int nIndex);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        /// <summary>
        /// ReleaseCapture and SendMessage are the imports form_MouseDown uses to hand a mouse drag
        /// of the borderless form to Windows.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImportAttribute("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        public event EventHandler ReInitPart;
        /// <summary>
        /// Delegate types passed to Control.Invoke so a worker thread can run the matching helper
        /// on the thread that owns the controls; each matches the signature of one marshalling
        /// method below.
        /// </summary>
        public delegate void LoginEnabledCallBack(bool enable);
        public delegate void ConmunicationEnabledCallBack(bool enable);
        public delegate void ProgressBarCallBack();
        public delegate void AddMessageCallBack(string message);
        public delegate void AddQuoteStationCallBack(DataTable dt);
        public delegate void AddPasswordCheckCallBack(bool isCheck);
        public delegate void AddPasswordCallBack(string password);
        public delegate void AddAccountCallBack(string account);

        private bool ipIsChange = false;
        private bool portIsChange = false;
        //配置文件路径2014-7-23添加
        public string t2configFile = Application.StartupPath + "\\t2sdk.ini";
        /// <summary>
        /// Trading channel handler used by both login requests. It is set by the second constructor
        /// or replaced by the connect thread with the handler from communication.DBFactory.
        /// </summary>
        public T2DataHandler t2;
        private ICommunication communication;
        private IAddInContainer addInContainer;
        private LoginController loginController;
        /// <summary>
        /// Accounts already logged in during this run, taken from field 1 of each
        /// tradeBizUnity.loginAccount entry. A login for one of them is refused, and they are left
        /// out of the account combo.
        /// </summary>
        private List<string> accountList = new List<string>();
        /// <summary>
        /// Maps a saved account to its decrypted password, filled by initPassword. An empty value
        /// means no password was saved, which is how the remember check box is restored.
        /// </summary>
        private Dictionary<string, string> dicAccount = new Dictionary<string, string>();
        /// <summary>
        /// Built once by the first encrypt or decrypt call and then reused, so both use the same
        /// key container name for the life of the form.
        /// </summary>
        private CspParameters param;

        /// <summary>
        /// 是否连接通讯成功
        /// </summary>
        private bool isT2Connect = false;
        private bool isH5Connect = false;
        /// <summary>
        /// 用户退出该界面程序是否结束
        /// </summary>
        private bool isReturn = true;
        private KeyBoardPopupForm keyBoardForm;
        /// <summary>
        /// Sticky: once AccountTxtGetFocus sees the password box focused, later calls keep
        /// returning focus to it rather than to the account box.
        /// </summary>
        private bool isFocusPassword = false;
        //2014-7-23添加
        private bool isChange = false;

        #region control
        private IPopupService popupService = new WinPopupService();
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.LinkLabel lblSettings;
        private System.Windows.Forms.Label lblMessage;
        private hsProgressBar progressBar;
        private System.Windows.Forms.Label lblKeyBoard;
        private hsButton hsButton1;
        private hsButton hsButton2;
        private hsLabel hsLabel2;
        private hsLabel hsLabel1;
        private hsCheckBox cbPassword;
        private hsButton hsButton3;
        private hsLabel hsLabel3;
        private hsComboBox cmbQuoteStation;
        public System.Windows.Forms.ComboBox cmbAccount;
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数，并创建建立新容器。
        /// </summary>
        public ReFormLogin(
            IAddInContainer addInContainer,
            ICommunication communication)
        {
            // InitializeComponent must run first because the handlers, pictures and the keyboard
            // popup below all use controls it creates.
            InitializeComponent();
            this.addInContainer = addInContainer;
            this.communication = communication;
            this.MouseDown += new MouseEventHandler(form_MouseDown);
            this.KeyDown += new KeyEventHandler(form_KeyDown);
            // Pictures are fetched by file name through VersionUtility; the form has no system
            // border, so the background image is its whole face.
            this.BackgroundImage = Alnonex.Framework.Entity.VersionUtility.GetPicture<Image>("login.png");
            this.Icon = Alnonex.Framework.Entity.VersionUtility.GetPicture<System.Drawing.Icon>("logo.ico");                                    				
            keyBoardForm = new KeyBoardPopupForm(txtPwd);
            lblKeyBoard.Visible = true;
            LoginEnabled(true);
            hsButton3.Enabled = true;
        }


        /// <summary>
        /// Takes an existing trading handler, so OnLoad starts no connect thread. addInContainer
        /// and communication stay null here unless the Communication property is injected, and the
        /// cast throws InvalidCastException for an IT2DataHandler that is not a T2DataHandler.
        /// </summary>
        public ReFormLogin(IT2DataHandler t2)
        {
            InitializeComponent();
            this.t2 = (T2DataHandler)t2;
            this.MouseDown += new MouseEventHandler(form_MouseDown);
            this.KeyDown += new KeyEventHandler(form_KeyDown);
            this.BackgroundImage = Alnonex.Framework.Entity.VersionUtility.GetPicture<Image>("login.png");
            this.Icon = Alnonex.Framework.Entity.VersionUtility.GetPicture<System.Drawing.Icon>("logo.ico");       		     
            keyBoardForm = new KeyBoardPopupForm(txtPwd);
            lblKeyBoard.Visible = true;
            LoginEnabled(true);
        }

        /// <summary>
        /// Write-only property the IoC container fills because of the Dependency attribute;
        /// btnSettings_Click and the connect thread reach the T2 handler through it.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            set { communication = value; }
        }

        /// <summary>
        /// 每次重新获取登录控制器。
        /// </summary>
        [CreateNew]
        public LoginController LoginController
        {
            set { loginController = value; }
        }

        /// <summary>
        /// 响应窗体鼠标按下事件，实现鼠标按下任意位置均可拖动界面
        /// 功能。
        /// </summary>
        private void form_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left click starts a drag; double clicks and other buttons do nothing
            // here.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                // The capture is released first so Windows can take over the mouse; 0x0112 is
                // WM_SYSCOMMAND, and Windows then moves the form with the mouse until the button
                // is released.
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF012, 11);
            }
        }

        /// <summary>
        /// 响应窗体鼠标按下事件，ESC按下退出
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler from any control; it cancels
            // exactly like the exit button, passing null sender and args.
            if (e.KeyCode == Keys.Escape)
            {
                btnExit_Click(null,null);
            }
        }
        /// <summary>
        /// 响应窗体Paint事件
        /// </summary>
        private void form_Paint(object sender, PaintEventArgs e)
        {
            // Fills the whole client area with a top-to-bottom gradient (angle 90) from LightGray
            // to Silver, then draws a white frame; the brush is disposed after drawing.
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            System.Drawing.Drawing2D.LinearGradientBrush brush
                = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.LightGray, Color.Silver, 90f);
            g.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));

          
            g.DrawRectangle(new Pen(Brushes.White), new Rectangle(11, 79, 435, 172));

            brush.Dispose();
        }

        private void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            // Clips the form to a rounded rectangle covering its full size, with 17 passed as the
            // corner argument.
            FormPath = GetRoundedRectPath(rect, 17);
            this.Region = new Region(FormPath);
        }

        /// <summary>
        /// The arc box side equals the radius argument, so each curve has half that radius: with
        /// 17, each corner arc fits a 17 by 17 square, a curve of radius 8.5.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // Arcs go clockwise from the top-left corner (start angles 180, 270, 0 and 90 degrees,
            // sweeping 90 each) as the box moves to each corner; CloseFigure joins the last arc to
            // the first along the left edge.
            path.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();

            return path;
        }


        protected override void OnResize(EventArgs e)
        {
            // Clearing Region drops any rounded or custom clip shape set by SetWindowRegion or
            // SetFormRegion, so after a resize the form shows as a full rectangle.
            this.Region = null;//先重绘，否则就是一个叠加出来的效果，图片非常丑陋
        }

        /// <summary>
        /// 得到某角的边角点集
        /// </summary>
        /// <param name="startPoint">弧形的起始点（这里指按顺时针旋转）</param>
        /// <param name="endPoint">弧形的终结点</param>
        /// <param name="scale">精度（圆弧上的点数）</param>
        /// <param name="style">0左上角，1右上角，2右下角，3左下角</param>
        /// <returns></returns>
        private PointF[] GetBorderCornerPointf(PointF startPoint, PointF endPoint, int scale, int style)
        {
            //计算半径
            float r = startPoint.X - endPoint.X;

            //圆弧上的点数
            if (Math.Abs(r) != Math.Abs(startPoint.Y - endPoint.Y) || r == 0)
            {
                // The two points must be opposite corners of a square, with equal, nonzero
                // horizontal and vertical distances; that distance becomes the arc radius.
                throw new Exception("开始点与结束点必须构成一个正方形对角点");
            }
            // scale is the number of points. With a step of 90/scale the angles run 0, step, …, 90
            // - step, so 3 gives 0, 30 and 60 degrees, and the arc stops one step short of the end
            // point, which SetFormRegion then joins with a straight line.
            if (scale < 2 || scale > 90)
            {
                throw new Exception("参数scale值范围为[2,90]");
            }

            //圆的起始点
            PointF centerPointf;

            //圆周率
            double pi = 3.1415925f;
            //相邻两点间的角度
            double angleStep = 90d / scale;
            //存储点集
            PointF[] cornerPointf = new PointF[scale];

            // Each case checks the sign of the X difference and puts the circle centre on the
            // inner side of the corner. It fills the array so the points run from startPoint
            // towards endPoint, clockwise around the form.
            switch (style)
            {
                case 0://左上角
                    if (r > 0)
                    {
                        throw new Exception("对于左上角,开始点X值必须小于结束点X值");
                    }
                    r = -r;
                    // Example from SetFormRegion: start (0,8) and end (8,0) give r = 8 and centre
                    // (8,8); angle 0 gives (0,8), the start point, and the later points climb
                    // towards (8,0).
                    centerPointf = new PointF(startPoint.X + r, startPoint.Y);

                    //给圆弧上的点赋值
                    for (int i = 0; i < scale; i++)
                    {
                        float dx = (float)(r * Math.Cos(i * angleStep * pi / 180));
                        float dy = (float)(r * Math.Sin(i * angleStep * pi / 180));
                        cornerPointf[i] = new PointF(centerPointf.X - dx,
                                                     centerPointf.Y - dy);
                    }
                    return cornerPointf;
                case 1://右上角
                    if (r > 0)
                    {
                        throw new Exception("对于右上角,开始点X值必须小于结束点X值");
                    }
                    r = -r;
                    // Cases 1 and 3 compute points from the end side, so they fill the array
                    // backwards (index scale - i - 1) to keep the start-to-end order. With start
                    // (W-10,0) and end (W,10) the centre is (W-10,10), and index 0 lies next to
                    // the start.
                    centerPointf = new PointF(startPoint.X, startPoint.Y + r);

                    //给圆弧上的点赋值
                    for (int i = 0; i < scale; i++)
                    {
                        float dx = (float)(r * Math.Cos(i * angleStep * pi / 180));
                        float dy = (float)(r * Math.Sin(i * angleStep * pi / 180));
                        cornerPointf[scale - i - 1] = new PointF(centerPointf.X + dx,
                                                                 centerPointf.Y - dy);
                    }
                    return cornerPointf;
                case 2://右下角
                    if (r < 0)
                    {
                        throw new Exception("对于右下角,开始点X值必须大于结束点X值");
                    }
                    // Example: start (W,H-11) and end (W-11,H) give r = 11 and centre (W-11,H-11);
                    // i = 0 lands on the start point and goes into index 0.
                    centerPointf = new PointF(startPoint.X - r, startPoint.Y);

                    //给圆弧上的点赋值
                    for (int i = 0; i < scale; i++)
                    {
                        float dx = (float)(r * Math.Cos(i * angleStep * pi / 180));
                        float dy = (float)(r * Math.Sin(i * angleStep * pi / 180));
                        cornerPointf[i] = new PointF(centerPointf.X + dx,
                                                     centerPointf.Y + dy);
                    }
                    return cornerPointf;
                case 3://左下角
                    if (r < 0)
                    {
                        throw new Exception("对于左下角,开始点X值必须大于结束点X值");
                    }
                    // Example: start (10,H) and end (0,H-10) give r = 10 and centre (10,H-10); i =
                    // 0 gives the end point (0,H-10), which is stored last.
                    centerPointf = new PointF(startPoint.X, startPoint.Y - r);
                    //给圆弧上的点赋值
                    for (int i = 0; i < scale; i++)
                    {
                        float dx = (float)(r * Math.Cos(i * angleStep * pi / 180));
                        float dy = (float)(r * Math.Sin(i * angleStep * pi / 180));
                        cornerPointf[scale - i - 1] = new PointF(centerPointf.X - dx,
                                                                 centerPointf.Y + dy);
                    }
                    return cornerPointf;
                default:
                    throw new Exception("style值必须为0,1,2,3(分别对应左上角,右上角,右下角,左下角)之中的一个");
            }
        }

        /// <summary>
        /// 设置窗体形状
        /// </summary>
        /// <param name="scale">精度</param>
        private void SetFormRegion(int scale)
        {
            // Insets cut from each corner: 8 at the top left, 10 at the top right, 11 at the
            // bottom right and 10 at the bottom left, so the corners have differing radii.
            int border = 8;//窗口要裁掉的距离
            int border_tr = 10;
            int border_br = 11;
            int border_bl = 10;

            //左上角弧形的起始点
            PointF tl_start_pointf = new PointF(border, 0);
            //右上角弧形的起始点
            PointF tr_start_pointf = new PointF(this.Width - border_tr, 0);
            //右下角弧形的起始点
            PointF br_start_pointf = new PointF(this.Width, this.Height - border_br);
            //左下角弧形的起始点
            PointF bl_start_pointf = new PointF(border_bl, this.Height);
            //右上角弧形的终结点
            PointF tr_end_pointf = new PointF(this.Width, border_tr);
            //右下角弧形的终结点
            PointF br_end_pointf = new PointF(this.Width - border_br, this.Height);
            //左下角弧形的终结点
            PointF bl_end_pointf = new PointF(0, this.Height - border_bl);

            //边框左弧形起始点
            Point left_start_point = new Point(0, border);

            // The outline is built clockwise starting at the left edge. Each straight edge joins
            // the end of one corner to the start of the next, so each corner array must run from
            // start to end, as GetBorderCornerPointf returns it.
            System.Drawing.Drawing2D.GraphicsPath path =
                new System.Drawing.Drawing2D.GraphicsPath();

            //得到左上角角点集
            PointF[] tl_cornerPointf = this.GetBorderCornerPointf(left_start_point, tl_start_pointf,
                                                                  scale, 0);

            //得到右上角角点集
            PointF[] tr_cornerPointf = this.GetBorderCornerPointf(tr_start_pointf, tr_end_pointf,
                                                                  scale, 1);

            //得到右下角角点集
            PointF[] br_cornerPointf = this.GetBorderCornerPointf(br_start_pointf, br_end_pointf,
                                                                  scale, 2);

            //得到左下角角点集
            PointF[] bl_cornerPointf = this.GetBorderCornerPointf(bl_start_pointf, bl_end_pointf,
                                                                  scale, 3);

            path.AddLines(new PointF[] { bl_end_pointf, left_start_point });
            path.AddLines(tl_cornerPointf);

            path.AddLines(new PointF[] { tl_start_pointf, tr_start_pointf });
            path.AddLines(tr_cornerPointf);

            path.AddLines(new PointF[] { tr_end_pointf, br_start_pointf });
            path.AddLines(br_cornerPointf);

            path.AddLines(new PointF[] { br_end_pointf, bl_start_pointf });
            path.AddLines(bl_cornerPointf);

            // The black 2-pixel outline is drawn once on a Graphics from CreateGraphics, so later
            // repaints do not redraw it. A scale outside 2 to 90 makes the corner calls throw
            // before any region is set.
            Graphics bg = this.CreateGraphics();
            bg.DrawPath(new Pen(Color.Black, 2), path);
            this.Region = new Region(path);
        }


        /// <summary>
        /// 响应登录按钮点击事件，从资料库验证用户登录信息，得到登录产品
        /// 列表，选择登录产品进入客户端主窗体。
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Wired to the hsButton1 and lblLogin clicks and to Enter in the password box. The
            // steps run in order, and the first failing check stops the login with the window left
            // open.
            errorProvider.Clear();
            try
            {
                // Empty fields only move focus; no message is shown.
                if (string.IsNullOrEmpty(cmbAccount.Text))
                {
                    cmbAccount.Focus();
                    LoginEnabled(true);
                    return;
                }

                if (string.IsNullOrEmpty(txtPwd.Text))
                {
                    txtPwd.Focus();
                    txtPwd.SelectAll();
                    LoginEnabled(true);
                    return;
                }

                // accountList holds the accounts already logged in this run (see initAccountList),
                // so the same account cannot log in twice.
                if (accountList.Contains(cmbAccount.Text))
                {
                    ShowMsg("该账户已经登录，不能重复登录，请重新输入！");
                    return;
                }
                // The log file is written and SysTime.StartTime set before either server request
                // is sent.
                H5sdkLog.h5log.WriteLogFile();
                SysTime.StartTime = DateTime.Now;
                // jiaoYanAccount checks the account and password with the server. getOtcAccount
                // then fetches the holder details and fills GlobalData, which every step below
                // reads.
                bool canLogin = jiaoYanAccount();
                if (!canLogin)
                {
                    LoginEnabled(true);
                    return;
                }
                // getOtcAccount returns empty on any error or unknown status, and also when a
                // normal account's otc_account is empty. It returns feizhengchang for frozen,
                // closed or unconfirmed holders after showing the reason.
                String holderStatus = getOtcAccount();
                if ("".Equals(holderStatus))
                {
                    LoginEnabled(true);
                    return;
                }
                if ("feizhengchang".Equals(holderStatus))
                {
                    LoginEnabled(true);
                    return;
                }

                // accountAndName has the form account[holder name], the display text saved with
                // the account.
                string accountAndName = GlobalData.account + "[" + GlobalData.holderName + "]";
                // A saved entry is rewritten when the saved password differs from the one just
                // used, or when the "remember" box is unchecked. An unchecked "remember" box stores
                // an empty password, which is what later clears the check box when the account is
                // selected.
                if (dicAccount.ContainsKey(GlobalData.account))
                {
                    if (!GlobalData.password.Equals(dicAccount[GlobalData.account]) || !cbPassword.Checked)
                    {
                        if (cbPassword.Checked)
                        {
                            editPassword(accountAndName, GlobalData.account, GlobalData.password, GlobalData.fundAccount, GlobalData.otcAccount);
                        }
                        else
                        {
                            editPassword(accountAndName, GlobalData.account, "", GlobalData.fundAccount, GlobalData.otcAccount);
                        }
                    }
                }
                else
                {
                    if (cbPassword.Checked)
                    {
                        savePassword(accountAndName, GlobalData.account, GlobalData.password, GlobalData.fundAccount, GlobalData.otcAccount);
                    }
                    else
                    {
                        savePassword(accountAndName, GlobalData.account, "", GlobalData.fundAccount, GlobalData.otcAccount);
                    }
                }
                // The account logged in now becomes the current one (loginNow 1), the first in the
                // login window's account list at the next start.
                if (!GlobalData.account.Equals(GlobalData.beforeAccount))
                {
                    tradeBizUnity.editStatus(GlobalData.beforeAccount, GlobalData.account);
                    GlobalData.beforeAccount = GlobalData.account;
                }
                if (tradeBizUnity.loginAccount == null)
                {
                    tradeBizUnity.loginAccount = new List<string>();
                }
                // The entry keeps five comma-separated fields: display text, account, password,
                // fund account and OTC account. initAccountList reads field 1, and an identical
                // entry is added only once.
                string account_password = accountAndName + "," + GlobalData.account + "," + GlobalData.password + "," + GlobalData.fundAccount + "," + GlobalData.otcAccount;
                if (!tradeBizUnity.loginAccount.Contains(account_password))
                {
                    tradeBizUnity.loginAccount.Add(account_password);
                }
                // Closing with OK tells the caller the login succeeded; on an exception the catch
                // below leaves the form open and re-enables login.
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception ex)
            {
                LoginEnabled(true);
            }
        }

        /// <summary>
        /// Saving runs on a pool thread, so encryption and the write in tradeBizUnity do not hold
        /// up closing the form. An empty password is stored empty rather than encrypted, which
        /// marks it as not remembered.
        /// </summary>
        private void editPassword(string accountAndName, string account, string password, string fundAccount, string otcAccount)
        {
            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                if (password != "")
                {
                    password = encrypt(password);
                }
                AddIns_Global_View.tradeBizUnity.editPassword(accountAndName, account, password, fundAccount, otcAccount);
            });
        }

        /// <summary>
        /// Same as editPassword, but for an account not yet saved; it calls
        /// tradeBizUnity.savePassword.
        /// </summary>
        private void savePassword(string accountAndName, string account, string password, string fundAccount, string otcAccount)
        {
            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                if (password != "")
                {
                    password = encrypt(password);
                }
                AddIns_Global_View.tradeBizUnity.savePassword(accountAndName, account, password, fundAccount, otcAccount);

            });
        }
        /// <summary>
        /// Reads quoteStation.xml by a relative name on a pool thread and passes the table to
        /// ShowQuoteStation, which marshals it to the UI; the name attribute here is svrName with a
        /// capital N, and the list is not reordered.
        /// </summary>
        private void initQuoteStationInfo()
        {
            ThreadPool.QueueUserWorkItem(delegate(object o)
                                {
                                    DataTable dt = creatQuoteStationDT();
                                    List<string> list = new List<string>();
                                    String svrname = "";
                                    XmlDocument xmlFilepath = new XmlDocument();
                                    //由filepath得到xml的Stream 
                                    XmlReaderSettings xmlReader = new XmlReaderSettings();
                                    xmlReader.IgnoreComments = true;
                                    XmlReader reader = XmlReader.Create("quoteStation.xml", xmlReader);
                                    xmlFilepath.Load(reader);
                                    // Each grandchild of the root becomes one comma-joined string
                                    // of its svrip, svrport and svrName attributes, in the order
                                    // they appear in the file. The name is appended without a
                                    // comma, so it must be the last of the three to stay a
                                    // separate field.
                                    foreach (XmlNode Node in xmlFilepath.DocumentElement.ChildNodes)
                                    {
                                        foreach (XmlNode Nodec in Node.ChildNodes)
                                        {
                                            foreach (XmlAttribute attr in Nodec.Attributes)
                                            {
                                                if (attr.Name == "svrip")
                                                {
                                                    svrname = svrname + attr.Value + ",";
                                                }
                                                else if (attr.Name == "svrport")
                                                {
                                                    svrname = svrname + attr.Value + ",";
                                                }
                                                else if (attr.Name == "svrName")
                                                {
                                                    svrname += attr.Value;
                                                }
                                            }
                                            list.Add(svrname);
                                            svrname = "";
                                        }
                                    }
                                    //返回
                                    DataTable dt1 = initQuoteStationDT(dt, list);
                                    ShowQuoteStation(dt1);
                                }
                            );
        }

        /// <summary>
        /// Three string columns: svrName is column 0, svrip column 1 and svrport column 2.
        /// </summary>
        private DataTable creatQuoteStationDT()
        {
            DataTable dt = new DataTable();
            System.Data.DataColumn myDataColumn = new System.Data.DataColumn();
            myDataColumn.DataType = System.Type.GetType("System.String");
            myDataColumn.ColumnName = "svrName";
            dt.Columns.Add(myDataColumn);

            System.Data.DataColumn myDataColumn1 = new System.Data.DataColumn();
            myDataColumn1.DataType = System.Type.GetType("System.String");
            myDataColumn1.ColumnName = "svrip";
            dt.Columns.Add(myDataColumn1);

            System.Data.DataColumn myDataColumn2 = new System.Data.DataColumn();
            myDataColumn2.DataType = System.Type.GetType("System.String");
            myDataColumn2.ColumnName = "svrport";
            dt.Columns.Add(myDataColumn2);
            return dt;
        }

        /// <summary>
        /// Fields are read by position: first as port, second as ip, third as name. The string
        /// "80,hostA,A" gives svrport 80, svrip hostA and svrName A. Strings with fewer than three
        /// fields, such as those from elements missing an attribute, are skipped, and extra fields
        /// are ignored.
        /// </summary>
        private DataTable initQuoteStationDT(DataTable dt, List<string> list)
        {
            DataRow drNew = null;
            for (int i = 0; i < list.Count; i++)
            {
                String str = list[i];
                string[] arr = str.Split(',');
                if (arr.Length < 3)
                {
                    continue;
                }
                drNew = dt.NewRow();
                drNew["svrName"] = arr[2];
                drNew["svrip"] = arr[1];
                drNew["svrport"] = arr[0];

                dt.Rows.Add(drNew);
                drNew = null;
            }
            return dt;
        }

        /// <summary>
        /// On the UI thread the data source is set directly; from a worker it goes through Invoke,
        /// which blocks the caller until the combo is updated.
        /// </summary>
        private void ShowQuoteStation(System.Data.DataTable dt)
        {
            if (cmbQuoteStation.InvokeRequired)
                cmbQuoteStation.Invoke(new AddQuoteStationCallBack(AddQuoteStation), dt);
            else
                cmbQuoteStation.DataSource = dt;
        }

        private void AddQuoteStation(System.Data.DataTable dt)
        {
            cmbQuoteStation.DataSource = dt;

        }

        /// <summary>
        /// On the UI thread only the check state is set; through Invoke, AddPasswordCheck also
        /// focuses the check box.
        /// </summary>
        private void ShowPasswordCheck(bool isCheck)
        {
            if (cbPassword.InvokeRequired)
                cbPassword.Invoke(new AddPasswordCheckCallBack(AddPasswordCheck), isCheck);
            else
                cbPassword.Checked = isCheck;
        }

        private void AddPasswordCheck(bool isCheck)
        {
            cbPassword.Checked = isCheck;
            cbPassword.Focus();
        }

        /// <summary>
        /// As with ShowPasswordCheck, the invoked path also moves focus, here to the account box.
        /// </summary>
        private void ShowPassword(string password)
        {
            if (txtPwd.InvokeRequired)
                txtPwd.Invoke(new AddPasswordCallBack(AddPassword), password);
            else
                txtPwd.Text = password;
        }

        private void AddPassword(string password)
        {
            txtPwd.Text = password;
            cmbAccount.Focus();
        }

        /// <summary>
        /// Same pattern: the invoked path sets the text and focuses the account box. Setting Text
        /// also fires cmbAccount_TextChanged, which clears or refills the password.
        /// </summary>
        private void ShowAccount(string account)
        {
            if (cmbAccount.InvokeRequired)
                cmbAccount.Invoke(new AddAccountCallBack(AddAccount), account);
            else
                cmbAccount.Text = account;
        }

        private void AddAccount(string password)
        {
            cmbAccount.Text = password;
            cmbAccount.Focus();
        }

        /// <summary>
        /// Waits on a pool thread, polling every 100 ms, until GlobalData.isMainFormShow turns
        /// true, then sets DialogResult to OK.
        /// </summary>
        private void setLoginFormOK()
        {
            ThreadPool.QueueUserWorkItem(delegate(object o)
                                {
                                    while (!GlobalData.isMainFormShow)
                                    {
                                        Thread.Sleep(100);
                                    }
                                    this.DialogResult = DialogResult.OK;
                                }
                          );

        }

        /// <summary>
        ///主要用于校验帐号密码正确性
        /// </summary>
        /// <returns></returns>
        private bool jiaoYanAccount()
        {
            // Checks the typed account and password with the server. SystemNo and the request
            // fields are sent as they stand, and 5000 is passed through to GetDataTable.
            IT2ESBMessage esbmsg = t2.GetT2Esbmsg(0, FunctionID.JIAO_YAN_ACCOUNT);
            esbmsg.SystemNo = 2;
            try
            {
                DataTable dt = t2.GetDataTable(esbmsg, new List<string>() { "account_content", "password", "input_content", "op_entrust_way" },
                                                      new List<object>() { cmbAccount.Text, txtPwd.Text, "1", "7" },
                                                      5000, null);
                // A first row with a non-zero error_no shows the translated error_info and fails.
                // Any other first row passes, and no rows at all fails without a message.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr.Table.Columns.Contains("error_no") && Convert.ToString(dr["error_no"]) != "0")
                    {
                        string error = Convert.ToString(dr["error_info"]);
                        ShowMsg(errorInfoChange(error));
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (T2Exception t2expt)
            {
                // Only T2Exception is caught here; any other exception reaches the catch in
                // btnLogin_Click. A dropped channel gets a fixed message; otherwise the server
                // text from showError is translated and shown when it is not empty.
                if (!t2.Connected)
                {
                    ShowMsg("交易通讯断开，请重新连接！");
                }
                else
                {
                    String msg = showError(esbmsg, t2);

                    if (!"".Equals(msg))
                    {
                        ShowMsg(errorInfoChange(msg));
                    }

                }
                return false;
            }
            finally
            {
                // The message is released on every path, including the returns inside try.
                t2.ReleaseT2Esbmsg(esbmsg);
            }

        }



        /// <summary>
        /// Maps two server messages to the wording of the login window; all other text passes
        /// through unchanged.
        /// </summary>
        private String errorInfoChange(String info)
        {
            if (info.Equals("客户交易密码错误")) info = "登陆密码错误";
            if (info.Equals("资产账号表记录不存在")) info = "登录账号不存在";
            return info;
        }

        /// <summary>
        /// 取得otc账号
        /// </summary>
        private String getOtcAccount()
        {
            // Looks up the holder by the typed account, which is sent as both client_id and
            // fund_account.
            IT2ESBMessage esbmsg = t2.GetT2Esbmsg(0, FunctionID.FUNC_OTC_ACCOUNT);
            esbmsg.SystemNo = 2;
            try
            {
                DataTable dt = t2.GetDataTable(esbmsg, new List<string>() { "client_id", "password", "fund_account", "op_branch_no", "branch_no" },
                                                     new List<object>() { cmbAccount.Text, txtPwd.Text, cmbAccount.Text,11,11 },
                                                     5000, null);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr.Table.Columns.Contains("error_no") && Convert.ToString(dr["error_no"]) != "0")
                    {
                        string error = Convert.ToString(dr["error_info"]);
                        ShowMsg(errorInfoChange(error));
                        return "";
                    }
                    else
                    {
                        // Only holder_status 0 logs in: it stores the typed account and password,
                        // plus the returned fund account, OTC account and holder name, in
                        // GlobalData. Statuses 1 to 4 show a reason and return feizhengchang, and
                        // any other status falls through to the empty return.
                        string holderStatus = Convert.ToString(dr["holder_status"]);
                        if (holderStatus.Equals("0"))
                        {
                            GlobalData.account = cmbAccount.Text;
                            GlobalData.password = txtPwd.Text;
                            //资金账号
                            GlobalData.fundAccount = Convert.ToString(dr["fund_account"]);
                            GlobalData.otcAccount = Convert.ToString(dr["otc_account"]);
                            GlobalData.holderName = Convert.ToString(dr["holder_name"]);
                            return GlobalData.otcAccount;
                        }
                        else if (holderStatus.Equals("1"))
                        {
                            //该用户已被冻结，不能登录
                            ShowMsg("该用户已被冻结，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holderStatus.Equals("2"))
                        {
                            //该用户已被销户，不能登录
                            ShowMsg("该用户已被销户，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holderStatus.Equals("3"))
                        {
                            ShowMsg("该用户未确定，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holderStatus.Equals("4"))
                        {
                            //该用户已被销户，不能登录
                            ShowMsg("该用户已被销户，不能登录！");
                            return "feizhengchang";
                        }

                    }
                }
                return "";
            }
            catch (Exception expt)
            {
                // Unlike jiaoYanAccount, this catch takes every exception and reports a dropped
                // connection in a MessageBox instead of the message label.
                if (!t2.Connected)
                {
                    MessageBox.Show("交易通讯断开，请重新连接！");
                }
                else
                {
                    String msg = showError(esbmsg, t2);
                    if (!"".Equals(msg))
                    {
                        ShowMsg(errorInfoChange(msg));
                    }
                }
                return "";
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbmsg);
            }

        }

        /// <summary>
        /// 错误信息提示
        /// </summary>
        /// <param name="esbmsg"></param>
        /// <param name="T2"></param>
        /// <returns></returns>
        private string showError(IT2ESBMessage esbmsg, IT2DataHandler T2)
        {
            // A header error gives the first text, and a non-empty body's error_info replaces it.
            // For bracketed text the second part is kept: "[a][b]" splits on ']' into "[a", "[b"
            // and "", three parts, so the result is "b"; with fewer parts the whole text is used.
            String err = "";
            if (esbmsg.ErrorNo != 0)
            {
                err = esbmsg.ErrorInfo;
            }
            if (esbmsg.MsgBody != null)
            {
                IT2UnPacker unpacker = T2.GetT2UnPacker(esbmsg.MsgBody);
                if (!unpacker.IsEmpty())
                {
                    string errorInfo = "";
                    string szResult = unpacker.GetStr("error_info");
                    string[] outValue = szResult.Split(']');
                    if (outValue.Length >= 3)
                    {
                        errorInfo = outValue[1].Substring(1);
                    }
                    else
                    {
                        errorInfo = szResult;
                    }
                    err = errorInfo;
                }
                // The unpacker is released even when it was empty.
                T2.ReleaseT2UnPacker(unpacker);
            }
            return err;
        }

        /// <summary>
        /// 启动程序时执行方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //2014-7-23 登入时交易连接为空初始化交易连接
            readH5XML();
            // readH5XML has already run on the UI thread, so a missing h5sdk.xml throws out of
            // OnLoad. t2 is null only after the container constructor; ThreadT2Connect then runs
            // on its own thread while initPassword loads saved accounts from the pool.
            if (t2 == null)
            {
                //放在线程中做做这部分工作一边尽量缩短窗体的显示过程	
                ThreadStart ts = new ThreadStart(ThreadT2Connect);
                Thread t = new Thread(ts);
                t.Start();
            }
            initPassword();
            cmbAccount.Focus();
        }

        /// <summary>
        /// 初始化已经登录的帐户并存储到列表中
        /// </summary>
        private void initAccountList()
        {
            // Each entry has the five-field form written by btnLogin_Click, and field 1 is the
            // account, so "1001[Name],1001,pw,f,o" adds 1001; each account is kept once.
            if (tradeBizUnity.loginAccount != null && tradeBizUnity.loginAccount.Count > 0)
            {
                String account = "";
                for (int i = 0; i < tradeBizUnity.loginAccount.Count; i++)
                {
                    account = tradeBizUnity.loginAccount[i].Split(',')[1];
                    if (!accountList.Contains(account))
                    {
                        accountList.Add(account);
                    }
                }
            }
        }

        private void initPassword()
        {
            // Runs on a pool thread. It fills accountList first so logged-in accounts can be kept
            // out of the combo, then reads accountInfo.xml from the startup folder. Without that
            // file nothing is loaded, and the check box is left as it is.
            ThreadPool.QueueUserWorkItem(delegate(object o)
                                {
                                    initAccountList();
                                    List<string> cmbAccountData = new List<string>();
                                    string filePath = Application.StartupPath + "//accountInfo.xml";
                                    if (!File.Exists(filePath))
                                    {
                                        return;
                                    }
                                    XmlDocument xmlFilepath = new XmlDocument();
                                    xmlFilepath.Load(filePath);
                                    XmlNode xn = xmlFilepath.SelectSingleNode("accounts");
                                    XmlNodeList xnl = xn.ChildNodes;
                                    String account = "";
                                    String password = "";
                                    String accountTitle = "";
                                    String passwordTitle = "";
                                    int accountNum = 0;
                                    // Each child of accounts gives its first account element and
                                    // its first password element, and the password is decrypted;
                                    // one that fails to decrypt counts as empty. Logged-in
                                    // accounts stay out of the combo but still go into dicAccount,
                                    // a repeated account keeps its first password, and both values
                                    // carry over from the previous child when an element lacks
                                    // them.
                                    foreach (XmlNode xn1 in xnl)
                                    {
                                        accountNum++;
                                        XmlNodeList xxn = ((XmlElement)xn1).GetElementsByTagName("account");
                                        if (xxn != null && xxn.Count > 0)
                                        {
                                            account = xxn[0].InnerText;
                                            if (!accountList.Contains(account))
                                            {
                                                cmbAccountData.Add(account);
                                            }
                                        }
                                        XmlNodeList xx1n = ((XmlElement)xn1).GetElementsByTagName("password");
                                        if (xx1n != null && xx1n.Count > 0)
                                        {
                                            try
                                            {
                                                password = decrypt(xx1n[0].InnerText);
                                            }
                                            catch (Exception)
                                            {
                                                password = "";
                                            }
                                        }
                                        if (!dicAccount.ContainsKey(account))
                                        {
                                            dicAccount.Add(account, password);
                                        }
                                    }
                                    //2014-7-31,修改cmb加载时阻塞异步进程
                                    if (this.IsHandleCreated && !this.IsDisposed)
                                    {
                                        // Combo updates go through BeginInvoke only while the form
                                        // has a live handle. Selecting index 0 sets the text,
                                        // which fires cmbAccount_TextChanged to fill the saved
                                        // password and the check box.
                                        cmbAccount.BeginInvoke((Action)(() =>
                                        {
                                            getListToCMB(cmbAccountData);
                                            if (cmbAccountData.Count < 1)
                                            {
                                                return;
                                            }
                                            cmbAccount.SelectedIndex = 0;
                                        }));
                                    }

                                    // This check box state comes from the password of the last
                                    // entry read, not from the selected account.
                                    if (password == "")
                                    {
                                        ShowPasswordCheck(false);
                                    }
                                    else
                                    {
                                        ShowPasswordCheck(true);
                                    }
                                }
                            );
        }

        /// <summary>
        /// Appends each string to the combo items; a null or empty list adds nothing, and existing
        /// items are kept.
        /// </summary>
        private void getListToCMB(List<string> dic)
        {
            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < dic.Count; i++)
                {
                    cmbAccount.Items.Add(dic[i]);
                }
            }
        }

        /// <summary>
        /// Builds a one-column account table with one row per string; a null or empty list gives a
        /// table with no rows.
        /// </summary>
        private System.Data.DataTable getAccountFromDic(List<string> cmbAccountDataCopy)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataColumn myDataColumn = new System.Data.DataColumn();
            myDataColumn.DataType = System.Type.GetType("System.String");
            myDataColumn.ColumnName = "account";
            dt.Columns.Add(myDataColumn);
            if (cmbAccountDataCopy != null && cmbAccountDataCopy.Count > 0)
            {
                DataRow drNew = null;
                for (int i = 0; i < cmbAccountDataCopy.Count; i++)
                {
                    drNew = dt.NewRow();
                    drNew["account"] = cmbAccountDataCopy[i];
                    dt.Rows.Add(drNew);
                    drNew = null;
                }
            }
            return dt;
        }

        private String encrypt(String password)
        {
            string encryptPassword = "";
            // param is built once and kept, so encrypt and decrypt share one key container name
            // for the life of the form.
            if (param == null)
            {
                param = new CspParameters();
                param.KeyContainerName = "Olive";
                // the key FormLogin saves the passwords with: named after the first network card where there is one
                List<string> macs = FormLogin.GetMacByNetworkInterface();
                if (macs.Count > 0)
                {
                    param.KeyContainerName = macs[0];
                }
            }
            // Constructing the provider with CspParameters opens the named key container, creating
            // a key there if none exists, so saved passwords decrypt only with that same
            // container. Encoding.Default is the system ANSI code page, which decrypt must match.
            // Encryption uses PKCS#1 v1.5 padding (fOAEP false), and input longer than one RSA
            // block makes Encrypt throw.
            using (System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(param))
            {
                ///公钥加密，我们使用公钥加密之后，对放到配置文件中以Base64作为编码。
                byte[] inputByfferToEncrypt_0 = System.Text.Encoding.Default.GetBytes(password);
                byte[] outputBuffer_0 = rsa.Encrypt(inputByfferToEncrypt_0, false);
                encryptPassword = Convert.ToBase64String(outputBuffer_0);
                return encryptPassword;
            }
        }


        private string decrypt(String password)
        {
            // An empty stored value means no password was saved and returns empty without touching
            // the key. Bad Base64 or a failed decryption throws to the caller; initPassword turns
            // that into an empty password.
            if (password.Equals(""))
                return "";
            string textPassword = "";
            if (param == null)
            {
                param = new CspParameters();
                param.KeyContainerName = "Olive";
                // the key FormLogin saves the passwords with: named after the first network card where there is one
                List<string> macs = FormLogin.GetMacByNetworkInterface();
                if (macs.Count > 0)
                {
                    param.KeyContainerName = macs[0];
                }
            }
            System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(param);
            try
            {
                ///相对的解密。
                byte[] inputBuffer_1 = Convert.FromBase64String(password);
                if (inputBuffer_1.Length <= 0)
                    return "";
                byte[] outputBuffer_1 = rsa.Decrypt(inputBuffer_1, false);
                textPassword = System.Text.Encoding.Default.GetString(outputBuffer_1);
                return textPassword;
            }
            finally
            {
                // The provider is disposed on every path, including the early return.
                if (rsa != null)
                    rsa.Dispose();
            }
        }
        private void AddMessage(string message)
        {
            lblMessage.Text = message;
        }
        /// <summary>
        /// Called from worker threads as well as the UI thread; Invoke re-enters this method on the
        /// owning thread, which then sets the button.
        /// </summary>
        private void LoginEnabled(bool enable)
        {
            if (hsButton1.InvokeRequired)
                hsButton1.Invoke(new LoginEnabledCallBack(LoginEnabled), enable);
            else
                hsButton1.Enabled = enable;
        }
        /// <summary>
        /// The parameterless overloads set their button directly and must run on the UI thread.
        /// </summary>
        private void LoginEnabled()
        {
            hsButton1.Enabled = true;
        }

        private void ConmunicationEnabled(bool enable)
        {
            if (hsButton3.InvokeRequired)
                hsButton3.Invoke(new ConmunicationEnabledCallBack(ConmunicationEnabled), enable);
            else
                hsButton3.Enabled = enable;
        }
        private void ConmunicationEnabled()
        {
            hsButton3.Enabled = true;
        }

        private void ShowProgressBar()
        {
            int i = progressBar.Value + progressBar.Step;
        }

        /// <summary>
        /// Called from the connect thread; Invoke runs ShowProgressBar on the thread that owns the
        /// bar.
        /// </summary>
        private void PerformStep()
        {
            if (progressBar.InvokeRequired)
                progressBar.Invoke(new ProgressBarCallBack(ShowProgressBar));
            else
            {
                ShowProgressBar();
            }
        }

        private void FinishProgressBar()
        {
        }

        private void FinishStep()
        {
            if (progressBar.InvokeRequired)
                progressBar.Invoke(new ProgressBarCallBack(FinishProgressBar));
            else
            {
                FinishProgressBar();
            }
        }

        /// <summary>
        /// From a worker thread the message is shown only while the form has a live handle;
        /// otherwise it is dropped. Invoke blocks the worker until the label is updated.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (lblMessage.InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    lblMessage.Invoke(new AddMessageCallBack(AddMessage), msg);
                }
            }
            else
                lblMessage.Text = msg;
        }

        /// <summary>
        /// 响应退出按钮点击事件，退出该界面窗口，退出程序。
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Also reached from Escape, hsButton2 and lblCancel; the window closes with Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txt2_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box logs in, with the box as sender.
            if (e.KeyCode == Keys.Return)
                btnLogin_Click(sender, e);
        }

        /// <summary>
        /// Enter moves on with a Tab; any other key clears the password box.
        /// </summary>
        private void txt1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SendKeys.Send("{Tab}");
            else
            {
                txtPwd.Text = "";
            }
        }

        /// <summary>
        /// 响应设置按钮点击事件，弹出相关设置面板。
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            // After the settings step, only UpdateStatus 1 leads to work: the progress bar
            // restarts at 0 with steps of 50, login is disabled and a new thread reconnects.
            // Status 0 and any other value do nothing.
            bool connect = CommSettingsHelper.SetT2Connection(communication.DBFactory.GetT2Data());

            Alnonex.Framework.Communication.IT2DataHandler t2Connection = communication.DBFactory.GetT2Data();
            int updateStatus = t2Connection.UpdateStatus;
            switch (updateStatus)
            {
                case 0:
                    //连接未更新
                    break;
                case 1:
                    //连接已被更新
                    progressBar.Value = 0;
                    progressBar.Step = 50;
                    LoginEnabled(false);
                    isT2Connect = false;
                    T2ReConnect();
                    break;
            }

        }
        /// <summary>
        /// 连接T2为线程方法，公用。
        /// </summary>
        private void ThreadT2Connect()
        {
            ThreadT2Connect(false);
        }

        /// <summary>
        /// Each call starts a new foreground thread that runs ThreadT2Connect(true).
        /// </summary>
        private void T2ReConnect()
        {
            ThreadStart ts1 = new ThreadStart(StartT2ReConnect);
            Thread t1 = new Thread(ts1);
            t1.Start();
        }

        private void StartT2ReConnect()
        {
            ThreadT2Connect(true);
        }
        private void ThreadT2Connect(bool reconnect)
        {
            // Shared by the first connect (reconnect false) and reconnect (true); the focus call
            // at the start posts a callback that also re-enables hsButton1.
            AccountTxtGetFocus();
            // The thread takes the container's language so messages built on it are localized.
            // The language is taken only when addInContainer is set, which only the container
            // constructor does.
            if (addInContainer != null)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(addInContainer.Language.ToString());
            try
            {
                PerformStep();
                ConmunicationEnabled(true);
                // The handler is always taken fresh from communication.DBFactory, replacing any t2
                // set earlier. A first connect initialises from t2configFile only when the handler
                // is not connected or isChange is set, while a reconnect always calls ReConnect;
                // 10000 is passed to both as given.
                t2 = (T2DataHandler)communication.DBFactory.GetT2Data();
                if (!reconnect)
                {
                    //2014-7-23修改
                    if (!t2.Connected||isChange)
                    {
                        t2.InitT2Connect(this.t2configFile, 10000);
                    }
                }
                else
                {
                    t2.ReConnect(10000);
                }
                Thread.Sleep(1000);
            }
            catch (T2CommunicationException e)
            {
                //失败		
                string tmp = "交易通信初始化未成功，请重试!";
                // On a T2CommunicationException the message is shown, login is re-enabled and the
                // success flags stay unset; other exceptions are not caught here.
                ShowMsg(tmp);
                LoginEnabled(true);
                return;
            }
            // Reached only when the connect step returned normally; clearing isChange lets the
            // next first connect skip re-initialising an open connection.
            isChange = false;
            isT2Connect = true;
            AccountTxtGetFocus();
            FinishStep();
        }

        private void isFocusPasswordTxt()
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                    }
                }));

            }
        }

        private void AccountTxtGetFocus()
        {
            // Posts to the UI thread and checks the handle again inside, because the form may
            // close before the callback runs. The callback re-enables login and returns focus to
            // the password box if it has ever had focus, else to the account box.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        if (txtPwd.Focused)
                        {
                            isFocusPassword = true;
                        }
                        hsButton1.Enabled = true;
                        if (isFocusPassword)
                        {
                            txtPwd.Focus();
                        }
                        else
                        {
                            cmbAccount.Focus();
                        }
                    }
                }));

            }
        }



        /// <summary>
        /// 响应快捷键“Alt+F4”
        /// </summary>
        private void FormLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Subscribed in the designer alongside form_KeyDown; Alt+F4 ends the whole
            // application, and Process.Kill stops the process at once.
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }
        }

        private void readH5XML()
        {
            XmlDocument xmlFilepath = new XmlDocument();
            //由filepath得到xml的Stream 
            XmlReaderSettings xmlReader = new XmlReaderSettings();
            xmlReader.IgnoreComments = true;
            // h5sdk.xml is opened by a relative name, so it resolves against the process's current
            // directory; a missing or malformed file throws to OnLoad.
            XmlReader reader = XmlReader.Create("h5sdk.xml", xmlReader);
            xmlFilepath.Load(reader);
            List<string> list = new List<string>();
            String svrname = "";
            // Same parsing as initQuoteStationInfo, except that the name attribute here is svrname
            // in lower case.
            foreach (XmlNode Node in xmlFilepath.DocumentElement.ChildNodes)
            {
                foreach (XmlNode Nodec in Node.ChildNodes)
                {
                    foreach (XmlAttribute attr in Nodec.Attributes)
                    {
                        if (attr.Name == "svrip")
                        {
                            svrname = svrname + attr.Value + ",";
                        }
                        else if (attr.Name == "svrport")
                        {
                            svrname = svrname + attr.Value + ",";
                        }
                        else if (attr.Name == "svrname")
                        {
                            svrname += attr.Value;
                        }
                    }
                    list.Add(svrname);
                    svrname = "";
                }
            }

            System.Data.DataTable dt = creatQuoteStationDT();
            System.Data.DataTable dt1 = initQuoteStationDT(dt, changeSort(list));
            // Runs on the UI thread, so ShowQuoteStation sets the data source directly; changeSort
            // has put the last used station first.
            ShowQuoteStation(dt1);
            cmbAccount.Focus();
        }

        private List<string> changeSort(List<string> list)
        {
            // Moves the first entry whose field 0 equals GlobalData.loginPort and field 1 equals
            // GlobalData.loginIp to the front, keeping the rest in order. With login port 80 and
            // ip hostB, ["81,hostA,A", "80,hostB,B"] becomes ["80,hostB,B", "81,hostA,A"]. Strings
            // with fewer than three fields cannot match but are still copied, and identical
            // strings appear once.
            if (list == null || list.Count <= 0)
                return list;
            List<string> listNew = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                String str = list[i];
                string[] arr = str.Split(',');
                if (arr.Length < 3)
                {
                    continue;
                }
                if (arr[0].Equals(Convert.ToString(GlobalData.loginPort)) && arr[1].Equals(GlobalData.loginIp))
                {
                    listNew.Add(list[i]);
                    break;
                }
            }
            for (int a = 0; a < list.Count; a++)
            {
                if (!listNew.Contains(list[a]))
                {
                    listNew.Add(list[a]);
                }
            }
            return listNew;
        }

        private void lblKeyBoard_MouseLeave(object sender, EventArgs e)
        {
            lblKeyBoard.BorderStyle = BorderStyle.None;
        }

        private void lblKeyBoard_MouseEnter(object sender, EventArgs e)
        {
            lblKeyBoard.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 单击软键盘时显示
        /// </summary>
        private void lblKeyBoard_Click(object sender, EventArgs e)
        {
            AddIns.softKeyBoardForm form = new AddIns.softKeyBoardForm();
            form.softKeyBoardSend -= new EventHandler(softKeyBoardDeal);
            form.softKeyBoardSend += new EventHandler(softKeyBoardDeal);

            form.StartPosition = FormStartPosition.Manual;
            // The popup is placed from the keyboard label's location and size plus the popup's own
            // size, then shown modally; after OK, focus returns to the password box.
            Point p = new Point(lblKeyBoard.Location.X + form.Size.Width + lblKeyBoard.Size.Width - 8, lblKeyBoard.Location.Y + form.Size.Height / 2 + lblKeyBoard.Size.Height - 4);
            form.Location = p;
            form.hsButton1.Focus();
            if (form.ShowDialog() == DialogResult.OK)
            {
                txtPwd.Focus();
            }
        }

        /// <summary>
        /// 软键盘事件处理
        /// </summary>
        private void softKeyBoardDeal(object sender, EventArgs e)
        {
            // The popup passes the key itself as the sender string: "back" removes the last
            // character, so "ab" becomes "a", and any other string is appended. Null and
            // non-string senders are ignored.
            if (sender == null)
                return;
            if (sender is string)
            {
                string temp = (string)sender;
                if (temp.Equals("back"))
                {
                    if (txtPwd.Text.Length > 0)
                    {
                        txtPwd.Text = txtPwd.Text.Substring(0, txtPwd.Text.Length - 1);
                    }
                }
                else
                {
                    txtPwd.Text = txtPwd.Text + temp;
                }
            }
        }

        private void cmbAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the account box moves focus to the next control.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{Tab}");
            }
        }

        private void cmbAccount_TextChanged(object sender, EventArgs e)
        {
            // Any change of account text, including the selection made by initPassword, clears the
            // password and then restores the saved one for a known account. The remember check box
            // follows whether that saved password is empty.
            txtPwd.Text = "";
            if (cmbAccount.Text == "")
                return;
            if (dicAccount.ContainsKey(cmbAccount.Text))
            {
                string pass = dicAccount[cmbAccount.Text];
                txtPwd.Text = pass;
                if (pass == "")
                {
                    cbPassword.Checked = false;
                }
                else
                {
                    cbPassword.Checked = true;
                }
            }
        }

        /// <summary>
        /// 释放与此控件关联的组件及资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider created in InitializeComponent; it is disposed
            // only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReFormLogin));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblKeyBoard = new System.Windows.Forms.Label();
            this.lblCancel = new System.Windows.Forms.Label();
            this.lblSettings = new System.Windows.Forms.LinkLabel();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new Alnonex.Framework.EvviTor.hsProgressBar();
            this.hsButton1 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton2 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton3 = new Alnonex.Framework.EvviTor.hsButton();
            this.cbPassword = new Alnonex.Framework.EvviTor.hsCheckBox();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel2 = new Alnonex.Framework.EvviTor.hsLabel();
            this.cmbQuoteStation = new Alnonex.Framework.EvviTor.hsComboBox();
            this.hsLabel3 = new Alnonex.Framework.EvviTor.hsLabel();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.errorProvider.SetIconAlignment(this.pnlMain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlMain.IconAlignment"))));
            this.pnlMain.Name = "pnlMain";
            // 
            // lblKeyBoard
            // 
            this.lblKeyBoard.Image = global::Alnonex.Framework.AddIns.Properties.Resources.KeyBoardLeave;
            resources.ApplyResources(this.lblKeyBoard, "lblKeyBoard");
            this.lblKeyBoard.Name = "lblKeyBoard";
            this.lblKeyBoard.Click += new System.EventHandler(this.lblKeyBoard_Click);
            this.lblKeyBoard.DoubleClick += new System.EventHandler(this.lblKeyBoard_Click);
            this.lblKeyBoard.MouseEnter += new System.EventHandler(this.lblKeyBoard_MouseEnter);
            this.lblKeyBoard.MouseLeave += new System.EventHandler(this.lblKeyBoard_MouseLeave);
            // 
            // lblCancel
            // 
            this.lblCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(64)))), ((int)(((byte)(1)))));
            this.errorProvider.SetIconAlignment(this.lblCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCancel.IconAlignment"))));
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblSettings
            // 
            resources.ApplyResources(this.lblSettings, "lblSettings");
            this.lblSettings.ForeColor = System.Drawing.Color.Chocolate;
            this.lblSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lblSettings.LinkColor = System.Drawing.Color.Black;
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.TabStop = true;
            this.lblSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPwd, "txtPwd");
            this.txtPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(73)))), ((int)(((byte)(73)))));
            this.errorProvider.SetIconAlignment(this.txtPwd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPwd.IconAlignment"))));
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt2_KeyDown);
            // 
            // lblLogin
            // 
            this.lblLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(64)))), ((int)(((byte)(1)))));
            this.errorProvider.SetIconAlignment(this.lblLogin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLogin.IconAlignment"))));
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(147)))), ((int)(((byte)(196)))));
            this.errorProvider.SetIconAlignment(this.lblVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVersion.IconAlignment"))));
            this.lblVersion.Name = "lblVersion";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.lblMessage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMessage.IconAlignment"))));
            this.lblMessage.Name = "lblMessage";
            // 
            // progressBar
            // 
            this.progressBar.CustomTheme = false;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.ForeColor = System.Drawing.Color.DarkOrange;
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 20;
            // 
            // hsButton1
            // 
            this.hsButton1.BackColor = System.Drawing.Color.Transparent;
            this.hsButton1.CustomTheme = false;
            resources.ApplyResources(this.hsButton1, "hsButton1");
            this.hsButton1.Name = "hsButton1";
            this.hsButton1.UseVisualStyleBackColor = false;
            this.hsButton1.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // hsButton2
            // 
            this.hsButton2.BackColor = System.Drawing.Color.Transparent;
            this.hsButton2.CustomTheme = false;
            resources.ApplyResources(this.hsButton2, "hsButton2");
            this.hsButton2.Name = "hsButton2";
            this.hsButton2.UseVisualStyleBackColor = false;
            this.hsButton2.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // hsButton3
            // 
            this.hsButton3.BackColor = System.Drawing.Color.Transparent;
            this.hsButton3.CustomTheme = false;
            resources.ApplyResources(this.hsButton3, "hsButton3");
            this.hsButton3.Name = "hsButton3";
            this.hsButton3.UseVisualStyleBackColor = false;
            this.hsButton3.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // cbPassword
            // 
            resources.ApplyResources(this.cbPassword, "cbPassword");
            this.cbPassword.Name = "cbPassword";
            this.cbPassword.UseVisualStyleBackColor = false;
            // 
            // hsLabel1
            // 
            resources.ApplyResources(this.hsLabel1, "hsLabel1");
            this.hsLabel1.Name = "hsLabel1";
            // 
            // hsLabel2
            // 
            resources.ApplyResources(this.hsLabel2, "hsLabel2");
            this.hsLabel2.Name = "hsLabel2";
            // 
            // cmbQuoteStation
            // 
            this.cmbQuoteStation.DefaultSelect = 0;
            resources.ApplyResources(this.cmbQuoteStation, "cmbQuoteStation");
            this.cmbQuoteStation.FormattingEnabled = true;
            this.cmbQuoteStation.Name = "cmbQuoteStation";
            this.cmbQuoteStation.VisibleColumnIndexs = "0";
            // 
            // hsLabel3
            // 
            resources.ApplyResources(this.hsLabel3, "hsLabel3");
            this.hsLabel3.Name = "hsLabel3";
            // 
            // cmbAccount
            // 
            this.cmbAccount.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAccount, "cmbAccount");
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.TextChanged += new System.EventHandler(this.cmbAccount_TextChanged);
            this.cmbAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbAccount_KeyDown);
            // 
            // ReFormLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmbAccount);
            this.Controls.Add(this.hsLabel3);
            this.Controls.Add(this.cmbQuoteStation);
            this.Controls.Add(this.hsLabel2);
            this.Controls.Add(this.hsLabel1);
            this.Controls.Add(this.cbPassword);
            this.Controls.Add(this.hsButton3);
            this.Controls.Add(this.hsButton2);
            this.Controls.Add(this.hsButton1);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.lblKeyBoard);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ReFormLogin";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLogin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

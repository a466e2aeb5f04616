/*
 * Runs the client's login window: it loads saved accounts and quote-station lists from local XML
 * files, connects the quote session (H5SDK) and the T2 trading channel on background threads, and
 * on a login click validates the input, waits for both connections and then runs the T2 account
 * checks before closing with DialogResult.OK. Start-up runs FormLogin_Load, then initAllCode, then
 * StartThread, which chains ThreadH5Connect into ThreadT2Connect. The click handlers block on
 * AutoResetEvents that callbacks set (t2_OnRegister, SdkCallback events, GlobalData.initAviewOK),
 * and then continue into btnLogin_Click. Many bool flags are shared between pool threads and the
 * UI thread, and every control update from a worker goes through Invoke or BeginInvoke. The
 * account combo's drop-down list is subclassed so that a click on an item's close icon deletes
 * that saved account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Log;
using Alnonex.Framework.Entity;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.IoC;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.MVP.SmartParts;
using Alnonex.Framework.AddIns;
using System.Management;

using System.Net.NetworkInformation;
using System.Runtime.Caching;
using System.Security.Cryptography;
using Alnonex.H5.SDK;
using System.Threading;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;


namespace Alnonex.Framework.Client
{
    [SmartPart]
    public partial class FormLogin : Form
    {
        /// <summary>
        /// Whether nativeCombo is already attached to the drop-down list window. HandleCreated sets
        /// it back to false, so a re-created combo handle is attached again on the next DropDown.
        /// </summary>
        private bool init;
        /// <summary>
        /// Subclass of the combo's list window. It raises MouseDown for left clicks so that
        /// comboListMouseDown can hit-test the close icons recorded in dict.
        /// </summary>
        private NativeCombo nativeCombo = new NativeCombo();
        /// <summary>
        /// Item index mapped to that item's close-icon rectangle in list-window client coordinates.
        /// cmbAccount_DrawItem writes an entry each time it draws an item, and comboListMouseDown
        /// reads the entries.
        /// </summary>
        private Dictionary<int, Rectangle> dict = new Dictionary<int, Rectangle>();
        /// <summary>
        /// Sequential layout, so the fields marshal in the same order as the Win32 RECT that is
        /// embedded in COMBOBOXINFO.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        /// <summary>
        /// Mirrors the Win32 COMBOBOXINFO layout. cbSize must hold the struct size before
        /// GetComboBoxInfo is called, and only hwndList is used afterwards.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMBOBOXINFO
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }
        /// <summary>
        /// Handle of the combo's drop-down list window. It is captured in the HandleCreated lambda
        /// and handed to nativeCombo on the first drop-down.
        /// </summary>
        private IntPtr hwnd;

        private IT2DataHandler t2;
        /// <summary>
        /// Injected through the Dependency setter. Every T2 and H5 handler used here comes from
        /// communication.DBFactory, so it must be set before Load runs initAllCode.
        /// </summary>
        private ICommunication communication;
        /// <summary>
        /// Injected container whose Language sets the UI culture of the T2 connect and update
        /// threads.
        /// </summary>
        private IAddInContainer addInContainer;
        private LoginController loginController;
        /// <summary>
        /// Cached lazily by both encrypt and decrypt. Both name the key container the same way,
        /// from the first MAC address or a fixed fallback, so they open the same persisted RSA key.
        /// </summary>
        private CspParameters param;
        /// <summary>
        /// Popup keyboard bound to txtPwd, created once in the constructor.
        /// </summary>
        private KeyBoardPopupForm keyBoardForm;

        /// <summary>
        /// Delegate types that let worker threads pass the matching method to Control.Invoke.
        /// LoginEnabled, LoginQuoteEnabled, ConmunicationEnabled and ShowQuoteStation re-enter
        /// themselves on the UI thread through these.
        /// </summary>
        public delegate void AddAccountCallBack(string account);
        public delegate void AddMessageCallBack(string message);
        public delegate void AddPasswordCallBack(string password);
        public delegate void AddPasswordCheckCallBack(bool isCheck);
        public delegate void AddQuoteStationCallBack(DataTable dt);
        public delegate void ConmunicationEnabledCallBack(bool enable);
        public delegate void LoginEnabledCallBack(bool enable);
        public delegate void LoginQuoteEnabledCallBack(bool enable);

        /// <summary>
        /// Used in the combo's HandleCreated handler to obtain the handle of its drop-down list
        /// window.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetComboBoxInfo")]
        private static extern int GetComboBoxInfo(IntPtr hwnd, out COMBOBOXINFO comboInfo);

        /// <summary>
        /// Reads a key from an ini file into a StringBuilder of the given capacity and returns def
        /// when the key is absent. getIsFileOrNo uses it on t2sdk.ini.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(
        HandleRef hWnd,
        int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(
        HandleRef hWnd,
        int nIndex,
        int dwNewLong);
        /// <summary>
        /// ReleaseCapture and SendMessage are used together in form_MouseDown to drag the
        /// borderless window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);



        /// <summary>
        /// Called through NativeCombo when the list window gets a left button down. e.Location is
        /// in the same list client coordinates as the rectangles in dict. The first rectangle that
        /// contains the point deletes that account from the XML file, from dicAccount and from the
        /// combo.
        /// </summary>
        private void comboListMouseDown(object sender, MouseEventArgs e)
        {
            foreach (var item in dict)
            {
                if (item.Value.Contains(e.Location))
                {
                    // The item text is read before RemoveAt, because after removal the same index
                    // refers to the next account.
                    DeleteAaccountFromXml(cmbAccount.Items[item.Key].ToString());
                    if(dicAccount.ContainsKey(cmbAccount.Items[item.Key].ToString()))
                        dicAccount.Remove(cmbAccount.Items[item.Key].ToString());
                    cmbAccount.Items.RemoveAt(item.Key);
                    cmbAccount.Refresh();
                    cmbAccount.Focus();
                    // RemoveAt shifts the indexes of all later items, so the recorded rectangles
                    // no longer line up with them. Stopping at the first hit keeps one click from
                    // deleting two accounts.
                    break;
                }
            }
        }
        /// <summary>
        /// Runs on a pool thread and does nothing when accountInfo.xml is missing. Each child of
        /// the accounts root carries an account element, and the first child whose text equals the
        /// given account is removed before the document is saved.
        /// </summary>
        private void DeleteAaccountFromXml(string account)
        {
           
            ThreadPool.QueueUserWorkItem(o =>
            {
                string path = Application.StartupPath + "//accountInfo.xml";
                if (!File.Exists(path))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);

                XmlNode rootNode = xmlDoc.SelectSingleNode("accounts");
                XmlNodeList nodeList = rootNode.ChildNodes;
                string nodeAccount = "";

                foreach (XmlNode xl in nodeList)
                {
                    XmlElement xe = (XmlElement)xl;
                    XmlNodeList xls = xe.GetElementsByTagName("account");
                    if (xls != null && xls.Count > 0)
                    {
                        nodeAccount = xls[0].InnerText;
                        if (nodeAccount == account)
                        {
                            rootNode.RemoveChild(xl);
                            // RemoveChild during the foreach over ChildNodes would disturb the
                            // enumeration, so the loop stops after the first match. Only one
                            // duplicate entry is removed per call.
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                xmlDoc.Save("accountInfo.xml");
            });
        }

        /// <summary>
        /// Set by readH5XML when the already chosen login IP and port equal the first configured
        /// server. AddConfig skips the quote reconnect only when both are true, and clears them
        /// afterwards.
        /// </summary>
        private bool ipIsChange = false;
        private bool portIsChange = false;
        /// <summary>
        /// Account mapped to its decrypted saved password, or "" when none was saved. initPassword
        /// fills it on a pool thread. cmbAccount_TextChanged and btnLogin_Click read it to prefill
        /// the password and to choose between editPassword and savePassword.
        /// </summary>
        private Dictionary<string, string> dicAccount = new Dictionary<string, string>();

        private bool isInitAllInfo = false;
        private bool isClickCommunicationBtn = false;


        public event EventHandler ReInitPart;


        /// <summary>
        /// Current captcha text produced by reflashVerifyCode. hsButton4_Click compares it with
        /// tbYanZM case-insensitively.
        /// </summary>
        string verifyCode = "";
        /// <summary>
        /// Serializes ThreadT2Connect, so the first connect and a later reconnect thread never run
        /// T2.Connect at the same time. isT2Connect is checked inside the lock.
        /// </summary>
        private object refresh_lock = new object();

        private AutoResetEvent quoteConnectedEvent = new AutoResetEvent(false);
        private AutoResetEvent allConnectedEvent = new AutoResetEvent(false);
        private AutoResetEvent communicationEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by t2_OnRegister when the T2 channel registers. hsButton4_Click resets it and then
        /// waits on it when the trade connection is not yet up.
        /// </summary>
        private AutoResetEvent communicationT2Event = new AutoResetEvent(false);

        /// <summary>
        /// True once T2 has registered (t2_OnRegister) or ThreadT2Connect finished without
        /// exception. hsButton4_Click waits for T2 only while it is false or the handler reports
        /// not connected.
        /// </summary>
        private bool isT2Connect = false;
        /// <summary>
        /// True once the quote session reported connected. It is written from the connect thread,
        /// the click handlers and InitH5.
        /// </summary>
        private bool isH5Connect = false;
        private bool isReturn = true;
        private bool isFocusPassword = false;
        private bool isClickLogin = false;
        private bool isClickLoginQuote = false;
        private int isCommunicationRe = 0;//0：行情连接失败；1：行情连接成功；2：行情连接超时

        private AutoResetEvent loginEvent = new AutoResetEvent(false);
        //连接H5服务器之前测速
        private AutoResetEvent loadH5XMLEvent = new AutoResetEvent(false);

        /// <summary>
        /// ConnectIPCount counts T2 connect errors and wraps to 0 after AllConnectIPCount of them.
        /// AllConnectIPCount holds T2.ServerCount and also scales the trade wait in
        /// hsButton4_Click.
        /// </summary>
        private int ConnectIPCount = 0;
        private int AllConnectIPCount = 0;
        private int clickLoginCount = 0;
        /// <summary>
        /// Tick counter for the blinking registration link. Even values show blue and odd values
        /// show red.
        /// </summary>
        private int timeCount = 0;
        private bool isChange = false;

        private IPopupService popupService = new WinPopupService();
        // 登录按钮是否被点击
        private bool isClickLoginQuoteBtn = false;

        /// <summary>
        /// Ini path passed to T2.Init, read by getIsFileOrNo and handed to the upgrade program.
        /// </summary>
        private string t2configFile = Application.StartupPath + "\\t2sdk.ini";

        /// <summary>
        /// Number of speed-test replies received, successes and failures alike.
        /// speed_OnSucceedEvent compares it with speedList.Count to tell whether every station has
        /// answered.
        /// </summary>
        private int ipReturnCount = 0;
        private int load = 100;

        /// <summary>
        /// Module name passed to the upgrade log calls.
        /// </summary>
        private string module = "Alnonex.Framework.Client";

        /// <summary>
        /// Upgrade notice form created by reflection in StartUpdate. It is reused until it has been
        /// disposed.
        /// </summary>
        Form notice = null;
        /// <summary>
        /// Builds the window. It picks the single-sign-on panel or the normal panel, shows either
        /// the forget-password link or the remember-password box, and applies layout options from
        /// GlobalData. It also hooks the combo's HandleCreated event to capture its list window
        /// handle.
        /// </summary>
        public FormLogin()
        {
            InitializeComponent();

            // Left-button drag moves the borderless form, and Escape exits the process through
            // btnExit_Click.
            this.MouseDown += new MouseEventHandler(form_MouseDown);
            this.KeyDown += new KeyEventHandler(form_KeyDown);

            //设置背景图片和图标
            this.BackgroundImage = VersionUtility.GetPicture<Image>("login.png");
            this.Icon = VersionUtility.GetPicture<Icon>("logo.ico");
            this.lblLogin.Image = Properties.Resources.leave;
            this.lblCancel.Image = Properties.Resources.leave;

            keyBoardForm = new KeyBoardPopupForm(this.txtPwd);



            //默认显示原登录界面,通一点登录模式下不显示
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                hsPanelTongYiDengLu.Visible = true;
                hsPanelNormal.Visible = false;
            }
            else
            {
                hsPanelTongYiDengLu.Visible = false;
                hsPanelNormal.Visible = true;
            }
            
            // With no forget-password URL the remember box is shown. With a URL the box is hidden
            // and forced off, and cmbAccount_TextChanged then never prefills a saved password
            // because it also requires an empty URL.
            if (GlobalData.forgetPasswordURL == "")
            {
                linklableForgetPassword.Visible = false;
                cbPassword.Visible = true;
            }
            else
            {
                linklableForgetPassword.Visible = true;
                cbPassword.Visible = false;
                cbPassword.Checked = false;
            }
            //控制登录界面展示“忘记密码”还是“记住密码”
            hsLinkLabel1.Location = new Point(hsLinkLabel1.Location.X,GlobalData.registLocation);

            hsButton5.Visible = GlobalData.isShowLiuLanQuote;//行情显示
            btnQuote.Visible = GlobalData.isShowLiuLanQuote;
            //1代表居中，2代表居左
            if (GlobalData.isLoginMiddle != 0)
            {
                this.hsPanelTongYiDengLu.Location = new Point(150,255);
                this.hsPanelNormal.Location = new Point(150, 255);
                if (GlobalData.isLoginMiddle == 2)
                {
                    hsLinkLabel1.Visible = false;
                    if (GlobalData.xinYongHuZhuCeURL != "")
                    {
                        this.hsButton2.Visible = false;
                        this.hsButton6.Visible = true;
                        label1.Visible = true;//小太阳显示
                        Size = new Size(613,  373);
                        
                    }
                }
            }


            // Runs on every handle creation of the combo, which can happen more than once. The
            // list handle is fetched again and init is cleared so that cmbAccount_DropDown
            // re-attaches nativeCombo to the new window.
            cmbAccount.HandleCreated += (s, e) =>         
            {
                 
                COMBOBOXINFO info = new COMBOBOXINFO();
                // GetComboBoxInfo rejects the call unless cbSize equals the marshalled struct
                // size.
                info.cbSize = Marshal.SizeOf(info);
                GetComboBoxInfo(cmbAccount.Handle, out info);
                hwnd = info.hwndList;

                init = false;

            }; 
        }

        /// <summary>
        /// Sends the account check synchronously over T2. The single-sign-on flag picks the
        /// function ID. Normal mode sends the typed password, and SSO mode sends
        /// GlobalData.userToken. On success it records branch, bank number and the distributed
        /// flag; on any failure it shows a message and returns false. The message is released in
        /// finally on every path.
        /// </summary>
        private bool jiaoYanAccount()
        {
            IT2DataHandler T2 = null;
            T2 = communication.DBFactory.GetT2Data();
            IT2ESBMessage esbmsg = null;

            if (GlobalData.isDanDianLogin)//使用单电登录功能号
            {
                esbmsg = T2.GetT2Esbmsg(0, FunctionID.JIAO_YAN_ACCOUNT_DYYT);
            }
            else
            {
                esbmsg = T2.GetT2Esbmsg(0, FunctionID.JIAO_YAN_ACCOUNT);
            }



            // Every request built in this form sets SystemNo to 2 before sending.
            esbmsg.SystemNo = 2;
            try
            {
                DataTable dt = null;
                if (!HttpCommunicationClass.isTongYiDengLu)
                {
                    List<string> strList = new List<string>() { "account_content", "password", "input_content", "op_entrust_way", "op_station" };
                    List<object> objList = new List<object>() { cmbAccount.Text.TrimEnd(), txtPwd.Text, "1", "7", GlobalData.opStation };
                    // requestMessLog works on its own copies of these lists and leaves out secret
                    // fields. GetDataTable receives separate lists with the same content.
                    requestMessLog("登录校验", esbmsg, null, strList, objList);
                    dt = T2.GetDataTable(esbmsg, new List<string>() { "account_content", "password", "input_content", "op_entrust_way", "op_station" },
                                            new List<object>() { cmbAccount.Text.TrimEnd(), txtPwd.Text, "1", "7", GlobalData.opStation });
                }
                else
                {
                    List<string> strList = new List<string>() { "account_content", "user_token", "input_content", "op_entrust_way", "op_station" };
                    List<object> objList = new List<object>() { cmbAccount.Text.TrimEnd(), GlobalData.userToken, "1", "7", GlobalData.opStation };
                    requestMessLog("登录校验", esbmsg, null, strList, objList);
                    dt = T2.GetDataTable(esbmsg, new List<string>() { "account_content", "user_token", "input_content", "op_entrust_way", "op_station" },
                                            new List<object>() { cmbAccount.Text.TrimEnd(), GlobalData.userToken, "1", "7", GlobalData.opStation });
                }




                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    // A row with no error_no column is treated as success, just like error_no "0".
                    if (!row.Table.Columns.Contains("error_no") || Convert.ToString(row["error_no"]) == "0")//交易登录成功
                    {
                        if (row.Table.Columns.Contains("branch_no"))
                        {
                            string branch_no = row["branch_no"].ToString();
                            // An empty branch_no leaves GlobalData.branchNo at its previous value.
                            // getOtcAccount sends that value next.
                            if (branch_no != "")
                            {
                                GlobalData.branchNo = Convert.ToInt32(branch_no);
                            }
                        }

                        if (row.Table.Columns.Contains("bank_no"))
                        {
                            if (GlobalData.accountBankNoDic == null)
                            {
                                GlobalData.accountBankNoDic = new Dictionary<string, string>();
                            }
                            // The first bank_no stored for an account is kept, and later logins of
                            // the same account do not overwrite it.
                            if (!GlobalData.accountBankNoDic.ContainsKey(cmbAccount.Text.TrimEnd()))
                            {
                                GlobalData.accountBankNoDic.Add(cmbAccount.Text.TrimEnd(), row["bank_no"].ToString());
                            }
                        }

                        //作为标志位判定本次登陆是否是分布式登陆。
                        if (row.Table.Columns.Contains("char_config"))
                        {
                            string isDistributed = row["char_config"].ToString();
                            // "1" turns isDanDianLogin on. This method never turns it off, so the
                            // flag also selects the distributed function ID on later checks.
                            if (isDistributed.Equals("1"))
                            {
                                GlobalData.isDanDianLogin = true;
                            }
                        }

                        return true;
                    }
                    else
                    {//用户登录失败
                        string errorInfo = Convert.ToString(row["error_info"]);
                        ShowMsg(errorInfoChange(errorInfo));
                        return false;
                    }
                }
                else
                {
                    // No rows at all is reported as a timeout.
                    ShowMsg("请求超时！");//H5 1.6：T2未提供响应失败示例。
                    return false;
                }


            }
            catch (T2Exception exp)//连接交易服务器超时异常+sessionid失效
            {
                string error = exp.ToString();

                // A T2Exception is shown as a disconnect when the handler is no longer connected.
                // Otherwise the server's own error text is extracted by showError, and the raw
                // exception text is shown only when that extraction yields nothing.
                if (!T2.Connected)
                {
                    ShowMsg("交易通讯断开，请重新连接！");
                    error = "交易通讯断开，请重新连接！";
                }
                else
                {
                    string showerror = showError(esbmsg, T2);
                    error = showerror;
                    if (showerror != "")
                    {
                        ShowMsg(errorInfoChange(showerror));
                    }
                    else
                    {
                        ShowMsg(exp.ToString());
                    }
                }

                GlobalData.WriteLogToFile(error);

                return false;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }



        /// <summary>
        /// Builds the server error text. It starts with esbmsg.ErrorInfo when ErrorNo is non-zero,
        /// then replaces it with error_info from the unpacked body when one exists. Example:
        /// "[100][msg][x]" splits on ']' into "[100", "[msg", "[x" and "", so
        /// values[1].Substring(1) gives "msg". Text with fewer than two ']' is kept whole.
        /// </summary>
        private string showError(IT2ESBMessage esbmsg, IT2DataHandler T2)
        {
            string error = "";
            if (esbmsg.ErrorNo != 0)
            {
                error = esbmsg.ErrorInfo;
            }
            if (esbmsg.MsgBody != null)
            {
                //解析报文
                IT2UnPacker unpack = T2.GetT2UnPacker(esbmsg.MsgBody);
                if (!unpack.IsEmpty())
                {
                    string _error = "";
                    string originalError = unpack.GetStr("error_info");
                    string[] values = originalError.Split(new char[] { ']' });
                    if (values.Length >= 3)
                    {
                        _error = values[1].Substring(1);
                    }
                    else
                    {
                        _error = originalError;
                    }
                    error = _error;
                }
                // The unpacker is released only on this path, after its text has been read.
                T2.ReleaseT2UnPacker(unpack);
            }
            return error;
        }

        /// <summary>
        /// 获取权益账户
        /// </summary>
        /// <returns></returns>
        private string getOtcAccount()
        {
            IT2DataHandler T2 = null;
            T2 = communication.DBFactory.GetT2Data();
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.FUNC_OTC_ACCOUNT);
            esbmsg.SystemNo = 2;
            try
            {
                DataTable dt = null;
                if (!HttpCommunicationClass.isTongYiDengLu)
                {
                    List<string> strList = new List<string>() { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_station" };
                    // op_branch_no is sent as a fixed 11, and branch_no comes from jiaoYanAccount.
                    // In SSO mode jiaoYanAccount is not called first, so branchNo keeps whatever
                    // value it held before.
                    List<object> objList = new List<object>() { cmbAccount.Text.TrimEnd(), txtPwd.Text, cmbAccount.Text.TrimEnd(), 11, GlobalData.branchNo, GlobalData.opStation };
                    requestMessLog("获取用户信息", esbmsg, null,strList, objList);
                     dt = T2.GetDataTable(esbmsg, new List<string>() { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_station" },
                                                            new List<object>() { cmbAccount.Text.TrimEnd(), txtPwd.Text, cmbAccount.Text.TrimEnd(),11, GlobalData.branchNo, GlobalData.opStation });
                }
                else
                {
                    List<string> strList = new List<string>() { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_station" };
                    List<object> objList = new List<object>() { cmbAccount.Text.TrimEnd(), GlobalData.userToken, cmbAccount.Text.TrimEnd(), 11, GlobalData.branchNo, GlobalData.opStation };
                    requestMessLog("获取用户信息", esbmsg, null, strList, objList);
                     dt = T2.GetDataTable(esbmsg, new List<string>() { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_station" },
                                                            new List<object>() { cmbAccount.Text.TrimEnd(), GlobalData.userToken, cmbAccount.Text.TrimEnd(), 11, GlobalData.branchNo, GlobalData.opStation });
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    if (!row.Table.Columns.Contains("error_no") || Convert.ToString(row["error_no"]) == "0")//交易登录成功
                    {
                        // Convert.ToString turns a DBNull cell into "", which lands in the
                        // not-opened branch below.
                        string holder_status = Convert.ToString(row["holder_status"]);
                        if (holder_status.Equals("0"))
                        {
                            GlobalData.account = cmbAccount.Text.TrimEnd();
                            GlobalData.password = txtPwd.Text;
                            GlobalData.fundAccount = Convert.ToString(row["fund_account"]);
                            GlobalData.otcAccount = Convert.ToString(row["otc_account"]);
                            GlobalData.holderName = Convert.ToString(row["holder_name"]);
                            if (row.Table.Columns.Contains("otcexch_type"))
                            {
                                tradeBizUnity.otcexchTypeStr = row["otcexch_type"].ToString();
                            }
                            return GlobalData.otcAccount;
                        }
                        else if (string.IsNullOrEmpty(holder_status))
                        {
                            ShowMsg("该权益账号未开户成功，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holder_status.Equals("1"))
                        {
                            ShowMsg("该用户已被冻结，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holder_status.Equals("2"))
                        {
                            ShowMsg("该用户已被销户，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holder_status.Equals("3"))
                        {
                            ShowMsg("该用户未确定，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holder_status.Equals("4"))
                        {
                            ShowMsg("该用户已被销户，不能登录！");
                            return "feizhengchang";
                        }
                        else if (holder_status.Equals("5"))
                        {
                            GlobalData.account = cmbAccount.Text.TrimEnd();
                            GlobalData.password = txtPwd.Text;
                            GlobalData.fundAccount = Convert.ToString(row["fund_account"]);
                            GlobalData.otcAccount = Convert.ToString(row["otc_account"]);
                            GlobalData.holderName = Convert.ToString(row["holder_name"]);
                            if (row.Table.Columns.Contains("otcexch_type"))
                            {
                                tradeBizUnity.otcexchTypeStr = row["otcexch_type"].ToString();
                            }
                            return GlobalData.otcAccount;
                        }
                        else if (holder_status.Equals("U"))
                        {
                            GlobalData.account = cmbAccount.Text.TrimEnd();
                            GlobalData.password = txtPwd.Text;
                            GlobalData.fundAccount = Convert.ToString(row["fund_account"]);
                            GlobalData.otcAccount = Convert.ToString(row["otc_account"]);
                            GlobalData.holderName = Convert.ToString(row["holder_name"]);
                            if (row.Table.Columns.Contains("otcexch_type"))
                            {
                                tradeBizUnity.otcexchTypeStr = row["otcexch_type"].ToString();
                            }
                            ShowMsg("该账号未被激活，不能登录！");
                            return "feizhengchang";
                        }
                        else
                        {
                            ShowMsg("登录账号无效！");
                            return "feizhengchang";
                        }
                    }
                    else
                    {//用户登录失败
                        string errorInfo = Convert.ToString(row["error_info"]);
                        ShowMsg(errorInfoChange(errorInfo));
                    }
                }
                else
                {
                    ShowMsg("登录账号无效！");
                }

                // An error row or an empty result falls through to "", which btnLogin_Click treats
                // as a failed login.
                return "";
            }
            catch (T2Exception exp)//连接交易服务器超时异常+sessionid失效
            {
                if (!T2.Connected)
                {
                    ShowMsg("交易通讯断开，请重新连接！");
                }
                else
                {
                    string showerror = showError(esbmsg, T2);
                    if (showerror != "")
                    {
                        ShowMsg(errorInfoChange(showerror));
                    }
                }
                return "";
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        /// <summary>
        /// Replaces three exact server messages with friendlier texts. Any other text, including
        /// one that only contains these phrases, is returned unchanged.
        /// </summary>
        private string errorInfoChange(string info)
        {
            if (info.Equals("客户交易密码错误"))
                info = "登录密码错误";
            if (info.Equals("资产账号表记录不存在"))
                info = "登录账号不存在";
            if (info.Equals("无此功能"))
                info = "系统维护中，请稍后登录";
            return info;
        }

        /// <summary>
        /// Returns the result of HttpCommunicationClass.isTokenJianYan unchanged.
        /// </summary>
        private bool jianYanTYDL()
        {
            if(HttpCommunicationClass.isTokenJianYan())
            {
                return true;
            }
            else 
                return false;
        }

        /// <summary>
        /// With AutomaticSpeed on, the station speed test starts first, and the UI thread waits up
        /// to 3 s for a station to be chosen. The combo is set to that station only when the wait
        /// succeeds. Every path ends in initAllCode.
        /// </summary>
        private void FormLogin_Load(object sender, EventArgs e)
        {
            if (GlobalData.AutomaticSpeed)
            {
                initVelocimetry();
                loadH5XMLEvent.Reset();
                if (loadH5XMLEvent.WaitOne(3000))
                {
                    setCmbStation();
                    initAllCode();
                }
                else
                {
                    initAllCode();
                }
            }
            else
            {
                initAllCode();
            }
        }

        /// <summary>
        /// The combo's value column is svripport, which is IP and port text joined with no
        /// separator. For example, host "host" with port 8000 is selected by the value "host8000".
        /// </summary>
        private void setCmbStation()
        {
            cmbQuoteStation.Value = GlobalData.loginIp + GlobalData.loginPort;
            
        }

        /// <summary>
        /// Runs the start-up steps on the UI thread. In SSO mode a failed token check stops
        /// everything, including the connection threads. Saved accounts and the captcha apply only
        /// to normal login. The operator station is built here unless it must wait for the client
        /// IP from the quote server. StartThread comes last and launches both connections.
        /// </summary>
        private void initAllCode()
        {
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                if (!jianYanTYDL())
                {
                    ShowMsg("token校验不成功！");
                    return;
                }
            }

            if (!HttpCommunicationClass.isTongYiDengLu)
            {
                initPassword();
                reflashVerifyCode();
            }
            initTradeKuaiJie();
            initQuoteName();

            if (!GlobalData.isQuoteGetIP)
            {
                initOpStation();
            }
            

            getIsFileOrNoThread();

            initWangZhanURL();

            StartThread();
            cmbAccount.Focus();
        }

        /// <summary>
        /// Invoke is synchronous, so a worker calling this blocks until the button state has
        /// changed on the UI thread. LoginQuoteEnabled and ConmunicationEnabled follow the same
        /// pattern.
        /// </summary>
        private void LoginEnabled(bool enable)
        {
            if (hsButton4.InvokeRequired)
                hsButton4.Invoke(new LoginEnabledCallBack(LoginEnabled), new object[] { enable });
            else
                this.hsButton4.Enabled = enable;
        }

        private void LoginQuoteEnabled(bool enable)
        {
            if (hsButton5.InvokeRequired)
                hsButton5.Invoke(new LoginQuoteEnabledCallBack(LoginQuoteEnabled), new object[] { enable });
            else
                hsButton5.Enabled = enable;
        }


        private void ConmunicationEnabled(bool enable)
        {
            if (hsButton3.InvokeRequired)
                hsButton3.Invoke(new ConmunicationEnabledCallBack(ConmunicationEnabled), new object[] { enable });
            else
                this.hsButton3.Enabled = enable;
        }

        

        /// <summary>
        /// Can be called from any thread. The message is posted with BeginInvoke, and the handle is
        /// checked again inside because the form may close before the callback runs. An empty
        /// message is dropped while the progress picture is showing. After 2 s setYanZM restores
        /// the captcha row, clears its input and draws a new code.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        if (msg == "" && hsPictureBox1.Visible)
                            return;

                        setBar(false);
                        lblMessage.Text = msg;
                        lbDYYTMessage.Text = msg;
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            Thread.Sleep(2000);
                            setYanZM(true);
                        });
                    }
                }));
            }
        }

        /// <summary>
        /// Variant used before any button was pressed, such as license messages from the T2 thread.
        /// It hides the captcha row instead of the progress bar and restores it after 3 s.
        /// </summary>
        private void ShowMsgBeforeBtn(string msg)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        if (msg == "" && hsPictureBox1.Visible)
                            return;

                        hsLabel4.Visible = false;
                        tbYanZM.Visible = false;
                        lbYanZM.Visible = false;
                        lblMessage.Visible = true;
                        lblMessage.Text = msg;
                        lbDYYTMessage.Text = msg;
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            Thread.Sleep(3000);
                            setYanZM(true);
                        });
                    }
                }));
            }
        }


        /// <summary>
        /// Kills the process at once, so no closing events or OnClosing logic run.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            isReturn = false;
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Enter moves focus to the captcha box. Any key clears one specific wrong-account message
        /// so that it does not linger while the user retypes.
        /// </summary>
        private void txt2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbYanZM.Focus();
            }
            if (this.lblMessage.Text.Equals("登录账号不存在或密码错误,请重新输入！"))
            {
                this.lblMessage.Text = "";
            }
        }



        private void btnSettings_Click(object sender, System.EventArgs e)
        {
            showCommunicationSetting();
        }


        /// <summary>
        /// Opens the T2 address settings dialog. It returns quietly when no communication or T2
        /// handler is available, and initializes T2 from the ini first if needed. UpdateStatus 1, 2
        /// or 3 means the addresses changed and leads to the restart prompt; 0 means nothing
        /// changed.
        /// </summary>
        private void showCommunicationSetting()
        {
            if (communication == null) return;

            IT2DataHandler T2 = communication.DBFactory.GetT2Data();
            if (T2 == null) return;

            if (!T2.Initialed)
            {
                T2.Init(t2configFile);
            }

            isClickLogin = false;

            bool isSuccess = CommSettingsHelper.SetT2Connection(T2);

            switch (communication.DBFactory.GetT2Data().UpdateStatus)
            {
                case 0://未修改
                    break;
                case 1:
                    addressChangeSucTip();
                    break;
                case 2:
                    addressChangeSucTip();
                    break;
                case 3:
                    addressChangeSucTip();
                    break;
            }

        }

        /// <summary>
        /// On OK it starts Updatedemo.exe from the start-up folder with the argument
        /// "communication" and exits this instance.
        /// </summary>
        private void addressChangeSucTip()
        {
            if (MessageBox.Show("地址已修改成功，重新启动客户端即可生效！是否重新启动？", "下载提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                System.Diagnostics.Process exepro = new System.Diagnostics.Process();
                string startPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Updatedemo.exe");//启动的程序路径

                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(startPath, "communication");
                exepro.StartInfo = info;
                exepro.StartInfo.UseShellExecute = false;//是否使用操作系统外壳程序启动进程
                exepro.Start();
                System.Windows.Forms.Application.Exit();//关闭原有程序实例
            }
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnExit_Click(null, null);
            }
        }

        /// <summary>
        /// The Win32 drag trick: release the mouse capture, then send WM_SYSCOMMAND (274) with
        /// 0xF012, which is SC_MOVE combined with the caption hit code. The system then moves the
        /// window as if its title bar were dragged. Only a single left click starts it.
        /// </summary>
        private void form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 274, 0xF012, 0x0B);
            }
        }





        /// <summary>
        /// Fills the form with a vertical gradient from light gray to silver and draws a white
        /// frame 435x172 at (11, 79).
        /// </summary>
        private void form_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            System.Drawing.Drawing2D.LinearGradientBrush lg = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.LightGray, Color.Silver, 90F);
            g.FillRectangle(lg, new Rectangle(0, 0, this.Width, this.Height));
            g.DrawRectangle(new Pen(Brushes.White), new Rectangle(11, 210 - 131, 435, 172));
            lg.Dispose();
        }

        /// <summary>
        /// Clips the window to a rounded rectangle of its current size with a corner box of 15.
        /// </summary>
        private void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, 15);
            this.Region = new Region(FormPath);
        }

        /// <summary>
        /// diameter equals radius, so each corner arc is inscribed in a radius-sized square and the
        /// visible radius is half of it. Arcs run clockwise from the top-left (180°), top-right
        /// (270°), bottom-right (0°) and bottom-left (90°). For a 400x300 rect with radius 15 the
        /// squares sit at (0,0), (385,0), (385,285) and (0,285). CloseFigure adds the straight
        /// edges between them.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // 左上角     
            path.AddArc(arcRect, 180, 90);

            // 右上角     
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角     
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角     
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            path.CloseFigure();
            return path;
        }



        /// <summary>
        /// The region is cleared on each resize and rebuilt to the new size only when isYuanXing is
        /// 2. Any other value leaves the window rectangular.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Region = null;
            if (GlobalData.isYuanXing == 2)
            {
                SetWindowRegion();
            }
        }

        /// <summary>
        /// Builds a closed cardinal curve through eight points cut in by Width/cornerDivisor and
        /// Height/cornerDivisor. For a 100x40 control with divisor 10 the points are (0,4), (10,0),
        /// (90,0), (100,4), (100,36), (90,40), (10,40) and (0,36). Tension 0 gives straight
        /// chamfers, and larger values round them.
        /// </summary>
        private void SetCutCornerRegion(Control control, int cornerDivisor, double tension)
        {
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            p.AddClosedCurve(new Point[]{
                new Point(0,control.Height/cornerDivisor),
                new Point(control.Width/cornerDivisor,0),
                new Point(control.Width-control.Width/cornerDivisor,0),
                new Point(control.Width,control.Height/cornerDivisor),
                new Point(control.Width,control.Height-control.Height/cornerDivisor),
                new Point(control.Width-control.Width/cornerDivisor,control.Height),
                new Point(control.Width/cornerDivisor,control.Height),
                new Point(0,control.Height-control.Height/cornerDivisor)},
                (float)tension);
            control.Region = new Region(p);
        }

        /// <summary>
        /// 根据输入的正方形的开始点和结束点获取该正方形边上的某个角的边线坐标
        /// </summary>
        /// <param name="startPoint">开始点</param>
        /// <param name="endPoint">结束点</param>
        /// <param name="scale">该边的精细度,等于或大于2的数字，设置越大该角越精细</param>
        /// <param name="style">该角的类型-0:左上角 1:右上角 2:右下角 3:左下角</param>
        /// <returns></returns>
        private PointF[] GetBorderCornerPointf(PointF startPoint, PointF endPoint, int scale, int style)
        {
            float side = startPoint.X - endPoint.X;
            if (Math.Abs(side) != Math.Abs(startPoint.Y - endPoint.Y) || side == 0)
            {
                throw new Exception("开始点与结束点必须构成一个正方形对角点");
            }
            if (scale < 2 || scale > 90)
            {
                throw new Exception("参数scale值范围为[2,90]");
            }
            PointF agentPoint;
            // Holds π for the degree-to-radian conversion i*part*π/180.
            double radian = (float)Math.PI;//弧度
            double part = 90.0 / scale;//将90度的弧度分为scale等份
            PointF[] scalePointfArray = new PointF[scale];
            switch (style)
            {
                case 0:
                    {
                        if (side > 0)
                        {
                            throw new Exception("对于左上角,开始点X值必须小于结束点X值");
                        }
                        // For the top-left corner start is (x, y+side) and end is (x+side, y), so
                        // the centre is (start.X+side, start.Y). Example: start (0,8), end (8,0),
                        // scale 2 gives (0,8) and about (2.34, 2.34).
                        side = -side;
                        agentPoint = new PointF(startPoint.X + side, startPoint.Y);
                        for (int i = 0; i < scale; i++)
                        {
                            float offsetX = (float)(side * Math.Cos(i * part * radian / 180));
                            float offsetY = (float)(side * Math.Sin(i * part * radian / 180));
                            scalePointfArray[i] = new PointF(agentPoint.X - offsetX, agentPoint.Y - offsetY);
                        }
                        return scalePointfArray;
                    }
                case 1:
                    {
                        if (side > 0)
                        {
                            throw new Exception("对于右上角,开始点X值必须小于结束点X值");
                        }
                        side = -side;
                        agentPoint = new PointF(startPoint.X, startPoint.Y + side);
                        for (int i = 0; i < scale; i++)
                        {
                            float offsetX = (float)(side * Math.Cos(i * part * radian / 180));
                            float offsetY = (float)(side * Math.Sin(i * part * radian / 180));
                            scalePointfArray[scale - i - 1] = new PointF(agentPoint.X + offsetX, agentPoint.Y - offsetY);
                        }
                        return scalePointfArray;
                    }
                case 2:
                    {
                        if (side < 0)
                        {
                            throw new Exception("对于右下角,开始点X值必须大于结束点X值");
                        }
                        agentPoint = new PointF(startPoint.X - side, startPoint.Y);
                        for (int i = 0; i < scale; i++)
                        {
                            float offsetX = (float)(side * Math.Cos(i * part * radian / 180));
                            float offsetY = (float)(side * Math.Sin(i * part * radian / 180));
                            scalePointfArray[i] = new PointF(agentPoint.X + offsetX, agentPoint.Y + offsetY);
                        }
                        return scalePointfArray;
                    }
                case 3:
                    {
                        if (side < 0)
                        {
                            throw new Exception("对于左下角,开始点X值必须大于结束点X值");
                        }
                        agentPoint = new PointF(startPoint.X, startPoint.Y - side);
                        for (int i = 0; i < scale; i++)
                        {
                            float offsetX = (float)(side * Math.Cos(i * part * radian / 180));
                            float offsetY = (float)(side * Math.Sin(i * part * radian / 180));
                            scalePointfArray[scale - i - 1] = new PointF(agentPoint.X - offsetX, agentPoint.Y + offsetY);
                        }
                        return scalePointfArray;
                    }
                default:
                    {
                        throw new Exception("style值必须为0,1,2,3(分别对应左上角,右上角,右下角,左下角)之中的一个");
                    }
            }

        }
        #region Form任意形状

        /// <summary>
        /// 根据输入的精细度设置窗体的过渡区的精细度处理
        /// </summary>
        /// <param name="scale">过渡区的精细度,等于或大于2的数字，设置越大过渡区越精细</param>
        private void SetFormRegion(int scale)
        {
            int a = 8;
            int b = 10;
            int c = 11;
            int d = 10;
            PointF p1 = new PointF(a, 0);
            PointF p2 = new PointF(this.Width - b, 0);
            PointF p3 = new PointF(this.Width, b);
            PointF p4 = new PointF(this.Width, this.Height - c);
            PointF p5 = new PointF(this.Width - c, this.Height);
            PointF p6 = new PointF(d, this.Height);
            PointF p7 = new PointF(0, this.Height - d);
            Point ptag = new Point(0, a);
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            PointF[] topLeft = GetBorderCornerPointf(ptag, p1, scale, 0);
            PointF[] topRight = GetBorderCornerPointf(p2, p3, scale, 1);
            PointF[] bottomRight = GetBorderCornerPointf(p4, p5, scale, 2);
            PointF[] bottomLeft = GetBorderCornerPointf(p6, p7, scale, 3);
            p.AddLines(new PointF[] { p7, ptag });
            p.AddLines(topLeft);
            p.AddLines(new PointF[] { p1, p2 });
            p.AddLines(topRight);
            p.AddLines(new PointF[] { p3, p4 });
            p.AddLines(bottomRight);
            p.AddLines(new PointF[] { p5, p6 });
            p.AddLines(bottomLeft);
            //以下语句作用为在设计界面显示该范围轨迹
            Graphics g1 = this.CreateGraphics();
            g1.DrawPath(new Pen(Color.Black, 2), p);
            this.Region = new Region(p);
        }
        #endregion


        /// <summary>
        /// Final step of a trade login. It is called on the UI thread once both connections are up,
        /// either from clickLogin or directly when the add-in parts already exist. It runs the T2
        /// checks, saves the account, records the login entry and sets DialogResult.OK, which
        /// closes the modal form. Any failure re-enables both login buttons so that the user can
        /// retry.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to flush the SDK log is ignored so that it cannot block the login.
                try
                {
                    H5sdkLog.h5log.WriteLogFile();
                }
                catch
                {
                }
                SysTime.StartTime = DateTime.Now;

                if (!HttpCommunicationClass.isTongYiDengLu)
                {
                    bool accountChecked = jiaoYanAccount();
                    if (!accountChecked)
                    {
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        return;
                    }
                }



                string otcAccount = getOtcAccount();//获取权益账户
                // Each of the three sentinels clears the cached account and password, so nothing
                // from a rejected login remains in GlobalData.
                if (otcAccount.Equals(""))
                {
                    GlobalData.account = "";
                    GlobalData.password = "";
                    LoginEnabled(true);
                    LoginQuoteEnabled(true);
                    return;//未返回权益账户，返回登录界面
                }
                if (otcAccount.Equals("feizhengchang"))
                {
                    GlobalData.account = "";
                    GlobalData.password = "";
                    LoginEnabled(true);
                    LoginQuoteEnabled(true);
                    return;
                }
                if (otcAccount.Equals("error"))
                {
                    GlobalData.account = "";
                    GlobalData.password = "";
                    LoginEnabled(true);
                    LoginQuoteEnabled(true);
                    return;
                }

                // Sends the token request without waiting for its reply.
                if (GlobalData.isT2GetToken)
                {
                    sendInfo();
                }

                string directory = tradeBizUnity.rootDirectory + "\\" + GlobalData.riskTipPath + "\\";
                string riskTipFile = tradeBizUnity.rootDirectory + "\\" + GlobalData.riskTipPath + "\\RISKTIP.HTM";


                // The risk tip is shown modally through Invoke, which also works when this already
                // runs on the UI thread. Cancel kills the process, so no login happens without
                // acceptance. OK disposes the dialog's browser.
                if (Directory.Exists(directory) && File.Exists(riskTipFile))
                {
                    this.Invoke(
                   new Action(() =>
                   {
                       string code = GlobalData.ReadFile(riskTipFile);
                       RiskTipShowForm riskTip = new RiskTipShowForm(riskTipFile);
                       riskTip.StartPosition = FormStartPosition.CenterParent;

                       if (riskTip.ShowDialog(this) == DialogResult.Cancel)
                       {
                           System.Diagnostics.Process.GetCurrentProcess().Kill();
                       }
                       else
                       {
                           riskTip.webBrowser.Dispose();
                       }
                   })
               );
                }






                string accountAndName = "";
                if (!HttpCommunicationClass.isTongYiDengLu)
                {
                     accountAndName = GlobalData.account + "[" + GlobalData.holderName + "]";
                    //登录之前将账户及密码记录到信息结构中
                    if (dicAccount.ContainsKey(GlobalData.account))
                    {
                        if (!GlobalData.account.Equals(dicAccount[GlobalData.account]))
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
                    //本次登录的账号记为当前账户（loginNow为1），下次启动时排在账号列表首位
                    if (!GlobalData.account.Equals(GlobalData.beforeAccount))
                    {
                        tradeBizUnity.editStatus(GlobalData.beforeAccount, GlobalData.account);
                        // Updating beforeAccount keeps a second login of the same account in this
                        // session from moving the current-account marker again.
                        GlobalData.beforeAccount = GlobalData.account;
                    }
                }
                else
                {
                     accountAndName = HttpCommunicationClass.DYYT_otc_account + "[" + GlobalData.holderName + "]";
                }


                // The list is created on demand. Duplicate entries are skipped by exact string
                // match, so the same account logged in again with a different password adds a
                // second entry.
                if (tradeBizUnity.loginAccount == null)
                {
                    tradeBizUnity.loginAccount = new List<string>();
                }
                // One entry "account[name],account,password,fund,otc", the form the account list
                // of the global view splits.
                string accountEntry = accountAndName + "," + GlobalData.account + "," + GlobalData.password + "," + GlobalData.fundAccount + "," + GlobalData.otcAccount;

                if (!tradeBizUnity.loginAccount.Contains(accountEntry))
                {
                    tradeBizUnity.loginAccount.Add(accountEntry);

                }
                // Tags later T2 requests with the logged-in account as the operator.
                communication.DBFactory.Identity = new HsIdentity { OperCode = GlobalData.account };
                GlobalData.isAddPart = false;
                // Setting OK closes the form. OnClosing sees OK and lets the process continue.
                DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                ShowMsg(exp.ToString());
                LoginEnabled(true);
                LoginQuoteEnabled(true);
            }
        }

        private void showTipForm(string path)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                RiskTipShowForm riskTip = new RiskTipShowForm(path);
                riskTip.StartPosition = FormStartPosition.CenterParent;

                if (riskTip.ShowDialog(this) == DialogResult.Cancel)
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            });
        }

        /// <summary>
        /// The progress picture and the message label are shown mutually exclusively. This must run
        /// on the UI thread.
        /// </summary>
        private void setBar(bool visible)
        {
            this.lblMessage.Visible = !visible;
            this.hsPictureBox1.Visible = visible;
        }

        /// <summary>
        /// Shows or hides the captcha label, input and image directly, so it must run on the UI
        /// thread.
        /// </summary>
        private void setYanZMTB(bool isVisible)
        {
            this.hsLabel4.Visible = isVisible;
            this.tbYanZM.Visible = isVisible;
            this.lbYanZM.Visible = isVisible;
        }

        /// <summary>
        /// Marshalled version that also swaps the message area and always clears the input and
        /// draws a new code, so after every message the user must type a fresh captcha.
        /// </summary>
        private void setYanZM(bool isVisible)
        {
            if (
                this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.hsLabel4.Visible = isVisible;
                        this.tbYanZM.Visible = isVisible;
                        this.lbYanZM.Visible = isVisible;
                        this.lblMessage.Visible = !isVisible;
                        this.hsPictureBox1.Visible = !isVisible;
                        this.tbYanZM.Text = "";
                        reflashVerifyCode();
                    }
                }));
            }
        }

        /// <summary>
        /// Runs on a pool thread. An empty password stays empty and is never encrypted, and a
        /// failed encryption also stores "". editPassword and savePassword differ only in which
        /// tradeBizUnity method records the entry.
        /// </summary>
        private void editPassword(string accountAndName, string account, string password, string fundAccount, string otcAccount)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (password != "") { password = encrypt(password); }

                tradeBizUnity.editPassword(accountAndName, account, password, fundAccount, otcAccount);
            });

        }

        private void savePassword(string accountAndName, string account, string password, string fundAccount, string otcAccount)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (password != "") { password = encrypt(password); }

                tradeBizUnity.savePassword(accountAndName, account, password, fundAccount, otcAccount);
            });

        }


        private void changeIsAddPart()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                GlobalData.isAddPart = true;
            });
            
        }


        /// <summary>
        /// Filled by the IoC container when the form is built as a SmartPart. The Dependency
        /// properties must be set before Load, and CreateNew supplies a fresh LoginController.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            set
            {
                communication = value;
            }
        }

        [Dependency]
        public IAddInContainer AddInContainer
        {
            set
            {
                addInContainer = value;
            }
        }

        [CreateNew]
        public LoginController LoginController
        {
            set { loginController = value; }
        }


        /// <summary>
        /// Reads quoteStation.xml from the current directory on a pool thread. Each grandchild's
        /// svrip, svrport and svrName attributes are joined in document order, so the attributes
        /// must appear in that order to split as ip, port and name in initQuoteStationDT.
        /// </summary>
        private void initQuoteStationInfo()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                DataTable dt = creatQuoteStationDT();
                List<string> list = new List<string>();
                string outStr = "";

                //读取行情站点信息，放入到list中
                XmlDocument xmldocFrom = new XmlDocument();
                XmlReaderSettings settingsFrom = new XmlReaderSettings();
                settingsFrom.IgnoreComments = true;
                XmlReader readerFrom = XmlReader.Create("quoteStation.xml", settingsFrom);
                xmldocFrom.Load(readerFrom);
                foreach (XmlNode nodefFrom in xmldocFrom.DocumentElement.ChildNodes)
                {
                    foreach (XmlNode noded in nodefFrom.ChildNodes)
                    {
                        foreach (XmlAttribute xa in noded.Attributes)
                        {

                            if (xa.Name == "svrip")
                            {
                                outStr = outStr + xa.Value + ",";
                            }
                            else if (xa.Name == "svrport")
                            {
                                outStr = outStr + xa.Value + ",";
                            }
                            else if (xa.Name == "svrName")
                            {
                                outStr += xa.Value;
                            }
                        }
                        list.Add(outStr);
                        outStr = "";
                    }
                }

                DataTable dtTemp = initQuoteStationDT(dt, list);
                ShowQuoteStation(dtTemp);
            });


        }

        /// <summary>
        /// On a pool thread it copies the agreeValue, marketValue and systemValue attributes of the
        /// codetype root into GlobalData. A missing file leaves them untouched, and unknown
        /// attributes are ignored.
        /// </summary>
        private void initCodeType()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                string filepath = Application.StartupPath + "//codeType.xml";
                if (!File.Exists(filepath))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filepath);
                XmlNode rootNode = xmlDoc.SelectSingleNode("codetype");

                
                foreach (XmlAttribute xa in rootNode.Attributes)
                {
                    if (xa.Name == "agreeValue")
                    {
                        GlobalData.agreeValue = xa.Value;
                        
                    }
                    else if (xa.Name == "marketValue")
                    {
                        GlobalData.marketValue = xa.Value;

                    }else if(xa.Name == "systemValue")
                    {
                        GlobalData.cresOrJres = xa.Value;
                    }
                }

            });
        }


        /// <summary>
        /// With no registration URL the link opens FormRegister through hsLinkLabel1_LinkClicked.
        /// With a URL the link blinks, except in layout 2, where the link is hidden.
        /// </summary>
        private void initWangZhanURL()
        {
            if (GlobalData.xinYongHuZhuCeURL == "")
            {
                // No registration web page: the link opens the client's own registration form.
            }
            else
            {
                if (GlobalData.isLoginMiddle == 2)
                {
                    return;
                }
                startLinkTime();
            }
        }
        /// <summary>
        /// Each call adds another Tick handler to lockTimer, so it must run only once per form. The
        /// handler swaps the link color every second.
        /// </summary>
        private void startLinkTime()
        {
            lockTimer.Enabled = true;
            lockTimer.Interval = 1000;

            lockTimer.Tick +=
                (sender, e) =>
                {
                    if (timeCount % 2 == 0)
                    {
                        hsLinkLabel1.LinkColor = Color.Blue;
                    }
                    else
                    {
                        hsLinkLabel1.LinkColor = Color.Red;
                    }
                    timeCount++;
                };
        }


        /// <summary>
        /// On a pool thread it reads accountInfo.xml, decrypts each saved password and adds
        /// accounts to dicAccount, where the first occurrence of an account wins. An entry whose
        /// loginNow is "1" becomes beforeAccount. The combo is then filled on the UI thread, and
        /// selecting index 0 raises TextChanged, which prefills that account's password.
        /// </summary>
        private void initPassword()
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                string path = Application.StartupPath + "//accountInfo.xml";
                if (!File.Exists(path))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                XmlNode rootNode = xmlDoc.SelectSingleNode("accounts");
                XmlNodeList nodeList = rootNode.ChildNodes;
    
                string account = "";
                string password = "";
                string loginNow = "";

                foreach (XmlNode xl in nodeList)
                {
                    XmlNodeList xllogin = ((XmlElement)xl).GetElementsByTagName("loginNow");
                    if (xllogin != null && xllogin.Count > 0)
                    {
                        loginNow = xllogin[0].InnerText;
                    }

                    XmlNodeList xls = ((XmlElement)xl).GetElementsByTagName("account");
                    if (xls != null && xls.Count > 0)
                    {
                        account = xls[0].InnerText;
                    }
                    XmlNodeList xlp = ((XmlElement)xl).GetElementsByTagName("password");
                    if (xlp != null && xlp.Count > 0)
                    {
                        // decrypt returns "" on any failure, for example when the key container
                        // derived from the MAC differs, so such an account just loads without a
                        // password.
                        password = decrypt(xlp[0].InnerText);
                    }

                    if (!dicAccount.ContainsKey(account))
                    {
                        if (loginNow.Equals("1"))
                        {
                            GlobalData.beforeAccount = account;
                        }
                        dicAccount.Add(account, password);
                    }
                }
                // dicAccount is filled on this pool thread, and only afterwards is the combo
                // filled on the UI thread through BeginInvoke.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    cmbAccount.BeginInvoke((Action)(() =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            getListToCMB(dicAccount);
                            if (dicAccount.Count >= 1)
                                cmbAccount.SelectedIndex = 0;
                        }
                    }));

                }
            });
        }

        

        /// <summary>
        /// Loads both quote column name maps on one pool thread, table columns first and then the
        /// info panel names.
        /// </summary>
        private void initQuoteName()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                initQuoteColumn();

                initQuoteInfoName();
            });


        }

        /// <summary>
        /// Reads QuoteAll.xml from the current working directory. Each child of columns gives a
        /// value, which is the internal key, and a name, which is the display text, and both
        /// directions are stored. If any child lacks a value element, the maps are reset to the
        /// built-in defaults and reading stops. When a key repeats, the first entry is kept in each
        /// direction.
        /// </summary>
        private void initQuoteColumn()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string exepath = System.IO.Directory.GetCurrentDirectory();
            if (!File.Exists(exepath + "/QuoteAll.xml"))
            {
                initQuoteColumnNone();
                return;
            }
            xmlDoc.Load(exepath + "/QuoteAll.xml");
            XmlNode nodeCol = xmlDoc.SelectSingleNode("columns");

            XmlNodeList nodeListCol = nodeCol.ChildNodes;
            if (tradeBizUnity.quoteStrToName == null)
            {
                tradeBizUnity.quoteStrToName = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteStrToName.Count > 0)
            {
                tradeBizUnity.quoteStrToName.Clear();
            }
            if (tradeBizUnity.quoteNameToStr == null)
            {
                tradeBizUnity.quoteNameToStr = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteNameToStr.Count > 0)
            {
                tradeBizUnity.quoteNameToStr.Clear();
            }
            foreach (XmlNode xl1 in nodeListCol)
            {
                XmlElement xe1 = (XmlElement)xl1;
                XmlNodeList xlName = xe1.ChildNodes;

                XmlNodeList xlValue = xe1.GetElementsByTagName("value");
                if (xlValue == null || !(xlValue.Count > 0))
                {
                    initQuoteColumnNone();
                    return;
                }

                string name = "";
                string value = "";

                foreach (XmlNode node in xlName)
                {
                    if (node.Name.Equals("name"))
                    {
                        name = node.InnerText;
                    }
                    else if (node.Name.Equals("value"))
                    {
                        value = node.InnerText;
                    }
                }

                if (!tradeBizUnity.quoteStrToName.ContainsKey(value))
                {
                    tradeBizUnity.quoteStrToName.Add(value, name);
                }
                if (!tradeBizUnity.quoteNameToStr.ContainsKey(name))
                {
                    tradeBizUnity.quoteNameToStr.Add(name, value);
                }

            }
        }

        /// <summary>
        /// Same scheme as initQuoteColumn but only key to name, and a child without a value element
        /// is still accepted. Its key is "", and only the first such child is stored.
        /// </summary>
        private void initQuoteInfoName()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string exepath = System.IO.Directory.GetCurrentDirectory() + "//quoteInfo.xml";
            if (!File.Exists(exepath))
            {
                initQuoteInfoNameNone();
                return;
            }
            xmlDoc.Load(exepath);
            XmlNode nodeCol = xmlDoc.SelectSingleNode("columns");

            XmlNodeList nodeListCol = nodeCol.ChildNodes;
            if (tradeBizUnity.quoteInfoStrToName == null)
            {
                tradeBizUnity.quoteInfoStrToName = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteInfoStrToName.Count > 0)
            {
                tradeBizUnity.quoteInfoStrToName.Clear();
            }
            foreach (XmlNode xl1 in nodeListCol)
            {
                XmlElement xe1 = (XmlElement)xl1;
                XmlNodeList xlName = xe1.ChildNodes;

                string name = "";
                string value = "";

                foreach (XmlNode node in xlName)
                {
                    if (node.Name.Equals("name"))
                    {
                        name = node.InnerText;
                    }
                    else if (node.Name.Equals("value"))
                    {
                        value = node.InnerText;
                    }
                }

                if (!tradeBizUnity.quoteInfoStrToName.ContainsKey(value))
                {
                    tradeBizUnity.quoteInfoStrToName.Add(value, name);
                }

            }
        }

        /// <summary>
        /// Built-in column names used when QuoteAll.xml is missing or incomplete. The maps are
        /// cleared first, because Dictionary.Add throws on a key that already exists.
        /// </summary>
        private void initQuoteColumnNone()
        {
            if (tradeBizUnity.quoteStrToName == null)
            {
                tradeBizUnity.quoteStrToName = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteStrToName.Count > 0)
            {
                tradeBizUnity.quoteStrToName.Clear();
            }
            if (tradeBizUnity.quoteNameToStr == null)
            {
                tradeBizUnity.quoteNameToStr = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteNameToStr.Count > 0)
            {
                tradeBizUnity.quoteNameToStr.Clear();
            }

            tradeBizUnity.quoteStrToName.Add("IDItemName", "ID");
            tradeBizUnity.quoteNameToStr.Add("ID", "IDItemName");

            tradeBizUnity.quoteStrToName.Add("XUHAOItemName", "序号");
            tradeBizUnity.quoteNameToStr.Add("序号", "XUHAOItemName");

            tradeBizUnity.quoteStrToName.Add("DAIMAItemName", "代码");
            tradeBizUnity.quoteNameToStr.Add("代码", "DAIMAItemName");

            tradeBizUnity.quoteStrToName.Add("MINGCHENGItemName", "名称");
            tradeBizUnity.quoteNameToStr.Add("名称", "MINGCHENGItemName");

            tradeBizUnity.quoteStrToName.Add("ZHANGFUItemName", "涨幅");
            tradeBizUnity.quoteNameToStr.Add("涨幅", "ZHANGFUItemName");

            tradeBizUnity.quoteStrToName.Add("ZHANGDIEItemName", "涨跌");
            tradeBizUnity.quoteNameToStr.Add("涨跌", "ZHANGDIEItemName");

            tradeBizUnity.quoteStrToName.Add("XIANJIAItemName", "现价");
            tradeBizUnity.quoteNameToStr.Add("现价", "XIANJIAItemName");

            tradeBizUnity.quoteStrToName.Add("ZONGLIANGItemName", "总量");
            tradeBizUnity.quoteNameToStr.Add("总量", "ZONGLIANGItemName");

            tradeBizUnity.quoteStrToName.Add("XIANLIANGItemName", "现量");
            tradeBizUnity.quoteNameToStr.Add("现量", "XIANLIANGItemName");

            tradeBizUnity.quoteStrToName.Add("ZUOSHOUItemName", "昨收");
            tradeBizUnity.quoteNameToStr.Add("昨收", "ZUOSHOUItemName");

            tradeBizUnity.quoteStrToName.Add("KAIPANItemName", "开盘");
            tradeBizUnity.quoteNameToStr.Add("开盘", "KAIPANItemName");

            tradeBizUnity.quoteStrToName.Add("ZUIGAOItemName", "最高");
            tradeBizUnity.quoteNameToStr.Add("最高", "ZUIGAOItemName");

            tradeBizUnity.quoteStrToName.Add("ZUIDIItemName", "最低");
            tradeBizUnity.quoteNameToStr.Add("最低", "ZUIDIItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAItemName", "买价");
            tradeBizUnity.quoteNameToStr.Add("买价", "MAIJIAItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAMItemName", "卖价");
            tradeBizUnity.quoteNameToStr.Add("卖价", "MAIJIAMItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGItemName", "买量");
            tradeBizUnity.quoteNameToStr.Add("买量", "MAILIANGItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGMItemName", "卖量");
            tradeBizUnity.quoteNameToStr.Add("卖量", "MAILIANGMItemName");

            tradeBizUnity.quoteStrToName.Add("LIANGBIItemName", "量比");
            tradeBizUnity.quoteNameToStr.Add("量比", "LIANGBIItemName");

            tradeBizUnity.quoteStrToName.Add("WEIBIItemName", "委比");
            tradeBizUnity.quoteNameToStr.Add("委比", "WEIBIItemName");

            tradeBizUnity.quoteStrToName.Add("WEICHAItemName", "委差");
            tradeBizUnity.quoteNameToStr.Add("委差", "WEICHAItemName");

            tradeBizUnity.quoteStrToName.Add("ZHENFUItemName", "振幅");
            tradeBizUnity.quoteNameToStr.Add("振幅", "ZHENFUItemName");

            tradeBizUnity.quoteStrToName.Add("ZONGEItemName", "总额");
            tradeBizUnity.quoteNameToStr.Add("总额", "ZONGEItemName");

            tradeBizUnity.quoteStrToName.Add("JUNJIAItemName", "均价");
            tradeBizUnity.quoteNameToStr.Add("均价", "JUNJIAItemName");

            tradeBizUnity.quoteStrToName.Add("ZHANGTINGItemName", "涨停");
            tradeBizUnity.quoteNameToStr.Add("涨停", "ZHANGTINGItemName");

            tradeBizUnity.quoteStrToName.Add("DIETINGItemName", "跌停");
            tradeBizUnity.quoteNameToStr.Add("跌停", "DIETINGItemName");

            tradeBizUnity.quoteStrToName.Add("NEIPANItemName", "内盘");
            tradeBizUnity.quoteNameToStr.Add("内盘", "NEIPANItemName");

            tradeBizUnity.quoteStrToName.Add("WAIPANItemName", "外盘");
            tradeBizUnity.quoteNameToStr.Add("外盘", "WAIPANItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGYIItemName", "买量一");
            tradeBizUnity.quoteNameToStr.Add("买量一", "MAILIANGYIItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAYIItemName", "买价一");
            tradeBizUnity.quoteNameToStr.Add("买价一", "MAIJIAYIItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGERItemName", "买量二");
            tradeBizUnity.quoteNameToStr.Add("买量二", "MAILIANGERItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAERItemName", "买价二");
            tradeBizUnity.quoteNameToStr.Add("买价二", "MAIJIAERItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGSANItemName", "买量三");
            tradeBizUnity.quoteNameToStr.Add("买量三", "MAILIANGSANItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIASANItemName", "买价三");
            tradeBizUnity.quoteNameToStr.Add("买价三", "MAIJIASANItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGSIItemName", "买量四");
            tradeBizUnity.quoteNameToStr.Add("买量四", "MAILIANGSIItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIASIItemName", "买价四");
            tradeBizUnity.quoteNameToStr.Add("买价四", "MAIJIASIItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGWUItemName", "买量五");
            tradeBizUnity.quoteNameToStr.Add("买量五", "MAILIANGWUItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAWUItemName", "买价五");
            tradeBizUnity.quoteNameToStr.Add("买价五", "MAIJIAWUItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGYIMItemName", "卖量一");
            tradeBizUnity.quoteNameToStr.Add("卖量一", "MAILIANGYIMItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAYIMItemName", "卖价一");
            tradeBizUnity.quoteNameToStr.Add("卖价一", "MAIJIAYIMItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGERMItemName", "卖量二");
            tradeBizUnity.quoteNameToStr.Add("卖量二", "MAILIANGERMItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAERMItemName", "卖价二");
            tradeBizUnity.quoteNameToStr.Add("卖价二", "MAIJIAERMItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGSANMItemName", "卖量三");
            tradeBizUnity.quoteNameToStr.Add("卖量三", "MAILIANGSANMItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIASANMItemName", "卖价三");
            tradeBizUnity.quoteNameToStr.Add("卖价三", "MAIJIASANMItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGSIMItemName", "卖量四");
            tradeBizUnity.quoteNameToStr.Add("卖量四", "MAILIANGSIMItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIASIMItemName", "卖价四");
            tradeBizUnity.quoteNameToStr.Add("卖价四", "MAIJIASIMItemName");

            tradeBizUnity.quoteStrToName.Add("MAILIANGWUMItemName", "卖量五");
            tradeBizUnity.quoteNameToStr.Add("卖量五", "MAILIANGWUMItemName");

            tradeBizUnity.quoteStrToName.Add("MAIJIAWUMItemName", "卖价五");
            tradeBizUnity.quoteNameToStr.Add("卖价五", "MAIJIAWUMItemName");

            tradeBizUnity.quoteStrToName.Add("HUANSHOUItemName", "换手");
            tradeBizUnity.quoteNameToStr.Add("换手", "HUANSHOUItemName");

            tradeBizUnity.quoteStrToName.Add("SHIYINGItemName", "市盈");
            tradeBizUnity.quoteNameToStr.Add("市盈", "SHIYINGItemName");

            tradeBizUnity.quoteStrToName.Add("SHIJINGItemName", "市净");
            tradeBizUnity.quoteNameToStr.Add("市净", "SHIJINGItemName");

            tradeBizUnity.quoteStrToName.Add("KUCUNLIANGItemName", "库存量");
            tradeBizUnity.quoteNameToStr.Add("库存量", "KUCUNLIANGItemName");

            tradeBizUnity.quoteStrToName.Add("LIUTONGItemName", "流通");
            tradeBizUnity.quoteNameToStr.Add("流通", "LIUTONGItemName");

            tradeBizUnity.quoteStrToName.Add("SHIZHIItemName", "市值");
            tradeBizUnity.quoteNameToStr.Add("市值", "SHIZHIItemName");

            tradeBizUnity.quoteStrToName.Add("ZONGZHIItemName", "总值");
            tradeBizUnity.quoteNameToStr.Add("总值", "ZONGZHIItemName");
        }

        /// <summary>
        /// Built-in info panel names, key to display text only, used when quoteInfo.xml is missing.
        /// The map is cleared first so that Add cannot hit a duplicate.
        /// </summary>
        private void initQuoteInfoNameNone()
        {
            if (tradeBizUnity.quoteInfoStrToName == null)
            {
                tradeBizUnity.quoteInfoStrToName = new Dictionary<string, string>();
            }
            if (tradeBizUnity.quoteInfoStrToName.Count > 0)
            {
                tradeBizUnity.quoteInfoStrToName.Clear();
            }

            tradeBizUnity.quoteInfoStrToName.Add("ZHANGFUItemNameInfo", "涨幅");
            tradeBizUnity.quoteInfoStrToName.Add("ZHANGDIEItemNameInfo", "涨跌");
            tradeBizUnity.quoteInfoStrToName.Add("ZUIXINItemNameInfo", "最新");
            tradeBizUnity.quoteInfoStrToName.Add("ZONGLIANGItemNameInfo", "总量");
            tradeBizUnity.quoteInfoStrToName.Add("XIANLIANGItemNameInfo", "现量");
            tradeBizUnity.quoteInfoStrToName.Add("ZUOSHOUItemNameInfo", "昨收");
            tradeBizUnity.quoteInfoStrToName.Add("KAIPANItemNameInfo", "开盘");
            tradeBizUnity.quoteInfoStrToName.Add("ZUIGAOItemNameInfo", "最高");
            tradeBizUnity.quoteInfoStrToName.Add("ZUIDIItemNameInfo", "最低");
            tradeBizUnity.quoteInfoStrToName.Add("WEIBIItemNameInfo", "委比");
            tradeBizUnity.quoteInfoStrToName.Add("WEICHAItemNameInfo", "委差");
            tradeBizUnity.quoteInfoStrToName.Add("LIANGBIItemNameInfo", "量比");
            tradeBizUnity.quoteInfoStrToName.Add("ZONGEItemNameInfo", "总额");
            tradeBizUnity.quoteInfoStrToName.Add("JUNJIAItemNameInfo", "均价");
            tradeBizUnity.quoteInfoStrToName.Add("ZHANGTINGItemNameInfo", "涨停");
            tradeBizUnity.quoteInfoStrToName.Add("DIETINGItemNameInfo", "跌停");
            tradeBizUnity.quoteInfoStrToName.Add("NEIPANItemNameInfo", "内盘");
            tradeBizUnity.quoteInfoStrToName.Add("WAIPANItemNameInfo", "外盘");
            tradeBizUnity.quoteInfoStrToName.Add("HUANSHOUItemNameInfo", "换手");
            tradeBizUnity.quoteInfoStrToName.Add("SHIYINGItemNameInfo", "市盈");
            tradeBizUnity.quoteInfoStrToName.Add("SHIJINGItemNameInfo", "市净");
            tradeBizUnity.quoteInfoStrToName.Add("ZONGGUBENItemNameInfo", "总量");
            tradeBizUnity.quoteInfoStrToName.Add("LIUTONGItemNameInfo", "流通");
            tradeBizUnity.quoteInfoStrToName.Add("SHIZHIItemNameInfo", "市值");
            tradeBizUnity.quoteInfoStrToName.Add("ZONGZHIItemNameInfo", "总值");
            tradeBizUnity.quoteInfoStrToName.Add("ZHENFUItemNameInfo", "振幅");
            tradeBizUnity.quoteInfoStrToName.Add("WEIMAISHOUSHUItemNameInfo", "委买手数");
            tradeBizUnity.quoteInfoStrToName.Add("WEIMAISHOUSHUMItemNameInfo", "委卖手数");
            tradeBizUnity.quoteInfoStrToName.Add("SHANGZHANGItemNameInfo", "上涨家数");
            tradeBizUnity.quoteInfoStrToName.Add("PINGPANItemNameInfo", "平盘家数");
            tradeBizUnity.quoteInfoStrToName.Add("XIADIEItemNameInfo", "下跌家数");

        }

        /// <summary>
        /// Loads the quick-trade layout on a pool thread, in parallel with the other start-up
        /// reads.
        /// </summary>
        private void initTradeKuaiJie()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                //快捷交易界面
                tradeBizUnity.getTradeKuaiJieXML();
            });
        }

        /// <summary>
        /// Returns the first non-empty physical address in enumeration order, as hex digits without
        /// separators, or "" when no interface has one.
        /// </summary>
        public string GetMacByNetworkInterfaceIP()
        {
            List<string> macList = new List<string>();
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in nis)
            {
                string macAddress = ni.GetPhysicalAddress().ToString();
                if (macAddress == "")
                {
                    continue;
                }
                macList.Add(macAddress);
            }
            if (macList.Count > 0)
            {
                return macList[0];
            }
            return "";
        }



        //包含ip和mac
        private void initOpStation()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    //客户端ip
                    string ip = "";
                    if (GlobalData.isQuoteGetIP)
                    {
                        ip = GlobalData.getClientIP();
                    }

                    if (ip == "")
                    {
                        ip = tradeBizUnity.getOpStation();
                    }


                    //网卡 Mac 地址
                    string mac = GetMacByNetworkInterfaceIP();

                    GlobalData.opStation = ip + " " + mac;
                }
                catch
                {
                    GlobalData.opStation = "192.168.1.1";
                }
            });
        }

        /// <summary>
        /// Runs getIsFileOrNo on the calling thread.
        /// </summary>
        private void getIsFileOrNoThread()
        {
            getIsFileOrNo();
        }

        /// <summary>
        /// Pads each of the first four dot-separated parts to three digits and joins them. Example:
        /// parts 1, 22, 3 and 44 become "001022003044". Text without a dot, or with fewer than four
        /// parts, is returned unchanged, and parts after the fourth are dropped.
        /// </summary>
        private string dealIP(string ip)
        {
            if (ip == "")
                return ip;
            else if (!ip.Contains(".")) { return ip; }
            else
            {
                string[] a = ip.Split('.');
                if (a.Length < 4)
                    return ip;
                return dealThreeIP(a[0]) + dealThreeIP(a[1]) + dealThreeIP(a[2]) + dealThreeIP(a[3]);
            }
        }

        /// <summary>
        /// Length 1 gets "00" in front and length 2 gets "0". Empty or longer text is returned as
        /// is.
        /// </summary>
        private string dealThreeIP(string ip)
        {
            if (ip.Length == 1)
            {
                return "00" + ip;
            }
            else if (ip.Length == 2)
            {
                return "0" + ip;
            }
            else
            {
                return ip;
            }

        }

        /// <summary>
        /// Adds beforeAccount first and then every other key in dictionary order, so the last used
        /// account sits at index 0. Nothing is added when dic is null or empty.
        /// </summary>
        private void getListToCMB(Dictionary<string, string> dic)
        {
            if (dic != null && dic.Count > 0)
            {
                if (GlobalData.beforeAccount != "")
                {
                    cmbAccount.Items.Add(GlobalData.beforeAccount);
                }
                foreach (var item in dic)
                {
                    if (!item.Key.Equals(GlobalData.beforeAccount))
                    {
                        cmbAccount.Items.Add(item.Key);
                    }
                }

            }
        }

        /// <summary>
        /// One-column string table with an account row for each key in the dictionary.
        /// </summary>
        private DataTable getAccountFromDic(Dictionary<string, string> dic)
        {
            DataTable dt = new DataTable();
            DataColumn Dc;
            Dc = new DataColumn();
            Dc.DataType = System.Type.GetType("System.String");
            Dc.ColumnName = "account";
            dt.Columns.Add(Dc);

            if (dic != null && dic.Count > 0)
            {
                DataRow Dr;
                foreach (var item in dic)
                {
                    Dr = dt.NewRow();
                    Dr["account"] = item.Key;
                    dt.Rows.Add(Dr);
                    Dr = null;
                }
            }

            return dt;
        }


        /// <summary>
        /// On a pool thread, and only after the quote session is connected, it rebuilds the CRC
        /// table and requests RISKTIP.HTM, passing the local file's CRC.
        /// </summary>
        private void downloadRiskTipFile()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (isH5Connect)
                {
                    tradeBizUnity.initCRCDic();

                    uint crcVal = (uint)tradeBizUnity.getFileCRC("RISKTIP.HTM");

                    GlobalData.getRiskTipFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "RISKTIP.HTM", RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, crcVal);
                }
            });
        }


        #region 获取网卡硬件地址   
        /// <summary>   
        /// 获取网卡硬件地址   
        /// </summary>   
        /// <returns></returns>   
        public NetworkInterface[] NetCardInfo()
        {
            return NetworkInterface.GetAllNetworkInterfaces();
        }



        /// <summary>
        /// All non-empty MAC addresses in enumeration order. encrypt and decrypt use the first one
        /// as the key container name.
        /// </summary>
        public static List<string> GetMacByNetworkInterface()
        {
            List<string> macs = new List<string>();

            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface ni in nis)
            {
                if (ni.GetPhysicalAddress().ToString() != "")
                    macs.Add(ni.GetPhysicalAddress().ToString());
            }

            return macs;
        }
        #endregion


        /// <summary>
        /// The RSA key lives in a CSP key container named after the first MAC address, or a fixed
        /// name when there is none. Opening the same name later finds the same key, which lets
        /// decrypt reverse this. The password is encoded with Encoding.Default, encrypted with
        /// PKCS#1 v1.5 padding (fOAEP false) and stored as Base64. Any failure returns "", which is
        /// stored as "no password".
        /// </summary>
        private string encrypt(string password)
        {
            try
            {
                string encryptStr = "";
                if (param == null)
                {
                    param = new CspParameters();
                    List<string> ls = GetMacByNetworkInterface();
                    if (ls == null || !(ls.Count > 0))
                    {
                        param.KeyContainerName = "Olive";
                    }
                    else
                    {
                        param.KeyContainerName = ls[0];
                    }

                }

                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(param))
                {
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(password);
                    byte[] encryptBytes = provider.Encrypt(bytes, false);
                    encryptStr = Convert.ToBase64String(encryptBytes);
                    return encryptStr;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Mirrors encrypt with the same container naming. "", empty Base64 and any exception (bad
        /// Base64, wrong key) all return "". If the first MAC changes, saved passwords read back
        /// empty.
        /// </summary>
        private string decrypt(string password)
        {
            try
            {
                if (password.Equals(""))
                    return "";
                string decryptStr = "";
                if (param == null)
                {
                    param = new CspParameters();
                    List<string> ls = GetMacByNetworkInterface();
                    if (ls == null || !(ls.Count > 0))
                    {
                        param.KeyContainerName = "Olive";
                    }
                    else
                    {
                        param.KeyContainerName = ls[0];
                    }
                }
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(param))
                {
                    byte[] encryptBytes = Convert.FromBase64String(password);

                    if (encryptBytes.Length == 0)
                        return "";
                    byte[] bytes = provider.Decrypt(encryptBytes, false);
                    decryptStr = System.Text.Encoding.Default.GetString(bytes);
                    return decryptStr;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Four string columns. svripport, which is IP and port joined without a separator, is the
        /// value that the station combo selects by.
        /// </summary>
        private DataTable creatQuoteStationDT()
        {
            DataTable dtQuoteStation = new DataTable();

            DataColumn Dc;
            Dc = new DataColumn();
            Dc.DataType = System.Type.GetType("System.String");
            Dc.ColumnName = "svrName";
            dtQuoteStation.Columns.Add(Dc);

            Dc = new DataColumn();
            Dc.DataType = System.Type.GetType("System.String");
            Dc.ColumnName = "svrip";
            dtQuoteStation.Columns.Add(Dc);

            Dc = new DataColumn();
            Dc.DataType = System.Type.GetType("System.String");
            Dc.ColumnName = "svrport";
            dtQuoteStation.Columns.Add(Dc);

            Dc = new DataColumn();
            Dc.DataType = System.Type.GetType("System.String");
            Dc.ColumnName = "svripport";
            dtQuoteStation.Columns.Add(Dc);

            return dtQuoteStation;
        }

        /// <summary>
        /// Each entry must have the form ip,port,name. Entries with fewer than three comma parts
        /// are skipped, and parts after the third are ignored. Example: "host,8000,Main" gives
        /// svrName "Main", svrip "host", svrport "8000" and svripport "host8000".
        /// </summary>
        private DataTable initQuoteStationDT(DataTable dt, List<string> list)
        {
            DataRow Dr = null;
            for (int i = 0; i < list.Count; i++)
            {
                string tempS = list[i];
                string[] strArray = tempS.Split(new Char[] { ',' });
                if (strArray.Length < 3)
                {
                    continue;
                }
                Dr = dt.NewRow();
                Dr["svrName"] = strArray[2];
                Dr["svrip"] = strArray[0];
                Dr["svrport"] = strArray[1];
                Dr["svripport"] = strArray[0] + strArray[1];
                dt.Rows.Add(Dr);
                Dr = null;
            }

            return dt;
        }

        /// <summary>
        /// Off the UI thread it invokes AddQuoteStation synchronously, which does the same
        /// assignment on the UI thread.
        /// </summary>
        private void ShowQuoteStation(DataTable dt)
        {
            if (cmbQuoteStation.InvokeRequired)
                cmbQuoteStation.Invoke(new AddQuoteStationCallBack(AddQuoteStation), new Object[] { dt });
            else
                cmbQuoteStation.DataSource = dt;


        }

        private void AddQuoteStation(DataTable dt)
        {
            cmbQuoteStation.DataSource = dt;
        }


        /// <summary>
        /// Uses the update session, falling back to the main quote session when the update session
        /// is missing, disconnected or not logged on. If neither is usable it does nothing.
        /// Otherwise it rebuilds the temp folder, refreshes Updatedemo.exe when its MD5 differs
        /// from the downloaded copy, downloads the version info and, when JudgeVersion reports a
        /// difference, downloads the update list and runs the update.
        /// </summary>
        private void AutoUpdate()
        {
            if (GlobalData.updateSession == null || !GlobalData.updateSession.Connected || !GlobalData.updateSession.Logon)
            {
                GlobalData.updateSession = GlobalData.session;
            }
            if (GlobalData.updateSession != null && GlobalData.updateSession.Connected && GlobalData.updateSession.Logon)
            {
                GlobalData.isQuoteConnect = true;
                //更新程序
                if (Directory.Exists(UpdateData.TEMP_PATH))
                {
                    DirectoryInfo di = new DirectoryInfo(UpdateData.TEMP_PATH);
                    di.Delete(true);
                }

                if (!Directory.Exists(UpdateData.TEMP_PATH))
                {
                    Directory.CreateDirectory(UpdateData.TEMP_PATH);
                }

                bool updaterDownloaded = false;
                string downPath = (UpdateData.DOWN_PATH + UpdateData.UPDATE_EXE).Replace("\\", "/");


                updaterDownloaded = GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, downPath);
                if (!updaterDownloaded)
                {
                    H5sdkLog.h5log.WriteLogFile("下载更新程序失败");
                }
                else
                {
                    FileStream readerFrom = new FileStream("./Updatedemo.exe", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    MD5 md5From = new MD5CryptoServiceProvider();
                    byte[] MDBytesFrom = md5From.ComputeHash(readerFrom);
                    readerFrom.Close();
                    FileStream readerTo = new FileStream("./UpdateTemp/Updatedemo.exe", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    MD5 md5To = new MD5CryptoServiceProvider();
                    byte[] MDBytesTo = md5From.ComputeHash(readerTo);
                    readerTo.Close();
                    // The two hashes are compared as strings decoded from their bytes. Any
                    // difference copies the downloaded updater over the local one, and the temp
                    // copy is deleted either way.
                    if (System.Text.Encoding.Default.GetString(MDBytesFrom) != System.Text.Encoding.Default.GetString(MDBytesTo))
                        File.Copy(UpdateData.TEMP_PATH + "/" + UpdateData.UPDATE_EXE, "./Updatedemo.exe", true);
                    //删除下载的Updatedemo.exe
                    if (File.Exists(UpdateData.TEMP_PATH + "/" + UpdateData.UPDATE_EXE))
                    {
                        File.Delete(UpdateData.TEMP_PATH + "/" + UpdateData.UPDATE_EXE);
                    }
                }

                //更新版本信息
                bool configDownloaded = false;
                string downPath1 = (UpdateData.DOWN_PATH + UpdateData.UPDATE_VERSIONINFO).Replace("\\", "/");
                configDownloaded = GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, downPath1);
                if (!configDownloaded)
                {
                    H5sdkLog.h5log.WriteLogFile(H5sdkLog.h5log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.h5log.Nameinfo + H5sdkLog.GetCurSourceFileName() + Properties.Resources.DownconfigFail);
                }
                else
                {
                    AutoUpdate au = new AutoUpdate();
                    if (!au.JudgeVersion())
                    {
                        string downPath2 = (UpdateData.DOWN_PATH + UpdateData.UPDATE_ATTOPUDATE).Replace("\\", "/");
                        configDownloaded = GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, downPath2);

                        // The download just before this loop is followed by up to three more
                        // attempts. If the third attempt fails, the method returns without
                        // updating.
                        for (int i = 0; i < 3; i++)
                        {
                            configDownloaded = GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, downPath2);
                            if (configDownloaded) { break; }
                            if (i == 2 && !configDownloaded) return;
                        }
                        if (File.Exists("./UpdateTemp/Versioninfo.xml"))
                        {
                            File.Delete("./UpdateTemp/Versioninfo.xml");
                        }
                        au.GetContent();
                        au.StartUpdate();
                    }
                }
            }


        }

        /// <summary>
        /// Does nothing without a logged-in account. It sends request 331605 asynchronously with
        /// the fund account, and OnReceivedDataTableDev ignores the reply. Exceptions are
        /// swallowed, and the message is released in finally.
        /// </summary>
        private void sendInfo()
        {
            if (GlobalData.account == "")
            {
                return;
            }

            IT2DataHandler T2 = null;
            T2 = communication.DBFactory.GetT2Data();
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, 331605);
            esbmsg.SystemNo = 2;
            try
            {
                List<string> strList = new List<string>() { "fund_account" };
                List<object> objList = new List<object>() { GlobalData.fundAccount };
                requestMessLog("通知后台获取token", esbmsg, null, strList, objList);
                T2.AsyGetDataTable(esbmsg, new OnReceivedDataTableDelegate(OnReceivedDataTableDev),
                    new List<string>() { "fund_account" },
                    new List<object>() { GlobalData.fundAccount });

            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (T2 != null)
                {
                    T2.ReleaseT2Esbmsg(esbmsg);
                }
            }
        }

        private void OnReceivedDataTableDev(IT2ESBMessage esbmsg, DataTable dt)
        {

        }


        /// <summary>
        /// Parallel lists of speed-test replies. The same index refers to the same station, and
        /// returnIndexIp's result indexes all three.
        /// </summary>
        private List<string> IPReturnList;
        private List<UInt16> PortReturnList;
        private List<int> LoadReturnList;


        /// <summary>
        /// Alt+F4 exits and then kills the process, which bypasses the normal close path.
        /// </summary>
        private void FormLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                Application.Exit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Parses h5sdk.xml into GlobalData. It sets the market type list from each child's hex
        /// mkttype, the server IPs and ports, and a market-type row, and picks the login server.
        /// Example: mkttype "0x1100" loses its two-character prefix and parses as hex 4352. It
        /// returns false only when no server is configured. A parse exception is logged and still
        /// returns true.
        /// </summary>
        private bool readH5XML()
        {
            try
            {
                XmlDocument xmldocto = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create("h5sdk.xml", settings);
                xmldocto.Load(reader);

                List<string> list = new List<string>();
                List<Endpoint> eplist = new List<Endpoint>();

                // The lists are cleared first, because this runs again after a settings change
                // through AddConfig.
                if (GlobalData.ipList.Count > 0)
                    GlobalData.ipList.Clear();
                if(GlobalData.portList.Count > 0)
                    GlobalData.portList.Clear();
                if(GlobalData.marketTypes.Count > 0)
                    GlobalData.marketTypes.Clear();
                string outStr = "";
                
                DataColumn Dc = null;
                //维护统一的市场标志对应的编号
                if (GlobalData.maketTypeAndNub == null)
	            {
                    GlobalData.maketTypeAndNub = new DataTable();
                    
                    string[] ss = new string[2] { "MaketTpye", "MarketNub" }; 
                    for (int i = 0; i < ss.Length; i++)
	                {
                        Dc = new DataColumn();
                        Dc.DataType = System.Type.GetType("System.String");
                        Dc.ColumnName = ss[i];
                        GlobalData.maketTypeAndNub.Columns.Add(Dc);
	                }

                    
	            }
                // One row is appended per call. maketTypeAndNub persists across calls, and
                // MarketNub ends up holding the last child's mkttype.
                DataRow Dr = GlobalData.maketTypeAndNub.NewRow();

                GlobalData.MarketType = xmldocto.DocumentElement.GetAttribute("supportmkttypes");
                Dr["MaketTpye"] = GlobalData.MarketType;


                foreach (XmlNode nodef in xmldocto.DocumentElement.ChildNodes)
                {
                    foreach (XmlAttribute xa in nodef.Attributes)
                    {
                        if (xa.Name == "mkttype")
                        {
                            GlobalData.marketTypes.Add(int.Parse(xa.Value.Substring(2, xa.Value.Length - 2),
                                                            System.Globalization.NumberStyles.HexNumber));
                            Dr["MarketNub"] = int.Parse(xa.Value.Substring(2, xa.Value.Length - 2), System.Globalization.NumberStyles.HexNumber);
                        }

                    }
                    foreach (XmlNode noded in nodef.ChildNodes)
                    {
                        foreach (XmlAttribute xa in noded.Attributes)
                        {
                            if (xa.Name == "svrip")
                            {
                                GlobalData.ipList.Add(xa.Value);
                                outStr = outStr + xa.Value + ",";
                            }
                            else if (xa.Name == "svrport")
                            {
                                GlobalData.portList.Add(Convert.ToUInt16(xa.Value));
                                outStr = outStr + xa.Value + ",";
                            }
                            else if (xa.Name == "svrname")
                            {
                                outStr += xa.Value;
                            }

                        }
                        list.Add(outStr);
                        outStr = "";
                    }
                }
                GlobalData.maketTypeAndNub.Rows.Add(Dr);


                if (GlobalData.marketIndexType != "")
                {
                    Dr = null;
                    Dr = GlobalData.maketTypeAndNub.NewRow();
                    Dr["MaketTpye"] = GlobalData.marketIndexType;
                    GlobalData.marketTypes.Add(GlobalData.indexInt);
                    Dr["MarketNub"] = GlobalData.indexInt;
                    GlobalData.maketTypeAndNub.Rows.Add(Dr);
                }

                // With AutomaticSpeed on, initVelocimetry has already filled the station combo, so
                // it is left alone here.
                if (!GlobalData.AutomaticSpeed)
                {
                    DataTable dt = creatQuoteStationDT();
                    DataTable dtTemp = initQuoteStationDT(dt, list);
                    ShowQuoteStation(dtTemp);
                }

               
                // A login server chosen earlier, for example by the speed test, is kept. If it
                // matches the first configured entry, both change flags become true. With none
                // chosen, the first configured entry is used.
                if (GlobalData.ipList.Count > 0 && GlobalData.portList.Count > 0)
                {
                    if (GlobalData.loginIp != null && GlobalData.loginIp != "" && GlobalData.loginPort != 0)
                    {
                        
                        if ((GlobalData.loginIp == GlobalData.ipList[0] && GlobalData.loginPort == GlobalData.portList[0]))
                        {
                            
                            if (GlobalData.loginIp.Equals(GlobalData.ipList[0]))
                            {
                                ipIsChange = true;
                            }
                            else
                            {
                                GlobalData.loginIp = GlobalData.ipList[0];
                            }

                            if (GlobalData.loginPort == GlobalData.portList[0])
                            {
                                portIsChange = true;
                            }
                            else
                            {
                                GlobalData.loginPort = GlobalData.portList[0];
                            }
                        }
                    }
                    else
                    {
                        GlobalData.loginIp = GlobalData.ipList[0];
                        GlobalData.loginPort = GlobalData.portList[0];
                    }
                }
                else
                {
                    return false;//配置文件中不存在行情站点服务器ip,port信息。
                }
                return true;
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
                return true;
            }
        }


        /// <summary>
        /// Static guard, because Application.Exit closes forms and would re-enter OnClosing.
        /// </summary>
        private static bool exiting;

        /// <summary>
        /// A close with DialogResult.OK, which means a successful login, proceeds normally. Any
        /// other close exits the application and kills the process.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult == DialogResult.OK || exiting)
                return;
            exiting = true;
            Application.Exit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }


        /// <summary>
        /// The hover and leave handlers for lblCancel and lblLogin swap between the enter and leave
        /// images and two text colors.
        /// </summary>
        private void lblCancel_MouseHover(object sender, EventArgs e)
        {
            lblCancel.Image = Properties.Resources.enter;
            lblCancel.ForeColor = ColorTranslator.FromHtml("#a76001");
        }

        private void lblCancel_MouseLeave(object sender, EventArgs e)
        {
            lblCancel.Image = Properties.Resources.leave;
            lblCancel.ForeColor = ColorTranslator.FromHtml("#6e4001");
        }

        private void lblLogin_MouseHover(object sender, EventArgs e)
        {
            lblLogin.Image = Properties.Resources.enter;
            lblLogin.ForeColor = ColorTranslator.FromHtml("#a76001");
        }

        private void lblLogin_MouseLeave(object sender, EventArgs e)
        {
            lblLogin.Image = Properties.Resources.leave;
            lblLogin.ForeColor = ColorTranslator.FromHtml("#6e4001");
        }

        private void lblKeyBoard_MouseLeave(object sender, EventArgs e)
        {
            // Mono re-creates the label's window on a border change and raises Leave with the mouse still on it
            if (this.lblKeyBoard.ClientRectangle.Contains(this.lblKeyBoard.PointToClient(Control.MousePosition))) return;
            this.lblKeyBoard.BorderStyle = BorderStyle.None;
        }

        private void lblKeyBoard_MouseEnter(object sender, EventArgs e)
        {
            this.lblKeyBoard.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Opens the soft keyboard to the right of lblKeyBoard, vertically centred on it. x is form
        /// X plus panel X plus label X plus label width, and y is form Y plus panel Y plus label Y
        /// minus half the keyboard height. On OK focus returns to the password box.
        /// </summary>
        private void lblKeyBoard_Click(object sender, EventArgs e)
        {
            softKeyBoardForm pswKeyForm = new softKeyBoardForm();
            pswKeyForm.softKeyBoardSend -= softKeyBoardDeal;
            pswKeyForm.softKeyBoardSend += softKeyBoardDeal;

            pswKeyForm.StartPosition = FormStartPosition.Manual;

            Point point = new Point(this.Location.X + this.hsPanelNormal.Location.X + this.lblKeyBoard.Location.X + this.lblKeyBoard.Size.Width,
                this.Location.Y + this.hsPanelNormal.Location.Y + this.lblKeyBoard.Location.Y - pswKeyForm.Size.Height / 2);

            pswKeyForm.Location = point;
            pswKeyForm.hsButton1.Focus();//初始化时设置焦点到1按键上，便于其他键盘按键时转移焦点到1按键上
            if (pswKeyForm.ShowDialog() == DialogResult.OK)
            {
                txtPwd.Focus();
            }
        }

        /// <summary>
        /// The key text arrives as sender. "back" removes the last character, and "&amp;&amp;"
        /// becomes "&amp;" because WinForms captions escape a literal ampersand as "&amp;&amp;".
        /// Any other text is appended to the password.
        /// </summary>
        private void softKeyBoardDeal(object sender, EventArgs e)
        {

            if (sender == null) return;
            if (sender is string)
            {
                string value = (string)sender;
                if (value.Equals("back"))
                {
                    if (txtPwd.Text.Length > 0)
                    {
                        txtPwd.Text = txtPwd.Text.Substring(0, txtPwd.Text.Length - 1);
                    }
                }
                else
                {
                    if (value.Equals("&&")) { value = "&"; }

                    txtPwd.Text = txtPwd.Text + value;
                }
            }
        }

        /// <summary>
        /// Quote-only login. It skips the account checks and closes the form with OK after flushing
        /// the SDK log and recording the start time.
        /// </summary>
        private void btnQuote_Click(object sender, EventArgs e)
        {

            try
            {
                try
                {
                    H5sdkLog.h5log.WriteLogFile();
                }
                catch (Exception ex)
                {
                    ShowMsg(ex.ToString());
                }
                SysTime.StartTime = DateTime.Now;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                string showerror = ex.ToString();
                MessageBox.Show(showerror);
                ShowMsg(showerror);
                LoginQuoteEnabled(true);
                LoginEnabled(true);
            }
        }

        /// <summary>
        /// With no registration URL it opens FormRegister using the T2 handler. Otherwise it
        /// shell-opens the URL, and any exception shows a warning.
        /// </summary>
        private void hsLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (GlobalData.xinYongHuZhuCeURL == "")
                {
                    new FormRegister(communication.DBFactory.GetT2Data()).ShowDialog(this);
                    return;
                }
                System.Diagnostics.Process.Start(GlobalData.xinYongHuZhuCeURL);
            }
            catch
            {
                showTip("新用户注册网址有误！");
            }
        }

        /// <summary>
        /// Enter acts like Tab and moves on to the next control.
        /// </summary>
        private void cmbAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Every change clears the password. A saved password is filled in only for a known
        /// account, matched with trailing spaces trimmed, and only in remember mode. The box is
        /// then checked when the saved value is non-empty.
        /// </summary>
        private void cmbAccount_TextChanged(object sender, EventArgs e)
        {
            this.txtPwd.Text = "";
            if (this.cmbAccount.Text == "") return;
            if (dicAccount.ContainsKey(cmbAccount.Text.TrimEnd()) && GlobalData.forgetPasswordURL == "")
            {
                string value = dicAccount[cmbAccount.Text.TrimEnd()];
                this.txtPwd.Text = value;
                if (value == "")
                {
                    this.cbPassword.Checked = false;
                }
                else
                {
                    this.cbPassword.Checked = true;
                }

            }
        }

        /// <summary>
        /// Generates a 4-character code and draws it as an image. verifyCode and the picture are
        /// always replaced together.
        /// </summary>
        private void reflashVerifyCode()
        {
            VerifyCodeImgSimple vcs = new VerifyCodeImgSimple();
            verifyCode = vcs.createVerifyCode(4);
            lbYanZM.Image = vcs.createImage(verifyCode, 20, "楷体", Color.Black, Color.White);
        }


        /// <summary>
        /// Trade login, run on the UI thread. It validates the input, reconnects the quote session
        /// when another station was picked, waits for the quote and T2 connections, runs AutoUpdate
        /// and then either loads the add-in parts or goes straight to btnLogin_Click. The waits
        /// block the UI thread for up to 30 s each, and every failure path re-enables both buttons.
        /// </summary>
        private void hsButton4_Click(object sender, EventArgs e)
        {
            try
            {
                //添加检测连接状态
                if (!GlobalData.isLoginSuc)
                {
                    string resultSessionLogin = isQuoteSessionLoginSuc();
                    if (resultSessionLogin != "")
                    {
                        ShowMsg(resultSessionLogin);
                        return;
                    }
                }

                // Checked after the session check because this handler is also reached through
                // Enter in the captcha box and from ThreadT2Connect while a login may already be
                // running.
                if (!hsButton4.Enabled) return;

                setYanZMTB(false);


                this.LoginEnabled(false);
                this.hsButton5.Enabled = false;
                hsPictureBox1.Focus();
                setBar(true);

                isClickLogin = true;

                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    cmbAccount.Text = HttpCommunicationClass.DYYT_login_account;
                }

                if (String.IsNullOrEmpty(cmbAccount.Text))
                {
                    ShowMsg("登录账号不能为空！");
                    cmbAccount.Focus();
                    LoginEnabled(true);
                    LoginQuoteEnabled(true);
                    isClickLogin = false;
                    return;
                }
                if (!HttpCommunicationClass.isTongYiDengLu)
                {
                    if (String.IsNullOrEmpty(txtPwd.Text))
                    {
                        ShowMsg("登录密码不能为空！");
                        txtPwd.Focus();
                        txtPwd.SelectAll();
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        isClickLogin = false;
                        return;

                    }
                }

                if (GlobalData.isCheckCode)
                {
                    if (!HttpCommunicationClass.isTongYiDengLu)
                    {
                        if (String.IsNullOrEmpty(tbYanZM.Text))
                        {
                            ShowMsg("验证码不能为空！");
                            LoginEnabled(true);
                            LoginQuoteEnabled(true);
                            isClickLogin = false;
                            return;

                        }
                    }

                    if (!HttpCommunicationClass.isTongYiDengLu)
                    {
                        // Comparison ignores case, so "aB3x" typed for "AB3X" is accepted.
                        if (!verifyCode.ToUpper().Equals(tbYanZM.Text.ToUpper()))
                        {
                            ShowMsg("验证码输入有误，请重新输入！");
                            LoginEnabled(true);
                            LoginQuoteEnabled(true);
                            isClickLogin = false;
                            return;

                        }
                    }

                }

                //所选行情站点变化时重新连接行情
                if (!cmbQuoteStation.GetValueToString("svrip").Equals(GlobalData.loginIp) || !cmbQuoteStation.GetValueToString("svrport").Equals(Convert.ToString(GlobalData.loginPort)))
                {

                    GlobalData.loginIp = cmbQuoteStation.GetValueToString("svrip");
                    GlobalData.loginPort = Convert.ToUInt16(cmbQuoteStation.GetValueToString("svrport"));

                    GlobalData.isReConnectSuc = 0;
                    isH5Connect = false;
                    GlobalData.session.AsyncConnect(GlobalData.loginIp, GlobalData.loginPort);
                    SdkCallback.connectedEvent3.Reset();

                    if (SdkCallback.connectedEvent3.WaitOne(30000))
                    {
                        isH5Connect = true;//行情连接成功条件满足
                    }
                    else
                    {
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        H5sdkLog.h5log.WriteLogFile("切换行情主站连接失败！");
                        ShowMsg("行情连接失败！");
                        isClickLogin = false;
                        return;
                    }
                }
                // The quote session is not yet confirmed by this form or by
                // GlobalData.ConnectFlag, so the handler waits up to 30 s for connectedEvent4.
                if (!isH5Connect && !GlobalData.ConnectFlag)
                {
                    SdkCallback.connectedEvent4.Reset();
                    isClickLoginQuote = true;
                    LoginEnabled(false);
                    isH5Connect = false;
                    if (SdkCallback.connectedEvent4.WaitOne(30000))
                    {
                        isH5Connect = true;//行情连接成功条件满足
                        GlobalData.ConnectFlag = true;
                        GlobalData.isQuoteConnect = true;
                    }
                    else
                    {
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        H5sdkLog.h5log.WriteLogFile("行情重连连接失败！");
                        ShowMsg("行情连接失败！");
                        isClickLogin = false;
                        return;

                    }
                }


                AutoUpdate();
                IT2DataHandler T2 = null;
                T2 = communication.DBFactory.GetT2Data();
                if (isT2Connect==false||T2 == null || !T2.Connected)
                {
                    // Example: T2ConnectTime 5000 with two T2 servers gives 5000 × 3 = 15000 ms.
                    int nbConnect = GlobalData.T2ConnectTime * (AllConnectIPCount + 1);//每个IP的连接超时时间乘以IP数量，加1表示连接行情主站
                    clickLoginCount++;
                    communicationT2Event.Reset();
                    // Reset first, so only a registration from now on releases the wait. An
                    // earlier registration already set isT2Connect, and the condition above then
                    // skips this wait.
                    if (communicationT2Event.WaitOne(nbConnect))
                    {
                        isT2Connect = true;
                    }
                    else
                    {
                        isClickLogin = false;
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        ShowMsg("交易通讯连接失败，请检查网络！");

                        return;
                    }
                }
                GlobalData.clickLoginQuoteOrTrade = 2;
                // false on the first login, so the quote data and parts are loaded first and the
                // final step runs when they signal ready. true means the parts exist and login can
                // finish at once.
                if (!GlobalData.isAddPart)
                {
                    InitH5();//处理H5的初始化工作

                    initAviewSuc();//等待交易窗口加载
                }
                else
                {
                    btnLogin_Click(null, null);
                }


            }
            catch
            {
                LoginEnabled(true);
                LoginQuoteEnabled(true);
            }

        }

        /// <summary>
        /// On a pool thread it waits up to 30 s for GlobalData.initAviewOK, then posts
        /// btnLogin_Click to the UI thread. A timeout shows a message and re-enables the buttons.
        /// </summary>
        private void initAviewSuc()//等待交易窗口加载
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (!GlobalData.isAddPart)
                {
                    GlobalData.initAviewOK.Reset();
                    if (GlobalData.initAviewOK.WaitOne(30000))
                    {
                        clickLogin();
                    }
                    else
                    {
                        ShowMsg("行情交易模块加载失败，请重新加载！");
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        isClickLogin = false;
                    }
                }
            });
        }

        /// <summary>
        /// Quote-only counterpart of initAviewSuc. It ends in btnQuote_Click, and a timeout clears
        /// isClickLoginQuoteBtn.
        /// </summary>
        private void initAviewSucQuote()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                if (!GlobalData.isAddPart)
                {
                    GlobalData.initAviewOK.Reset();
                    if (GlobalData.initAviewOK.WaitOne(30000))
                    {
                        clickLoginQuote();
                    }
                    else
                    {
                        ShowMsg("行情模块加载失败，请重新加载！");
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        isClickLoginQuoteBtn = false;
                    }
                }
            });
        }



        //调用点击登录按钮
        private void clickLogin()
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        btnLogin_Click(null, null);
                    }
                }));
            }
        }

        private void clickLoginQuote()
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        btnQuote_Click(null, null);
                    }
                }));
            }
        }




        /// <summary>
        /// Quote-only login. It skips account and captcha validation and any T2 wait, uses
        /// connectedEvent1 and connectedEvent2 for the quote waits and sets clickLoginQuoteOrTrade
        /// to 1. It then loads the parts or calls btnQuote_Click, as the trade path does.
        /// </summary>
        private void hsButton5_Click(object sender, EventArgs e)
        {

            try
            {

                //添加检测连接状态
                if (!GlobalData.isLoginSuc)
                {
                    string resultSessionLogin = isQuoteSessionLoginSuc();
                    if (resultSessionLogin != "")
                    {
                        ShowMsg(resultSessionLogin);
                        return;
                    }
                }

                setYanZMTB(false);

                hsPictureBox1.Focus();
                setBar(true);

                isClickLoginQuoteBtn = true;
                this.hsButton5.Enabled = false;
                this.hsButton4.Enabled = false;

                GlobalData.islookQuote = true;
                //所选行情站点变化时重新连接行情
                if (!cmbQuoteStation.GetValueToString("svrip").Equals(GlobalData.loginIp) || !cmbQuoteStation.GetValueToString("svrport").Equals(Convert.ToString(GlobalData.loginPort)))
                {

                    GlobalData.loginIp = cmbQuoteStation.GetValueToString("svrip");
                    GlobalData.loginPort = Convert.ToUInt16(cmbQuoteStation.GetValueToString("svrport"));

                    GlobalData.isReConnectSuc = 0;
                    isH5Connect = false;
                    GlobalData.session.AsyncConnect(GlobalData.loginIp, GlobalData.loginPort);
                    SdkCallback.connectedEvent1.Reset();

                    if (SdkCallback.connectedEvent1.WaitOne(30000))
                    {
                        isH5Connect = true;//行情连接成功条件满足

                        GlobalData.isQuoteConnect = true;

                    }
                    else
                    {
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        isClickLoginQuoteBtn = false;
                        H5sdkLog.h5log.WriteLogFile("切换行情主站连接失败！");
                        ShowMsg("行情连接失败！");
                        return;
                    }
                }
                if (!isH5Connect && !GlobalData.ConnectFlag)
                {
                    SdkCallback.connectedEvent2.Reset();
                    LoginEnabled(false);
                    isH5Connect = false;
                    if (SdkCallback.connectedEvent2.WaitOne(30000))
                    {
                        isH5Connect = true;//行情连接成功条件满足
                        GlobalData.isQuoteConnect = true;

                    }
                    else
                    {
                        LoginEnabled(true);
                        LoginQuoteEnabled(true);
                        isClickLoginQuoteBtn = false;
                        H5sdkLog.h5log.WriteLogFile("行情重连连接失败！");
                        ShowMsg("行情连接失败！");
                        return;

                    }
                }


                //添加是否自动更新的判断                    
                AutoUpdate();
                GlobalData.clickLoginQuoteOrTrade = 1;
                if (!GlobalData.isAddPart)
                {
                    InitH5();//处理H5的初始化工作

                    initAviewSucQuote();//等待交易窗口加载
                }
                else
                {
                    btnQuote_Click(null, null);
                }
            }
            catch
            {
                LoginEnabled(true);
                LoginQuoteEnabled(true); 
                isClickLoginQuoteBtn = false;
            }
        }

        /// <summary>
        /// Exit button of the single-sign-on panel. It kills the process at once, like
        /// btnExit_Click.
        /// </summary>
        private void btnDYYTExit_Click(object sender, EventArgs e)
        {
            isReturn = false;
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Builds speedList from every server entry in h5sdk.xml. An endpoint's IP is filled only
        /// when GlobalData.ipList does not already contain it. The server name is kept as
        /// Encoding.Default bytes in UserData so that callbacks can find the XML node again. The
        /// station combo is filled, the file is saved back, and the speed test is started
        /// asynchronously with a 1000 ms budget.
        /// </summary>
        private void initVelocimetry()
        {
            XmlDocument xmldocto = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            xmldocto.Load("h5sdk.xml");
            List<Endpoint> eplist = new List<Endpoint>();
            
            if (GlobalData.speedList.Count > 0)
            {
                GlobalData.speedList.Clear();
            }
            List<string> list = new List<string>();
            string outStr = "";
            foreach (XmlNode nodef in xmldocto.DocumentElement.ChildNodes)
            {
                foreach (XmlNode noded in nodef.ChildNodes)
                {
                    Endpoint ep = new Endpoint();
                    foreach (XmlAttribute xa in noded.Attributes)
                    {
                        if (xa.Name == "svrip")
                        {
                            if (!GlobalData.ipList.Contains(xa.Value))
                            {
                                ep.IP = xa.Value;
                            }
                            outStr = outStr + xa.Value + ",";
                        }
                        else if (xa.Name == "svrport")
                        {
                            ep.Port = Convert.ToUInt16(xa.Value);
                            outStr = outStr + xa.Value + ",";
                        }
                        else if (xa.Name == "svrname")
                        {
                            ep.UserData = System.Text.Encoding.Default.GetBytes(xa.Value);
                            outStr += xa.Value;
                        }
                    }
                    GlobalData.speedList.Add(ep);
                    list.Add(outStr);
                    outStr = "";
                }
            }
            DataTable dt = creatQuoteStationDT();
            DataTable dtTemp = initQuoteStationDT(dt, list);
            ShowQuoteStation(dtTemp);

            GlobalData.delWriteLogToFileFenBi();

            xmldocto.Save("h5sdk.xml");
            IH5SdkAdapter sdk = H5SDK.CreateH5SdkAdapter("xxx-xxx-xxx", "yyy-yyy-yyy", null, null, true);

            IVelocimetry speed = sdk.CreateVelocimetry();
            speed.OnSucceedEvent += new OnVelocimetrySucceedEventHandler(speed_OnSucceedEvent);
            speed.OnFailEvent += new OnVelocimetryFailEventHandler(speed_OnFailEvent);
            speed.OnCompleteEvent += new OnVelocimetryCompleteEventHandler(speed_OnCompleteEvent);
            // The previous results are cleared only when both the success list and the failure
            // list are non-empty.
            if (VelocityData.SucceedData.Count != 0 && VelocityData.FailData.Count != 0)
            {
                VelocityData.SucceedData.Clear();
                VelocityData.FailData.Clear();
            }
            speed.Start(GlobalData.speedList, 1000); //1000 ms 内异步发送完成，超时回调OnFailEvent
        }

        /// <summary>
        /// Records each reply. If a login server is already set, it stops there and returns 0, so
        /// only the first choice counts. A station with load below 95 is chosen at once. Otherwise
        /// it returns -1 until every station has answered, and on the last reply it picks the
        /// lowest load. The chosen case moves the matching XML node to the front and sets
        /// loadH5XMLEvent.
        /// </summary>
        int speed_OnSucceedEvent(Endpoint endpoint, int delay, int load)
        {
            GlobalData.WriteLogToStockInfoFenBi("自动测速行情站点 ：IP：" + endpoint.IP + "  端口：" + endpoint.Port + "  延迟：" + delay + "  负载：" + load);
            if (this.IPReturnList == null)
            {
                this.IPReturnList = new List<string>();
            }
            if (this.PortReturnList == null)
            {
                this.PortReturnList = new List<UInt16>();
            }
            if (this.LoadReturnList == null)
            {
                this.LoadReturnList = new List<int>();
            }
            this.IPReturnList.Add(endpoint.IP);
            this.PortReturnList.Add(endpoint.Port);
            this.LoadReturnList.Add(load);
            this.ipReturnCount++;
            if (GlobalData.loginIp != null && GlobalData.loginIp != "")
            {
                return 0;
            }

            // Example with two stations: loads 97 then 40 choose the second station as soon as it
            // replies. Loads 98 then 96 return -1 on the first reply and choose index 1 on the
            // second.
            if (load < 95)
            {
                if (GlobalData.loginIp == null || GlobalData.loginIp == "")
                {
                    GlobalData.loginIp = endpoint.IP;
                    GlobalData.loginPort = endpoint.Port;
                    H5sdkLog.h5log.WriteLogFile("自动测速最快行情站点 ：IP：" + endpoint.IP + "  端口：" + endpoint.Port);

                    XmlDocument xmldocto = new XmlDocument();
                    xmldocto.Load("h5sdk.xml");
                    XmlNode node = xmldocto.SelectSingleNode(@"supportmkt//market");
                    if (node != null)
                    {
                        foreach (XmlNode noded in node)
                        {
                            // A node matches only when name, IP and port all equal this callback's
                            // endpoint. It is cloned, removed and inserted first, so readH5XML's
                            // first entry becomes this station next time.
                            if (noded.Attributes["svrname"].InnerText == System.Text.Encoding.Default.GetString(endpoint.UserData) && noded.Attributes["svrip"].InnerText == endpoint.IP && noded.Attributes["svrport"].InnerText == endpoint.Port.ToString())
                            {
                                XmlNode cloneNode = noded.CloneNode(true);
                                node.RemoveChild(noded);
                                node.InsertBefore(cloneNode, node.ChildNodes[0]);
                                xmldocto.Save("h5sdk.xml");
                            }
                        }
                    }
                    loadH5XMLEvent.Set();
                    return 0;
                }
                else//手动选择情况停止遍历
                {
                    return 0;
                }
            }
            else
            {
                if (this.ipReturnCount < GlobalData.speedList.Count)
                {
                    return -1;
                }
                // LoadReturnList already holds at least this reply, so returnIndexIp returns a
                // valid index here.
                if (GlobalData.loginIp == null || GlobalData.loginIp == "")
                {
                    int index = returnIndexIp();
                    if (index > (this.IPReturnList.Count - 1))
                    {
                        GlobalData.loginIp = this.IPReturnList[0];
                        GlobalData.loginPort = this.PortReturnList[0];
                    }
                    else
                    {
                        GlobalData.loginIp = this.IPReturnList[index];
                        GlobalData.loginPort = this.PortReturnList[index];
                    }

                    XmlDocument xmldocto = new XmlDocument();
                    xmldocto.Load("h5sdk.xml");
                    XmlNode node = xmldocto.SelectSingleNode(@"supportmkt//market");
                    if (node != null)
                    {
                        foreach (XmlNode noded in node)
                        {
                            if (noded.Attributes["svrname"].InnerText == System.Text.Encoding.Default.GetString(endpoint.UserData) && noded.Attributes["svrip"].InnerText == endpoint.IP && noded.Attributes["svrport"].InnerText == endpoint.Port.ToString())
                            {
                                XmlNode cloneNode = noded.CloneNode(true);
                                node.RemoveChild(noded);
                                node.InsertBefore(cloneNode, node.ChildNodes[0]);
                                xmldocto.Save("h5sdk.xml");
                            }
                        }
                    }
                    loadH5XMLEvent.Set();
                    return 0;
                }
                else//手动选择情况停止遍历
                {
                    return 0;
                }

            }




        }

        /// <summary>
        /// A failure only counts toward ipReturnCount. Selection runs only inside a success
        /// callback, so when the last reply is a failure nothing is chosen and FormLogin_Load's 3 s
        /// wait times out.
        /// </summary>
        int speed_OnFailEvent(Endpoint endpoint, VelocimetryErrorNo errorNo)
        {
            ipReturnCount++;
            return 0;
        }

        int speed_OnCompleteEvent()
        {
            return 0;
        }

        /// <summary>
        /// Returns the index of the lowest load strictly below 100, with ties keeping the earliest.
        /// Example: loads 98, 96 and 96 give 1. If every load is 100 or more it returns 0, and an
        /// empty list gives -1.
        /// </summary>
        private int returnIndexIp()
        {
            if (this.LoadReturnList == null || !(this.LoadReturnList.Count > 0))
                return -1;
            int index = 0;
            int minLoad = 100;
            for (int i = 0; i < this.LoadReturnList.Count; i++)
            {
                if (this.LoadReturnList[i] < minLoad)
                {
                    index = i;
                    minLoad = this.LoadReturnList[i];
                }
            }
            return index;
        }

        private void lbYanZM_Click(object sender, EventArgs e)
        {
            reflashVerifyCode();
        }

        /// <summary>
        /// Enter in the captcha box starts the trade login, but only while its button is enabled.
        /// </summary>
        private void tbYanZM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            	//触发登录按钮事件
                if (this.hsButton4.Enabled)
                {
                    this.hsButton4_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Enter in the station combo moves focus to the account box.
        /// </summary>
        private void cmbQuoteStation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cmbAccount.Focus();
            }
        }

        /// <summary>
        /// Opens the forget-password URL in the shell. An empty URL does nothing, and a failure
        /// shows a warning.
        /// </summary>
        private void linklableForgetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (GlobalData.forgetPasswordURL == "")
                {
                    return;
                }
                System.Diagnostics.Process.Start(GlobalData.forgetPasswordURL);
            }
            catch
            {
                showTip("忘记密码网址有误！");
            }
        }

        private void showTip(string str)
        {
            MessageBox.Show(str, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// With two null arguments, C# overload resolution picks the more specific
        /// LinkLabelLinkClickedEventArgs overload, so this forwards to the real handler instead of
        /// calling itself.
        /// </summary>
        private void hsLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            hsLinkLabel1_LinkClicked(null, null);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            btnExit_Click(null, null);
        }

        /// <summary>
        /// Logs a request on its own thread. The name and value lists are copied first, so callers
        /// may reuse them, and listRequestValue must have at least as many items as
        /// listRequestName. The line holds a millisecond timestamp, the function ID or a
        /// placeholder for 0, and name:value pairs with password, fund_password, new_password and
        /// user_token left out. All exceptions are swallowed.
        /// </summary>
        private void requestMessLog(string requestInfo, IT2ESBMessage esbmsg, OnReceivedDataTableDelegate OnReceive
           , List<string> listRequestName, List<object> listRequestValue)
        {
            try
            {
                int functionID = 0;

                if (esbmsg != null)
                {
                    functionID = esbmsg.FunctionID;
                }
                IT2DataHandler T2 = null;
                T2 = communication.DBFactory.GetT2Data();

                IT2ESBMessage esbmsgAsync = T2.GetT2Esbmsg(0, functionID);

                esbmsgAsync.SystemNo = 2;

                List<string> listRequestNameCopy = new List<string>();
                List<object> listRequestValueCopy = new List<object>();

                for (int i = 0; i < listRequestName.Count; i++)
                {
                    listRequestNameCopy.Add(listRequestName[i]);
                    listRequestValueCopy.Add(listRequestValue[i]);
                }

                Thread thread = new Thread((ThreadStart)delegate()
                 {
                     try
                     {
                         string message = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ";

                         if (functionID == 0)
                         {
                             message += "接口号为空" + Environment.NewLine;
                         }
                         else
                         {
                             message += functionID + Environment.NewLine;
                         }

                         if (listRequestNameCopy.Count > 0 && listRequestValueCopy.Count > 0)
                         {
                             for (int i = 0; i < listRequestNameCopy.Count; i++)
                             {
                                 if (listRequestNameCopy[i].Equals("password") || listRequestNameCopy[i].Equals("fund_password")
                                     || listRequestNameCopy[i].Equals("new_password") || listRequestNameCopy[i].Equals("user_token"))
                                 {
                                     continue;
                                 }
                                 message += listRequestNameCopy[i] + ":" + listRequestValueCopy[i] + "  ";
                             }
                         }
                         else
                         {
                             message += Environment.NewLine;
                         }

                         message += Environment.NewLine;

                         GlobalData.WriteLogToSendMess(message);
                     }
                     catch { }
                 });

                thread.Start();

            }
            catch { }
        }


        /// <summary>
        /// On the first drop-down after a handle creation, nativeCombo subclasses the list window
        /// captured in HandleCreated and forwards its clicks to comboListMouseDown.
        /// </summary>
        private void cmbAccount_DropDown(object sender, EventArgs e)
        {
            if (!init)
            {
                nativeCombo.MouseDown += new MouseEventHandler(comboListMouseDown);
                nativeCombo.AssignHandle(hwnd);
                init = true;
            }
        }

        /// <summary>
        /// Owner-draws each account row. A selected row gets a blue gradient, others a flat gray.
        /// The close icon's rectangle, 14x15 at the right edge, is recorded in dict for every row,
        /// but the icon is painted only on the selected row. The text starts 10 px in and stops
        /// before the icon.
        /// </summary>
        private void cmbAccount_DrawItem(object sender, DrawItemEventArgs e)
        {
            Image img;
            Rectangle rectangle;
            string text;
            StringFormat sf;

            if ((e.State & DrawItemState.Selected) != 0)
            {
                LinearGradientBrush fillColor = new LinearGradientBrush(e.Bounds, Color.FromArgb(51, 153, 255), Color.FromArgb(51, 153, 181), LinearGradientMode.Vertical);
                Rectangle rect = new Rectangle(0, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                e.Graphics.FillRectangle(fillColor, rect);
            }
            else
            {
                SolidBrush bg = new SolidBrush(Color.FromArgb(217, 223, 230));
                e.Graphics.FillRectangle(bg, e.Bounds);
            }

            img = Properties.Resources.close;
            rectangle = new Rectangle(e.Bounds.Width - 15, e.Bounds.Y + 1, 14, 15);

            dict[e.Index] = rectangle;
            if (img != null && ((e.State & DrawItemState.Selected) != 0))
            {
                e.Graphics.DrawImage(img, rectangle);
            }

            Rectangle textArea = new Rectangle(10, rectangle.Y, e.Bounds.Width - rectangle.Width, e.Bounds.Height + 2);
            text = cmbAccount.Items[e.Index].ToString();

            sf = new StringFormat();
            e.Graphics.DrawString(text, (new Font("宋体", 10)), Brushes.Black, textArea, sf);
        }

        

        /// <summary>
        /// Calls LoginByUser on the shared quote session. On error the "Session Full" text is
        /// replaced with a capacity message, isLoginSuc is set to false and the text is returned.
        /// Success returns "" and leaves isLoginSuc unchanged.
        /// </summary>
        private string isQuoteSessionLoginSuc()
        {
            ILoginAnsInfo resultSession = GlobalData.session.LoginByUser("userName", "token", null);
            if (resultSession.HasError)
            {
                string result = resultSession.Error;
                if (result.Equals("Session Full"))
                {
                    result = "行情服务器人数已满";
                }
                GlobalData.isLoginSuc = false;
                return result;

            }
            return "";
        }



        /// <summary>
        /// 根据提示日期和到期日期返回许可证提示信息
        /// </summary>
        string isLicensePassDate(string tipDate, string passDate)
        {
            string result = "";

            DateTime tipDateTime = getDateTime(tipDate);
            DateTime passDateTime = getDateTime(passDate);


            bool isExpired = DateTime.Compare(DateTime.Now, passDateTime) > 0;
            if (isExpired)
            {
                result = "交易许可证已经过期，请联系交易所客服！";
                return result;
            }
            else
            {
                bool isTipTime = DateTime.Compare(DateTime.Now, tipDateTime) >= 0;
                if (isTipTime)
                {
                    TimeSpan remaining = passDateTime - DateTime.Now.AddDays(-1);
                    result = "交易许可证还剩" + remaining.Days + "天就到期了，请及时联系交易所客服！";
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses yyyyMMdd. A malformed pass date becomes ten days ago and counts as expired, and a
        /// malformed tip date triggers the warning.
        /// </summary>
        DateTime getDateTime(string date)
        {
            try
            {
                DateTime dateTime = DateTime.ParseExact(date, "yyyyMMdd", CultureInfo.CurrentCulture);
                return dateTime;
            }
            catch
            {
                //日期格式错误时返回当前时间之前十天，作为已过期处理
                return DateTime.Now.AddDays(-10);
            }
        }

        /// <summary>
        /// Returns at once when the H5 add-in is off. Otherwise a worker thread fetches and parses
        /// block.xml, then loads the stock list for GlobalData.marketTypes with up to three retries
        /// 100 ms apart. It stores the list, marks the quote data ready and raises ReInitPart from
        /// this worker thread. Exceptions are only logged.
        /// </summary>
        private void InitH5()
        {
            if (!AddInUtility.H5)
                return;
            Thread thread = new Thread(() =>
            {
                try
                {
                    if (tradeBizUnity.fileCRCDic == null)
                    {
                        tradeBizUnity.initCRCDic();
                    }
                    uint crcVal = (uint)tradeBizUnity.getFileCRC("block.xml");
                    string blockFile = GlobalData.getMarketTypeFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "block.xml", RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, crcVal);
                    if (File.Exists(tradeBizUnity.rootDirectory + "\\block.xml"))
                    {
                        tradeBizUnity.GetSystemBlockXML();
                    }
                    List<StockInitInformation> stockInitList = GlobalData.getStockInitInformationList(GlobalData.marketTypes);
                    int retryCount = 0;
                    while (stockInitList.Count == 0 && retryCount < 3)
                    {
                        retryCount++;
                        stockInitList.Clear();
                        stockInitList = GlobalData.getStockInitInformationList(GlobalData.marketTypes);
                        Thread.Sleep(100);
                    }
                    GlobalData.WriteLogToFile("获取行情数据完成,数据个数为;" + stockInitList.Count);
                    GlobalData.insertStockInit(stockInitList);
                    GlobalData.quoteDataCount = true;
                    isH5Connect = true;
                    ReInitPart(null, null);
                }
                catch (Exception ex)
                {
                    GlobalData.WriteLogToFile(ex.Message);
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Starts add-in loading and the connection chain on two separate threads. Nothing waits
        /// for the add-in loading here.
        /// </summary>
        private void StartThread()
        {
            new Thread(() =>
            {
                Alnonex.Framework.AddIn.Utilities.IO.LoadAddInObjects();
            }).Start();
            ThreadStart threadStart = new ThreadStart(ThreadH5Connect);
            Thread thread = new Thread(threadStart);
            thread.Start();
        }

        private void ThreadH5Connect()
        {
            GlobalData.H5 = communication.DBFactory.GetH5Data();
            ThreadH5Connect(false);
        }

        /// <summary>
        /// Connects the quote session when the H5 add-in is on. readH5XML fills the server lists,
        /// and when none exist AddConfig opens the settings dialog. Index 0 is the chosen login
        /// server and the remaining pairs follow as backups. Example: servers A:1, B:2 and C:3 with
        /// login B:2 become B:2, A:1 and C:3. The thread waits up to 30 s for the connection. On
        /// the first run the T2 thread starts afterwards even when H5 is off.
        /// </summary>
        private void ThreadH5Connect(bool reconnect)
        {
            if (AddInUtility.H5)
            {
                int serverIndex = 1;
                GlobalData.delWriteLogToFile();
                GlobalData.delWriteLogToFileBS();
                bool isReadSuc = false;
                isReadSuc = readH5XML();
                if (!isReadSuc)
                    AddConfig();
                // Removing the handler before adding it keeps exactly one loginAnsinfo
                // subscription when this method runs again.
                SdkCallback.loginAnsinfoEvent -= new Action<string>(loginAnsinfo);
                SdkCallback.loginAnsinfoEvent += new Action<string>(loginAnsinfo);
                SdkCallback.connectedEvent.Reset();
                IH5SdkAdapter sdk = H5SDK.CreateH5SdkAdapter("YOUR_APP_KEY", "YOUR_APP_SECRET", null, null, true);
                ISessionOptions options = sdk.CreateSessionOptions();
                options.SetServerIp(GlobalData.loginIp, 0);
                options.SetServerPort(GlobalData.loginPort, 0);
                for (int i = 0; i < GlobalData.ipList.Count; i++)
                {
                    if (GlobalData.ipList[i] != GlobalData.loginIp || GlobalData.portList[i] != GlobalData.loginPort)
                    {
                        options.SetServerIp(GlobalData.ipList[i], serverIndex);
                        options.SetServerPort(GlobalData.portList[i], serverIndex);
                        serverIndex++;
                    }
                }
                serverIndex = 1;
                GlobalData.session = sdk.CreateSession(options);
                GlobalData.session.OnConnectEvent += new OnConnectEventHandler(SdkCallback.session_OnConnectEvent);
                GlobalData.session.OnSdkLoginEvent += new OnSdkLoginEventHandler(SdkCallback.session_OnSdkLoginEvent);
                GlobalData.session.OnCloseEvent += new OnCloseEventHandler(SdkCallback.session_OnCloseEvent);
                GlobalData.session.OnErrorEvent += new OnErrorEventHandler(SdkCallback.session_OnErrorEvent);
                GlobalData.session.OnCoreEvent += new OnCoreEventHandler(SdkCallback.session_OnCoreEvent);
                GlobalData.session.OnReceivedEvent += new OnReceivedEventHandler(SdkCallback.session_OnReceivedEvent);
                // A separate session for the update server is created only when an update address
                // is configured. AutoUpdate prefers it.
                if (GlobalData.isNeedUpDateIP)
                {
                    ISessionOptions updateOptions = sdk.CreateSessionOptions();
                    updateOptions.SetServerIp(GlobalData.updateIP, 0);
                    updateOptions.SetServerPort(GlobalData.updatePort, 0);
                    ISession updateSession = sdk.CreateSession(updateOptions);
                    GlobalData.updateSession = updateSession;
                }
                sdk.StartAllSessions(false);
                if (SdkCallback.connectedEvent.WaitOne(30000))
                {
                    isH5Connect = true;
                    GlobalData.isQuoteConnect = true;
                    if (GlobalData.isQuoteGetIP)
                    {
                        initOpStation();
                    }
                }
                else
                {
                    ShowMsg("行情连接失败，请重新连接行情！");
                    H5sdkLog.h5log.WriteLogFile("行情连接失败，请重新连接行情！");
                }
            }
            if (!reconnect)
            {
                downloadRiskTipFile();
                ThreadStart threadStart = new ThreadStart(ThreadT2Connect);
                Thread thread = new Thread(threadStart);
                thread.Start();
            }
        }

        /// <summary>
        /// Hides the captcha row and shows the quote login error that the SDK callback passes in.
        /// </summary>
        private void loginAnsinfo(string err)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke((Action)(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        setYanZMTB(false);
                    }
                }));
            }
            ShowMsg(err);
        }

        /// <summary>
        /// Opens the T2 settings dialog and reacts to what changed. 1 re-reads h5sdk.xml,
        /// reconnects the quote session if the server moved and then reconnects T2. 2 reconnects
        /// only the quote session. 3 reconnects both. 0 changes nothing.
        /// </summary>
        private void AddConfig()
        {
            bool isSuccess = CommSettingsHelper.SetT2Connection(communication.DBFactory.GetT2Data());
            switch (communication.DBFactory.GetT2Data().UpdateStatus)
            {
                case 0:
                    break;
                case 1:
                    progressBar.Value = 0;
                    progressBar.Step = 50;
                    LoginEnabled(false);
                    readH5XML();
                    if (!ipIsChange || !portIsChange)
                    {
                        ISession session = GlobalData.GetSessioninfo();
                        session.AsyncConnect(GlobalData.loginIp, GlobalData.loginPort);
                        // Polls every 100 ms with no timeout until the SDK callbacks set
                        // isReConnectSuc to a non-zero value, where 2 means failure.
                        while (GlobalData.isReConnectSuc == 0)
                        {
                            Thread.Sleep(100);
                        }
                        if (GlobalData.isReConnectSuc == 2)
                        {
                            ShowMsg("行情连接失败！");
                        }
                    }
                    ipIsChange = false;
                    portIsChange = false;
                    T2ReConnect();
                    break;
                case 2:
                    progressBar.Value = 0;
                    progressBar.Step = 50;
                    ThreadH5Connect(true);
                    break;
                case 3:
                    progressBar.Value = 0;
                    progressBar.Step = 25;
                    ThreadH5Connect(true);
                    T2ReConnect();
                    break;
            }
        }

        private void ThreadT2Connect()
        {
            ThreadT2Connect(false);
        }

        private void T2ReConnect()
        {
            ThreadStart threadStart = new ThreadStart(StartT2ReConnect);
            Thread thread = new Thread(threadStart);
            thread.Start();
        }

        private void StartT2ReConnect()
        {
            ThreadT2Connect(true);
        }

        /// <summary>
        /// Runs inside refresh_lock and returns at once when T2 is already connected. It hooks the
        /// register and error handlers once each. The first run initializes T2, applies the license
        /// number when isFileOrNo is 2 and calls Connect; a reconnect calls ReConnect. A failure
        /// shows a message, unless a quote-only login is running, and re-enables the buttons.
        /// </summary>
        private void ThreadT2Connect(bool reconnect)
        {
            lock (refresh_lock)
            {
                if (isT2Connect) return;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(addInContainer.Language.ToString());
                try
                {
                    IT2DataHandler T2 = communication.DBFactory.GetT2Data();
                    T2.OnRegister -= new OnRegisterEventHandler(t2_OnRegister);
                    T2.OnRegister += new OnRegisterEventHandler(t2_OnRegister);
                    T2.OnConnectError -= new OnConnectErrorEventHandler(t2_OnConnectError);
                    T2.OnConnectError += new OnConnectErrorEventHandler(t2_OnConnectError);
                    if (!reconnect)
                    {
                        if (!T2.Initialed)
                        {
                            T2.Init(t2configFile);
                        }
                        if (GlobalData.isFileOrNo == 2)
                        {
                            // The decrypted license may end in a 32-character block: tip date (8
                            // characters), pass date (8) and a 16-character tag. Example: length
                            // 40 gives the license as characters 0-7, the tip date as 8-15 and the
                            // pass date as 16-23. An expired license stops before connecting,
                            // while a near-expiry one only warns. Text shorter than 16 characters
                            // throws in Substring and ends in the catch below.
                            string licenseNo = GlobalData.getLicenseNoFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "client_license.dat", RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, 0u);
                            licenseNo = jieMiSuanFa(licenseNo);
                            if (licenseNo == "")
                            {
                                ShowMsgBeforeBtn("许可证编号无效");
                                return;
                            }
                            string tag = licenseNo.Substring(licenseNo.Length - 16);
                            if (tag == "DATEJIAMINEWTOOL")
                            {
                                string passDate = licenseNo.Substring(licenseNo.Length - 24, 8);
                                string tipDate = licenseNo.Substring(licenseNo.Length - 32, 8);
                                string licenseTip = isLicensePassDate(tipDate, passDate);
                                if (licenseTip != "")
                                {
                                    ShowMsgBeforeBtn(licenseTip);
                                    if (licenseTip.Contains("已经过期"))
                                    {
                                        return;
                                    }
                                }
                                licenseNo = licenseNo.Substring(0, licenseNo.Length - 32);
                            }
                            GlobalData.license_no = licenseNo;
                            T2.SetConfigItem("t2sdk", "license_no", licenseNo);
                        }
                        AllConnectIPCount = T2.ServerCount;
                        T2.Connect((uint)GlobalData.T2ConnectTime);
                    }
                    else
                    {
                        T2.ReConnect((uint)GlobalData.T2ConnectTime);
                    }
                    GlobalData.T2 = T2;
                }
                catch (Exception ex)
                {
                    GlobalData.T2 = communication.DBFactory.GetT2Data();
                    if (isClickLoginQuoteBtn) return;
                    string message = "交易通讯连接失败，请检查网络！";
                    if (ex.ToString().Equals("许可证无效。"))
                    {
                        message = "许可证无效";
                    }
                    ShowMsg(message);
                    LoginEnabled(true);
                    LoginQuoteEnabled(true);
                    isT2Connect = false;
                    return;
                }
                isChange = false;
                isT2Connect = true;
            }
            // Status is reported after the lock is released. The quote connection result comes
            // from ThreadH5Connect, which finished before this thread started.
            if (!isH5Connect && isT2Connect)
            {
                ShowMsg("行情连接失败，请重新连接行情！");
            }
            else if (!isH5Connect && !isT2Connect)
            {
                ShowMsg("行情交易连接失败，请重新登录！");
            }
            // In single-sign-on mode there is nothing for the user to type, so the trade login
            // starts itself once T2 is up.
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke((Action)(() =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            hsButton4_Click(null, null);
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Raised by the T2 handler on registration. It releases the wait in hsButton4_Click and
        /// marks T2 as connected.
        /// </summary>
        private void t2_OnRegister(object sender, EventArgs e)
        {
            communicationT2Event.Set();
            isT2Connect = true;
        }

        /// <summary>
        /// Counts failed connect attempts and wraps to 0 after AllConnectIPCount of them. It always
        /// returns 0.
        /// </summary>
        private int t2_OnConnectError(IT2DataHandler sender, ConnectErrorEventArgs e)
        {
            ConnectIPCount++;
            string serverAddress = sender.ServerAddress;
            if (ConnectIPCount >= AllConnectIPCount)
            {
                ConnectIPCount = 0;
            }
            return 0;
        }

        /// <summary>
        /// The first 8 characters, reversed, form the DES key. The rest is decrypted and then
        /// reversed. Example: a prefix "ABCDEFGH" gives the key "HGFEDCBA". Empty input, input
        /// shorter than 8 characters or a decryption failure returns "".
        /// </summary>
        private string jieMiSuanFa(string str)
        {
            try
            {
                if (str == "")
                    return "";
                string keyPart = str.Substring(0, 8);
                string key = tradeBizUnity.StrReverse(keyPart);
                string content = str.Substring(8, str.Length - 8);
                string decrypted = tradeBizUnity.DESDecrypt(content, key);
                return tradeBizUnity.StrReverse(decrypted);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads license_no and then license_file from the t2sdk section of the ini. license_file
        /// is checked second, so it wins when both are set. When neither is set, or the file is
        /// missing, isFileOrNo is left unchanged, and any exception is ignored.
        /// </summary>
        private void getIsFileOrNo()
        {
            try
            {
                if (File.Exists(t2configFile))
                {
                    StringBuilder licenseNo = new StringBuilder(1024);
                    GetPrivateProfileString("t2sdk", "license_no", "", licenseNo, 1024, t2configFile);
                    if (licenseNo.ToString() != "")
                    {
                        GlobalData.isFileOrNo = 2;
                    }
                    StringBuilder licenseFile = new StringBuilder(1024);
                    GetPrivateProfileString("t2sdk", "license_file", "", licenseFile, 1024, t2configFile);
                    if (licenseFile.ToString() != "")
                    {
                        GlobalData.isFileOrNo = 1;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Under forced update, login stays disabled until the file list arrives. Initialization
        /// failure re-enables login, logs a warning and shows an error.
        /// </summary>
        private void StartAutoUpdate()
        {
            if (AddInUtility.IsForceUpdate)
                EnableLogin(false);
            else
                EnableLogin(true);
            string method = "FormLogin.StartAutoUpdate";
            string message = "初始化自动更新环境...";
            HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Info, method, module, message);
            IT2DataHandler T2 = communication.DBFactory.GetT2Data();
            try
            {
                T2.InitFileUpdater(10000);
                T2.FileUpdater.OnReceiveFileList += new OnRecvFileListEventHandler(FileUpdater_OnReceiveFileList);
            }
            catch (T2FileUpdateException ex)
            {
                EnableLogin(true);
                message = string.Format("初始化自动更新环境失败！\r\n({0})", ex.ToShortString());
                HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Warn, method, module, message);
                MsgBoxUtility.ShowError(message, null, false);
            }
        }

        /// <summary>
        /// Re-invokes itself on the UI thread. An empty list re-enables login when a forced update
        /// had disabled it. A non-empty list starts a thread that asks the user about the update.
        /// </summary>
        private void FileUpdater_OnReceiveFileList(object sender, List<T2UpdateFileInfo> filelist)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, List<T2UpdateFileInfo>>(FileUpdater_OnReceiveFileList), new object[] { sender, filelist });
            }
            else
            {
                string method = "FormLogin.FileUpdater_OnReceiveFileList";
                string message = string.Empty;
                if (filelist == null || filelist.Count == 0)
                {
                    if (AddInUtility.IsForceUpdate)
                        EnableLogin(true);
                }
                else
                {
                    T2FileUpdater updater = sender as T2FileUpdater;
                    string size = updater.GetTotalSize(filelist);
                    string time = updater.GetFileTime(filelist);
                    message = "启动自动更新线程...";
                    HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Info, method, module, message);
                    Thread thread = new Thread(() =>
                    {
                        StartUpdate(size, time);
                    });
                    thread.Priority = ThreadPriority.Normal;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Creates the notice form by reflection from the upgrade executable, passes it the size
        /// and time and shows it through PopShow. On OK it starts the upgrader with four
        /// space-separated arguments: config path, executable path, language and the forced flag.
        /// </summary>
        private void StartUpdate(string size, string time)
        {
            string language = addInContainer.Language.ToString();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            string method = "FormLogin.StartUpdate";
            string message = "弹窗询问是否升级...";
            HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Info, method, module, message);
            if (notice == null || notice.IsDisposed)
            {
                Assembly assembly = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "/Alnonex.Framework.AutoUpgrade.exe");
                notice = (Form)assembly.CreateInstance("Alnonex.Framework.AutoUpgrade.NoticeForm", true, BindingFlags.Default, null, new object[] { int.MaxValue, AddInUtility.IsForceUpdate }, Thread.CurrentThread.CurrentCulture, null);
            }
            MethodInfo methodInfo = notice.GetType().GetMethod("SetMessage", BindingFlags.Instance | BindingFlags.Public, null, new System.Type[] { typeof(string), typeof(string) }, null);
            methodInfo.Invoke(notice, new object[] { size, time });
            methodInfo = notice.GetType().GetMethod("PopShow", BindingFlags.Instance | BindingFlags.Public, null, new System.Type[] { typeof(uint), typeof(uint), typeof(bool) }, null);
            methodInfo.Invoke(notice, new object[] { 23u, 0u, true });
            if (notice.DialogResult != DialogResult.OK)
            {
                message = "用户取消更新！";
                HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Info, method, module, message);
            }
            else
            {
                message = "用户选择更新！";
                HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Info, method, module, message);
                string startupPath = Application.StartupPath;
                if (!startupPath.EndsWith("\\"))
                    startupPath += "\\";
                string upgradeExe = "Alnonex.Framework.AutoUpgrade.exe";
                string upgradePath = startupPath + upgradeExe;
                string configFile = t2configFile;
                string executablePath = Application.ExecutablePath;
                // Spaces in the paths become '?', so each path stays a single argument. Example:
                // "C:\My App\t2sdk.ini" becomes "C:\My?App\t2sdk.ini".
                configFile = configFile.Replace(" ", "?");
                executablePath = executablePath.Replace(" ", "?");
                string arguments = string.Format("{0} {1} {2} {3}", configFile, executablePath, language, AddInUtility.IsForceUpdate ? "true" : "false");
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(upgradePath);
                startInfo.Arguments = arguments;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = startInfo;
                try
                {
                    if (!process.Start())
                    {
                        message = string.Format("启动自动更新程序{0}失败！", upgradeExe);
                        HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Error, method, module, message);
                        MsgBoxUtility.ShowError(message, null, false);
                    }
                }
                catch (Exception ex)
                {
                    message = string.Format("启动自动更新程序{0}失败！\r\n(Catched Exception: {1})", upgradeExe, ex.ToString());
                    HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Error, method, module, message);
                    MsgBoxUtility.ShowError(message, null, false);
                }
            }
        }

        /// <summary>
        /// A no-op unless a forced update is configured, so an ordinary update never disables
        /// login.
        /// </summary>
        private void EnableLogin(bool enable)
        {
            if (!AddInUtility.IsForceUpdate)
                return;
            if (lblLogin.InvokeRequired)
                lblLogin.Invoke(new Action<bool>(EnableLogin), new object[] { enable });
            else
                lblLogin.Enabled = enable;
        }

        /// <summary>
        /// Subclasses the combo's list window through its handle. On WM_LBUTTONDOWN (0x201) it
        /// splits lParam into x from the low 16 bits and y from the high bits. Example: 0x00140032
        /// gives x 50 and y 20. It raises MouseDown and then lets base.WndProc handle the click so
        /// that normal selection still happens.
        /// </summary>
        public class NativeCombo : NativeWindow
        {
            public event MouseEventHandler MouseDown;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x201)
                {
                    int x = m.LParam.ToInt32() & 0xFFFF;
                    int y = m.LParam.ToInt32() >> 16;
                    if (MouseDown != null)
                        MouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                }
                base.WndProc(ref m);
            }
        }
    }
}

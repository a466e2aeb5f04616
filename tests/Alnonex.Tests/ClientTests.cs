using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// The client's login window and settings dialog, driven through their own handlers: the
    /// login window as the program makes it, joined to the quote and trading stand-ins by its own
    /// connect.
    /// </summary>
    public class ClientTests
    {
        static ClientTests()
        {
            // The client reads h5sdk.xml, quoteStation.xml ... relative to the current folder,
            // which is the program's folder when it runs; the settings are copied beside the tests.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        private static string Settings(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        internal static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        internal static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new Type[] { typeof(object), typeof(EventArgs) }, null).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The login window as the program makes it, after its own quote login and trading connect
        /// (ThreadT2Connect: t2sdk.ini read and the trading link connected).
        /// </summary>
        private static FormLogin LoginForm(string account, string password)
        {
            QuoteLogin.Open();
            FormLogin form = Program.CreateLogin(Program.CreateContainer());
            IntPtr handle = form.Handle; // its messages come back through BeginInvoke
            typeof(FormLogin).GetMethod("ThreadT2Connect", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(form, null);
            Assert.True((bool)Field(form, "isT2Connect"), "the login window's trading connect failed");
            ((ComboBox)Field(form, "cmbAccount")).Text = account; // clears the password box
            ((TextBox)Field(form, "txtPwd")).Text = password;
            return form;
        }

        /// <summary>The login's work (btnLogin_Click), agreeing (同意) to the risk notice it shows on success.</summary>
        private static void Login(FormLogin form)
        {
            using (System.Windows.Forms.Timer agree = new System.Windows.Forms.Timer { Interval = 50 })
            {
                agree.Tick += (o, e) =>
                {
                    foreach (RiskTipShowForm notice in Application.OpenForms.OfType<RiskTipShowForm>().ToList())
                        ((Button)Field(notice, "btnAgree")).PerformClick();
                };
                agree.Start();
                Click(form, "btnLogin_Click");
            }
        }

        /// <summary>Lets the window's queued messages run until its message label shows text.</summary>
        private static string MessageShown(FormLogin form)
        {
            Label message = (Label)Field(form, "lblMessage");
            WaitFor(() => message.Text != "", 5000);
            return message.Text;
        }

        private static void Close(FormLogin form)
        {
            // a login window closed without OK ends the program (FormLogin.OnClosing)
            form.DialogResult = DialogResult.OK;
            form.Dispose();
        }

        [Fact]
        public void Login_WithAnAccountOfTheTradingServer_ClosesWithOK()
        {
            FormLogin form = LoginForm("100001", "111111");
            Login(form);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("100001", GlobalData.account);
            Close(form);
        }

        [Fact]
        public void Login_WithAWrongPassword_ShowsTheServersMessageAndStays()
        {
            FormLogin form = LoginForm("100001", "000000");
            Click(form, "btnLogin_Click");
            Assert.Equal("登录密码错误", MessageShown(form)); // the server's "客户交易密码错误", as the window words it
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Close(form);
        }

        [Fact]
        public void Login_WithNoAccount_AsksForTheAccount()
        {
            GlobalData.isLoginSuc = true; // the quote session is logged in
            FormLogin form = LoginForm("", "");
            Click(form, "hsButton4_Click");
            Assert.Equal("登录账号不能为空！", MessageShown(form));
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Close(form);
        }

        [Fact]
        public void T2newConfig_SavesTheTradingServer_AndReadsItBack()
        {
            string ini = Path.Combine(Path.GetTempPath(), "p003-t2sdk.ini");
            File.Copy(Settings("t2sdk.ini"), ini, true);
            T2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            T2Configuration configuration = t2.Configuration;
            using (T2newConfig dialog = new T2newConfig(ref configuration))
            {
                dialog.txtIP.Text = "127.0.0.1";
                dialog.txtPort.Text = "9107";
                Click(dialog, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dialog.cfgResult);
            }
            t2.SaveConfiguration();

            T2DataHandler again = new T2DataHandler();
            again.Init(ini);
            configuration = again.Configuration;
            Assert.Equal("127.0.0.1:9107", configuration.Server);
            using (T2newConfig dialog = new T2newConfig(ref configuration))
            {
                Assert.Equal("127.0.0.1", dialog.txtIP.Text);
                Assert.Equal("9107", dialog.txtPort.Text);
            }
        }

        [Fact]
        public void RegisterPicture_UploadedAndConfirmed_IsTakenByTheServer()
        {
            FormLogin login = LoginForm("100001", "111111");
            // as the login window's 新用户注册 link makes it, on its trading link
            using (FormRegister form = new FormRegister(((ICommunication)Field(login, "communication")).DBFactory.GetT2Data()))
            {
                byte[] data = { 0xFF, 0xD8, 0xFF, 0xD9 };
                // the identity card's front picture (image_no 60), as OpenAccount2 sends it: the confirm names the uploaded file and carries its MD5
                Assert.True((bool)typeof(FormRegister).GetMethod("GetMultipartFile", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { "11", "100001", "111111", "60", (long)data.Length, data, "front.jpg" }));
            }
            Close(login);
        }

        [Fact]
        public void VerifyCode_WithTheSmsGatewayUnreachable_ShowsThatTheCodeWasNotSent()
        {
            FormLogin login = LoginForm("100001", "111111");
            string url = GlobalData.messageURL;
            GlobalData.messageURL = "http://127.0.0.1:1/sms/send"; // nothing listens there
            try
            {
                using (FormRegister form = new FormRegister(((ICommunication)Field(login, "communication")).DBFactory.GetT2Data()))
                using (System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    watch.Tick += AnswerDialogs;
                    watch.Start();
                    form.Show(); // on the person's page
                    ((TextBox)Field(form, "tbMobileTelPerson")).Text = "13800000000";
                    var messages = Answer(DialogResult.OK, () => Click(form, "btnVerifyCode_Click")); // 获取验证码
                    Assert.Contains("验证码发送失败！", messages);
                }
            }
            finally
            {
                GlobalData.messageURL = url;
            }
            Close(login);
        }

        /// <summary>The remembered accounts read as the window's Load reads them (initPassword, on a worker thread).</summary>
        private static ComboBox ReadAccounts(FormLogin form)
        {
            typeof(FormLogin).GetMethod("initPassword", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            ComboBox account = (ComboBox)Field(form, "cmbAccount");
            WaitFor(() => account.Items.Count > 0, 5000);
            return account;
        }

        /// <summary>
        /// Waits (5 s at most) until accountInfo.xml, which a login writes on worker threads (the
        /// account saved, the account made the current one), was written since the time given,
        /// matches the pattern and has rested for half a second (the login's writes are done).
        /// </summary>
        private static bool WaitForAccounts(DateTime since, string pattern)
        {
            string accounts = Settings("accountInfo.xml");
            return WaitFor(() => File.GetLastWriteTime(accounts) > since && DateTime.Now - File.GetLastWriteTime(accounts) > TimeSpan.FromMilliseconds(500)
                && Regex.IsMatch(File.ReadAllText(accounts), pattern), 5000);
        }

        [Fact]
        public void RememberedPassword_SavedByOneLoginWindow_IsReadByTheNextOne()
        {
            // a login with 记住密码 ticked stores the password in accountInfo.xml (on a worker thread)
            string accounts = Settings("accountInfo.xml");
            DateTime start = DateTime.Now.AddSeconds(-1);
            FormLogin saving = LoginForm("", "");
            ReadAccounts(saving).Text = "100002";
            ((TextBox)Field(saving, "txtPwd")).Text = "222222";
            ((CheckBox)Field(saving, "cbPassword")).Checked = true;
            Login(saving);
            Assert.Equal(DialogResult.OK, saving.DialogResult);
            WaitForAccounts(start, "<account>100002</account>");
            Assert.DoesNotContain("222222", File.ReadAllText(accounts));
            Close(saving);

            // the next window reads it back and fills the password for the account
            FormLogin next = Program.CreateLogin(Program.CreateContainer());
            IntPtr handle = next.Handle;
            ReadAccounts(next).Text = "100002";
            Assert.Equal("222222", ((TextBox)Field(next, "txtPwd")).Text);
            Close(next);
        }

        [Fact]
        public void AccountLoggedInLast_ComesFirstInTheNextLoginWindow()
        {
            // no account saved yet, as at a first start
            File.WriteAllText(Settings("accountInfo.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><accounts />");
            // a first login of each account (saved, then made the current one), then each again in turn
            foreach (string login in new[] { "100002", "100001", "100002", "100001" })
            {
                DateTime start = DateTime.Now;
                FormLogin form = LoginForm("", "");
                ReadAccounts(form).Text = login;
                ((TextBox)Field(form, "txtPwd")).Text = login == "100001" ? "111111" : "222222";
                Login(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Close(form);
                // the account is the current one (loginNow 1) in accountInfo.xml
                Assert.True(WaitForAccounts(start, "<loginNow>1</loginNow>\\s*<accountAndName>[^<]*</accountAndName>\\s*<account>" + login + "</account>"), login + " is not the current account");

                // the next window (as at the next start) lists it first
                FormLogin next = Program.CreateLogin(Program.CreateContainer());
                IntPtr handle = next.Handle;
                Assert.Equal(login, ReadAccounts(next).Items[0]);
                Close(next);
            }
        }
    }
}

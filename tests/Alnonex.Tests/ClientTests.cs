using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// The client's login window and settings dialog, driven through their own handlers: the
    /// login window joined to the trading stand-in the way the program joins it (one
    /// Communication, its T2 link read from t2sdk.ini and connected).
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

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new Type[] { typeof(object), typeof(EventArgs) }, null).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static FormLogin LoginForm(string account, string password)
        {
            Communication communication = new Communication();
            IT2DataHandler t2 = communication.DBFactory.GetT2Data();
            t2.Init(Settings("t2sdk.ini"));
            t2.Connect(5000);
            FormLogin form = new FormLogin();
            form.Communication = communication;
            IntPtr handle = form.Handle; // its messages come back through BeginInvoke
            ((ComboBox)Field(form, "cmbAccount")).Text = account; // clears the password box
            ((TextBox)Field(form, "txtPwd")).Text = password;
            return form;
        }

        /// <summary>Lets the window's queued messages run until its message label shows text.</summary>
        private static string MessageShown(FormLogin form)
        {
            Label message = (Label)Field(form, "lblMessage");
            DateTime until = DateTime.Now.AddSeconds(5);
            while (message.Text == "" && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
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
            DateTime start = DateTime.Now.AddSeconds(-1);
            FormLogin form = LoginForm("100001", "111111");
            Click(form, "btnLogin_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("100001", GlobalData.account);
            // the account joins the remembered accounts (written on a worker thread)
            string accounts = Settings("accountInfo.xml");
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!(File.GetLastWriteTime(accounts) > start && File.ReadAllText(accounts).Contains("<account>100001</account>")) && DateTime.Now < until)
            {
                Thread.Sleep(50);
            }
            Assert.Contains("<account>100001</account>", File.ReadAllText(accounts));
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
        public void RememberedPassword_SavedByOneLoginWindow_IsReadByTheNextOne()
        {
            // the next start's window decrypts what the last one stored in accountInfo.xml
            FormLogin saving = new FormLogin();
            FormLogin next = new FormLogin();
            MethodInfo encrypt = typeof(FormLogin).GetMethod("encrypt", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo decrypt = typeof(FormLogin).GetMethod("decrypt", BindingFlags.Instance | BindingFlags.NonPublic);
            string stored = (string)encrypt.Invoke(saving, new object[] { "111111" });
            Assert.NotEqual("", stored);
            Assert.Equal("111111", (string)decrypt.Invoke(next, new object[] { stored }));
            Close(saving);
            Close(next);
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Xunit;
using static Alnonex.Tests.ClientTests;

namespace Alnonex.Tests
{
    // The trading server stand-in through the client's own code: the re-login window's login and
    // the settings dialog's test connection. (FormLogin's login is in ClientTests, aView's buy and
    // revoke in AddInsTests.)
    public class TradingTests
    {
        private static IT2DataHandler Connect()
        {
            string ini = Path.Combine(Path.GetTempPath(), "t2sdk-tests.ini");
            File.WriteAllText(ini, "[t2sdk]\r\nservers=127.0.0.1:9001\r\nlicense_file=\r\nlicense_no=\r\n");
            IT2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            t2.Connect(3000);
            return t2;
        }

        /// <summary>The settings dialog's "test connection" (T2newConfig.ServerIsAvailable) reaches the
        /// trading server on this machine, and is refused with the licence message once a licence
        /// file is chosen: no licence is issued for this server.</summary>
        [Fact]
        public void TestConnectionOfTheSettingsDialogPassesWithoutLicenceAndIsRefusedWithOne()
        {
            string ini = Path.Combine(Path.GetTempPath(), "t2-licence.ini");
            File.WriteAllText(ini, "[t2sdk]\r\nservers=127.0.0.1:9001\r\nlicense_file=\r\nlicense_no=\r\n");
            T2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            T2Configuration configuration = t2.Configuration;
            using (T2newConfig dialog = new T2newConfig(ref configuration))
            {
                MethodInfo test = typeof(T2newConfig).GetMethod("ServerIsAvailable", BindingFlags.Instance | BindingFlags.NonPublic);
                dialog.txtIP.Text = "127.0.0.1";
                dialog.txtPort.Text = "9001";
                object[] args = { "127.0.0.1", 9001, null };
                Assert.True((bool)test.Invoke(dialog, args));

                ComboBox licence = (ComboBox)typeof(T2newConfig).GetField("cboLicenseFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                licence.Items.Add("client_license.dat");
                licence.SelectedIndex = licence.Items.Count - 1;
                Assert.False((bool)test.Invoke(dialog, args));
                Assert.Equal("许可证无效。", args[2]);
            }
        }

        /// <summary>The re-login window (another trading account, lock screen) logs in through its own
        /// calls (331100, then 619820): the right password closes it with OK and makes the account
        /// the current one; a wrong one shows the server's message in the window's own words.</summary>
        [Fact]
        public void ReLoginWithGoodPasswordClosesWithOkAndWithWrongOneShowsTheServersMessage()
        {
            IT2DataHandler t2 = Connect();
            using (ReFormLogin form = new ReFormLogin(t2))
            {
                IntPtr handle = form.Handle;
                form.cmbAccount.Text = "100002";
                ((TextBox)Field(form, "txtPwd")).Text = "000000";
                Click(form, "btnLogin_Click");
                Assert.Equal("登陆密码错误", ((Label)Field(form, "lblMessage")).Text); // the server's "客户交易密码错误"
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                ((TextBox)Field(form, "txtPwd")).Text = "222222";
                Click(form, "btnLogin_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("100002", GlobalData.account);
                Assert.Equal("A100002", GlobalData.otcAccount);
            }
        }
    }
}

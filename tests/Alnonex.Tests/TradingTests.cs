using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Xunit;

namespace Alnonex.Tests
{
    // The trading server stand-in through the client's own code: the settings dialog's test
    // connection. (FormLogin's login is in ClientTests, aView's buy and revoke in AddInsTests.)
    public class TradingTests
    {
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
    }
}

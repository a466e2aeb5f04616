using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>The client's settings dialog, driven through its own handlers.</summary>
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
    }
}

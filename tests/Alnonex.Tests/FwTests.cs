using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.MVP.SmartParts;
using Alnonex.Framework.MVP.WinForms;
using Alnonex.Framework.UIFrame;
using Xunit;
using static Alnonex.Tests.ClientTests;

namespace Alnonex.Tests
{
    public class FwTests
    {
        [Fact]
        public void LoginWindowFromTheStartGetsTheServicesAndANewLoginController()
        {
            IoCContainer container = Program.CreateContainer();
            FormLogin login = Program.CreateLogin(container);
            Assert.Same(container.Get(typeof(ICommunication)), Field(login, "communication"));
            Assert.Same(container.Get(typeof(IAddInContainer)), Field(login, "addInContainer"));
            Assert.IsType<LoginController>(Field(login, "loginController"));
            // a login window closed without OK ends the program (FormLogin.OnClosing)
            login.DialogResult = DialogResult.OK;
            login.Dispose();
        }

        [Fact]
        public void QuoteOnlyLogin_LoadsTheStartPartAfterTheLoginAndShowsItWithoutTrading()
        {
            // the quote session that the login has made by then (aView subscribes its quotes)
            QuoteLogin.Open();
            GlobalData.aViewInitCount = 0; // as at the program's start
            GlobalData.account = ""; // "浏览行情": no trading account
            IoCContainer container = Program.CreateContainer();
            MainForm mainForm = (MainForm)container.Get(typeof(IAddInContainer));
            mainForm.Show();
            mainForm.LoadToolStripItems();
            FormLogin login = Program.CreateLogin(container);
            IntPtr handle = login.Handle;
            GlobalData.initAviewOK = new AutoResetEvent(false); // its own: a login of an earlier test may still wait on the last one
            // FormLogin raises ReInitPart on a worker thread once the quote data is in
            EventHandler reInitPart = (EventHandler)Field(login, "ReInitPart");
            ThreadPool.QueueUserWorkItem(o => reInitPart(null, null));
            Assert.True(GlobalData.initAviewOK.WaitOne(5000));
            Assert.Null(mainForm.Document);

            // the login closes with OK: the part loads, for a user without trading
            Program.ShowMainWindow(mainForm);
            aView view = Assert.IsType<aView>(mainForm.Document);
            Assert.Same(mainForm, view.AddInContainer);
            Assert.False(((Control)Field(view, "hsPictureBoxBUY")).Enabled);

            // the menu item "BJPan" closes the document and loads "BJP", which AddIn.config names aView
            mainForm.Controls.OfType<MenuStrip>().Single().Items.OfType<BJPMenuItem>().Single().PerformClick();
            Assert.True(view.IsDisposed);
            Assert.IsType<aView>(mainForm.Document);
            Assert.NotSame(view, mainForm.Document);

            login.DialogResult = DialogResult.OK;
            login.Dispose();
            mainForm.Dispose();
        }

        [Fact]
        public void MainWindowShowsTheClientsToolStripItemsBuiltUpWithTheServices()
        {
            IoCContainer container = Program.CreateContainer();
            using (MainForm mainForm = (MainForm)container.Get(typeof(IAddInContainer)))
            {
                mainForm.LoadToolStripItems();
                ToolStripItem[] items = mainForm.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
                UserInfoToolStripItem userInfo = Assert.Single(items.OfType<UserInfoToolStripItem>());
                Assert.Same(userInfo, AddInController.AddInWorkItem.Items.Get("UserInfoToolStripItem"));
                Assert.Same(mainForm, Field(userInfo, "addInContainer"));
                Assert.Same(mainForm, Field(Assert.Single(items.OfType<BJPMenuItem>()), "addInContainer"));
            }
        }
    }
}

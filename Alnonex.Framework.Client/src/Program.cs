using System;
using System.IO;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Log;
using Alnonex.Framework.MVP.WinForms;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.Client
{
    public static class Program
    {
        /// <summary>
        /// The program's start: the login window first; when it closes with OK, the main window
        /// with the add-in parts. (FormLogin ends the program itself when it closes otherwise; an
        /// update window that ends the program during the login has closed the main window.)
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The client reads its settings files by names relative to the current folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception in a window's handler is logged and shown, and the program goes on.
            Application.ThreadException += (sender, e) =>
            {
                HSLog.LogClient.WriteLog(HSLogLevel.Error, "Program", e.Exception.ToString());
                MsgBoxUtility.ShowError(e.Exception.Message, null, false);
            };
            IoCContainer container = CreateContainer();
            MainForm mainForm = (MainForm)container.Get(typeof(IAddInContainer));
            // The main window waits minimized behind the login, its tool strip items in place.
            mainForm.WindowState = FormWindowState.Minimized;
            mainForm.Show();
            mainForm.LoadToolStripItems();
            FormLogin login = CreateLogin(container);
            if (login.ShowDialog() != DialogResult.OK || mainForm.IsDisposed)
                return;
            ShowMainWindow(mainForm);
            Application.Run(mainForm);
        }

        /// <summary>
        /// The main window after the login: the start document is loaded, and loads again for the
        /// user logged in (with a trading account its trading side, without one the quotes alone),
        /// the window comes up and its status strip shows the user.
        /// </summary>
        public static void ShowMainWindow(MainForm mainForm)
        {
            if (mainForm.Document == null)
                mainForm.LoadDocument(AddInConfiguration.GetValue("StartDocument", "aa"));
            mainForm.ReloadDocument();
            mainForm.WindowState = FormWindowState.Maximized;
            ((UserInfoToolStripItem)AddInController.AddInWorkItem.Items.Get("UserInfoToolStripItem")).setText(mainForm.Width, "");
        }

        /// <summary>
        /// The container with the client's services: the communication service and the main
        /// window as the add-in container.
        /// </summary>
        public static IoCContainer CreateContainer()
        {
            IoCContainer container = new IoCContainer();
            container.Register<ICommunication>(new Communication());
            container.Register<IAddInContainer>(new MainForm(container));
            return container;
        }

        /// <summary>
        /// The login window, built up by the container. Each time it has the quote data in
        /// (ReInitPart, raised on a worker thread at every login try) GlobalData.initAviewOK lets
        /// the login go on; the start document is loaded once the login has succeeded
        /// (ShowMainWindow), so that nothing of it (the welcome announcement) shows before.
        /// </summary>
        public static FormLogin CreateLogin(IoCContainer container)
        {
            FormLogin login = container.Create<FormLogin>();
            login.ReInitPart += (sender, e) => GlobalData.initAviewOK.Set();
            return login;
        }
    }
}

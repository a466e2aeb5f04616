using System;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.Client
{
    public static class Program
    {
        /// <summary>The program's start.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            IoCContainer container = CreateContainer();
            MainForm mainForm = (MainForm)container.Get(typeof(IAddInContainer));
            mainForm.LoadToolStripItems();
            mainForm.LoadDocument(AddInConfiguration.GetValue("StartDocument", "aa"));
            Application.Run(mainForm);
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
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.Utilities;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Log;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>
    /// The client's main window and add-in container: shows one add-in part at a time as its
    /// document and the add-in tool strip items (menu items in the menu strip, the others in the
    /// status strip). Parts and items are created through the IoC container, so their
    /// [Dependency] properties get the registered services. The document draws its own caption
    /// bar, so the window has no border of its own.
    /// </summary>
    public class MainForm : Form, IAddInContainer
    {
        private readonly IoCContainer container;
        private readonly MenuStrip menuStrip = new MenuStrip();
        private readonly StatusStrip statusStrip = new StatusStrip();
        private readonly Panel documentPanel = new Panel();
        private Control document;

        public MainForm(IoCContainer container)
        {
            this.container = container;
            SuspendLayout();
            documentPanel.Dock = DockStyle.Fill;
            menuStrip.Dock = DockStyle.Top;
            menuStrip.Visible = false;
            statusStrip.Visible = false;
            Controls.Add(documentPanel);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1280, 800);
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }

        /// <summary>The add-in part shown now, or null.</summary>
        public Control Document
        {
            get { return document; }
        }

        public string Language
        {
            get { return AddInConfiguration.GetValue("Language", "zh-CN"); }
        }

        /// <summary>
        /// Creates the add-in part named <paramref name="name"/> (or the one AddIn.config names for
        /// it) and shows it in place of the document shown now.
        /// </summary>
        public void LoadDocument(string name)
        {
            Type type = IO.GetAddInPart(name);
            if (type == null)
            {
                string message = "未找到插件：" + name;
                HSLog.LogT2.WriteLog(HSLogLevel.Error, "MainForm.LoadDocument", message);
                MsgBoxUtility.ShowError(message, null, false);
                return;
            }
            Control part = (Control)container.Create(type);
            CloseDocument();
            part.Dock = DockStyle.Fill;
            documentPanel.Controls.Add(part);
            document = part;
        }

        /// <summary>Runs the load of the document shown now again (see <see cref="AddInPartBase.Reload"/>).</summary>
        public void ReloadDocument()
        {
            AddInPartBase part = document as AddInPartBase;
            if (part != null)
                part.Reload();
        }

        public void CloseDocument()
        {
            if (document == null)
                return;
            documentPanel.Controls.Remove(document);
            document.Dispose();
            document = null;
        }

        /// <summary>Creates the add-in tool strip items and shows them.</summary>
        public void LoadToolStripItems()
        {
            foreach (Type type in IO.ToolStripItemTypes)
            {
                ToolStripItem item = (ToolStripItem)container.Create(type);
                ToolStrip strip = item is ToolStripMenuItem ? (ToolStrip)menuStrip : statusStrip;
                strip.Items.Add(item);
                strip.Visible = true;
            }
        }

        /// <summary>
        /// Closing asks first when the add-ins have left <see cref="AddInUtility.IsHideSystemInNotify"/>
        /// unset (their exit tip is on).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && AddInUtility.IsHideSystemInNotify == null
                && MessageBox.Show(this, "确定要退出系统吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}

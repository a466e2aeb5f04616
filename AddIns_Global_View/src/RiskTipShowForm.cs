/*
 * Modal agreement dialog: the page at htmlPath fills the window, and the two bottom buttons set
 * DialogResult to OK (Agree) or Cancel (Disagree). A caller using ShowDialog reads the user's
 * choice from its return value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AddIns_Global_View
{
    /// <summary>
    /// 风险提示：显示行情服务器下发的风险提示页面，同意(OK)后继续，不同意(Cancel)
    /// </summary>
    public class RiskTipShowForm : Form
    {
        public WebBrowser webBrowser;
        private Button btnAgree;
        private Button btnDisagree;

        public RiskTipShowForm(string htmlPath)
        {
            this.Text = "风险提示";
            this.ClientSize = new Size(640, 480);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            btnAgree = new Button();
            btnAgree.Text = "同意";
            btnAgree.DialogResult = DialogResult.OK;
            btnAgree.Location = new Point(440, 8);
            btnDisagree = new Button();
            btnDisagree.Text = "不同意";
            btnDisagree.DialogResult = DialogResult.Cancel;
            btnDisagree.Location = new Point(540, 8);
            buttons.Controls.Add(btnAgree);
            buttons.Controls.Add(btnDisagree);

            webBrowser = new WebBrowser();
            webBrowser.Dock = DockStyle.Fill;
            // The browser is added before the button panel. WinForms docks the last-added control
            // first, so the panel takes its 40-pixel strip at the bottom and the browser fills the
            // rest.
            this.Controls.Add(webBrowser);
            this.Controls.Add(buttons);
            this.AcceptButton = btnAgree;
            this.CancelButton = btnDisagree;
            // GetFullPath resolves a relative path against the current directory, because the Uri
            // constructor needs an absolute path here.
            webBrowser.Navigate(new Uri(System.IO.Path.GetFullPath(htmlPath)));
        }
    }
}

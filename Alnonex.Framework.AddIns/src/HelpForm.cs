/*
 * Help window in which a read-only text box and a browser both fill the client area.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 帮助：显示当前交易界面的说明文字 helpStr（richTextBox1），或在 hsWebBrowser1 中打开帮助网页。
    /// </summary>
    public class HelpForm : Form
    {
        public WebBrowser hsWebBrowser1;
        public RichTextBox richTextBox1;
        public string helpStr = "";

        public HelpForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.hsWebBrowser1 = new WebBrowser();
            this.richTextBox1 = new RichTextBox();
            this.SuspendLayout();
            this.hsWebBrowser1.Dock = DockStyle.Fill;
            this.hsWebBrowser1.Name = "hsWebBrowser1";
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.BackColor = Color.White;
            this.ClientSize = new Size(420, 240);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.hsWebBrowser1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.ShowInTaskbar = false;
            this.Text = "帮助";
            this.Load += new EventHandler(this.HelpForm_Load);
            this.ResumeLayout(false);
        }

        private void HelpForm_Load(object sender, EventArgs e)
        {
            // helpStr is copied only when the form loads, so it must be set before the first Show.
            richTextBox1.Text = helpStr;
        }
    }
}

/*
 * Shows one notice, either as read-only text or in a browser, both docked to fill the form; the
 * browser starts hidden, and KeyPreview lets the form see Escape before the focused control.
 */
namespace Alnonex.Framework.AddIns
{
    using System.Drawing;
    using System.Windows.Forms;
    using Alnonex.Framework.EvviTor;

    /// <summary>
    /// 公告内容：文字公告显示在 hsRichTextBox1，网址公告在 webBrowser 中打开（由调用者选择哪个可见）。
    /// </summary>
    public class GongGaoForm : Form
    {
        public hsRichTextBox hsRichTextBox1;
        public WebBrowser webBrowser;

        public GongGaoForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.hsRichTextBox1 = new hsRichTextBox();
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            this.hsRichTextBox1.Dock = DockStyle.Fill;
            this.hsRichTextBox1.Name = "hsRichTextBox1";
            this.hsRichTextBox1.ReadOnly = true;
            this.hsRichTextBox1.BackColor = Color.White;
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Visible = false;
            this.ClientSize = new Size(520, 360);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.hsRichTextBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.GongGaoForm_KeyDown);
            this.Name = "GongGaoForm";
            this.ShowInTaskbar = false;
            this.Text = "公告";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Esc 关闭公告（无窗口边框的关闭钮时也能关）
        /// </summary>
        private void GongGaoForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}

/*
 * Shows one stock's F10 topics from lableList, where item 0 is the code, item 1 is the name and
 * the rest are topic titles. Picking a title reads the local file named after the code and shows
 * that title's text. The previous and next buttons, and PageUp and PageDown, only raise
 * nextOrBeforeCodeChange with the neighbouring code as sender. The displayed list changes only
 * when the owner calls changeCodeInfoSuc with a new list, which redraws the form.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using AddIns_Global_View;

    /// <summary>
    /// F10 资讯：lableList 为 代码、名称、各栏目标题（不足十个时补空白）；点栏目显示本地资讯文件
    /// （info\代码.F10）中该栏目的内容。上一只/下一只以 nextOrBeforeCodeChange（sender 为新代码）
    /// 通知主界面取资讯，主界面再以 changeCodeInfoSuc 送回新的栏目表。
    /// </summary>
    public class informationForm : Form
    {
        private Label lbTitle;
        private ListBox lbCaptions;
        private RichTextBox rtbContent;
        private Button btnBefore;
        private Button btnNext;
        private Panel pnlTop;

        /// <summary>
        /// Read by showCaptions on Load; an empty list gives a blank title, no topics and an empty
        /// stockCode.
        /// </summary>
        public List<string> lableList = new List<string>();

        public event EventHandler nextOrBeforeCodeChange;

        public informationForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.lbTitle = new Label();
            this.btnBefore = new Button();
            this.btnNext = new Button();
            this.lbCaptions = new ListBox();
            this.rtbContent = new RichTextBox();
            this.SuspendLayout();
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 32;
            this.pnlTop.Controls.Add(this.btnNext);
            this.pnlTop.Controls.Add(this.btnBefore);
            this.pnlTop.Controls.Add(this.lbTitle);
            this.lbTitle.Location = new Point(8, 8);
            this.lbTitle.Size = new Size(400, 18);
            this.lbTitle.Font = new Font("宋体", 10.5F, FontStyle.Bold);
            this.btnBefore.Text = "上一只";
            this.btnBefore.Location = new Point(540, 4);
            this.btnBefore.Size = new Size(70, 24);
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnNext.Text = "下一只";
            this.btnNext.Location = new Point(616, 4);
            this.btnNext.Size = new Size(70, 24);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.lbCaptions.Dock = DockStyle.Left;
            this.lbCaptions.Width = 150;
            this.lbCaptions.IntegralHeight = false;
            this.lbCaptions.SelectedIndexChanged += new EventHandler(this.lbCaptions_SelectedIndexChanged);
            this.rtbContent.Dock = DockStyle.Fill;
            this.rtbContent.ReadOnly = true;
            this.rtbContent.BackColor = Color.White;
            this.ClientSize = new Size(700, 480);
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.lbCaptions);
            this.Controls.Add(this.pnlTop);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "informationForm";
            this.ShowInTaskbar = false;
            this.Text = "F10资讯";
            this.Load += new EventHandler(this.informationForm_Load);
            this.KeyDown += new KeyEventHandler(this.informationForm_KeyDown);
            this.ResumeLayout(false);
        }

        private string stockCode
        {
            get { return lableList.Count > 0 ? lableList[0] : ""; }
        }

        private void informationForm_Load(object sender, EventArgs e)
        {
            showCaptions();
        }

        /// <summary>
        /// 按栏目表显示标题和栏目（空白补位的不列出），并显示第一个栏目
        /// </summary>
        private void showCaptions()
        {
            lbTitle.Text = lableList.Count > 1 ? lableList[0] + " " + lableList[1] : "";
            lbCaptions.Items.Clear();
            rtbContent.Clear();
            // Topics start at index 2, and blank padding titles are skipped, so a topic's list
            // position can differ from its lableList index.
            for (int i = 2; i < lableList.Count; i++)
            {
                if (lableList[i].Trim() != "")
                {
                    lbCaptions.Items.Add(lableList[i]);
                }
            }
            if (lbCaptions.Items.Count > 0)
            {
                // Selecting the first topic raises SelectedIndexChanged, which loads that topic's
                // text.
                lbCaptions.SelectedIndex = 0;
            }
        }

        private void lbCaptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbCaptions.SelectedItem == null) return;
            string fileName = Directory.GetCurrentDirectory() + "\\" + GlobalData.infoSavePath + "\\" + stockCode + ".F10";
            // The file is read again on every selection; a missing file or a title absent from it
            // leaves the text box empty.
            Dictionary<string, string> infoFile = File.Exists(fileName) ? GlobalData.getInfoFileContent(fileName) : null;
            string content;
            if (infoFile != null && infoFile.TryGetValue((string)lbCaptions.SelectedItem, out content))
            {
                rtbContent.Text = content;
            }
            else
            {
                rtbContent.Text = "";
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            if (nextOrBeforeCodeChange != null)
            {
                nextOrBeforeCodeChange(GlobalData.getBeforeStockId(stockCode), null);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (nextOrBeforeCodeChange != null)
            {
                nextOrBeforeCodeChange(GlobalData.getNextStockId(stockCode), null);
            }
        }

        private void informationForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageUp) btnBefore_Click(null, null);
            else if (e.KeyCode == Keys.PageDown) btnNext_Click(null, null);
            else if (e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// 主界面取得新代码的资讯后送回栏目表（sender）
        /// </summary>
        public void changeCodeInfoSuc(object sender, EventArgs e)
        {
            List<string> list = sender as List<string>;
            // A sender that is not a string list is ignored, as is a reply that arrives after the
            // form is disposed.
            if (list == null || IsDisposed) return;
            lableList = list;
            showCaptions();
        }
    }
}

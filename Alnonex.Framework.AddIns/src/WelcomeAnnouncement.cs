/*
 * Shows notice pages in an embedded web browser inside a borderless window that draws its own
 * frame and handles its own close, minimise and drag. showWeb works out the current notice's path.
 * OnLoad loads whatever path weilcomeFileStr holds, so that field must be set before the form is
 * shown. The paging handlers share countWelcome and nowWelcomeCount to move through
 * tradeBizUnity.welcomeFileNameList. For each step they ask GlobalData for a download by file name
 * and checksum, and use the cached copy under the welcome save directory if the download returns
 * nothing. Closing the form stores the "not again today" choice in GlobalData and writes it on a
 * pool thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using System.Threading;
using System.IO;




namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// Borderless pop-up that pages from the current welcome notice (position -1) back through the
    /// older notices in tradeBizUnity.welcomeFileNameList. Because it has no frame, it supplies its
    /// own close, minimise, drag and border painting.
    /// </summary>
    public class WelcomeAnnouncement : Form
    {
       /// <summary>
       /// 使用的页面控件的数量
       /// </summary>
        private int countWelcome = -1;
        //鼠标x，y坐标
        private Point mouseOff;
        //鼠标是否按下
        private bool leftFlag;

        //使用文件路径
        public string weilcomeFileStr = "";

        //使用总共条数
        private int nowWelcomeCount = 1;

        /// <summary>
        /// Docked at the top of hsPanel1; OnLoad and both paging handlers navigate by assigning its
        /// Url.
        /// </summary>
        public System.Windows.Forms.WebBrowser webBrowser;
        private hsPanel hsPanel1;
        private hsPanel hsPanel2;
        private hsButton hsButton1;
        private hsCheckBox hsCheckBox1;
        /// <summary>
        /// Starts disabled, because the form opens on the current notice at index -1 and nothing is
        /// newer.
        /// </summary>
        private hsButton btnNext;
        /// <summary>
        /// Starts enabled; showWeb disables it when there are no older notices.
        /// </summary>
        private hsButton btnBefore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblClose;
        /// <summary>
        /// Together with hsLabel2's slash and lbnowPage, shows the page as "current / total".
        /// </summary>
        private hsLabel lballPage;
        private hsLabel hsLabel2;
        private hsLabel lbnowPage;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose disposes it only if it was set
        /// somewhere else.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only; no page is loaded until OnLoad runs.
        /// </summary>
        public WelcomeAnnouncement()
        {
            InitializeComponent();
            
          
        }

        /// <summary>
        /// The total counts the older notices plus one for the current notice: three stored names
        /// give "共4条", and the label starts at "第1条". Count is read without a null check, so the
        /// list must already exist, which showWeb guarantees when it is called first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 总共的页面数量
            int totalWelcome = tradeBizUnity.welcomeFileNameList.Count + 1;
            lbnowPage.Text = "第" + nowWelcomeCount + "条";
            lballPage.Text = "共" + totalWelcome + "条";
            // System.Uri throws on an empty or relative string, so weilcomeFileStr must hold an
            // absolute path or URI here.
            webBrowser.Url = new System.Uri(weilcomeFileStr);
            
        }

        /// <summary>
        /// Finds the path of the current welcome page. It prefers a fresh download and falls back
        /// to the local cached copy. It returns "none" when neither exists and the user did not
        /// open the form from the notice button.
        /// </summary>
        public string showWeb()
        {
            // Only the buttons are handled at this point; a null list is replaced further down.
            if (tradeBizUnity.welcomeFileNameList == null
                || tradeBizUnity.welcomeFileNameList.Count == 0)
            {
                btnBefore.Enabled = false;
                btnNext.Enabled = false;
            }

            //显示最新公告资讯一条

            string welcomeAnnouncementPath = tradeBizUnity.rootDirectory + "\\"
                 + GlobalData.welcomeFileSavePath + "\\";
            // Creates an empty list so the paging handlers can read Count without a null check.
            if (tradeBizUnity.welcomeFileNameList == null)
            {
                tradeBizUnity.welcomeFileNameList = new List<string>();
            }
            // Makes sure the save directory exists before the cached-file check below.
            if (!Directory.Exists(welcomeAnnouncementPath))
            {
                Directory.CreateDirectory(welcomeAnnouncementPath);
            }
            /////////人工控制欢迎页面
            string filePath = tradeBizUnity.rootDirectory + "\\"
               + GlobalData.welcomeFileSavePath + "\\" + GlobalData.newWelcomeFileName; 
            // Keeps the cache path, because filePath is about to be overwritten by the download
            // result.
            string outFilePath = filePath;
            if (!File.Exists(filePath))
            {
                // No cached copy exists, so the download result is the only source.
                filePath = GlobalData.getFileByte(RequestNo.H5SDK_ENUM_FT_WELCOME_FILE); 
                if (filePath == null || filePath == "")
                {
                    // When the user asked for notices but no current welcome page exists, the
                    // first older notice is shown instead.
                    if (GlobalData.isClickGongGaoBtn)
                    { 
                        // With a null sender this runs the same step as the button: countWelcome
                        // goes from -1 to 0 and the first older notice loads straight into the
                        // browser. If the list is empty, the call only disables btnBefore. The
                        // null-or-empty filePath goes back to the caller either way.
                        btnBefore_Click(null, null);
                        return filePath;                        
                    }
                    else
                    {
                        // A sentinel that tells the caller there is nothing to display.
                        return "none";
                    }
                   
                }

            }
            else
            {
                // Even with a cached copy, a download is still tried so a newer server version
                // replaces it. The cache is used only if the download returns nothing.
                filePath = GlobalData.getFileByte(RequestNo.H5SDK_ENUM_FT_WELCOME_FILE);

                if (filePath == null || filePath == "")
                {
                    filePath = outFilePath;
                    return filePath;
                }
                else
                {
                    return filePath;
                }
            }
            // Reached only when there was no cached copy and the download returned a path.
            return filePath;
        }

        /// <summary>
        /// Close raises FormClosing, which saves the checkbox choice.
        /// </summary>
        private void hsButton1_Click(object sender, EventArgs e)
        {

            this.Close();
        }



        /// <summary>
        /// Left empty; the checkbox is read only when the form closes.
        /// </summary>
        private void hsCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nothing waits on the work item, so the write may still be running after the form has
        /// closed.
        /// </summary>
        private void editShowXML(string value)
        {
            // The "show today" setting is written on a pool thread, so closing the form does not
            // wait for the file write.
            ThreadPool.QueueUserWorkItem(state =>
            {
                tradeBizUnity.editIsTodayShow(value);
            });

        }

        /// <summary>
        /// Shows a modal warning, used when a notice download fails and there is no cached copy.
        /// </summary>
        private void showTip(string message)
        {
            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
       
        /// <summary>
        /// Moves one step older, from index countWelcome to countWelcome + 1.
        /// </summary>
        private void btnBefore_Click(object sender, EventArgs e)
        {
            //防止数组越界
            if (countWelcome >= tradeBizUnity.welcomeFileNameList.Count - 1)
            {
                // Example: with three names, index 2 is the oldest, so 2 >= 2 stops here. With an
                // empty list, -1 >= -1 disables the button on the first click.
                btnBefore.Enabled = false;
                return;
            }

            countWelcome++;
            // The guard above keeps this index between 0 and Count - 1.
            string fileName = tradeBizUnity.welcomeFileNameList[countWelcome];
            string filePath = tradeBizUnity.rootDirectory + "\\"
              + GlobalData.welcomeFileSavePath + "\\" + fileName;
            string outFilePath = filePath;
            // The checksum is passed with the request so the server can compare it with its own
            // copy of the file.
            uint fileCRC = (uint)tradeBizUnity.getFileCRC(fileName);


            // Same order of steps as showWeb: without a cached file, the download is the only
            // source and a failure ends the step with a warning.
            if (!File.Exists(filePath))
            {
                filePath = GlobalData.getWelcomeFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, fileName, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, fileCRC);
                if (filePath == null || filePath == "")
                {
                    showTip("上一条公告下载失败，请重试！");
                    return;
                }

            }
            else
            {
                // A cached copy exists, so the download is tried first and the cache is used if
                // the download returns nothing.
                filePath = GlobalData.getWelcomeFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, fileName, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, fileCRC);
                if (filePath == null || filePath == "")
                {
                    filePath = outFilePath;
                }
            }

            // An absolute local path passed to System.Uri becomes a file URI.
            webBrowser.Url = new System.Uri(filePath);

            // Disables the button at the oldest notice so the next click is not needed to discover
            // the end.
            if (countWelcome >= tradeBizUnity.welcomeFileNameList.Count - 1)
            {
                btnBefore.Enabled = false;
            }
            // After the increment countWelcome is at least 0, so this always re-enables the newer
            // button.
            if (countWelcome > -1)
            {
                btnNext.Enabled = true;
            }
            
            // Example: from "第1条" on the current notice, the first click shows index 0 as "第2条".
            nowWelcomeCount++;
            lbnowPage.Text = "第" + nowWelcomeCount + "条";
        }

        /// <summary>
        /// Moves one step newer. From index 0 this returns to the current welcome page at -1.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Already on the current notice, so there is nothing newer to show.
            if (countWelcome <= -1)
            {
                btnNext.Enabled = false;
                return;
            }

            // The current welcome page is reloaded from weilcomeFileStr without a download,
            // because it is not in welcomeFileNameList.
            if (countWelcome == 0)
            {
                countWelcome--;
                nowWelcomeCount--;
                lbnowPage.Text = "第" + nowWelcomeCount + "条";
                btnNext.Enabled = false;
                webBrowser.Url = new System.Uri(weilcomeFileStr);
                // countWelcome is now -1, so this enables the button whenever the list holds at
                // least one name. It must, since index 0 was just being shown.
                if (countWelcome < tradeBizUnity.welcomeFileNameList.Count - 1)
                {
                    btnBefore.Enabled = true;
                }
                else
                {
                    btnBefore.Enabled = false;
                }
            }
            else
            {
                // Moves from index k to k - 1; this branch needs k >= 1, so the new index is at
                // least 0 and valid for the lookup below.
                countWelcome--;
                nowWelcomeCount--;
                lbnowPage.Text = "第" + nowWelcomeCount + "条";
                string fileName = tradeBizUnity.welcomeFileNameList[countWelcome];
                string filePath = tradeBizUnity.rootDirectory + "\\"
                + GlobalData.welcomeFileSavePath + "\\" + fileName;
                string outFilePath = filePath;
                // Sent with the request for the same server comparison as in btnBefore_Click.
                uint fileCRC = (uint)tradeBizUnity.getFileCRC(fileName);
                if (!File.Exists(filePath))
                {
                    //查询本地没有要请求原文件
                    filePath = GlobalData.getWelcomeFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, fileName, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, fileCRC);
                    if (filePath == null || filePath == "")
                    {
                        showTip("下一条公告下载失败，请重试！");
                        return;
                    }

                }
                else
                {
                    filePath = GlobalData.getWelcomeFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, fileName, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, fileCRC);
                    if (filePath == null || filePath == "")
                    {
                        filePath = outFilePath;
                    }
                }
                // Loads either the downloaded path or the cached fallback chosen above.
                webBrowser.Url = new System.Uri(filePath);

                // Turns the older-notice button back on, since stepping newer always leaves at
                // least one older notice, unless the list is empty.
                if (countWelcome < tradeBizUnity.welcomeFileNameList.Count - 1)
                {
                    btnBefore.Enabled = true;
                }
                else
                {
                    btnBefore.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs on every close path: the close button, the close label, or any other close. The
        /// checkbox decides whether the notice appears again today, "0" meaning hide and "1"
        /// meaning show.
        /// </summary>
        private void WelcomeAnnouncement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The in-memory flag changes at once, while the file write happens later on the pool
            // thread.
            if (hsCheckBox1.Checked)
            {
                AddIns_Global_View.GlobalData.isTodayLook = false;
                editShowXML("0");//0为不显示；1显示
            }
            else
            {
                AddIns_Global_View.GlobalData.isTodayLook = true;
                editShowXML("1");
            }
        }

        /// <summary>
        /// Stands in for the missing title-bar close box; goes through the same closing path as the
        /// close button.
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stands in for the missing title-bar minimise box.
        /// </summary>
        private void label2_MouseClick(object sender, MouseEventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Draws three frames: a 1px outer edge, a light band with a 35px top strip serving as the
        /// title bar, and a 1px grey frame around the browser area. On the 754-wide form, the
        /// browser frame runs from x=7 to x=746.
        /// </summary>
        private void WelcomeAnnouncement_Paint(object sender, PaintEventArgs e)
        {
            // The outer rectangle covers the whole form, since a borderless form's Width and
            // Height match its client area.
            Rectangle rect4 = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(e.Graphics, rect4, Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,//左
          Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,//上
          Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,//右
          Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid);//下

            Rectangle frame = new Rectangle(1, 1, this.Width - 2, this.Height - 2);

            // Drawn one pixel inside the edge. The 35px top band sits behind the title label and
            // the minimise and close images.
            ControlPaint.DrawBorder(e.Graphics, frame, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid,
                    Color.FromArgb(248, 248, 248), 35, ButtonBorderStyle.Solid,
                    Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid,
                    Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid);

            // On the 453-high form the frame spans y=34 to y=440, around hsPanel1, which holds the
            // browser at (12,40).
            Rectangle frameWeb = new Rectangle(7, 34, this.Width - 15, this.Height - 47);

            ControlPaint.DrawBorder(e.Graphics, frameWeb, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,//左
          Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,//上
          Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,//右
          Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid);//下
            
        }

        /// <summary>
        /// Only the left button starts a drag.
        /// </summary>
        private void WelcomeAnnouncement_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the negated click point inside the form. Clicking at (100,20) with the
                // cursor later at screen (500,300) places the form at (400,280).
                this.mouseOff = new Point(-e.X, -e.Y);
                // MouseMove checks this flag, so the form follows the cursor only between press
                // and release.
                this.leftFlag = true;
            }
        }

        /// <summary>
        /// Fires only over the form's own surface, so dragging works from the border and title
        /// strip, not from the browser or the panels.
        /// </summary>
        private void WelcomeAnnouncement_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.leftFlag)
            {
                // Control.MousePosition is in screen coordinates, so adding the stored offset
                // gives the form's new top-left corner.
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(this.mouseOff.X, this.mouseOff.Y);
                Location = mouseSet;
            }
        }

        private void WelcomeAnnouncement_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                // Any button release ends the drag, because only the flag is checked.
                this.leftFlag = false;
            }
        }

        /// <summary>
        /// Releases the designer container if it exists, then lets the base Form dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// hsPanel1 at (12,40) holds the browser. hsPanel2 at y=397 holds the checkbox, the paging
        /// buttons, the page labels and the close button. label1, label2 and lblClose sit in the
        /// 35px title strip drawn by the Paint handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.hsPanel1 = new hsPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.hsPanel2 = new hsPanel();
            this.lballPage = new hsLabel();
            this.hsLabel2 = new hsLabel();
            this.lbnowPage = new hsLabel();
            this.btnNext = new hsButton();
            this.btnBefore = new hsButton();
            this.hsButton1 = new hsButton();
            this.hsCheckBox1 = new hsCheckBox();
            this.hsPanel1.SuspendLayout();
            this.hsPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Top;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(729, 358);
            this.webBrowser.TabIndex = 0;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.webBrowser);
            this.hsPanel1.Location = new System.Drawing.Point(12, 40);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(729, 357);
            this.hsPanel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Image = global::Alnonex.Framework.AddIns.Properties.Resources._248;
            this.label1.Location = new System.Drawing.Point(14, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "公告";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Image = global::Alnonex.Framework.AddIns.Properties.Resources.min;
            this.label2.Location = new System.Drawing.Point(706, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 15);
            this.label2.TabIndex = 19;
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label2_MouseClick);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.SystemColors.Control;
            this.lblClose.Image = global::Alnonex.Framework.AddIns.Properties.Resources.close;
            this.lblClose.Location = new System.Drawing.Point(726, 8);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 18;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // hsPanel2
            // 
            this.hsPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.hsPanel2.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources._248;
            this.hsPanel2.Controls.Add(this.lballPage);
            this.hsPanel2.Controls.Add(this.hsLabel2);
            this.hsPanel2.Controls.Add(this.lbnowPage);
            this.hsPanel2.Controls.Add(this.btnNext);
            this.hsPanel2.Controls.Add(this.btnBefore);
            this.hsPanel2.Controls.Add(this.hsButton1);
            this.hsPanel2.Controls.Add(this.hsCheckBox1);
            this.hsPanel2.CustomTheme = false;
            this.hsPanel2.Location = new System.Drawing.Point(9, 397);
            this.hsPanel2.Name = "hsPanel2";
            this.hsPanel2.Size = new System.Drawing.Size(736, 44);
            this.hsPanel2.TabIndex = 2;
            // 
            // lballPage
            // 
            this.lballPage.Location = new System.Drawing.Point(465, 6);
            this.lballPage.Name = "lballPage";
            this.lballPage.Size = new System.Drawing.Size(51, 32);
            this.lballPage.TabIndex = 6;
            this.lballPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel2
            // 
            this.hsLabel2.Location = new System.Drawing.Point(453, 6);
            this.hsLabel2.Name = "hsLabel2";
            this.hsLabel2.Size = new System.Drawing.Size(8, 32);
            this.hsLabel2.TabIndex = 5;
            this.hsLabel2.Text = "/";
            this.hsLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbnowPage
            // 
            this.lbnowPage.Location = new System.Drawing.Point(402, 6);
            this.lbnowPage.Name = "lbnowPage";
            this.lbnowPage.Size = new System.Drawing.Size(48, 32);
            this.lbnowPage.TabIndex = 4;
            this.lbnowPage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.CustomTheme = false;
            this.btnNext.Enabled = false;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(316, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 32);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一条";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBefore
            // 
            this.btnBefore.BackColor = System.Drawing.Color.Transparent;
            this.btnBefore.CustomTheme = false;
            this.btnBefore.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnBefore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBefore.Location = new System.Drawing.Point(211, 6);
            this.btnBefore.Name = "btnBefore";
            this.btnBefore.Size = new System.Drawing.Size(80, 32);
            this.btnBefore.TabIndex = 2;
            this.btnBefore.Text = "上一条";
            this.btnBefore.UseVisualStyleBackColor = false;
            this.btnBefore.Click += new System.EventHandler(this.btnBefore_Click);
            // 
            // hsButton1
            // 
            this.hsButton1.BackColor = System.Drawing.Color.Transparent;
            this.hsButton1.CustomTheme = false;
            this.hsButton1.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.hsButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButton1.Location = new System.Drawing.Point(601, 6);
            this.hsButton1.Name = "hsButton1";
            this.hsButton1.Size = new System.Drawing.Size(80, 32);
            this.hsButton1.TabIndex = 1;
            this.hsButton1.Text = "关闭";
            this.hsButton1.UseVisualStyleBackColor = false;
            this.hsButton1.Click += new System.EventHandler(this.hsButton1_Click);
            // 
            // hsCheckBox1
            // 
            this.hsCheckBox1.Location = new System.Drawing.Point(8, 11);
            this.hsCheckBox1.Name = "hsCheckBox1";
            this.hsCheckBox1.Size = new System.Drawing.Size(99, 24);
            this.hsCheckBox1.TabIndex = 0;
            this.hsCheckBox1.Text = "今日不再显示";
            this.hsCheckBox1.UseVisualStyleBackColor = false;
            this.hsCheckBox1.CheckedChanged += new System.EventHandler(this.hsCheckBox1_CheckedChanged);
            // 
            // WelcomeAnnouncement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(754, 453);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.hsPanel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.hsPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WelcomeAnnouncement";
            this.Text = "公告信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WelcomeAnnouncement_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WelcomeAnnouncement_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WelcomeAnnouncement_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WelcomeAnnouncement_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WelcomeAnnouncement_MouseUp);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

       
    }

   
}

/*
 * Shows the files to be updated and, when the update button is clicked, downloads each one in
 * chunks over the shared session into a local temp folder, updating a progress bar, a KB label and
 * a per-file log in the text box. The constructor fills the text box from UpdateData.Upfilelist,
 * and btnUpdate_Click then walks the same list, reusing one request message per file and following
 * the offset and remaining length returned by each reply until nothing remains. Failed requests
 * are retried a few times before the user is asked whether to go on. When the byte total equals
 * UpdateData.AllSize the user may restart through a launcher in the application folder. The
 * remaining handlers draw the borderless frame and let the window be dragged, minimized, hidden to
 * the tray or closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alnonex.H5.SDK;
using Alnonex.Framework.EvviTor;

namespace AddIns_Global_View
{
    public partial class UpdateForm : Form
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();//声明ReleaseCapture方法
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        //阴影
        private const int CS_DropSHADOW = 0x20000;
        private const int GCL_STYLE = (-26);

        /// <summary>
        /// Lists only the part of each path after its last backslash, one per line, so
        /// "pkg\bin\a.dll" shows as "a.dll". The caret is moved to the end so the box scrolls to
        /// the last name.
        /// </summary>
        public UpdateForm()
        {
            InitializeComponent();
            List<string> filelist = new List<string>();
            string showfilename = "";
            for (int i = 0; i < UpdateData.Upfilelist.Count; i++)
            {
                showfilename += UpdateData.Upfilelist[i].Substring((UpdateData.Upfilelist[i].LastIndexOf("\\") + 1)) + "\n";
            }
            richTextBox1.Text = showfilename;
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            richTextBox1.ScrollToCaret();
            label3.Text = "本次更新共计：" + UpdateData.Upfilelist.Count + "个文件需要更新";
        }

        #region 窗口类样式
        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        #endregion

        /// <summary>
        /// Minimizes the window and removes it from the taskbar, leaving the tray icon as its only
        /// visible sign.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)//托盘隐藏
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.ntiTaskIcon.Visible = true;
        }

        /// <summary>
        /// Runs the whole download synchronously inside the click handler on the UI thread, which
        /// is why the progress controls are refreshed explicitly below. The update button is
        /// disabled first so a second run cannot be started.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            btnUpdate.Enabled = false;
            btnHide.Enabled = true;
            btnCancel.Enabled = true;
            prgAllFile.Maximum = 100;
            prgAllFile.Value = 0;
            prgAllFile.Step = 5;
            // Holds the percentage for the progress bar, not a byte count.
            long size = 0;//计算的文件大小
            long downloadedSize = 0;//下载完成的大小
            List<string> filead = new List<string>();
            List<string> byname = new List<string>();
            string hasdownfile = "";
            ISession session = GlobalData.GetSessioninfo();
            string absolutepath;//内网路径
            string wabsolutepath;//外网路径
            string relativepath;//相对路径
            string filename; //文件名
            byte[] filedata;//下载的文件二进制数据
            ulong offset;
            uint len;
            uint saveLen;
            bool sliceOk = true;//分片是否下载成功
            long fileStartSize = 0;//当前文件开始下载前已完成的大小
            // n counts the remaining retries of a file's first request and m those of a failing
            // chunk request. Both start at 3 and are reset after a file completes.
            int n = 3;
            int m = 3;
            string loginfo = "";
            try
            {
                for (int i = 0; i < UpdateData.Upfilelist.Count; i++)
                {
                    sliceOk = true;
                    // Remembers the running total before this file so that a failed file's partial
                    // bytes can be taken back out.
                    fileStartSize = downloadedSize;
                    byname.Add(UpdateData.Upfilelist[i].Substring((UpdateData.Upfilelist[i].LastIndexOf("\\") + 1)));//文件名带后缀
                    filead.Add(Path.GetDirectoryName(UpdateData.Upfilelist[i]));//文件所在目录
                    // Example: "pkg\bin\a.dll" gives "pkg\bin" plus "\a.dll". Cutting at the first
                    // backslash then drops the leading segment and leaves "\bin\a.dll". Entries
                    // need at least one backslash, otherwise Substring throws and the catch below
                    // ends the download.
                    relativepath = Path.GetDirectoryName(UpdateData.Upfilelist[i]) + UpdateData.Upfilelist[i].Substring((UpdateData.Upfilelist[i].LastIndexOf("\\")));
                    filename = UpdateData.Upfilelist[i].Substring((UpdateData.Upfilelist[i].LastIndexOf("\\") + 1));
                    var loc = relativepath.IndexOf("\\");
                    relativepath = relativepath.Substring(loc);
                    // The same relative part is joined to TEMP_PATH as the local save path and to
                    // WTEMP_PATH as the name sent in the request. Both use forward slashes.
                    absolutepath = (UpdateData.TEMP_PATH + relativepath).Replace("\\", "/");
                    wabsolutepath = (UpdateData.WTEMP_PATH + relativepath).Replace("\\", "/");
                    // Rejects any entry whose resolved save path leaves TEMP_PATH, for example
                    // through ".." segments. The exception lands in the catch below and stops the
                    // whole download.
                    if (!IsInsideFolder(UpdateData.TEMP_PATH, absolutepath))
                    {
                        throw new InvalidDataException("文件路径超出下载目录：" + UpdateData.Upfilelist[i]);
                    }
                    loginfo = "下载文件名：" + filename + "下载保存路径：" + absolutepath + "下载目录" + wabsolutepath;
                    GlobalData.WriteLogToFile(loginfo);
                    // The first request names the remote file and asks for up to DOWM_MAX bytes
                    // without setting an offset. SyncCall waits up to 5000 ms for the reply.
                    IHsCommMessage SendMSG = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
                    SendMSG.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, 0);
                    SendMSG.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(wabsolutepath, 0);
                    SendMSG.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(UpdateData.DOWM_MAX, 0);
                    IHsCommMessage RetMSG = new HsCommMessage();
                    session.SyncCall(SendMSG, RetMSG, 5000);
                    // A failed request decrements i so that, after the loop's own increment, the
                    // same entry is requested again. After three failures the user is asked: OK
                    // grants three more tries and Cancel closes the form.
                    if (!GlobalData.SendSDK(RetMSG))
                    {
                        loginfo = "下载文件" + filename + "失败，重新下载中";
                        GlobalData.WriteLogToFile(loginfo);
                        GlobalData.ErrorInfo();
                        n--;
                        i--;
                        if (n == 0)
                        {
                            if (MessageBox.Show(filename + "下载失败，是否重新下载？", "下载提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                n = 3;
                                continue;
                            }
                            else
                            {
                                this.Close();
                                return;
                            }
                        }
                        continue;
                    }
                    filedata = RetMSG.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
                    offset = RetMSG.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                    // len in the reply is the number of bytes still left after this chunk, and
                    // offset is where the next chunk starts.
                    len = RetMSG.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                    if (filedata == null)
                    {
                        break;
                    }
                    saveLen = (uint)filedata.Length;
                    // The first chunk's length plus the remaining length must equal the expected
                    // size. For example, 1024 bytes received and 1976 remaining match "3000". The
                    // sum is compared as a string, so FileSize entries must be plain decimal
                    // digits. On OK, i-- repeats the same file.
                    if (UpdateData.FileSize[i] != Convert.ToString((saveLen + len)))
                    {
                        if (MessageBox.Show(filename + "文件下载解析失败，是否重新下载？", "下载提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            loginfo = filename + "文件下载大小不匹配";
                            GlobalData.WriteLogToFile(loginfo);
                            i--;
                            continue;
                        }
                        else
                        {
                            Close();
                            return;
                        }
                    }
                    if (filedata == null)
                    {
                        break;
                    }
                    string path = Path.GetDirectoryName(absolutepath);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // FileMode.Create truncates any existing file, so a retried file is rewritten
                    // from its first byte.
                    FileStream outfile = new FileStream(absolutepath, System.IO.FileMode.Create);
                    StreamWriter sw = new StreamWriter(outfile, Encoding.GetEncoding("GBK"));
                    outfile.Write(filedata, 0, filedata.Length);
                    loginfo = filename + "第一次下载成功";
                    GlobalData.WriteLogToFile(loginfo);
                    string m_folderPath = Path.GetDirectoryName(absolutepath);//获取文件目录
                    if (!Directory.Exists(m_folderPath))//如果目录不存在则创建相应目录
                    {
                        Directory.CreateDirectory(m_folderPath);
                    }
                    downloadedSize = downloadedSize + Convert.ToInt64(filedata.Length);
                    // Integer percentage of the whole update. For example, 512000 of 2048000 bytes
                    // gives 25, and the label reads "500KB\2000KB". Both divisions truncate.
                    size = downloadedSize * 100 / UpdateData.AllSize;
                    lblProgress.Text = downloadedSize / 1024 + "KB\\" + UpdateData.AllSize / 1024 + "KB";
                    lblProgress.Refresh();
                    prgAllFile.Value = Convert.ToInt32(size);
                    loginfo = "文件偏移" + len;
                    GlobalData.WriteLogToFile(loginfo);
                    // Each pass sends back the offset from the previous reply and stops once a
                    // reply reports nothing left. A failed chunk leaves offset unchanged, so the
                    // same chunk is asked for again. After three failures the file is marked
                    // failed.
                    while (len != 0)
                    {
                        loginfo = "分片偏移" + len;
                        GlobalData.WriteLogToFile(loginfo);
                        SendMSG.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).SetInt64(offset, 0);
                        loginfo = "求情偏移";
                        GlobalData.WriteLogToFile(loginfo);
                        SendMSG.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(UpdateData.DOWM_MAX, 0);
                        loginfo = "求情分片信息";
                        GlobalData.WriteLogToFile(loginfo);
                        session.SyncCall(SendMSG, RetMSG, 5000);
                        loginfo = "分片发送";
                        GlobalData.WriteLogToFile(loginfo);
                        if (!GlobalData.SendSDK(RetMSG))//出现错误退出解析
                        {
                            GlobalData.ErrorInfo();
                            loginfo = filename + "分片下载失败，重新下载";
                            GlobalData.WriteLogToFile(loginfo);
                            m--;
                            if (m == 0)
                            {
                                // Steps i back so that an OK at the failure prompt below retries
                                // this same file.
                                i--;
                                m = 3;
                                sliceOk = false;
                                break;
                            }
                        }
                        else
                        {
                            loginfo = "分片发送成功";
                            GlobalData.WriteLogToFile(loginfo);
                            filedata = RetMSG.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
                            len = RetMSG.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                            offset = RetMSG.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                            loginfo = "解析数据下载" + filedata.Length + "文件偏移" + len + "剩余fileOffset" + offset;
                            GlobalData.WriteLogToFile(loginfo);
                            outfile.Write(filedata, 0, filedata.Length);
                            downloadedSize = downloadedSize + Convert.ToInt64(filedata.Length);
                            size = downloadedSize * 100 / UpdateData.AllSize;
                            prgAllFile.Value = Convert.ToInt32(size);
                            lblProgress.Text = downloadedSize / 1024 + "KB\\" + UpdateData.AllSize / 1024 + "KB";
                            lblProgress.Refresh();
                            System.Threading.Thread.Sleep(10);
                            loginfo = filename + "文件分片下载成功";
                            GlobalData.WriteLogToFile(loginfo);
                        }
                    }
                    sw.Close();
                    outfile.Close();
                    loginfo = "文件关闭成功";
                    GlobalData.WriteLogToFile(loginfo);
                    // A file counts as complete only when the last reply reported no remaining
                    // bytes and no chunk gave up.
                    if ((len == 0) && sliceOk)
                    {
                        hasdownfile = hasdownfile + byname[i] + "   下载完成\n";
                        richTextBox1.Text = hasdownfile;
                        richTextBox1.SelectionStart = richTextBox1.TextLength;
                        richTextBox1.ScrollToCaret();
                        richTextBox1.Refresh();
                        System.Threading.Thread.Sleep(100);
                        n = 3;
                        m = 3;
                        loginfo = filename + "下载成功";
                        GlobalData.WriteLogToFile(loginfo);
                    }
                    else
                    {
                        // On OK the partial file is deleted and downloadedSize is rolled back to
                        // fileStartSize, so the retried file is not counted twice in the total or
                        // the progress bar.
                        if (MessageBox.Show(filename + "下载失败，是否重新下载？", "下载提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            if (File.Exists(absolutepath))
                            {
                                File.Delete(absolutepath);
                            }
                            downloadedSize = fileStartSize;
                            continue;
                        }
                        else
                        {
                            Close();
                            return;
                        }
                    }
                    ((IDisposable)RetMSG).Dispose();
                    if (SendMSG != null)
                    {
                        ((IDisposable)SendMSG).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the path check above and I/O errors, is written to both
                // logs. The handler then returns with the form still open and no message shown.
                H5sdkLog h5Log = H5sdkLog.h5log;
                h5Log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + ex);
                GlobalData.WriteLogToFile(ex.ToString());
                return;
            }
            // Success is judged only by the byte total matching AllSize. Any mismatch, including
            // one caused by a reply without data, is reported as a failure and closes the form.
            if (UpdateData.AllSize == downloadedSize)
            {
                if (MessageBox.Show("下载完成，是否重新启动？", "下载提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Launches Updatedemo.exe from the application's own folder, then exits this
                    // application.
                    string locExe = Application.StartupPath + "\\Updatedemo.exe";
                    System.Diagnostics.Process.Start(locExe);
                    Application.Exit();
                }
            }
            else
            {
                MessageBox.Show("下载更新包失败！");
                loginfo = "已下载大小： " + downloadedSize + "文件总大小:" + UpdateData.AllSize;
                GlobalData.WriteLogToFile(loginfo);
                Close();
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks that the target begins with the base folder.
        /// The "/" appended to the base stops a sibling from passing, so "C:\tmp2\x.dll" is not
        /// treated as inside "C:\tmp". Case is ignored in the comparison.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string baseFull = Path.GetFullPath((baseDir ?? "") + "/");
            string target = Path.GetFullPath(path);
            return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        private void btnCancel_Click(object sender, EventArgs e)//取消下载
        {
            this.Close();
        }

        /// <summary>
        /// Paints three nested frames. The first is a 1-pixel outer border. The second is a
        /// background-colored band 7 pixels wide, with a 35-pixel top covering the title area. The
        /// third is a 1-pixel gray frame around the content. For a 400x300 form, the gray frame
        /// sits at (7,34) and measures 385x253.
        /// </summary>
        private void UpdateForm_Paint(object sender, PaintEventArgs e)//白色主窗体
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(e.Graphics, rect,
                Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid);
            Rectangle rect1 = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
            ControlPaint.DrawBorder(e.Graphics, rect1,
                Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid,
                Color.FromArgb(248, 248, 248), 35, ButtonBorderStyle.Solid,
                Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid,
                Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid);
            Rectangle rect2 = new Rectangle(7, 34, this.Width - 15, this.Height - 47);
            ControlPaint.DrawBorder(e.Graphics, rect2,
                Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid,
                Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid);
        }

        private void lblClose_Click(object sender, EventArgs e)//关闭窗口
        {
            this.Close();
        }

        private void label2_Click(object sender, EventArgs e)//窗口最小化
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Negated press point in client coordinates, added to the cursor's screen position while
        /// dragging.
        /// </summary>
        private Point mouseOff;//鼠标移动位置变量

        /// <summary>
        /// True only between a left-button press and its release, and shared by the form's and the
        /// title label's drag handlers.
        /// </summary>
        private bool leftFlag;//标签是否为左键

        /// <summary>
        /// The form has no border, so its client origin is the window's top-left corner. Setting
        /// Location to the cursor's screen position plus mouseOff keeps the grabbed point under the
        /// cursor. A press at (40,10) followed by the cursor reaching (500,300) moves the window to
        /// (460,290).
        /// </summary>
        private void UpdateForm_MouseDown(object sender, MouseEventArgs e)//鼠标按下
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mouseOff = new System.Drawing.Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }

        private void UpdateForm_MouseMove(object sender, MouseEventArgs e)//鼠标移动
        {
            if (leftFlag)
            {
                Point panelPosition = System.Windows.Forms.Control.MousePosition;
                panelPosition.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = panelPosition;
            }
        }

        private void UpdateForm_MouseUp(object sender, MouseEventArgs e)//鼠标松开
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }

        /// <summary>
        /// Same drag logic as the form's handlers, started from the title label and sharing
        /// mouseOff and leftFlag with them. The offsets taken here are relative to the label.
        /// </summary>
        private void hsLabel5_MouseDown(object sender, MouseEventArgs e)//标题栏鼠标按下
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mouseOff = new System.Drawing.Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }

        private void hsLabel5_MouseMove(object sender, MouseEventArgs e)//标题栏鼠标移动
        {
            if (leftFlag)
            {
                Point panelPosition = System.Windows.Forms.Control.MousePosition;
                panelPosition.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = panelPosition;
            }
        }

        private void hsLabel5_MouseUp(object sender, MouseEventArgs e)//标题栏鼠标松开
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }
    }
}

/*
 * A borderless status dialog whose constructor fills labels with the working directory, product
 * version and start time. It also lists market-data endpoints from GlobalData's ipList and
 * portList, and shows the connection state of the market session and of the optional trade
 * handler. Picking an endpoint writes GlobalData.loginIp and loginPort, then calls Modifysession.
 * The communication-settings button edits the trade handler's configuration in a modal dialog and
 * saves it. With no title bar, the form paints its own frame, and its mouse down, move and up
 * handlers share mouseOff and leftFlag to let the user drag it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AddIns_Global_View;
using System.IO;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Client
{
    /// <summary>
    /// 系统状态窗体
    /// </summary>    
    public partial class SystemStatus : Form
    {
        /// <summary>
        /// Stays null when the constructor receives null, and button_sz_Click then returns without
        /// doing anything.
        /// </summary>
        T2DataHandler t2 = null;

        /// <summary>
        /// 系统状态构造，传入交易连接
        /// </summary>
        /// <param name="t2"></param>
        public SystemStatus(T2DataHandler t2)
        {
            InitializeComponent();
            if (t2 != null)
            {
                this.t2 = t2;
            }

            

            #region 状态栏数据赋值

            this.label_lj.Text = Directory.GetCurrentDirectory();
            Version version = new Version(System.Windows.Forms.Application.ProductVersion);
            this.label_bb.Text = "行情客户端" + " V" + System.Convert.ToString(version);
            this.label_sj.Text = SysTime.StartTime.ToString();
            // ipList and portList are read by the same index, so portList needs at least as many
            // entries as ipList; for example "host" with port 8000 adds the item "host:8000".
            for (int i = 0; i < GlobalData.ipList.Count; i++)
            {
                string strIP = GlobalData.ipList[i];
                int port = GlobalData.portList[i];
                comboBoxHq.Items.Add(strIP + ":" + port);
            }

            if (!GlobalData.session.Connected)
            {
                this.comboBoxHq.Text = "未连接";
            }
            else
            {
                this.comboBoxHq.Text = GlobalData.loginIp + ":" + GlobalData.loginPort + ":已连接";
            }

            // Tests the parameter rather than the field; both hold the same value, since the field
            // is only assigned when the parameter is non-null.
            if (t2 == null || !(t2.Connected))
            {
                this.cmbTrade.Text = "未连接";
            }

            else
            {
                this.cmbTrade.Text = t2.ServerAddress + ":已连接";
            }
            #endregion

           

        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_qx_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 通讯设置点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_sz_Click(object sender, EventArgs e)
        {
            if (t2 == null) return;
            T2Configuration configuration = t2.Configuration;
            // SaveConfiguration runs once the modal dialog closes, however the dialog was closed.
            T2newConfig T2C=new T2newConfig(ref configuration);
            T2C.ShowDialog();
            t2.SaveConfiguration();
        }

        private void comboBoxHq_SelectedValueChanged(object sender, EventArgs e)
        {
            // Expects "ip:port" text, the form of the list items; "host:8000" yields loginIp
            // "host" and loginPort 8000.
            String b = comboBoxHq.Text;
            string[] Ips = b.Split(':');
            GlobalData.loginIp = Ips[0];
            GlobalData.loginPort =(ushort) (Convert.ToUInt16(Ips[1]));
            GlobalData.Modifysession();
            if (GlobalData.GetSessioninfo() != null)
            {
                comboBoxHq.Text = "";
            }
        }

        private void SystemStatus_Paint(object sender, PaintEventArgs e)
        {
            // Three layers are drawn. First a 1-pixel outer frame in GlobalData.backColor. Then a
            // light band 7 px wide at the left, right and bottom, and 35 px at the top under the
            // title area. Last, a 1-pixel grey box from (7,34) around the content, which at
            // 500×338 measures 485×291.
            Rectangle rr1 = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(e.Graphics, rr1, GlobalData.backColor, 1, ButtonBorderStyle.Solid, GlobalData.backColor, 1, ButtonBorderStyle.Solid, GlobalData.backColor, 1, ButtonBorderStyle.Solid, GlobalData.backColor, 1, ButtonBorderStyle.Solid);

            Rectangle rr = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
            ControlPaint.DrawBorder(e.Graphics, rr, System.Drawing.Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(248, 248, 248), 35, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid);

            Rectangle table = new Rectangle(7, 34, this.Width - 7 - 8, this.Height - 34 - 13);
            ControlPaint.DrawBorder(e.Graphics, table, System.Drawing.Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, System.Drawing.Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid);
            
        }

        private void label3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        Point mouseOff;//鼠标移动位置变量
        bool leftFlag;//标签是否为左键
        private void label2_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void SystemStatus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the negated cursor position within the form, so that MouseMove keeps the
                // grabbed point under the cursor; pressing at (20,10) and moving to screen point
                // (300,200) puts the form at (280,190).
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }

        private void SystemStatus_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = mouseSet;

            }
        }

        private void SystemStatus_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the drag, so later moves no longer reposition the form.
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }
    }
}

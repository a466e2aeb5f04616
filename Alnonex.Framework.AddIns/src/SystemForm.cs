/*
 * A dialog that loads the values of tradeSystemPara into a system page and a button page, and
 * notes through change handlers which page the user touched. On OK it copies back only the touched
 * pages' values and then saves them. The checked toolbar buttons are also saved as their own list
 * through editTradeBtnXML, and Cancel writes nothing.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using AddIns_Global_View;

    /// <summary>
    /// 系统设置：系统参数（锁屏时间、跑马灯速度、各项提示）和工具栏按钮。确定后写回 tradeSystemPara 并保存
    /// （tradeBizUnity.editSystemParamXML）；isClickSystemPanel / isClickButtonPanel 说明哪一页改动过。
    /// </summary>
    public class SystemForm : Form
    {
        public bool isClickButtonPanel = false;
        public bool isClickSystemPanel = false;

        private TabControl tabControl;
        private NumericUpDown nudLockTime;
        private NumericUpDown nudPaoMaDengTime;
        private CheckBox cbExitTip;
        private CheckBox cbClearInfo;
        private CheckBox cbCancleTip;
        private CheckBox cbOperationTip;
        private CheckBox cbAddSelfCheck;
        private CheckBox cbDoubleClickHold;
        private CheckBox cbUseKeyBoard;
        private CheckedListBox clbButtons;

        public SystemForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each control gets its stored value before its handler is attached, so building the form
        /// leaves both flags false. Stored numbers are clamped into the controls' ranges, because a
        /// Value outside Minimum..Maximum throws: a lockTime of 900 shows as 600, and a
        /// paoMaDengTime of 0 shows as 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            TabPage systemPage = new TabPage("系统设置");
            TabPage buttonPage = new TabPage("按钮设置");
            this.nudLockTime = new NumericUpDown();
            this.nudPaoMaDengTime = new NumericUpDown();
            this.cbExitTip = new CheckBox();
            this.cbClearInfo = new CheckBox();
            this.cbCancleTip = new CheckBox();
            this.cbOperationTip = new CheckBox();
            this.cbAddSelfCheck = new CheckBox();
            this.cbDoubleClickHold = new CheckBox();
            this.cbUseKeyBoard = new CheckBox();
            this.clbButtons = new CheckedListBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.SuspendLayout();

            Label lbLock = new Label();
            lbLock.Text = "无操作锁屏（分钟）：";
            lbLock.Location = new Point(12, 16);
            lbLock.Size = new Size(150, 20);
            this.nudLockTime.Location = new Point(170, 14);
            this.nudLockTime.Maximum = 600;
            this.nudLockTime.Value = Math.Min(600, Math.Max(0, tradeSystemPara.lockTime));
            Label lbPaoMaDeng = new Label();
            lbPaoMaDeng.Text = "公告滚动间隔（毫秒）：";
            lbPaoMaDeng.Location = new Point(12, 46);
            lbPaoMaDeng.Size = new Size(150, 20);
            this.nudPaoMaDengTime.Location = new Point(170, 44);
            this.nudPaoMaDengTime.Minimum = 1;
            this.nudPaoMaDengTime.Maximum = 1000;
            this.nudPaoMaDengTime.Value = Math.Min(1000, Math.Max(1, tradeSystemPara.paoMaDengTime));
            systemPage.Controls.Add(lbLock);
            systemPage.Controls.Add(this.nudLockTime);
            systemPage.Controls.Add(lbPaoMaDeng);
            systemPage.Controls.Add(this.nudPaoMaDengTime);
            CheckBox[] boxes = new CheckBox[] { cbExitTip, cbClearInfo, cbCancleTip, cbOperationTip, cbAddSelfCheck, cbDoubleClickHold, cbUseKeyBoard };
            string[] texts = new string[] { "退出时提示", "委托后清空输入", "委托前确认", "操作提示", "买入后加入自选", "双击持仓卖出", "使用键盘精灵" };
            bool[] values = new bool[] { tradeSystemPara.isExitTip, tradeSystemPara.isClearInfo, tradeSystemPara.isCancleTip, tradeSystemPara.isOperationTip, tradeSystemPara.isAddSelfCheck, tradeSystemPara.isDoubleClickHold, tradeSystemPara.isUseKeyBoard };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = texts[i];
                boxes[i].Checked = values[i];
                boxes[i].Location = new Point(12 + (i % 2) * 170, 80 + (i / 2) * 26);
                boxes[i].Size = new Size(160, 22);
                boxes[i].CheckedChanged += new EventHandler(this.systemPanel_Changed);
                systemPage.Controls.Add(boxes[i]);
            }
            this.nudLockTime.ValueChanged += new EventHandler(this.systemPanel_Changed);
            this.nudPaoMaDengTime.ValueChanged += new EventHandler(this.systemPanel_Changed);

            this.clbButtons.Dock = DockStyle.Fill;
            this.clbButtons.CheckOnClick = true;
            if (tradeSystemPara.buttonList != null)
            {
                foreach (string button in tradeSystemPara.buttonList)
                {
                    this.clbButtons.Items.Add(button, tradeSystemPara.buttonSelectList != null && tradeSystemPara.buttonSelectList.Contains(button));
                }
            }
            this.clbButtons.ItemCheck += new ItemCheckEventHandler(this.clbButtons_ItemCheck);
            buttonPage.Controls.Add(this.clbButtons);

            this.tabControl.Location = new Point(8, 8);
            this.tabControl.Size = new Size(364, 220);
            this.tabControl.TabPages.Add(systemPage);
            this.tabControl.TabPages.Add(buttonPage);
            btnOK.Text = "确定";
            btnOK.Location = new Point(196, 236);
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(286, 236);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(380, 270);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemForm";
            this.ShowInTaskbar = false;
            this.Text = "系统设置";
            this.ResumeLayout(false);
        }

        private void systemPanel_Changed(object sender, EventArgs e)
        {
            isClickSystemPanel = true;
        }

        private void clbButtons_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            isClickButtonPanel = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (isClickSystemPanel)
            {
                tradeSystemPara.lockTime = Convert.ToInt32(nudLockTime.Value);
                tradeSystemPara.paoMaDengTime = Convert.ToInt32(nudPaoMaDengTime.Value);
                tradeSystemPara.isExitTip = cbExitTip.Checked;
                tradeSystemPara.isClearInfo = cbClearInfo.Checked;
                tradeSystemPara.isCancleTip = cbCancleTip.Checked;
                tradeSystemPara.isOperationTip = cbOperationTip.Checked;
                tradeSystemPara.isAddSelfCheck = cbAddSelfCheck.Checked;
                tradeSystemPara.isDoubleClickHold = cbDoubleClickHold.Checked;
                tradeSystemPara.isUseKeyBoard = cbUseKeyBoard.Checked;
            }
            // ItemCheck fires before the check state changes, so the checked list is read here
            // rather than in the handler.
            if (isClickButtonPanel)
            {
                List<string> selected = new List<string>();
                foreach (object item in clbButtons.CheckedItems)
                {
                    selected.Add(Convert.ToString(item));
                }
                tradeSystemPara.buttonSelectList = selected;
                tradeBizUnity.editTradeBtnXML(selected);
            }
            // The system parameters are saved even when neither page changed.
            tradeBizUnity.editSystemParamXML();
            DialogResult = DialogResult.OK;
        }
    }
}

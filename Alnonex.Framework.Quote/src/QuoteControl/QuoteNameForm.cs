/*
 * Lets the user pick and order the quote view's columns, and saves the choice to Quote.xml in the
 * current working directory. The constructor fills the right-hand list from that file and the
 * left-hand list from tradeBizUnity.quoteNameToStr. The buttons then copy checked names to the
 * right, remove checked names except seven protected ones, and move the selected name up or down.
 * Saving deletes and rewrites the file with a hidden ID entry first, and writes isShowUnit and the
 * today-show flag to the shared AddIns_Global_View objects. The borderless window is dragged by
 * tracking a mouse offset across MouseDown, MouseMove and MouseUp.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.Quote.QuoteControl
{
    public partial class QuoteNameForm : Form
    {
        #region 边框阴影
        /// <summary>
        /// Window class style bit that asks Windows to draw a drop shadow; ORed into the class
        /// style in the constructor.
        /// </summary>
        private const int CS_DropSHADOW = 0x20000;

        /// <summary>
        /// Index passed to GetClassLong/SetClassLong to read or write the window class style.
        /// </summary>
        private const int GCL_STYLE = -26;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public extern static int GetClassLong(IntPtr hwnd, int nIndex);

        #endregion
        /// <summary>
        /// Negated client coordinates of the left-click point, set in MouseDown and added to the
        /// screen cursor position in MouseMove.
        /// </summary>
        Point mouseOff;//鼠标移动位置变量
        /// <summary>
        /// True only between a left-button MouseDown and the next MouseUp; MouseMove drags the form
        /// only while it is set.
        /// </summary>
        bool leftFlag;//标签是否为左键
        #region 拖动标题栏
        #region [DllImport]
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion       
        #endregion
        public QuoteNameForm()
        {
            InitializeComponent();
            // Fills the current list from the saved file. If Quote.xml is missing from the working
            // directory, the current list starts empty.
            initCheckListBox("Quote.xml");
            initAllCheck();
            // Reads the current class style and adds the shadow bit. This changes the window
            // class, so the shadow applies to every window of that class, not just this instance.
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);
        }
        protected override void OnLoad(EventArgs e)
        {
            // Shows the stored unit-conversion setting. Setting Checked raises
            // hsCheckBox1_CheckedChanged, which writes the same value straight back.
            this.hsCheckBox1.Checked = AddIns_Global_View.tradeSystemPara.isShowUnit;
        }
        /// <summary>
        /// Handler for the button labelled "添加--&gt;": copies every checked name from the available
        /// list into the current list. Names already present are skipped, and the left-hand checks
        /// are left in place.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (CLBAllColumnName.CheckedItems.Count > 0)
            {
                for (int i = 0; i < CLBAllColumnName.CheckedItems.Count; i++)
                {
                    if (!this.CLBNowColumnName.Items.Contains(this.CLBAllColumnName.CheckedItems[i]))
                    {
                        this.CLBNowColumnName.Items.Add(this.CLBAllColumnName.CheckedItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the button labelled "&lt;--删除": removes checked names from the current list.
        /// Each of the seven protected column names stays and raises a warning instead.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (CLBNowColumnName.CheckedItems.Count > 0)
            {
                //删除选中的列名前，先将删除的列都读取之前的删除列表中，再删除当前列表中的
                List<string> tempStr = new List<string>();
                for (int j = 0; j < CLBNowColumnName.CheckedItems.Count; j++)
                {
                    // The names are copied out first because removing an item from Items also
                    // changes CheckedItems, which would shift the indexes of a loop run over it.
                    tempStr.Add((string)CLBNowColumnName.CheckedItems[j]);
                }

                for (int i = 0; i < tempStr.Count; i++)
                {
                    // Each protected name comes from getQuoteName for its key, so the comparison
                    // follows whatever display text that lookup returns. For example, if the name
                    // for DAIMAItemName is checked, it stays and one warning box appears for it.
                    if (!(tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("XUHAOItemName")) || tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("DAIMAItemName")) || tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("MINGCHENGItemName")) ||
                                        tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("MAIJIAItemName")) || tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("MAIJIAMItemName")) || tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("ZUOSHOUItemName")) || tempStr[i].Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("XIANJIAItemName"))))
                        CLBNowColumnName.Items.Remove(tempStr[i]);
                    else
                        showTip(tempStr[i] + "列不允许删除！"); 
                }
            }
        }


        private void showTip(string str)
        {
            MessageBox.Show(str, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // Writes the today-show flag back unchanged, as "1" or "0".
            AddIns_Global_View.tradeBizUnity.editIsTodayShow(AddIns_Global_View.tradeBizUnity.getIsTodayShow() ? "1" : "0");
            // hsCheckBox1_CheckedChanged has already written this value whenever the box changed,
            // so Cancel does not undo a change to it.
            AddIns_Global_View.tradeSystemPara.isShowUnit = this.hsCheckBox1.Checked;
            // The file is deleted and then rebuilt from the current list, so its order matches the
            // list's order.
            this.removeXML();
            this.writeToXML();
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void removeXML()
        {
            string directory = Directory.GetCurrentDirectory() + "/Quote.xml";
            if (File.Exists(directory))
            {
                File.Delete(directory);
            }
        }
        private void writeToXML()
        {
            string directory = Directory.GetCurrentDirectory();
            // Produces columns/column holding one name element per column, each text wrapped in
            // CDATA.
            XmlTextWriter write = new XmlTextWriter(directory + "/Quote.xml", Encoding.UTF8);
            write.Formatting = Formatting.Indented;
            write.WriteStartDocument();
            write.WriteStartElement("columns");
            write.WriteStartElement("column");

            write.WriteStartElement("name");
            // ID is always written first. initCheckListBox skips ID when reading, so it stays
            // hidden from the user but present in the file.
            write.WriteCData("ID"); //加上隐藏列表的“ID”,以供在选择含有ID能与用户选择列冲突的默认值
            write.WriteEndElement();
            for (int i = 0; i < this.CLBNowColumnName.Items.Count; i++)
            {

                write.WriteStartElement("name");
                write.WriteCData(this.CLBNowColumnName.Items[i].ToString());
                write.WriteEndElement();

            }
            write.WriteEndElement();
            write.WriteEndElement();

            write.WriteEndDocument();
            write.Flush();
            write.Close();
        }

        /// <summary>
        /// Reads name elements under each child of the columns root. Names the user must not see
        /// are dropped, and the rest go to the current list when the file is Quote.xml, otherwise
        /// to the available list. A missing file leaves the lists untouched.
        /// </summary>
        private void initCheckListBox(string XMLName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities referenced by
            // the file.
            doc.XmlResolver = null;
            String directory = Directory.GetCurrentDirectory();
            if (!File.Exists(directory + "/" + XMLName))
            {
                return;
            }
            doc.Load(directory + "/" + XMLName);
            XmlNode root = doc.SelectSingleNode("columns");
            XmlNodeList rootList = root.ChildNodes;
            foreach (XmlNode tempNode in rootList)
            {
                XmlElement xeTemp = (XmlElement)tempNode;

                XmlNodeList tempList = xeTemp.ChildNodes;
                foreach (XmlNode node in tempList)
                {
                    if ("name".Equals(node.Name))
                    {
                        if (!(node.InnerText.Equals("ID") || node.InnerText.Equals("HistoryFiveAverageTradedVolume") || node.InnerText.Equals("TradedDate")))//不添加隐藏列
                            if (XMLName.Equals("Quote.xml"))
                            {
                                this.CLBNowColumnName.Items.Add(node.InnerText);
                            }
                            else
                            {
                                this.CLBAllColumnName.Items.Add(node.InnerText);
                            }

                    }
                }


            }
        }
        private void initAllCheck()
        {


            // A null or empty map leaves the available list empty. Keys are the display names
            // added to the list, and the entry whose value is IDItemName is skipped.
            if ((AddIns_Global_View.tradeBizUnity.quoteNameToStr != null) && (AddIns_Global_View.tradeBizUnity.quoteNameToStr.Count > 0))
            {
                foreach (KeyValuePair<string, string> temp in AddIns_Global_View.tradeBizUnity.quoteNameToStr)
                {
                    if (temp.Value != "IDItemName")//读取数据源列表去除掉隐藏列ID
                    {
                        this.CLBAllColumnName.Items.Add(temp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Makes every item in the available list match the state of the select-all box.
        /// </summary>
        private void cbAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbAllCheck.Checked)
            {
                for (int i = 0; i < this.CLBAllColumnName.Items.Count; i++)
                {
                    this.CLBAllColumnName.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < this.CLBAllColumnName.Items.Count; i++)
                {
                    this.CLBAllColumnName.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Moves the selected name one place up. Index 0 or no selection (-1) does nothing. After
        /// the swap, the selection follows the moved item and that item ends checked. The displaced
        /// neighbour is unchecked again if it had not been checked before.
        /// </summary>
        private void hsButton1_Click(object sender, EventArgs e)
        {
            if (this.CLBNowColumnName.SelectedIndex > 0)
            {
                Object temp = this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex - 1];
                bool isChoose = false;
                if (this.CLBNowColumnName.GetItemCheckState(this.CLBNowColumnName.SelectedIndex - 1) == CheckState.Checked)
                {
                    isChoose = true;
                }
                this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex - 1] = this.CLBNowColumnName.SelectedItem;

                this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex] = temp;
                this.CLBNowColumnName.SelectedItem = this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex - 1];
                this.CLBNowColumnName.SetItemChecked(this.CLBNowColumnName.SelectedIndex, true);//放置上移后丢失勾选框
                if (!isChoose)
                    this.CLBNowColumnName.SetItemChecked(this.CLBNowColumnName.SelectedIndex + 1, false);//放置上移后丢失勾选框
            }
        }

        private void hsButton2_Click(object sender, EventArgs e)
        {
            // With no selection, or the last item selected, nothing moves. Otherwise the swap
            // mirrors hsButton1_Click one place downward.
            if (this.CLBNowColumnName.SelectedItems.Count == 0 || this.CLBNowColumnName.SelectedIndex < 0)
            {
               return; 
            }
            if (this.CLBNowColumnName.SelectedIndex < this.CLBNowColumnName.Items.Count - 1)
            {
                bool isChoose = false;
                Object temp = this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex + 1];
                if (this.CLBNowColumnName.GetItemCheckState(this.CLBNowColumnName.SelectedIndex + 1) == CheckState.Checked)
                {
                    isChoose = true;
                }
                this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex + 1] = this.CLBNowColumnName.SelectedItem;

                this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex] = temp;
                this.CLBNowColumnName.SelectedItem = this.CLBNowColumnName.Items[this.CLBNowColumnName.SelectedIndex + 1];
                this.CLBNowColumnName.SetItemChecked(this.CLBNowColumnName.SelectedIndex, true);//放置下移后丢失勾选框
                if (!isChoose)
                    this.CLBNowColumnName.SetItemChecked(this.CLBNowColumnName.SelectedIndex - 1, false);//放置下移后丢失勾选框
            }
        }

        private void QuoteNameForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape closes the dialog as cancelled even
            // while a list has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void QuoteNameForm_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Closes without saving Quote.xml.
        /// </summary>
        private void lblClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // label2 is hidden in the designer, so this runs only if it is made visible.
            this.WindowState = FormWindowState.Minimized;
        }

        private void QuoteNameForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The form has no border, so client coordinates match the window's origin. A click
                // at (10,5) stores (-10,-5).
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }

        private void QuoteNameForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOff.X, mouseOff.Y);
                // With the cursor at screen (300,200) and offset (-10,-5), the form moves to
                // (290,195), keeping the clicked point under the cursor.
                Location = mousePos;
            }
        }

        private void QuoteNameForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }

        private void hsCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the setting immediately, before Save is pressed.
            AddIns_Global_View.tradeSystemPara.isShowUnit = this.hsCheckBox1.Checked;
        }
    }
}

/*
 * Handles keyboard and toolbar navigation for a quote view that switches between a list panel
 * (hsPanel1 holding quotePanel1) and a chart panel (hsPanel2 holding ucQuoteEx1) that shows a time
 * or K-line chart. Key presses and the keyboard wizard pick a code and swap panels. Toolbar clicks
 * update panelFlag, buttonFlag and GlobalData.TimeKLineQuoteVisible together so all three agree on
 * the current view. Leaving a view pushes a HistoryBack entry onto historyBackList, and the back
 * click pops the newest entry to restore that view. ucQuoteEx1 reports back through SendSuccess,
 * which returns to the list, and ButtonSuccess, which carries a comma-separated request that is
 * routed to the same click handlers.
 */
namespace Alnonex.Framework.AddIns
{
    using AddIns_Global_View;
    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.AddIns.Properties;
    using Alnonex.Framework.Client;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.EvviTor;
    using Alnonex.Framework.MVP.Collections;
    using Alnonex.Framework.Quote;
    using Alnonex.Framework.Quote.QuoteControl;
    using Alnonex.Framework.UIFrame;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Return and F5 open the chart panel for the row selected in quotePanel1. Digit and letter
        /// keys open the keyboard wizard seeded with the typed character. Any other key is ignored.
        /// </summary>
        private void quotePanel1_KeyDown(object sender, KeyEventArgs e)
        {
           
            switch (e.KeyCode)
            {
                case Keys.Return:
                    {
                        // The code is read before the panels are swapped, so history records the
                        // list selection as it was when the key was pressed.
                        string code = this.quotePanel1.getSelectCode();
                        this.AddHisBack("BJP", code);
                        this.hsPanel1.Visible = false;
                        this.hsPanel2.Visible = true;
                        // Removing each handler before adding it keeps exactly one subscription
                        // however often this runs. Removing a handler that is not attached does
                        // nothing, so the first call is harmless.
                        this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                        this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                        this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                        this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                        // StockNo is assigned only when the code differs from the last one shown,
                        // so re-entering the same stock leaves ucQuoteEx1 as it is.
                        if (!this.lastStockCode.Equals(code))
                        {
                            if (this.lastStockCode == null)
                            {
                                return;
                            }
                            this.lastStockCode = code;
                            this.ucQuoteEx1.StockNo = this.lastStockCode;
                        }
                        this.ucQuoteEx1.setFocus();
                        return;
                    }
                // F5 follows the same path as Return.
                case Keys.F5:
                    {
                        string code = this.quotePanel1.getSelectCode();
                        this.AddHisBack("BJP", code);
                        this.hsPanel1.Visible = false;
                        this.hsPanel2.Visible = true;
                        this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                        this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                        this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                        this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                        if (!this.lastStockCode.Equals(code))
                        {
                            this.lastStockCode = code;
                            this.ucQuoteEx1.StockNo = this.lastStockCode;
                        }
                        this.ucQuoteEx1.setFocus();
                        return;
                    }
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                case Keys.S:
                case Keys.T:
                case Keys.U:
                case Keys.V:
                case Keys.W:
                case Keys.X:
                case Keys.Y:
                case Keys.Z:
                    {
                        // Keys.D0 to Keys.D9 stringify as "D0" to "D9", so they are mapped to bare
                        // digits. Letter names such as "A" pass through unchanged and become the
                        // wizard's starting text.
                        string keyCode = this.changeKeyCode(e.KeyCode.ToString());
                        KeyBoardForm form = new KeyBoardForm(keyCode);
                        form.keyBoardSendCodeToBJP -= new EventHandler(this.keyBoradSelect_codeBJP);
                        form.keyBoardSendCodeToBJP += new EventHandler(this.keyBoradSelect_codeBJP);
                        form.keyBoardSendCode -= new EventHandler(this.keyBoradSelect_TextChanged);
                        form.keyBoardSendCode += new EventHandler(this.keyBoradSelect_TextChanged);
                        form.StartPosition = FormStartPosition.Manual;
                        // 0xc5 is 197, so the wizard is 140 by 197 pixels.
                        form.Size = new Size(140, 0xc5);
                        // The wizard is right-aligned to quotePanel1's workspace and sits 70
                        // pixels below the point where it would bottom-align. For example, an 800
                        // by 600 workspace gives x = 800 - 140 = 660 and y = 600 - 197 + 70 = 473.
                        form.Location = new Point(this.quotePanel1.WorkSpaceRectangle.Width - form.Size.Width, (this.quotePanel1.WorkSpaceRectangle.Height - form.Size.Height) + 70);
                        form.Show();
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Called by the keyboard wizard once a stock is chosen. The choice is read from
        /// GlobalData.keyBoardSeleStockID rather than from the event arguments. An empty choice
        /// does nothing. Otherwise it opens the chart panel exactly as the Return key does.
        /// </summary>
        private void keyBoradSelect_codeBJP(object sender, EventArgs e)
        {
            string code;
            if (GlobalData.keyBoardSeleStockID != "")
            {
                code = GlobalData.keyBoardSeleStockID;
                this.AddHisBack("BJP", code);
                this.hsPanel1.Visible = false;
                this.hsPanel2.Visible = true;
                this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                if (!this.lastStockCode.Equals(code))
                {
                    this.lastStockCode = code;
                    this.ucQuoteEx1.StockNo = this.lastStockCode;
                }
                this.ucQuoteEx1.setFocus();
            }
        }

        private void keyBoardCodeSelect_SendSuccess(object sender, EventArgs e)
        {
            if (sender != null)
            {
            }
        }

        /// <summary>
        /// The keyboard wizard opens with the typed text only when it is not blank.
        /// </summary>
        private void getKeyBoard(string vlaue)
        {
            if (!string.IsNullOrWhiteSpace(vlaue))
            {
                KeyBoardForm form = new KeyBoardForm(vlaue);
                form.keyBoardSendCodeToBJP -= new EventHandler(this.keyBoradSelect_codeBJP);
                form.keyBoardSendCodeToBJP += new EventHandler(this.keyBoradSelect_codeBJP);
                form.keyBoardSendCode -= new EventHandler(this.keyBoradSelect_TextChanged);
                form.keyBoardSendCode += new EventHandler(this.keyBoradSelect_TextChanged);
                form.StartPosition = FormStartPosition.Manual;
                form.Size = new Size(140, 0xc5);
                form.Location = new Point(this.quotePanel1.WorkSpaceRectangle.Width - form.Size.Width, (this.quotePanel1.WorkSpaceRectangle.Height - form.Size.Height) + 70);
                form.Show();
            }
        }


        /// <summary>
        /// Returns from the chart panel to the list. It is subscribed to ucQuoteEx1.SendSuccess and
        /// is also called directly when the BJP button leaves a chart. quotePanel1 is marked
        /// selected, refreshed and focused.
        /// </summary>
        private void KeyDown_SendSuccess(object sender, EventArgs e)
        {
            this.hsPanel1.Visible = true;
            this.quotePanel1.Focus();
            this.hsPanel2.Visible = false;
            this.quotePanel1.IsSelected = true;
            this.quotePanel1.outRefeshData();
            this.quotePanel1.Focus();
        }

        /// <summary>
        /// Converts a Keys name to the text the wizard expects. For example "D7" gives "7", and any
        /// other name is returned as given.
        /// </summary>
        private string changeKeyCode(string keyCode)
        {
            switch (keyCode)
            {
                case "D0":
                    return "0";

                case "D1":
                    return "1";

                case "D2":
                    return "2";

                case "D3":
                    return "3";

                case "D4":
                    return "4";

                case "D5":
                    return "5";

                case "D6":
                    return "6";

                case "D7":
                    return "7";

                case "D8":
                    return "8";

                case "D9":
                    return "9";
            }
            return keyCode;
        }

        /// <summary>
        /// Sets the Tag of all five toolbar picture boxes to false, then sets only the given one to
        /// true, so at most one is marked active. Passing null leaves none marked.
        /// </summary>
        private void setButtonPic(hsPictureBox picBox)
        {
            this.hsPictureBoxBack.Tag = false;
            this.hsPictureBoxTime.Tag = false;
            this.hsPictureBoxKLine.Tag = false;
            this.hsPictureBoxBJP.Tag = false;
            this.hsPictureBoxInfo.Tag = false;
            if (picBox != null)
            {
                picBox.Tag = true;
            }
        }

        /// <summary>
        /// Works like setButtonPic for the four alternate-style buttons.
        /// </summary>
        private void setButtonImage(hsButton picBox)
        {
            this.btnBackCD.Tag = false;
            this.btnBJPCD.Tag = false;
            this.btnTimeCD.Tag = false;
            this.btnKLineCD.Tag = false;
            if (picBox != null)
            {
                picBox.Tag = true;
            }
        }

        /// <summary>
        /// Pushes a back-navigation entry. An empty stockCode is skipped, so nothing is pushed.
        /// Only "BJP" entries also save the list's selected row, first visible row and scroll
        /// count.
        /// </summary>
        private void AddHisBack(string flagBack, string stockCode)
        {
            if (stockCode != "")
            {
                HistoryBack item = new HistoryBack();
                item.backName = flagBack;
                item.backStockCode = stockCode;
                if (flagBack.Equals("BJP"))
                {
                    item.backSelectIndex = this.quotePanel1.SelectIndex;
                    item.backFirstVisibleRowIndex = this.quotePanel1.FirstVisibleRowIndex;
                    item.backDownMoveCount = this.quotePanel1.DownMoveCount;
                }
                // The count is taken before Add so that the back controls are enabled only on the
                // transition from an empty list to one entry.
                int count = this.historyBackList.Count;
                this.historyBackList.Add(item);
                if (count == 0)
                {
                    this.hsPictureBoxBack.Image = Resources.btn1;
                    this.hsPictureBoxBack.Enabled = true;
                    this.btnBackCD.BackgroundImage = Resources.newfanhui_1;
                    this.btnBackCD.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Handles requests from ucQuoteEx1.ButtonSuccess, where the sender is a comma-separated
        /// string. Field 0 names the target view. For "JPJL", field 1 is the wizard text and at
        /// least two fields are needed. Every other case reads fields 1 and 2, so at least three
        /// are needed. A sender that is not a string is ignored.
        /// </summary>
        private void ButtonDown_SendSuccess(object sender, EventArgs e)
        {
            if (sender is string)
            {
                string[] parts = (sender as string).Split(new char[] { ',' });
                // panelFlag is overwritten before the click handler runs, so the handler's own
                // panelFlag branches see the requested view. For example, "Time,..." makes
                // hsPictureBoxTime_Click take its final else branch and only close the detail
                // form.
                this.panelFlag = parts[0];
                if (this.panelFlag.Equals("Time"))
                {
                    this.hsPictureBoxTime_Click(null, null);
                }
                else if (this.panelFlag.Equals("KLine"))
                {
                    this.hsPictureBoxKLine_Click(null, null);
                }
                else if (this.panelFlag.Equals("BJP"))
                {
                    this.hsPictureBoxBJP_Click(null, null);
                }
                else if (this.panelFlag.Equals("JPJL"))
                {
                    this.getKeyBoard(parts[1]);
                    return;
                }
                // A history entry is pushed only when fields 1 and 2 are both non-empty and field
                // 2 is not "no". For example, "KLine,Time,ABC" pushes a "Time" entry for code ABC
                // after switching.
                if ((((parts[1] != null) && !parts[1].Equals("")) && ((parts[2] != null) && !parts[2].Equals(""))) && !parts[2].Equals("no"))
                {
                    this.AddHisBack(parts[1], parts[2]);
                    this.quotePanel1.Focus();
                }
            }
        }

        /// <summary>
        /// Pops the newest history entry and restores that view. With an empty history it only
        /// closes the detail form.
        /// </summary>
        private void hsPictureBoxBack_Click(object sender, EventArgs e)
        {
            int count;
            this.dealRevertImage();
            if ((count = this.historyBackList.Count) <= 0)
			{
				this.closeFenBiForm();
				return;
			}
            // The entry being popped is the last one, so the back controls are disabled now,
            // before the pop.
            if (count == 1)
            {
                this.hsPictureBoxBack.Image = Resources.btn1_0;
                this.hsPictureBoxBack.Enabled = false;
                this.btnBackCD.BackgroundImage = Resources.newfanhui;
                this.btnBackCD.Enabled = false;
            }
            HistoryBack back = this.historyBackList[count - 1];
            this.panelFlag = back.backName;
            // Restoring a "BJP" entry sets the same flags the BJP button sets (visibility 0,
            // buttonFlag 4), closes any open time or K-line info form and shows the list again.
            if (back.backName.Equals("BJP"))
            {
                GlobalData.TimeKLineQuoteVisible = 0;
                this.buttonFlag = 4;
                this.hsPictureBoxBJP.Image = Resources.btn4_1;
                this.btnBJPCD.BackgroundImage = Resources.newbaojia_1;
                if (GlobalData.isShowTimeInfoForm)
                {
                    GlobalData.closeTimeForm();
                }
                if (GlobalData.isShowKLineInfoForm)
                {
                    GlobalData.closeKLineForm();
                }
                this.setButtonPic(this.hsPictureBoxBJP);
                this.setButtonImage(this.btnBJPCD);
                this.hsPanel1.Visible = true;
                this.quotePanel1.Focus();
                this.hsPanel2.Visible = false;
                this.quotePanel1.outRefeshData();
            }
            else if (back.backName.Equals("Time") || back.backName.Equals("KLine"))
            {
                if (back.backName.Equals("Time"))
                {
                    GlobalData.TimeKLineQuoteVisible = 1;
                    this.buttonFlag = 2;
                    this.hsPictureBoxTime.Image = Resources.btn2_1;
                    this.btnTimeCD.BackgroundImage = Resources.newfenshi_1;
                    if (GlobalData.isShowTimeInfoForm)
                    {
                        GlobalData.closeTimeForm();
                    }
                    if (GlobalData.isShowKLineInfoForm)
                    {
                        GlobalData.closeKLineForm();
                    }
                    this.setButtonPic(this.hsPictureBoxTime);
                    this.setButtonImage(this.btnTimeCD);

                }
                else
                {
                    GlobalData.TimeKLineQuoteVisible = 2;
                    this.buttonFlag = 3;
                    this.hsPictureBoxKLine.Image = Resources.btn3_1;
                    this.btnKLineCD.BackgroundImage = Resources.newkxian_1;
                    if (GlobalData.isShowTimeInfoForm)
                    {
                        GlobalData.closeTimeForm();
                    }
                    if (GlobalData.isShowKLineInfoForm)
                    {
                        GlobalData.closeKLineForm();
                    }
                    this.setButtonPic(this.hsPictureBoxKLine);
                    this.setButtonImage(this.btnKLineCD);
                }
                string stockCode = back.backStockCode;
                // The chart mode and code are joined into one string. For example, a "KLine" entry
                // with code ABC gives "KLineABC".
                this.ucQuoteEx1.KLineOrTimeLine = this.panelFlag + stockCode;
                this.hsPanel1.Visible = false;
                this.hsPanel2.Visible = true;
                this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                if (!this.lastStockCode.Equals(stockCode))
                {
                    this.lastStockCode = stockCode;
                    this.ucQuoteEx1.StockNo = this.lastStockCode;
                }
                this.ucQuoteEx1.setFocus();

            }
            else
            {
                // An entry with an unrecognised name is discarded after closing the info forms.
                // This path returns without closing the detail form.
                if (GlobalData.isShowTimeInfoForm)
                {
                    GlobalData.closeTimeForm();
                }
                if (GlobalData.isShowKLineInfoForm)
                {
                    GlobalData.closeKLineForm();
                }
                this.historyBackList.RemoveAt(count - 1);
                return;
            }
            // The entry is removed only after the view is restored, because the branches above
            // read it from the list.
            this.historyBackList.RemoveAt(count - 1);
            this.closeFenBiForm();
        }

        /// <summary>
        /// Switches to the time chart. It does nothing when the quote list has no rows. Clicking
        /// again while already in time view (buttonFlag 2) only closes the detail form.
        /// </summary>
        private void hsPictureBoxTime_Click(object sender, EventArgs e)
        {
            if (this.quotePanel1.RowCollection.Count > 0)
            {
                GlobalData.TimeKLineQuoteVisible = 1;
                GlobalData.SortStockName = 0;
                GlobalData.SortStockId = 0;
                if (this.buttonFlag == 2)
                {
                    this.closeFenBiForm();
                    return;

                }
                this.dealRevertImage();
                this.buttonFlag = 2;
                // menuItemStyle chooses the toolbar style: "0" highlights the picture box and "1"
                // highlights the button. Both sets of Tags are still updated below.
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    this.hsPictureBoxTime.Image = Resources.btn2_1;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    this.btnTimeCD.BackgroundImage = Resources.newfenshi_1;
                }
                this.setButtonPic(this.hsPictureBoxTime);
                this.setButtonImage(this.btnTimeCD);
                // Coming from the list, the list selection is pushed as a "BJP" entry and the
                // chart panel opens in time mode for that code.
                if (this.panelFlag.Equals("BJP"))
                {
                    this.panelFlag = "Time";
                    string code = this.quotePanel1.getSelectCode();
                    this.AddHisBack("BJP", code);
                    this.ucQuoteEx1.KLineOrTimeLine = "Time" + code;
                    this.hsPanel1.Visible = false;
                    this.hsPanel2.Visible = true;
                    this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                    this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                    this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                    this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                    if (!this.lastStockCode.Equals(code))
                    {
                        this.lastStockCode = code;
                        this.ucQuoteEx1.StockNo = this.lastStockCode;
                    }
                    this.ucQuoteEx1.setFocus();
                }
                else if (this.panelFlag.Equals("KLine"))
                {
                    if (GlobalData.isShowKLineInfoForm)
                    {
                        GlobalData.closeKLineForm();
                    }
                    this.panelFlag = "Time";
                    string code = this.quotePanel1.getSelectCode();
                    // Coming from the K-line chart, the code currently shown by ucQuoteEx1 is
                    // pushed as a "KLine" entry. Then an F5 key press is fed to the K-line chart
                    // to make it switch over.
                    this.AddHisBack("KLine", this.ucQuoteEx1.StockNo);
                    this.ucQuoteEx1.kLineChart_KeyDown(null, new KeyEventArgs(Keys.F5));
                }
                else
                {
                    this.panelFlag = "Time";
                }
                this.closeFenBiForm();
            }
        }

        /// <summary>
        /// Mirrors hsPictureBoxTime_Click for the K-line chart: visibility 2, buttonFlag 3, and an
        /// F5 fed to the time chart when coming from the time view.
        /// </summary>
        private void hsPictureBoxKLine_Click(object sender, EventArgs e)
        {
            if (this.quotePanel1.RowCollection.Count > 0)
            {
                GlobalData.TimeKLineQuoteVisible = 2;
                GlobalData.SortStockName = 0;
                GlobalData.SortStockId = 0;

                if (this.buttonFlag == 3)
                {
                    this.closeFenBiForm();
                    return;

                }
                this.dealRevertImage();
                this.buttonFlag = 3;
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    this.hsPictureBoxKLine.Image = Resources.btn3_1;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    this.btnKLineCD.BackgroundImage = Resources.newkxian_1;
                }
                this.setButtonPic(this.hsPictureBoxKLine);
                this.setButtonImage(this.btnKLineCD);
                if (this.panelFlag.Equals("BJP"))
                {
                    this.panelFlag = "KLine";
                    string code = this.quotePanel1.getSelectCode();
                    this.AddHisBack("BJP", code);
                    this.ucQuoteEx1.KLineOrTimeLine = "KLine" + code;
                    this.hsPanel1.Visible = false;
                    this.hsPanel2.Visible = true;
                    this.ucQuoteEx1.SendSuccess -= new EventHandler(this.KeyDown_SendSuccess);
                    this.ucQuoteEx1.SendSuccess += new EventHandler(this.KeyDown_SendSuccess);
                    this.ucQuoteEx1.ButtonSuccess -= new EventHandler(this.ButtonDown_SendSuccess);
                    this.ucQuoteEx1.ButtonSuccess += new EventHandler(this.ButtonDown_SendSuccess);
                    if (!this.lastStockCode.Equals(code))
                    {
                        this.lastStockCode = code;
                        this.ucQuoteEx1.StockNo = this.lastStockCode;
                    }
                    this.ucQuoteEx1.setFocus();
                }
                else if (this.panelFlag.Equals("Time"))
                {
                    if (GlobalData.isShowTimeInfoForm)
                    {
                        GlobalData.closeTimeForm();
                    }
                    this.panelFlag = "KLine";
                    this.AddHisBack("Time", this.ucQuoteEx1.StockNo);
                    this.ucQuoteEx1.timeLineChart_KeyDown(null, new KeyEventArgs(Keys.F5));
                }
                else
                {
                    this.panelFlag = "KLine";
                }
                this.closeFenBiForm();
            }
        }

        /// <summary>
        /// Returns to the list. Unlike the chart buttons, it runs even when the list has no rows.
        /// Clicking it while already in list view (buttonFlag 4) only closes the detail form.
        /// </summary>
        private void hsPictureBoxBJP_Click(object sender, EventArgs e)
        {
            GlobalData.TimeKLineQuoteVisible = 0;
            if (this.buttonFlag == 4)
            {
                this.closeFenBiForm();
            }
            else
            {
                this.dealRevertImage();
                this.buttonFlag = 4;
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    this.hsPictureBoxBJP.Image = Resources.btn4_1;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    this.btnBJPCD.BackgroundImage = Resources.newbaojia_1;
                }
                this.setButtonPic(this.hsPictureBoxBJP);
                this.setButtonImage(this.btnBJPCD);
                string code = this.quotePanel1.getSelectCode();
                // Leaving a chart records the list's selected code under the chart's name, so Back
                // can reopen that chart, and then returns to the list through KeyDown_SendSuccess.
                if (this.panelFlag.Equals("Time"))
                {
                    if (GlobalData.isShowTimeInfoForm)
                    {
                        GlobalData.closeTimeForm();
                    }
                    this.panelFlag = "BJP";
                    // This branch prefixes "TimeLine", while the other time paths in this file
                    // prefix "Time".
                    this.ucQuoteEx1.KLineOrTimeLine = "TimeLine" + code;
                    this.AddHisBack("Time", code);
                    this.KeyDown_SendSuccess(sender, e);
                }
                else if (this.panelFlag.Equals("KLine"))
                {
                    if (GlobalData.isShowKLineInfoForm)
                    {
                        GlobalData.closeKLineForm();
                    }
                    this.panelFlag = "BJP";
                    this.ucQuoteEx1.KLineOrTimeLine = "KLine" + code;
                    this.AddHisBack("KLine", code);
                    this.KeyDown_SendSuccess(sender, e);
                    
                }
                else
                {
                    // When already in list view, only the flag is set and focus is given back to
                    // the list.
                    this.panelFlag = "BJP";
                    this.closeFenBiForm();
                    this.quotePanel1.Focus();
                    return;
                }
                this.closeFenBiForm();
            }
        }

        /// <summary>
        /// Opens the column-name dialog only while the list is shown. Any other view shows a tip
        /// asking the user to go back to the quote board first. buttonFlag 5 disables the button
        /// entirely.
        /// </summary>
        private void hsPictureBoxSet_Click(object sender, EventArgs e)
        {
            if (this.buttonFlag != 5)
            {
                if (this.panelFlag.Equals("BJP"))
                {
                    // Quote data is reloaded only when the dialog closes with OK.
                    if (new QuoteNameForm().ShowDialog().Equals(DialogResult.OK))
                    {
                        this.quotePanel1.LoadQuoteData();
                    }
                }
                else
                {
                    this.showTip("请回到报价盘界面再设置列名！");
                }
            }
        }

        /// <summary>
        /// Deletes, with their contents, the dated "info" folders under the startup directory for
        /// each of the previous 29 days. For example, on a given day i = 1 targets info followed by
        /// yesterday's yyyyMMdd date. Today's folder, and any folder 30 or more days old, is left
        /// alone.
        /// </summary>
        private void removeDir()
        {
            string startupPath = Application.StartupPath + @"\";
            for (int i = 1; i < 30; i++)
            {
                startupPath = startupPath + "info" + DateTime.Now.AddDays((double)-i).ToString("yyyyMMdd") + @"\";
                if (Directory.Exists(startupPath))
                {
                    Directory.Delete(startupPath,true);
                }
                // The path is rebuilt from the startup directory each time, so the next date is
                // not appended to the previous folder name.
                startupPath = Application.StartupPath + @"\";
            }
        }
    }
}

/*
 * Event handlers for the personal-finance view of the partial class aView: quick buy and sell from
 * the quote panel, product info and custody-reservation panels with cancellation,
 * bank-to-securities transfers in and out with their queries, the bank balance panel, the delivery
 * query, and opening an official-site address. Each left-menu handler follows one pattern. It
 * calls setBackCor, setButtunImage, setButtonTag, setTextCor and setPanelVisible, sets up the grid
 * layout, raises a panel flag and then runs its query handler. Date ranges are turned into
 * yyyyMMdd decimals before the query methods are called. Quick trades share the isLock,
 * quickTradeSaveStr and isQuickTradeBuy/Sell flags, bulk cancels share the maiDan request and
 * response counters, and transfers record their direction in payMentTrade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Microsoft.Win32;
using System.Data.SQLite;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 个人理财快速买卖

        /// <summary>
        /// Quick buy from the quote panel. With no account recorded it opens the multi-account
        /// login and does nothing else. With the view locked it queues the order and asks for the
        /// password. Otherwise it shows a modal dialog that borrows the buy panel.
        /// </summary>
        private void hsPictureBoxBUY_Click(object sender, EventArgs e)
        {

            // The account is compared as a string, so only an exact empty value sends the user to
            // login.
            if (AddIns_Global_View.GlobalData.account == "")
            {
                btnManyLoginAccount_Click(null, null);
            }
            else
            {
                //买入价
                decimal price = quotePanel1.getSellPrice();


                // A zero price means the quote panel has no usable price, so the click has no
                // effect and shows no message.
                if (price != 0)
                {
                    //证券代码
                    string securityCode = quotePanel1.getSelectCode();
                    // An invalid code ends the click silently; isLegelStockNo decides what counts
                    // as valid.
                    if (!isLegelStockNo(securityCode))
                    {
                        return;
                    }

                    //证券名称
                    string stockName = quotePanel1.getSelectCodeName();

                    //证券类型
                    string type = AddIns_Global_View.GlobalData.getCodeType(securityCode);

                    // When the view is locked, no order is sent. The order is stored in
                    // quickTradeSaveStr as "买入,price,name,code" (e.g. "买入,12.34,name,code"),
                    // and focus moves to the password box. Stock names are not escaped, so the
                    // comma-joined fields depend on the name having no comma.
                    if (isLock == true)
                    {
                        // Which handler opens the trading screen depends on isTopGuanWangBtn. Both
                        // handlers are called with null sender and args, as if their button had
                        // been clicked.
                        if (AddIns_Global_View.GlobalData.isTopGuanWangBtn)
                        {
                            //进入交易界面
                            btnTrade_Click_1(null,null);
                        }
                        else
                        {
                            //进入交易界面
                            hsButton23_Click(null, null);
                        }
                        
                       
                        // This flag is set together with quickTradeSaveStr, so the two describe
                        // the same pending quick trade.
                        isHaveQuickTrade = true;

                        quickTradeSaveStr = "买入" + "," + price + "," + stockName + "," + securityCode;

                        tbPassword.Focus();
                    }
                    else
                    {

                        // Codes of these two types get no quick-trade dialog, and the click
                        // returns without a message.
                        if (type.Equals(AddIns_Global_View.GlobalData.agreeValue) || type.Equals(AddIns_Global_View.GlobalData.marketValue))
                        {
                            return;
                        }

                        quickTradeForm frm = new quickTradeForm();

                        // Removing before adding keeps this dialog's Asyn_SendSuccess from being
                        // subscribed twice to closeFormSuccess.
                        closeFormSuccess -= new EventHandler(frm.Asyn_SendSuccess);
                        closeFormSuccess += new EventHandler(frm.Asyn_SendSuccess);
                        // These flags stay true only while the modal dialog is open and are
                        // cleared once ShowDialog returns. The sell key flag is cleared too.
                        isQuickTradeBuy = true;
                        isQuickTradeBuyKey = true;
                        frm.Text = "闪电买入";
                        if (!frm.Controls.Contains(hsPanel23Second))
                        {
                            frm.Controls.Add(hsPanel23Second);
                        }

                        // This is set before the code, name and price fields are filled and is not
                        // reset in this method.
                        isInitBuyAmount = true;

                        // The buy panel is filled after it has been moved into the dialog, so the
                        // dialog opens with code, shortened name and price already in place and
                        // the amount box focused.
                        tbInvestorBuyCode.Text = securityCode;
                        lbInvestorBuyName.Text = nameMostLeng(stockName);
                        nudInvestorBuyPrice.Value = price;
                        nudInvestorBuyAmount.Focus();

                        // 设置窗体的启动位置为Manual
                        frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        // 设置窗体居于父窗体的中心位置
                        frm.Location = new System.Drawing.Point(Convert.ToInt32((this.Width - frm.Size.Width) / 2), Convert.ToInt32((this.Height - frm.Size.Height) / 2));

                        // ShowDialog blocks, so the cleanup below runs only after the user closes
                        // the dialog.
                        frm.ShowDialog();

                        clearInvestorBuyPanel();

                        // The panel goes back into hsPanelInvestorBuy only if it is no longer
                        // there, and the buy button is re-enabled at the same moment.
                        if (!hsPanelInvestorBuy.Controls.Contains(hsPanel23Second))
                        {
                            hsPanelInvestorBuy.Controls.Add(hsPanel23Second);
                            btnInvestorBuy.Enabled = true;
                        }
                        isQuickTradeBuy = false;
                        isQuickTradeBuyKey = false;
                        isQuickTradeSellKey = false;
                    }
                }

            }

        }

        /// <summary>
        /// Quick sell, mirroring the buy handler. It has no login check, reads the price from
        /// getBuyPrice, and moves the sell panel hsPanel24Second into the dialog. When locked it
        /// opens the split container instead of calling a trade-screen handler.
        /// </summary>
        private void hsPictureBoxSELL_Click(object sender, EventArgs e)
        {
            //卖出价
            decimal price = quotePanel1.getBuyPrice();


            if (price != 0)
            {
                //证券代码
                string securityCode = quotePanel1.getSelectCode();
                if (!isLegelStockNo(securityCode))
                {
                    return;
                }

                //证券名称
                string stockName = quotePanel1.getSelectCodeName();

                //证券类型
                string type = AddIns_Global_View.GlobalData.getCodeType(securityCode);

                if (isLock == true)
                {
                    // When locked, both halves of hsSplitContainer2 are shown, but only if the
                    // second half was collapsed.
                    if (hsSplitContainer2.Panel2Collapsed)
                    {
                        hsSplitContainer2.Panel2Collapsed = false;
                        hsSplitContainer2.Panel1Collapsed = false;
                    }
                    isHaveQuickTrade = true;

                    // Same comma-joined layout as the buy order, but the first field comes from
                    // quotePanel1.quickTradeFlag instead of a fixed text.
                    quickTradeSaveStr = quotePanel1.quickTradeFlag + "," + price + "," + stockName + "," + securityCode;

                    tbPassword.Focus();
                }
                else
                {
                    if (type.Equals(AddIns_Global_View.GlobalData.agreeValue) || type.Equals(AddIns_Global_View.GlobalData.marketValue))
                    {
                        return;
                    }

                    quickTradeForm frm = new quickTradeForm();

                    // Same subscribe pattern as the buy path: the removal keeps this dialog's
                    // handler from being attached twice.
                    closeFormSuccess -= new EventHandler(frm.Asyn_SendSuccess);
                    closeFormSuccess += new EventHandler(frm.Asyn_SendSuccess);

                    isQuickTradeSell = true;
                    isQuickTradeSellKey = true;
                    frm.Text = "闪电卖出";
                    if (!frm.Controls.Contains(hsPanel24Second))
                    {
                        frm.Controls.Add(hsPanel24Second);
                    }

                    // Unlike the buy path, no isInitBuyAmount-style flag is set before the sell
                    // fields are filled.
                    tbInvestorSellCode.Text = securityCode;
                    lbInvestorSellName.Text = nameMostLeng(stockName);
                    nudInvestorSellPrice.Value = price;
                    nudInvestorSellAmount.Focus();

                    // 设置窗体的启动位置为Manual
                    frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    // 设置窗体居于父窗体的中心位置
                    frm.Location = new System.Drawing.Point(Convert.ToInt32((this.Width - frm.Size.Width) / 2), Convert.ToInt32((this.Height - frm.Size.Height) / 2));

                    frm.ShowDialog();

                    clearInvestorSellPanel();

                    if (!hsPanelInvestorSell.Controls.Contains(hsPanel24Second))
                    {
                        hsPanelInvestorSell.Controls.Add(hsPanel24Second);
                        btnInvestorSell.Enabled = true;
                    }

                    // All quick-trade flags are cleared after the dialog closes, including the buy
                    // key flag.
                    isQuickTradeSell = false;

                    isQuickTradeBuyKey = false;
                    isQuickTradeSellKey = false;

                }
            }

        }

        /// <summary>
        /// Each MouseHover/MouseLeave pair switches its control between the resource with the _1
        /// suffix while the pointer is over it and the plain resource after it leaves.
        /// </summary>
        private void hsPictureBoxBUY_MouseHover(object sender, EventArgs e)
        {
            hsPictureBoxBUY.Image = Alnonex.Framework.AddIns.Properties.Resources.topmr_1;


        }

        private void hsPictureBoxBUY_MouseLeave(object sender, EventArgs e)
        {
            hsPictureBoxBUY.Image = Alnonex.Framework.AddIns.Properties.Resources.topmr;
        }

        private void hsPictureBoxSELL_MouseHover(object sender, EventArgs e)
        {
            hsPictureBoxSELL.Image = Alnonex.Framework.AddIns.Properties.Resources.topmc_1;
        }

        private void hsPictureBoxSELL_MouseLeave(object sender, EventArgs e)
        {
            hsPictureBoxSELL.Image = Alnonex.Framework.AddIns.Properties.Resources.topmc;
        }

        private void btnManyLoginAccount_MouseHover(object sender, EventArgs e)
        {
            btnManyLoginAccount.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.dzhdl_1;
        }

        private void btnManyLoginAccount_MouseLeave(object sender, EventArgs e)
        {
            btnManyLoginAccount.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.dzhdl;
        }
        #endregion

        #region 个人理财涨幅榜、跌幅榜

        /// <summary>
        /// Empty handler: clicking a column header of dgvHoldAmount does nothing here.
        /// </summary>
        private void dgvHoldAmount_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Both radio buttons are cleared and then the clicked one is checked, so after a click
        /// exactly one of 25 and 26 is checked.
        /// </summary>
        private void hsRadioButton25_Click(object sender, EventArgs e)
        {
            hsRadioButton26.Checked = false;
            hsRadioButton25.Checked = false;
            hsRadioButton25.Checked = true;

        }

        private void hsRadioButton26_Click(object sender, EventArgs e)
        {
            hsRadioButton26.Checked = false;
            hsRadioButton25.Checked = false;
            hsRadioButton26.Checked = true;
        }
        #endregion

        #region 个人理财产品资产信息
        /// <summary>
        /// Queries custody-reservation records for the picker range. A date becomes year*10000 +
        /// month*100 + day, so comparing the decimals compares the dates. 19000101 and today's
        /// value are the fallbacks.
        /// </summary>
        private void hsButton21_Click_1(object sender, EventArgs e)
        {
            //默认取值
            decimal defaultStartTime = new decimal(19000101);
            decimal defaultEndTime = Convert.ToDecimal(System.DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpCPStartTime.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultStartTime = Convert.ToDecimal(dtpCPStartTime.Value.ToString("yyyyMMdd"));
            }
            if (!dtpCPEndTime.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultEndTime = Convert.ToDecimal(dtpCPEndTime.Value.ToString("yyyyMMdd"));
            }
            // A start later than the end shows a tip, and AppAccountQuery is not called.
            if (defaultStartTime > defaultEndTime)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            AppAccountQuery(defaultStartTime, defaultEndTime);
        }

        /// <summary>
        /// Product info is fetched only through cpProductInfoQuery, which also receives no
        /// arguments.
        /// </summary>
        private void requestProductInfo()
        {
            cpProductInfoQuery();
        }

        /// <summary>
        /// Left-menu entry for product info. The grid layout comes from group "619510", grid
        /// "dgvProductInfo", of xmlLayoutInfo and is applied before productInfoPanelGrid is raised
        /// and the request is sent.
        /// </summary>
        private void btnLeftProductInfo_Click(object sender, EventArgs e)
        {
            //顶部按钮特效
            setBackCor(btnLeftProductInfo);
            //按钮索引北方向按钮图像
            setButtunImage(null);
            //按钮数据
            setButtonTag(null);
            //文本画笔
            setTextCor(null);
            //面板可见性
            setPanelVisible(hsPanelProductInfo);


            string groupId = "619510";
            string gridId = "dgvProductInfo";
            MyGrid myGrid = xmlLayoutInfo.findGroupByName(groupId).findGridByName(gridId);
            //  表格添加布局
            addLayoutToView(dgvProductInfoView, myGrid);

            productInfoPanelGrid = true;
            //成功加载，开始请求
            requestProductInfo();

        }

        /// <summary>
        /// 预约托管
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeftAppointmentHosting_Click(object sender, EventArgs e)
        {
            //顶部按钮特效
            setBackCor(btnLeftAppointmentHosting);
            //按钮索引北方向按钮图像
            setButtunImage(null);
            //按钮数据
            setButtonTag(null);
            //文本画笔
            setTextCor(null);
            //面板可见性
            setPanelVisible(hsPanelAppointmentHosting);

            //初始化
            clearAppointmentHostingPanel();

            //初始化查询时间
            dtpCPStartTime.Value = System.DateTime.Now.AddDays(-7);

            // With AutoGenerateColumns off, the grid shows only the columns set by the saved
            // layout "619511", not one per data-source field.
            dgvAppointmentHosting.AutoGenerateColumns = false;
            // 查询表格的布局初始化
            ColumnLayoutUtility.LoadColumnLayout("619511", dgvAppointmentHosting, null);

            dgvAppointmentHosting.EnableShowRowNumber = true;

            // appPanelGrid is raised before the query. The query then reads dtpCPStartTime, which
            // was just moved back seven days, and leaves the end date as it was.
            appPanelGrid = true;
            hsButton21_Click_1(null, null);
        }

        /// <summary>
        /// Turns raw codes into display text for four columns. Each value goes through
        /// Convert.ToString to a lookup in TradeDataDic or tradeBizUnity, and FormattingApplied
        /// stops the grid from formatting it again. The checks are independent, and any other
        /// column keeps its value.
        /// </summary>
        private void dgvAppointmentHosting_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvAppointmentHosting.Columns["apply_type"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getApplyType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAppointmentHosting.Columns["apply_date"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAppointmentHosting.Columns["picking_type"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getPickingType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAppointmentHosting.Columns["appraisal_fare"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.tradeBizUnity.dealAppraisalFare(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Double-clicking a row cancels that one reservation after a yes/no prompt. Rows with
        /// apply_type "6" or "7" are refused with a tip before any prompt.
        /// </summary>
        private void dgvAppointmentHosting_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = GetSelectedRow(dgvAppointmentHosting);
            if (row == null)
            {
                return;
            }

            if (Convert.ToString(row["apply_type"]).Equals("6"))
            {
                showTip("已确权的托管记录不能取消！");
                return;
            }
            if (Convert.ToString(row["apply_type"]).Equals("7"))
            {
                showTip("申请取消的托管记录不能取消！");
                return;
            }

            // A failure in a conversion or in the send is caught. A message appears only when T2
            // reports a lost connection; otherwise the exception ends the handler silently.
            try
            {
                string title = "确定要取消预约吗？";
                if (MessageUtility.ShowTipsYesNo(title) == DialogResult.Yes)
                {
                    CancleAppointmentHostingCode(Convert.ToString(row["client_name"]), Convert.ToDecimal(row["curr_date"]), Convert.ToDecimal(row["curr_time"]),
                                             Convert.ToDecimal(row["back_amount"]), Convert.ToDecimal(row["apply_count"]), Convert.ToDecimal(row["approval_count"]),
                                             Convert.ToString(row["cancel_operator"]), Convert.ToDecimal(row["cancel_date"]), Convert.ToString(row["apply_type"]), Convert.ToString(row["apply_no"]));
                }
            }
            catch (Exception ex)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }

        }

        /// <summary>
        /// Bulk cancel of the reservations ticked in the first grid column. The user confirms once
        /// for the whole count and once more for each type-6 or type-7 row, then one request is
        /// sent per remaining row.
        /// </summary>
        private void btnCPCancle_Click(object sender, EventArgs e)
        {
            if (dgvAppointmentHosting.Rows.Count <= 0)
            {
                return;
            }

            List<int> indexList = new List<int>();
            int rows = dgvAppointmentHosting.Rows.Count;
            for (int j = 0; j < rows; j++)
            {
                // EditedFormattedValue includes a checkbox change still being edited, so a tick
                // that has not been committed yet is counted.
                if ((bool)dgvAppointmentHosting.Rows[j].Cells[0].EditedFormattedValue)
                {
                    indexList.Add(j);
                }
            }

            if (indexList.Count <= 0)
            {
                return;
            }

            int selectedCount = indexList.Count;
            if (selectedCount == 0)
            {
                return;
            }

            // The count shown is every ticked row, including type-6 and type-7 rows that will be
            // left out.
            if (MessageUtility.ShowTipsYesNo("您选中了" + selectedCount + "条记录，确定要删除吗") != DialogResult.Yes)
            {
                return;
            }

            string type = "";
            string no = "";
            // Each ticked type-6 or type-7 record asks for confirmation. Declining any one aborts
            // the whole batch before any request is sent; going on leaves that record out.
            for (int i = 0; i < selectedCount; i++)
            {
                // Type and number are read only to build the prompts; the send loop below reads
                // them again.
                type = dgvAppointmentHosting.Rows[indexList[i]].Cells["apply_type"].Value.ToString();
                no = dgvAppointmentHosting.Rows[indexList[i]].Cells["apply_no"].Value.ToString();
                if (type.Equals("6"))
                {
                    if (MessageUtility.ShowTipsYesNo("您选中的预约单号为" + no + "的记录是已确权的托管记录，不能删除！您确定要继续删除吗？") != DialogResult.Yes)
                    {
                        return;
                    }
                }
                if (type.Equals("7"))
                {
                    if (MessageUtility.ShowTipsYesNo("您选中的预约单号为" + no + "的记录是申请取消的托管记录，不能删除！您确定要继续删除吗？") != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // The request count is set and the response count reset before sending, so replies can
            // be tallied against selectedCount, less each type-6/7 row the loop below leaves out.
            maiDanRequestRemoveCount = selectedCount;
            maiDanResponseRemoveCount = 0;

            string client_name = "";
            decimal curr_date = 0;
            decimal curr_time = 0;
            decimal back_amount = 0;
            decimal apply_count = 0;
            decimal approval_count = 0;
            string cancel_operator = "";
            decimal cancel_date = 0;
            // One cancel request is sent per ticked row other than type 6 or 7, in grid order.
            for (int i = 0; i < selectedCount; i++)
            {
                // Every field is converted before the type check, so ticked type-6 and type-7 rows
                // are read too even though they are skipped.
                client_name = dgvAppointmentHosting.Rows[indexList[i]].Cells["client_name"].Value.ToString();
                curr_date = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["curr_date"].Value);
                curr_time = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["curr_time"].Value);
                back_amount = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["back_amount"].Value);
                apply_count = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["apply_count"].Value);
                approval_count = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["approval_count"].Value);
                cancel_operator = dgvAppointmentHosting.Rows[indexList[i]].Cells["cancel_operator"].Value.ToString();
                cancel_date = Convert.ToDecimal(dgvAppointmentHosting.Rows[indexList[i]].Cells["cancel_date"].Value);

                type = dgvAppointmentHosting.Rows[indexList[i]].Cells["apply_type"].Value.ToString();
                no = dgvAppointmentHosting.Rows[indexList[i]].Cells["apply_no"].Value.ToString();
                if (type.Equals("6") || type.Equals("7"))
                {
                    // Example: with 5 ticked rows, one of them type 7 and accepted at its prompt,
                    // the count starts at 5, drops to 4 here, and 4 requests are sent.
                    maiDanRequestRemoveCount--;
                    continue;
                }

                CancleAppointmentHostingCode(client_name, curr_date, curr_time, back_amount, apply_count, approval_count, cancel_operator, cancel_date, type, no);
            }
        }

        #endregion

        #region 个人理财银期转账
        #region 银证入金

        /// <summary>
        /// Enter sends a Tab keystroke, moving focus to the next control in tab order. The other
        /// KeyDown handlers that call SendKeys work the same way.
        /// </summary>
        private void cmbInBankName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Empty handler: a change of bank in the transfer-in box has no effect here.
        /// </summary>
        private void cmbInBankName_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {

        }

        private void cmbInBankAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void cmbInMoneyType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Enter in the amount box submits the transfer-in at once, as if the button had been
        /// pressed.
        /// </summary>
        private void tbInApplyAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                btnInOpr_Click(null, null);
            }
        }

        private void tbInApplyAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (0x0d) submits in KeyDown, which comes first. Only the digits 0x30–0x39,
            // backspace 0x08 and '.' 0x2e are accepted. Everything else is swallowed.
            int keyChar = e.KeyChar;
            if ((keyChar < 0x30 || keyChar > 0x39) && keyChar != 0x08 && keyChar != 0x2e)
            {
                e.Handled = true;
            }
        }

        private void tbInApplyAmount_TextChanged(object sender, EventArgs e)
        {
            decimal applyAmount = 0;
            // Empty text, text starting with '.' or text that is no number (a second '.') leaves
            // the converted amount blank.
            if (tbInApplyAmount.Text != "" && !tbInApplyAmount.Text.StartsWith(".") && decimal.TryParse(tbInApplyAmount.Text, out applyAmount))
            {
                // When the currency value in column 0 is "0", the typed amount is divided by
                // exchangeRate, so 700 with a rate of 7 shows 100. A zero rate leaves the amount
                // unchanged.
                if (cmbInMoneyType.GetValueToString(0).Equals("0"))
                {
                    if (exchangeRate != 0)
                    {
                        applyAmount = applyAmount / exchangeRate;
                    }
                }

                //入出金金额
                tbInAmount.Text = Convert.ToString(applyAmount);
            }
            else
            {
                tbInAmount.Text = "";
            }
        }

        /// <summary>
        /// The button is disabled while the fields are checked and the request is sent. Every
        /// return path and the catch enable it again. Checks run in order (bank, currency,
        /// password, amount), and the first empty field shows its tip.
        /// </summary>
        private void btnInOpr_Click(object sender, EventArgs e)
        {
            btnInOpr.Enabled = false;

            // The bank is checked through bank_no_name, shown through bank_name and sent through
            // bank_no, so all three come from the selected item.
            if (cmbInBankName.GetValueToString("bank_no_name").Equals(""))
            {
                showTip("银行名称不能为空，请重新输入！");
                btnInOpr.Enabled = true;
                return;
            }
            if (cmbInMoneyType.GetValueToString(0).Equals(""))
            {
                showTip("交易币种不能为空，请重新输入！");
                btnInOpr.Enabled = true;
                return;
            }
            if (tbInFundPassword.Text.Equals(""))
            {
                showTip("资金密码不能为空，请重新输入！");
                btnInOpr.Enabled = true;
                return;
            }
            if (tbInAmount.Text.Equals(""))
            {
                showTip("入金金额不能为空，请重新输入！");
                btnInOpr.Enabled = true;
                return;
            }

            try
            {

                string title = "银行名称：" + cmbInBankName.GetValueToString("bank_name") + "\n";
                title += "交易币种：" + cmbInMoneyType.GetValueToString(1) + "\n";
                title += "入金金额：" + tbInAmount.Text + "(元)\n";

                title += "\n\n确定要入金吗？";
                if (MessageUtility.ShowTipsYesNo(title) == DialogResult.Yes)
                {
                    // payMentTrade is set to "in" before PaymentInOperateBF is called. The
                    // outgoing path sets "out" and passes "2" instead of "1" as the fourth
                    // argument.
                    payMentTrade = "in";
                    // The amount is parsed from tbInAmount, which the TextChanged handler fills
                    // only with text that parses as a decimal.
                    PaymentInOperateBF(cmbInBankName.GetValueToString("bank_no"), cmbInMoneyType.GetValueToString(0), Convert.ToDecimal(tbInAmount.Text), "1", tbInFundPassword.Text);
                }

                // The button comes back whether the user answered yes or no.
                btnInOpr.Enabled = true;
            }
            catch (Exception ex)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                btnInOpr.Enabled = true;
            }


        }

        /// <summary>
        /// Same range check as the other queries, but a picker that yields no text leaves 0 instead
        /// of a 19000101/today fallback. "01" selects transfer-in records; the outgoing query
        /// passes "02".
        /// </summary>
        private void btnInQuery_Click(object sender, EventArgs e)
        {
            decimal defaultStartTime = 0;
            decimal defaultEndTime = 0;

            if (!dtpInStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultStartTime = Convert.ToDecimal(dtpInStartDate.Value.ToString("yyyyMMdd"));
            }
            if (!dtpInEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultEndTime = Convert.ToDecimal(dtpInEndDate.Value.ToString("yyyyMMdd"));
            }
            if (defaultStartTime > defaultEndTime)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            PaymentQueryHK(defaultStartTime, defaultEndTime, "01");
        }
        #endregion

        #region 银证出金

        private void cmbOutBnakName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void cmbOutBnakName_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {

        }

        private void cmbOutBnakAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Selecting all on entry means the next keystrokes replace the old amount.
        /// </summary>
        private void tbOutAmount_Enter(object sender, EventArgs e)
        {
            tbOutAmount.SelectAll();
        }

        private void tbOutAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                btnOutOpr_Click(null, null);
            }
        }

        private void tbOutAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (0x0d) submits in KeyDown, which comes first.
            int keyChar = e.KeyChar;
            // Accepts only digits 0x30–0x39, backspace 0x08 and '.' 0x2e, like the transfer-in
            // amount box.
            if ((keyChar < 0x30 || keyChar > 0x39) && keyChar != 0x08 && keyChar != 0x2e)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Transfer-out follows the same steps as btnInOpr_Click, but the amount is taken from
        /// tbOutAmount as typed, with no currency conversion.
        /// </summary>
        private void btnOutOpr_Click(object sender, EventArgs e)
        {
            btnOutOpr.Enabled = false;


            if (cmbOutBnakName.GetValueToString("bank_no_name").Equals(""))
            {
                showTip("银行名称不能为空，请重新输入！");
                btnOutOpr.Enabled = true;
                return;
            }
            if (cmbOutMoneyType.GetValueToString(0).Equals(""))
            {
                showTip("交易币种不能为空，请重新输入！");
                btnOutOpr.Enabled = true;
                return;
            }
            if (tbOutFundPassword.Text.Equals(""))
            {
                showTip("资金密码不能为空，请重新输入！");
                btnOutOpr.Enabled = true;
                return;
            }
            if (tbOutAmount.Text.Equals(""))
            {
                showTip("转账金额不能为空，请重新输入！");
                btnOutOpr.Enabled = true;
                return;
            }

            try
            {

                string title = "银行名称：" + cmbOutBnakName.GetValueToString("bank_name") + "\n";
                title += "交易币种：" + cmbOutMoneyType.GetValueToString(1) + "\n";
                title += "转账金额：" + tbOutAmount.Text + "(元)\n";

                title += "\n\n确定要出金吗？";
                if (MessageUtility.ShowTipsYesNo(title) == DialogResult.Yes)
                {

                    payMentTrade = "out";
                    // "2" as the fourth argument and payMentTrade "out" mark the request as
                    // outgoing.
                    PaymentInOperateBF(cmbOutBnakName.GetValueToString("bank_no"), cmbOutMoneyType.GetValueToString(0), Convert.ToDecimal(tbOutAmount.Text), "2", tbOutFundPassword.Text);
                }
                btnOutOpr.Enabled = true;
            }
            catch (Exception ex)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                btnOutOpr.Enabled = true;
            }
        }

        private void btnOutQuery_Click(object sender, EventArgs e)
        {
            decimal defaultStartTime = 0;
            decimal defaultEndTime = 0;

            if (!dtpOutStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultStartTime = Convert.ToDecimal(dtpOutStartDate.Value.ToString("yyyyMMdd"));
            }
            if (!dtpOutEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultEndTime = Convert.ToDecimal(dtpOutEndDate.Value.ToString("yyyyMMdd"));
            }
            if (defaultStartTime > defaultEndTime)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            PaymentQueryHK(defaultStartTime, defaultEndTime, "02");
        }
        #endregion

        #region 历史流水查询

        private void dtpTransStartDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void dtpTransEndDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void cmbTransType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                btnTransQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Queries transfer history for the date range and a direction code. A combo value of "00"
        /// is sent as an empty direction, and an empty combo value also stays empty.
        /// </summary>
        private void btnTransQuery_Click(object sender, EventArgs e)
        {
            decimal defaultStartTime = 0;
            decimal defaultEndTime = 0;
            string direction = "";

            if (!dtpTransStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultStartTime = Convert.ToDecimal(dtpTransStartDate.Value.ToString("yyyyMMdd"));
            }
            if (!dtpTransEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultEndTime = Convert.ToDecimal(dtpTransEndDate.Value.ToString("yyyyMMdd"));
            }
            if (!cmbTransType.GetValueToString(0).Equals(""))
            {
                direction = cmbTransType.GetValueToString(0);
                if (direction.Equals("00"))
                {
                    direction = "";
                }
            }
            if (defaultStartTime > defaultEndTime)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            PaymentHistoryQuery(defaultStartTime, defaultEndTime, direction);

        }
        #endregion
        #endregion

        #region 个人理财银行余额查询

        /// <summary>
        /// Left-menu entry for bank balances. southOrNorth is set to "north" before the panel is
        /// shown. The bank list is rebound only when bankInfoDT exists and has rows; otherwise the
        /// combo keeps its previous data source.
        /// </summary>
        private void btnLeftBankMoney1_Click(object sender, EventArgs e)
        {
            //查询标志位北方向按钮标志
            southOrNorth = "north";

            //顶部按钮特效
            setBackCor(btnLeftBankMoney1);
            //按钮索引北方向按钮图像
            setButtunImage(null);
            //按钮数据
            setButtonTag(null);
            //文本画笔
            setTextCor(null);
            //面板可见性
            setPanelVisible(hsPanelBankMoney);

            //初始化
            clearBankMoneyPanel();

            if (AddIns_Global_View.tradeBizUnity.bankInfoDT != null && AddIns_Global_View.tradeBizUnity.bankInfoDT.Rows.Count > 0)
            {
                hsLabelComboBox3.DataSource = AddIns_Global_View.tradeBizUnity.bankInfoDT;//下拉银行名称
            }


        }

        private void cmbOutMoneyType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void tbOutFundPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        private void tbInFundPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
        }

        #endregion

        #region 个人理财交割查询

        /// <summary>
        /// Left-menu entry for delivery records. It clears the panel, sets the start date seven
        /// days back, applies the layout from group "619900", grid "dgvJiaoGe", raises
        /// jiaoGePanelGrid and then runs the query with those dates.
        /// </summary>
        private void btnLeftJiaoGe_Click(object sender, EventArgs e)
        {
            //顶部按钮特效
            setBackCor(btnLeftJiaoGe);
            //按钮索引北方向按钮图像
            setButtunImage(null);
            //按钮数据
            setButtonTag(null);
            //文本画笔
            setTextCor(null);
            //面板可见性
            setPanelVisible(hsPanelJiaoGe);

            clearJiaoGePanel();
            //初始化日期
            dtpJiaoGeStartDate.Value = System.DateTime.Now.AddDays(-7);

            string groupId = "619900";
            string gridId = "dgvJiaoGe";
            MyGrid myGrid = xmlLayoutInfo.findGroupByName(groupId).findGridByName(gridId);
            //  表格添加布局
            addLayoutToView(dgvJiaoGeView, myGrid);

            jiaoGePanelGrid = true;
            btnJiaoGeQuery_Click(null, null);
        }

        /// <summary>
        /// Same yyyyMMdd range logic as hsButton21_Click_1, falling back to 19000101 and today and
        /// stopping with a tip when the start is after the end.
        /// </summary>
        private void btnJiaoGeQuery_Click(object sender, EventArgs e)
        {
            //默认取值
            decimal defaultStartTime = new decimal(19000101);
            decimal defaultEndTime = Convert.ToDecimal(System.DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpJiaoGeStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultStartTime = Convert.ToDecimal(dtpJiaoGeStartDate.Value.ToString("yyyyMMdd"));
            }
            if (!dtpJiaoGeEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                defaultEndTime = Convert.ToDecimal(dtpJiaoGeEndDate.Value.ToString("yyyyMMdd"));
            }
            if (defaultStartTime > defaultEndTime)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            JiaoGeQuery(defaultStartTime, defaultEndTime);
        }
        #endregion

        /// <summary>
        /// The address from getGuanWangURL is passed to Process.Start as it stands. Only an empty
        /// value is caught first, with a tip.
        /// </summary>
        private void btnGuanWang_Click(object sender, EventArgs e)
        {
            string guanWangURL = AddIns_Global_View.tradeBizUnity.getGuanWangURL();

            if (guanWangURL == "")
            {
                showTip("不存在官网！");
                return;
            }

           System.Diagnostics.Process.Start(guanWangURL);
        }

        private void btnGuanWang_MouseHover(object sender, EventArgs e)
        {
            btnGuanWang.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.guanwang_1;
        }


    }
  
}

/*
 * Turns grid events, button clicks and link clicks into display text, cancel requests, an
 * appointment-hosting dialog and browser navigation. The CustomColumnDisplayText handlers rewrite
 * raw cell values into readable dates, times, status names and two-decimal amounts. The cancel
 * handlers share one pattern: an optional confirmation governed by tradeSystemPara.isCancleTip,
 * then RevokeCancle for each chosen entrust_no. Before sending, isManyCancleReruest and
 * cancleDanRequestCount are set to mark the request as single or batch. Failures are caught, and a
 * message goes to sstUserInfo only when T2.Connected is false; hover handlers just swap button
 * background colors.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Resources;

using DevExpress.XtraNavBar;

using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Client;
using Alnonex.Framework.MVP;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using System.Data;
using System.Data.SQLite;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 我持有的产品
        /// <summary>
        /// Cancels the single focused row of the revoke grid; the cancel button also reaches it,
        /// passing null sender and args, which this method never reads.
        /// </summary>
        private void dgvRevokeDealView_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected there is no row to cancel, so GetFocusedDataRow is not
            // reached.
            if (dgvRevokeDealView.SelectedRowsCount <= 0)
            {
                return;
            }

            // Marks this as a one-off request, unlike the batch handlers, which set the flag to
            // true and also set a count.
            isManyCancleReruest = false;    // 设置不需要一次性做多次操作
            DataRow drFocusedRow = dgvRevokeDealView.GetFocusedDataRow();
            bool isYes = false;
            if (tradeSystemPara.isCancleTip)
            {
                isYes = MessageUtility.ShowTipsYesNo("您确定要对该记录进行撤单吗？") == DialogResult.Yes;
            }

            // Goes ahead when tips are off, or when tips are on and the user answered Yes; a No
            // with tips on skips the cancel entirely.
            if ((tradeSystemPara.isCancleTip && isYes) || tradeSystemPara.isCancleTip == false)
            {
                try
                {
                    RevokeCancle(Convert.ToString(drFocusedRow["entrust_no"]));
                }
                catch (Exception ex)
                {
                    // Only a lost T2 connection produces a user message; any other exception ends
                    // here with nothing shown.
                    if (T2.Connected == false)
                    {
                        sstUserInfo("交易通讯断开，请重新连接！");
                    }
                }
            }

        }
        #endregion

        #region 银证转账日常查询和银证转账历史查询
        /// <summary>
        /// Each FieldName test is separate, so at most one branch fires for a given cell; columns
        /// not listed keep the grid's default text.
        /// </summary>
        private void dgvPaymentHisToryQueryView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "remark")
            {
                e.DisplayText = tradeBizUnity.dealRemark(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_time")
            {
                e.DisplayText = tradeBizUnity.dealTime(Convert.ToString(e.Value));

            }
            if (e.Column.FieldName == "money_type")
            {
                e.DisplayText = TradeDataDic.getEnMoneyType(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "occur_balance")//金额
            {
                // An empty value returns early and leaves the default display text in place, so
                // Convert.ToDecimal is never given an empty string.
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // Removes every "¥" before parsing and formats with two decimals, so "¥1234.5"
                // shows as "1234.50" and "7" shows as "7.00". A non-numeric string would make
                // Convert.ToDecimal throw.
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }

        #endregion

        #region 银证转账历史查询

        /// <summary>
        /// Unlike the occur_balance branch in the handler above, this one has no empty-string or
        /// "¥" handling, so the cell value must convert directly to decimal.
        /// </summary>
        private void dgvPaymentHisToryQueryHKView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "inbktrans_status")
            {
                e.DisplayText = TradeDataDic.getInbktransStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")//发生日期
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "trans_type")//转账方式
            {
                e.DisplayText = TradeDataDic.getMoneyTransType(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "occur_balance")//金额
            {
                // Formats to two decimals, so 1500 becomes "1500.00" and 12.345 becomes "12.35".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(e.Value));
            }
        }
        #endregion

        #region "银证转账查询 --> 转入查询"

        /// <summary>
        /// Same mapping as the history grid for status, date and amount, but with no trans_type
        /// column handled.
        /// </summary>
        private void dgvPaymentQueryHK2View_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {

            if (e.Column.FieldName == "inbktrans_status")

            {
                e.DisplayText = TradeDataDic.getInbktransStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")//发生日期
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "occur_balance")//金额
            {
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(e.Value));
            }
        }

        #endregion

        #region "银证转账查询 --> 转出查询"
        /// <summary>
        /// Mirrors the handler above for the other bank-transfer query grid, with the same status,
        /// date and two-decimal amount rules.
        /// </summary>
        private void dgvPaymentQueryHK1View_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {

            if (e.Column.FieldName == "inbktrans_status")

            {

                e.DisplayText = TradeDataDic.getInbktransStatus(Convert.ToString(e.Value));

            }

            if (e.Column.FieldName == "init_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }

            if (e.Column.FieldName == "occur_balance")//金额
            {
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(e.Value));
            }
        }

        #endregion

        #region (产品认购) 产品信息列表
        /// <summary>
        /// Fields that map through TradeDataDic or tradeBizUnity get their display text replaced;
        /// the "yuyue" column only gets recolored.
        /// </summary>
        private void dgvProductInfoView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "trustee_mode")
            {

                e.DisplayText = TradeDataDic.getTrusteeMode(Convert.ToString(e.Value));

            }
            if (e.Column.FieldName == "trustee_unit")
            {

                e.DisplayText = TradeDataDic.getExchangeUnit(Convert.ToString(e.Value));

            }
            if (e.Column.FieldName == "begin_date")//认购开始日期
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "end_date")//认购结束日期
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }

            if (e.Column.FieldName == "appraisal_fare")//金额
            {
                e.DisplayText = tradeBizUnity.dealAppraisalFare(Convert.ToString(e.Value));
            }

            //预约列蓝色显示
            if (e.Column.FieldName == "yuyue")
            {
                // Setting the color on the column's AppearanceCell affects the whole column, and
                // this runs again every time one of its cells is drawn.
                e.Column.AppearanceCell.ForeColor = Color.Blue;
            }

        }
        #endregion

        #region 双击弹出预约托管界面
        //双击弹出预约托管界面
        private void dgvProductInfoView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on no row, or on a non-data row, gives null and opens nothing.
            DataRow dr = dgvProductInfoView.GetFocusedDataRow();
            if (dr == null)
            {
                return;
            }
            // Fills the dialog from the focused product row before it is shown, so the user sees
            // code, name, price and minimum amount already set.
            AppointmentHostingForm form = new AppointmentHostingForm();
            form.otc_code.Text = Convert.ToString(dr["otc_code"]);
            form.otc_name.Text = Convert.ToString(dr["otc_name"]);
            form.issue_price.Text = Convert.ToString(dr["issue_price"]);
            form.low_amount.Text = Convert.ToString(dr["low_amount"]);


            string otcfare_type = Convert.ToString(dr["otcfare_type"]);
            // When otcfare_type is "0" the trustee_fare is used as it stands; otherwise it is
            // scaled by issue_price. For example, an issue_price of 10 and a trustee_fare of 0.02
            // give 0.2.
            if (otcfare_type.Equals("0"))
            {
                //绝对值
                form.trustee_fare_unit = Convert.ToDecimal(dr["trustee_fare"]);
            }
            else
            {
                //百分比
                form.trustee_fare_unit = Convert.ToDecimal(dr["issue_price"]) * Convert.ToDecimal(dr["trustee_fare"]);


            }
            // An empty appraisal_fare leaves the form's own default untouched rather than failing
            // in Convert.ToDecimal.
            if (Convert.ToString(dr["appraisal_fare"]) != "")
            {
                form.appraisal_fare = Convert.ToDecimal(dr["appraisal_fare"]);//评级费用
            }
            form.picking_address.DataSource = AddIns_Global_View.GlobalData.addressPackingDT;

            form.StartPosition = FormStartPosition.Manual;
            // Centers the dialog using this control's size: a width of 1000 and a dialog width of
            // 400 give x = (1000 - 400) / 2 = 300, and the same applies to height.
            form.Location = new Point(Convert.ToInt32((this.Width - form.Size.Width) / 2), Convert.ToInt32((this.Height - form.Size.Height) / 2));

            // Nothing is sent unless the dialog closes with OK; a cancelled dialog ends the
            // handler.
            if (form.ShowDialog() == DialogResult.OK)
            {

                // Picking index 1 gives "02"; every other index, including nothing selected, keeps
                // "01".
                string pick_type = "01";//提货方式
                if (form.picking_type.SelectedIndex == 1)
                {
                    pick_type = "02";
                }

                // The date argument is today's year, month and day written as an eight-digit
                // number and converted to decimal. Apply count comes from free text, so a
                // non-numeric entry throws and is caught below.
                try
                {
                    AppointmentHostingCode(Convert.ToString(dr["otc_code"]), Convert.ToString(dr["otc_name"]), Convert.ToString(dr["trustee_unit"]),
                    Convert.ToDecimal(dr["issue_price"]), Convert.ToDecimal(form.apply_count.Text), Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd")), form.appraisal_fare,
                    Convert.ToDecimal(dr["trustee_fare"]), Convert.ToDecimal(dr["storage_fare"]), form.picking_address.GetValueToString("picking_address"),
                    Convert.ToDecimal(dr["latefee"]), pick_type, " ", " ", " ");
                }
                catch (Exception ex)
                {
                    // When the connection is up, the exception message itself is shown, so
                    // failures here are reported in both cases.
                    if (T2.Connected == false)
                    {
                        sstUserInfo("交易通讯断开，请重新连接！");
                    }
                    else
                    {
                        sstUserInfo("预约托管失败：" + ex.Message);
                    }
                }
            }
        }
        #endregion

        #region (我成交的产品)
        /// <summary>
        /// Price and amount columns strip "¥" and format to two decimals; real_status, otc_prop and
        /// business_time are mapped through the dictionary and helper methods.
        /// </summary>
        private void dgvNowDayDealView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "real_status")
            {
                e.DisplayText = TradeDataDic.getRealStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "business_time")
            {
                e.DisplayText = tradeBizUnity.dealDealTime(Convert.ToString(e.Value));
            }
            
            if (e.Column.FieldName == "otc_prop")
            {
                e.DisplayText = TradeDataDic.getOtcProp(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "business_price")//成交价格
            {
                // An empty price keeps the default display text and returns before parsing, which
                // also skips any branches after this one for that cell.
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }

                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_balance")//成交金额
            {
                // Same empty check and "¥" stripping as for the price; "¥250" shows as "250.00".
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }

                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            
        }
        #endregion

        #region (历史成交)
        /// <summary>
        /// fare0, business_price and business_balance all use the same empty check and "¥"
        /// stripping before two-decimal formatting.
        /// </summary>
        private void dgvHistoryDealView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "fare0")
            {
                // An empty fee returns before Convert.ToDecimal would fail on it.
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }

                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_time")
            {
                e.DisplayText = tradeBizUnity.dealDealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "business_price")//成交价格
            {
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }

                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_balance")//成交金额
            {
                if (Convert.ToString(e.Value) == "")
                {
                    return;
                }

                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }

                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        #endregion

        #region （产品兑付）
        /// <summary>
        /// Only the init_date column is rewritten; all other columns show their raw value.
        /// </summary>
        private void dgvPeiHaoView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "init_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
        }
        #endregion

        #region "全选-->买入"
        /// <summary>
        /// 买入全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuyCheckBuy_Click(object sender, EventArgs e)
        {
            // Ticks column 0 for rows whose otc_prop_buy is one of four buy codes, spelled with
            // either the digit zero or the letter O, and clears every other row. The result
            // replaces the current selection rather than adding to it.
            if (dgvMaiDanBuy.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                // A null cell value would throw here, because ToString is called on Value
                // directly.
                string strTemp = dgvMaiDanBuy.Rows[i].Cells["otc_prop_buy"].Value.ToString();
                if (strTemp.Equals("0B0") || strTemp.Equals("OBO") || strTemp.Equals("0B") || strTemp.Equals("OB"))
                {
                    dgvMaiDanBuy.Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgvMaiDanBuy.Rows[i].Cells[0].Value = false;
                }
            }
            // Commits the checkbox values written into the cells so the grid reflects them as
            // committed edits.
            dgvMaiDanBuy.EndEdit();

        }

        /// <summary>
        /// 买入全选卖出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuyCheckSell_Click(object sender, EventArgs e)
        {
            // Same pass over the buy grid, but matching the four sell codes, so buy rows are
            // cleared.
            if (dgvMaiDanBuy.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                string strTemp = dgvMaiDanBuy.Rows[i].Cells["otc_prop_buy"].Value.ToString();
                if (strTemp.Equals("0S0") || strTemp.Equals("OSO") || strTemp.Equals("0S") || strTemp.Equals("OS"))
                {
                    dgvMaiDanBuy.Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgvMaiDanBuy.Rows[i].Cells[0].Value = false;
                }
            }
            dgvMaiDanBuy.EndEdit();
        }

        /// <summary>
        /// 卖出全选买入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellCheckBuy_Click(object sender, EventArgs e)
        {
            // Applies the buy-code match to the sell grid's otc_prop_sell column.
            if (dgvMaiDanSell.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                string strTemp = dgvMaiDanSell.Rows[i].Cells["otc_prop_sell"].Value.ToString();
                if (strTemp.Equals("0B0") || strTemp.Equals("OBO") || strTemp.Equals("0B") || strTemp.Equals("OB"))
                {
                    dgvMaiDanSell.Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgvMaiDanSell.Rows[i].Cells[0].Value = false;
                }
            }
            dgvMaiDanSell.EndEdit();
        }

        /// <summary>
        /// 卖出全选卖出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellCheckSell_Click(object sender, EventArgs e)
        {
            // Applies the sell-code match to the sell grid's otc_prop_sell column; rows that do
            // not match are unticked.
            if (dgvMaiDanSell.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                string strTemp = dgvMaiDanSell.Rows[i].Cells["otc_prop_sell"].Value.ToString();
                if (strTemp.Equals("0S0") || strTemp.Equals("OSO") || strTemp.Equals("0S") || strTemp.Equals("OS"))
                {
                    dgvMaiDanSell.Rows[i].Cells[0].Value = true;
                }
                else
                {
                    dgvMaiDanSell.Rows[i].Cells[0].Value = false;
                }
            }
            dgvMaiDanSell.EndEdit();
        }
        #endregion

        #region (button鼠标移过)
        /// <summary>
        /// Every button in this region pairs a hover handler that sets the same reddish ARGB color
        /// with a leave handler that resets it to Transparent.
        /// </summary>
        private void btnBuyAllCheck_MouseHover(object sender, EventArgs e)
        {
            this.btnBuyAllCheck.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnBuyAllCheck_MouseLeave(object sender, EventArgs e)
        {
            this.btnBuyAllCheck.BackColor = Color.Transparent;
        }

        private void btnBuyCheckBuy_MouseHover(object sender, EventArgs e)
        {
            this.btnBuyCheckBuy.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnBuyCheckBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnBuyCheckBuy.BackColor = Color.Transparent;
        }

        private void btnBuyCheckSell_MouseHover(object sender, EventArgs e)
        {
            this.btnBuyCheckSell.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnBuyCheckSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnBuyCheckSell.BackColor = Color.Transparent;
        }

        private void btnBuyAllClear_MouseHover(object sender, EventArgs e)
        {
            this.btnBuyAllClear.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnBuyAllClear_MouseLeave(object sender, EventArgs e)
        {
            this.btnBuyAllClear.BackColor = Color.Transparent;
        }

        private void btnSellAllCheck_MouseHover(object sender, EventArgs e)
        {
            this.btnSellAllCheck.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnSellAllCheck_MouseLeave(object sender, EventArgs e)
        {
            this.btnSellAllCheck.BackColor = Color.Transparent;
        }

        private void btnSellCheckBuy_MouseHover(object sender, EventArgs e)
        {
            this.btnSellCheckBuy.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnSellCheckBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnSellCheckBuy.BackColor = Color.Transparent;
        }

        private void btnSellCheckSell_MouseHover(object sender, EventArgs e)
        {
            this.btnSellCheckSell.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnSellCheckSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnSellCheckSell.BackColor = Color.Transparent;
        }

        private void btnSellAllClear_MouseHover(object sender, EventArgs e)
        {
            this.btnSellAllClear.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnSellAllClear_MouseLeave(object sender, EventArgs e)
        {
            this.btnSellAllClear.BackColor = Color.Transparent;
        }
        #endregion

        #region （银行托管）
        /// <summary>
        /// Both navigation links highlight their own button, clear the other buttons' state by
        /// passing null, show the bank panel and load a URL into webBrowser.
        /// </summary>
        private void btnLeftBankExWeb_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            bankExWeb();
        }
        private void btnLeftBankExLiuShuiWeb_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            bankExLiuShuiWeb();
        }

        private void bankExWeb()
        {
            setBackCor(btnLeftBankExWeb);
            setLeftTextColor(btnLeftBankExWeb);

            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelBankExWeb);

            string url = "";
            // The URL source depends on isTongYiDengLu: a fixed bank page address, or a token URL
            // built from GlobalData.account.
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                url = HttpCommunicationClass.getBankExWebURL();
            }
            else
            {
                url = HttpCommunicationClass.getTokenOpr(GlobalData.account);
            }

            // An empty URL leaves the browser on whatever page it already shows, because new Uri
            // would reject an empty string.
            if (url != "")
            {
                webBrowser.Url = new Uri(url);
            }

        }
        /// <summary>
        /// Same flow as bankExWeb, but for the statement page; the non-flag path builds its URL
        /// with getTokenQuery instead of getTokenOpr.
        /// </summary>
        private void bankExLiuShuiWeb()
        {
            setBackCor(btnLeftBankExLiuShuiWeb);
            setLeftTextColor(btnLeftBankExLiuShuiWeb);

            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelBankExWeb);
            string url = "";
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                url= HttpCommunicationClass.getBankExLiuShuiWebURL();
            }
            else
            {
                url = HttpCommunicationClass.getTokenQuery(GlobalData.account);
            }

            if (url != "")
            {
                webBrowser.Url = new Uri(url);
            }
        }
        #endregion

        #region 日常成交tab页面撤单

        #region (买入产品)
        /// <summary>
        /// Collects the indexes of buy rows first, so the confirmation can show how many rows will
        /// be cancelled before any request is sent.
        /// </summary>
        private void btnCancleAllBuy_Click(object sender, EventArgs e)
        {
            if (this.dgvRevokeDealView.RowCount <= 0)
            {
                return;
            }

            List<int> cancleIndexList = new List<int>();
            string otc_prop = "";   
            for (int i = 0; i < this.dgvRevokeDealView.RowCount; i++)
            {
                otc_prop = Convert.ToString(dgvRevokeDealView.GetDataRow(i)["otc_prop"]);
                if (otc_prop.Equals("0B0") || otc_prop.Equals("OBO")
                    || otc_prop.Equals("0B") || otc_prop.Equals("OB"))
                {
                    cancleIndexList.Add(i);

                }
            }

            bool isYes = false;
            if (tradeSystemPara.isCancleTip)
            {
                // The count in the prompt is cancleIndexList.Count; with no buy rows the prompt
                // still appears, showing 0, and the loop below does nothing.
                isYes = MessageUtility.ShowTipsYesNo("您确定要对该" + cancleIndexList.Count + "条买入记录进行撤单吗？") == DialogResult.Yes;
            }

            if ((tradeSystemPara.isCancleTip && isYes) || tradeSystemPara.isCancleTip == false)
            {
                // The batch flag and request count are set before the first RevokeCancle call, so
                // both already hold the batch size when requests go out.
                isManyCancleReruest = true;
                cancleDanRequestCount = cancleIndexList.Count;

                DataRow drFocusedRow =null;

                for (int i = 0; i < cancleIndexList.Count; i++)
                {
                    // Each row has its own try block, so a failure on one entrust_no does not stop
                    // the remaining cancels.
                    try
                    {
                         drFocusedRow = dgvRevokeDealView.GetDataRow(cancleIndexList[i]);

                        RevokeCancle(Convert.ToString(drFocusedRow["entrust_no"]));
                         
                    }
                    catch (Exception ex)
                    {
                        if (T2.Connected == false)
                        {
                            sstUserInfo("交易通讯断开，请重新连接！");
                        }
                    }


                  
                }
            }
        }

        #endregion

        #region（卖出产品）
        /// <summary>
        /// Same flow as the buy batch, but selecting rows whose otc_prop is one of the four sell
        /// codes.
        /// </summary>
        private void btnCancleAllSell_Click(object sender, EventArgs e)
        {
            if (this.dgvRevokeDealView.RowCount <= 0)
            {
                return;
            }

            List<int> cancleIndexList = new List<int>();

            string otc_prop = "";
            for (int i = 0; i < this.dgvRevokeDealView.RowCount; i++)
            {
                otc_prop = Convert.ToString(dgvRevokeDealView.GetDataRow(i)["otc_prop"]);
                if (otc_prop.Equals("0S0") || otc_prop.Equals("OSO")
                    || otc_prop.Equals("0S") || otc_prop.Equals("OS"))
                {
                    cancleIndexList.Add(i);

                }
            }

            bool isYes = false;
            if (tradeSystemPara.isCancleTip)
            {
                isYes = MessageUtility.ShowTipsYesNo("您确定要对该" + cancleIndexList.Count + "条卖出记录进行撤单吗？") == DialogResult.Yes;
            }

            if ((tradeSystemPara.isCancleTip && isYes) || tradeSystemPara.isCancleTip == false)
            {
                isManyCancleReruest = true;
                cancleDanRequestCount = cancleIndexList.Count;

                DataRow drFocusedRow = null;

                for (int i = 0; i < cancleIndexList.Count; i++)
                {
                    try
                    {
                        drFocusedRow = dgvRevokeDealView.GetDataRow(cancleIndexList[i]);

                        RevokeCancle(Convert.ToString(drFocusedRow["entrust_no"]));

                    }
                    catch (Exception ex)
                    {
                        if (T2.Connected == false)
                        {
                            sstUserInfo("交易通讯断开，请重新连接！");
                        }
                    }



                }
            }
        }
        #endregion

        #region （全部撤单）
        /// <summary>
        /// Cancels every row in the revoke grid, without filtering by side.
        /// </summary>
        private void btnCancleAll_Click(object sender, EventArgs e)
        {

            if (this.dgvRevokeDealView.RowCount <= 0)
            {
                return;
            }

            bool isYes = false;
            if (tradeSystemPara.isCancleTip)
            {
                isYes = MessageUtility.ShowTipsYesNo("您确定要对所有记录进行撤单吗？") == DialogResult.Yes;
            }

            if ((tradeSystemPara.isCancleTip && isYes) || tradeSystemPara.isCancleTip == false)
            {

                isManyCancleReruest = true;
                // The count is the full RowCount, read here before any cancel request is sent.
                cancleDanRequestCount = this.dgvRevokeDealView.RowCount;
                DataRow drFocusedRow =null;
                for (int i = 0; i < this.dgvRevokeDealView.RowCount; i++)
                {
                    try
                    {
                         drFocusedRow = dgvRevokeDealView.GetDataRow(i);
                            RevokeCancle(Convert.ToString(drFocusedRow["entrust_no"]));

                    }
                    catch (Exception ex)
                    {
                        if (T2.Connected == false)
                        {
                            sstUserInfo("交易通讯断开，请重新连接！");
                        }
                    }


                }

            }



        }
        #endregion

        #region （单笔撤单）
        /// <summary>
        /// Reuses the double-click path, so the single-cancel button follows the same selection
        /// check and confirmation rule.
        /// </summary>
        private void btnCancleSingle_Click(object sender, EventArgs e)
        {
            dgvRevokeDealView_DoubleClick(null, null);  
           
        }

        #endregion

        #region (撤单的button鼠标状态)
        /// <summary>
        /// Same hover and leave color pair as the selection buttons, applied to the four cancel
        /// buttons.
        /// </summary>
        private void btnCancleAllBuy_MouseHover(object sender, EventArgs e)
        {
            this.btnCancleAllBuy.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnCancleAllBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancleAllBuy.BackColor = Color.Transparent;
        }

        private void btnCancleAllSell_MouseHover(object sender, EventArgs e)
        {
            this.btnCancleAllSell.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnCancleAllSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancleAllSell.BackColor = Color.Transparent;
        }

        private void btnCancleAll_MouseHover(object sender, EventArgs e)
        {
            this.btnCancleAll.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnCancleAll_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancleAll.BackColor = Color.Transparent;
        }

        private void btnCancleSingle_MouseHover(object sender, EventArgs e)
        {
            this.btnCancleSingle.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnCancleSingle_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancleSingle.BackColor = Color.Transparent;
        }
        #endregion
        #endregion

        #region 插入自选股

        /// <summary>
        /// Adds a code to the saved selection list only when it is neither in GlobalData.optionCode
        /// nor already a row in OptionalStocks. A duplicate therefore returns without touching the
        /// database.
        /// </summary>
        void insertZX(string code,string name)
        {                                              
            if (GlobalData.optionCode.Contains(code))
            {
                return;
            }

            // The lookup is parameterized with @code, so the code value is passed as a parameter
            // rather than spliced into the SQL text.
            string dbSelectStr = "Select * From OptionalStocks Where 代码 = @code";
            List<SQLiteParameter> selectParams = new List<SQLiteParameter>();
            selectParams.Add(new SQLiteParameter("@code", code));

            SQLiteDataHandler sqllitedatahandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD");
            using (SQLiteDataReader sqlReader = sqllitedatahandler.ExecuteReader(dbSelectStr, selectParams))
            {
                if (!sqlReader.HasRows)
                {
                    // The code joins the in-memory list before the insert runs, so later calls
                    // stop at the first check even when the database row was added elsewhere.
                    GlobalData.optionCode.Add(code);
                    string dbInsertStr = string.Empty;
                    SQLiteDataHandler insertdbhandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD");
                    string marketStr = GlobalData.getStrMarket(GlobalData.getMarketType(code));

                    string tvChange = "";
                    tvChange = "0.000";

                    // Doubling single quotes lets a name such as O'Neil sit inside the quoted SQL
                    // literal; null becomes an empty string.
                    string safeCode = (code ?? "").Replace("'", "''");
                    string safeName = (name ?? "").Replace("'", "''");
                    // TradedDate is built as the year followed by a two-digit month and a
                    // two-digit day, so month 3 and day 7 give "03" and "07". The volume column
                    // always starts as "0.000".
                    dbInsertStr = "Insert Into OptionalStocks (代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ('" + safeCode + "','" + safeName + "', '" + tvChange + "', '" + System.Convert.ToString(System.DateTime.Now.Year) + string.Format("{0:D2}", System.DateTime.Now.Month) + string.Format("{0:D2}", System.DateTime.Now.Day) + "')";
                    insertdbhandler.ExecuteNonQuery(dbInsertStr);
                }
            }
            return;

        }
        #endregion

        #region "转出查询撤单"
        /// <summary>
        /// Needs both a selected row and a focused data row; either missing ends the handler
        /// without a request.
        /// </summary>
        private void btnInCancleHK_Click(object sender, EventArgs e)
        {
            if (this.dgvPaymentQueryHK1View.SelectedRowsCount <= 0)
            {
                return;
            }

            DataRow drFocusedRow = dgvPaymentQueryHK1View.GetFocusedDataRow();
            if (drFocusedRow == null)
            {
                return;
            }

            string serial_no = Convert.ToString(drFocusedRow["serial_no"]);//手机银行流水号

            // An empty init_date sends 0 instead of failing in Convert.ToDecimal.
            decimal init_date = 0;//原委托日期
            if (!Convert.ToString(drFocusedRow["init_date"]).Equals(""))
            { 
                init_date =Convert.ToDecimal(drFocusedRow["init_date"]);//原委托日期
            }
            PaymentInCancle(serial_no, init_date);


        }

        #endregion

        #region  转入查询的撤单
        /// <summary>
        /// Takes its row from the other query grid, then follows the same checks and calls the same
        /// PaymentInCancle as the handler above.
        /// </summary>
        private void btnOutCancleHK_Click(object sender, EventArgs e)
        {

            if (this.dgvPaymentQueryHK2View.SelectedRowsCount <= 0)
            {
                return;
            }

            DataRow drFocusedRow = dgvPaymentQueryHK2View.GetFocusedDataRow();
            if (drFocusedRow == null)
            {
                return;
            }

            string serial_no = Convert.ToString(drFocusedRow["serial_no"]);//手机银行流水号

            decimal init_date = 0;//原委托日期
            if (!Convert.ToString(drFocusedRow["init_date"]).Equals(""))
            {
                init_date = Convert.ToDecimal(drFocusedRow["init_date"]);//原委托日期
            }

            PaymentInCancle(serial_no, init_date);

        
        }

        #endregion

        #region 退出

        #region （退出）
        /// <summary>
        /// Passes null sender and args to the login-exit handler, so that handler must not rely on
        /// either.
        /// </summary>
        private void hsLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btnLoginExit_Click(null, null);
        }
        #endregion


        #region "五档行情五档挂单事件"
        #region 五档行情左边
        /// <summary>
        /// Each sell-side price label forwards its own sender and args to lbbuy1P_Click, so all
        /// five labels share one price-click handler.
        /// </summary>
        private void lbsell5P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbsell4P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e); 
        }

        private void lbsell3P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbsell2P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbsell1P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }
        #endregion

        #region 五档行情右边

        /// <summary>
        /// The sell-side amount labels likewise forward to lbbuy1A_Click with their own sender and
        /// args.
        /// </summary>
        private void lbsell5A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbsell4A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }
        #endregion
        #endregion
        #endregion
    }
}

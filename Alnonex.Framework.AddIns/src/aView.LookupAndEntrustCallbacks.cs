/*
 * Callbacks that receive the DataTable results of asynchronous queries and order submissions, then
 * store them in shared state (GlobalData, tradeBizUnity) or show them in this form's panels, grids
 * and message boxes. Most of them build a delegate and post it with BeginInvoke so the control
 * work runs on the form's UI thread. The handle and disposal check runs both before posting and
 * again inside the delegate, because the form can close in between. A null table means the call
 * failed, and T2errorInfo is added to the text shown. Otherwise only the first row is read:
 * success means there is no error_no column, or error_no is "0".
 */
using System;
using System.Windows.Forms;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Alnonex.Framework.EvviTor;
using System.Linq;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{

    public partial class aView : AddInPartBase
    {

        #region 回调方法

        /// <summary>
        /// 股东账号查询回调方法
        /// </summary>
        /// <param name="dt"></param>
        private void getStockCodeback(DataTable dt)
        {
            // This callback has no BeginInvoke wrapper, so the status update and the write to the
            // shared table happen on whatever thread invokes it. The check only skips the work
            // when the form has no handle or is disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // A null table stands for a failed query, so the status line shows the failure
                // text followed by T2errorInfo.
                if (dt == null)
                {
                    sstUserInfo("获取股东账号失败！" + T2errorInfo);
                }
                else
                {
                    // A table with zero rows falls through silently: the status text and
                    // GlobalData.stockAccountDT both stay as they were.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        DataRow dr = dt.Rows[0];
                        // This is the success rule used throughout the file: a result with no
                        // error_no column counts as success, and so does error_no "0". Any other
                        // value leaves the shared table untouched and shows no message.
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // The whole table, not just row 0, replaces the shared account table.
                            GlobalData.stockAccountDT = dt;
                        }
                        
                    }
                }
            }


        }

        /// <summary>
        /// 股票账户查询的回调方法
        /// </summary>
        /// <param name="dt"></param>
        private void stockAccountQueryback(DataTable dt)
        {

            // Same unwrapped pattern as getStockCodeback: it runs on the invoking thread, guarded
            // only by the handle and disposal check.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                if (dt == null)
                {
                    sstUserInfo("获取股票账户失败！" + T2errorInfo);
                }
                else
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {

                            // stockAccount is only created here when it is null and is not filled.
                            // The received table goes to GlobalData.stockAccountDT, the same field
                            // getStockCodeback writes, so whichever of the two runs last decides
                            // its content.
                            if (stockAccount == null)
                            {
                                stockAccount = new DataTable();
                            }
                            GlobalData.stockAccountDT = dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询可卖数量回调
        /// </summary>
        /// <param name="dt"></param>
        private void sellQueryback(DataTable dt)
        {
            // The work is wrapped in a delegate so that BeginInvoke can run the text and button
            // updates on the form's UI thread.
            Action act = delegate
            {
                // Checked again when the delegate runs, because the form may have been disposed
                // after the post and before this point.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        // Failure is shown on the status line only; every sell button stays in
                        // whatever state it was in.
                        sstUserInfo("获取可卖数量失败！" + T2errorInfo);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        DataRow dr = dt.Rows[0];

                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // The single enable_amount from row 0 is copied into the max field of
                            // every sell panel that is currently visible. Several panels can be
                            // filled by one result, for example when hsPanelSell and hsPanelMaker
                            // are both visible.
                            string enableAmount = Convert.ToString(dr["enable_amount"]);
                            // The sell buttons are enabled here, only after an amount has arrived.
                            // A failed or empty result leaves them as they were.
                            if (hsPanelSell.Visible || hsPanelBuyAndSell.Visible || hsPanelMaiDanSell.Visible)
                            {
                                tbMaxAmountS.Text = enableAmount;
                                btnSellDeal.Enabled = true;
                            }
                            if (hsPanelPriceSell.Visible)
                            {
                                tbPriceSMaxSell.Text = enableAmount;
                                btnPriceSSell.Enabled = true;
                            }
                            if (hsPanelAgreementSell.Visible)
                            {
                                // The two agreement tabs share this callback. SelectedIndex 0
                                // fills the first field and button pair, and any other index fills
                                // the second pair.
                                if (hsTabControl2.SelectedIndex == 0)
                                {
                                    tbAgreeMaxSell.Text = enableAmount;
                                    btnAgreeSell.Enabled = true;
                                }
                                else
                                {
                                    tbAgreeMaxSell2.Text = enableAmount;
                                    btnAgreeSell2.Enabled = true;
                                }
                            }
                            // When isQuickTradeSell is set, the investor fields are filled even if
                            // their panel is hidden.
                            if (hsPanelInvestorSell.Visible || this.isQuickTradeSell)
                            {
                                tbInvestorSellMax.Text = enableAmount;
                                btnInvestorSell.Enabled = true;
                            }
                            if (hsPanelMaker.Visible)
                            {
                                tbMakerMaxSell.Text = enableAmount;
                                btnMakerSingle.Enabled = true;
                            }
                            if (hsPanelHuBaoSell.Visible)
                            {
                                tbHuBaoSellMax.Text = enableAmount;
                                btnHuBaoSellDeal.Enabled = true;
                            }
                            if (hsPanelDelivery.Visible)
                            {
                                // The delivery panel only receives the amount; no button is
                                // enabled for it.
                                hsLabelTextBox2.Value = enableAmount;
                            }
                        }
                    }
                }
            };
            // The outer check keeps BeginInvoke from running on a form that has no handle yet or
            // is already disposed, where it would throw InvalidOperationException.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        //查询可买数量回调
        /// <summary>
        /// 查询可买数量回调
        /// </summary>
        /// <param name="dt"></param>
        private void buyQueryback(DataTable dt)
        {
            Action act = delegate
            {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                if (dt == null)
                {
                    // On failure no buy button is enabled; only the status line changes.
                    sstUserInfo("获取可买数量失败！" + T2errorInfo);
                }
                else
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        DataRow dr = dt.Rows[0];

                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // tbMaxbuy is shared by four panels, so any one of them being visible
                            // fills it and enables btnbuyOp.
                            if (hsPanelBuy.Visible || hsPanelBuyAndSell.Visible || hsPanelMaiDanBuy.Visible || hsPanelShenGou.Visible)
                            {
                                tbMaxbuy.Text = Convert.ToString(dr["enable_amount"]);
                                if (hsPanelShenGou.Visible)
                                {
                                    // The subscription amount is the smaller of enable_amount and
                                    // amountShGo. For example, enable_amount 500 with amountShGo
                                    // 300 gives 300, and enable_amount 200 with amountShGo 300
                                    // gives 200.
                                    decimal minount = 0;
                                    // When enable_amount is DBNull, Convert.ToString returns "",
                                    // minount stays 0, and nupBuyAmount is set to 0 whenever
                                    // amountShGo is zero or more.
                                    if (tbMaxbuy.Text != "")
                                    {   //获取申购上限
                                        minount = Convert.ToDecimal(dr["enable_amount"]);
                                    }
                                    if (minount <= this.amountShGo)
                                    {   //当申购上限小于Web资料配置时默认使用申购上限
                                        this.nupBuyAmount.Value = minount;
                                    }
                                    else
                                    {
                                        this.nupBuyAmount.Value = this.amountShGo;
                                    }
                                    // amountShGo is reset after each use. If this callback runs
                                    // again before amountShGo is set anew, any positive
                                    // enable_amount is larger than 0, so nupBuyAmount receives 0.
                                    this.amountShGo = 0;

                                }
                                btnbuyOp.Enabled = true;
                            }
                            if (hsPanelPriceBuy.Visible)
                            {
                                tbPriceMaxBuy.Text = Convert.ToString(dr["enable_amount"]);
                                btnPriceBuy.Enabled = true;
                            }
                            if (hsPanelAgreementBuy.Visible)
                            {
                                // hsTabControl1 picks which agreement buy pair is filled, the same
                                // way hsTabControl2 does for selling.
                                if (hsTabControl1.SelectedIndex == 0)
                                {
                                    tbAgreementMaxBuy.Text = Convert.ToString(dr["enable_amount"]);
                                    btnAgreeMentBuy.Enabled = true;
                                }
                                else
                                {
                                    tbAgreementMaxBuy2.Text = Convert.ToString(dr["enable_amount"]);
                                    btnAgreement2.Enabled = true;
                                }
                            }
                            // When isQuickTradeBuy is set, the investor buy fields are filled even
                            // if their panel is hidden.
                            if (hsPanelInvestorBuy.Visible || this.isQuickTradeBuy)
                            {
                                tbInvestorBuyMax.Text = Convert.ToString(dr["enable_amount"]);
                                btnInvestorBuy.Enabled = true;
                            }
                            // btnMakerSingle is enabled by both this callback and sellQueryback,
                            // so whichever result arrives first turns it on.
                            if (hsPanelMaker.Visible)
                            {
                                tbMakerMaxBuy.Text = Convert.ToString(dr["enable_amount"]);
                                btnMakerSingle.Enabled = true;
                            }
                            if (hsPanelHuBaoBuy.Visible)
                            {
                                tbHuBaoBuyMax.Text = Convert.ToString(dr["enable_amount"]);
                                btnHuBaoBuyDeal.Enabled = true;
                            }
                        }
                    }
                }
            }
            };

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }

        }

        /// <summary>
        /// 目前OTC资料是一个异步执行的方法，而其他界面（如点击商品，申购卖出需要以来OTC市场类型）需要用到该数据，故在用到该数据的地方都需要判断数据的可用性，如果数据初始化异常，则需要该应用级别的模块再次执行数据的初始化
        /// </summary>
        /// <param name="dt"></param>
        private void getExchTypeFormOTCConfigback(DataTable dt)
        {
            // The OTC configuration table is kept once per application in
            // tradeBizUnity.otcexchTypeDT, and other screens check that it is usable before
            // reading it.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {

                    if (dt == null)
                    {
                        // A failure is written to the log file as well as the status line. The
                        // cached table is left unchanged, so callers still see it as unusable.
                        GlobalData.WriteLogToFile("获取" + GlobalData.productName + "信息失败！" + T2errorInfo);
                        sstUserInfo("获取" + GlobalData.productName + "信息失败！" + T2errorInfo);

                    }
                    else
                    {
                        sstUserInfo("");
                        // An empty table is created when none exists, so that the row count check
                        // below can run without a null test.
                        if (tradeBizUnity.otcexchTypeDT == null)
                        {
                            tradeBizUnity.otcexchTypeDT = new DataTable();
                        }
                        // The incoming result is stored only while the cache is empty. Once a
                        // table with rows has been cached, later results are ignored. A zero-row
                        // result still counts as empty, so the next call can replace it. The
                        // error_no column is not checked on this path.
                        if (tradeBizUnity.otcexchTypeDT.Rows.Count <= 0)
                        {
                            GlobalData.WriteLogToFile("获取" + GlobalData.productName + "信息成功！");
                            tradeBizUnity.otcexchTypeDT = dt;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }


        /// <summary>
        /// 裸价-股东账号和产品标志数据查询回调
        /// </summary>
        /// <param name="dt"></param>
        private void getExchTypeFormOTCConfigbackForPrice(DataTable dt)
        {
            // Reads the market type for the price view from the first row and stores it in
            // tradeBizUnity.otcexchTypeStr.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        // On failure, otcexchTypeStr is not touched, so it keeps whatever value it
                        // had before.
                        GlobalData.WriteLogToFile("获取权益市场失败！" + T2errorInfo);
                        sstUserInfo("获取权益市场失败！" + T2errorInfo);

                    }
                    else
                    {
                        sstUserInfo("");
                        // A null table is handled above, and a table with no rows gives a blank
                        // value here.
                        tradeBizUnity.otcexchTypeStr = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["otcexch_type"]) : "";
                        // A blank value, whether from no rows, an empty field or DBNull, is
                        // replaced by the fixed code "O1". After any non-null result,
                        // otcexchTypeStr is therefore never blank.
                        if (tradeBizUnity.otcexchTypeStr == "")
                        {
                            tradeBizUnity.otcexchTypeStr = "O1";
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// 获取股东账号
        /// </summary>
        /// <param name="dt"></param>
        private void getStockCodebackForRights(DataTable dt)
        {
            // Stores the otc_account value from the first row in GlobalData.otcAccount, after the
            // usual success check.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        sstUserInfo("获取股东账号失败！" + T2errorInfo);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // A successful row must contain an otc_account column. Without it, the
                            // DataRow indexer throws ArgumentException inside the posted delegate.
                            GlobalData.otcAccount = Convert.ToString(dr["otc_account"]);
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// 地址包装信息查询回调
        /// </summary>
        /// <param name="dt"></param>
        private void addressPackingQueryback(DataTable dt)
        {
            // Caches the whole result in GlobalData.addressPackingDT. The error_no column is not
            // checked, and the status line is not cleared on success.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        sstUserInfo("查询" + GlobalData.productName + "信息失败！" + T2errorInfo);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        // Any table with rows replaces the cached one. An empty table keeps the
                        // previous cache.
                        GlobalData.addressPackingDT = dt;
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// 获取市场交易品种
        /// </summary>
        /// <param name="dt"></param>
        private void productCategoryback(DataTable dt)
        {
            // Binds the product list to dgvProductInfo, but only while productInfoPanelGrid is
            // set. Otherwise the result is dropped.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        sstUserInfo("查询" + GlobalData.productName + "信息失败！" + T2errorInfo);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        if (this.productInfoPanelGrid)
                        {
                            // The grid shows the table returned by addYuYueColumn(dt), not dt
                            // itself.
                            DataTable showDT = this.addYuYueColumn(dt);
                            this.dgvProductInfo.DataSource = showDT; ;
                            // The earlier selection is restored by row index only if that row
                            // still exists. For example, indexCount 5 needs at least 6 rows; with
                            // fewer, the grid keeps its default focus.
                            if (showDT.Rows.Count > indexCount)
                            {
                                dgvProductInfoView.SelectRow(indexCount);
                                dgvProductInfoView.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// 申购查询回调(申购页面产品列表查询接口仿tb 现货原始接口)
        /// </summary>
        /// <param name="dt">传入的是预约列表数据</param>
        private void shenGouPagecallBackYuYueInfo(DataTable dt)
        {

            DataTable rowNumberDT = this.addRowNumber(dt);
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (this.shenGouPanelGrid)
                    {
                        // There is no null branch and no status message here. The grid is bound to
                        // the addRowNumber result, and only when shenGouPanelGrid is set.
                        DataTable showDT = this.addRowNumber(dt);
                        //申购
                        this.dgvShenGou.DataSource = showDT;
                        // The selection is restored with the same indexCount rule as the product
                        // grid.
                        if (showDT.Rows.Count > this.indexCount)
                        {
                            dgvShenGouView.SelectRow(this.indexCount);
                            dgvShenGouView.FocusedRowHandle = this.indexCount;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Appointment list callback. addRowNumber runs on the calling thread before the post, and
        /// the null and row-count tests below check its result. The grid is bound only when
        /// appPanelGrid is set.
        /// </summary>
        private void appointmentHostingYear(DataTable dt)
        {
            DataTable showDT = this.addRowNumber(dt);
            Action act = delegate
            {

                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (showDT == null)
                    {
                        sstUserInfo("获取预约信息失败！" + T2errorInfo);
                    }
                    else if (showDT != null && showDT.Rows.Count > 0)
                    {
                        sstUserInfo("");
                        if (appPanelGrid)
                        {
                            dgvAppointmentHosting.DataSource = dt;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }


        /// <summary>
        /// 预约交易下单回调
        /// </summary>
        /// <param name="dt"></param>
        private void entrustAppointmentback(DataTable dt)
        {
            // Result of an appointment order. Unlike the buy and sell callbacks, it changes no
            // buttons or inputs; it only shows message boxes.
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        MessageBox.Show("预约失败！" + T2errorInfo, "预约失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // The success box with the apply_no from the row appears only when
                            // isOperationTip is set. Otherwise success is silent.
                            if (tradeSystemPara.isOperationTip)
                            {
                                MessageBox.Show("申请成功，预约号" + dr["apply_no"] + ",鉴定、入库完成后，根据您实际入库数量，挂牌费将在线上自动扣除，请保持账户余额充足。", "预约成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {

                            // When the server reports an error, its error_info text from the row
                            // is shown.
                            MessageBox.Show("预约失败！" + Convert.ToString(dr["error_info"]), "预约失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of a buy order. btnbuyOp is enabled again on a null result, on a server error and
        /// on success. A zero-row table leaves it unchanged.
        /// </summary>
        private void entrustBuyback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // fundQuery runs first on every path, including a failed or empty result, so
                    // funds are refreshed after any reply.
                    this.fundQuery();
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnbuyOp.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // After a successful order, buyAccountQuery runs with "0B0" and the
                            // current price before the form is refreshed.
                            buyAccountQuery("0B0", nupBuyPrice.Value);
                            btnbuyOp.Enabled = true;

                            // When isClearInfo is set, only the amount is cleared. The price is
                            // kept and gets focus.
                            if (tradeSystemPara.isClearInfo)
                            {
                                nupBuyAmount.Clear();
                            }
                            btnAllFresh_Click(null, null);
                            nupBuyPrice.Focus();
                            // tradeSuc receives the text from getStockText() after the refresh
                            // from btnAllFresh_Click.
                            tradeSuc(getStockText());
                            //如果是现货申购，需要弹出提示信息
                            if (functionID == 619020 && tradeSystemPara.isOperationTip)
                            {
                                // When functionID is 619020, the success box is built from the
                                // shenGouProductCode, Name, Price and Amount fields as they are at
                                // this moment. Other function IDs get the entrust number box.
                                // Neither box appears when isOperationTip is off.
                                string strShowInfo = "委托成功！委托编号为" + (dr["entrust_no"]) + "\n";
                                strShowInfo = "申购信息：\n";
                                strShowInfo = "交易类型：申购\n";
                                strShowInfo += GlobalData.productName + "代码：" + this.shenGouProductCode + "\n";
                                strShowInfo += GlobalData.productName + "名称：" + this.shenGouProductName + "\n";
                                strShowInfo += "申购价格：" + this.shenGouProductPrice + "(元)\n";
                                strShowInfo += "申购数量：" + this.shenGouProductAmount + "\n";
                                MessageBox.Show(strShowInfo, "申购成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (tradeSystemPara.isOperationTip && functionID != 619020)
                            {
                                MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // A server error shows error_info from the row and enables the button
                            // again.
                            MessageBox.Show("委托失败！" + Convert.ToString(dr["error_info"]), "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnbuyOp.Enabled = true;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of a sell order. It follows entrustBuyback, with sellAccountQuery, sellAmount and
        /// nudSellPrice in place of the buy controls.
        /// </summary>
        private void entrustSellback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // Funds are refreshed on every reply, the same as for buy orders.
                    this.fundQuery();
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnSellDeal.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // After success, sellAccountQuery runs for the current stock text,
                            // before the refresh.
                            sellAccountQuery(getStockText());
                            btnSellDeal.Enabled = true;
                            if (tradeSystemPara.isClearInfo)
                            {
                                sellAmount.Clear();
                            }
                            btnAllFresh_Click(null, null);
                            nudSellPrice.Focus();
                            // The entrust number is shown only when isOperationTip is set.
                            if (tradeSystemPara.isOperationTip)
                            {
                                MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show("委托失败！" + Convert.ToString(dr["error_info"]), "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnSellDeal.Enabled = true;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of a price buy order. btnPriceBuy is enabled again on null, error or success.
        /// </summary>
        private void entrustPriceBuyback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {

                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnPriceBuy.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            btnPriceBuy.Enabled = true;
                            // The amount is always cleared and the success box is always shown;
                            // isClearInfo and isOperationTip are not consulted here.
                            nudPriceAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudPriceBuy.Focus();
                            MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // This failure message carries no error_info from the row.
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnPriceBuy.Enabled = true;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of a price sell order. It mirrors entrustPriceBuyback for the sell controls.
        /// </summary>
        private void entrustPriceSellback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnPriceSSell.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            btnPriceSSell.Enabled = true;
                            // The amount is cleared and the box is shown whatever the trade
                            // settings are, as on the price buy side.
                            nudPriceSAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudPriceSSell.Focus();
                            MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnPriceSSell.Enabled = true;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of an agreement buy order. Which tab is active decides which inputs are cleared
        /// and which field gets focus.
        /// </summary>
        private void entrustAgreementBuyback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Both tab buttons are enabled again, because either tab may have sent the
                        // order.
                        btnAgreeMentBuy.Enabled = true;
                        btnAgreement2.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            btnAgreeMentBuy.Enabled = true;
                            btnAgreement2.Enabled = true;
                            // Only the amount on the active tab is cleared, and this happens only
                            // when isClearInfo is set.
                            if (tradeSystemPara.isClearInfo)
                            {
                                // Only the amount on the active tab is cleared.
                                if (hsTabControl1.SelectedIndex == 0)
                                {

                                    nupAgreementBuyAmount.Clear();
                                }
                                else
                                {
                                    nudAgreementBuyAmount2.Clear();
                                }
                            }
                            btnAllFresh_Click(null, null);
                            // Focus goes to the price field of the same tab whose amount was
                            // handled above.
                            if (hsTabControl1.SelectedIndex == 0)
                            {
                                nudAgreementBuyPrice.Focus();
                            }
                            else
                            {
                                nudAgreementPrice2.Focus();
                            }
                            MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // A server error shows a fixed message, with no error_info.
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnAgreeMentBuy.Enabled = true;
                            btnAgreement2.Enabled = true;
                        }
                    }
                }
            };
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Result of an agreement sell order. It mirrors the agreement buy callback but uses
        /// hsTabControl2 and the sell controls.
        /// </summary>
        private void entrustAgreementSellback(DataTable dt)
        {
            Action act = delegate
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (dt == null)
                    {

                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnAgreeSell.Enabled = true;
                        btnAgreeSell2.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            btnAgreeSell.Enabled = true;
                            btnAgreeSell2.Enabled = true;
                            // Only the amount on the active tab is cleared, and this happens only
                            // when isClearInfo is set.
                            if (tradeSystemPara.isClearInfo)
                            {
                                if (this.hsTabControl2.SelectedIndex == 0)
                                {
                                    nudAgreeSellAmount.Clear();
                                }
                                else
                                {
                                    nudAgreeSellAmount2.Clear();
                                }
                            }
                            btnAllFresh_Click(null, null);
                            // Focus goes to the price field on the active sell tab after the
                            // refresh.
                            if (this.hsTabControl2.SelectedIndex == 0)
                            {
                                nudAgreeSellPrice.Focus();
                            }
                            else
                            {
                                nudAgreeSellPrice2.Focus();
                            }
                            MessageBox.Show("委托成功！委托编号为" + (dr["entrust_no"]), "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnAgreeSell.Enabled = true;
                            btnAgreeSell2.Enabled = true;
                        }
                    }
                }
            };
            // The same handle and disposal guard as the other callbacks: no post is made once the
            // form is gone.
            if (this.IsHandleCreated && !this.IsDisposed)
            {

                this.BeginInvoke(act);

            }
        }

        #endregion
    }
}

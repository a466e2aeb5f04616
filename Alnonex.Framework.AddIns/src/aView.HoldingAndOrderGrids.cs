#pragma warning disable 1591

namespace Alnonex.Framework.AddIns
{
    #region 引用

    using System;
    using System.Windows.Forms;

    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.AddIn.WinForms;
    using Alnonex.Framework.Client;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.EvviTor;
    using Alnonex.Framework.IoC;
    using Alnonex.Framework.MVP;
    using Alnonex.Framework.UIFrame;
    using System.Data;
    using AddIns_Global_View;
    using DevExpress.XtraGrid;
    using DevExpress.XtraNavBar;
    #endregion

    public partial class aView : AddInPartBase
    {
        #region 查询处理
        /// <summary>
        /// Sets the shown text for the six money columns of dgvHoldAmountView. Each field test is a
        /// separate if, but a column has one FieldName, so at most one block runs per call. An
        /// early return therefore ends only this call. Columns not listed keep the grid's default
        /// text, and only e.DisplayText changes; the value in the bound row stays as it was.
        /// </summary>
        private void dgvHoldAmountView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "cost_price")
            {//成本价
                // The empty test is on the shown text, not on e.Value. When the grid already shows
                // nothing, no parse is tried, because Convert.ToDecimal on an empty string would
                // throw FormatException.
                if (Convert.ToString(e.DisplayText) == "") return;
                // The branch runs only when the current text carries "¥". Either way, the final
                // assignment below rebuilds the text from e.Value.
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // The text is rebuilt from e.Value without its "¥".
                // Convert.ToDecimal parses a string value with the current culture, and "0.00"
                // rounds to two places: 12.3456 shows as "12.35", 7 shows as "7.00".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // The ratio gets the same two-decimal text and no percent sign. A value of 0.1234
            // shows as "0.12", and 15.6 shows as "15.60".
            if (e.Column.FieldName == "income_balance_ratio")
            {//盈亏比例
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // The latest price follows the same rule. For example, the value "¥9.8" loses its "¥"
            // and shows as "9.80".
            if (e.Column.FieldName == "last_price")
            {//最新价
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // The "0.00" pattern adds no group separators, so a market value of 1234567.891 shows
            // as "1234567.89".
            if (e.Column.FieldName == "market_value")
            {//市值
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // Negative results keep their sign: -356.789 shows as "-356.79".
            if (e.Column.FieldName == "income_balance")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // YKBI is treated the same as the other money columns.
            if (e.Column.FieldName == "YKBI")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Loads the focused holding into the sell panel. The steps run in order: the global
        /// switch, the row count, opening the sell side, the focused row and a code check. The code
        /// is then published globally, the quote view chosen by TimeKLineQuoteVisible is refreshed,
        /// and the sell info and price are filled. Any failed check returns early, leaving the
        /// later steps undone.
        /// </summary>
        private void dgvHoldAmountView_DoubleClick(object sender, EventArgs e)
        {
            // A global setting turns the whole double-click behaviour on or off. When it is false,
            // a double-click on this grid does nothing.
            if (!AddIns_Global_View.tradeSystemPara.isDoubleClickHold)
                return;

            // The empty-grid check comes before btnSell_Click, so double-clicking an empty grid
            // does not switch to the sell side.
            if (dgvHoldAmountView.RowCount <= 0)
                return;
            // The sell action is called with null sender and args, before the focused row is read.
            // It has already run when a later check returns.
            btnSell_Click(null, null);

            // GetFocusedDataRow can return null, for example when no data row has focus. Only then
            // does the null check stop here.
            DataRow currentRow = dgvHoldAmountView.GetFocusedDataRow();
            if (currentRow == null)
            {
                return;
            }
            // Convert.ToString turns a DBNull code into "". That empty string is what goes to
            // isExitStockFunc.
            String currentCode = Convert.ToString(currentRow["otc_code"]);
            //判断代码是否存在
            if (AddIns_Global_View.GlobalData.isExitStockFunc(currentCode))
            {
            }
            else
            {
                // When the code is unknown, a tip is shown and nothing is filled in. The sell side
                // opened above stays open.
                showTip("该代码不存在，不能交易！");
                return;
            }
            // The code is stored before the quote refresh, because the selection methods below are
            // called with only null arguments.
            AddIns_Global_View.GlobalData.keyBoardSeleStockID = currentCode;

            // A value of 0 refreshes keyBoradSelect_codeBJP on this view, 1 refreshes the time
            // view of ucQuoteEx1, and 2 refreshes its K-line view. Any other value refreshes
            // nothing, but the sell info is still filled.
            if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 0)
            {
                keyBoradSelect_codeBJP(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 1)
            {
                this.ucQuoteEx1.keyBoradSelect_codeTime(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 2)
            {
                this.ucQuoteEx1.keyBoradSelect_codeKLine(null, null);
            }
            // otc_code is read again from the same row, with the mode string "generalSell".
            initSCOtherInfoBuy(Convert.ToString(currentRow["otc_code"]), "generalSell");
            // last_price must convert to decimal, or the call throws; DBNull gives
            // InvalidCastException. It must also lie within the control's Minimum and Maximum, or
            // NumericUpDown throws ArgumentOutOfRangeException. A price of 10.5 sets the box to
            // 10.5.
            nudSellPrice.Value = Convert.ToDecimal(currentRow["last_price"]);
            // Focus moves to the price box, so the user can change the sell price the code just
            // filled in.
            nudSellPrice.Focus();
        }
        /// <summary>
        /// Formats dgvHoldAmountView1 with the same six-column, two-decimal rules as
        /// dgvHoldAmountView.
        /// </summary>
        private void dgvHoldAmountView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "cost_price")
            {//成本价
                // An empty shown text ends the call before any parse, as in the other holding
                // grids.
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance_ratio")
            {//盈亏比例
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "last_price")
            {//最新价
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // Example: a stored last_price of 25 shows as "25.00".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "market_value")
            {//市值
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "YKBI")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Works like the dgvHoldAmountView handler, with two differences. btnSell_Click is not
        /// called. The sell panel is cleared with clearSellPanel after the quote refresh and before
        /// initSCOtherInfoBuy writes the new code's data.
        /// </summary>
        private void dgvHoldAmountView1_DoubleClick(object sender, EventArgs e)
        {
            if (!AddIns_Global_View.tradeSystemPara.isDoubleClickHold)
                return;

            // With no rows, the handler returns before anything is cleared. The sell panel keeps
            // what it held.
            if (dgvHoldAmountView1.RowCount <= 0)
                return;

            DataRow currentRow = dgvHoldAmountView1.GetFocusedDataRow();
            if (currentRow == null)
            {
                return;
            }
            String currentCode = Convert.ToString(currentRow["otc_code"]);
            //判断代码是否存在
            if (AddIns_Global_View.GlobalData.isExitStockFunc(currentCode))
            {
            }
            else
            {
                // An unknown code returns here, before clearSellPanel, so the panel is not
                // emptied.
                showTip("该代码不存在，不能交易！");
                return;
            }
            AddIns_Global_View.GlobalData.keyBoardSeleStockID = currentCode;

            if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 0)
            {
                keyBoradSelect_codeBJP(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 1)
            {
                this.ucQuoteEx1.keyBoradSelect_codeTime(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 2)
            {
                this.ucQuoteEx1.keyBoradSelect_codeKLine(null, null);
            }
            // Clearing must come before initSCOtherInfoBuy and the price assignment. Otherwise the
            // clear would wipe the values just filled in.
            clearSellPanel();
            initSCOtherInfoBuy(Convert.ToString(currentRow["otc_code"]), "generalSell");
            nudSellPrice.Value = Convert.ToDecimal(currentRow["last_price"]);
            nudSellPrice.Focus();
        }
        /// <summary>
        /// Formats dgvHoldAmountView9 with the same six money columns and the same two-decimal rule
        /// as the other holding grids.
        /// </summary>
        private void dgvHoldAmountView9_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "cost_price")
            {//成本价
                // As elsewhere, the check is on the shown text; an empty one is left unchanged.
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance_ratio")
            {//盈亏比例
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "last_price")
            {//最新价
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "market_value")
            {//市值
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "YKBI")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Formats the asset grid. Four balance columns get two decimals, and the currency column
        /// is turned into a name through TradeDataDic.getEnMoneyType.
        /// </summary>
        private void dgvAssetsInfoView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "fetch_balance")
            {//资金余额
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // A balance of 100000 shows as "100000.00", and "¥88.1" shows as "88.10".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "enable_balance")
            {//可提取余额
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "asset_balance")
            {//资产总值
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "current_balance")
            {//当前余额
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // Unlike the money columns, this block keys its empty test on the shown text. It then
            // does the lookup on the raw e.Value.
            if (e.Column.FieldName == "en_money_type")
            {
                if (Convert.ToString(e.DisplayText) == "")
                {//如果币种字段为空，则默认为“人名币”
                    e.DisplayText = "人名币";
                    return;
                }
                // Only a non-empty shown text reaches the lookup. Its key is the value's string
                // form.
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEnMoneyType(Convert.ToString(e.Value));
            }

        }
        /// <summary>
        /// Formats dgvHoldAmountView2 with the same six money columns and two-decimal rule as
        /// dgvHoldAmountView.
        /// </summary>
        private void dgvHoldAmountView2_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "cost_price")
            {//成本价
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance_ratio")
            {//盈亏比例
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "last_price")
            {//最新价
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "market_value")
            {//市值
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "income_balance")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "YKBI")
            {//盈亏
                if (Convert.ToString(e.DisplayText) == "") return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Follows the same steps as the dgvHoldAmountView handler. btnSell_Click runs right after
        /// the row-count check, and clearSellPanel is not called.
        /// </summary>
        private void dgvHoldAmountView2_DoubleClick(object sender, EventArgs e)
        {
            if (!AddIns_Global_View.tradeSystemPara.isDoubleClickHold)
                return;

            if (dgvHoldAmountView2.RowCount <= 0)
                return;
            // This runs before the focused row is read, so the sell side opens even if the code
            // check below fails.
            btnSell_Click(null, null);

            DataRow currentRow = dgvHoldAmountView2.GetFocusedDataRow();
            if (currentRow == null)
            {
                return;
            }
            String currentCode = Convert.ToString(currentRow["otc_code"]);
            //判断代码是否存在
            if (AddIns_Global_View.GlobalData.isExitStockFunc(currentCode))
            {
            }
            else
            {
                showTip("该代码不存在，不能交易！");
                return;
            }
            AddIns_Global_View.GlobalData.keyBoardSeleStockID = currentCode;

            if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 0)
            {
                keyBoradSelect_codeBJP(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 1)
            {
                this.ucQuoteEx1.keyBoradSelect_codeTime(null, null);
            }
            else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 2)
            {
                this.ucQuoteEx1.keyBoradSelect_codeKLine(null, null);
            }
            // Here the sell panel is not cleared first. initSCOtherInfoBuy writes straight over
            // what it held.
            initSCOtherInfoBuy(Convert.ToString(currentRow["otc_code"]), "generalSell");
            nudSellPrice.Value = Convert.ToDecimal(currentRow["last_price"]);
            nudSellPrice.Focus();

        }
        /// <summary>
        /// Formats dgvRevokeDealView1. Status and direction codes go through TradeDataDic.
        /// entrust_time goes through dealDealTime, unlike the payment and history grids, which use
        /// dealTime. The two price columns get two decimals.
        /// </summary>
        private void dgvRevokeDealView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "entrust_time")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_status")
            {//委托状态转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEntrustStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "otc_prop")
            {//买卖方向转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getOtcProp(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_price")
            {//委托价格
                // Here the empty test is on e.Value itself. Convert.ToString of null or DBNull
                // gives "", so a missing price keeps the grid's default text and is never parsed.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_price")
            {//成交价格
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // Example: a business price of 4.005 has three decimals and is rounded to two
                // places.
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Cancels the focused order after the user confirms. Only some entrust_status codes are
        /// allowed. Any exception from RevokeCancle is caught, and a message is shown depending on
        /// the T2 link state.
        /// </summary>
        private void dgvRevokeDealView1_DoubleClick(object sender, EventArgs e)
        {
            // When no row is selected, nothing happens. The row used below is the focused one, not
            // the selected set.
            if (dgvRevokeDealView1.SelectedRowsCount <= 0)
                return;
            DataRow currentRow = dgvRevokeDealView1.GetFocusedDataRow();
            // The status is compared as a string with exact Equals, so " 1" or "01" would not
            // match an allowed code.
            String entrust_status = Convert.ToString(currentRow["entrust_status"]);
            // Only the codes "0", "1", "2" and "7" pass. Any other status, including "", shows the
            // tip and returns without asking.
            if (!entrust_status.Equals("0") && !entrust_status.Equals("1") && !entrust_status.Equals("2") && !entrust_status.Equals("7"))
            {//委托状态不为”已报”、”废单“、“错单”不能撤单
                showTip("该订单不能撤单！");
                return;
            }
            // Only Yes goes on; any other answer leaves the order as it is.
            if (MessageUtility.ShowTipsYesNo("您确定要撤单吗？") == DialogResult.Yes)
            {
                try
                {
                    // entrust_no is passed as a string. The exception is handled in the catch
                    // below and not rethrown.
                    RevokeCancle(Convert.ToString(Convert.ToString(currentRow["entrust_no"])));
                }
                catch (Exception)
                {
                    // A failed cancel is reported as a status message when the T2 link is down.
                    // With the link up, a tip tells the user the cancel failed.
                    if (!this.T2.Connected)
                    {
                        sstUserInfo("交易通讯断开，请重新连接！");
                    }
                    else
                    {
                        showTip("撤单失败！");
                    }

                }
            }
        }


        /// <summary>
        /// Formats the first payment query grid. Remark, date, time and currency go through the
        /// tradeBizUnity and TradeDataDic helpers, and occur_balance gets two decimals.
        /// </summary>
        private void dgvPaymentQueryView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "remark")
            {//备注转换
                // The raw remark text is replaced by whatever dealRemark returns for it.
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealRemark(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_time")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "money_type")
            {//币种转化
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEnMoneyType(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "occur_balance")
            {//发生金额
                // A null or DBNull amount becomes "" here and returns, so the parse below is never
                // reached for it.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // An amount of -25.5 shows as "-25.50".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        /// <summary>
        /// Applies the same field set and conversions as
        /// dgvPaymentQueryView1_CustomColumnDisplayText to the second payment grid.
        /// </summary>
        private void dgvPaymentQueryView2_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "remark")
            {//备注转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealRemark(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_time")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "money_type")
            {//币种转化
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEnMoneyType(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "occur_balance")
            {//发生金额
                // As in the first payment grid, the empty test is on e.Value.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }

        /// <summary>
        /// Formats the delivery grid. The picking type is looked up, two date columns go through
        /// dealDate, and the status is looked up in one of two tables.
        /// </summary>
        private void dgvDeliveryView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "picking_type")
            {//提取类型
                e.DisplayText = AddIns_Global_View.TradeDataDic.getPickingType(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "init_date")
            {//提取时间
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            // picking_date uses the same dealDate conversion as init_date.
            if (e.Column.FieldName == "picking_date")
            {//提取时间
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "sdcpropapply_status")
            {//提取状态
                // The JR table is used only when cresOrJres equals "jres" exactly and
                // case-sensitively; "JRES" picks the other table. cresOrJres must be non-null
                // here, or Equals throws NullReferenceException.
                if (AddIns_Global_View.GlobalData.cresOrJres.Equals("jres"))
                {
                    e.DisplayText = AddIns_Global_View.TradeDataDic.getSdcpropapplyStatusJR(Convert.ToString(e.Value));

                }
                else
                {
                    e.DisplayText = AddIns_Global_View.TradeDataDic.getSdcpropapplyStatus(Convert.ToString(e.Value));
                }
            }
        }
        /// <summary>
        /// Formats the history order grid. Codes are looked up, entrust_time goes through dealTime,
        /// entrust_date through dealDate, and the two prices get two decimals.
        /// </summary>
        private void dgvHistoryOrderView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // This grid uses dealTime for entrust_time, while both revoke grids use dealDealTime
            // for the same field name.
            if (e.Column.FieldName == "entrust_time")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_status")
            {//委托状态转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEntrustStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "otc_prop")
            {//买卖方向转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getOtcProp(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_price")
            {//委托价格
                // The empty check is on e.Value. An empty price returns early and keeps its
                // default text.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_price")
            {//成交价格
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // This test runs even after a price block. Since FieldName matches only one block, the
            // price block's early return never skips it for its own column.
            if (e.Column.FieldName == "entrust_date")
            {//委托日期
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
        }

        /// <summary>
        /// Formats the JiaoGe grid. The date and two time columns go through tradeBizUnity.
        /// business_price, occur_balance, fare0 and fare1 get two decimals after "¥" is removed.
        /// </summary>
        private void dgvJiaoGeView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "init_date")
            {
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "business_time")
            {
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "business_price")
            {//价格
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // An occur_balance of 1500 shows as "1500.00".
            if (e.Column.FieldName == "occur_balance")
            {
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // fare0 and fare1 get the same empty check and two-decimal text as the price.
            if (e.Column.FieldName == "fare0")
            {
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "fare1")
            {
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            // report_time uses the same dealTime conversion as business_time.
            if (e.Column.FieldName == "report_time")
            {
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealTime(Convert.ToString(e.Value));
            }
        }
        /// <summary>
        /// Only init_date is converted, through dealDate. Every other column of this grid keeps its
        /// default text.
        /// </summary>
        private void dgvZhongQianView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "init_date")
            {//转时间格式
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
        }
        /// <summary>
        /// Formats dgvRevokeDealView with the same fields and conversions as dgvRevokeDealView1.
        /// That includes dealDealTime for entrust_time and two-decimal prices.
        /// </summary>
        private void dgvRevokeDealView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "entrust_time")
            {//时间转换
                e.DisplayText = AddIns_Global_View.tradeBizUnity.dealDealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_status")
            {//委托状态转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getEntrustStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "otc_prop")
            {//买卖方向转换
                e.DisplayText = AddIns_Global_View.TradeDataDic.getOtcProp(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_price")
            {//委托价格
                // The empty test is on e.Value, so null or DBNull prices keep the grid's default
                // text.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    // lenM holds the length of the value's text, used for the Substring call
                    // below.
                    int lenM = Convert.ToString(e.Value).Length;
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, lenM - 1);
                }
                // As in the other grids, the shown text comes from the value without its "¥". For
                // example, 3.1 is shown as "3.10".
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_price")
            {//成交价格
                // business_price follows the same empty check and two-decimal rule as
                // entrust_price above.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = String.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }
        #endregion
    }
}

#pragma warning restore 1591

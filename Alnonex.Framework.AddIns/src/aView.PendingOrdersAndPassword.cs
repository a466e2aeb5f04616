/*
 * Event handlers for a trading view: the pending buy and sell order grids, the password-change
 * form, the select-all buttons, a status dialog and the collapse and expand buttons of the trade
 * panel. The order grids share one pattern. Column 0 is a checkbox that cell clicks toggle, and
 * the batch buttons collect every checked row and ask for Yes/No confirmation. After resetting
 * shared request and response counters, they call buyMaiDanOprQuery or removeMaiDanOprQuery once
 * per row, while clicks on columns 9 and 10 send the same requests for a single row. The password
 * form checks its three boxes in a fixed order before it calls changePassword, and the collapse
 * and expand handlers keep GlobalData.isOpenTrade, button visibility and splitter position in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using System.ComponentModel;
using Alnonex.Framework.EvviTor;
using System.Data;
using Alnonex.Framework.Client;
using Alnonex.Framework.Quote;
using DevExpress.XtraGrid.Views.Grid;
using System.Timers;
using AddIns_Global_View;
using DevExpress.XtraGrid;
using Alnonex.Framework.AddIns.Properties;
namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 买单
        /// <summary>
        /// Stores the event args of the last header click and the sell grid's SortOrder, converted
        /// by enum name into a ListSortDirection. When SortOrder is None, neither branch runs and
        /// listSortDirectionMaiDanSell keeps its previous value.
        /// </summary>
        private void dgvMaiDanSell_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            dgvColumnHeaderClickMaiDanSell = null;
            dgvColumnHeaderClickMaiDanSell = e;

            if (dgvMaiDanSell.SortOrder.ToString().Equals("Ascending"))
            {
                listSortDirectionMaiDanSell = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if (dgvMaiDanSell.SortOrder.ToString().Equals("Descending"))
            {
                listSortDirectionMaiDanSell = System.ComponentModel.ListSortDirection.Descending;
            }
        }
        /// <summary>
        /// Buy-grid twin of dgvMaiDanSell_ColumnHeaderMouseClick that writes the buy-side fields
        /// instead. In the None case the direction again stays unchanged.
        /// </summary>
        private void dgvMaiDanBuy_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            dgvColumnHeaderClickMaiDanBuy = null;
            dgvColumnHeaderClickMaiDanBuy = e;

            if (dgvMaiDanBuy.SortOrder.ToString().Equals("Ascending"))
            {
                listSortDirectionMaiDanBuy = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if (dgvMaiDanBuy.SortOrder.ToString().Equals("Descending"))
            {
                listSortDirectionMaiDanBuy = System.ComponentModel.ListSortDirection.Descending;
            }
        }

        /// <summary>
        /// Sends one request per checked buy row after a Yes confirmation. The positions of the
        /// checked rows are gathered into checkIndex first, so the prompt can show the count and
        /// the loop can then read cells from those positions.
        /// </summary>
        private void btnMaiDanHuiXieBuy_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanBuy.Rows.Count <= 0)
                return;

            List<int> checkIndex = new List<int>();
            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                // EditedFormattedValue is read rather than Value, so a checkbox the user has just
                // changed but not yet committed still counts. The cast assumes column 0 yields a
                // bool on every row.
                if ((bool)dgvMaiDanBuy.Rows[i].Cells[0].EditedFormattedValue == true)
                {
                    checkIndex.Add(i);
                }
            }
            if (checkIndex.Count <= 0)
                return;

            int checkItemCount = checkIndex.Count;
            if (checkItemCount == 0)
                return;
            // Answering No sends nothing and leaves the counters untouched.
            if (MessageUtility.ShowTipsYesNo("您选中了" + checkItemCount + "条记录，确定要下单吗") == System.Windows.Forms.DialogResult.Yes)
            {
                // Both counters are reset once, before the first request, to the number of rows
                // about to be sent. The sell button and the per-row clicks write the same two
                // fields.
                maiDanRequestCount = checkItemCount;
                maiDanResponseCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string otcProp = "";
                string entrustNum = "";
                decimal entrustPrice = 0;
                decimal entrustAmount = 0;
                for (int i = 0; i < checkItemCount; i++)
                {
                    // Code, prop and entrust number are read with Value.ToString(), so these cells
                    // must hold a value on every selected row. Amount and price, by contrast,
                    // tolerate empty cells.
                    otcCode = dgvMaiDanBuy.Rows[checkIndex[i]].Cells["otc_code_buy"].Value.ToString();
                    otcProp = dgvMaiDanBuy.Rows[checkIndex[i]].Cells["otc_prop_buy"].Value.ToString();
                    entrustNum = dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_no_buy"].Value.ToString();

                    // The exchange type is looked up from the code for each row rather than taken
                    // from the grid.
                    otcExchType = getOtcexchType(otcCode);

                    // Resetting here keeps one row's amount or price from carrying into the next
                    // row when that row's cell is empty. Example: row A has price 10.5 and row B
                    // has an empty price cell, so B is sent with 0, not 10.5.
                    entrustAmount = 0;
                    entrustPrice = 0;
                    // Convert.ToString turns null and DBNull into an empty string. An empty amount
                    // or price cell therefore skips the conversion, and the variable stays at
                    // zero for this row.
                    if (Convert.ToString(dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_amount_buy"].Value) != "")
                    {
                        entrustAmount = Convert.ToDecimal(dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_amount_buy"].Value);
                    }
                    if (Convert.ToString(dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_price_buy"].Value) != "")
                    {
                        entrustPrice = Convert.ToDecimal(dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_price_buy"].Value);
                    }
                    buyMaiDanOprQuery(otcCode, otcExchType, entrustAmount,entrustPrice, entrustNum, otcProp);
                }
            }
        }

        /// <summary>
        /// Delete counterpart of btnMaiDanHuiXieBuy_Click, with the same gathering of checked rows
        /// and the same confirmation. Each row needs only its entrust number and the exchange type
        /// derived from its code.
        /// </summary>
        private void btnMaiDanRemoveBuy_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanBuy.Rows.Count <= 0)
                return;

            List<int> checkIndex = new List<int>();
            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                if ((bool)dgvMaiDanBuy.Rows[i].Cells[0].EditedFormattedValue == true)
                {
                    checkIndex.Add(i);
                }
            }
            if (checkIndex.Count <= 0)
                return;

            int checkItemCount = checkIndex.Count;
            if (checkItemCount == 0)
                return;
            if (MessageUtility.ShowTipsYesNo("您选中了" + checkItemCount + "条记录，确定要删除吗") == System.Windows.Forms.DialogResult.Yes)
            {
                // Uses the separate remove counters, so place batches and delete batches are
                // counted in different fields.
                maiDanRequestRemoveCount = checkItemCount;
                maiDanResponseRemoveCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string entrustNum = "";
                for (int i = 0; i < checkItemCount; i++)
                {
                    otcCode = dgvMaiDanBuy.Rows[checkIndex[i]].Cells["otc_code_buy"].Value.ToString();
                    entrustNum = dgvMaiDanBuy.Rows[checkIndex[i]].Cells["entrust_no_buy"].Value.ToString();

                    otcExchType = getOtcexchType(otcCode);

                    removeMaiDanOprQuery(entrustNum, otcExchType);
                }
            }
        }

        /// <summary>
        /// Sell-side place handler. It reads the *_sell columns but sends through the same
        /// buyMaiDanOprQuery as the buy side, and it shares maiDanRequestCount and
        /// maiDanResponseCount with it.
        /// </summary>
        private void btnMaiDanHuiXieSell_Click(object sender, EventArgs e)
        {

            if (dgvMaiDanSell.Rows.Count <= 0)
                return;

            List<int> checkIndex = new List<int>();
            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                if ((bool)dgvMaiDanSell.Rows[i].Cells[0].EditedFormattedValue == true)
                {
                    checkIndex.Add(i);
                }
            }

            if (checkIndex.Count <= 0)
                return;


            int checkItemCount = checkIndex.Count;
            if (checkItemCount == 0)
                return;
            if (MessageUtility.ShowTipsYesNo("您选中了" + checkItemCount + "条记录，确定要下单吗") == System.Windows.Forms.DialogResult.Yes)
            {
                maiDanRequestCount = checkItemCount;
                maiDanResponseCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string otcProp = "";
                string entrustNum = "";
                decimal entrustPrice = 0;
                decimal entrustAmount = 0;
                for (int i = 0; i < checkItemCount; i++)
                {
                    otcCode = dgvMaiDanSell.Rows[checkIndex[i]].Cells["otc_code_sell"].Value.ToString();
                    otcProp = dgvMaiDanSell.Rows[checkIndex[i]].Cells["otc_prop_sell"].Value.ToString();
                    // Zeroed per row for the same reason as on the buy side, before the empty-cell
                    // checks below.
                    entrustAmount = 0;
                    entrustPrice = 0;
                    entrustNum = dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_no_sell"].Value.ToString();

                    otcExchType = getOtcexchType(otcCode);

                    if (Convert.ToString(dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_amount_sell"].Value) != "")
                    {
                        entrustAmount = Convert.ToDecimal(dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_amount_sell"].Value);
                    }
                    if (Convert.ToString(dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_price_sell"].Value) != "")
                    {
                        entrustPrice = Convert.ToDecimal(dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_price_sell"].Value);
                    }
                    buyMaiDanOprQuery(otcCode, otcExchType, entrustAmount, entrustPrice, entrustNum, otcProp);
                }
            }
        }
       
        /// <summary>
        /// Sell-side delete handler that mirrors btnMaiDanRemoveBuy_Click, using the *_sell columns
        /// and the shared remove counters.
        /// </summary>
        private void btnMaiDanRemoveSell_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanSell.Rows.Count <= 0)
                return;

            List<int> checkIndex = new List<int>();
            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                if ((bool)dgvMaiDanSell.Rows[i].Cells[0].EditedFormattedValue == true)
                {
                    checkIndex.Add(i);
                }
            }
            if (checkIndex.Count <= 0)
                return;

            int checkItemCount = checkIndex.Count;
            if (checkItemCount == 0)
                return;
            if (MessageUtility.ShowTipsYesNo("您选中了" + checkItemCount + "条记录，确定要删除吗") == System.Windows.Forms.DialogResult.Yes)
            {
                maiDanRequestRemoveCount = checkItemCount;
                maiDanResponseRemoveCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string entrustNum = "";
                for (int i = 0; i < checkItemCount; i++)
                {
                    otcCode = dgvMaiDanSell.Rows[checkIndex[i]].Cells["otc_code_sell"].Value.ToString();
                    entrustNum = dgvMaiDanSell.Rows[checkIndex[i]].Cells["entrust_no_sell"].Value.ToString();

                    otcExchType = getOtcexchType(otcCode);

                    removeMaiDanOprQuery(entrustNum, otcExchType);
                }
            }
        }
        #endregion

        #region 密码修改

        /// <summary>
        /// Pressing Enter in the old or new password box sends a simulated Tab keystroke, so Enter
        /// walks through the form in tab order.
        /// </summary>
        private void tbOldPassword_TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{Tab}");
            }
        }

        private void tbNewPassword_TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Enter in the confirmation box submits the form directly. The click handler never reads
        /// its arguments, so passing null to it is acceptable.
        /// </summary>
        private void tbSurePassword_TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnChangePassword_Click(null, null);
            }
        }       

        /// <summary>
        /// Checks run in order: each box must be non-empty, the new password must equal the
        /// confirmation, and the new password must differ from the old one. The first failed check
        /// shows a tip and returns without sending, and any exception during the checks or
        /// changePassword is caught and reported in one generic failure box.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbOldPassword.Value == "")
                {
                    MsgBoxUtility.ShowTips("旧密码不能为空，请重新输入！", null, false);
                    return;
                }
                if (tbNewPassword.Value == "")
                {
                    MsgBoxUtility.ShowTips("新密码不能为空，请重新输入！", null, false);
                    return;
                }
                if (tbSurePassword.Value == "")
                {
                    MsgBoxUtility.ShowTips("确认密码不能为空，请重新输入！", null, false);
                    return;
                }
                if (!tbNewPassword.Value.Equals(tbSurePassword.Value))
                {
                    MsgBoxUtility.ShowTips("新密码与确认密码不相同，请重新输入！", null, false);
                    return;
                }
                if (tbNewPassword.Value.Equals(tbOldPassword.Value))
                {
                    MsgBoxUtility.ShowTips("新密码与旧密码相同，请重新输入！", null, false);
                    return;
                }

                // passwordType defaults to "1". Only combo index 0 switches it to "2", and only
                // that index adds a local comparison of the old password with GlobalData.password;
                // for any other index the old password goes to changePassword without that
                // comparison.
                string passwordType = "1";
                string oldPassword = tbOldPassword.Value;
                if (cmbPasswordType.GetSelectItemIndex() == 0)
                {
                    if (tbOldPassword.Value != GlobalData.password)
                    {
                        MsgBoxUtility.ShowTips("旧密码输入错误，请重新输入！", null, false);
                        return;
                    }
                    passwordType = "2";
                }


                // oldPassword was captured before the type check, while the new value is read from
                // its box at call time.
                changePassword(oldPassword, tbNewPassword.Value, passwordType);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("修改密码失败！");
            }
        }

        /// <summary>
        /// Clears all three boxes but leaves the password-type selection as it is.
        /// </summary>
        private void btnChangePasswordCancel_Click(object sender, EventArgs e)
        {
            tbOldPassword.Value = "";
            tbNewPassword.Value = "";
            tbSurePassword.Value = "";
        }

        #endregion
        private void dgvHoldAmount_Sorted(object sender, EventArgs e)
        {
        }
        private void dgvHoldAmount_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Returns the position of the first row whose rowNumber column reads 合计, or -1 for an
        /// empty table. It returns 0 both for a match in the first row and when rows exist but none
        /// matches. Convert.ToString turns DBNull into an empty string, so null cells never match.
        /// Example: rows 1, 2, 合计 give 2.
        /// </summary>
        private int getHeJiIndex(DataTable dt)
        {
            if (dt.Rows.Count <= 0)
                return -1;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToString(dt.Rows[i]["rowNumber"]).Equals("合计"))
                {
                    return i;
                }
            }

            return 0;
        }

        #region 买单
        /// <summary>
        /// Handles clicks on the buy grid. Column 0 toggles the checkbox, column 9 places that
        /// row's order and column 10 deletes it, each with the counters set for a single request.
        /// RowIndex -1 is the header row and is ignored.
        /// </summary>
        private void dgvMaiDanBuy_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvMaiDanBuy.Rows.Count <= 0)
                return;

            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                // The toggle reads the edited value and writes its opposite into Value. EndEdit
                // then ends any edit in progress, so the written value is committed to the cell.
                if ((bool)dgvMaiDanBuy.Rows[e.RowIndex].Cells[0].EditedFormattedValue == true)
                {
                    dgvMaiDanBuy.Rows[e.RowIndex].Cells[0].Value = false;
                }
                else
                {
                    dgvMaiDanBuy.Rows[e.RowIndex].Cells[0].Value = true;
                }

                dgvMaiDanBuy.EndEdit();
            }
            else if (e.ColumnIndex == 9 && e.RowIndex != -1)//回协议
            {
                int index = e.RowIndex;
                // Bounds check on the clicked row before its cells are read.
                if (index > dgvMaiDanBuy.Rows.Count - 1)
                    return;
                // Single-row send: the expected count is 1 and responses start at 0, which
                // overwrites any counts from an earlier batch.
                maiDanRequestCount = 1;
                maiDanResponseCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string otcProp = "";
                string entrustNum = "";
                decimal entrustAmount = 0;
                decimal entrustPrice = 0;
                otcCode = dgvMaiDanBuy.Rows[index].Cells["otc_code_buy"].Value.ToString();
                otcProp = dgvMaiDanBuy.Rows[index].Cells["otc_prop_buy"].Value.ToString();
                entrustNum = dgvMaiDanBuy.Rows[index].Cells["entrust_no_buy"].Value.ToString();

                otcExchType = getOtcexchType(otcCode);

                // Amount and price stay 0 when their cells are empty, as in the batch handlers.
                if (Convert.ToString(dgvMaiDanBuy.Rows[index].Cells["entrust_amount_buy"].Value) != "")
                {
                    entrustAmount = Convert.ToDecimal(dgvMaiDanBuy.Rows[index].Cells["entrust_amount_buy"].Value);
                }
                if (Convert.ToString(dgvMaiDanBuy.Rows[index].Cells["entrust_price_buy"].Value) != "")
                {
                    entrustPrice = Convert.ToDecimal(dgvMaiDanBuy.Rows[index].Cells["entrust_price_buy"].Value);
                }

                buyMaiDanOprQuery(otcCode, otcExchType, entrustAmount,entrustPrice, entrustNum, otcProp);

            }
            else if (e.ColumnIndex == 10 && e.RowIndex != -1)//移除
            {
                int index = e.RowIndex;
                if (index > dgvMaiDanBuy.Rows.Count - 1)
                    return;
                // Single-row delete, which again overwrites the shared remove counters.
                maiDanRequestRemoveCount = 1;
                maiDanResponseRemoveCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string entrustNum = "";
                otcCode = dgvMaiDanBuy.Rows[index].Cells["otc_code_buy"].Value.ToString();
                entrustNum = dgvMaiDanBuy.Rows[index].Cells["entrust_no_buy"].Value.ToString();

                otcExchType = getOtcexchType(otcCode);

                removeMaiDanOprQuery(entrustNum, otcExchType);
            }
        }
        #endregion

        #region 卖单
        /// <summary>
        /// Sell-grid version of dgvMaiDanBuy_CellMouseClick, with the same column roles and the
        /// *_sell cells. Column 9 here also sends through buyMaiDanOprQuery.
        /// </summary>
        private void dgvMaiDanSell_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvMaiDanSell.Rows.Count <= 0)
                return;

            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                if ((bool)dgvMaiDanSell.Rows[e.RowIndex].Cells[0].EditedFormattedValue == true)
                {
                    dgvMaiDanSell.Rows[e.RowIndex].Cells[0].Value = false;
                }
                else
                {
                    dgvMaiDanSell.Rows[e.RowIndex].Cells[0].Value =true;
                }

                dgvMaiDanSell.EndEdit();
            }
            else if (e.ColumnIndex == 9 && e.RowIndex != -1)//回协议
            {
                int index = e.RowIndex;
                if (index > dgvMaiDanSell.Rows.Count - 1)
                    return;
                maiDanRequestCount = 1;
                maiDanResponseCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string otcProp = "";
                string entrustNum = "";
                decimal entrustAmount = 0;
                decimal entrustPrice = 0;
                otcCode = dgvMaiDanSell.Rows[index].Cells["otc_code_sell"].Value.ToString();
                otcProp = dgvMaiDanSell.Rows[index].Cells["otc_prop_sell"].Value.ToString();
                entrustNum = dgvMaiDanSell.Rows[index].Cells["entrust_no_sell"].Value.ToString();

                otcExchType = getOtcexchType(otcCode);

                if (Convert.ToString(dgvMaiDanSell.Rows[index].Cells["entrust_amount_sell"].Value) != "")
                {
                    entrustAmount = Convert.ToDecimal(dgvMaiDanSell.Rows[index].Cells["entrust_amount_sell"].Value);
                }
                if (Convert.ToString(dgvMaiDanSell.Rows[index].Cells["entrust_price_sell"].Value) != "")
                {
                    entrustPrice = Convert.ToDecimal(dgvMaiDanSell.Rows[index].Cells["entrust_price_sell"].Value);
                }

                buyMaiDanOprQuery(otcCode, otcExchType, entrustAmount, entrustPrice, entrustNum, otcProp);

            }
            else if (e.ColumnIndex == 10 && e.RowIndex != -1)//移除
            {
                int index = e.RowIndex;
                if (index > dgvMaiDanSell.Rows.Count - 1)
                    return;
                maiDanRequestRemoveCount = 1;
                maiDanResponseRemoveCount = 0;

                string otcCode = "";
                string otcExchType = "";
                string entrustNum = "";
                otcCode = dgvMaiDanSell.Rows[index].Cells["otc_code_sell"].Value.ToString();
                entrustNum = dgvMaiDanSell.Rows[index].Cells["entrust_no_sell"].Value.ToString();

                otcExchType = getOtcexchType(otcCode);

                removeMaiDanOprQuery(entrustNum, otcExchType);
            }
        }

        #endregion
        
        
        #region 回协议和删除设置按钮样式
        /// <summary>
        /// Hover handlers for the four place and delete buttons. Each one sets the same RGB fill on
        /// hover and goes back to Transparent on leave.
        /// </summary>
        private void btnMaiDanRemoveBuy_MouseHover(object sender, EventArgs e)
        {
            this.btnMaiDanRemoveBuy.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnMaiDanRemoveBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnMaiDanRemoveBuy.BackColor = Color.Transparent;
        }

        private void btnMaiDanHuiXieBuy_MouseHover(object sender, EventArgs e)
        {
            this.btnMaiDanHuiXieBuy.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnMaiDanHuiXieBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnMaiDanHuiXieBuy.BackColor = Color.Transparent;
        }

        private void btnMaiDanHuiXieSell_MouseHover(object sender, EventArgs e)
        {
            this.btnMaiDanHuiXieSell.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnMaiDanHuiXieSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnMaiDanHuiXieSell.BackColor = Color.Transparent;
        }

        private void btnMaiDanRemoveSell_MouseHover(object sender, EventArgs e)
        {
            this.btnMaiDanRemoveSell.BackColor = Color.FromArgb(189, 66, 66);
        }

        private void btnMaiDanRemoveSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnMaiDanRemoveSell.BackColor = Color.Transparent;
        }
        #endregion 


        #region 压力测试相关
        /// <summary>
        /// Opens a SystemStatus dialog. T2 goes through an as cast, so the dialog receives null
        /// when T2 is null or is not a T2DataHandler.
        /// </summary>
        private void toolStripLabel5_Click(object sender, EventArgs e)
        {
            Alnonex.Framework.Communication.T2DataHandler t2 = null;
            if (T2 != null)
            {
                t2 = T2 as Alnonex.Framework.Communication.T2DataHandler;
            }

            SystemStatus status = new SystemStatus(t2);
            // ShowDialog makes the dialog modal and blocks this handler until it closes.
            status.ShowDialog();
        }
        /// <summary>
        /// Shows a hand cursor while the pointer is over the label and the default cursor on leave.
        /// The cursor is set on the whole view, not on the label.
        /// </summary>
        private void toolStripLabel5_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void toolStripLabel5_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The select-all and clear-all buttons for the three grids write true or false directly
        /// into column 0's Value on every row, then call EndEdit. An empty grid returns early.
        /// </summary>
        private void btnBuyAllClear_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanBuy.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                dgvMaiDanBuy.Rows[i].Cells[0].Value = false;
            }

            dgvMaiDanBuy.EndEdit();
        }

        private void btnBuyAllCheck_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanBuy.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvMaiDanBuy.Rows.Count; i++)
            {
                dgvMaiDanBuy.Rows[i].Cells[0].Value = true;
            }

            dgvMaiDanBuy.EndEdit();
        }

        private void btnSellAllCheck_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanSell.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                dgvMaiDanSell.Rows[i].Cells[0].Value = true;
            }

            dgvMaiDanSell.EndEdit();
        }

        private void btnSellAllClear_Click(object sender, EventArgs e)
        {
            if (dgvMaiDanSell.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvMaiDanSell.Rows.Count; i++)
            {
                dgvMaiDanSell.Rows[i].Cells[0].Value = false;
            }

            dgvMaiDanSell.EndEdit();
        }

        private void btnAppointmentAllCheck_Click(object sender, EventArgs e)
        {
            if (dgvAppointmentHosting.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvAppointmentHosting.Rows.Count; i++)
            {
                dgvAppointmentHosting.Rows[i].Cells[0].Value = true;
            }

            dgvAppointmentHosting.EndEdit();
        }

        private void btnAppointmentAllClear_Click(object sender, EventArgs e)
        {
            if (dgvAppointmentHosting.Rows.Count <= 0)
                return;

            for (int i = 0; i < dgvAppointmentHosting.Rows.Count; i++)
            {
                dgvAppointmentHosting.Rows[i].Cells[0].Value = false;
            }

            dgvAppointmentHosting.EndEdit();
        }

       
        /// <summary>
        /// The appointment grid supports only the checkbox toggle in column 0; clicks on other
        /// columns do nothing.
        /// </summary>
        private void dgvAppointmentHosting_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvAppointmentHosting.Rows.Count <= 0)
                return;

            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                if ((bool)dgvAppointmentHosting.Rows[e.RowIndex].Cells[0].EditedFormattedValue == true)
                {
                    dgvAppointmentHosting.Rows[e.RowIndex].Cells[0].Value = false;
                }
                else
                {
                    dgvAppointmentHosting.Rows[e.RowIndex].Cells[0].Value = true;
                }

                dgvAppointmentHosting.EndEdit();
            }
        }
        #endregion


        #region 展开合并的按钮
        /// <summary>
        /// Collapses the trade area only while GlobalData.isOpenTrade is true; otherwise the click
        /// does nothing. It swaps the button pair, locks the splitter, moves it near the bottom,
        /// focuses whichever quote panel is visible, hides the trade buttons and clears the flag.
        /// </summary>
        private void hsButton22_Click(object sender, EventArgs e)
        {
            //隐藏展开按钮
            if (GlobalData.isOpenTrade)
            {
                hsButton22.Visible = false;
                hsButton23.Visible = true;
                this.hsSplitContainer2.IsSplitterFixed = true;
                if (GlobalData.account != "")
                {
                    this.hsButton23.BackgroundImage = Properties.Resources.zhankai_3;
                }
                this.hsButton23.BackgroundImage = Properties.Resources.zhankai_3;
                // Places the splitter a small fixed share of the container height above the
                // bottom. Example: for height 420, 420 × 0.0476… truncates to 20, so
                // SplitterDistance becomes 400.
                this.hsSplitContainer2.SplitterDistance = this.hsSplitContainer2.Height - (int)(((float)this.hsSplitContainer2.Height) * 0.047619047619047616);

                // If both panels are visible, both get Focus, and ucQuoteEx1, focused last, ends
                // up holding it.
                if (hsPanel1.Visible)
                {
                    quotePanel1.Focus();
                }
                if (hsPanel2.Visible)
                {
                    this.ucQuoteEx1.Focus();
                }

                setTradeBtnVisible(false);
                // Clearing the flag turns later clicks on this button into no-ops until
                // hsButton23_Click sets it again.
                GlobalData.isOpenTrade = false;
            }
        }
        /// <summary>
        /// Expands the trade area. It unlocks the splitter, moves it up by a larger share of the
        /// height, gives the collapse button its image, sets GlobalData.isOpenTrade and swaps the
        /// buttons back; unlike the collapse handler, it has no flag check.
        /// </summary>
        private void hsButton23_Click(object sender, EventArgs e)
        {
            this.hsSplitContainer2.IsSplitterFixed = false;
            // Example: for height 420, 420 × 0.4841… is 203.33, which truncates to 203, so
            // SplitterDistance becomes 217.
            this.hsSplitContainer2.SplitterDistance = this.hsSplitContainer2.Height - (int)(((float)this.hsSplitContainer2.Height) * 0.48412698412698413);

            this.hsButton22.BackgroundImage = Properties.Resources.shouqi;

            GlobalData.isOpenTrade = true;
            hsButton23.Visible = false;
            hsButton22.Visible = true;

        }

        /// <summary>
        /// The collapse button shows shouqi_1 while hovered and shouqi_3 after the pointer leaves,
        /// while hsButton23_Click sets plain shouqi, so the image shown depends on the last mouse
        /// event or click.
        /// </summary>
        private void hsButton22_MouseHover(object sender, EventArgs e)
        {
            this.hsButton22.BackgroundImage = Properties.Resources.shouqi_1;
        }

        private void hsButton22_MouseLeave(object sender, EventArgs e)
        {
            this.hsButton22.BackgroundImage = Properties.Resources.shouqi_3;
        }

        /// <summary>
        /// The expand button switches between zhankai_1 on hover and zhankai_3 on leave. zhankai_3
        /// is also the image hsButton22_Click assigns when it shows this button.
        /// </summary>
        private void hsButton23_MouseHover(object sender, EventArgs e)
        {
            this.hsButton23.BackgroundImage = Properties.Resources.zhankai_1;
        }

        private void hsButton23_MouseLeave(object sender, EventArgs e)
        {
            this.hsButton23.BackgroundImage = Properties.Resources.zhankai_3;
        }
        #endregion

    }
}

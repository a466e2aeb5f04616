/*
 * Edits the own-stock list, which is kept in the OptionalStocks table of Quotation.db3 and
 * mirrored in two GlobalData collections: the optionCode codes and the OptionalStocksDT rows. The
 * constructor builds the controls and lists the stored rows. Adding checks the code against the
 * code table, skips codes already in optionCode, writes a row with the next ID and appends it to
 * both in-memory collections. Deleting removes each selected code from the table and from both
 * collections. Every change ends by reloading the list from the database, so the list always shows
 * what was stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 自选股设置: the own stock list (table OptionalStocks of Quotation.db3) with adding a code and
    /// removing the selected stocks. The quote board reloads its rows when the dialog closes.
    /// </summary>
    public class OptionalStocksForm : Form
    {
        private ListBox listStocks;
        private TextBox textCode;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonClose;

        public OptionalStocksForm()
        {
            this.Text = "自选股设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 320);

            // MultiExtended allows several stocks to be selected, and delete removes all of them
            // in one pass.
            listStocks = new ListBox { Location = new Point(10, 10), Size = new Size(180, 300), SelectionMode = SelectionMode.MultiExtended };
            // The input is capped at six characters.
            textCode = new TextBox { Location = new Point(200, 10), Size = new Size(90, 21), MaxLength = 6 };
            buttonAdd = new Button { Location = new Point(200, 40), Size = new Size(90, 24), Text = "添加" };
            buttonDelete = new Button { Location = new Point(200, 70), Size = new Size(90, 24), Text = "删除" };
            // The OK DialogResult makes this button close the dialog when it is shown modally.
            buttonClose = new Button { Location = new Point(200, 286), Size = new Size(90, 24), Text = "关闭", DialogResult = DialogResult.OK };
            buttonAdd.Click += buttonAdd_Click;
            buttonDelete.Click += buttonDelete_Click;
            this.Controls.AddRange(new Control[] { listStocks, textCode, buttonAdd, buttonDelete, buttonClose });
            // Enter runs add, and Escape triggers the close button.
            this.AcceptButton = buttonAdd;
            this.CancelButton = buttonClose;

            LoadStocks();
        }

        /// <summary>
        /// Each call creates a new handler rather than keeping one for the form's lifetime.
        /// </summary>
        private static SQLiteDataHandler Handler()
        {
            return new SQLiteDataHandler("Quotation.db3", "12345678");
        }

        /// <summary>
        /// Lists the stored stocks as "code name" in the order they were added.
        /// </summary>
        private void LoadStocks()
        {
            listStocks.Items.Clear();
            DataTable table = Handler().ExecuteDataTable("Select 代码, 名称 From OptionalStocks Order By ID");
            // A null result leaves the list empty.
            if (table == null) return;
            foreach (DataRow row in table.Rows)
                listStocks.Items.Add(Convert.ToString(row["代码"]) + " " + Convert.ToString(row["名称"]));
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string code = textCode.Text.Trim();
            if (GlobalData.getMarketType(code) == -1)
            {
                MessageBox.Show("代码" + code + "不存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A code already in optionCode is ignored without a message; the check uses the
            // in-memory set, not the table.
            if (GlobalData.optionCode.Contains(code))
                return;
            string name = GlobalData.getStockName(code);
            SQLiteDataHandler handler = Handler();
            DataTable maxTable = handler.ExecuteDataTable("Select Max(ID) As MaxID From OptionalStocks");
            int id = 1;
            // On an empty table Max(ID) is DBNull, whose text is "", so id stays 1; with stored
            // IDs up to 5 the new id is 6.
            if (maxTable != null && maxTable.Rows.Count > 0 && maxTable.Rows[0]["MaxID"].ToString() != "")
                id = Convert.ToInt32(maxTable.Rows[0]["MaxID"]) + 1;
            // HistoryFiveAverageTradedVolume starts at '0.000', and TradedDate is today's date as
            // eight digits, yyyyMMdd.
            handler.ExecuteNonQuery("Insert Into OptionalStocks (ID, 代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values (@id, @code, @name, '0.000', @date)",
                new List<SQLiteParameter> { new SQLiteParameter("@id", id), new SQLiteParameter("@code", code), new SQLiteParameter("@name", name), new SQLiteParameter("@date", DateTime.Now.ToString("yyyyMMdd")) });
            GlobalData.optionCode.Add(code);
            // When OptionalStocksDT is null, only the database and optionCode change.
            if (GlobalData.OptionalStocksDT != null)
            {
                DataRow row = GlobalData.OptionalStocksDT.NewRow();
                row["ID"] = id;
                row["StockID"] = code;
                row["StockName"] = name;
                GlobalData.OptionalStocksDT.Rows.Add(row);
            }
            textCode.Clear();
            LoadStocks();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            SQLiteDataHandler handler = Handler();
            foreach (object item in listStocks.SelectedItems)
            {
                // The code is the text before the first space, which matches the "code name"
                // format that LoadStocks writes.
                string code = Convert.ToString(item).Split(' ')[0];
                // Deleting by code removes every table row with that code, duplicates included.
                handler.ExecuteNonQuery("Delete From OptionalStocks Where 代码 = @code", new List<SQLiteParameter> { new SQLiteParameter("@code", code) });
                GlobalData.optionCode.Remove(code);
                if (GlobalData.OptionalStocksDT != null)
                {
                    // The loop runs backwards so that RemoveAt does not shift rows that have not
                    // been checked yet.
                    for (int i = GlobalData.OptionalStocksDT.Rows.Count - 1; i >= 0; i--)
                    {
                        if (GlobalData.OptionalStocksDT.Rows[i]["StockID"].ToString().Equals(code))
                            GlobalData.OptionalStocksDT.Rows.RemoveAt(i);
                    }
                }
            }
            // Reloading only after the loop keeps Items unchanged while SelectedItems is being
            // enumerated.
            LoadStocks();
        }
    }
}

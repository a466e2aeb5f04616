namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Alnonex.Framework.EvviTor;
    using Alnonex.Framework.UIFrame;
    using AddIns_Global_View;

    /// <summary>
    /// Members the reply handlers of aView.ProductAndBuyRequests.cs name that no file declares: the product, bond and
    /// appointment lists and the tab pages they switch to, and the small helpers they call.
    /// </summary>
    public partial class aView : AddInPartBase
    {
        /// <summary>产品列表、可申购债券列表（界面上没有放它们的页）</summary>
        private hsDataGridView ProductView;
        private hsDataGridView BondListView;
        private hsDataGridView CCBondListView;
        private hsDataGridView gridViewNewBuyBondList;
        private TabControl tabGroup;
        private TabControl hsTabGroup1;
        private TabControl hsTabGroup3;
        private TabPage dfTabHolder;
        private TabPage dfTabProductInfo;
        private TabPage dfTabBuy;
        private TabPage dfTabBuy_ShenGou;
        private TabPage dfTabBuy_CC;

        /// <summary>各列表显示的列（依次）；空为全部</summary>
        private string[] gridBondListColumnCollection = new string[0];
        private string[] gridCCBondListColumnCollection = new string[0];
        private string[] GridRevocationColumnsCollection = new string[0];

        /// <summary>产品预约列表（界面上没有放它的页；预约托管表格由 appointmentHostingYear 显示）</summary>
        private hsDataGridView RevocationView;

        /// <summary>列表数据变化的通知：1 列表建好，2 数据到达</summary>
        private event Action<int, int> listDataEvent;

        private void dataEvent(int kind, int count)
        {
            if (listDataEvent != null) listDataEvent(kind, count);
        }

        /// <summary>列表中第一行为默认选中</summary>
        private void SetDefaultButtonThread(DataGridView grid)
        {
            if (grid.Rows.Count > 0)
            {
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 刷新藏品信息：未出库产品（619510）列在藏品信息表格（productCategoryback）
        /// </summary>
        private void btnProductInfoFresh_Click(object sender, EventArgs e)
        {
            T2.AsyGetDataTable(FunctionID.FUNC_CPXX_QUERY, (esbmsg, dt) => productCategoryback(dt),
                new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way" },
                new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7" });
        }

        private void btnRefreshCodeShengou_Click(object sender, EventArgs e)
        {
            ShenGouQuery((Decimal)GlobalData.TradeDate);
        }

        /// <summary>
        /// 开户接口返回：返回码为 0 时成功，提示信息显示在状态栏
        /// </summary>
        private void DealAddAccountData(string returnCode, string prompt, string account)
        {
            sstUserInfo(returnCode == "0" ? "" : prompt);
        }
    }

    /// <summary>
    /// Small helpers of the grids: a list shows the named columns in that order (all when none is named).
    /// </summary>
    static class DevUtils
    {
        public static void gridViewIndent(DataGridView grid, string[] columns)
        {
            if (columns == null || columns.Length == 0) return;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Visible = columns.Contains(column.Name) || columns.Contains(column.DataPropertyName);
            }
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewColumn column = grid.Columns[columns[i]];
                if (column != null) column.DisplayIndex = i;
            }
        }

        /// <summary>True when there is no such grid.</summary>
        public static bool IsNull(this DataGridView grid)
        {
            return grid == null;
        }


        /// <summary>A table with one column per public property of the items.</summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            DataTable table = new DataTable();
            PropertyInfo[] properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (T item in items)
            {
                table.Rows.Add(properties.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            }
            return table;
        }
    }

    /// <summary>Dates as the trading server takes them (yyyyMMdd).</summary>
    static class StringDoTransform
    {
        public static decimal getRealDate(DateTime date)
        {
            return Convert.ToDecimal(date.ToString("yyyyMMdd"));
        }
    }

    /// <summary>A list row that wraps the record it shows.</summary>
    public class ObjectView<T>
    {
        public ObjectView(T item) { Object = item; }
        public T Object { get; private set; }
    }
}

namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.UIFrame;
    using AddIns_Global_View;

    /// <summary>
    /// Members the other parts of aView use that none of its files declares: the state they share
    /// (lot units, price steps, the holdings table, sort state of the alert grids, the add-in
    /// container and communication given by the container) and the small helpers they call.
    /// </summary>
    public partial class aView : AddInPartBase
    {
        #region 共享状态

        private IAddInContainer addInContainer;
        private ICommunication communication;

        /// <summary>最小买入/卖出单位（tradeBizUnity.getBuyUnit）</summary>
        private decimal buyPrice = 0;
        private decimal sellPrice = 0;
        /// <summary>价格最小变动单位（tradeBizUnity.getFloatnum）</summary>
        private decimal buyFloatnum = 0;
        private decimal sellFloatnum = 0;

        /// <summary>当前显示的持仓表；DictionaryHold 记下每个代码在其中的行号</summary>
        private DataTable dataT;
        private Dictionary<string, int> DictionaryHold;

        /// <summary>入金币种（en_money_type）</summary>
        private string moneyTypeIn = "";

        /// <summary>告警单表格最后一次点击的列头与排序方向，刷新后按它重新排序</summary>
        private DataGridViewCellMouseEventArgs dgvColumnHeaderClickMaiDanBuy;
        private DataGridViewCellMouseEventArgs dgvColumnHeaderClickMaiDanSell;
        private ListSortDirection listSortDirectionMaiDanBuy = ListSortDirection.Ascending;
        private ListSortDirection listSortDirectionMaiDanSell = ListSortDirection.Ascending;

        private int isTopFrameFour = 0;

        private ToolTip toolTipBase = new ToolTip();

        #endregion

        #region 提示

        private void showTip(string str)
        {
            MessageBox.Show(str, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #endregion

        #region 代码与名称

        /// <summary>
        /// 代码是否合法：六位数字
        /// </summary>
        private bool isLegelStockNo(string stockNo)
        {
            return stockNo != null && stockNo.Length == 6 && stockNo.All(char.IsDigit);
        }

        /// <summary>
        /// 名称过长时截断，标签只显示前八个字
        /// </summary>
        private string nameMostLeng(string name)
        {
            if (name == null) return "";
            return name.Length > 8 ? name.Substring(0, 8) + "..." : name;
        }

        /// <summary>
        /// 行情选中的代码改变（sender 为 "代码,来源"），带入当前可见的交易面板
        /// </summary>
        private void quote_codeChange(object sender, EventArgs e)
        {
            string[] strArray = Convert.ToString(sender).Split(',');
            if (strArray[0] != "")
            {
                setPanelVisibleText(strArray[0]);
            }
        }

        #endregion
    }
}

/*
 * Lets the user pick a security and overlays its candlesticks on an existing K-line chart. OnLoad
 * loads the code and name table. Each edit of the search box filters that table into the list box.
 * Up, Down and Enter in the search box move focus into the list. Enter or a double-click on a
 * selected item calls AddSuperposedStockToKLineChart. That method fetches the security's bars for
 * the chart's current period and aligns them to the chart's own bars. It then registers the
 * security with the chart, adds a colored candle series and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor.Skin;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote {
  /// <summary>
  /// 股票叠加
  /// </summary>
  public partial class NewSuperposedStockForm : SkinForm {
    /// <summary>
    /// 证券对象实例
    /// </summary>
    private IH5Adapter h5;
    /// <summary>
    /// K线图控件
    /// </summary>
    private KLineChart KLineChart;
    /// <summary>
    /// 证券代码表
    /// </summary>
    private DataTable securityStockTable;


    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="_h5">证券对象实例</param>
    /// <param name="_KLineChart">K线图控件</param>
    public NewSuperposedStockForm(IH5Adapter _h5, KLineChart _KLineChart) {
      InitializeComponent();
      h5 = _h5;
      this.KLineChart = _KLineChart;
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      // The same product name fills all three placeholders.
      lblAnnotation.Text = string.Format("请输入{0}代码、{1}简称或{2}名称：",
        GlobalData.productName, GlobalData.productName, GlobalData.productName);
      this.Text = string.Format("叠加{0}", GlobalData.productName);

      Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - Width / 2;
      Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - Height / 2;

      //获得证券信息
      securityStockTable = GlobalData.getStockIDAndName();
    }

    #region Control Event
    /// <summary>
    /// 搜索框文字改变时事件
    /// </summary>
    private void txtMatch_TextChanged(object sender, EventArgs eventArgs) {
      // Clearing the search box returns early, so the list keeps the previous matches instead of
      // emptying.
      if (string.Empty == txtMatch.Text) return;

      // Matching is a case-sensitive substring test against the upper-cased input. For example,
      // typing "60" lists every row whose code or name contains "60".
      string matchString = txtMatch.Text.ToUpper();
      List<SecurityItem> securityList = securityStockTable.AsEnumerable()
                        .Where(temp => temp["StockID"].ToString().Contains(matchString) ||
                                       temp["StockName"].ToString().Contains(matchString))
                        .Select(temp => {
                          SecurityItem item = new SecurityItem();
                          item.SecurityCode = temp["StockID"].ToString();
                          item.SecurityName = temp["StockName"].ToString();
                          return item;
                        }).ToList();

      // No DisplayMember is set, so the list box shows each item through SecurityItem.ToString.
      lbxKeyWizard.DataSource = securityList;
    }

    /// <summary>
    /// 搜索框按键被按下事件
    /// </summary>
    private void txtMatch_KeyDown(object sender, KeyEventArgs e) {
      // For Up and Down, focus moves to the list and the key is sent again with SendKeys, so the
      // list moves its own selection. Enter overlays the security only when an item is already
      // selected.
      switch (e.KeyCode) {
        case Keys.Up:
          lbxKeyWizard.Focus();
          SendKeys.Send("{UP}");
          break;
        case Keys.Down:
          lbxKeyWizard.Focus();
          SendKeys.Send("{DOWN}");
          break;
        case Keys.Enter:
          lbxKeyWizard.Focus();
          if (null != lbxKeyWizard.SelectedItem)
            AddSuperposedStockToKLineChart();
          break;
      }
    }

    /// <summary>
    /// 列表框按键被按下事件
    /// </summary>
    private void lbxKeyWizard_KeyDown(object sender, KeyEventArgs e) {
      // Only Enter with a selected item proceeds. Other keys keep the list box's default handling.
      if (e.KeyCode != Keys.Enter || null == lbxKeyWizard.SelectedItem) return;
      AddSuperposedStockToKLineChart();
    }

    /// <summary>
    /// 列表框双击事件
    /// </summary>
    private void lbxKeyWizard_DoubleClick(object sender, EventArgs e) {
      if (null == lbxKeyWizard.SelectedItem) return;
      AddSuperposedStockToKLineChart();
    }

    /// <summary>
    /// 关闭按钮事件
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void AddSuperposedStockToKLineChart() {
          // All three callers check SelectedItem for null before calling this method.
          SecurityItem selected = lbxKeyWizard.SelectedItem as SecurityItem;
          string strSecCode = GlobalData.getStrMarket(GlobalData.getMarketType(selected.SecurityCode)) + "."
                                            + GlobalData.getCodeType(selected.SecurityCode);

          // The chart's CurrentKType is passed so that the overlay bars use the same period as the
          // chart.
          List<Kline> klineList = GlobalData.getKLineInfo(selected.SecurityCode, strSecCode, this.KLineChart.CurrentKType);

          Alnonex.Framework.Quote.StockInfo.StockCodeInfo si=new Alnonex.Framework.Quote.StockInfo.StockCodeInfo() ;

          // A code unknown to StockConstInfo returns before anything on the chart changes, and the
          // form stays open.
          if (!StockInfo.StockConstInfo.IsExist(selected.SecurityCode))
  return;
          si.StockID = selected.SecurityCode;
          si.StockName = StockInfo.StockConstInfo.GetStockName(selected.SecurityCode);
          si.CodeType = StockInfo.StockConstInfo.GetCodeType(selected.SecurityCode);
          si.MarketType = StockInfo.StockConstInfo.GetMarketType(selected.SecurityCode);
          si.Exchange = StockInfo.StockConstInfo.GetExchange(si.MarketType);

          // A null bar list also returns before the chart is touched.
          if (klineList == null)
  return;

      // The chart is put into its superposed state first. Null entries in the fetched list are
      // then dropped.
      this.KLineChart.IsSuperposedState = true;
      List<Kline> klines = new List<Kline>();
      for (int i = 0; i < klineList.Count; i++) {
        Kline kLine = klineList[i];
        if (null == kLine) continue;
        klines.Add(kLine);
      }


              //统一K线数据
          List<Kline> amendKLine = new List<Kline>();
          // One entry is produced per chart bar through StockConstInfo.BinarySearch over the
          // fetched bars, so amendKLine lines up index-for-index with KLineChart.KLines.
          foreach (Kline kLine in KLineChart.KLines)
          {
            amendKLine.Add(StockInfo.StockConstInfo.BinarySearch(klines, kLine));
          }

          // 去除已存在的key
          if (this.KLineChart.SuperposedStockCollection.ContainsKey(selected.SecurityCode))
              this.KLineChart.SuperposedStockCollection.Remove(selected.SecurityCode);

      // Any earlier entry for this code was removed just above, so overlaying the same security
      // again replaces its entry.
      this.KLineChart.SuperposedStockCollection.Add(selected.SecurityCode, si);
          // The series key is the code followed by "KLine", for example "ABC" becomes "ABCKLine".
          string superposedStockKey = selected.SecurityCode + "KLine";
          CandleStickSeries superposedStockKLineCandle = this.KLineChart. AddCandleStickSeries(amendKLine, "KLine", superposedStockKey, si);
          // 叠加K线
          superposedStockKLineCandle.SeriesColor = this.KLineChart.ChartPanels["KLine"].ColorCollection[this.KLineChart.SuperposedStockCollection.Count - 1];
          // The series color comes from the KLine panel's ColorCollection at index Count - 1, so
          // the first overlay uses index 0 and the second uses index 1.
          superposedStockKLineCandle.IsSuperposed = true;
          superposedStockKLineCandle.RelatedStockCodeInfo =si;

          this.KLineChart.Refresh();

        // The form closes only after a successful overlay.
        this.Close();
    }
    #endregion

    /// <summary>
    /// 证券项
    /// </summary>
    private class SecurityItem {
      /// <summary>
      /// 证券代码
      /// </summary>
      private string securityCode = string.Empty;
      /// <summary>
      /// 证券名称
      /// </summary>
      private string securityName = string.Empty;


      /// <summary>
      /// constructor
      /// </summary>
      public SecurityItem() { }

      /// <summary>
      /// constructor
      /// </summary>
      /// <param name="_securityCode">证券代码</param>
      /// <param name="_securityName">证券名称</param>
      public SecurityItem(string _securityCode, string _securityName) {
        securityCode = _securityCode;
        securityName = _securityName;
      }


      #region Properties Define
      /// <summary>
      /// 证券代码
      /// </summary>
      public string SecurityCode {
        get { return securityCode; }
        set { securityCode = value; }
      }

      /// <summary>
      /// 证券名称
      /// </summary>
      public string SecurityName {
        get { return securityName; }
        set { securityName = value; }
      }
      #endregion


      #region Object Method
      /// <summary>
      /// Return Equals "SecurityCode" or not
      /// </summary>
      public override bool Equals(object obj) {
        // Two items are equal when their codes match, and names are ignored.
        if (obj is SecurityItem) return (obj as SecurityItem).SecurityCode == securityCode;
        else return base.Equals(obj);
      }

      /// <summary>
      /// Return Object Hash Code
      /// </summary>
      public override int GetHashCode() {
        return base.GetHashCode();
      }

      /// <summary>
      /// Return information about the object in string
      /// </summary>
      public override string ToString() {
        // Builds a fixed-width row for the list box. The code is padded to 6 characters or
        // shortened to its first 4 plus "..". The name is padded to 9 characters or shortened to
        // its first 7 plus "..".
        string strSecurityCode = securityCode;
        string strSecurityName = securityName;
        // For example, "1234567" becomes "1234.." and "AB" becomes "AB" followed by four spaces.
        if (securityCode.Length > 6) strSecurityCode = strSecurityCode.Substring(0, 4) + "..";
        else {
          int countOfSpace = 6 - securityCode.Length;
          for (int i = 0; i < countOfSpace; i++) strSecurityCode += " ";
        }

        // For example, a 10-character name "ABCDEFGHIJ" becomes "ABCDEFG..".
        if (securityName.Length > 9) strSecurityName = strSecurityName.Substring(0, 7) + "..";
        else {
          int countOfSpace = 9 - securityName.Length;
          for (int i = 0; i < countOfSpace; i++) strSecurityName += " ";
        }

        // The two padded parts are joined with two spaces so that the columns line up.
        return string.Format("{0}  {1}", strSecurityCode, strSecurityName);
      }
      #endregion
    }
  }
}

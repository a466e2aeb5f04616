/*
 * Shows a fixed Chinese description of one chart indicator, chosen by the panel name passed to the
 * constructor. The constructor only initializes the controls and stores that name. OnLoad centers
 * the form on the primary screen's working area, builds the description text and places it in the
 * rich text box. The close button simply closes the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Skin;

namespace Alnonex.Framework.Quote {
  /// <summary>
  /// 指标说明
  /// </summary>
  public partial class NewIndicatorIntroductionForm : SkinForm {
    /// <summary>
    /// 指标面板名
    /// </summary>
    private string panelName;


    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="KLineChart">KLine对象实例</param>
    /// <param name="_panelName">指标面板名</param>
    public NewIndicatorIntroductionForm(KLineChart KLineChart, string _panelName) {
      // InitializeComponent must run first so that richTBIntroduction exists before OnLoad writes
      // to it.
      InitializeComponent();
      panelName = _panelName;
    }


    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);


      base.OnLoad(e);

      // Integer division centers the form: with a 1920-pixel-wide working area and a
      // 430-pixel-wide form, Left = 960 - 215 = 745.
      Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - Width / 2;
      Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - Height / 2;

      StringBuilder sb = new StringBuilder();
      // The match is exact and case-sensitive on "KLine", "Volume", "MACD" or "KDJ". Any other
      // name leaves the builder empty, so the box shows an empty string.
      switch (panelName) {
        case "KLine":
          sb.AppendLine("KLine 均线, 功能：");
          sb.AppendLine("1.股价高于平均线，视为强势；股价低于平均线，视为弱势");
          sb.AppendLine("2.平均线向上涨升，具有助涨力道；平均线向下跌降，具有助跌力道");
          sb.AppendLine("3.二条以上平均线向上交叉时，买进参考");
          sb.AppendLine("4.二条以上平均线向下交叉时，卖出参考");
          sb.AppendLine("5.移动平均线的信号经常落后股价，若以EXPMA 、VMA 辅助，可以改善");
          break;
        case "Volume":
          sb.AppendLine("Volume 均线, 功能：");
          sb.AppendLine("MA1、MA2、MA3分别为成交量的M1日、M2日、M3日均线");
          sb.AppendLine("参数：M1、M2、M3一般取5日、10日、20日");
          break;
        case "MACD":
          sb.AppendLine("MACD指标说明");
          sb.AppendLine("MACD指数平滑异同移动平均线为两条长、短的平滑平均线。");
          sb.AppendLine("其买卖原则为：");
          sb.AppendLine("1.DIFF、DEA均为正，DIFF向上突破DEA，买入信号参考。");
          sb.AppendLine("2.DIFF、DEA均为负，DIFF向下跌破DEA，卖出信号参考。");
          sb.AppendLine("3.DEA线与K线发生背离，行情可能出现反转信号。");
          sb.AppendLine("4.分析MACD柱状线，由红变绿(正变负)，卖出信号参考；由绿变红，买入信号参考。");
          break;
        case "KDJ":
          sb.AppendLine("KDJ指标");
          sb.AppendLine("指标说明");
          sb.AppendLine("KDJ，其综合动量观念、强弱指标及移动平均线的优点，");
          sb.AppendLine("早年应用在期货投资方面，功能颇为显著，目前为股市中最常");
          sb.AppendLine("被使用的指标之一。");
          sb.AppendLine("买卖原则");
          sb.AppendLine("1 K线由右边向下交叉D值做卖，K线由右边向上交叉D值做买。");
          sb.AppendLine("2 高档连续二次向下交叉确认跌势，低挡连续二次向上交叉");
          sb.AppendLine("确认涨势。");
          sb.AppendLine("3 D值<20%超卖，D值>80%超买，J>100%超买，J<10%超卖。");
          sb.AppendLine("4 KD值于50%左右徘徊或交叉时，无意义。");
          sb.AppendLine("5 投机性太强的个股不适用。");
          sb.AppendLine("6 可观察KD值同股价的背离，以确认高低点。");
          break;
      }

      // Every text ends with the newline that AppendLine adds after its last line.
      richTBIntroduction.Text = Convert.ToString(sb);
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      this.Close();
    }
  }
}

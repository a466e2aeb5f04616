/*
 * Shows one trading day's intraday chart for a stock in a fixed dialog, with a
 * NewHistoryTrendChart on the left and a column of caption and value labels on the right. A
 * constructor fills the labels from one Kline. OnLoad then titles and centres the window, lends
 * the form's pens and brushes to the chart and starts the first load. Key presses arrive through
 * the chart's closeFoem event: Escape closes, and Page Up or Page Down moves KlineCount and raises
 * changeData so the host can show another day in the same window through
 * secondNewHistoryTimeSharingForm. The form owns the drawing objects and frees them when its
 * handle is destroyed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;

using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 富图历史分时图
    /// </summary>
    public class NewHistoryTimeSharingForm : Form
    {
        /// <summary>
        /// 股票代码
        /// </summary>
        private string stockCode;

        /// <summary>
        /// 股票名称
        /// </summary>
        private string stockName;

        /// <summary>
        /// 日期
        /// </summary>
        private ulong historyDate;

        /// <summary>
        /// 昨天收盘价
        /// </summary>
        private decimal preClosePrice;

        /// <summary>
        /// 今天收盘价
        /// </summary>
        private decimal closePrice;

        /// <summary>
        /// 开盘价
        /// </summary>
        private decimal openPrice;

        /// <summary>
        /// 最高价
        /// </summary>
        private decimal highPrice;

        /// <summary>
        /// 最低价
        /// </summary>
        private decimal lowPrice;

        /// <summary>
        /// 均价
        /// </summary>
        private decimal avgPrice;

        /// <summary>
        /// 总成交金额
        /// </summary>
        private decimal tradeAmount;

        /// <summary>
        /// 总成交量
        /// </summary>
        private decimal tradeVolume;

        /// <summary>
        /// H5接口
        /// </summary>
        private IH5Adapter h5;

        #region 需自定义的变量

        /// <summary>
        /// These brushes and pens are created once per form instance. setBrushAndPen lends them to
        /// the chart, disPoseAllR frees them, and only pen11 and pen12 are ever replaced (in
        /// setColor).
        /// </summary>
        SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(0, 230, 0));
        SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(255, 255, 0));
        SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(153, 153, 153));
        SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(30, 31, 32));
        SolidBrush solidBrush5 = new SolidBrush(Color.FromArgb(192, 192, 0));
        SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(232, 54, 51));
        SolidBrush solidBrush7 = new SolidBrush(Color.FromArgb(111, 178, 79));
        SolidBrush solidBrush8 = new SolidBrush(Color.FromArgb(192, 192, 192));
        SolidBrush solidBrush9 = new SolidBrush(Color.FromArgb(222, 222, 222));
        SolidBrush solidBrush10 = new SolidBrush(Color.FromArgb(18, 18, 18));//涨停及跌停
        /// <summary>
        /// pen and pen1 have the same colour and width but are separate objects, so disposing one
        /// leaves the other usable.
        /// </summary>
        Pen pen = new Pen(Color.FromArgb(39, 43, 43), 1f);
        Pen pen1 = new Pen(Color.FromArgb(39, 43, 43), 1f);//表格及首行边框
        Pen pen2 = new Pen(Color.FromArgb(30, 30, 30), 0.1f);
        Pen pen3 = new Pen(Brushes.White, 0.1f);
        Pen pen4 = new Pen(Brushes.White);
        Pen pen5 = new Pen(Color.FromArgb(98, 98, 98), 0.5f);
        Pen pen6 = new Pen(Color.FromArgb(30, 30, 30));
        Pen pen7 = new Pen(Color.FromArgb(215, 10, 30), 0.7f);
        Pen pen8 = new Pen(Color.FromArgb(58, 195, 18), 0.7f);
        Pen pen9 = new Pen(Color.FromArgb(255, 84, 84), 0.1f);
        Pen pen10 = new Pen(Color.FromArgb(84, 255, 255), 0.1f);
        /// <summary>
        /// pen11 and pen12 are the two pens setColor rebuilds on every day change, which is why
        /// they are plain fields and not readonly.
        /// </summary>
        Pen pen11 = new Pen(Color.FromArgb(145, 148, 153));
        Pen pen12 = new Pen(Color.FromArgb(225, 185, 27));
        #endregion
        /// <summary>
        /// Raised by the key handler with the new KlineCount boxed as the sender and null event
        /// args. No subscriber means Page Up and Page Down do nothing at all.
        /// </summary>
        public event EventHandler changeData;
        

        /// <summary>
        /// k线数--控制前后一天
        /// </summary>
        public int KlineCount = 0;

        /// <summary>
        /// k线总数--用于控制前后一天
        /// </summary>
        public int KlineCountAll = 0;

        /// <summary>
        /// 右键切换数量
        /// </summary>
        private int clickCount = 0;//右键切换数量
        /// <summary>
        /// Builds the dialog for one day's chart. It also sets the global first-day flag, which the
        /// other constructor leaves alone. Any exception is only logged. If Klines is null, the
        /// failure comes before InitializeComponent, so the form is returned with no controls.
        /// </summary>
        public NewHistoryTimeSharingForm(string _stockCode,string _stockName,ulong _historyDate,Kline Klines, IH5Adapter _h5)
        {
            // Everything up to InitializeComponent reads Klines, so a null bar fails before any
            // control is built.
            try
            {
                // Only this overload sets the flag; nothing else in this form reads or clears it.
                AddIns_Global_View.GlobalData.isFirstDay = true;
                // In this overload the previous-close base is taken from the bar's open. Every
                // change and amplitude figure below is measured against it.
                preClosePrice = Klines.OpenPrice;
                closePrice = Klines.ClosePrice;
                highPrice = Klines.HighPrice;
                lowPrice = Klines.LowPrice;
                openPrice = Klines.OpenPrice;
                tradeAmount = Klines.AvgPrice;
                // TotalVolume is converted to decimal so the average and the unit scaling below
                // stay in decimal arithmetic.
                tradeVolume = (decimal)Klines.TotalVolume;
                historyDate = _historyDate;
                stockCode = _stockCode;
                stockName = _stockName;
                h5 = _h5;

                // The label fields are null until this call, so every label access below must come
                // after it.
                InitializeComponent();
                
                //绑定事件
                this.newHistoryTrendChart.closeFoem -= new EventHandler(NewHistoryTimeSharingForm_KeyDown);
                // Removing the handler before adding it keeps exactly one subscription, so one key
                // press never closes the form or moves the day twice.
                this.newHistoryTrendChart.closeFoem += new EventHandler(NewHistoryTimeSharingForm_KeyDown);

                // Prices always show two decimals, so 10.5 becomes "10.50" and 9 becomes "9.00".
                this.hsLabelOpen.Text = string.Format("{0:0.00}", openPrice);
                this.hsLabelClose.Text = string.Format("{0:0.00}", closePrice);
                this.hsLabelHigh.Text = string.Format("{0:0.00}", highPrice);
                this.hsLabelLow.Text = string.Format("{0:0.00}", lowPrice);

                // For the index code the average row is hidden and each row below it moves up one
                // slot. Each label takes the spot of the label above before that label is itself
                // moved, so this bottom-up order must be kept. Reordering would leave two rows in
                // one slot.
                if (this.stockCode == GlobalData.indexZHCode)
                {
                    // Hiding only the average caption and value leaves their slot free for the
                    // volume row moved up below.
                    this.hsLabel6.Visible = false;
                    this.hsLabelAvg.Visible = false;

                    this.hsLabel11.Location = this.hsLabel10.Location;
                    this.hsLabelRate.Location = this.hsLabelPx.Location;

                    this.hsLabel10.Location = this.hsLabel8.Location;
                    this.hsLabelPx.Location = this.hsLabelAmount.Location;

                    this.hsLabel8.Location = this.hsLabel7.Location;
                    this.hsLabelAmount.Location = this.hsLabelVolume.Location;

                    // hsLabel6 was hidden, not moved, so its location is still the designer slot
                    // at y 134 that the volume caption takes here.
                    this.hsLabel7.Location = this.hsLabel6.Location;
                    this.hsLabelVolume.Location = this.hsLabelAvg.Location;

                }
                // Turnover is scaled to stay within the 80-pixel label. Below 100000 it shows as a
                // whole number. Below 10^8 it shows in units of 10^4, so 12345678 gives
                // "1234.57万". From 10^8 up it shows in units of 10^8, so 250000000 gives "2.50亿".
                if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    // Small turnover is shown as a whole number with no unit, so 98765 shows as
                    // "98765".
                    this.hsLabelAmount.Text = string.Format("{0:0}", tradeAmount);
                }
                else if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                {
                    // Math.Pow returns a double; converting 10^4 to decimal keeps the division
                    // exact, so 2500000 shows as "250.00万".
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    // From 10^8 up the unit is 10^8, so 1234567890 shows as "12.35亿".
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }


                // Volume uses the same thresholds as turnover. This overload prints small volumes
                // with no decimals, while the other two print "0.00".
                if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    this.hsLabelVolume.Text = string.Format("{0:0}", tradeVolume);
                }
                else if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                {
                    
                    // A volume of 2500000 gives 250.00 in units of 10^4, shown as "250.00万".
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }

                // The average is turnover divided by volume in decimal arithmetic. A zero volume
                // throws DivideByZeroException, the catch logs it, and the change, amplitude and
                // date labels keep their designer text "—".
                this.hsLabelAvg.Text = string.Format("{0:0.00}", tradeAmount / tradeVolume);
                // The change is (close - previous close) / previous close, shown with "P". For
                // example, 10.00 to 10.50 gives 0.05, which is about "5.00 %" depending on
                // culture. A previous close of zero throws here.
                if (closePrice > preClosePrice)
                {
                    // A rise gives a positive ratio; for example 10.00 to 10.50 gives 0.05.
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                else if (closePrice == preClosePrice)
                {
                    // Equal prices skip the division, so the label shows a zero percent even when
                    // the previous close is zero.
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", 0);
                }
                else
                {
                    // A fall gives a negative ratio, for example 10.00 to 9.50 gives -0.05, which
                    // "P" prints with a minus sign.
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                // The amplitude is (high - low) / previous close. For example, high 10.80, low
                // 10.20 and previous close 10.00 give 0.06.
                this.hsLabelRate.Text = "     " + string.Format("{0:P}", (highPrice - lowPrice) / preClosePrice);

                // This overwrites the percent text set just above, so this overload shows the
                // ratio as a plain number, such as "0.06".
                this.hsLabelRate.Text = string.Format("{0:0.00}", (highPrice - lowPrice) / preClosePrice);
                // The date is printed as the raw ulong, with no date formatting applied.
                this.hsLabelDate.Text = Convert.ToString(historyDate);
                // Fixing the splitter keeps the chart at the designer width of 470 and the label
                // panel at the rest of the 644-wide client area.
                this.hsSplitContainer1.IsSplitterFixed = true;
            }
            catch (Exception E)
            {
                // Only the exception text is logged; the form is still returned and can be shown
                // with whatever labels were filled before the failure.
                H5sdkLog.h5log.WriteLogFile(E.ToString());
            }
        }

        /// <summary>
        /// Same layout as the first constructor, but the previous close comes from the caller and
        /// the global first-day flag is left unchanged.
        /// </summary>
        public NewHistoryTimeSharingForm(string _stockCode, string _stockName, ulong _historyDate, decimal _preClosePrice, Kline Klines, IH5Adapter _h5)
        {
            try
            {
                // Here the change and amplitude are measured against the previous close passed in,
                // not against the bar's open.
                preClosePrice = _preClosePrice;
                closePrice = Klines.ClosePrice;
                highPrice = Klines.HighPrice;
                lowPrice = Klines.LowPrice;
                openPrice = Klines.OpenPrice;
                tradeAmount = Klines.AvgPrice;
                tradeVolume = (decimal)Klines.TotalVolume;
                historyDate = _historyDate;
                stockCode = _stockCode;
                stockName = _stockName;
                h5 = _h5;

                // As in the first overload, InitializeComponent must run before any label or chart
                // field is touched.
                InitializeComponent();
                //绑定事件
                this.newHistoryTrendChart.closeFoem -= new EventHandler(NewHistoryTimeSharingForm_KeyDown);
                // Unsubscribing first keeps a single handler attached, the same as in the other
                // constructor.
                this.newHistoryTrendChart.closeFoem += new EventHandler(NewHistoryTimeSharingForm_KeyDown);

                this.hsLabelOpen.Text = string.Format("{0:0.00}", openPrice);
                this.hsLabelClose.Text = string.Format("{0:0.00}", closePrice);
                this.hsLabelHigh.Text = string.Format("{0:0.00}", highPrice);
                this.hsLabelLow.Text = string.Format("{0:0.00}", lowPrice);

                // A new form always starts with the designer layout, so this overload shifts the
                // rows without checking whether they were already moved.
                if (this.stockCode == GlobalData.indexZHCode)
                {
                    this.hsLabel6.Visible = false;
                    this.hsLabelAvg.Visible = false;

                    this.hsLabel11.Location = this.hsLabel10.Location;
                    this.hsLabelRate.Location = this.hsLabelPx.Location;

                    this.hsLabel10.Location = this.hsLabel8.Location;
                    this.hsLabelPx.Location = this.hsLabelAmount.Location;

                    this.hsLabel8.Location = this.hsLabel7.Location;
                    this.hsLabelAmount.Location = this.hsLabelVolume.Location;

                    this.hsLabel7.Location = this.hsLabel6.Location;
                    this.hsLabelVolume.Location = this.hsLabelAvg.Location;

                }
                if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    this.hsLabelAmount.Text = string.Format("{0:0}", tradeAmount);
                }
                else if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                {
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }


                if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    // Small volumes here show two decimals, so 98765 shows as "98765.00".
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume);
                }
                else if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                {

                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }

                // A zero volume throws here, the catch logs it, and the change, amplitude and date
                // labels keep "—".
                this.hsLabelAvg.Text = string.Format("{0:0.00}", tradeAmount / tradeVolume);
                if (closePrice > preClosePrice)
                {
                    // Same change formula as the first overload: (close - previous close) /
                    // previous close, formatted with "P".
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                else if (closePrice == preClosePrice)
                {
                    // Equal prices show a zero percent without dividing.
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", 0);
                }
                else
                {
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                // In this overload the amplitude stays in percent form, for example "6.00 %" when
                // the ratio is 0.06.
                this.hsLabelRate.Text = "     " + string.Format("{0:P}", (highPrice - lowPrice) / preClosePrice);
                // The date label shows the raw ulong passed to the constructor.
                this.hsLabelDate.Text = Convert.ToString(historyDate);
                this.hsSplitContainer1.IsSplitterFixed = true;
            }
            catch (Exception E)
            {
                // The exception is logged and the form is still returned to the caller.
                H5sdkLog.h5log.WriteLogFile(E.ToString());
            }
        }

        /// <summary>
        /// Points an already open form at another day without creating a new window. OnLoad does
        /// not run again, so this method must itself redo the title, the pens and the chart fields
        /// that OnLoad would normally set. The H5 adapter is kept from construction.
        /// </summary>
        public void secondNewHistoryTimeSharingForm(string _stockCode, string _stockName, ulong _historyDate, decimal _preClosePrice, Kline Klines)
        {
            // This method reuses the form's existing controls and chart; nothing here calls
            // InitializeComponent again.
            try
            {
                preClosePrice = _preClosePrice;
                closePrice = Klines.ClosePrice;
                highPrice = Klines.HighPrice;
                lowPrice = Klines.LowPrice;
                openPrice = Klines.OpenPrice;
                tradeAmount = Klines.AvgPrice;
                tradeVolume = (decimal)Klines.TotalVolume;
                historyDate = _historyDate;
                stockCode = _stockCode;
                // h5 is not reassigned, so the chart keeps the adapter from construction.
                stockName = _stockName;

                //绑定事件
                this.newHistoryTrendChart.closeFoem -= new EventHandler(NewHistoryTimeSharingForm_KeyDown);
                // The handler is detached and attached again so that repeated calls on the same
                // form still leave exactly one subscription.
                this.newHistoryTrendChart.closeFoem += new EventHandler(NewHistoryTimeSharingForm_KeyDown);

                this.hsLabelOpen.Text = string.Format("{0:0.00}", openPrice);
                this.hsLabelClose.Text = string.Format("{0:0.00}", closePrice);
                this.hsLabelHigh.Text = string.Format("{0:0.00}", highPrice);
                this.hsLabelLow.Text = string.Format("{0:0.00}", lowPrice);

                // The second condition stops the rows from being shifted twice on one form. With
                // the designer layout hsLabel7 is at (16, 157) and hsLabel6 at (16, 134); after
                // one shift hsLabel7 sits at (16, 134), the two are equal, and the block is
                // skipped.
                if (this.stockCode == GlobalData.indexZHCode && this.hsLabel7.Location != this.hsLabel6.Location)
                {
                    this.hsLabel6.Visible = false;
                    this.hsLabelAvg.Visible = false;

                    this.hsLabel11.Location = this.hsLabel10.Location;
                    this.hsLabelRate.Location = this.hsLabelPx.Location;

                    this.hsLabel10.Location = this.hsLabel8.Location;
                    this.hsLabelPx.Location = this.hsLabelAmount.Location;

                    this.hsLabel8.Location = this.hsLabel7.Location;
                    this.hsLabelAmount.Location = this.hsLabelVolume.Location;

                    this.hsLabel7.Location = this.hsLabel6.Location;
                    this.hsLabelVolume.Location = this.hsLabelAvg.Location;

                }
                if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    this.hsLabelAmount.Text = string.Format("{0:0}", tradeAmount);
                }
                else if (tradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                {
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    this.hsLabelAmount.Text = string.Format("{0:0.00}", tradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }


                // Volume uses the same thresholds and two-decimal format as the second
                // constructor.
                if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume);
                }
                else if (tradeVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                {

                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    this.hsLabelVolume.Text = string.Format("{0:0.00}", tradeVolume / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }

                // If this throws on a zero volume, the labels set above already show the new day,
                // the ones after it still show the previous day, and the title, pens and chart are
                // not updated because those steps come later.
                this.hsLabelAvg.Text = string.Format("{0:0.00}", tradeAmount / tradeVolume);
                if (closePrice > preClosePrice)
                {
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                else if (closePrice == preClosePrice)
                {
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", 0);
                }
                else
                {
                    this.hsLabelPx.Text = "    " + string.Format("{0:P}", (closePrice - preClosePrice) / preClosePrice);
                }
                // Amplitude is shown in percent form, for example a high of 10.80, a low of 10.20
                // and a previous close of 10.00 give 0.06, shown as about "6.00 %".
                this.hsLabelRate.Text = "     " + string.Format("{0:P}", (highPrice - lowPrice) / preClosePrice);
                // The date label is refreshed here; the title is rebuilt just below.
                this.hsLabelDate.Text = Convert.ToString(historyDate);

                // The title is rebuilt here because the one set in OnLoad would still show the
                // previous date.
                this.Text = stockName + "(" + stockCode + ") " + Convert.ToString(historyDate) + "[PageUp后一日 PageDown前一日]";
                // The chart's two line pens are replaced before the chart reloads, so the new day
                // is drawn with fresh pens.
                this.setColor();
                // Set again here, the same as in the constructors.
                this.hsSplitContainer1.IsSplitterFixed = true;

                // These three chart fields must change before ReLoadData, which reads them.
                this.newHistoryTrendChart.StockCode = this.stockCode;
                this.newHistoryTrendChart.HistoryDate = this.historyDate;
                this.newHistoryTrendChart.PreClosePrice = this.preClosePrice;

                // The code, date and previous close must be set on the chart before this call,
                // because the reload reads them.
                this.newHistoryTrendChart.ReLoadData();
            }
            catch (Exception E)
            {
                // Any failure is logged and the window stays open showing whatever was updated
                // before it.
                H5sdkLog.h5log.WriteLogFile(E.ToString());
            }
        }

        
        /// <summary>
        /// Runs once per window. It centres the form on the primary screen's working area, lends
        /// the pens to the chart and starts the first data load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // A failure in any step is logged and the window still opens, possibly with no chart
            // data loaded.
            try
            {
                // base.OnLoad raises the Load event before the title, position and chart are set
                // up here.
                base.OnLoad(e);


                // The title carries the stock name, code and date plus a hint for the Page Up and
                // Page Down keys.
                this.Text = stockName + "(" + stockCode + ") " + Convert.ToString(historyDate) + "[PageUp后一日 PageDown前一日]";
                // For example, a 1920-wide working area and a 650-wide form give a left edge of
                // 960 - 325 = 635.
                this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
                // Vertical centring uses the same half-difference rule, so a 1040-high working
                // area and a 450-high form give a top edge of 520 - 225 = 295.
                this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
                // The chart gets the adapter before LoadQuoteData runs, since the designer leaves
                // H5 as null.
                this.newHistoryTrendChart.H5 = h5;
                //初始化画笔
                this.setBrushAndPen();
                // The designer leaves the chart with its own placeholder code, date 0 and previous
                // close 0, so these must be set before loading.
                this.newHistoryTrendChart.StockCode = this.stockCode;
                this.newHistoryTrendChart.HistoryDate = this.historyDate;
                this.newHistoryTrendChart.PreClosePrice = this.preClosePrice;
                // This first load uses the date and previous close given to the constructor.
                this.newHistoryTrendChart.LoadQuoteData();
            }
            catch (Exception E)
            {
                H5sdkLog.h5log.WriteLogFile(E.ToString());
            }
        }

        /// <summary>
        /// Overriding Refresh means any caller that refreshes the form also repaints the chart.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The chart is repainted explicitly so that a Refresh on the form also redraws the
            // chart.
            this.newHistoryTrendChart.Refresh();
        }

        /// <summary>
        /// This override only calls the base method.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

        }

        /// <summary>
        /// Pens and brushes are freed only when the handle goes away for good, not when it is
        /// recreated.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // The form owns these pens and brushes and only lends them to the chart. They are
            // disposed when the window handle goes away for good (not while it is made again), so
            // the chart must not draw after that point.
            if (!this.RecreatingHandle)
                this.disPoseAllR();
        }

        /// <summary>
        /// 释放所有资源
        /// </summary>
        private void disPoseAllR()
        {
            // Each object is disposed but the field still refers to it, so anything drawing with
            // these after this point uses disposed objects.
            if (pen != null) { pen.Dispose(); }
            if (pen1 != null) { pen1.Dispose(); }
            if (solidBrush1 != null) { solidBrush1.Dispose(); }
            if (solidBrush2 != null) { solidBrush2.Dispose(); }
            if (solidBrush3 != null) { solidBrush3.Dispose(); }
            if (solidBrush4 != null) { solidBrush4.Dispose(); }
            if (solidBrush5 != null) { solidBrush5.Dispose(); }
            if (solidBrush6 != null) { solidBrush6.Dispose(); }
            if (solidBrush7 != null) { solidBrush7.Dispose(); }
            if (solidBrush8 != null) { solidBrush8.Dispose(); }
            if (solidBrush9 != null) { solidBrush9.Dispose(); }
            if (solidBrush10 != null) { solidBrush10.Dispose(); }
            if (pen2 != null) { pen2.Dispose(); }
            if (pen3 != null) { pen3.Dispose(); }
            if (pen4 != null) { pen4.Dispose(); }
            if (pen5 != null) { pen5.Dispose(); }
            if (pen6 != null) { pen6.Dispose(); }
            if (pen7 != null) { pen7.Dispose(); }
            if (pen8 != null) { pen8.Dispose(); }
            if (pen9 != null) { pen9.Dispose(); }
            if (pen10 != null) { pen10.Dispose(); }
            if (pen11 != null) { pen11.Dispose(); }
            if (pen12 != null) { pen12.Dispose(); }

        }

        /// <summary>
        /// Copies the form's drawing objects into the chart. The chart gets references, not copies,
        /// so disposing any of them here affects the chart as well.
        /// </summary>
        private void setBrushAndPen()
        {
            // None of these fields is set to null anywhere in this form, so each check passes and
            // the chart receives all of them.
            if (pen != null) { this.newHistoryTrendChart.pen = pen; }
            if (pen1 != null) { this.newHistoryTrendChart.pen1 = pen1; }
            if (solidBrush1 != null) { this.newHistoryTrendChart.solidBrush1 = solidBrush1; }
            if (solidBrush2 != null) { this.newHistoryTrendChart.solidBrush2 = solidBrush2; }
            if (solidBrush3 != null) { this.newHistoryTrendChart.solidBrush3 = solidBrush3; }
            if (solidBrush4 != null) { this.newHistoryTrendChart.solidBrush4 = solidBrush4; }
            if (solidBrush5 != null) { this.newHistoryTrendChart.solidBrush5 = solidBrush5; }
            if (solidBrush6 != null) { this.newHistoryTrendChart.solidBrush6 = solidBrush6; }
            if (solidBrush7 != null) { this.newHistoryTrendChart.solidBrush7 = solidBrush7; }
            if (solidBrush8 != null) { this.newHistoryTrendChart.solidBrush8 = solidBrush8; }
            if (solidBrush9 != null) { this.newHistoryTrendChart.solidBrush9 = solidBrush9; }
            if (solidBrush10 != null) { this.newHistoryTrendChart.solidBrush10 = solidBrush10; }
            if (pen2 != null) { this.newHistoryTrendChart.pen2 = pen2; }
            if (pen3 != null) { this.newHistoryTrendChart.pen3 = pen3; }
            if (pen4 != null) { this.newHistoryTrendChart.pen4 = pen4; }
            if (pen5 != null) { this.newHistoryTrendChart.pen5 = pen5; }
            if (pen6 != null) { this.newHistoryTrendChart.pen6 = pen6; }
            if (pen7 != null) { this.newHistoryTrendChart.pen7 = pen7; }
            if (pen8 != null) { this.newHistoryTrendChart.pen8 = pen8; }
            if (pen9 != null) { this.newHistoryTrendChart.pen9 = pen9; }
            if (pen10 != null) { this.newHistoryTrendChart.pen10 = pen10; }
            if (pen11 != null) { this.newHistoryTrendChart.pen11 = pen11; }
            if (pen12 != null) { this.newHistoryTrendChart.pen12 = pen12; }

        }

        /// <summary>
        /// Only pen11 and pen12 are rebuilt; every other pen and brush keeps the object lent to the
        /// chart in OnLoad.
        /// </summary>
        private void setColor()
        {
            // Until the new pens are assigned a few lines down, the chart still holds the disposed
            // pens. Keep the dispose, create and assign steps together and in this order.
            if (pen11 != null){pen11.Dispose();}
            if (pen12 != null){pen12.Dispose();}
            // The new pens use the same colours as the field initialisers, so the chart's look
            // does not change between days.
            pen11 = new Pen(Color.FromArgb(145, 148, 153));
            pen12 = new Pen(Color.FromArgb(225, 185, 27));
            if (pen11 != null) { this.newHistoryTrendChart.pen11 = pen11; }
            if (pen12 != null) { this.newHistoryTrendChart.pen12 = pen12; }
        }
        /// <summary>
        /// 内部事件，用于刷新图表刷新数据
        /// </summary>
        private void NewHistoryTimeSharingForm_KeyDown(object sender, EventArgs e)
        {
            // The chart raises closeFoem with the KeyEventArgs passed as the sender, not as e.
            // That is why the key is read from sender.
            if (sender != null && sender is KeyEventArgs)
            {

                // The "as" cast cannot give null here because the line above checks the type
                // first.
                KeyEventArgs ke = sender as KeyEventArgs;
                // Close runs and the method then continues through the other key checks, none of
                // which match Escape.
                if (ke.KeyCode == Keys.Escape)
                {//关闭窗口
                    this.Close();
                }


                // Keys.Next is Page Down. It moves the index down by one, stopping at 0. Nothing
                // changes when no host has subscribed to changeData.
                if (ke.KeyCode == Keys.Next)
                {//k线总数--用于控制前后一天
                    // With no subscriber the index is left unchanged, so a later subscriber still
                    // starts from the old count.
                    if (this.changeData != null)
                    {
                        // For example, with KlineCount at 0 a Page Down returns at once and no
                        // event is raised.
                        if (this.KlineCount <= 0)
                        {
                            return;
                        }
                        this.KlineCount--;
                        // The host gets the new index boxed as the sender, with null args. It is
                        // expected to load that day, for example through
                        // secondNewHistoryTimeSharingForm.
                        this.changeData(this.KlineCount, null);
                    }
                }

                // Keys.Prior is Page Up. It moves the index up by one, stopping at KlineCountAll.
                if (ke.KeyCode == Keys.Prior)
                {//k线总数--用于控制前后一天
                    if (this.changeData != null)
                    {
                        // For example, with KlineCount and KlineCountAll both at 5 a Page Up
                        // returns without raising the event.
                        if (KlineCount >= this.KlineCountAll)
                        {
                            return;
                        }
                        this.KlineCount++;
                        // Page Up raises the event with the incremented index, so an index of 3
                        // becomes 4.
                        this.changeData(this.KlineCount, null);
                    }
                }
            }

        }


        #region Windows Form Designer generated code


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here. The pens and brushes are released in
            // OnHandleDestroyed.
            if (disposing && components != null)
            {
                // Only the designer container is freed here, and only when disposing is true.
                components.Dispose();
            }
            // The base call releases the form's controls, including the chart and the labels.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The chart is created in InitializeComponent and placed in the split container's left
        /// panel.
        /// </summary>
        private NewHistoryTrendChart newHistoryTrendChart;
        /// <summary>
        /// The split container holds the chart in Panel1 and the label panel in Panel2.
        /// </summary>
        private Alnonex.Framework.EvviTor.hsSplitContainer hsSplitContainer1;
        private Alnonex.Framework.EvviTor.hsPanel StockInfohsPanel;
        /// <summary>
        /// hsLabel1 to hsLabel11 are the silver captions in the left column at x 16 (hsLabel9 at x
        /// 27 has no text), and each value label sits beside its caption at x 87 on the same row.
        /// </summary>
        private Alnonex.Framework.EvviTor.hsLabel hsLabel11;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel10;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel9;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel8;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel7;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel6;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel5;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel4;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel3;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel2;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        /// <summary>
        /// The value labels start with the designer text "—" and are filled in by the constructors
        /// and secondNewHistoryTimeSharingForm.
        /// </summary>
        private Alnonex.Framework.EvviTor.hsLabel hsLabelRate;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelPx;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelAmount;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelVolume;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelAvg;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelLow;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelClose;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelHigh;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelOpen;
        private Alnonex.Framework.EvviTor.hsLabel hsLabelDate;
       

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hsSplitContainer1 = new Alnonex.Framework.EvviTor.hsSplitContainer();
            this.newHistoryTrendChart = new NewHistoryTrendChart();
            this.StockInfohsPanel = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsLabelRate = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelPx = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelAmount = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelVolume = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelAvg = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelLow = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelClose = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelHigh = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelOpen = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabelDate = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel11 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel10 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel9 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel8 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel7 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel6 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel5 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel4 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel3 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel2 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).BeginInit();
            this.hsSplitContainer1.Panel1.SuspendLayout();
            this.hsSplitContainer1.Panel2.SuspendLayout();
            this.hsSplitContainer1.SuspendLayout();
            this.StockInfohsPanel.SuspendLayout();
            this.SuspendLayout();

            //
            // hsSplitContainer1
            //
            this.hsSplitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.hsSplitContainer1.CustomTheme = false;
            this.hsSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.hsSplitContainer1.Name = "hsSplitContainer1";
            //
            // hsSplitContainer1.Panel1
            //
            this.hsSplitContainer1.Panel1.Controls.Add(this.newHistoryTrendChart);
            //
            // hsSplitContainer1.Panel2
            //
            this.hsSplitContainer1.Panel2.Controls.Add(this.StockInfohsPanel);
            this.hsSplitContainer1.Size = new System.Drawing.Size(644, 422);
            this.hsSplitContainer1.SplitterDistance = 470;
            this.hsSplitContainer1.SplitterWidth = 1;
            this.hsSplitContainer1.TabIndex = 1;


            //
            // newHistoryTrendChart
            //
            this.newHistoryTrendChart._graphics = null;
            this.newHistoryTrendChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.newHistoryTrendChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newHistoryTrendChart.H5 = null;
            this.newHistoryTrendChart.HistoryDate = ((ulong)(0ul));
            this.newHistoryTrendChart.Location = new System.Drawing.Point(0, 0);
            this.newHistoryTrendChart.Margin = new System.Windows.Forms.Padding(0);
            this.newHistoryTrendChart.Name = "newHistoryTrendChart";
            this.newHistoryTrendChart.PreClosePrice = ((decimal)(new decimal(new int[] {0,0,0,0})));
            this.newHistoryTrendChart.Size = new System.Drawing.Size(470, 422);
            this.newHistoryTrendChart.StockCode = "600001";
            this.newHistoryTrendChart.TabIndex = 0;
            this.newHistoryTrendChart.Text = "newHistoryTrendChart1";


            //
            // StockInfohsPanel
            // 
            this.StockInfohsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.StockInfohsPanel.Controls.Add(this.hsLabelRate);
            this.StockInfohsPanel.Controls.Add(this.hsLabelPx);
            this.StockInfohsPanel.Controls.Add(this.hsLabelAmount);
            this.StockInfohsPanel.Controls.Add(this.hsLabelVolume);
            this.StockInfohsPanel.Controls.Add(this.hsLabelAvg);
            this.StockInfohsPanel.Controls.Add(this.hsLabelLow);
            this.StockInfohsPanel.Controls.Add(this.hsLabelClose);
            this.StockInfohsPanel.Controls.Add(this.hsLabelHigh);
            this.StockInfohsPanel.Controls.Add(this.hsLabelOpen);
            this.StockInfohsPanel.Controls.Add(this.hsLabelDate);
            this.StockInfohsPanel.Controls.Add(this.hsLabel11);
            this.StockInfohsPanel.Controls.Add(this.hsLabel10);
            this.StockInfohsPanel.Controls.Add(this.hsLabel9);
            this.StockInfohsPanel.Controls.Add(this.hsLabel8);
            this.StockInfohsPanel.Controls.Add(this.hsLabel7);
            this.StockInfohsPanel.Controls.Add(this.hsLabel6);
            this.StockInfohsPanel.Controls.Add(this.hsLabel5);
            this.StockInfohsPanel.Controls.Add(this.hsLabel4);
            this.StockInfohsPanel.Controls.Add(this.hsLabel3);
            this.StockInfohsPanel.Controls.Add(this.hsLabel2);
            this.StockInfohsPanel.Controls.Add(this.hsLabel1);
            this.StockInfohsPanel.CustomTheme = false;
            this.StockInfohsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StockInfohsPanel.Font = new System.Drawing.Font("宋体", 10F);
            this.StockInfohsPanel.Location = new System.Drawing.Point(0, 0);
            this.StockInfohsPanel.Name = "StockInfohsPanel";
            this.StockInfohsPanel.Size = new System.Drawing.Size(173, 422);
            this.StockInfohsPanel.TabIndex = 0;
            // 
            // hsLabelRate
            // 
            this.hsLabelRate.CustomTheme = false;
            this.hsLabelRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelRate.Location = new System.Drawing.Point(87, 226);
            this.hsLabelRate.Name = "hsLabelRate";
            this.hsLabelRate.Size = new System.Drawing.Size(80, 20);
            this.hsLabelRate.TabIndex = 20;
            this.hsLabelRate.Text = "—";
            // 
            // hsLabelPx
            // 
            this.hsLabelPx.CustomTheme = false;
            this.hsLabelPx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelPx.Location = new System.Drawing.Point(87, 203);
            this.hsLabelPx.Name = "hsLabelPx";
            this.hsLabelPx.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.hsLabelPx.Size = new System.Drawing.Size(80, 20);
            this.hsLabelPx.TabIndex = 19;
            this.hsLabelPx.Text = "—";
            // 
            // hsLabelAmount
            // 
            this.hsLabelAmount.CustomTheme = false;
            this.hsLabelAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelAmount.Location = new System.Drawing.Point(87, 180);
            this.hsLabelAmount.Name = "hsLabelAmount";
            this.hsLabelAmount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelAmount.Size = new System.Drawing.Size(80, 20);
            this.hsLabelAmount.TabIndex = 18;
            this.hsLabelAmount.Text = "—";
            // 
            // hsLabelVolume
            // 
            this.hsLabelVolume.CustomTheme = false;
            this.hsLabelVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelVolume.Location = new System.Drawing.Point(87, 157);
            this.hsLabelVolume.Name = "hsLabelVolume";
            this.hsLabelVolume.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelVolume.Size = new System.Drawing.Size(80, 20);
            this.hsLabelVolume.TabIndex = 17;
            this.hsLabelVolume.Text = "—";
            // 
            // hsLabelAvg
            // 
            this.hsLabelAvg.CustomTheme = false;
            this.hsLabelAvg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelAvg.Location = new System.Drawing.Point(87, 134);
            this.hsLabelAvg.Name = "hsLabelAvg";
            this.hsLabelAvg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelAvg.Size = new System.Drawing.Size(80, 20);
            this.hsLabelAvg.TabIndex = 16;
            this.hsLabelAvg.Text = "—";
            // 
            // hsLabelLow
            // 
            this.hsLabelLow.CustomTheme = false;
            this.hsLabelLow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelLow.Location = new System.Drawing.Point(87, 111);
            this.hsLabelLow.Name = "hsLabelLow";
            this.hsLabelLow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelLow.Size = new System.Drawing.Size(80, 20);
            this.hsLabelLow.TabIndex = 15;
            this.hsLabelLow.Text = "—";
            // 
            // hsLabelClose
            // 
            this.hsLabelClose.CustomTheme = false;
            this.hsLabelClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelClose.Location = new System.Drawing.Point(87, 89);
            this.hsLabelClose.Name = "hsLabelClose";
            this.hsLabelClose.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelClose.Size = new System.Drawing.Size(80, 20);
            this.hsLabelClose.TabIndex = 14;
            this.hsLabelClose.Text = "—";
            // 
            // hsLabelHigh
            // 
            this.hsLabelHigh.CustomTheme = false;
            this.hsLabelHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelHigh.Location = new System.Drawing.Point(87, 66);
            this.hsLabelHigh.Name = "hsLabelHigh";
            this.hsLabelHigh.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelHigh.Size = new System.Drawing.Size(80, 20);
            this.hsLabelHigh.TabIndex = 13;
            this.hsLabelHigh.Text = "—";
            // 
            // hsLabelOpen
            // 
            this.hsLabelOpen.CustomTheme = false;
            this.hsLabelOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelOpen.Location = new System.Drawing.Point(87, 43);
            this.hsLabelOpen.Name = "hsLabelOpen";
            this.hsLabelOpen.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelOpen.Size = new System.Drawing.Size(80, 20);
            this.hsLabelOpen.TabIndex = 12;
            this.hsLabelOpen.Text = "—";
            // 
            // hsLabelDate
            // 
            this.hsLabelDate.CustomTheme = false;
            this.hsLabelDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(219)))), ((int)(((byte)(78)))));
            this.hsLabelDate.Location = new System.Drawing.Point(87, 20);
            this.hsLabelDate.Name = "hsLabelDate";
            this.hsLabelDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsLabelDate.Size = new System.Drawing.Size(80, 20);
            this.hsLabelDate.TabIndex = 11;
            this.hsLabelDate.Text = "—";
            // 
            // hsLabel11
            // 
            this.hsLabel11.CustomTheme = false;
            this.hsLabel11.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel11.Location = new System.Drawing.Point(16, 226);
            this.hsLabel11.Name = "hsLabel11";
            this.hsLabel11.Size = new System.Drawing.Size(60, 20);
            this.hsLabel11.TabIndex = 10;
            this.hsLabel11.Text = "振幅";
            // 
            // hsLabel10
            // 
            this.hsLabel10.CustomTheme = false;
            this.hsLabel10.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel10.Location = new System.Drawing.Point(16, 203);
            this.hsLabel10.Name = "hsLabel10";
            this.hsLabel10.Size = new System.Drawing.Size(60, 20);
            this.hsLabel10.TabIndex = 9;
            this.hsLabel10.Text = "涨跌幅";
            // 
            // hsLabel9
            // 
            this.hsLabel9.CustomTheme = false;
            this.hsLabel9.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel9.Location = new System.Drawing.Point(27, 249);
            this.hsLabel9.Name = "hsLabel9";
            this.hsLabel9.Size = new System.Drawing.Size(60, 20);
            this.hsLabel9.TabIndex = 8;
            // 
            // hsLabel8
            // 
            this.hsLabel8.CustomTheme = false;
            this.hsLabel8.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel8.Location = new System.Drawing.Point(16, 180);
            this.hsLabel8.Name = "hsLabel8";
            this.hsLabel8.Size = new System.Drawing.Size(60, 20);
            this.hsLabel8.TabIndex = 7;
            this.hsLabel8.Text = "总额";
            // 
            // hsLabel7
            // 
            this.hsLabel7.CustomTheme = false;
            this.hsLabel7.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel7.Location = new System.Drawing.Point(16, 157);
            this.hsLabel7.Name = "hsLabel7";
            this.hsLabel7.Size = new System.Drawing.Size(60, 20);
            this.hsLabel7.TabIndex = 6;
            this.hsLabel7.Text = "成交量";
            // 
            // hsLabel6
            // 
            this.hsLabel6.CustomTheme = false;
            this.hsLabel6.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel6.Location = new System.Drawing.Point(16, 134);
            this.hsLabel6.Name = "hsLabel6";
            this.hsLabel6.Size = new System.Drawing.Size(60, 20);
            this.hsLabel6.TabIndex = 5;
            this.hsLabel6.Text = "均价";
            // 
            // hsLabel5
            // 
            this.hsLabel5.CustomTheme = false;
            this.hsLabel5.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel5.Location = new System.Drawing.Point(16, 111);
            this.hsLabel5.Name = "hsLabel5";
            this.hsLabel5.Size = new System.Drawing.Size(60, 20);
            this.hsLabel5.TabIndex = 4;
            this.hsLabel5.Text = "最低价";
            // 
            // hsLabel4
            // 
            this.hsLabel4.CustomTheme = false;
            this.hsLabel4.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel4.Location = new System.Drawing.Point(16, 89);
            this.hsLabel4.Name = "hsLabel4";
            this.hsLabel4.Size = new System.Drawing.Size(60, 20);
            this.hsLabel4.TabIndex = 3;
            this.hsLabel4.Text = "收盘价";
            // 
            // hsLabel3
            // 
            this.hsLabel3.CustomTheme = false;
            this.hsLabel3.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel3.Location = new System.Drawing.Point(16, 66);
            this.hsLabel3.Name = "hsLabel3";
            this.hsLabel3.Size = new System.Drawing.Size(60, 20);
            this.hsLabel3.TabIndex = 2;
            this.hsLabel3.Text = "最高价";
            // 
            // hsLabel2
            // 
            this.hsLabel2.CustomTheme = false;
            this.hsLabel2.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel2.Location = new System.Drawing.Point(16, 43);
            this.hsLabel2.Name = "hsLabel2";
            this.hsLabel2.Size = new System.Drawing.Size(60, 20);
            this.hsLabel2.TabIndex = 1;
            this.hsLabel2.Text = "开盘价";
            // 
            // hsLabel1
            // 
            this.hsLabel1.CustomTheme = false;
            this.hsLabel1.ForeColor = System.Drawing.Color.Silver;
            this.hsLabel1.Location = new System.Drawing.Point(16, 20);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Size = new System.Drawing.Size(60, 20);
            this.hsLabel1.TabIndex = 0;
            this.hsLabel1.Text = "日期";
            // 
            // NewHistoryTimeSharingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(644, 422);
            this.Controls.Add(this.hsSplitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewHistoryTimeSharingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "历史分时图";
            this.hsSplitContainer1.Panel1.ResumeLayout(false);
            this.hsSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).EndInit();
            this.hsSplitContainer1.ResumeLayout(false);
            this.StockInfohsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

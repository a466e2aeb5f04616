/*
 * Hosts a quote view with a time-line chart, a K-line chart and a stock information panel, all of
 * which follow the one code held in stockNo. Assigning H5 or StockNo pushes the code and the data
 * adapter into the three children and loads their quote data. Key, mouse-wheel and double-click
 * handlers on the charts then switch between the two chart views, step to the previous or next
 * code from GlobalData, or open the tick and code-entry forms. Most changes reach the host through
 * events whose sender is a comma-separated string such as "Time,KLine,600000" rather than the
 * control, so subscribers must parse it. The Show* methods toggle panel visibility and docking and
 * call Init* methods, which reload a child mostly when its code or adapter has changed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Alnonex.Framework.MVP;

namespace Alnonex.Framework.AddIns
{
    public partial class UCQuoteEx : UserControl
    {
        /// <summary>
        /// Data adapter shared by all three children. It stays null until H5 is set, and while it
        /// is null the StockNo setter stores codes without loading any data.
        /// </summary>
        Alnonex.Framework.Communication.IH5Adapter h5 = null;
        
        /// <summary>
        /// Current stock code. The initializer runs before either constructor body, so the control
        /// starts on GlobalData's first code. Every navigation handler overwrites this field before
        /// it reloads the children.
        /// </summary>
        string stockNo = GlobalData.GetFirstStockID();

        /// <summary>
        /// Parameterless constructor: it leaves H5 null, so no quote data loads until the host
        /// assigns H5.
        /// </summary>
        public UCQuoteEx()
        {
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole control whenever its size changes.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Key and wheel handlers are attached here rather than in the designer. They fire only
            // while the matching chart has focus, which is why every view switch ends with a Focus
            // call.
            kLineChart.KeyDown += new KeyEventHandler(kLineChart_KeyDown);
            timeLineChart.KeyDown += new KeyEventHandler(timeLineChart_KeyDown);
            timeLineChart.MouseWheel += new MouseEventHandler(timeLineChart_MouseWheel);

            // The panel's three quote events are relayed by the private handlers further down,
            // which re-raise them with this control as sender.
            stockInfoPanel.LevelInfoBuyActiveEvent += new EventHandler(stockInfoPanel_LevelInfoBuyActiveEvent);
            stockInfoPanel.LevelInfoSellActiveEvent += new EventHandler(stockInfoPanel_LevelInfoSellActiveEvent);
            stockInfoPanel.PriceActiveEvent += new EventHandler(stockInfoPanel_PriceActiveEvent);
        }

        /// <summary>
        /// H5 is assigned before StockNo. The H5 setter first loads the default code already held
        /// in stockNo, and the StockNo setter then switches all three children to stockCode and
        /// loads them again.
        /// </summary>
        public UCQuoteEx(Alnonex.Framework.Communication.IH5Adapter h5, string stockCode)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            kLineChart.KeyDown += new KeyEventHandler(kLineChart_KeyDown);
            timeLineChart.KeyDown += new KeyEventHandler(timeLineChart_KeyDown);
            timeLineChart.MouseWheel += new MouseEventHandler(timeLineChart_MouseWheel);

            stockInfoPanel.LevelInfoBuyActiveEvent += new EventHandler(stockInfoPanel_LevelInfoBuyActiveEvent);
            stockInfoPanel.LevelInfoSellActiveEvent += new EventHandler(stockInfoPanel_LevelInfoSellActiveEvent);
            stockInfoPanel.PriceActiveEvent += new EventHandler(stockInfoPanel_PriceActiveEvent);

            this.H5 = h5;
            this.StockNo = stockCode;
        }

        #region keyboard 回车
        /// <summary>
        /// Raised with the chart as sender when Enter or F5 is pressed in either chart, before the
        /// view switches.
        /// </summary>
        public event EventHandler<EventArgs> OnKeyDownChange;
        #endregion

        #region  五档买订阅
        public event EventHandler<Alnonex.Framework.Quote.LevelEventArgs> LevelInfoBuyActive;
        #endregion

        #region 五档卖订阅
        public event EventHandler<Alnonex.Framework.Quote.LevelEventArgs> LevelInfoSellActive;
        #endregion

        #region  价格、涨跌额、涨跌幅、成交量
        public event EventHandler<Alnonex.Framework.Quote.PriceEventArgs> PriceActive;
        #endregion

        #region 代码已改变
        /// <summary>
        /// Sender is the string "code,TimeLine" or "code,KLine", built on Escape to tell the host
        /// which chart was left.
        /// </summary>
        public event EventHandler SendSuccess;
        #endregion

        #region 点击事件
        /// <summary>
        /// Sender is a three-part string: the target view, the view it came from (or BJP), then the
        /// code or the literal "no". For example, Escape in the K-line for 600000 sends
        /// "BJP,KLine,600000". Like the other string events, it is invoked without a null check, so
        /// a handler must be attached before keys are used.
        /// </summary>
        public event EventHandler ButtonSuccess;
        #endregion

        #region 双击事件
        /// <summary>
        /// Sender is the string from the info panel's getPriceAndTradeDic with "," and the current
        /// code appended.
        /// </summary>
        public event EventHandler stockDoubleClickSuccess;
        #endregion

        #region 行情代码变动在竞价页用
        /// <summary>
        /// Sender is "code,Time" or "code,KLine". It is raised when paging, wheel scrolling or the
        /// code-entry form changes the code.
        /// </summary>
        public event EventHandler quoteCodeChangeTime;
        #endregion

        #region 从竞价页发的，获取两个页面的聚焦情况
        /// <summary>
        /// Restores the chart last left with Escape. After Escape in the K-line for 600000,
        /// KLineOrTimeLine is "KLine600000", so while stockNo is still 600000 the K-line is shown.
        /// Any other value, including "" or a code that has changed since, falls through to the
        /// time line.
        /// </summary>
        public void setFocus()
        {
            if (KLineOrTimeLine.Equals("KLine" + stockNo))
            {
                pnlKLine.Visible = true;
                pnlTimeLine.Visible = false;
                kLineChart.Focus();
                // The sender names the target view, then BJP as the source, and the literal "no"
                // in place of a code.
                ButtonSuccess(("KLine,BJP,no"), null);
            }
            else
            {
                pnlKLine.Visible = false;
                pnlTimeLine.Visible = true;
                timeLineChart.Focus();
                ButtonSuccess(("Time,BJP,no"), null);
            }
        }
        #endregion

        #region 显示状态，底部
        #region StockInfo
        /// <summary>
        /// 股票信息显示状态
        /// </summary>
        public bool IsStockInfoVisible
        {
            // Setting this changes visibility only; docking and data loading are left to the Show*
            // methods.
            get { return this.pnlStockInfo.Visible; }
            set { this.pnlStockInfo.Visible = value; }
        }

        /// <summary>
        /// 分时线显示状态
        /// </summary>
        public bool IsTimeLineVisible
        {
            get { return this.pnlTimeLine.Visible; }
            set { this.pnlTimeLine.Visible = value; }
        }

        /// <summary>
        /// KLine显示状态
        /// </summary>
        public bool IsKLineVisible
        {
            get { return this.pnlKLine.Visible; }
            set { this.pnlKLine.Visible = value; }
        }
        #endregion
        #endregion

        

        #region 加载前重新初始化
        /// <summary>
        /// Sets the code on all three children before loading any of them, so each loads the new
        /// code with whatever adapter it already holds. H5 is not reassigned here, and no order or
        /// deal markers are added as in InitTimeLine.
        /// </summary>
        private void initReflesh(string stockID)
        {
            this.timeLineChart.StockCode = stockID;
            this.kLineChart.StockCode = stockID;
            this.stockInfoPanel.StockCode = stockID;

            this.stockInfoPanel.LoadQuoteData();
            this.timeLineChart.LoadQuoteData();
            this.kLineChart.LoadQuoteData();
        }
        #endregion
        #region keyboard
        #region timeLine
        /// <summary>
        /// Switches on KeyData, which includes modifier bits, so combinations such as Shift+A or
        /// Ctrl+F1 match no case and are ignored. This handler is also reached from the tick form
        /// and from a double-click, which passes a synthesized F5.
        /// </summary>
        public void timeLineChart_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter:
                case Keys.F5:
                    if (OnKeyDownChange != null)
                        OnKeyDownChange(sender, e);
                    // ShowKLine loads the K-line only when its code lags behind stockNo, for
                    // example after paging in the time line moved to a new code. ShowKLine also
                    // hides the info panel, which the lines below show again.
                    if (stockNo != kLineChart.StockCode) ShowKLine(stockNo);//为了加载数据防止在分时页按了回车，转换成K线代码没变的情况
                    if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
                    this.pnlTimeLine.Visible = false;
                    this.pnlStockInfo.Visible = true;
                    this.pnlKLine.Dock = DockStyle.Fill;

                    this.pnlKLine.Visible = true;
                    kLineChart.Focus();
                    ButtonSuccess("KLine,Time," + stockNo, null);//审计过程需要这样通知期权页
                    break;
                case Keys.Escape:
                    if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
                    if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
                    // Recorded for setFocus; only the two Escape branches write this field.
                    KLineOrTimeLine = "TimeLine" + stockNo;
                    SendSuccess(stockNo + ",TimeLine", e);
                    ButtonSuccess("BJP,Time," + stockNo, null);//审计过程需要这样通知期权页
                    break;
                case Keys.PageDown:
                    // An empty result leaves the code and the view unchanged.
                    String keycodetime = GlobalData.getNextStockId(stockNo);
                    if (keycodetime != "")
                    {
                        stockNo = keycodetime;//股票代码改变
                        initReflesh(stockNo);//重置数据

                        // Paging keeps the time-line view, yet initReflesh above has already
                        // reloaded all three children, not just the visible one.
                        this.pnlKLine.Visible = false;
                        this.pnlStockInfo.Visible = true;
                        this.pnlTimeLine.Dock = DockStyle.Fill;

                        this.pnlTimeLine.Visible = true;
                        timeLineChart.Focus();
                        ButtonSuccess("Time,Time," + stockNo, null);
                        // Both events fire: ButtonSuccess reports the view, then
                        // quoteCodeChangeTime reports the new code.
                        quoteCodeChangeTime(stockNo + ",Time", null);
                    }
                    break;
                case Keys.PageUp:
                    // Same as PageDown, but it steps toward the previous code.
                    String keyBeforecodetime = GlobalData.getBeforeStockId(stockNo);
                    if (keyBeforecodetime != "")
                    {
                        stockNo = keyBeforecodetime;
                        initReflesh(stockNo);

                        this.pnlKLine.Visible = false;
                        this.pnlStockInfo.Visible = true;
                        this.pnlTimeLine.Dock = DockStyle.Fill;
                        this.pnlTimeLine.Visible = true;
                        timeLineChart.Focus();
                        ButtonSuccess("Time,Time," + stockNo, null);
                        quoteCodeChangeTime(stockNo + ",Time", null);
                    }
                    break;
                case Keys.F1:
                    // The tick tables and the previous close are fetched for the current code, the
                    // info forms are closed, and then the tick form is built from that data.
                    List<DataTable> listdt = GlobalData.getFenBiDT(this.stockNo, 0);
                    decimal closePrice = GlobalData.getPreCloseData(stockNo);
                    if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
                    if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
                    TickDirecForm tickForm = new TickDirecForm(listdt, closePrice, this.stockNo);
                    // The static GlobalData events let other code close this tick form or send it
                    // data.
                    GlobalData.FenBiFromSuccess -= new EventHandler(tickForm.closeForm);
                    GlobalData.FenBiFromSuccess += new EventHandler(tickForm.closeForm);
                    GlobalData.CallFenBi -= new EventHandler(tickForm.AsynTime_SendSuccess);
                    GlobalData.CallFenBi += new EventHandler(tickForm.AsynTime_SendSuccess);

                    // Keys pressed in the tick form are routed back to this control's two
                    // handlers, so the tick form can drive the charts here.
                    tickForm.keyBoardSendCodeTime -= new KeyEventHandler(timeLineChart_KeyDown);
                    tickForm.keyBoardSendCodeTime += new KeyEventHandler(timeLineChart_KeyDown);
                    tickForm.keyBoardSendCodeKLine -= new KeyEventHandler(kLineChart_KeyDown);
                    tickForm.keyBoardSendCodeKLine += new KeyEventHandler(kLineChart_KeyDown);
                    
                    // Sized from GlobalData's quote dimensions plus 2 pixels of width, and placed
                    // at screen point (0, 72) because StartPosition is Manual. It is shown with
                    // the chart as owner.
                    tickForm.Size = new Size(GlobalData.quoteWeight+2, GlobalData.quoteHeight);
                    tickForm.StartPosition = FormStartPosition.Manual;
                    tickForm.Location = new Point(0, 72);
                    tickForm.Show(timeLineChart);
                    break;
                // Digits and letters open the code-entry form seeded with the typed character.
                // Keys D0 to D9 pass through changeKeyCode, so "D7" becomes "7".
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                case Keys.S:
                case Keys.T:
                case Keys.U:
                case Keys.V:
                case Keys.W:
                case Keys.X:
                case Keys.Y:
                case Keys.Z:
                    string keyCode = changeKeyCode(e.KeyCode.ToString());
                    KeyBoardForm keyBoardSelect = new KeyBoardForm(keyCode);
                    // keyBoardSendCode passes a code as the sender string, which
                    // keyBoradSelect_TextChanged forwards to the host. keyBoardSendCodeToBJP leads
                    // to keyBoradSelect_codeTime, which reads the code from
                    // GlobalData.keyBoardSeleStockID instead of its arguments.
                    keyBoardSelect.keyBoardSendCodeToBJP -= new EventHandler(keyBoradSelect_codeTime);
                    keyBoardSelect.keyBoardSendCodeToBJP += new EventHandler(keyBoradSelect_codeTime);
                    keyBoardSelect.keyBoardSendCode -= new EventHandler(keyBoradSelect_TextChanged);
                    keyBoardSelect.keyBoardSendCode += new EventHandler(keyBoradSelect_TextChanged);
                    keyBoardSelect.StartPosition = FormStartPosition.Manual;
                    keyBoardSelect.Size = new Size(140, 197);
                    // The form is 140 wide, so x = Width - 140 lines its right edge up with this
                    // control's width. With a 689x465 control it opens at (549, 335), in screen
                    // coordinates, since it is a top-level form.
                    keyBoardSelect.Location = new System.Drawing.Point(this.Width - 140, this.Height - 130);
                    keyBoardSelect.Show();
                    break;
            }
        }
        #region 鼠标滚动切换股票 向上一个，向下一个
        /// <summary>
        /// A positive Delta (wheel up) moves to the previous code and a negative Delta to the next;
        /// a Delta of 0 changes nothing. The next code is fetched before the sign check and is
        /// overwritten with the previous code when Delta is positive.
        /// </summary>
        public void timeLineChart_MouseWheel(object sender, MouseEventArgs e)
        {


            String nextCodeIndex = GlobalData.getNextStockId(stockNo);
            if (e.Delta > 0)
            {
                nextCodeIndex = GlobalData.getBeforeStockId(stockNo);
                if (nextCodeIndex != "")
                {
                    stockNo = nextCodeIndex;
                    initReflesh(stockNo);

                    this.pnlKLine.Visible = false;
                    this.pnlStockInfo.Visible = true;
                    this.pnlTimeLine.Dock = DockStyle.Fill;

                    this.pnlTimeLine.Visible = true;
                    timeLineChart.Focus();

                    // Only timeLineChart raises this handler, so scrolling always lands on the
                    // time-line view.
                    ButtonSuccess("Time,Time," + stockNo, null);
                    quoteCodeChangeTime(stockNo + ",Time", null);
                }
            }
            if (e.Delta < 0)
            {
                if (nextCodeIndex != "")
                {
                    stockNo = nextCodeIndex;
                    initReflesh(stockNo);

                    this.pnlKLine.Visible = false;
                    this.pnlStockInfo.Visible = true;
                    this.pnlTimeLine.Dock = DockStyle.Fill;

                    this.pnlTimeLine.Visible = true;
                    timeLineChart.Focus();

                    ButtonSuccess("Time,Time," + stockNo, null);
                    quoteCodeChangeTime(stockNo + ",Time", null);
                }
            }
        }
        #endregion
        #region keyBoardSeleect
        /// <summary>
        /// The form passes the code as sender, and anything that is not a string is ignored. For
        /// example, sender "600000" raises quoteCodeChangeTime with "600000,Time". Neither stockNo
        /// nor the view changes here.
        /// </summary>
        private void keyBoradSelect_TextChanged(object sender, EventArgs e)
        {
            string keyCode = "";
            if (sender != null && sender is string)
            {
                keyCode = sender as string;
                quoteCodeChangeTime(keyCode + ",Time", null);
            }
        }
        /// <summary>
        /// K-line counterpart of the handler above; it appends ",KLine" instead.
        /// </summary>
        private void keyBoradSelectK_TextChanged(object sender, EventArgs e)
        {
            string keyCode = "";
            if (sender != null && sender is string)
            {
                keyCode = sender as string;
                quoteCodeChangeTime(keyCode + ",KLine", null);
            }
        }
        #region 键盘选股票代码
        /// <summary>
        /// Takes the code chosen in the entry form from GlobalData.keyBoardSeleStockID, and does
        /// nothing when that value is empty.
        /// </summary>
        public void keyBoradSelect_codeTime(object sender, EventArgs e)
        { 
            if(GlobalData.keyBoardSeleStockID!="")
            {
           
            if (GlobalData.keyBoardSeleStockID != "")
            {
                // stockNo is updated before the comparison. When the time line already shows this
                // code, the method returns with stockNo set, but with no reload, no view switch
                // and no event.
                stockNo = GlobalData.keyBoardSeleStockID;

                if (this.timeLineChart.StockCode.Equals(stockNo))
                {
                    return;
                }

                initReflesh(stockNo);

                this.pnlKLine.Visible = false;
                this.pnlStockInfo.Visible = true;
                this.pnlTimeLine.Dock = DockStyle.Fill;

                this.pnlTimeLine.Visible = true;
                timeLineChart.Focus();

                // Unlike paging, this path does not raise quoteCodeChangeTime.
                ButtonSuccess("Time,Time," + stockNo, null);
            }
        }
        }
        #endregion
        #endregion
        #region  双击
        /// <summary>
        /// A double-click behaves like F5: after closing the info form, it runs the Enter/F5 path,
        /// which switches to the K-line.
        /// </summary>
        public void timeLineChart_DoubleClick(object sender, EventArgs e)
        {
            if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
            KeyEventArgs ke = new KeyEventArgs(Keys.F5);
            timeLineChart_KeyDown(sender, ke);
        }
        #endregion

        /// <summary>
        /// Maps Keys names to the typed character. "D0" to "D9" become "0" to "9", and letters pass
        /// through unchanged because Keys.A.ToString() is already "A".
        /// </summary>
        private string changeKeyCode(string keyCode)
        {
            string retStr = "";
            switch (keyCode)
            {

                case "D0"://0
                    retStr = "0";
                    break;
                case "D1"://1
                    retStr = "1";
                    break;
                case "D2"://2
                    retStr = "2";
                    break;
                case "D3"://3
                    retStr = "3";
                    break;
                case "D4"://4
                    retStr = "4";
                    break;
                case "D5"://5
                    retStr = "5";
                    break;
                case "D6"://6
                    retStr = "6";
                    break;
                case "D7"://7
                    retStr = "7";
                    break;
                case "D8"://8
                    retStr = "8";
                    break;
                case "D9"://9
                    retStr = "9";
                    break;
                default:
                    retStr = keyCode;
                    break;
            }
            return retStr;
        }
        
        
        #endregion
        #region  kLine
        /// <summary>
        /// Mirror of timeLineChart_KeyDown for the K-line: Enter/F5 switches to the time line, and
        /// paging stays on the K-line. Keys.Next and Keys.Prior have the same values as PageDown
        /// and PageUp.
        /// </summary>
        public void kLineChart_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter:
                case Keys.F5:
                    if (OnKeyDownChange != null)
                        OnKeyDownChange(sender, e);
                    // ShowTimeLine reloads the time line only when its code differs from stockNo.
                    // Unlike ShowKLine, it keeps the info panel visible.
                    if (stockNo != timeLineChart.StockCode) ShowTimeLine(stockNo);//为了加载数据防止在分时页按了回车，转换成K线代码没变的情况
                    if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
                    this.pnlKLine.Visible = false;
                    this.pnlStockInfo.Visible = true;
                    this.pnlTimeLine.Dock = DockStyle.Fill;
                    this.pnlTimeLine.Visible = true;
                    timeLineChart.Focus();
                    // Reported as "Time,KLine,code": the time line is the target and the K-line is
                    // the source.
                    ButtonSuccess("Time,KLine," + stockNo, null);
                    break;
                case Keys.Escape: 
                    if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
                    if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
                    // Recorded so that a later setFocus returns to the K-line, as long as the code
                    // stays the same.
                    KLineOrTimeLine = "KLine" + stockNo;
                    SendSuccess(stockNo + ",KLine", e);
                    ButtonSuccess("BJP,KLine," + stockNo, null);//审计过程需要这样通知期权页
                    break;
                case Keys.Next:
                    String keyKcode = GlobalData.getNextStockId(stockNo);
                    if (keyKcode != "")
                    {
                        stockNo = keyKcode;//股票代码改变
                        initReflesh(stockNo);//重置数据

                        // Paging in the K-line keeps the K-line view; initReflesh has already
                        // reloaded all three children.
                        this.pnlTimeLine.Visible = false;
                        this.pnlStockInfo.Visible = true;
                        this.pnlKLine.Dock = DockStyle.Fill;

                        this.pnlKLine.Visible = true;
                        kLineChart.Focus();
                        ButtonSuccess("KLine,KLine," + stockNo, null);
                        quoteCodeChangeTime(stockNo + ",KLine", null);
                    }
                    break;
                case Keys.Prior:
                    String keyBeforeKcode = GlobalData.getBeforeStockId(stockNo);
                    if (keyBeforeKcode != "")
                    {
                        stockNo = keyBeforeKcode;
                        initReflesh(stockNo);

                        this.pnlTimeLine.Visible = false;
                        this.pnlStockInfo.Visible = true;
                        this.pnlKLine.Dock = DockStyle.Fill;
                        this.pnlKLine.Visible = true;
                        kLineChart.Focus();
                        ButtonSuccess("KLine,KLine," + stockNo, null);
                        quoteCodeChangeTime(stockNo + ",KLine", null);
                    }
                    break;
                // Same tick form as in the time line, but owned by the K-line chart.
                case Keys.F1:
                    List<DataTable> listdt = GlobalData.getFenBiDT(this.stockNo, 0);
                    decimal closePrice = GlobalData.getPreCloseData(stockNo);
                    if (GlobalData.isShowTimeInfoForm) GlobalData.closeTimeForm();
                    if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
                    TickDirecForm tickForm = new TickDirecForm(listdt, closePrice, this.stockNo);
                    GlobalData.FenBiFromSuccess -= new EventHandler(tickForm.closeForm);
                    GlobalData.FenBiFromSuccess += new EventHandler(tickForm.closeForm);
                    GlobalData.CallFenBi -= new EventHandler(tickForm.AsynTime_SendSuccess);
                    GlobalData.CallFenBi += new EventHandler(tickForm.AsynTime_SendSuccess);

                    tickForm.keyBoardSendCodeTime -= new KeyEventHandler(timeLineChart_KeyDown);
                    tickForm.keyBoardSendCodeTime += new KeyEventHandler(timeLineChart_KeyDown);
                    tickForm.keyBoardSendCodeKLine -= new KeyEventHandler(kLineChart_KeyDown);
                    tickForm.keyBoardSendCodeKLine += new KeyEventHandler(kLineChart_KeyDown);

                    tickForm.Size = new Size(GlobalData.quoteWeight+2, GlobalData.quoteHeight);
                    tickForm.StartPosition = FormStartPosition.Manual;
                    tickForm.Location = new Point(0, 72);
                    tickForm.Show(kLineChart);
                    break;
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                case Keys.S:
                case Keys.T:
                case Keys.U:
                case Keys.V:
                case Keys.W:
                case Keys.X:
                case Keys.Y:
                case Keys.Z:
                    // Same code-entry form, but wired to the K-line handlers, so a chosen code
                    // keeps the K-line view and events carry ",KLine".
                    string keyCode = changeKeyCode(e.KeyCode.ToString());
                    KeyBoardForm keyBoardSelect = new KeyBoardForm(keyCode);
                    keyBoardSelect.keyBoardSendCodeToBJP -= new EventHandler(keyBoradSelect_codeKLine);
                    keyBoardSelect.keyBoardSendCodeToBJP += new EventHandler(keyBoradSelect_codeKLine);
                    keyBoardSelect.keyBoardSendCode -= new EventHandler(keyBoradSelectK_TextChanged);
                    keyBoardSelect.keyBoardSendCode += new EventHandler(keyBoradSelectK_TextChanged);

                    keyBoardSelect.StartPosition = FormStartPosition.Manual;
                    keyBoardSelect.Size = new Size(140, 197);
                    keyBoardSelect.Location = new System.Drawing.Point(this.Width - 140, this.Height - 130);
                    keyBoardSelect.Show();
                    break;
            }
        }
        #region 键盘选股票代码
        /// <summary>
        /// Like keyBoradSelect_codeTime, but it compares against the K-line's code. stockNo is
        /// again updated before the early return, and all three children reload only when the code
        /// is new.
        /// </summary>
        public void keyBoradSelect_codeKLine(object sender, EventArgs e)
        {
            if (GlobalData.keyBoardSeleStockID != "")
            {
                stockNo = GlobalData.keyBoardSeleStockID;

                if (this.kLineChart.StockCode.Equals(stockNo))
                {
                    return;
                }

                initReflesh(stockNo);

                this.pnlTimeLine.Visible = false;
                this.pnlStockInfo.Visible = true;
                this.pnlKLine.Dock = DockStyle.Fill;

                this.pnlKLine.Visible = true;
                kLineChart.Focus();
                ButtonSuccess("KLine,KLine," + stockNo, null);
            }
        }
        #endregion
        #endregion
        #region
        /// <summary>
        /// A double-click runs the F5 path, which switches from the K-line to the time line.
        /// </summary>
        public void kLineChart_DoubleClick(object sender, EventArgs e)
        {
            if (GlobalData.isShowKLineInfoForm) GlobalData.closeKLineForm();
            KeyEventArgs ke = new KeyEventArgs(Keys.F5);
            kLineChart_KeyDown(sender, ke);
        }
        #endregion

        #region stockInfo
        /// <summary>
        /// Raises stockDoubleClickSuccess only when GlobalData holds both an account and a
        /// password, the code's type is neither agreeValue nor marketValue, and the clicked point
        /// gives a non-empty string from getPriceAndTradeDic.
        /// </summary>
        public void stockInfoPanel_DoubleClick(object sender, MouseEventArgs e)
        {
            if (GlobalData.account == "" || GlobalData.password == "")
                return;
            string CodeType = GlobalData.getCodeType(this.StockNo);
            if (CodeType.Equals(GlobalData.agreeValue)  ||   CodeType.Equals(GlobalData.marketValue))//市场和只读不跳转
                return;
            string dic = this.stockInfoPanel.getPriceAndTradeDic(e.Location);
            if (dic == "")
                return;
            // The code goes last; for example, a panel string "abc" with code 600000 becomes
            // "abc,600000".
            dic = dic + "," + StockNo;
            stockDoubleClickSuccess(dic, null);
        }
        #endregion
        #endregion
        #region 业务
        #region H5
        /// <summary>
        /// Setting a non-null adapter at run time loads the info panel and the time line for
        /// stockNo, falling back to GlobalData's first code when stockNo is empty, and then loads
        /// the K-line. The time-line view is left showing. Setting null only clears the field, and
        /// the children keep the adapters they already hold.
        /// </summary>
        public IH5Adapter H5
        {
            get
            {
                return h5;

            }
            set
            {
                h5 = value;
                if (!(this.DesignMode) && h5 != null)
                {
                    if (this.stockNo.Equals(""))
                    {
                        this.stockNo = GlobalData.GetFirstStockID();
                    }
                    ShowTimeLineAndStockInfo(this.stockNo);
                    InitKLine(stockNo);
                }
            }
        }
        #endregion

        #region StockCode
        /// <summary>
        /// Ignored in the designer. Otherwise the code goes to all three children, but adapters are
        /// pushed and data loaded only when H5 is set. Setting StockNo before H5 therefore only
        /// records the code, and the H5 setter loads the data later because the children's adapters
        /// are still null. Panel visibility is not changed.
        /// </summary>
        public string StockNo
        {
            get
            {
                return this.stockNo;
            }
            set
            {
                if (this.DesignMode)
                    return;

                this.stockNo = value;
                this.timeLineChart.StockCode = value;
                this.kLineChart.StockCode = value;
                this.stockInfoPanel.StockCode = value;

                if (h5 != null)
                {
                    // Adapters are reassigned on every code change, replacing any adapter a child
                    // already had.
                    this.timeLineChart.H5 = h5;
                    this.kLineChart.H5 = h5;
                    this.stockInfoPanel.H5 = h5;

                    this.stockInfoPanel.LoadQuoteData();
                    this.timeLineChart.LoadQuoteData();
                    this.kLineChart.LoadQuoteData();
                }
            }
        }
        #endregion
        #region 显示刷新截获

        /// <summary>
        /// 合成型子类需要重写以实现子图形的刷新
        /// </summary>
        public override void Refresh()
        {
            // The base refresh does not cover the children explicitly here, so each one is
            // refreshed after it.
            base.Refresh();
            if (this.kLineChart != null)
                this.kLineChart.Refresh();
            if (this.timeLineChart != null)
                this.timeLineChart.Refresh();
            if (this.stockInfoPanel != null)
                this.stockInfoPanel.Refresh();

        }
        #endregion

        #region Init

        #region InitTimeLine
        /// <summary>
        /// Before loading, adds one order marker (sell, 1000 at price 10, 100 dealt, state Deal,
        /// today at 10:00) and one deal marker (buy, 100 at price 10, today at 11:10) for the code.
        /// </summary>
        private void InitTimeLine(string stockCode)
        {

            // Any exception in setup or loading is discarded, and the method then returns without
            // the final Refresh, since that call sits inside the try block.
            try
            {
                // The chart reloads when the code changes or it has no adapter yet. "1A0001" always
                // reloads, even when the code is unchanged.
                if (this.timeLineChart.StockCode != stockCode || this.timeLineChart.StockCode == "1A0001" || this.timeLineChart.H5 == null)
                {

                    // An adapter already on the chart is kept; h5 only fills an empty slot.
                    if (this.timeLineChart.H5 == null)
                        this.timeLineChart.H5 = h5;

                    this.timeLineChart.StockCode = stockCode;

                    Alnonex.Framework.Quote.StockInfo.OrderInfo order = new Alnonex.Framework.Quote.StockInfo.OrderInfo();
                    order.StockCode = stockCode;
                    order.ContractNO = 1;
                    order.OrderOperator = "SK";
                    // The times are built from today's date, so both markers fall on the current
                    // day.
                    order.OrderTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0);
                    order.OrderPrice = 10;
                    order.OrderVolume = 1000;
                    order.OrderDirection = Alnonex.Framework.Quote.StockInfo.OrderDirectionCategory.Sell;
                    order.DealAveragePrice = 0;
                    order.DealVolume = 100;
                    order.OrderState = Alnonex.Framework.Quote.StockInfo.OrderStateCategory.Deal;
                    this.timeLineChart.AddOrderInfo(order);

                    Alnonex.Framework.Quote.StockInfo.DealInfo deal = new DealInfo();
                    deal.StockCode = stockCode;
                    deal.DealOperator = "SK";
                    deal.ContractNO = 100;
                    deal.DealTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 10, 0);
                    deal.DealVolume = 100;
                    deal.OrderDirection = OrderDirectionCategory.Buy;
                    deal.DealAveragePrice = 10;
                    this.timeLineChart.AddDealInfo(deal);
                    this.timeLineChart.LoadQuoteData();
                }
                this.timeLineChart.Refresh();
            }
            catch { }
        }
        #endregion

        #region InitKLine
        /// <summary>
        /// Same reload rule as InitTimeLine, without the order and deal markers, and exceptions are
        /// discarded in the same way.
        /// </summary>
        private void InitKLine(string stockCode)
        {
            try
            {
                if (this.kLineChart.StockCode != stockCode || this.kLineChart.StockCode == "1A0001" || this.kLineChart.H5 == null)
                {
                    if (this.kLineChart.H5 == null)
                    {
                        this.kLineChart.H5 = h5;
                        // When the chart first receives the adapter, the adapter's
                        // ChangeMarketTypeEvent is set to ChangeMktType by plain assignment, which
                        // replaces any handler it held. An adapter that was already on the chart
                        // is left untouched.
                        this.kLineChart.H5.ChangeMarketTypeEvent = new ChangeMarketTypeHandler(ChangeMktType);
                    }
                    this.kLineChart.StockCode = stockCode;
                    this.kLineChart.LoadQuoteData();
                }
                this.kLineChart.Refresh();
            }
            catch { }
        }
        #endregion

        #region InitStockInfo
        /// <summary>
        /// Called by ShowKLineAndStockInfo without the code preset, so there a new code does
        /// trigger a load.
        /// </summary>
        private void InitStockInfo(string stockCode)
        {
            try
            {
                if (this.stockInfoPanel.StockCode != stockCode || this.stockInfoPanel.StockCode == "1A0001" || this.stockInfoPanel.H5 == null)
                {
                    if (this.stockInfoPanel.H5 == null)
                        this.stockInfoPanel.H5 = h5;

                    this.stockInfoPanel.StockCode = stockCode;
                    this.stockInfoPanel.LoadQuoteData();
                }
                this.stockInfoPanel.Refresh();
            }
            catch { }
        }
        #region 快速行情里的五档买订阅
        /// <summary>
        /// Relays the panel event with this control as sender. The as cast yields null args when
        /// the panel passes another EventArgs type, and nothing is raised when there is no
        /// subscriber.
        /// </summary>
        private void stockInfoPanel_LevelInfoBuyActiveEvent(object sender, EventArgs eventArgs)
        {
            Alnonex.Framework.Quote.LevelEventArgs args = eventArgs as Alnonex.Framework.Quote.LevelEventArgs;
            if (this.LevelInfoBuyActive != null)
            {
                this.LevelInfoBuyActive(this, args);
            }
        }
        #endregion
        #region 快速行情里的五档卖订阅
        /// <summary>
        /// Same relay for the sell-side event.
        /// </summary>
        private void stockInfoPanel_LevelInfoSellActiveEvent(object sender, EventArgs eventArgs)
        {
            Alnonex.Framework.Quote.LevelEventArgs args = eventArgs as Alnonex.Framework.Quote.LevelEventArgs;
            if (this.LevelInfoSellActive != null)
            {
                this.LevelInfoSellActive(this, args);
            }
        }
        #endregion
        #region 快速行情里的 价格、涨跌额、涨跌幅、成交量
        /// <summary>
        /// Same relay for the price event, cast to PriceEventArgs.
        /// </summary>
        private void stockInfoPanel_PriceActiveEvent(object sender, EventArgs eventArgs)
        {
            Alnonex.Framework.Quote.PriceEventArgs args = eventArgs as Alnonex.Framework.Quote.PriceEventArgs;
            if (this.PriceActive != null)
            {
                this.PriceActive(this, args);
            }
        }
        #endregion
        #endregion

        #region 市场服务协议
        /// <summary>
        /// Maps GlobalData.MarketType to an integer: "XSHG" gives 0x0101, "XSHE" gives 0x0102,
        /// "XNEEQ" gives 0x010B, and anything else gives 0. sourceMktType is not read, so the
        /// result depends only on the global setting.
        /// </summary>
        private int ChangeMktType(int sourceMktType)
        {
            if (GlobalData.MarketType.Equals("XSHG"))
            {
                return 0x0101;
            }
            else if (GlobalData.MarketType.Equals("XSHE"))
            {
                return 0x0102;
            }
            else if (GlobalData.MarketType.Equals("XNEEQ"))
            {
                return 0x010B;
            }
            return 0;
        }
        #endregion

        #endregion
        #region 走势

        #region ShowTimeLine
        /// <summary>
        /// 显示分时线
        /// </summary>
        public void ShowTimeLine(string stockCode)
        {
            // Loads the time line if needed and shows it docked to fill, with the info panel
            // visible. The K-line is hidden but not reloaded.
            InitTimeLine(stockCode);
            this.pnlKLine.Visible = false;
            this.pnlStockInfo.Visible = true;
            this.pnlTimeLine.Dock = DockStyle.Fill;
            this.pnlTimeLine.Visible = true;

        }
        #endregion

        #region ShowTimeLineAndStockInfo
        /// <summary>
        /// 显示股票信息与分时线
        /// </summary>
        public void ShowTimeLineAndStockInfo(string stockCode)
        {
            // The panel's code is set before InitStockInfo runs, so InitStockInfo loads it only when
            // it has no adapter yet or the code is "1A0001", and otherwise just refreshes.
            this.stockInfoPanel.StockCode = stockCode;
            InitStockInfo(stockCode);
            InitTimeLine(stockCode);
            this.pnlKLine.Visible = false;
            this.pnlStockInfo.Visible = true;
            this.pnlTimeLine.Dock = DockStyle.Fill;
            this.pnlTimeLine.Visible = true;

        }
        #endregion

        #region ShowKLine
        /// <summary>
        /// 显示K线
        /// </summary>
        public void ShowKLine(string stockCode)
        {
            // Unlike ShowKLineAndStockInfo, this hides the info panel as well.
            InitKLine(stockCode);
            this.pnlTimeLine.Visible = false;
            this.pnlStockInfo.Visible = false;

            this.pnlKLine.Dock = DockStyle.Fill;
            this.pnlKLine.Visible = true;

        }
        #endregion

        #region ShowKLineAndStockInfo
        /// <summary>
        /// 显示股票信息与K线
        /// </summary>
        public void ShowKLineAndStockInfo(string stockCode)
        {
            // Loads the info panel before the K-line; both use whatever adapter they already hold
            // or h5.
            InitStockInfo(stockCode);
            InitKLine(stockCode);
            this.pnlTimeLine.Visible = false;
            this.pnlStockInfo.Visible = true;

            this.pnlKLine.Dock = DockStyle.Fill;
            this.pnlKLine.Visible = true;

        }
        #endregion

        #region ShowStockInfo
        /// <summary>
        /// 显示股票信息
        /// </summary>
        public void ShowStockInfo(string stockCode)
        {
            // Shows only the info panel and sets this control's width to the panel's current
            // width.
            InitStockInfo(stockCode);
            this.pnlKLine.Visible = false;
            this.pnlTimeLine.Visible = false;
            this.Width = pnlStockInfo.Width;
            this.pnlStockInfo.Visible = true;
        }
        #endregion
        #region click事件
        private void kLineChart_Click(object sender, EventArgs e)
        {
            // Clicking gives the chart focus, so that its KeyDown handler receives keys.
            kLineChart.Focus();
        }

        private void timeLineChart_Click(object sender, EventArgs e)
        {
            timeLineChart.Focus();
        }
        #endregion
        #endregion
        #endregion
    }
}

/*
 * Holds the quote state of one stock in StockInfoPanel. That state covers prices, volumes, the
 * five-level order book lists and a queue of trade ticks, along with the GDI objects used to paint
 * it and the handlers that tie handle lifetime, resizing and mouse input to drawing. Setting
 * StockCode resolves the code's metadata and rebuilds the subscription list, with the selected
 * stock first and then each of a fixed set of extra codes that StockConstInfo knows. On a resize,
 * each region is re-stacked from its stored height percentage, price areas are refreshed, ticks
 * are requested again and the panel is redrawn. Hovering and right-clicking both use the price
 * cells in GlobalData.dicDrawRectangle, and a left click on the tick header toggles the expanded
 * state that DrawTradeDetail and the resize layout read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using System.Data.SqlClient;
using Alnonex.Framework.Quote.StockInfo;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace Alnonex.Framework.Quote
{
    public partial class StockInfoPanel : ContainerControl
    {
        /// <summary>
        /// Base height in pixels for the region percentages; OnSizeChanged replaces it with
        /// GlobalData.FirstViewHeight before laying out any region.
        /// </summary>
        private int allHight = 642;


        #region 变量

        public string tradeStatus = "";

        /// <summary>
        /// Set by a right click to the decimal parsed from the text of the clicked price cell,
        /// before the trade menu is shown.
        /// </summary>
        public decimal tradePrice = 0;

        /// <summary>
        /// 当前股票代码对应的信息
        /// </summary>
        public StockCodeInfo correspondingStockCodeInfo = new StockCodeInfo();


        /// <summary>
        /// 键值关系：股票代码   |   索引及占位高度(占整个高度的%)及显示
        /// </summary>
        Dictionary<string, KeyValue<int, Rectangle>> splittedRegionsDictionary = new Dictionary<string, KeyValue<int, Rectangle>>();

        /// <summary>
        /// 队列数据（接受主视图推送的实时行情数据）
        /// </summary>
        Queue<KeyValue<String, object[]>> cacheQuoteData = new Queue<KeyValue<string, object[]>>();

        /// <summary>
        /// 订阅的股票：市场类型 | 订阅的股票信息（代码及名称）
        /// </summary>
        List<KeyValue<int, string[]>> subscribeStockInfos = new List<KeyValue<int, string[]>>();

        /// <summary>
        /// 购买的股票对应的昨收价：市场类型 | 订阅的股票信息（代码及名称）
        /// </summary>
        Dictionary<string, decimal[]> subscribeStockPreClosePrices = new Dictionary<string, decimal[]>();

        /// <summary>
        /// 买入五档信息显示区
        /// </summary>
        Rectangle buyLevelInfoRectangle = new Rectangle();

        /// <summary>
        /// 卖出五档信息显示区
        /// </summary>
        Rectangle sellLevelInfoRectangle = new Rectangle();

        /// <summary>
        /// 单笔买卖档信息显示区
        /// </summary>
        Rectangle singleBuyAndSellLevelInfoRectangle = new Rectangle();


        /// <summary>
        /// Price and limit areas; they start empty and are not assigned in the layout pass here,
        /// which hands price areas to UpdatePriceRegion.
        /// </summary>
        Rectangle lastPriceRectangle = new Rectangle();
        Rectangle preClosePriceRectangle = new Rectangle();
        Rectangle openPriceRectangle = new Rectangle();
        Rectangle highPriceRectangle = new Rectangle();
        Rectangle lowPriceRectangle = new Rectangle();
        Rectangle highLimitRectangle = new Rectangle();
        Rectangle lowLimitRectangle = new Rectangle();

        /// <summary>
        /// 当前股票代码是否展开，默认为true
        /// </summary>
        private bool isExpend = true;

        /// <summary>
        /// Held by DrawTradeDetail for the whole trim-and-paint of the tick queue, so that work
        /// never runs twice at once.
        /// </summary>
        private object refresh_lock = new object();

        private object detail_lock = new object();


        #endregion

        /// <summary>
        /// Window Graphics from CreateGraphics. It is made when the handle is created and made
        /// again on each resize while a handle exists, and OnHandleDestroyed releases it.
        /// </summary>
        private Graphics _graphics { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // CreateGraphics needs a live window handle, so the Graphics is only made after
            // base.OnHandleCreated has created it.
            _graphics = this.CreateGraphics();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // The cached Graphics goes with the handle. Pens and brushes are released only when the
            // handle goes for good, rather than in Dispose; a handle made again (after a style or
            // parent change) paints with them.
            if (this.RecreatingHandle)
                _graphics.Dispose();
            else
                disPoseAllR();
        }
        /// <summary>
        /// Releases the cached Graphics, the four pens and all twelve solid brushes, skipping any
        /// that are null. The fields keep their references afterwards, so nothing may draw with
        /// them after this runs.
        /// </summary>
        void disPoseAllR()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
            }
            if (pen != null)
            {
                pen.Dispose();
            }
            if (pen1 != null)
            {
                pen1.Dispose();
            }

            if (solidBrush1 != null)
            {
                solidBrush1.Dispose();
            }
            if (solidBrush2 != null)
            {
                solidBrush2.Dispose();
            }
            if (solidBrush3 != null)
            {
                solidBrush3.Dispose();
            }
            if (solidBrush4 != null)
            {
                solidBrush4.Dispose();
            }
            if (solidBrush5 != null)
            {
                solidBrush5.Dispose();
            }

            if (pen2 != null)
            {
                pen2.Dispose();
            }

            if (pen3 != null)
            {
                pen3.Dispose();
            }


            if (solidBrush6 != null)
            {
                solidBrush6.Dispose();
            }
            if (solidBrush7 != null)
            {
                solidBrush7.Dispose();
            }
            if (solidBrush8 != null)
            {
                solidBrush8.Dispose();
            }
            if (solidBrush9 != null)
            {
                solidBrush9.Dispose();
            }
            if (solidBrush10 != null)
            {
                solidBrush10.Dispose();
            }
            if (solidBrush11 != null)
            {
                solidBrush11.Dispose();
            }
            if (solidBrush12 != null)
            {
                solidBrush12.Dispose();
            }
        }

        /// <summary>
        /// contentFont sets the row-height measure and the flag glyphs in the tick list, and
        /// boldNumberFont draws the tick time, price and volume.
        /// </summary>
        Font titleFont = new Font("宋体", 14.0F, FontStyle.Bold);
        Font contentFont = new Font("宋体", 11.0F);
        Font boldNumberFont = new Font("MS Gothic", 10.8F, FontStyle.Bold);
        Font contentFontNumber = new Font("微软雅黑", 11.0F, FontStyle.Bold);


        /// <summary>
        /// 视图开始结束时间
        /// </summary>
        List<KeyValuePair<DateTime, DateTime>> breakTimes = new List<KeyValuePair<DateTime, DateTime>>();

        /// <summary>
        /// 各个市场的起始及结束时间：索引   |   市场的起始及结束时间
        /// </summary>
        KeyValuePair<int, DateTime[]> startAndEndTime = new KeyValuePair<int, DateTime[]>();

        /// <summary>
        /// Not read or written by the code here; breakTimes and startAndEndTime are replaced from
        /// StockConstInfo for the market each time a valid StockCode is set.
        /// </summary>
        DateTime currentTradingTime = new DateTime();

        /// <summary>
        /// In the tick list, solidBrush6 fills the header strip, solidBrush2 draws its title,
        /// solidBrush8 marks prices above the previous close plus ▲ and "B", solidBrush9 marks
        /// prices below it, solidBrush7 marks ▼ and "S", and solidBrush5 covers equal prices and
        /// unflagged volumes.
        /// </summary>
        SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(240, 248, 136));
        SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(153, 153, 153));
        SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(2, 226, 244));
        SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(0, 229, 1));
        SolidBrush solidBrush5 = new SolidBrush(Color.FromArgb(222, 222, 222));
        SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(30, 31, 32));
        SolidBrush solidBrush7 = new SolidBrush(Color.FromArgb(78, 179, 47));
        SolidBrush solidBrush8 = new SolidBrush(Color.FromArgb(232, 54, 51));
        SolidBrush solidBrush9 = new SolidBrush(Color.FromArgb(111, 178, 79));
        SolidBrush solidBrush10 = new SolidBrush(Color.FromArgb(153, 153, 153));
        SolidBrush solidBrush11 = new SolidBrush(Color.FromArgb(192, 192, 192));
        SolidBrush solidBrush12 = new SolidBrush(Color.FromArgb(4, 255, 255));
        Pen pen = new Pen(Color.FromArgb(202, 202, 202));
        Pen pen1 = new Pen(Color.FromArgb(46, 46, 46));
        Pen pen2 = new Pen(Color.FromArgb(153, 153, 153));
        Pen pen3 = new Pen(Color.White, 0.5f);


        #region 最新价格信息

        /// <summary>
        /// 最新价
        /// </summary>
        public decimal lastestPrice = decimal.MinValue;

        /// <summary>
        /// 开盘价
        /// </summary> 
        decimal openPrice = decimal.MinValue;

        /// <summary>
        /// 最高价
        /// </summary>
        decimal highPrice = decimal.MinValue;

        /// <summary>
        /// 最低价
        /// </summary>
        decimal lowPrice = decimal.MinValue;

        /// <summary>
        /// 昨收价
        /// </summary>
        public decimal preClosePrice = decimal.MinValue;

        /// <summary>
        /// 量比
        /// </summary>
        decimal volumeRation = decimal.MinValue;

        /// <summary>
        /// 总手
        /// </summary>
        ulong totalTradedVolume = 0;

        /// <summary>
        /// 现手
        /// </summary>
        ulong currentTradedVolume = 0;

        /// <summary>
        /// 5日均量
        /// </summary>
        decimal historyFiveDayAverageTradedVolume = 0;

        /// <summary>
        /// 总成交金额
        /// </summary>
        decimal totalTradedAmount = 0;

        /// <summary>
        /// 涨停价
        /// </summary>
        decimal highLimit = decimal.MinValue;

        /// <summary>
        /// 跌停价
        /// </summary>
        decimal lowLimit = decimal.MinValue;

        /// <summary>
        /// 流通股（个股：万股，指数：亿股）
        /// </summary>
        decimal circulationShares = decimal.MinValue;

        /// <summary>
        /// 总股本（个股：万股，指数：亿股）
        /// </summary>
        decimal totalShares = decimal.MinValue;

        /// <summary>
        /// 总市值（单位：万元，代码为：“K”，其它市场类型：亿元）,如果总市值不空，流通值为空，则总市值优先显示
        /// </summary>
        decimal marketValue = decimal.MinValue;

        /// <summary>
        /// 流通值（单位：万元，代码为：“K”，其它市场类型：亿元），如果总市值不空，流通值为空，则总市值优先显示
        /// </summary>
        decimal circulationValue = decimal.MinValue;

        /// <summary>
        /// 振幅
        /// </summary>
        decimal amplitude = decimal.MinValue;

        /// <summary>
        /// 换手率
        /// </summary>
        decimal turnoverRatio = decimal.MinValue;

        /// <summary>
        /// 内盘
        /// </summary>
        decimal invol = 0;

        /// <summary>
        /// 外盘
        /// </summary>
        decimal outvol = 0;

        /// <summary>
        /// 平均价
        /// </summary>
        decimal wavg = decimal.MinValue;

        /// <summary>
        /// 市盈率0为亏损
        /// </summary>
        decimal pe = decimal.MinValue;
        /// <summary>
        ///  成交量
        /// </summary>
        decimal vol = 0;

        public decimal buypx = 0;

        public decimal sellpx = 0;

        /// <summary>
        /// 市净率
        /// </summary>
        decimal dynPb = decimal.MinValue;

        /// <summary>
        /// 委差比
        /// </summary>
        decimal orderPct = decimal.MinValue;

        /// <summary>
        /// 委差量
        /// </summary>
        decimal orderDiff = decimal.MinValue;

        /// <summary>
        /// 最近一笔成交量
        /// </summary>
        decimal lastvol = 0;

        /// <summary>
        /// 涨跌
        /// </summary>
        decimal chg = 0;

        /// <summary>
        /// 涨跌幅
        /// </summary>
        decimal chgPct = 0;


        /// <summary>
        /// 主力净
        /// </summary>
        decimal riseCount = 0;

        /// <summary>
        /// 散户净
        /// </summary>
        decimal fallCount = 0;

        /// <summary>
        /// 平盘
        /// </summary>
        decimal flatCount = 0;

        /// <summary>
        /// 总买手数
        /// </summary>
        decimal tolBuyAmount = 0;

        /// <summary>
        /// 总卖手数
        /// </summary>
        decimal tolSellAmount = 0;

        /// <summary>
        /// 卖挡信息
        /// </summary>
        public List<LevelFiveInfo> sellLevels = new List<LevelFiveInfo>();


        /// <summary>
        /// 买档信息
        /// </summary>
        public List<LevelFiveInfo> buyLevels = new List<LevelFiveInfo>();

        /// <summary>
        /// 分笔成交
        /// </summary>
        Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail> tradeDetails = new Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail>();


        object refreshInfo_lock = new object();


        /// <summary>
        /// Backing field for StockCode. It stays empty until a code known to StockConstInfo is
        /// assigned, and it keys the tick request and the previous-close lookup.
        /// </summary>
        string stockCode = "";
        /// <summary>
        /// Designer container; Dispose releases it only on the disposing path.
        /// </summary>
        private IContainer components = null;

        #endregion


        /// <summary>
        /// 当前股票代码
        /// </summary>
        [Bindable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String StockCode
        {
            get
            {
                return this.stockCode;
            }
            set
            {
                // An unknown code is dropped without an error, so stockCode, the code info and the
                // subscription list all keep their earlier values.
                if (!StockConstInfo.IsExist(value))
                {
                    return;
                }


                stockCode = value;

                // Cleared before refilling so that setting a code repeatedly does not pile up
                // entries from earlier codes.
                this.subscribeStockInfos.Clear();


                this.correspondingStockCodeInfo.StockID = this.stockCode;
                this.correspondingStockCodeInfo.StockName = StockConstInfo.GetStockName(this.stockCode);
                this.correspondingStockCodeInfo.CodeType = StockConstInfo.GetCodeType(this.stockCode);
                this.correspondingStockCodeInfo.MarketType = StockConstInfo.GetMarketType(this.stockCode);
                // Exchange is derived from the MarketType assigned just above, so these
                // assignments must keep this order.
                this.correspondingStockCodeInfo.Exchange = StockConstInfo.GetExchange(this.correspondingStockCodeInfo.MarketType);

                this.breakTimes = StockConstInfo.GetBreakTime(this.correspondingStockCodeInfo.MarketType);
                this.startAndEndTime = StockConstInfo.GetStartAndEndTime(this.correspondingStockCodeInfo.MarketType);
                // Session break times, start/end times and interval capacity all follow the market
                // type, so a code from another market changes all three.
                this.intervalCapacity = StockConstInfo.GetIntervalCapacity(this.correspondingStockCodeInfo.MarketType);

                string[] symbol = new string[] { this.stockCode, this.correspondingStockCodeInfo.StockName };
                // The selected stock always goes first in the subscription list, ahead of the
                // fixed extra codes.
                this.subscribeStockInfos.Add(new KeyValue<int, string[]>(this.correspondingStockCodeInfo.MarketType, symbol));
                // Each extra code is added only if StockConstInfo knows it. A selected code that
                // equals one of them is listed twice: setting "399006" adds it first and again as
                // the last entry.
                if (StockConstInfo.IsExist("1A0001")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0001"), new string[] { "1A0001", StockConstInfo.GetStockName("1A0001") }));
                if (StockConstInfo.IsExist("1A0002")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0002"), new string[] { "1A0002", StockConstInfo.GetStockName("1A0002") }));
                if (StockConstInfo.IsExist("1A0003")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0003"), new string[] { "1A0003", StockConstInfo.GetStockName("1A0003") }));
                if (StockConstInfo.IsExist("1B0011")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1B0011"), new string[] { "1B0011", StockConstInfo.GetStockName("1B0011") }));
                if (StockConstInfo.IsExist("2C01")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("2C01"), new string[] { "2C01", StockConstInfo.GetStockName("2C01") }));
                if (StockConstInfo.IsExist("399005")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("399005"), new string[] { "399005", StockConstInfo.GetStockName("399005") }));
                if (StockConstInfo.IsExist("399006")) this.subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("399006"), new string[] { "399006", StockConstInfo.GetStockName("399006") }));


            }
        }


        [Bindable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IH5Adapter H5
        {
            // Plain pass-through to the h5 field, with no check on null or on repeated assignment.
            get
            {
                return h5;
            }
            set
            {
                h5 = value;
            }
        }

        public event EventHandler SendSuccess;


        public event EventHandler LevelInfoBuyActiveEvent;


        public event EventHandler LevelInfoSellActiveEvent;


        public event EventHandler PriceActiveEvent;

        /// <summary>
        /// The brushes, pens, fonts and lists are built by field initializers before this body
        /// runs, so InitializeComponent only sets the dark background and layout state.
        /// </summary>
        public StockInfoPanel()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            // a panel disposed with its document (the BJP menu item, a closed view) takes no more
            // quote answers: LoadQuoteData's handlers are removed
            Subscribe.CallBackEventStockInfo -= Asyn_SendSuccess;
            SdkCallback.CallStockInfoInitEvent -= InitStockInfo_Success;
            AnswerProcess.AnswerStockInfoList -= AsynStockInfo_Success;
            AnswerProcess.AnswerDirctionList -= AsynDirction_Success;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StockInfoPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Every Refresh call also takes keyboard focus for the panel after the base repaint.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.Focus();
        }


        #endregion


        #region 事件处理

        /// <summary>
        /// DrawStockInfoPanel takes no arguments, so painting ignores e.Graphics and the clip
        /// rectangle handed in here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.DrawStockInfoPanel();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Under Mono a window Graphics keeps the clip of the size it was made at, so the
            // chart draws through one made again for the new size.
            if (this.IsHandleCreated)
                _graphics = this.CreateGraphics();
            try
            {
                // Regions are stacked from the panel's own Location.Y, which is in the parent's
                // coordinates, rather than from zero.
                int loaction_Y = this.Location.Y;
                // Before any region has been registered there is nothing to lay out, and nothing
                // is redrawn, re-requested or logged.
                if (this.splittedRegionsDictionary.Count == 0)
                {
                    return;
                }
                allHight = GlobalData.FirstViewHeight;
                // The entries are copied out and the dictionary is cleared, so it can be refilled
                // while the copy is enumerated; adding to a dictionary being enumerated would
                // throw.
                Dictionary<string, KeyValue<int, Rectangle>> tempDic = new Dictionary<string, KeyValue<int, Rectangle>>();
                foreach (var ked in splittedRegionsDictionary)
                {
                    tempDic.Add(ked.Key, ked.Value);
                }

                splittedRegionsDictionary.Clear();

                foreach (KeyValuePair<string, KeyValue<int, Rectangle>> keyValuePair in tempDic)
                {
                    string key = keyValuePair.Key;
                    int placeHeightPercent = keyValuePair.Value.Key;

                    // Height is allHight × percent / 100, rounded by Convert.ToInt32. With 642 and
                    // 30 that is 192.6, which becomes 193.
                    Rectangle regionRectangle = new Rectangle(new Point(this.Location.X, loaction_Y), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(allHight * placeHeightPercent) / 100)));
                    if ("SellFiveBidOffer" == key)
                        this.sellLevelInfoRectangle = regionRectangle;
                    else if ("BuyFiveBidOffer" == key)
                        this.buyLevelInfoRectangle = regionRectangle;
                    else if ("SingleBuyAndSellBidOffer" == key)
                        this.singleBuyAndSellLevelInfoRectangle = regionRectangle;
                    else if ("TradeDetail" == key)
                    {
                        if (!isExpend)
                        {
                            // When collapsed, the tick area loses allHight minus
                            // GlobalData.quoteHeight. With 642, 40% and quoteHeight 500, that
                            // gives 256.8 − 642 + 500 = 114.8, which becomes 115.
                            regionRectangle = new Rectangle(new Point(this.Location.X, loaction_Y), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(allHight * placeHeightPercent) / 100 - allHight + GlobalData.quoteHeight)));
                        }
                    }
                    this.splittedRegionsDictionary.Add(key, new KeyValue<int, Rectangle>(placeHeightPercent, regionRectangle));//刷新每个选项卡的框架


                    // The next region starts after the full percentage height even when the tick
                    // area is collapsed, so the regions below keep their positions.
                    loaction_Y = loaction_Y + Convert.ToInt32(Convert.ToDouble(allHight * placeHeightPercent) / 100);//每个item的高度
                }
                // Order matters here: the price areas are updated, then reDetail runs, then the
                // tick queue is emptied and requested again, and only then is the panel drawn.
                UpdatePriceRegion();
                reDetail();
                reSetDetailQueue();
                DrawStockInfoPanel();
            }
            catch (Exception ex)
            {
                // A failure anywhere in the layout is only logged, so the panel may keep a partly
                // rebuilt region dictionary.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }




        }


        /// <summary>
        /// Empties the tick queue, then asks GlobalData.AnsyTickDirection for 35 ticks tagged
        /// "quoteStockInfo". A paint before the answer arrives shows only the header, because
        /// DrawTradeDetail stops when the queue is empty.
        /// </summary>
        void reSetDetailQueue()
        {
            tradeDetails.Clear();
            string keyStr = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));
            GlobalData.AnsyTickDirection(stockCode, keyStr, 35, "quoteStockInfo");
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a single click is handled; a second click of a double-click has Clicks 2 and is
            // ignored.
            if (e.Clicks != 1)
            {
                return;
            }

            String codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            // Takes the text after the last '.', or the whole string when there is none
            // (LastIndexOf gives −1). For example "A.INDEX" yields "INDEX", and index codes get no
            // trade menu or expand toggle.
            string shortCodeType = codeType.Substring(codeType.LastIndexOf(".") + 1);
            if (shortCodeType.Equals("INDEX"))
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                #region 画委买和委卖
                // The menu can only open over a recorded price cell, so no cells means nothing to
                // do.
                if (GlobalData.dicDrawRectangle == null || GlobalData.dicDrawRectangle.Count <= 0)
                {
                    return;
                }

                bool isCon = false;
                decimal dmc = 0;
                foreach (KeyValuePair<RectangleF, String> kp in GlobalData.dicDrawRectangle)
                {
                    if (kp.Key.Contains(e.Location))
                    {
                        // A cell showing "—" holds no price, and clicking it opens nothing.
                        if (kp.Value.Equals("—"))
                        {
                            return;
                        }
                        isCon = true;
                        // The cell text is parsed as a decimal. Text that is not a number throws
                        // here, and this handler does not catch it.
                        dmc = Convert.ToDecimal(kp.Value);
                        break;
                    }
                }


                if (isCon)
                {
                    tradePrice = dmc;
                    // X is shifted by GlobalData.splitterDistance before the point goes to the
                    // menu method; Y is passed unchanged.
                    Point temp = new Point(e.Location.X + GlobalData.splitterDistance, e.Location.Y);

                    // The full upper-cased code type, not its suffix, is matched against
                    // GlobalData.agreeValue and then GlobalData.marketValue; any other type gets
                    // the general menu.
                    if (codeType == GlobalData.agreeValue)
                    {
                        showAgreeTrade(temp);
                    }
                    else if (codeType == GlobalData.marketValue)
                    {
                        showInvestorTrade(temp);
                    }
                    else
                    {
                        showGenerayTrade(temp);
                    }
                }
                #endregion
            }
            else if (e.Button == MouseButtons.Left)
            {
                #region 伸展与收缩图表区

                // NOExpendRectangle is the 19-pixel header strip that DrawTradeDetail sets on each
                // paint. A click inside it flips isExpend and re-lays the view through
                // reFreshExpend.
                if (NOExpendRectangle.Contains(e.Location))
                {
                    if (isExpend)
                    {
                        isExpend = false;
                        reFreshExpend();
                    }
                    else
                    {
                        isExpend = true;
                        reFreshExpend();
                    }
                }

                #endregion
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover highlighting works only over recorded price cells and, as with the right-click
            // menu, is skipped for index codes.
            if (GlobalData.dicDrawRectangle == null || GlobalData.dicDrawRectangle.Count <= 0)
            {
                return;
            }

            String codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            string shortCodeType = codeType.Substring(codeType.LastIndexOf(".") + 1);
            if (shortCodeType.Equals("INDEX"))
            {
                return;
            }

            bool isCon = false;
            // The loop walks a snapshot of the cell rectangles and looks each one up in the
            // dictionary as it goes.
            List<RectangleF> ListRF = new List<RectangleF>(GlobalData.dicDrawRectangle.Keys);

            for (int i = 0; i < ListRF.Count; i++)
            {
                RectangleF key = ListRF[i];
                if (key.Contains(e.Location))
                {
                    if (GlobalData.dicDrawRectangle[key].Equals("—"))
                    {
                        return;
                    }

                    isCon = true;
                    // A zero width in drawRectangleF marks that no cell is highlighted yet, so
                    // only the new highlight is drawn.
                    if (drawRectangleF.Width == 0)
                    {
                        DrawNewRec(key, GlobalData.dicDrawRectangle[key]);
                    }
                    else
                    {
                        // Moving within the cell already highlighted redraws nothing, so the
                        // highlight is not repainted on every mouse move.
                        if (drawRectangleF.X == key.X && drawRectangleF.Y == key.Y && drawRectangleF.Width == key.Width && drawRectangleF.Height == key.Height)
                        {
                            return;
                        }
                        // The old highlight is restored before the new one is drawn, and then the
                        // new cell and its text are recorded.
                        DrawOldRec();

                        DrawNewRec(key, GlobalData.dicDrawRectangle[key]);

                        drawRectangleF = key;
                        drawContent = GlobalData.dicDrawRectangle[key];

                    }
                    break;
                }
            }


            // With the pointer outside every cell, the last highlight is restored and the width is
            // zeroed to mark that nothing is highlighted.
            if (!isCon)
            {
                DrawOldRec();
                drawRectangleF.Width = 0;
                drawContent = "";
            }
        }

        #endregion



        #region item菜单事件处理

        /// <summary>
        /// All buy items, whatever menu they belong to, route to sendBuyInfoClick and all sell
        /// items to sendSellInfoClick; the menus differ only in which one is shown for the code
        /// type.
        /// </summary>
        private void buyItem_Click(object sender, EventArgs e)
        {
            sendBuyInfoClick();
        }

        private void sellItem_Click(object sender, EventArgs e)
        {
            sendSellInfoClick();
        }

        private void priceBuyItem_Click(object sender, EventArgs e)
        {
            sendBuyInfoClick();
        }

        private void priceSellItem_Click(object sender, EventArgs e)
        {
            sendSellInfoClick();
        }

        private void agreeBuyItem_Click(object sender, EventArgs e)
        {
            sendBuyInfoClick();
        }

        private void agreeSellItem_Click(object sender, EventArgs e)
        {
            sendSellInfoClick();
        }

        private void investorBuyItem_Click(object sender, EventArgs e)
        {
            sendBuyInfoClick();
        }

        private void investorSellItem_Click(object sender, EventArgs e)
        {
            sendSellInfoClick();
        }

        private void marketBuyItem_Click(object sender, EventArgs e)
        {
            sendBuyInfoClick();
        }

        private void marketSellItem_Click(object sender, EventArgs e)
        {
            sendSellInfoClick();
        }

        #endregion

        #region 画分笔

        /// <summary>
        /// 
        /// 1、距离左侧距离，距离顶部距离，两列之间的函数画面区域计算
        /// 2、窗体可以进行伸缩
        /// </summary>
        private void DrawTradeDetail(Graphics graphics, Rectangle _targetRectangle)
        {
            // The lock covers both the trimming of the shared tick queue and the painting, so an
            // exception inside still releases it on the way out.
            lock (refresh_lock)
            {
                try
                {
                    H5sdkLog.h5log.WriteLogFile("盘口分笔成交数目：" + tradeDetails.Count + "股票代码：" + stockCode);

                    // The strip is stored as NOExpendRectangle, which OnMouseDown uses as the
                    // expand/collapse hit area.
                    NOExpendRectangle = new RectangleF(new PointF(_targetRectangle.Left, _targetRectangle.Top), new SizeF(_targetRectangle.Width, 19));
                    graphics.FillRectangle(solidBrush6, NOExpendRectangle);
                    SizeF o_size = graphics.MeasureString("分时成交", new Font("宋体", 10));
                    // The title is centred on the width measured from x = 0, not from the
                    // rectangle's Left edge.
                    graphics.DrawString("分时成交", new Font("宋体", 10), solidBrush2, new PointF((_targetRectangle.Width - o_size.Width) / 2, _targetRectangle.Top + 3));

                    string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                    // Index codes get no arrow, which matches OnMouseDown refusing to toggle them.
                    if (!codeType.Contains("INDEX"))
                    {
                        GraphicsPath path = new GraphicsPath();
                        if (isExpend)
                        {
                            // Expanded state draws a right-pointing triangle: its tip is 6 pixels
                            // right of the quarter point and its base is 6 pixels left of it.
                            path.AddLines(new PointF[] { new PointF((_targetRectangle.Width - o_size.Width) / 4 + 6, _targetRectangle.Top + 2 + o_size.Height / 2 - 1), new PointF((_targetRectangle.Width - o_size.Width) / 4 - 6, _targetRectangle.Top + o_size.Height - 1), new PointF((_targetRectangle.Width - o_size.Width) / 4 - 6, _targetRectangle.Top + 3) });
                            graphics.FillPath(Brushes.White, path);
                        }
                        else
                        {
                            // Collapsed state draws a down-pointing triangle: its base is 7 pixels
                            // either side of the quarter point near the top, and its tip is near
                            // the bottom.
                            path.AddLines(new PointF[] { new PointF((_targetRectangle.Width - o_size.Width) / 4, _targetRectangle.Top - 2 + o_size.Height), new PointF((_targetRectangle.Width - o_size.Width) / 4 - 7, _targetRectangle.Top + 4), new PointF((_targetRectangle.Width - o_size.Width) / 4 + 7, _targetRectangle.Top + 4) });
                            graphics.FillPath(Brushes.White, path);
                        }
                        path = null;
                    }
                    // Rows that fit = floor((height − 19) / row height). With a 300-pixel area and
                    // a 16.5 row height, that is 281 / 16.5 = 17.03, so 17 rows.
                    float rowHeight = graphics.MeasureString(" ", contentFont).Height;
                    float number = (_targetRectangle.Height - 19) / rowHeight;
                    int c = Convert.ToInt32(number - number % 1);

                    if (tradeDetails.Count == 0)
                        return;

                    // The oldest ticks are dropped from the shared queue itself, not from a copy,
                    // so trimmed ticks are gone for later paints. If the row count is negative,
                    // the queue empties, Dequeue throws, and the catch below logs it.
                    while (tradeDetails.Count > c)
                    {
                        tradeDetails.Dequeue();
                    }

                    float x2 = _targetRectangle.Left;
                    float y2 = _targetRectangle.Top + 19;
                    float resX = x2;
                    float resY = y2;



                    SizeF size = new SizeF();

                    // Tick times are compared as numbers with their colons removed. If the last
                    // close time is 1500, stopTime is 150000, and a tick at "15:00:03" parses to
                    // 150003 and is not drawn.
                    uint stopTime = GlobalData.closeTimeList.Last() * 100;
                    // The previous close is refreshed from GlobalData on every paint, overwriting
                    // the public field that sets the price colours below.
                    preClosePrice = GlobalData.getPreCloseData(stockCode);

                    Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail> tradeDetailsCp = new Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail>();
                    foreach (Alnonex.Framework.Quote.StockInfo.TradeDetail tradeDetail1 in tradeDetails)
                    {
                        tradeDetailsCp.Enqueue(tradeDetail1);
                    }
                    // rm counts the rows drawn, and jx holds the hour-and-minute part of the last
                    // row drawn.
                    int rm = 0;
                    uint jx = 0;
                    foreach (Alnonex.Framework.Quote.StockInfo.TradeDetail tradeDetail in tradeDetailsCp)
                    {
                        size = graphics.MeasureString(tradeDetail.Time, contentFont);
                        string detailTime = tradeDetail.Time.Replace(":", "");

                        // A time whose colon-free text is not all digits throws here, which ends
                        // the whole list at that row.
                        uint tempDeTime = uint.Parse(detailTime);
                        if (tempDeTime > stopTime)
                        {
                        }
                        else
                        {
                            if (rm == 0)
                            {
                                jx = tempDeTime / 100;
                            }
                            rm++;

                            // A dashed red line is drawn above a row whose minute differs from the
                            // row before. Rows 14:59:58 then 15:00:00 give 1500 − 1459 ≠ 0, so the
                            // line appears; a minute that goes backwards also gives a nonzero
                            // difference.
                            if (tempDeTime / 100 - jx != 0)
                            {

                                Pen newPen = new Pen(Color.FromArgb(232, 54, 51), 1.0F);
                                newPen.DashStyle = DashStyle.Custom;
                                newPen.DashPattern = new float[] { 1, 1 };
                                graphics.DrawLine(newPen, resX, resY - size.Height / 4 + 2, (float)_targetRectangle.Right, resY - size.Height / 4 + 2);
                                newPen.Dispose();
                            }

                            // rm is already at least 1 at this point, so jx is updated after every
                            // drawn row.
                            if (rm > 0)
                            {
                                jx = tempDeTime / 100;
                            }


                            graphics.DrawString(tradeDetail.Time, boldNumberFont, Brushes.DarkGray, new PointF(resX, resY));

                            // The price column starts 20 pixels left of the horizontal centre.
                            resX = (_targetRectangle.Left + _targetRectangle.Right) / 2 - 20;

                            // The colour compares the tick price with the previous close: below,
                            // above and equal each get their own brush.
                            if (tradeDetail.TradePrice < preClosePrice)
                                graphics.DrawString(StockConstInfo.FormatDigitNumber(codeType, tradeDetail.TradePrice), boldNumberFont, solidBrush9, new PointF(resX, resY));
                            else if (tradeDetail.TradePrice > preClosePrice)
                                graphics.DrawString(StockConstInfo.FormatDigitNumber(codeType, tradeDetail.TradePrice), boldNumberFont, solidBrush8, new PointF(resX, resY));
                            else
                                graphics.DrawString(StockConstInfo.FormatDigitNumber(codeType, tradeDetail.TradePrice), boldNumberFont, solidBrush5, new PointF(resX, resY));

                            size = graphics.MeasureString(tradeDetail.UpAndDownFlag, contentFont);
                            // The flag is right-aligned to the rectangle's right edge.
                            resX = _targetRectangle.Right - size.Width;
                            if (tradeDetail.UpAndDownFlag == "▲")
                            {
                                graphics.DrawString(Convert.ToString(tradeDetail.UpAndDownFlag), contentFont, solidBrush8, new PointF(resX, resY));
                            }
                            else if (tradeDetail.UpAndDownFlag == "▼")
                            {
                                graphics.DrawString(Convert.ToString(tradeDetail.UpAndDownFlag), contentFont, solidBrush7, new PointF(resX, resY));
                            }
                            else
                            {
                                // Any other flag is drawn in the panel's own background colour
                                // (18, 18, 18), so it does not show.
                                SolidBrush newBrush = new SolidBrush(Color.FromArgb(18, 18, 18));
                                graphics.DrawString(Convert.ToString(tradeDetail.UpAndDownFlag), contentFont, newBrush, new PointF(resX, resY));
                                newBrush.Dispose();
                            }

                            size = graphics.MeasureString(Convert.ToString(tradeDetail.TradeVolume), boldNumberFont);
                            // The volume is right-aligned just left of the flag, coloured by the
                            // buy/sell flag "B" or "S".
                            resX = resX - size.Width;
                            if (tradeDetail.BuyAndSellFlag == "B")
                                graphics.DrawString(Convert.ToString(tradeDetail.TradeVolume), boldNumberFont, solidBrush8, new PointF(resX, resY));
                            else if (tradeDetail.BuyAndSellFlag == "S")
                                graphics.DrawString(Convert.ToString(tradeDetail.TradeVolume), boldNumberFont, solidBrush7, new PointF(resX, resY));
                            else
                                graphics.DrawString(Convert.ToString(tradeDetail.TradeVolume), boldNumberFont, solidBrush5, new PointF(resX, resY));
                            resX = x2;

                            // Rows advance by the height of the volume text in boldNumberFont,
                            // while the row count above used the height of contentFont.
                            resY = resY + size.Height;


                        }
                    }
                    H5sdkLog.h5log.WriteLogFile("分笔画完成");
                }
                catch (Exception ex)
                {
                    // A failure during painting is only logged; rows not yet drawn stay blank
                    // until the next paint.
                    H5sdkLog.h5log.WriteLogFile(ex.ToString());
                    return;
                }
            }


        }
        #endregion
    }
}

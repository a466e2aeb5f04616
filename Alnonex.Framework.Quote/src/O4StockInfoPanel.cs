/*
 * Shows a live quote panel for one security as a WinForms container: it draws the name, order-book
 * imbalance, bid and ask levels, a price summary, index rows and recent trades into stacked bands,
 * and raises events when a book row or price value is clicked. Setting StockCode fills the code
 * metadata and the subscription list. LoadQuoteData then builds the band layout, loads a snapshot
 * through the H5 adapter and subscribes for pushes. Pushed snapshots reach RecvSubStock on a
 * non-UI thread and are queued in cacheQuoteData. A drain thread posts each one to
 * UpdateNewestDataToPanel on the UI thread, which updates the shared price, book and trade fields
 * and redraws. The upper-case hex text of the code type chooses the layout, scaling and drawing
 * branches, so those tests must stay consistent across the methods that repeat them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// Interface of O4StockInfoPanel Control.
    /// </summary>
    public class O4StockInfoPanel : ContainerControl
    {
        /// <summary>
        /// Designer container for components. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Metadata for the current code: ID, name, numeric code type, market type and exchange.
        /// The StockCode setter fills it. Its CodeType, read as upper-case hex text, drives every
        /// layout, scaling and colouring branch in this class.
        /// </summary>
        private StockCodeInfo correspondingStockCodeInfo;
        /// <summary>
        /// Maps a band name to its height percentage (Key) and current rectangle (Value).
        /// InitPanelRegion fills it, OnSizeChanged rebuilds it from the stored percentages, and the
        /// draw methods look bands up by name. While it is empty, UpdateNewestDataToPanel drops
        /// every update and DrawBackgroud draws nothing.
        /// </summary>
        private Dictionary<string, KeyValue<int, Rectangle>> splittedRegionsDictionary = new Dictionary<string, KeyValue<int, Rectangle>>();

        /// <summary>
        /// Hand-off queue between the subscription callback and the drain thread. Each item pairs a
        /// code with a [simple quote, bid/offer] array. The queue is also the lock object for both
        /// enqueue and dequeue, so the callback's check for a running thread and the thread's exit
        /// on an empty queue both happen under one lock.
        /// </summary>
        private Queue<KeyValue<string, object[]>> cacheQuoteData = new Queue<KeyValue<string, object[]>>();

        /// <summary>
        /// Codes to subscribe, each stored as market type (Key) and [code, name] (Value). Only
        /// Value[0], the code, is read elsewhere. InitCommunication walks the list to load
        /// reference prices and to subscribe, and RecvSubStock filters incoming callbacks against
        /// it.
        /// </summary>
        private List<KeyValue<int, string[]>> subscribeStockInfos = new List<KeyValue<int, string[]>>();
        /// <summary>
        /// Price pair per subscribed code, keyed by code: slot 0 is the reference price and slot 1
        /// the last price. InitCommunication fills the table, UpdateNewestDataToPanel overwrites
        /// only slot 1, and the index draw methods read both slots to colour their rows.
        /// </summary>
        private Dictionary<string, decimal[]> subscribeStockPreClosePrices = new Dictionary<string, decimal[]>();

        /// <summary>
        /// Click areas for the two five-level book bands and the single best-bid/best-ask band.
        /// They copy rectangles that are also in the dictionary, and InitPanelRegion and
        /// OnSizeChanged keep the two in step. A rectangle that is never assigned keeps the default
        /// empty value, which contains no point, so its click test never matches.
        /// </summary>
        private Rectangle buyLevelInfoRectangle;
        private Rectangle sellLevelInfoRectangle;
        private Rectangle singleBuyAndSellLevelInfoRectangle;

        /// <summary>
        /// Click areas for the seven price values in the summary band. UpdatePriceRegion recomputes
        /// them from the current text widths, and OnMouseDown tests them in a fixed order after the
        /// book bands.
        /// </summary>
        private Rectangle lastPriceRectangle;
        private Rectangle preClosePriceRectangle;
        private Rectangle openPriceRectangle;
        private Rectangle highPriceRectangle;
        private Rectangle lowPriceRectangle;
        private Rectangle highLimitRectangle;
        private Rectangle lowLimitRectangle;

        /// <summary>
        /// Drain thread that moves queued snapshots to the UI thread. RecvSubStock creates and
        /// starts it while holding the cacheQuoteData lock. The thread sets this field to null when
        /// it finds the queue empty, so the next callback starts a new thread.
        /// </summary>
        private Thread updateDataToStockInfoPanelThread;

        /// <summary>
        /// Serialises DrawStockInfoPanel, which is reached from OnPaint, OnSizeChanged and
        /// UpdateNewestDataToPanel.
        /// </summary>
        private object refresh_lock = new object();

        /// <summary>
        /// Trading date that anchors minute indexes. CurrentMinuterToDateTime reads only its Year,
        /// Month and Day. InitCommunication sets it from the market trade date, from the newest
        /// daily bar, or from the clock.
        /// </summary>
        private DateTime currentTradingTime = new DateTime();
        /// <summary>
        /// Both fonts are created once and reused by every draw call. titleFont is used only for
        /// the name band; contentFont is used for all other text and also to measure the click
        /// areas in UpdatePriceRegion.
        /// </summary>
        private Font titleFont = new Font("New Times Roman", 14);
        private Font contentFont = new Font("New Times Roman", 10);
        /// <summary>
        /// Break intervals for the market type as ordered (start, end) pairs.
        /// CurrentMinuterToDateTime reads the last entry, so it needs at least one.
        /// </summary>
        private List<KeyValuePair<DateTime, DateTime>> breakTimes = new List<KeyValuePair<DateTime, DateTime>>();
        /// <summary>
        /// Session bounds for the market type. CurrentMinuterToDateTime reads Value[0] as the open
        /// and Value[1] as the close; the Key is not read in this class.
        /// </summary>
        private KeyValuePair<int, DateTime[]> startAndEndTime = new KeyValuePair<int, DateTime[]>();
        /// <summary>
        /// Only the last entry is read, as the number of trading minutes in a day, to turn the
        /// history volume into a per-minute baseline. It must be non-empty and non-zero when
        /// InitCommunication runs, or the baseline division fails.
        /// </summary>
        private int[] intervalCapacity;

        /// <summary>
        /// Current prices of the panel's own code. -1 means no value yet: drawing shows a dash,
        /// clicks report 0, and UpdatePriceRegion measures the dash text. InitCommunication loads
        /// all of them. UpdateNewestDataToPanel refreshes only open, high, low and last.
        /// </summary>
        private decimal lastestPrice = -1;
        private decimal openPrice = -1;
        private decimal highPrice = -1;
        private decimal lowPrice = -1;
        private decimal preClosePrice = -1;
        /// <summary>
        /// Volume ratio: cumulative volume divided by the baseline times the elapsed minutes. It
        /// stays -1 until it is first computed and is 0 when there is no baseline.
        /// </summary>
        private decimal volumeRation = -1;
        /// <summary>
        /// Cumulative volume at the last snapshot. UpdateNewestDataToPanel compares each new total
        /// against it to find trades, so it must only move forward after that comparison has run.
        /// </summary>
        private ulong totalTradedVolume = 0;
        /// <summary>
        /// Volume between the last two snapshots whose totals differed. 0 shows a dash in the
        /// summary; InitCommunication never sets it, so it stays 0 until the first volume change
        /// arrives.
        /// </summary>
        private ulong currentTradedVolume = 0;
        /// <summary>
        /// Average volume per trading minute over up to five earlier days, in the same unit as the
        /// quote volume. 0 means there is no baseline and forces the ratio to 0.
        /// </summary>
        private decimal historyFiveDayAverageTradedVolume = 0;
        /// <summary>
        /// Cumulative traded amount, multiplied by 100 for the code types whose hex text starts
        /// with 1 and ends with 0. 0 shows a dash.
        /// </summary>
        private decimal totalTradedAmount = 0;
        /// <summary>
        /// Price limits, read once in InitCommunication. Pushed updates do not change them.
        /// </summary>
        private decimal highLimit = -1;
        private decimal lowLimit = -1;

        /// <summary>
        /// Both sides of the order book. After a book with at least one level is loaded, each side
        /// holds at least five entries, padded with rows of Price -1 and Volume long.MinValue.
        /// sellLevels is reversed so its last entry is the best ask; buyLevels keeps feed order,
        /// with the best bid first.
        /// </summary>
        private List<LevelInfo> sellLevels = new List<LevelInfo>();
        private List<LevelInfo> buyLevels = new List<LevelInfo>();

        /// <summary>
        /// Recent trades, oldest first. UpdateNewestDataToPanel enqueues one row for each change in
        /// cumulative volume, and DrawTradeDetail dequeues the oldest rows until the rest fit the
        /// band.
        /// </summary>
        private Queue<TradeDetail> tradeDetails = new Queue<TradeDetail>();

        /// <summary>
        /// Code shown by the panel. It stays empty until the StockCode setter accepts a value.
        /// UpdateNewestDataToPanel compares incoming codes with it to decide whether the book and
        /// price fields change.
        /// </summary>
        private string stockCode = string.Empty;
        /// <summary>
        /// Set through the H5 property. InitCommunication calls GetStockInfo, GetSupportMarketInfo
        /// and SubStock on it, so it must be assigned before LoadQuoteData; while it is null, the
        /// first of those calls throws.
        /// </summary>
        private IH5Adapter h5 = null;

        /// <summary>
        /// Signature BeginInvoke uses to run UpdateNewestDataToPanel on the UI thread with a code
        /// and its [quote, book] array.
        /// </summary>
        private delegate void ControlInvoke(string stockCode, object[] quoteData);

        /// <summary>
        /// Only sets the black background. No data is loaded until StockCode and H5 are set and
        /// LoadQuoteData is called.
        /// </summary>
        public O4StockInfoPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer and not serialised, so the code has to be set at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public string StockCode
        {
            // Setting a code that StockConstInfo does not know shows an error and keeps the
            // previous code and subscriptions unchanged.
            set
            {
                if (!StockConstInfo.IsExist(value))
                {
                    MessageBox.Show("股票代码有误或不存在股票库中", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The setter does not call InitPanelRegion or InitCommunication. The layout,
                // snapshot and subscriptions for a new code take effect only when LoadQuoteData
                // runs again. Callbacks for codes dropped from the list are ignored because
                // RecvSubStock filters against it.
                stockCode = value;
                // The subscription list is rebuilt from scratch. The panel's own code is always
                // first; index codes are added after it only for the type group below.
                subscribeStockInfos.Clear();
                // MarketType has to be stored before the lookups that take it: exchange, break
                // times, session times and interval capacity are all looked up by market type, not
                // by code.
                correspondingStockCodeInfo.StockID = stockCode;
                correspondingStockCodeInfo.StockName = StockConstInfo.GetStockName(stockCode);
                correspondingStockCodeInfo.CodeType = StockConstInfo.GetCodeType(stockCode);
                correspondingStockCodeInfo.MarketType = StockConstInfo.GetMarketType(stockCode);
                correspondingStockCodeInfo.Exchange = StockConstInfo.GetExchange(correspondingStockCodeInfo.MarketType);
                // These three tables feed CurrentMinuterToDateTime and the volume baseline in
                // InitCommunication. Each is replaced whole on every accepted code.
                breakTimes = StockConstInfo.GetBreakTime(correspondingStockCodeInfo.MarketType);
                startAndEndTime = StockConstInfo.GetStartAndEndTime(correspondingStockCodeInfo.MarketType);
                intervalCapacity = StockConstInfo.GetIntervalCapacity(correspondingStockCodeInfo.MarketType);

                // The name is stored next to the code, but the code in Value[0] is the only part
                // read elsewhere.
                string[] marketInfo = { stockCode, correspondingStockCodeInfo.StockName };
                subscribeStockInfos.Add(new KeyValue<int, string[]>(correspondingStockCodeInfo.MarketType, marketInfo));
                // The code type is compared by its upper-case hex text. Types that start with 1
                // and end with 0 also subscribe the listed index codes, and each is added only if
                // it is known to StockConstInfo. The same text test selects the index layout in
                // InitPanelRegion.
                string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                // Example: a code type of 0x1110 becomes "1110", which starts with 1 and ends with
                // 0, so the index codes are added. 0x1101 becomes "1101" and adds none.
                if (tempCodeType.StartsWith("1") && "0" == tempCodeType.Substring(tempCodeType.Length - 1, 1))
                {
                    // Each index code is checked and added on its own, so a missing one is skipped
                    // without affecting the rest. If the panel's own code is in this list, it
                    // appears in the subscription list twice.
                    if (StockConstInfo.IsExist("1A0001"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0001"), new string[] { "1A0001", StockConstInfo.GetStockName("1A0001") }));
                    }
                    if (StockConstInfo.IsExist("1A0002"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0002"), new string[] { "1A0002", StockConstInfo.GetStockName("1A0002") }));
                    }
                    if (StockConstInfo.IsExist("1A0003"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1A0003"), new string[] { "1A0003", StockConstInfo.GetStockName("1A0003") }));
                    }
                    if (StockConstInfo.IsExist("1B0011"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("1B0011"), new string[] { "1B0011", StockConstInfo.GetStockName("1B0011") }));
                    }
                    if (StockConstInfo.IsExist("2C01"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("2C01"), new string[] { "2C01", StockConstInfo.GetStockName("2C01") }));
                    }
                    if (StockConstInfo.IsExist("399005"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("399005"), new string[] { "399005", StockConstInfo.GetStockName("399005") }));
                    }
                    if (StockConstInfo.IsExist("399006"))
                    {
                        subscribeStockInfos.Add(new KeyValue<int, string[]>(StockConstInfo.GetMarketType("399006"), new string[] { "399006", StockConstInfo.GetStockName("399006") }));
                    }
                }
            }
            // Returns the last accepted code, or an empty string if no code has been accepted.
            get
            {
                return this.stockCode;
            }
        }

        /// <summary>
        /// A plain field wrapper. Setting it does not reload or resubscribe; a new adapter is used
        /// only by later LoadQuoteData calls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public IH5Adapter H5
        {
            set
            {
                this.h5 = value;
            }
            get
            {
                return this.h5;
            }
        }

        /// <summary>
        /// All three are raised only from OnMouseDown on the UI thread, and only when a handler is
        /// attached. The book events carry LevelEventArgs and PriceActiveEvent carries
        /// PriceEventArgs.
        /// </summary>
        public event EventHandler LevelInfoBuyActiveEvent;
        public event EventHandler LevelInfoSellActiveEvent;
        public event EventHandler PriceActiveEvent;

        /// <summary>
        /// Order matters: the layout must exist before data arrives, because
        /// UpdateNewestDataToPanel drops updates while no regions are present.
        /// </summary>
        public void LoadQuoteData()
        {
            // Also recomputes the price click areas at the end, so they exist before the first
            // click.
            InitPanelRegion();
            // Returns early without subscribing when the code is invalid or when the stock info,
            // daily bars or simple quote is missing.
            InitCommunication();
            // The overridden Refresh repaints and then takes focus.
            this.Refresh();
        }

        /// <summary>
        /// Converts a trading-minute index (minutes elapsed in trading time since the session
        /// opened) into a clock time on the current trading day, skipping breaks longer than 30
        /// minutes. Example with open 09:30, one break 11:30-13:00 and close 15:00: the table
        /// becomes [121, 90, 241], so minute 30 gives 10:00, and minute 150 gives 09:30 + 150 + 90
        /// = 14:30.
        /// </summary>
        private DateTime CurrentMinuterToDateTime(int _currentMinuter)
        {
            // Starts at the open time on the trading date with seconds set to zero, so every
            // result falls on a whole minute.
            DateTime tempResult = new DateTime(currentTradingTime.Year, currentTradingTime.Month, currentTradingTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
            // Holds span lengths in minutes. Index 0 is the first trading span, odd indexes are
            // breaks, later even indexes are the trading spans between breaks, and the last entry
            // runs from the last break to the close.
            List<int> diffBetBreakTime = new List<int>();
            // Tracks the end of the previous break. It starts at the open, so the first span is
            // measured from the open.
            DateTime tempLast = startAndEndTime.Value[0];
            int tempMinuterBeg, tempMinuterEnd;
            TimeSpan temp;

            // Builds alternating lengths: a trading span, then the break after it, and so on. Only
            // Hours and Minutes of each difference are read, so every span must be shorter than a
            // day.
            for (int i = 0; i < breakTimes.Count; i++)
            {
                // Minutes from the previous boundary to the start of this break. Example: open
                // 09:30 to a break at 11:30 gives 2 × 60 + 0 = 120.
                tempMinuterBeg = (breakTimes[i].Key.Subtract(tempLast).Hours) * 60 + breakTimes[i].Key.Subtract(tempLast).Minutes;
                // Length of the break itself. Example: 11:30 to 13:00 gives 1 × 60 + 30 = 90.
                tempMinuterEnd = (breakTimes[i].Value.Subtract(breakTimes[i].Key).Hours) * 60 + breakTimes[i].Value.Subtract(breakTimes[i].Key).Minutes;
                // The first span gets one extra minute so that both its opening and closing
                // minutes count. For 09:30-11:30 that is 121 slots, not 120.
                if (i == 0)
                {
                    diffBetBreakTime.Add(tempMinuterBeg + 1);
                }
                else
                {
                    diffBetBreakTime.Add(tempMinuterBeg);
                }
                diffBetBreakTime.Add(tempMinuterEnd);
                // The next trading span starts where this break ends.
                tempLast = breakTimes[i].Value;
            }
            // Reads the last break, so breakTimes must hold at least one entry for the market
            // type; with none this index is out of range.
            temp = startAndEndTime.Value[1].Subtract(breakTimes[breakTimes.Count - 1].Value);
            // Example: close 15:00 minus break end 13:00 gives 120, which completes the span list
            // [121, 90, 120].
            diffBetBreakTime.Add(temp.Hours * 60 + temp.Minutes);

            // Running total of trading minutes since the last long break.
            int resultTemp = 0;
            // Ends up as alternating [cumulative trading minutes at a long break, that break's
            // length, ...], with the day's total trading minutes as the final entry.
            List<int> tempToMinuter = new List<int>();
            // Odd indexes are breaks. A break of 30 minutes or less is folded into the trading
            // time around it and is not skipped. A longer break closes the running total and is
            // stored as [cumulative trading minutes, break length].
            for (int i = 0; i < diffBetBreakTime.Count; i++)
            {
                // Example: open 09:00, a 10:15-10:30 break, a 11:30-13:30 break and close 15:00
                // give spans [76, 15, 60, 120, 90]. The 15-minute break folds into the running
                // total, which reaches 151 at the long break. The table becomes [151, 120, 90 +
                // 151 = 241].
                if (i % 2 == 1 && diffBetBreakTime[i] > 30)
                {
                    // The first long break stores the running total as it is, because there is no
                    // earlier cumulative value to add.
                    if (tempToMinuter.Count == 0)
                    {
                        tempToMinuter.Add(resultTemp);
                    }
                    else
                    {
                        // Count - 2 is the previous cumulative total, so each even slot holds
                        // trading minutes counted from the open, not from the last break.
                        tempToMinuter.Add(resultTemp + tempToMinuter[tempToMinuter.Count - 2]);
                    }
                    // The break length follows its cumulative total, and the running total
                    // restarts at 0 for the span after the break.
                    tempToMinuter.Add(diffBetBreakTime[i]);
                    resultTemp = 0;
                    continue;
                }
                resultTemp = resultTemp + diffBetBreakTime[i];
                // The last span has no break after it, so its total is flushed here. With no
                // long break stored, the day is one span and its total is used as is.
                if (i == diffBetBreakTime.Count - 1)
                {
                    tempToMinuter.Add(resultTemp + (tempToMinuter.Count == 0 ? 0 : tempToMinuter[tempToMinuter.Count - 2]));
                }
            }

            // Walks the cumulative boundaries. A minute before the first boundary needs no break
            // added. Later minutes get every long-break length up to the matched segment added on
            // top of the minute offset.
            if (tempToMinuter.Count == 1)
            {
                // A table with one entry means the day has no long break, so the minute is a plain
                // offset from the open. Example: minute 45 from 09:30 gives 10:15. The loop does
                // not run in this case because Count - 2 is negative.
                tempResult = tempResult.AddMinutes(_currentMinuter);
            }
            // Steps over even indexes only and stops before the final total, so each pass looks at
            // one long-break boundary. With two long breaks the table is [a, b, c, d, total] and
            // passes run at i = 0 and i = 2.
            for (int i = 0; i < tempToMinuter.Count - 2; i = i + 2)
            {
                // Example with table [121, 90, 241] and open 09:30: minute 120 is below 121 and
                // gives 11:30, the last minute before the break.
                if (i == 0 && _currentMinuter < tempToMinuter[i])
                {
                    tempResult = tempResult.AddMinutes(_currentMinuter);
                    break;
                }
                // A minute exactly on a boundary already belongs to the next segment, so it shifts
                // by the breaks up to and including this one.
                if (_currentMinuter == tempToMinuter[i])
                {
                    // Example with table [121, 90, 241] and open 09:30: minute 121 adds 121 and
                    // then the break length 90, which gives 13:01.
                    tempResult = tempResult.AddMinutes(_currentMinuter);
                    // j runs through i + 1, so only break lengths at odd indexes up to this
                    // boundary are added.
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                        {
                            tempResult = tempResult.AddMinutes(tempToMinuter[j]);
                        }
                    }
                    break;
                }
                // A minute past this boundary that lies before the next one, or past the last
                // one, belongs to the segment after this break, so it shifts by the minute
                // offset plus all breaks through this one.
                if (_currentMinuter < tempToMinuter[i + 2] || i + 2 >= tempToMinuter.Count - 2)
                {
                    // Example with table [151, 120, 241] and open 09:00: minute 200 is past 151
                    // and below 241, so the result is 09:00 + 200 + 120 minutes = 14:20.
                    tempResult = tempResult.AddMinutes(_currentMinuter);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                        {
                            tempResult = tempResult.AddMinutes(tempToMinuter[j]);
                        }
                    }
                    break;
                }
            }
            return tempResult;
        }

        /// <summary>
        /// Loads the initial snapshot (five-day volume baseline, trading date, prices, order book,
        /// index prices) and then subscribes to pushes for every entry in subscribeStockInfos.
        /// Depends on StockCode having been set and H5 being assigned.
        /// </summary>
        private void InitCommunication()
        {
            // The check is repeated here because LoadQuoteData can run before the setter has
            // accepted any code.
            if (string.Empty == stockCode || !StockConstInfo.IsExist(stockCode))
            {
                MessageBox.Show("股票代码有误或不存在股票库中", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Asks for six daily bars: today plus up to five earlier days for the volume baseline.
            // The call writes back how many bars were actually returned.
            int resultKLineNum = 6;
            int ret = 0;
            IStockInfo tempStockInfo = h5.GetStockInfo(correspondingStockCodeInfo.MarketType, stockCode, false);
            // A missing stock info, bar set or quote ends the method quietly. The panel keeps what
            // it already showed and subscribes nothing.
            if (null == tempStockInfo)
            {
                return;
            }
            IKInfo tempKInfo = tempStockInfo.GetKInfo(KType.K_TYPE_DAY, 1, 0, ref resultKLineNum, null, -1);

            if (null == tempKInfo)
            {
                return;
            }

            // GetKLine receives the same ref count again, so resultKLineNum can be updated a
            // second time. The baseline loops use its final value.
            tempKInfo.GetKLine(KType.K_TYPE_DAY, 0, 0, ref resultKLineNum);
            ulong tradedVolume = 0;
            // The last bar (index resultKLineNum - 1) is treated as today and left out, so only
            // earlier days feed the average.
            if (resultKLineNum <= 5)
            {
                // Walks from the bar before today back to index 0, so every earlier bar is used.
                // Example: four bars give i = 2, 1, 0, three earlier days. With no bars the loop
                // does not run and the divisor is negative, but the zero total still gives a
                // baseline of 0.
                for (int i = resultKLineNum - 2; i >= 0; i--)
                {
                    // Code types whose hex form starts with 1 and ends with 0 keep bar volume as
                    // reported. All other types multiply it by 100, so the baseline is in the same
                    // unit as the quote volume.
                    if (Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().StartsWith("1") && Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().EndsWith("0"))
                    {
                        tradedVolume = tradedVolume + tempKInfo.GetKLineByIndex(i).TotalVolume;
                    }
                    else
                    {
                        // Example: a bar volume of 12,000 is added as 1,200,000.
                        tradedVolume = tradedVolume + tempKInfo.GetKLineByIndex(i).TotalVolume * 100;
                    }
                }
                // With only one bar there are no earlier days, tradedVolume stays 0, and the
                // baseline becomes 0. That later forces volumeRation to 0.
                if (resultKLineNum != 1)
                {
                    // This is the average volume per trading minute. The last intervalCapacity
                    // entry is taken as minutes per day. Example: three earlier days totalling
                    // 720,000 with 240 minutes per day gives 720,000 / (3 × 240) = 1,000.
                    historyFiveDayAverageTradedVolume = Convert.ToDecimal(tradedVolume) / ((resultKLineNum - 1) * intervalCapacity[intervalCapacity.Length - 1]);
                }
                else
                {
                    // Reached only with exactly one bar. tradedVolume is still 0 then, so the
                    // baseline is 0.
                    historyFiveDayAverageTradedVolume = Convert.ToDecimal(tradedVolume) / intervalCapacity[intervalCapacity.Length - 1];
                }

            }
            else
            {
                // Takes exactly the five bars before today. Example: 1,200,000 over 5 × 240
                // minutes gives 1,000 per minute.
                for (int i = resultKLineNum - 2; i >= resultKLineNum - 6; i--)
                {
                    if (Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().StartsWith("1") && Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().EndsWith("0"))
                    {
                        tradedVolume = tradedVolume + tempKInfo.GetKLineByIndex(i).TotalVolume;
                    }
                    else
                    {
                        tradedVolume = tradedVolume + tempKInfo.GetKLineByIndex(i).TotalVolume * 100;
                    }
                }
                historyFiveDayAverageTradedVolume = Convert.ToDecimal(tradedVolume) / (5 * intervalCapacity[intervalCapacity.Length - 1]);

            }

            // The overview is used here only for its TradeDate.
            IMarketOverview tempMarketOverview = h5.GetSupportMarketInfo(correspondingStockCodeInfo.MarketType, 2000, ref ret, false);
            // TradeDate is an integer in yyyyMMdd form, for example 20240102 becomes year 2024,
            // month 1, day 2. This date anchors the times produced by CurrentMinuterToDateTime.
            if (0 != tempMarketOverview.TradeDate)
            {
                string tradeTime = Convert.ToString(tempMarketOverview.TradeDate);
                // TradeDate must have eight digits for these Substring positions (0-4, 4-6, 6-8);
                // with fewer digits Substring throws out of LoadQuoteData.
                currentTradingTime = new DateTime(Convert.ToInt32(tradeTime.Substring(0, 4)), Convert.ToInt32(tradeTime.Substring(4, 2)), Convert.ToInt32(tradeTime.Substring(6, 2)));
            }
            else if (null != tempKInfo)
            {
                // The bars are read again so that resultKLineNum - 1 points at the newest bar.
                tempKInfo.GetKLine(KType.K_TYPE_DAY, 0, 0, ref resultKLineNum);
                // When no trade date is available, the date of the newest daily bar (same yyyyMMdd
                // layout) is used instead.
                string tempTime = Convert.ToString(tempKInfo.GetKLineByIndex(resultKLineNum - 1).Time);
                currentTradingTime = new DateTime(Convert.ToInt32(tempTime.Substring(0, 4)), Convert.ToInt32(tempTime.Substring(4, 2)), Convert.ToInt32(tempTime.Substring(6, 2)));
            }
            else
            {
                currentTradingTime = DateTime.Now;
            }

            // This quote seeds every price field and the panel's own entry in
            // subscribeStockPreClosePrices.
            ISimpleQuote tempSimpleQuote = tempStockInfo.GetSimpleQuoteInfo(null, -1);
            if (null == tempSimpleQuote)
            {
                return;
            }

            // For code types starting with 4, the reference price is the previous settlement price
            // rather than the previous close. Every up/down colouring compares against
            // preClosePrice.
            if (Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().StartsWith("4"))
            {
                preClosePrice = tempSimpleQuote.PreJieSuanPrice;
            }
            else
            {
                preClosePrice = tempSimpleQuote.PrevPrice;
            }
            openPrice = tempSimpleQuote.OpenPrice;
            lastestPrice = tempSimpleQuote.LastPrice;
            highPrice = tempSimpleQuote.HighPrice;
            lowPrice = tempSimpleQuote.LowPrice;
            // Seeds the first comparison in UpdateNewestDataToPanel. The snapshot volume itself
            // does not produce a trade row, because rows are only added when a pushed total
            // differs from this one.
            totalTradedVolume = Convert.ToUInt64(tempSimpleQuote.Volume);
            string tempString = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            // The amount is scaled by 100 for the same code-type group whose volume is left
            // unscaled above. UpdateNewestDataToPanel repeats this rule, so both must change
            // together.
            if (tempString.StartsWith("1") && tempString.EndsWith("0"))
            {
                totalTradedAmount = tempSimpleQuote.Amount * 100;
            }
            else
            {
                totalTradedAmount = tempSimpleQuote.Amount;
            }
            // Limits are read only here. Pushes do not refresh them.
            highLimit = tempSimpleQuote.UpPrice;
            lowLimit = tempSimpleQuote.DownPrice;
            // A zero baseline (no earlier days) shows a ratio of 0 instead of dividing by zero.
            if (0 == historyFiveDayAverageTradedVolume)
            {
                volumeRation = 0;
            }
            else
            {
                // Volume ratio is today's volume divided by baseline × elapsed minutes.
                // CurrentMinute is 0-based, hence + 1. Example: 50,000 traded by minute 24 against
                // a baseline of 1,000 gives 50,000 / (1,000 × 25) = 2.00.
                volumeRation = Convert.ToDecimal(totalTradedVolume) / (historyFiveDayAverageTradedVolume * (tempSimpleQuote.CurrentMinute + 1));
            }

            // Book and trade history are reset so that calling LoadQuoteData again starts from the
            // new snapshot instead of appending to the old one.
            buyLevels.Clear();
            sellLevels.Clear();

            tradeDetails.Clear();

            // Each entry is keyed by code and holds [reference price, last price]. The panel's own
            // code goes in first, with the reference chosen above, so the index loop below never
            // overwrites it.
            subscribeStockPreClosePrices.Clear();
            subscribeStockPreClosePrices.Add(stockCode, new decimal[] { preClosePrice, tempSimpleQuote.LastPrice });

            ISimpleQuote tempSimpleQuoteInfo;
            foreach (KeyValue<int, string[]> item in subscribeStockInfos)
            {
                // Entries other than the panel's own code always take PrevPrice as their
                // reference, even when the settlement-price rule would apply to the panel's own
                // code.
                tempSimpleQuoteInfo = h5.GetStockInfo(item.Key, item.Value[0], false).GetSimpleQuoteInfo(null, -1);
                if (null != tempSimpleQuoteInfo)
                {
                    // ContainsKey keeps the first entry when a code appears twice, for example
                    // when the panel's own code is also in the index list.
                    if (!subscribeStockPreClosePrices.ContainsKey(item.Value[0]))
                    {
                        subscribeStockPreClosePrices.Add(item.Value[0], new decimal[] { tempSimpleQuoteInfo.PrevPrice, tempSimpleQuoteInfo.LastPrice });
                    }
                }
            }

            IBidOffer tempBidOffer = tempStockInfo.GetBidOffer(null, -1);
            // A book with no levels leaves both lists empty. The five-level and best-bid/ask draws
            // then return early, and the imbalance band shows only its label.
            if (null != tempBidOffer && tempBidOffer.Levels > 0)
            {
                int tempLevel = tempBidOffer.Levels;
                for (int i = 0; i < tempLevel; i++)
                {
                    // Bids are added in feed order, level 0 first, which is the order the buy band
                    // and its click rows use.
                    buyLevels.Add(tempBidOffer.GetBidInfo(i));
                }
                for (int i = 0; i < tempLevel; i++)
                {
                    sellLevels.Add(tempBidOffer.GetOfferInfo(i));
                }
                // Books with fewer than five levels are padded to five. Price -1 and Volume
                // long.MinValue mark an empty row; the drawing code shows these rows as "— —" and
                // leaves them out of the totals. The same padding object is added to both sides.
                if (tempLevel < 5)
                {
                    // Example: a book with 3 levels gets two padding rows on each side, giving 5.
                    // After the reversal the sell list reads [pad, pad, offer 2, offer 1, offer
                    // 0].
                    for (int i = tempLevel; i < 5; i++)
                    {
                        LevelInfo tempLevelInfo = new LevelInfo();
                        tempLevelInfo.Volume = long.MinValue;
                        tempLevelInfo.Price = -1;
                        buyLevels.Add(tempLevelInfo);
                        sellLevels.Add(tempLevelInfo);
                    }
                }

                // After reversing, the farthest ask is first and the best ask is last. Drawing,
                // clicks and DrawSingleBuyAndSellBidOffer all rely on this order: the best ask is
                // read from the last index.
                sellLevels.Reverse();
            }

            // Passed by ref as the subscription call requires. The same array is reused for every
            // subscribed code.
            int[] subType = { 5, 3 };
            foreach (KeyValue<int, string[]> item in subscribeStockInfos)
            { 
                // Every code in the list uses RecvSubStock as its callback, so one handler
                // receives pushes for the panel's code and for every index code.
                h5.SubStock(1, 7, item.Key, item.Value[0], 2, ref subType, new RecvStockInfo(RecvSubStock), -1, false);
            }
        }

        /// <summary>
        /// Callback for the subscription. It runs on the thread that delivers market data, not on
        /// the UI thread, so it only queues the snapshot and hands drawing to a worker that
        /// marshals onto the UI thread. The return value is always 0.
        /// </summary>
        private int RecvSubStock(IStockInfo stockInfo, int regID, int results, ref int[] resultId, int connectID)
        {
            // The code is read from the pushed info itself, so the same callback can tell which
            // subscribed code the data is for.
            string tempStockCode = stockInfo.GetInItInfo().StockCode;
            // The list of known codes is rebuilt from subscribeStockInfos on every callback, so it
            // follows the latest list the StockCode setter built.
            List<string> subStockCode = new List<string>();
            // The callback can fire for any subscribed code. Anything outside the current
            // subscription list, or any callback after disposal, is ignored.
            foreach (KeyValue<int, string[]> item in subscribeStockInfos)
            {
                subStockCode.Add(item.Value[0]);
            }
            if (this.IsDisposed || !subStockCode.Contains(tempStockCode))
            {
                return 0;
            }

            // Both parts are captured on the callback thread. A null part is passed on unchanged,
            // and UpdateNewestDataToPanel skips it.
            ISimpleQuote tempSimpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);
            IBidOffer tempBidOffer = stockInfo.GetBidOffer(null, -1);
            // Slot 0 holds the simple quote and slot 1 the bid/offer book. UpdateNewestDataToPanel
            // reads them by these positions.
            object[] tempQuoteData = { tempSimpleQuote, tempBidOffer };
            lock (cacheQuoteData)
            {
                cacheQuoteData.Enqueue(new KeyValue<string, object[]>(tempStockCode, tempQuoteData));

                // At most one drain thread is meant to be active. A new one is created only when none
                // exists or the last one has ended; otherwise the running thread picks up this item
                // from the queue.
                if (null == updateDataToStockInfoPanelThread || updateDataToStockInfoPanelThread.ThreadState == ThreadState.Stopped)
                {
                    updateDataToStockInfoPanelThread = new Thread(delegate()
                        {
                            try
                            {
                                // The thread drains until the queue is empty and then ends, so the
                                // next callback starts a new one. Stopping on IsDisposed keeps it from
                                // posting to a dead control.
                                while (!this.IsDisposed)
                                {
                                    KeyValue<string, object[]> tempObject;
                                    lock (cacheQuoteData)
                                    {
                                        if (0 == cacheQuoteData.Count)
                                        {
                                            updateDataToStockInfoPanelThread = null;
                                            break;
                                        }
                                        // The item is taken under the lock and then dispatched
                                        // outside it, so the callback thread is not blocked while
                                        // BeginInvoke posts.
                                        tempObject = cacheQuoteData.Dequeue();
                                    }
                                    // BeginInvoke queues the update on the UI thread without waiting,
                                    // so the drain loop does not block on painting.
                                    if (this.InvokeRequired)
                                    {
                                        this.BeginInvoke(new ControlInvoke(UpdateNewestDataToPanel), new object[] { tempObject.Key, tempObject.Value });
                                    }
                                    else
                                    {
                                        // Runs the update directly when already on the UI thread,
                                        // so both paths end in the same method.
                                        UpdateNewestDataToPanel(tempObject.Key, tempObject.Value);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception, for example from BeginInvoke once the control has
                                // no handle, ends the thread and is written to the console. The
                                // field is not cleared on this path, so the next callback finds a
                                // Stopped thread and creates a new one.
                                Console.WriteLine(ex.Message);
                            }
                        });
                    updateDataToStockInfoPanelThread.Start();
                }
                else if (updateDataToStockInfoPanelThread.ThreadState == ThreadState.Unstarted)
                {
                    // Starts a thread object that exists but was never started.
                    updateDataToStockInfoPanelThread.Start();
                }
            }

            return 0;
        }

        /// <summary>
        /// Splits the control into horizontal bands stacked top to bottom. Each band keeps its
        /// percentage of the height so OnSizeChanged can rebuild it. In each branch the percentages
        /// add up to 100.
        /// </summary>
        private void InitPanelRegion()
        {
            int occupiedPercentage;
            // Running top edge. Each band starts where the previous band ended.
            int tempTop = 0;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            // Cleared first so that calling LoadQuoteData again does not throw on duplicate keys
            // in Dictionary.Add.
            this.splittedRegionsDictionary.Clear();
            // The branch is chosen by the hex code type. It must match the branches in
            // DrawStockInfoPanel, which read these region keys without checking, so a key drawn
            // there but not built here throws.
            if (tempCodeType.StartsWith("1"))
            {
                switch (tempCodeType.Substring(tempCodeType.Length - 1, 1))
                {
                    case "0":
                        occupiedPercentage = 10;
                        // Band height is Height × percent / 100, rounded. Example: height 400 at
                        // 10% gives 40 pixels, and the next band starts 40 pixels lower.
                        Rectangle tempSHStockCodeAndName = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(occupiedPercentage, tempSHStockCodeAndName));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        // Example with height 400: bands of 10, 5, 35, 25 and 25 percent are 40,
                        // 20, 140, 100 and 100 pixels high and start at 0, 40, 60, 200 and 300.
                        // Convert.ToInt32 rounds halves to even, so at height 250 a 5% band is 12
                        // pixels and the rounded heights need not add up to the control height.
                        occupiedPercentage = 5;
                        Rectangle tempSHBidRationAndDifference = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(occupiedPercentage, tempSHBidRationAndDifference));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 35;
                        Rectangle tempSHCommonSecurityInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempSHCommonSecurityInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 25;
                        Rectangle tempSHIndexInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        // This band and the next are drawn by DrawSHIndexInfo and DrawSZIndexInfo,
                        // which list the subscribed codes whose types match each band.
                        splittedRegionsDictionary.Add("SHIndexInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempSHIndexInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 25;
                        Rectangle tempSZIndexInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("SZIndexInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZIndexInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);
                        break;
                    // This group has the full book and a trade list. The two book bands take 40%
                    // of the height together.
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "A":
                    case "D":
                        occupiedPercentage = 10;
                        Rectangle tempSZStockCodeAndName = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZStockCodeAndName));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 5;
                        Rectangle tempSZBidRationAndDifference = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZBidRationAndDifference));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        // The two book bands are also stored in their own fields because
                        // OnMouseDown hit-tests them directly.
                        occupiedPercentage = 20;
                        Rectangle tempSZSellFiveBidOffer = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        sellLevelInfoRectangle = tempSZSellFiveBidOffer;
                        splittedRegionsDictionary.Add("SellFiveBidOffer", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZSellFiveBidOffer));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 20;
                        Rectangle tempSZBuyFiveBidOffer = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        buyLevelInfoRectangle = tempSZBuyFiveBidOffer;
                        splittedRegionsDictionary.Add("BuyFiveBidOffer", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZBuyFiveBidOffer));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 25;
                        Rectangle tempSZCommonSecurityInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZCommonSecurityInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 20;
                        Rectangle tempSZTradeDetail = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(occupiedPercentage, tempSZTradeDetail));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);
                        break;
                    // Unlisted code types get no regions. Later updates are then dropped by the
                    // empty-region check in UpdateNewestDataToPanel.
                    default:
                        break;
                }
            }
            else if (tempCodeType.StartsWith("2"))
            {
                // For types starting with 2 the layout is chosen by the second hex character, not
                // the last one.
                switch (tempCodeType.Substring(1, 1))
                {
                    // No book or imbalance band is built for this group. The trade list takes more
                    // than half the height.
                    case "3":
                    case "4":
                        occupiedPercentage = 10;
                        Rectangle tempZZStockCodeAndName = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(occupiedPercentage, tempZZStockCodeAndName));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 35;
                        Rectangle tempZZCommonSecurityInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempZZCommonSecurityInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 55;
                        Rectangle tempZZTradeDetail = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(occupiedPercentage, tempZZTradeDetail));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);
                        break;
                    // This group has a single best-ask/best-bid band instead of five levels on
                    // each side.
                    case "1":
                    case "2":
                    case "8":
                        occupiedPercentage = 10;
                        Rectangle tempQZStockCodeAndName = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(occupiedPercentage, tempQZStockCodeAndName));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 5;
                        Rectangle tempQZBidRationAndDifference = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(occupiedPercentage, tempQZBidRationAndDifference));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 10;
                        Rectangle tempQZSingleBuyAndSellBidOffer = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        // Stored so OnSizeChanged can keep it in step. OnMouseDown does not test
                        // this rectangle, so clicks on this band raise no book event.
                        singleBuyAndSellLevelInfoRectangle = tempQZSingleBuyAndSellBidOffer;
                        splittedRegionsDictionary.Add("SingleBuyAndSellBidOffer", new KeyValue<int, Rectangle>(occupiedPercentage, tempQZSingleBuyAndSellBidOffer));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 35;
                        Rectangle tempQZCommonSecurityInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempQZCommonSecurityInfo));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                        occupiedPercentage = 40;
                        Rectangle tempQZTradeDetail = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(occupiedPercentage, tempQZTradeDetail));
                        tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);
                        break;
                    default:
                        break;
                }
            }
            else if (tempCodeType.StartsWith("4"))
            {
                // Types starting with 4 use one fixed layout whatever their other hex characters
                // are.
                occupiedPercentage = 10;
                Rectangle tempHKStockCodeAndName = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(occupiedPercentage, tempHKStockCodeAndName));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                occupiedPercentage = 5;
                Rectangle tempHKBidRationAndDifference = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(occupiedPercentage, tempHKBidRationAndDifference));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                occupiedPercentage = 10;
                Rectangle tempHKSingleBuyAndSellBidOffer = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                singleBuyAndSellLevelInfoRectangle = tempHKSingleBuyAndSellBidOffer;
                splittedRegionsDictionary.Add("SingleBuyAndSellBidOffer", new KeyValue<int, Rectangle>(occupiedPercentage, tempHKSingleBuyAndSellBidOffer));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                occupiedPercentage = 35;
                Rectangle tempHKCommonSecurityInfo = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(occupiedPercentage, tempHKCommonSecurityInfo));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);

                occupiedPercentage = 40;
                Rectangle tempHKTradeDetail = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d)));
                splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(occupiedPercentage, tempHKTradeDetail));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * occupiedPercentage) / 100.0d);
            }
            // The click areas come from the CommonSecurityInfo band, so they can only be computed
            // after the bands exist.
            this.UpdatePriceRegion();
        }

        /// <summary>
        /// Computes the click areas for the price values in the summary band. The row positions
        /// must stay in step with DrawCommonSecurityInfo: 7 equal rows, left values right-aligned
        /// at the middle, right values right-aligned at the band edge.
        /// </summary>
        private void UpdatePriceRegion()
        {
            // Layouts without a summary band leave all seven click areas as they were.
            if (!this.splittedRegionsDictionary.ContainsKey("CommonSecurityInfo"))
            {
                return;
            }

            SizeF tempString = new SizeF();
            string valueString = string.Empty;
            Rectangle tempCommonSecurityInfoRegion = this.splittedRegionsDictionary["CommonSecurityInfo"].Value;
            // Seven rows matches the row count in DrawCommonSecurityInfo.
            float columnHeight = Convert.ToSingle(tempCommonSecurityInfoRegion.Height) / 7;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            if (-1 == lastestPrice)
            {
                valueString = "— —";
            }
            else
            {
                // FormatDigitNumber produces the same text DrawCommonSecurityInfo shows, so
                // measuring it keeps the click width equal to the visible value.
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lastestPrice);
            }
            // Each area is exactly as wide as the text currently shown, so the clickable width
            // changes with the value. Price -1 means no value and is measured as "— —".
            tempString = this.CreateGraphics().MeasureString(valueString, contentFont);
            // Left-column values end at the middle of the band, so the area starts at the middle
            // minus the text width. Example: band left 0 and width 300 with text 40 wide gives x =
            // 110 and width 40 on row 0.
            lastPriceRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Left + tempCommonSecurityInfoRegion.Width / 2 - tempString.Width), tempCommonSecurityInfoRegion.Top), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == preClosePrice)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, preClosePrice);
            }
            tempString = this.CreateGraphics().MeasureString(valueString, contentFont);
            // Right-column values end at the band's right edge. The reference price shares row 0
            // with the last price.
            preClosePriceRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Right - tempString.Width), tempCommonSecurityInfoRegion.Top), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == openPrice)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, openPrice);
            }
            tempString = this.CreateGraphics().MeasureString(valueString, contentFont);
            // The open price is the right value on row 1. Example: with band top 100 and height
            // 140, rows are 20 high, so this area starts at y = 120.
            openPriceRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Right - tempString.Width), Convert.ToInt32(tempCommonSecurityInfoRegion.Top + columnHeight)), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == highPrice)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, highPrice);
            }
            highPriceRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Right - tempString.Width), Convert.ToInt32(tempCommonSecurityInfoRegion.Top + 2 * columnHeight)), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == lowPrice)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lowPrice);
            }
            lowPriceRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Right - tempString.Width), Convert.ToInt32(tempCommonSecurityInfoRegion.Top + 3 * columnHeight)), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == highLimit)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, highLimit);
            }
            // The limit values sit on the seventh row (index 6): the upper limit in the left
            // column and the lower limit in the right column.
            highLimitRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Left + tempCommonSecurityInfoRegion.Width / 2 - tempString.Width), Convert.ToInt32(tempCommonSecurityInfoRegion.Top + 6 * columnHeight)), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));

            if (-1 == lowLimit)
            {
                valueString = "— —";
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lowLimit);
            }
            lowLimitRectangle = new Rectangle(new Point(Convert.ToInt32(tempCommonSecurityInfoRegion.Right - tempString.Width), Convert.ToInt32(tempCommonSecurityInfoRegion.Top + 6 * columnHeight)), new Size(Convert.ToInt32(tempString.Width), Convert.ToInt32(columnHeight)));
        }

        /// <summary>
        /// Runs on the UI thread. It applies one pushed snapshot and redraws. Book and price fields
        /// change only for the panel's own code; other subscribed codes only update their last
        /// price for the index rows.
        /// </summary>
        private void UpdateNewestDataToPanel(string _stockCode, object[] _quoteData)
        {
            // Any exception while applying or drawing is written to the console and that snapshot
            // is dropped. Later snapshots are still processed.
            try
            {
                // Drops updates that arrive before InitCommunication has filled the price table or
                // before InitPanelRegion has built the layout, and drops codes that are no longer
                // subscribed.
                if (null == _stockCode || null == subscribeStockInfos || 0 == subscribeStockPreClosePrices.Count || !subscribeStockPreClosePrices.ContainsKey(_stockCode) || null == subscribeStockPreClosePrices[_stockCode] || 0 == splittedRegionsDictionary.Count)
                {
                    return;
                }

                // The book is applied before the quote, so the bid list is already current when
                // the trade row below compares the last price against the bids.
                if (null != _quoteData[1])
                {
                    IBidOffer tempBidOffer = _quoteData[1] as IBidOffer;
                    // A book with zero levels leaves the previous levels on screen instead of
                    // clearing them.
                    if (_stockCode == stockCode && tempBidOffer.Levels > 0)
                    {
                        // Both sides are rebuilt from scratch, so the row count follows the newest
                        // book.
                        sellLevels.Clear();
                        buyLevels.Clear();


                        int tempLevel = tempBidOffer.Levels;
                        for (int i = 0; i < tempLevel; i++)
                        {
                            buyLevels.Add(tempBidOffer.GetBidInfo(i));
                        }

                        for (int i = 0; i < tempLevel; i++)
                        {
                            sellLevels.Add(tempBidOffer.GetOfferInfo(i));
                        }
                        // Uses the same padding and reversal as the initial load, so rows keep
                        // their meaning between snapshots.
                        if (tempLevel < 5)
                        {
                            for (int i = tempLevel; i < 5; i++)
                            {
                                LevelInfo tempLevelInfo = new LevelInfo();
                                tempLevelInfo.Volume = long.MinValue;
                                tempLevelInfo.Price = -1;
                                buyLevels.Add(tempLevelInfo);
                                sellLevels.Add(tempLevelInfo);
                            }
                        }

                        sellLevels.Reverse();
                    }
                }

                if (null != _quoteData[0])
                {
                    ISimpleQuote tempSimpleQuote = _quoteData[0] as ISimpleQuote;
                    // Slot 1 is the last price. Slot 0, the reference price, stays as loaded at
                    // startup.
                    subscribeStockPreClosePrices[_stockCode][1] = tempSimpleQuote.LastPrice;
                    // Other subscribed codes stop here; only their last price changes.
                    if (_stockCode == stockCode)
                    {
                        openPrice = tempSimpleQuote.OpenPrice;
                        lowPrice = tempSimpleQuote.LowPrice;
                        highPrice = tempSimpleQuote.HighPrice;
                        lastestPrice = tempSimpleQuote.LastPrice;

                        // The per-trade volume is the difference between cumulative totals. When
                        // the total does not change, the previous value is kept.
                        if (Convert.ToUInt64(tempSimpleQuote.Volume) != totalTradedVolume)
                        {
                            // Example: a previous total of 10,000 and a new total of 10,300 give
                            // 300.
                            currentTradedVolume = Convert.ToUInt64(tempSimpleQuote.Volume) - totalTradedVolume;
                        }
                        if (Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().StartsWith("1") && Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper().EndsWith("0"))
                        {
                            totalTradedAmount = tempSimpleQuote.Amount * 100;
                        }
                        else
                        {
                            totalTradedAmount = tempSimpleQuote.Amount;
                        }
                        if (0 == historyFiveDayAverageTradedVolume)
                        {
                            volumeRation = 0;
                        }
                        else
                        {
                            // Like the initial load, this uses the new cumulative volume and
                            // CurrentMinute + 1, because CurrentMinute is 0-based.
                            volumeRation = Convert.ToDecimal(Convert.ToUInt64(tempSimpleQuote.Volume)) / (historyFiveDayAverageTradedVolume * (tempSimpleQuote.CurrentMinute + 1));
                        }

                        // A trade row is added only when cumulative volume moves.
                        // totalTradedVolume must still hold the previous total here, so the
                        // assignment at the end of this block has to stay after this check.
                        if (Convert.ToUInt64(tempSimpleQuote.Volume) != totalTradedVolume)
                        {
                            // The time comes from the quote's minute index, so every trade within
                            // the same minute shows the same HH:mm. Invariant formatting keeps the
                            // text the same under any user culture.
                            string time = CurrentMinuterToDateTime(tempSimpleQuote.CurrentMinute).ToString("HH:mm", DateTimeFormatInfo.InvariantInfo);
                            string buyAndSellFlage = "S";
                            if (buyLevels.Count != 0)
                            {
                                foreach (LevelInfo tempLevelInfo in buyLevels)
                                {
                                    // Prices are compared as text at three decimals, so decimal
                                    // values that differ only past the third place still count as
                                    // equal. A last price equal to any bid level is marked B;
                                    // otherwise it is marked S.
                                    if (string.Format("{0:000.000}", tempLevelInfo.Price) == string.Format("{0:000.000}", tempSimpleQuote.LastPrice))
                                    {
                                        // Example: bids at 10.02 and 10.01 with last price 10.01
                                        // both format to "010.010" for that level, so the trade is
                                        // marked B.
                                        buyAndSellFlage = "B";
                                        break;
                                    }
                                }
                            }
                            // The row stores the time text, the last price, the volume change and
                            // the flag.
                            TradeDetail tempTradeDetail = new TradeDetail(time, tempSimpleQuote.LastPrice, Convert.ToInt32(currentTradedVolume), buyAndSellFlage);
                            // Rows accumulate here without a limit; DrawTradeDetail trims them to
                            // what fits the band.
                            tradeDetails.Enqueue(tempTradeDetail);
                        }
                        // The new total is stored only after the difference and the trade row have
                        // been computed from the old one.
                        totalTradedVolume = Convert.ToUInt64(tempSimpleQuote.Volume);
                    }
                }
                // The whole panel is redrawn for every snapshot, including those for index codes.
                DrawStockInfoPanel();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region Win32.

        protected override void Dispose(bool disposing)
        {
            // Releases the components container on explicit disposal. base.Dispose then destroys
            // the control, after which IsDisposed stops the drain loop and makes RecvSubStock
            // ignore callbacks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the black background. All other visuals come from the draw methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // O4StockInfoPanel
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }
        #endregion

        #region paint
        /// <summary>
        /// Also takes focus after redrawing, so the control receives input after loading.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws through its own buffered Graphics from CreateGraphics, not through e.Graphics,
            // so the whole client area is redrawn on every paint.
            DrawStockInfoPanel();
        }

        /// <summary>
        /// Rebuilds every band at the new size from its stored percentage, stacking them in the
        /// dictionary's enumeration order. That order is taken to match the order in which
        /// InitPanelRegion added the bands.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int tempTop = 0;
            // Before LoadQuoteData there are no bands, so resizing does nothing.
            if (0 == splittedRegionsDictionary.Count)
            {
                return;
            }
            // The entries are copied first because the dictionary cannot be changed while it is
            // being enumerated.
            Dictionary<string, KeyValue<int, Rectangle>> tempSplittedRegionsDictionary = new Dictionary<string, KeyValue<int, Rectangle>>();
            foreach (KeyValuePair<string, KeyValue<int, Rectangle>> item in splittedRegionsDictionary)
            {
                tempSplittedRegionsDictionary.Add(item.Key, item.Value);
            }
            splittedRegionsDictionary.Clear();

            foreach (KeyValuePair<string, KeyValue<int, Rectangle>> item in tempSplittedRegionsDictionary)
            {
                string tempName = item.Key;
                int tempOccupiedPercentage = item.Value.Key;
                // Example: a 20% band after resizing to height 500 becomes 100 pixels high,
                // starting at the current running top.
                Rectangle tempRegion = new Rectangle(new Point(0, tempTop), new Size(this.Width, Convert.ToInt32(Convert.ToDouble(this.Height * tempOccupiedPercentage) / 100.0d)));
                // The book rectangles used for clicks are refreshed along with the bands so
                // hit-testing follows the new size.
                if ("SellFiveBidOffer" == tempName)
                {
                    sellLevelInfoRectangle = tempRegion;
                }
                else if ("BuyFiveBidOffer" == tempName)
                {
                    buyLevelInfoRectangle = tempRegion;
                }
                else if ("SingleBuyAndSellBidOffer" == tempName)
                {
                    singleBuyAndSellLevelInfoRectangle = tempRegion;
                }
                splittedRegionsDictionary.Add(tempName, new KeyValue<int, Rectangle>(tempOccupiedPercentage, tempRegion));
                tempTop += Convert.ToInt32(Convert.ToDouble(this.Height * tempOccupiedPercentage) / 100.0d);
            }
            // Click areas depend on the band sizes, so they are recomputed before the redraw.
            UpdatePriceRegion();
            DrawStockInfoPanel();
        }

        /// <summary>
        /// Only single clicks count. The book bands are checked before the price areas, and each
        /// click raises at most one kind of event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A double click arrives with Clicks set to 2 and is ignored.
            if (1 != e.Clicks)
            {
                return;
            }

            // The sell band is tested first and returns even when no row matched, so a click
            // inside it never reaches the buy band or the price areas.
            if (sellLevelInfoRectangle.Contains(e.Location) && sellLevels.Count > 0)
            {
                // Rows are equal slices of the band, so the row under the pointer is its offset
                // divided by row height. Because the sell list is reversed, row i is level Count -
                // i. Example with five rows: the top row is level 5 and the bottom row is level 1.
                float rowHeight = Convert.ToSingle(this.sellLevelInfoRectangle.Height) / this.sellLevels.Count;
                for (int i = 0; i < this.sellLevels.Count; ++i)
                {
                    // Example: band top 200, height 100 and five rows give rows 20 high. A click
                    // at y = 245 falls in row 2, which reports level 5 - 2 = 3.
                    if (e.Y >= this.sellLevelInfoRectangle.Top + i * rowHeight && e.Y < this.sellLevelInfoRectangle.Top + (i + 1) * rowHeight)
                    {
                        LevelEventArgs tempLevelEventArgs = new LevelEventArgs();
                        tempLevelEventArgs.OrderDirection = OrderDirectionCategory.Sell;
                        tempLevelEventArgs.Level = this.sellLevels.Count - i;
                        tempLevelEventArgs.Price = Convert.ToDecimal(sellLevels[i].Price);
                        // A padding row raises the event with Price -1 and Volume 0 in place of
                        // long.MinValue, so handlers must not assume that a clicked row
                        // holds real data.
                        tempLevelEventArgs.Volume = long.MinValue == sellLevels[i].Volume ? 0UL : Convert.ToUInt64(sellLevels[i].Volume);
                        if (null != LevelInfoSellActiveEvent)
                        {
                            LevelInfoSellActiveEvent(this, tempLevelEventArgs);
                        }
                    }
                }
                return;
            }

            if (buyLevelInfoRectangle.Contains(e.Location) && buyLevels.Count > 0)
            {
                // Buy rows are in feed order, so row i is level i + 1. Example: height 100 with
                // five rows, a click 30 pixels below the top falls in row 1 and reports level 2.
                float rowHeight = Convert.ToSingle(buyLevelInfoRectangle.Height) / buyLevels.Count;
                for (int i = 0; i < buyLevels.Count; ++i)
                {
                    if (e.Y >= buyLevelInfoRectangle.Top + i * rowHeight && e.Y < buyLevelInfoRectangle.Top + (i + 1) * rowHeight)
                    {
                        LevelEventArgs tempLevelEventArgs = new LevelEventArgs();
                        tempLevelEventArgs.OrderDirection = OrderDirectionCategory.Buy;
                        tempLevelEventArgs.Level = i + 1;
                        tempLevelEventArgs.Price = Convert.ToDecimal(buyLevels[i].Price);
                        tempLevelEventArgs.Volume = long.MinValue == buyLevels[i].Volume ? 0UL : Convert.ToUInt64(buyLevels[i].Volume);
                        if (null != LevelInfoBuyActiveEvent)
                        {
                            LevelInfoBuyActiveEvent(this, tempLevelEventArgs);
                        }
                    }
                }
                return;
            }

            // Price areas are tested in a fixed order and the first match wins, so each click
            // raises PriceActiveEvent at most once.
            if (lastPriceRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                // A missing price (-1) is reported to handlers as 0.
                if (-1 == lastestPrice)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(lastestPrice);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (openPriceRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == openPrice)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(openPrice);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (preClosePriceRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == preClosePrice)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(preClosePrice);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (highPriceRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == highPrice)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(highPrice);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (lowPriceRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == lowPrice)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(lowPrice);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (highLimitRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == highLimit)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(highLimit);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
            else if (lowLimitRectangle.Contains(e.Location))
            {
                PriceEventArgs tempPriceEventArgs = new PriceEventArgs();
                if (-1 == lowLimit)
                {
                    tempPriceEventArgs.Price = 0;
                }
                else
                {
                    tempPriceEventArgs.Price = Convert.ToDecimal(lowLimit);
                }
                if (null != PriceActiveEvent)
                {
                    PriceActiveEvent(this, tempPriceEventArgs);
                }
            }
        }

        /// <summary>
        /// Draws into an off-screen buffer and copies it to the screen in one step to avoid
        /// flicker. The lock serialises calls from paint, resize and update paths.
        /// </summary>
        private void DrawStockInfoPanel()
        {
            lock (refresh_lock)
            {
                string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                // BufferedGraphicsManager.Current is the shared buffer context. Each call
                // allocates a buffer the size of ClientRectangle.
                BufferedGraphicsContext bufferedGraphics = BufferedGraphicsManager.Current;
                // Allocates against a new Graphics from CreateGraphics on each call; the buffer and
                // that Graphics are disposed after Render.
                Graphics targetGraphics = this.CreateGraphics();
                BufferedGraphics bufferedGraphicsObject = bufferedGraphics.Allocate(targetGraphics, this.ClientRectangle);
                Graphics graphics = bufferedGraphicsObject.Graphics;

                // Band outlines are drawn first so that the text is drawn over them.
                DrawBackgroud(graphics);

                if (tempCodeType.StartsWith("1"))
                {
                    switch (tempCodeType.Substring(tempCodeType.Length - 1, 1))
                    {
                        case "0":
                            DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                            DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                            DrawSHIndexInfo(graphics, splittedRegionsDictionary["SHIndexInfo"].Value);
                            DrawSZIndexInfo(graphics, splittedRegionsDictionary["SZIndexInfo"].Value);
                            break;
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "A":
                        case "D":
                            DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                            DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                            DrawSellFiveBidOffer(graphics, splittedRegionsDictionary["SellFiveBidOffer"].Value);
                            DrawBuyFiveBidOffer(graphics, splittedRegionsDictionary["BuyFiveBidOffer"].Value);
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                            DrawTradeDetail(graphics, splittedRegionsDictionary["TradeDetail"].Value);
                            break;
                        // Unlisted types get only the band outlines from DrawBackgroud.
                        default:
                            break;
                    }
                }
                else if (tempCodeType.StartsWith("2"))
                {
                    switch (tempCodeType.Substring(1, 1))
                    {
                        case "3":
                        case "4":
                            DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                            DrawTradeDetail(graphics, splittedRegionsDictionary["TradeDetail"].Value);
                            break;
                        case "1":
                        case "2":
                        case "8":
                            DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                            DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                            DrawSingleBuyAndSellBidOffer(graphics, splittedRegionsDictionary["SingleBuyAndSellBidOffer"].Value);
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                            DrawTradeDetail(graphics, splittedRegionsDictionary["TradeDetail"].Value);
                            break;
                        default:
                            break;
                    }
                }
                else if (tempCodeType.StartsWith("4"))
                {
                    DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                    DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                    DrawSingleBuyAndSellBidOffer(graphics, splittedRegionsDictionary["SingleBuyAndSellBidOffer"].Value);
                    DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                    DrawTradeDetail(graphics, splittedRegionsDictionary["TradeDetail"].Value);
                }
                bufferedGraphicsObject.Render();
                bufferedGraphicsObject.Dispose();
                targetGraphics.Dispose();
            }
        }

        /// <summary>
        /// Outlines every band except the name band. The width and height are reduced by 1 so the
        /// right and bottom edges stay inside the band.
        /// </summary>
        private void DrawBackgroud(Graphics graphics)
        {
            // Enumerates whatever bands exist, so nothing is drawn before the layout is built.
            foreach (KeyValuePair<string, KeyValue<int, Rectangle>> item in splittedRegionsDictionary)
            {
                if ("StockCodeAndName" == item.Key)
                {
                    continue;
                }
                Rectangle targetRectangle = new Rectangle(item.Value.Value.Location, new Size(item.Value.Value.Width - 1, item.Value.Value.Height - 1));
                graphics.DrawRectangle(new Pen(Color.Red, 0.1f), targetRectangle);
            }
        }

        private void DrawStockCodeAndName(Graphics graphics, Rectangle _targetRectangle)
        {
            // An empty name or ID leaves the band blank.
            if (correspondingStockCodeInfo.StockName == string.Empty || correspondingStockCodeInfo.StockID == string.Empty)
            {
                return;
            }
            // The text is measured first so it can be centred both ways. Example: a band 300 × 40
            // with text 120 × 20 draws at (90, 10) relative to the band.
            SizeF tempString = graphics.MeasureString(correspondingStockCodeInfo.StockName + " " + correspondingStockCodeInfo.StockID, titleFont);
            graphics.DrawString(correspondingStockCodeInfo.StockName + " " + correspondingStockCodeInfo.StockID, titleFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(_targetRectangle.Left + (_targetRectangle.Width - tempString.Width) / 2, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
        }

        /// <summary>
        /// Shows the order imbalance, (bid volume − ask volume) / (bid volume + ask volume), and
        /// the raw difference. Example: bids 3,000 and asks 1,000 give 50.00% and 2000 in red;
        /// reversed, they give -50.00% and -2000 in green.
        /// </summary>
        private void DrawBidRationAndDifference(Graphics graphics, Rectangle _targetRectangle)
        {
            // The label is drawn at the left edge and centred vertically whether or not any book
            // data exists.
            SizeF tempString = graphics.MeasureString("委比", contentFont);
            graphics.DrawString("委比", contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));

            long sellingAmount = 0;
            long buyingAmount = 0;
            foreach (LevelInfo item in sellLevels)
            {
                // Padding rows carry long.MinValue and are left out so they do not distort the
                // totals.
                if (long.MinValue != item.Volume)
                {
                    sellingAmount += item.Volume;
                }
            }
            foreach (LevelInfo item in buyLevels)
            {
                if (long.MinValue != item.Volume)
                {
                    buyingAmount += item.Volume;
                }
            }
            // If either side is empty, only the label is drawn.
            if (sellLevels.Count > 0 && buyLevels.Count > 0)
            {
                // Both sides empty would divide by zero, so a dash is shown instead.
                if (0 == buyingAmount + sellingAmount)
                {
                    tempString = graphics.MeasureString("— —", contentFont);
                    graphics.DrawString("— —", contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left + (_targetRectangle.Width - tempString.Width) / 2, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                    return;
                }

                // The ratio is computed in double and formatted with {0:P}, which multiplies by
                // 100 and uses the current culture's percent pattern.
                tempString = graphics.MeasureString(string.Format("{0:P}", Convert.ToDouble(buyingAmount - sellingAmount) /(buyingAmount + sellingAmount)), contentFont);
                // Red means more bid volume, white an even book and green more ask volume. The
                // same colour rule is applied to the raw difference at the right edge.
                if (buyingAmount > sellingAmount)
                {
                    graphics.DrawString(string.Format("{0:P}", Convert.ToDouble(buyingAmount - sellingAmount) / (buyingAmount + sellingAmount)), contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Left + (_targetRectangle.Width - tempString.Width) / 2, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }
                else if (buyingAmount == sellingAmount)
                {
                    graphics.DrawString(string.Format("{0:P}", Convert.ToDouble(buyingAmount - sellingAmount) / (buyingAmount + sellingAmount)), contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Left + (_targetRectangle.Width - tempString.Width) / 2, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(string.Format("{0:P}", Convert.ToDouble(buyingAmount - sellingAmount) / (buyingAmount + sellingAmount)), contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Left + (_targetRectangle.Width - tempString.Width) / 2, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }

                // The raw difference is drawn right-aligned at the band edge.
                tempString = graphics.MeasureString(Convert.ToString(buyingAmount - sellingAmount), contentFont);
                if (buyingAmount > sellingAmount)
                {
                    graphics.DrawString(Convert.ToString(buyingAmount - sellingAmount), contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Right - tempString.Width, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }
                else if (buyingAmount == sellingAmount)
                {
                    graphics.DrawString(Convert.ToString(buyingAmount - sellingAmount), contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Right - tempString.Width, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(Convert.ToString(buyingAmount - sellingAmount), contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Right - tempString.Width, _targetRectangle.Top + (_targetRectangle.Height - tempString.Height) / 2));
                }
            }
        }

        /// <summary>
        /// Shows only the best ask and best bid. The best ask is the last sell entry because the
        /// list is reversed; the best bid is the first buy entry.
        /// </summary>
        private void DrawSingleBuyAndSellBidOffer(Graphics graphics, Rectangle _targetRectangle)
        {
            // If either side is empty, the band stays blank.
            if (sellLevels.Count == 0 || buyLevels.Count == 0)
            {
                return;
            }

            SizeF tempString = new SizeF();
            string valueString = string.Empty;
            float tempTop = Convert.ToSingle(_targetRectangle.Top);
            float tempLeft = Convert.ToSingle(_targetRectangle.Left);
            // Two rows, best ask on top and best bid below. Prices are centred on the middle of
            // the band and volumes are right-aligned at its edge.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / 2;
            float columnWidth = Convert.ToSingle(_targetRectangle.Width) / 2;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            valueString = "卖价";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            if (-1 == sellLevels[sellLevels.Count - 1].Price)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (columnWidth - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, sellLevels[sellLevels.Count - 1].Price);
                tempString = graphics.MeasureString(valueString, contentFont);
                // Colours compare against preClosePrice, which is the previous settlement price
                // for types starting with 4, the types that use this band along with the
                // single-level group starting with 2.
                if (sellLevels[sellLevels.Count - 1].Price > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (sellLevels[sellLevels.Count - 1].Price == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            // Padding rows show a dash instead of a volume.
            if (long.MinValue == sellLevels[sellLevels.Count - 1].Volume)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = Convert.ToString(sellLevels[sellLevels.Count - 1].Volume);
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }

            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            // Moves down one row for the bid side.
            tempTop = tempTop + rowHeight;
            valueString = "买价";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            if (-1 == buyLevels[0].Price)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (columnWidth - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, buyLevels[0].Price);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (buyLevels[0].Price > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (buyLevels[0].Price == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            if (long.MinValue == buyLevels[0].Volume)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                // Returns so that no volume is drawn over the dash.
                return;
            }
            valueString = Convert.ToString(buyLevels[0].Volume);
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
        }

        /// <summary>
        /// Draws ask rows top to bottom from the farthest level to the best one, labelled from
        /// Count down to 1 to match the reversed list.
        /// </summary>
        private void DrawSellFiveBidOffer(Graphics graphics, Rectangle _targetRectangle)
        {
            if (sellLevels.Count == 0)
            {
                return;
            }

            SizeF tempString = new SizeF();
            string valueString = string.Empty;
            float tempTop = _targetRectangle.Top;
            // Rows share the band equally, the same division OnMouseDown uses to map clicks to
            // rows. Example: height 100 with 5 levels gives rows 20 high; with 10 levels they are
            // 10 high.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / sellLevels.Count;
            float columnWidth = Convert.ToSingle(_targetRectangle.Width) / 2;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            for (int i = 0; i < sellLevels.Count; i++)
            {
                valueString = "卖" + Convert.ToString(sellLevels.Count - i);
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left, tempTop + (rowHeight - tempString.Height) / 2));

                if (-1 == sellLevels[i].Price)
                {
                    valueString = "— —";
                    tempString = graphics.MeasureString(valueString, contentFont);
                    // Padding rows show a grey dash centred on the middle of the band.
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    valueString = StockConstInfo.FormatDigitNumber(tempCodeType, sellLevels[i].Price);
                    tempString = graphics.MeasureString(valueString, contentFont);
                    // Prices above the reference are red, equal ones white and lower ones green.
                    // The same rule is used for every price on the panel.
                    if (sellLevels[i].Price > preClosePrice)
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                    }
                    else if (sellLevels[i].Price == preClosePrice)
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                    }
                    else
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                    }
                }

                if (long.MinValue == sellLevels[i].Volume)
                {
                    valueString = "— —";
                    tempString = graphics.MeasureString(valueString, contentFont);
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    valueString = Convert.ToString(sellLevels[i].Volume);
                    tempString = graphics.MeasureString(valueString, contentFont);
                    // Real volumes are drawn right-aligned at the band edge in a fixed colour.
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                tempTop += rowHeight;
            }
        }

        /// <summary>
        /// Draws bid rows from the best level (1) downward, in the order the feed delivers them.
        /// </summary>
        private void DrawBuyFiveBidOffer(Graphics graphics, Rectangle _targetRectangle)
        {
            if (buyLevels.Count == 0)
            {
                return;
            }

            SizeF tempString = new SizeF();
            string valueString = string.Empty;
            float tempTop = _targetRectangle.Top;
            // The same division OnMouseDown uses, so row i on screen is the row a click at that
            // height selects.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / buyLevels.Count;
            float columnWidth = Convert.ToSingle(_targetRectangle.Width) / 2;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            for (int i = 0; i < buyLevels.Count; ++i)
            {
                valueString = "买" + Convert.ToString(i + 1);
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left, tempTop + (rowHeight - tempString.Height) / 2));

                if (-1 == buyLevels[i].Price)
                {
                    valueString = "— —";
                    tempString = graphics.MeasureString(valueString, contentFont);
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    valueString = StockConstInfo.FormatDigitNumber(tempCodeType, buyLevels[i].Price);
                    tempString = graphics.MeasureString(valueString, contentFont);

                    if (buyLevels[i].Price > preClosePrice)
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                    }
                    else if (buyLevels[i].Price == preClosePrice)
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));

                    }
                    else
                    {
                        graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Left + columnWidth - tempString.Width / 2, tempTop + (rowHeight - tempString.Height) / 2));
                    }
                }

                if (long.MinValue == buyLevels[i].Volume)
                {
                    valueString = "— —";
                    tempString = graphics.MeasureString(valueString, contentFont);
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    valueString = Convert.ToString(buyLevels[i].Volume);
                    tempString = graphics.MeasureString(valueString, contentFont);
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                tempTop += rowHeight;
            }
        }

        /// <summary>
        /// Seven rows, two label/value pairs per row. The left value is right-aligned at the middle
        /// and the right value at the band edge. UpdatePriceRegion relies on this layout for click
        /// areas.
        /// </summary>
        private void DrawCommonSecurityInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            SizeF tempString = new SizeF();
            string valueString = string.Empty;
            float tempTop = _targetRectangle.Top;
            float tempLeft = _targetRectangle.Left;
            // Row map by field: 0 last and reference, 1 change and open, 2 percent change and
            // high, 3 amplitude and low, 4 current volume and volume ratio, 5 total volume and
            // amount, 6 upper and lower limits.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / 7;
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            valueString = "最新";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            // Moves to the middle. Left values are drawn ending here, and right-column labels
            // start here.
            tempLeft += Convert.ToSingle(_targetRectangle.Width) / 2;
            if (-1 == lastestPrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lastestPrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (lastestPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (lastestPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            valueString = "昨收";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = Convert.ToSingle(_targetRectangle.Right);
            if (-1 == preClosePrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, preClosePrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                // The reference price is drawn in white, because it is the value every other price
                // is compared with.
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }

            tempTop += rowHeight;
            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            valueString = "涨跌";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft += Convert.ToSingle(_targetRectangle.Width) / 2;
            if (-1 == lastestPrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Change is last minus reference. Example: last 10.50 and reference 10.00 give a
                // change of 0.50, drawn in red.
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lastestPrice - preClosePrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (lastestPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (lastestPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }
            valueString = "开盘";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = Convert.ToSingle(_targetRectangle.Right);
            if (-1 == openPrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, openPrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (openPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (openPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            tempTop += rowHeight;
            valueString = "涨幅";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft += _targetRectangle.Width / 2;
            // A reference price of -1 or 0 would give a meaningless or undefined percentage.
            // Example: last 10.50 against 10.00 shows 5.00%.
            if (-1 == preClosePrice || 0 == preClosePrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = string.Format("{0:P}", (lastestPrice - preClosePrice) / preClosePrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (lastestPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (lastestPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            valueString = "最高";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = Convert.ToSingle(_targetRectangle.Right);
            if (-1 == highPrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, highPrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (highPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (highPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            tempTop += rowHeight;
            valueString = "振幅";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft += Convert.ToSingle(_targetRectangle.Width) / 2;
            if (-1 == preClosePrice || 0 == preClosePrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Amplitude is the day's range over the reference price. Example: high 10.80, low
                // 10.20, reference 10.00 gives 6.00%.
                valueString = string.Format("{0:P}", (highPrice - lowPrice) / preClosePrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                // Amplitude is drawn in a fixed colour, not by direction.
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            valueString = "最低";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = _targetRectangle.Right;
            if (-1 == lowPrice)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lowPrice);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (lowPrice > preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (lowPrice == preClosePrice)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
            }

            tempLeft = _targetRectangle.Left;
            tempTop += rowHeight;
            valueString = "现手";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = tempLeft + Convert.ToSingle(_targetRectangle.Width) / 2;
            // 0 means no volume change has been seen yet, which includes the time right after the
            // initial load.
            if (0 == currentTradedVolume)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Code types outside the group whose bar volume is left unscaled are divided by
                // 100 for display, which undoes the × 100 applied to their baseline volume.
                double temp = Convert.ToDouble(currentTradedVolume);
                if (!(tempCodeType.StartsWith("1") && tempCodeType.EndsWith("0")))
                {
                    temp = temp / 100.0d;
                }
                // Example: a change of 30,000 for a scaled type is shown as 300.
                valueString = Convert.ToString(Convert.ToInt32(temp));
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            valueString = "量比";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = Convert.ToSingle(_targetRectangle.Right);
            // -1 marks no ratio. 0 is drawn (in green) when there is no baseline.
            if (-1 == volumeRation)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Two decimals. Example: 2.00 is red, 1.00 white and 0.75 green.
                valueString = string.Format("{0:0.00}", volumeRation);
                tempString = graphics.MeasureString(valueString, contentFont);
                if (volumeRation > 1)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (volumeRation == 1)
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.White), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
                else
                {
                    graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));

                }
            }

            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            tempTop += rowHeight;
            valueString = "总手";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft += Convert.ToSingle(_targetRectangle.Width) / 2;
            if (0 == totalTradedVolume)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Example: a raw total of 234,567,800 for a scaled type becomes 2,345,678 after
                // dividing by 100.
                double temp = Convert.ToDouble(totalTradedVolume);
                if (!(tempCodeType.StartsWith("1") && tempCodeType.EndsWith("0")))
                {
                    temp = temp / 100.0d;
                }
                // Totals of 100,000 or more are shown in units of 10,000 with 万. Example:
                // 2,345,678 becomes 234.57万.
                if (temp < Math.Pow(10, 5))
                {
                    // Below 100,000 the double is printed with Convert.ToString, so a scaled value
                    // such as 123.45 keeps its decimals.
                    valueString = Convert.ToString(temp);
                }
                else
                {
                    valueString = string.Format("{0:0.00}", temp / Math.Pow(10, 4)) + "万";
                }
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            valueString = "金额";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = Convert.ToSingle(_targetRectangle.Right);
            if (0 == totalTradedAmount)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // Below 100,000 the amount is shown as is; below 10^8 it is shown in 万; above that
                // in units of 10^8 with 亿. Example: 123,456,789 becomes 1.23亿.
                if (totalTradedAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                {
                    // Example: an amount of 56,789.1 shows as 56789.10.
                    valueString = string.Format("{0:0.00}", totalTradedAmount);
                }
                else if (totalTradedAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                {
                    // Example: an amount of 5,000,000 shows as 500.00万.
                    valueString = string.Format("{0:0.00}", totalTradedAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                }
                else
                {
                    valueString = string.Format("{0:0.00}", totalTradedAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }

            tempLeft = Convert.ToSingle(_targetRectangle.Left);
            tempTop += rowHeight;
            valueString = "涨停";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft += Convert.ToSingle(_targetRectangle.Width) / 2;
            if (-1 == highLimit)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            else
            {
                // The upper limit is drawn in red and the lower limit in green, with no comparison
                // to the reference price.
                valueString = StockConstInfo.FormatDigitNumber(tempCodeType, highLimit);
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Red), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
            }
            valueString = "跌停";
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));

            tempLeft = _targetRectangle.Right;
            if (-1 == highLimit)
            {
                valueString = "— —";
                tempString = graphics.MeasureString(valueString, contentFont);
                graphics.DrawString(valueString, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                return;
            }
            valueString = StockConstInfo.FormatDigitNumber(tempCodeType, lowLimit);
            tempString = graphics.MeasureString(valueString, contentFont);
            graphics.DrawString(valueString, contentFont, new SolidBrush(Color.Green), new PointF(tempLeft - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
        }

        /// <summary>
        /// Lists subscribed codes whose hex type has 1 as its second character and 0 as its last.
        /// Rows are keyed by name, so two codes with the same name would throw on Add. Slot 0 is
        /// the reference price and slot 1 the last price.
        /// </summary>
        private void DrawSHIndexInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            // Nothing is drawn before InitCommunication has filled the price table.
            if (0 == subscribeStockPreClosePrices.Count)
            {
                return;
            }
            Dictionary<string, decimal[]> SHIndexPreClosePrice = new Dictionary<string, decimal[]>();
            string tempCodeType;
            foreach (KeyValuePair<String, decimal[]> item in subscribeStockPreClosePrices)
            {
                // Each code's type is looked up again from StockConstInfo instead of being stored
                // with the price pair.
                tempCodeType = Convert.ToString(StockConstInfo.GetCodeType(item.Key), 16).ToUpper();
                // Example: type text "1110" has 1 at position 1 and 0 at the end, so the code is
                // listed here; "1220" goes to DrawSZIndexInfo instead. The panel's own code is
                // listed too if its type matches.
                if ("1" == tempCodeType.Substring(1, 1) && "0" == tempCodeType.Substring(tempCodeType.Length - 1, 1))
                {
                    SHIndexPreClosePrice.Add(StockConstInfo.GetStockName(item.Key), item.Value);
                }
            }

            if (0 == SHIndexPreClosePrice.Count)
            {
                return;
            }
            SizeF tempString = new SizeF();
            float tempLeft = Convert.ToSingle(_targetRectangle.Left);
            float tempTop = Convert.ToSingle(_targetRectangle.Top);
            // Rows share the band equally among the selected codes.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / SHIndexPreClosePrice.Count;
            foreach (KeyValuePair<string, decimal[]> item in SHIndexPreClosePrice)
            {
                tempString = graphics.MeasureString(item.Key, contentFont);
                graphics.DrawString(item.Key, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));
                tempString = graphics.MeasureString(string.Format("{0:0.00}", item.Value[1]), contentFont);
                // Index values always use two decimals rather than the code-type formatting.
                // Example: reference 3,000.00 and last 3,015.50 draw 3015.50 and 15.50, both in
                // red.
                if (item.Value[0] < item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.Red), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (item.Value[0] == item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.White), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.Green), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                // The change is last minus reference, drawn with the same colour rule as the
                // price.
                tempString = graphics.MeasureString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont);
                if (item.Value[0] < item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (item.Value[0] == item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                tempTop += rowHeight;
            }
        }

        /// <summary>
        /// Same as DrawSHIndexInfo, but selects codes whose second hex character is 2.
        /// </summary>
        private void DrawSZIndexInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            if (0 == subscribeStockPreClosePrices.Count)
            {
                return;
            }
            Dictionary<string, decimal[]> SZIndexPreClosePrice = new Dictionary<string, decimal[]>();
            string tempCodeType;
            foreach (KeyValuePair<String, decimal[]> item in subscribeStockPreClosePrices)
            {
                tempCodeType = Convert.ToString(StockConstInfo.GetCodeType(item.Key), 16).ToUpper();
                // Example: type text "1220" has 2 at position 1 and 0 at the end, so the code is
                // listed here.
                if ("2" == tempCodeType.Substring(1, 1) && "0" == tempCodeType.Substring(tempCodeType.Length - 1, 1))
                {
                    SZIndexPreClosePrice.Add(StockConstInfo.GetStockName(item.Key), item.Value);
                }
            }

            if (0 == SZIndexPreClosePrice.Count)
            {
                return;
            }
            SizeF tempString = new SizeF();
            float tempLeft = Convert.ToSingle(_targetRectangle.Left);
            float tempTop = Convert.ToSingle(_targetRectangle.Top);
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / SZIndexPreClosePrice.Count;
            foreach (KeyValuePair<string, decimal[]> item in SZIndexPreClosePrice)
            {
                tempString = graphics.MeasureString(item.Key, contentFont);
                graphics.DrawString(item.Key, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempLeft, tempTop + (rowHeight - tempString.Height) / 2));
                tempString = graphics.MeasureString(string.Format("{0:0.00}", item.Value[1]), contentFont);
                if (item.Value[0] < item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.Red), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (item.Value[0] == item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.White), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1]), contentFont, new SolidBrush(Color.Green), new PointF(tempLeft + Convert.ToSingle(_targetRectangle.Width - tempString.Width) / 2, tempTop + (rowHeight - tempString.Height) / 2));
                }
                tempString = graphics.MeasureString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont);
                if (item.Value[0] < item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.Red), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else if (item.Value[0] == item.Value[1])
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.White), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                else
                {
                    graphics.DrawString(string.Format("{0:0.00}", item.Value[1] - item.Value[0]), contentFont, new SolidBrush(Color.Green), new PointF(_targetRectangle.Right - tempString.Width, tempTop + (rowHeight - tempString.Height) / 2));
                }
                tempTop += rowHeight;
            }
        }

        /// <summary>
        /// Shows the most recent trades, one line each. The queue is trimmed here to the number of
        /// lines that fit, so resizing smaller permanently drops older trades.
        /// </summary>
        private void DrawTradeDetail(Graphics graphics, Rectangle _targetRectangle)
        {
            // Row height is the font's line height for a single space, whatever the band size.
            float rowHeight = graphics.MeasureString(" ", contentFont).Height;
            // The line count is band height over text height, rounded. Example: 200 pixels over 16
            // per line is 12.5, which Convert rounds to 12.
            int maxNumOfDetails = Convert.ToInt32(_targetRectangle.Height / rowHeight);
            while (tradeDetails.Count > maxNumOfDetails)
            {
                tradeDetails.Dequeue();
            }

            float tempLeft = Convert.ToSingle(_targetRectangle.Left);
            float tempTop = Convert.ToSingle(_targetRectangle.Top);
            float tempTradeTimeLeft = tempLeft;
            float tempTradeTradeTop = tempTop;
            SizeF tempString = new SizeF();
            string tempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            // A Queue enumerates oldest first, so the oldest trade still kept is at the top and
            // newer trades follow below it.
            foreach (TradeDetail item in tradeDetails)
            {
                tempString = graphics.MeasureString(item.Time, contentFont);
                graphics.DrawString(item.Time, contentFont, new SolidBrush(Color.DarkGray), new PointF(tempTradeTimeLeft, tempTradeTradeTop));

                // Prices start at the middle of the band. Example: a band from 0 to 300 puts
                // prices at x = 150.
                tempTradeTimeLeft = (_targetRectangle.Left + _targetRectangle.Right) / 2;
                if (item.TradePrice < preClosePrice)
                {
                    graphics.DrawString(StockConstInfo.FormatDigitNumber(tempCodeType, item.TradePrice), contentFont, new SolidBrush(Color.Green), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                }
                else if (item.TradePrice > preClosePrice)
                {
                    graphics.DrawString(StockConstInfo.FormatDigitNumber(tempCodeType, item.TradePrice), contentFont, new SolidBrush(Color.Red), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                }
                else
                {
                    graphics.DrawString(StockConstInfo.FormatDigitNumber(tempCodeType, item.TradePrice), contentFont, new SolidBrush(Color.White), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                }

                // Only code types starting with 1 show a B/S flag; for them the volume is placed
                // to the left of the flag, otherwise against the right edge.
                if (tempCodeType.StartsWith("1"))
                {
                    tempString = graphics.MeasureString(item.BuyAndSellFlag, contentFont);
                    tempTradeTimeLeft = _targetRectangle.Right - tempString.Width;
                    // B is red and S green; any other flag would be white, though
                    // UpdateNewestDataToPanel only creates B or S.
                    if (item.BuyAndSellFlag == "B")
                    {
                        graphics.DrawString(Convert.ToString(item.BuyAndSellFlag), contentFont, new SolidBrush(Color.Red), new PointF(tempTradeTimeLeft, tempTradeTradeTop));

                    }
                    else if (item.BuyAndSellFlag == "S")
                    {
                        graphics.DrawString(Convert.ToString(item.BuyAndSellFlag), contentFont, new SolidBrush(Color.Green), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                    }
                    else
                    {
                        graphics.DrawString(Convert.ToString(item.BuyAndSellFlag), contentFont, new SolidBrush(Color.White), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                    }
                }
                else
                {
                    tempTradeTimeLeft = Convert.ToSingle(_targetRectangle.Right);
                }

                if (tempCodeType.StartsWith("1") && tempCodeType.EndsWith("0"))
                {
                    tempString = graphics.MeasureString(Convert.ToString(item.TradeVolume), contentFont);
                    tempTradeTimeLeft = tempTradeTimeLeft - tempString.Width;
                    graphics.DrawString(Convert.ToString(item.TradeVolume), contentFont, new SolidBrush(Color.Yellow), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                }
                else
                {
                    tempString = graphics.MeasureString(Convert.ToString(Convert.ToInt32(item.TradeVolume)), contentFont);
                    tempTradeTimeLeft = tempTradeTimeLeft - tempString.Width;
                    graphics.DrawString(Convert.ToString(Convert.ToInt32(item.TradeVolume)), contentFont, new SolidBrush(Color.Yellow), new PointF(tempTradeTimeLeft, tempTradeTradeTop));
                }
                // Resets the column to the left edge for the next trade.
                tempTradeTimeLeft = tempLeft;
                // Moves down by the height of the volume text, one text line per trade.
                tempTradeTradeTop = tempTradeTradeTop + tempString.Height;
            }
        }
        #endregion
    }
}

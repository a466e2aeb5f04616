namespace Alnonex.Framework.Quote.ChartElement
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System;
    using System.Threading;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.Quote.StockInfo;
    using AddIns_Global_View;

    /// <summary>
    /// Provide an interface which is used for the creation of quote chart.
    /// </summary>
    public partial class QuoteChart : ContainerControl
    {
        /// <summary>
        /// The thread used to update data to the quote chart.
        /// </summary>
        protected Thread updateDataToQuoteChartThread;

        /// <summary>
        /// Indicate if should show cross curve.
        /// </summary>
        protected bool isShowCrossCurve = false;

        /// <summary>
        /// Store the capacity of interval minuters under different market.
        /// </summary>
        protected int[] intervalMinuterCapacity;

        /// <summary>
        /// Indicate if should show time info.
        /// </summary>
        protected bool isShowTimeInfo = false;

        /// <summary>
        /// H5
        /// </summary>
        protected IH5Adapter h5;

        /// <summary>
        /// Indicate the index of cross curve.
        /// </summary>
        protected int crossCurveIndex = -1;

        /// <summary>
        /// Store the capacity of minutes in total.
        /// </summary>
        protected int totalMinuterCapacity;

        /// <summary>
        /// Used to syc the thread
        /// </summary>
        protected object aw = new object(); 

        /// <summary>
        /// Indicate if right key is down.
        /// </summary>
        protected bool isKeyDown = false;

        /// <summary>
        /// Get the current selected object.
        /// </summary>
        protected object selectedObject = null;		 
        
        /// <summary>
        /// Indicate if should show left annotation.
        /// </summary>
        protected bool isShowLeftAnnotation = false;

        /// <summary>
        /// The brush used to draw annotation background.
        /// </summary>
        protected Brush tipBackgroundBrush = new SolidBrush(Color.FromArgb(100, Color.FromArgb(82, 87, 106)));

        /// <summary>
        /// The brush used to draw annotation font.
        /// </summary>
        protected Brush tipFontBrush = Brushes.White;

        /// <summary>
        /// The brush used to draw markpoint.
        /// </summary>
        protected Brush markBrush = Brushes.Red;

        /// <summary>
        /// The font used to draw annotation.
        /// </summary>
        protected Font tipFont = new Font("New Times Roman", 10);

        /// <summary>
        /// The font used to draw top and bottom annotation.
        /// </summary>
        protected Font annotationFont = new Font("New Times Roman", 9);

        /// <summary>
        /// The font used to draw markpoint.
        /// </summary>
        protected Font markTipFont = new Font("New Times Roman", 9);

        /// <summary>
        /// Store the current volume.
        /// </summary>
        protected ulong currentVolume = 0;

        /// <summary>
        /// Store the current turnover.
        /// </summary>
        protected decimal currentTurnover = 0;

        /// <summary>
        /// Store the current turnover in fengshare.
        /// </summary>
        protected decimal currentTurnoverFS = 0;

        /// <summary>
        /// Store the current step of scroll operation.
        /// </summary>
        protected int currentScrollStep = 1;

        /// <summary>
        /// Store the current minute point value.
        /// </summary>
        protected List<ulong> times = new List<ulong>();

        /// <summary>
        /// Store all the ChartPanels.
        /// </summary>
        protected List<ChartPanel> aidedChartPanels = new List<ChartPanel>();

        /// <summary>
        /// Store the simple quotes, and pass them one by one.
        /// </summary>
        protected Queue<SimpleQuoteData> simpleQuotes = new Queue<SimpleQuoteData>();

        /// <summary>
        /// Store the simple quotes and stock codes of history minute timeline. 
        /// </summary>
        protected Queue<KeyValuePair<string, SimpleQuoteData>> stockCodeSimpleQuotes = new Queue<KeyValuePair<string, SimpleQuoteData>>();

        /// <summary>
        /// Store the time for trading.
        /// </summary>
        protected DateTime currentTradingTime = new DateTime();

        /// <summary>
        /// Market break periods as (start, end) pairs, loaded per market type in InitStockInfo.
        /// CurrentMinuterToDateTime reads the last entry without checking, so the list must hold at
        /// least one break before that method runs.
        /// </summary>
        protected List<KeyValuePair<DateTime, DateTime>> breakTimes = new List<KeyValuePair<DateTime, DateTime>>();

        /// <summary>
        /// Value holds the session's opening time at index 0 and closing time at index 1. Before
        /// InitStockInfo succeeds, Value is null and any read of it throws.
        /// </summary>
        protected KeyValuePair<int, DateTime[]> startAndEndTime = new KeyValuePair<int, DateTime[]>();

        /// <summary>
        /// Indicate if it is wrong stock code.
        /// </summary>
        protected bool isWrongStockCode = false;

        /// <summary>
        /// Store the stock which recently appears.
        /// </summary>
        protected string preStockCode = string.Empty;

        /// <summary>
        /// Store the stock code currently used.
        /// </summary>
        protected string stockCode = string.Empty;

        /// <summary>
        /// Store the trade balance.
        /// </summary>
        protected List<decimal> tradebalances = new List<decimal>();	  

        /// <summary>
        /// Store the trade volume.
        /// </summary>
        protected List<decimal> tradeVolumes = new List<decimal>();

        /// <summary>
        /// Store all the ChartPanels.
        /// </summary>
        protected Dictionary<string, ChartPanel> chartPanels = new Dictionary<string,ChartPanel>();

        /// <summary>
        /// Store the stock's information.
        /// </summary>
        protected StockCodeInfo correspondingStockCodeInfo = new StockCodeInfo();	    	
    }
}

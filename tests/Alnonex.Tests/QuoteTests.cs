/*
 * Drives the quote charts, the info panel and the quote board through their own handlers, and
 * through protected methods and private fields reached by reflection, then checks what they show
 * against values GlobalData fetches for the same stock. Every test first calls QuoteLogin.Open,
 * which makes the shared quote session once and loads the code list. It then takes a stock from
 * QuoteLogin.AStock or a board code type, docks the control in a shown Form and calls
 * LoadQuoteData. Answers arrive on other threads, so each test polls with WaitFor until the data
 * has reached the control before it compares. Indicator values are recomputed here from the bars
 * the chart holds (Ema, the DMI sums, the BOLL deviation).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.H5.SDK;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// 002 quote screens as the main window uses them: each chart or board is given a stock code
    /// and LoadQuoteData, and gets its data from the quote stand-in through 005's GlobalData.
    /// </summary>
    public class QuoteTests
    {
        /// <summary>
        /// OfType skips separators and other non-menu items; First throws when no item has exactly
        /// this text, so a renamed entry fails the test at this step.
        /// </summary>
        private static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string text)
        {
            return items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
        }

        /// <summary>A new chart of the kind filling the form, shown and given the stock; the caller loads it.</summary>
        private static T ShowChart<T>(Form form, string code) where T : QuoteChart, new()
        {
            T chart = new T { Dock = DockStyle.Fill };
            form.Controls.Add(chart);
            // The form is shown before the stock is set, so the chart already has its handle and
            // its docked size when StockCode is assigned.
            form.Show();
            chart.StockCode = code;
            return chart;
        }

        /// <summary>
        /// Only instance members that are not public are found with these flags, so every field,
        /// property or method looked up with them must be declared on the type it is looked up on.
        /// </summary>
        private const System.Reflection.BindingFlags Hidden = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        /// <summary>The items of the chart's indicator menu (T is the class that declares the menu).</summary>
        private static List<UseMenuItem> IndicatorMenu<T>(T chart) where T : QuoteChart
        {
            // Looked up on typeof(T) rather than chart.GetType(), because a private field of a
            // base class is not returned for a derived type; the Chart subclass therefore calls
            // this with T given as KLineChart.
            return (List<UseMenuItem>)typeof(T).GetField("indicatorMenuItems", Hidden).GetValue(chart);
        }

        /// <summary>The middle of the named item of the chart's indicator menu, where a user points at it.</summary>
        private static Point IndicatorTab<T>(T chart, string name) where T : QuoteChart
        {
            // LocationRegion stays null until the menu has been laid out, which is why the BOLLFS
            // test waits for it before clicking.
            UseMenuItem item = IndicatorMenu(chart).First(i => i.MenuItemName == name);
            RectangleF bounds;
            // A Region needs a Graphics to report its bounds; the chart's own Graphics gives them
            // in the chart's client coordinates.
            using (Graphics graphics = chart.CreateGraphics())
                bounds = item.LocationRegion.GetBounds(graphics);
            // The centre is truncated to whole pixels: bounds X 100, width 41, Y 10, height 20
            // give the point (120, 20).
            return new Point((int)(bounds.X + bounds.Width / 2), (int)(bounds.Y + bounds.Height / 2));
        }

        /// <summary>A user's click on the named item of the chart's indicator menu.</summary>
        private static void ClickIndicator<T>(T chart, string name) where T : QuoteChart
        {
            // The point is the handler's only argument, so the handler has to find the menu item
            // from the position, as for a real click.
            typeof(T).GetMethod("OnMouseClickIndicatorMenuPanel", Hidden).Invoke(chart, new object[] { IndicatorTab(chart, name) });
        }

        /// <summary>
        /// Subscribes the stock with its pushes going to the K-line, as while the main window shows it, and
        /// tells whether a push came whose quote taken accepts.
        /// </summary>
        private static bool PushedToKLine(string code, Func<QuoteData, bool> taken)
        {
            // The setting is kept here and put back once the wait ends, so later tests see the
            // value they had.
            int shown = GlobalData.TimeKLineQuoteVisible;
            GlobalData.TimeKLineQuoteVisible = 2;
            GlobalData.SbKinelinestock = code;
            // Pushes only arrive for subscribed codes; the previous two lines set the K-line state
            // that the pushes are routed by before the subscription is made.
            GlobalData.subscribeCodes(new List<string> { code });
            QuoteData quote = null;
            // The quote is fetched again on each poll, and taken may also read the chart, so the
            // wait ends only once both the quote and the chart agree; it gives up after 10
            // seconds.
            bool done = WaitFor(() => (quote = GlobalData.getQuoteInfo(code)) != null && taken(quote), 10000);
            GlobalData.TimeKLineQuoteVisible = shown;
            return done;
        }

        [Fact]
        public void KLineChartShowsTheRangeOfTheDaysBarsAndSwitchesToWeeks()
        {
            QuoteLogin.Open();
            // The same day bars the chart asks for are fetched here directly, to give the expected
            // count, closes and extremes.
            string code = QuoteLogin.AStock();
            List<Kline> days = GlobalData.getKLineInfo(code, "XSHG", RequestNo.H5SDK_ENUM_PEROID_DAY);
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                KLineChart chart = ShowChart<KLineChart>(form, code);
                chart.LoadQuoteData();
                // Waiting for the KLine panel as well, since the panels are built after the bars
                // arrive and the series below are read from it.
                Assert.True(WaitFor(() => chart.KLines.Count == days.Count && chart.ChartPanels.ContainsKey("KLine")), "the day bars did not reach the chart");

                CandleStickSeries candles = chart.ChartPanels["KLine"].FindCandleStickSeries("KLine");
                // The last candle must carry the last day's close, so the bars reached the series
                // in the same order.
                Assert.Equal(days.Last().ClosePrice, candles.CandleStickPoints.Last().ClosePrice);
                Assert.True(candles.IndexOfMax >= 0 && candles.IndexOfMin >= 0);
                // IndexOfMax and IndexOfMin must point at the candles whose high and low make the
                // visible range, not only somewhere inside it.
                Assert.Equal(candles.VisibleMaxValue, candles.CandleStickPoints[candles.IndexOfMax].HighPrice);
                Assert.Equal(candles.VisibleMinValue, candles.CandleStickPoints[candles.IndexOfMin].LowPrice);
                // With as many candles as days, index FirstVisibleNotNullRecord names the same bar
                // in both lists, so the range must span every day from the first visible one to
                // the last.
                Assert.Equal(days.Skip(candles.FirstVisibleNotNullRecord).Max(k => k.HighPrice), candles.VisibleMaxValue);
                Assert.Equal(days.Skip(candles.FirstVisibleNotNullRecord).Min(k => k.LowPrice), candles.VisibleMinValue);

                // PerformClick raises the item's Click as a user's choice of 分析周期 then 周 in the
                // context menu would.
                MenuItem(MenuItem(chart.ContextMenuStrip.Items, "分析周期").DropDownItems, "周").PerformClick();
                Assert.Equal(RequestNo.H5SDK_ENUM_PEROID_WEEK, chart.CurrentKType);
                // A week groups several days, so the new list is shorter but not empty; a list of
                // the old length means the day bars were still shown.
                Assert.True(WaitFor(() => chart.KLines.Count > 0 && chart.KLines.Count < days.Count), "the week bars did not replace the day bars");
                Assert.Equal(days.Last().ClosePrice, chart.KLines.Last().ClosePrice);
                // The weeks cover the same days, so their highest high must equal the highest
                // daily high.
                Assert.Equal(days.Max(k => k.HighPrice), chart.KLines.Max(k => k.HighPrice));
            }
        }

        [Fact]
        public void KLineChartTakesThePushedDayVolumeInShares()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            // Only the count of day bars is needed here, to know when the chart has loaded them
            // all.
            List<Kline> days = GlobalData.getKLineInfo(code, "XSHG", RequestNo.H5SDK_ENUM_PEROID_DAY);
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                KLineChart chart = ShowChart<KLineChart>(form, code);
                chart.LoadQuoteData();
                Assert.True(WaitFor(() => chart.KLines.Count == days.Count), "the day bars did not reach the chart");
                // the subscription's push (volume in hands) sets today's bar, which is in shares like the others
                // today's bar is cleared first, so that only a push taken in shares sets it again
                chart.KLines.Last().TotalVolume = 0;
                // A push in hands must be multiplied out: a vol of 1234 with 100 shares per hand
                // must leave 123400 in today's bar; a bar still in hands, or still 0, keeps the
                // wait going.
                Assert.True(PushedToKLine(code, quote => quote.vol > 0 && chart.KLines.Last().TotalVolume == (ulong)(quote.vol * quote.sharesPerHand)),
                    "the pushed day volume did not reach today's bar in shares");
            }
        }

        [Fact]
        public void KLineChartTakesThePushedPriceAsTheWeeksClose()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            // The week bars are fetched directly only for their count, which tells when the switch
            // has finished loading.
            List<Kline> weeks = GlobalData.getKLineInfo(code, "XSHG", RequestNo.H5SDK_ENUM_PEROID_WEEK);
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                KLineChart chart = ShowChart<KLineChart>(form, code);
                chart.LoadQuoteData();
                // The chart starts on day bars; the wait only ensures the chart is built before
                // its period is changed.
                Assert.True(WaitFor(() => chart.KLines.Count > 0 && chart.ChartPanels.ContainsKey("KLine")), "the day bars did not reach the chart");
                MenuItem(MenuItem(chart.ContextMenuStrip.Items, "分析周期").DropDownItems, "周").PerformClick();
                Assert.True(WaitFor(() => chart.KLines.Count == weeks.Count), "the week bars did not reach the chart");
                // this week's close is cleared first, so that only a push sets it again
                chart.KLines.Last().ClosePrice = 0;
                // The pushed last price must become the close of the last bar, the current week,
                // once the chart is on weeks.
                Assert.True(PushedToKLine(code, quote => quote.last > 0 && chart.KLines.Last().ClosePrice == quote.last),
                    "the pushed last price did not become this week's close");
            }
        }

        [Fact]
        public void TimeLineChartAveragePriceAndVolumeFollowTheMinuteBars()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            List<TrendUnit> minutes = GlobalData.getTrendUnitInfo(code, "XSHG");
            // At least two minutes are needed so that at least one volume column is a difference
            // between bars and not the first bar's own volume.
            Assert.True(minutes.Count > 1);
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                TimeLineChart chart = ShowChart<TimeLineChart>(form, code);
                chart.LoadQuoteData();
                // Null until the TimeLine panel exists; it is evaluated afresh on each call, since
                // the panel is made after the minutes arrive.
                Func<TrendLineSeries> average = () => chart.ChartPanels.ContainsKey("TimeLine") ? chart.ChartPanels["TimeLine"].FindTrendLineSeries("均价") : null;
                // the server's day moves a minute at each push round: the chart is compared with its minutes now
                Assert.True(WaitFor(() => average() != null && average().TrendLinePoints.Count == (minutes = GlobalData.getTrendUnitInfo(code, "XSHG")).Count), "the minute bars did not reach the chart");

                // The three series hold one point per minute, in minute order, so they are
                // compared element by element with the minute bars fetched in the same poll.
                List<decimal> averages = average().TrendLinePoints.Select(p => p.Data).ToList();
                List<decimal> prices = chart.ChartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Select(p => p.Data).ToList();
                // DealVolume is running: bars of 100, 250 and 400 must give the columns 100, 150
                // and 150.
                List<decimal> volumes = chart.ChartPanels["Volume"].FindColumnSeries("TradeVolume").ColumnPoints.Select(p => p.Data).ToList();
                Assert.Equal(minutes.Select(m => m.AveragePrice), averages);
                Assert.Equal(minutes.Select(m => m.LastPrice), prices);
                // the bars carry the day's running volume; each column is one minute's part of it
                Assert.Equal(minutes.Select((m, i) => (decimal)(m.DealVolume - (i == 0 ? 0 : minutes[i - 1].DealVolume))), volumes);
            }
        }

        [Fact]
        public void TimeLineChartBollBandsUseTheStandardDeviationOfTheMiddleLine()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                TimeLineChart chart = ShowChart<TimeLineChart>(form, code);
                chart.LoadQuoteData();
                // The list is the chart's own, so the wait below sees the items once the menu has
                // been laid out.
                List<UseMenuItem> items = IndicatorMenu(chart);
                // More than 30 minutes are awaited so the BOLLFS window has enough points to give
                // some bands.
                Assert.True(WaitFor(() => chart.ChartPanels.ContainsKey("TimeLine") && chart.ChartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count > 30
                    && items.Any(item => item.MenuItemName == "BOLLFS" && item.LocationRegion != null)), "the minutes or the indicator menu did not reach the chart");

                // the user clicks BOLLFS in the chart's indicator menu
                ClickIndicator(chart, "BOLLFS");

                // each band lies its multiple of the (population) standard deviation of the last middle values away
                ChartPanel panel = chart.ChartPanels["BOLLFS"];
                // Periods[0] is used as the multiple of the deviation and Periods[1] as the number
                // of middle values in each window.
                int width = panel.Periods[0], window = panel.Periods[1];
                List<decimal> middle = panel.FindTrendLineSeries("MID").TrendLinePoints.Select(p => p.Data).ToList();
                List<decimal> upper = panel.FindTrendLineSeries("UPPER").TrendLinePoints.Select(p => p.Data).ToList();
                // Points holding decimal.MinValue carry no band, so only indexes with a value are
                // checked.
                List<int> banded = Enumerable.Range(0, upper.Count).Where(i => upper[i] != decimal.MinValue).ToList();
                Assert.NotEmpty(banded);
                foreach (int i in banded)
                {
                    // The window ends at i: for i 25 and window 20 it holds middle[6] to
                    // middle[25].
                    List<double> last = middle.Skip(i - window + 1).Take(window).Select(v => (double)v).ToList();
                    // The sum of squares is divided by window, not window - 1 (population
                    // deviation): the values 1, 2 and 3 give a mean of 2 and a deviation of the
                    // square root of 2/3, about 0.816, so a width of 2 puts the band about 1.633
                    // above the middle.
                    double deviation = Math.Sqrt(last.Sum(v => (v - last.Average()) * (v - last.Average())) / window);
                    // Compared as doubles with a tolerance of 1e-6, since the series hold decimals
                    // and the square root is taken in double.
                    Assert.Equal((double)middle[i] + width * deviation, (double)upper[i], 1e-6);
                }
            }
        }

        /// <summary>The quote board with the mouse and keys of a user.</summary>
        private class Board : QuotePanel
        {
            public void ClickHeader(string header)
            {
                // The column list is a private field of QuotePanel, so it is looked up on that
                // type; a lookup on Board would not find it.
                IList<Column> columns = (IList<Column>)typeof(QuotePanel).GetField("columnCollection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
                RectangleF bounds;
                using (Graphics graphics = CreateGraphics())
                    bounds = columns.First(c => c.HeaderName == header).LocationRegion.GetBounds(graphics);
                // near the header's right end: the board draws its column-scroll arrow over the left part
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)(bounds.Right - 6), 10, 0);
                // A press and a release at the same point make the click the board reacts to.
                OnMouseDown(e);
                OnMouseUp(e);
            }

            public void Press(Keys key)
            {
                // The board handles its keys in OnPreviewKeyDown, so a key is sent there directly
                // without any focus being needed.
                OnPreviewKeyDown(new PreviewKeyDownEventArgs(key));
            }
        }

        private static decimal Cell(Row row, string column)
        {
            // The % sign is removed so percentage columns parse too; a "—" cell would throw, so
            // callers only parse rows before the first "—".
            return decimal.Parse(row.Contents[column].Replace("%", ""));
        }

        [Fact]
        public void QuoteBoardSortsByTheClickedColumnAndPages()
        {
            QuoteLogin.Open();
            // The header getQuoteName returns for XIANJIAItemName is also the key of that column
            // in each row's Contents.
            string price = tradeBizUnity.getQuoteName("XIANJIAItemName");
            using (Form form = new Form { Size = new Size(900, 150) })
            {
                Board board = new Board { Dock = DockStyle.Fill };
                // the main window follows the board's selected code
                List<string> selected = new List<string>();
                // The board raises the event with the selected code as sender; each one is
                // recorded to check that the selection follows the sort.
                board.quoteCodeChangeBJP += (sender, e) => selected.Add((string)sender);
                form.Controls.Add(board);
                form.Show();
                GlobalData.initCodeType = GlobalData.MarketType + ".00";
                board.LoadQuoteData();
                // "—" is what a cell holds before its quote arrives, so the wait is for a real
                // price in the first row.
                Assert.True(WaitFor(() => board.RowCollection.Count > 0 && board.RowCollection[0].Contents[price] != "—"), "the board got no quotes");
                // The row count is kept to check that paging only moves the view and neither drops
                // nor adds rows.
                int all = board.RowCollection.Count;

                // The first click sorts from highest to lowest, as the assertion on first
                // requires.
                board.ClickHeader(price);
                Assert.True(WaitFor(() => board.RowCollection[0].Contents[price] != "—"));
                List<decimal> first = board.RowCollection.TakeWhile(r => r.Contents[price] != "—").Select(r => Cell(r, price)).ToList();
                board.ClickHeader(price);
                // The wait ends when the top value has changed, since the same top row would mean
                // the order was not reversed yet.
                Assert.True(WaitFor(() => board.RowCollection[0].Contents[price] != "—" && Cell(board.RowCollection[0], price) != first[0]), "the second click did not sort the other way");
                List<decimal> second = board.RowCollection.TakeWhile(r => r.Contents[price] != "—").Select(r => Cell(r, price)).ToList();
                // At least two parsed values are needed for the order checks below to mean
                // anything.
                Assert.True(first.Count > 1 && second.Count > 1);
                Assert.Equal(first.OrderByDescending(v => v), first);
                Assert.Equal(second.OrderBy(v => v), second);
                // The selection after sorting is reported as the top row's code followed by
                // ",BJP".
                Assert.Contains(board.RowCollection[0].MainIndex + ",BJP", selected);

                Assert.Equal(0, board.FirstVisibleRowIndex);
                // The short window shows only a few rows, so PageDown has a later page to move to.
                board.Press(Keys.PageDown);
                // the next page is shown and gets its quotes
                Assert.True(board.FirstVisibleRowIndex > 0);
                Assert.Equal(all, board.RowCollection.Count);
                // The rows of the new page are asked for their quotes when they come into view;
                // the wait is for the first shown row to get a price.
                Assert.True(WaitFor(() => board.RowCollection[board.FirstVisibleRowIndex].Contents[price] != "—"), "the next page got no quotes");
            }
        }

        [Fact]
        public void QuoteBoardEndKeyKeepsAListThatFitsAtItsTop()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(900, 900) })
            {
                Board board = new Board { Dock = DockStyle.Fill };
                board.quoteCodeChangeBJP += (sender, e) => { };
                form.Controls.Add(board);
                form.Show();
                GlobalData.initCodeType = GlobalData.MarketType + ".00";
                board.LoadQuoteData();
                // The form is 900 pixels high here, tall enough for the whole list of this code
                // type.
                Assert.True(WaitFor(() => board.RowCollection.Count > 0), "the board got no rows");

                // the board is tall enough for every row of the list
                board.Press(Keys.End);
                // With every row fitting, End must not scroll the list off its top.
                Assert.Equal(0, board.FirstVisibleRowIndex);
                // End must still select an existing row, the index staying between 0 and the last
                // row.
                Assert.InRange(board.SelectIndex, 0, board.RowCollection.Count - 1);
            }
        }

        [Fact]
        public void StockInfoPanelShowsTheFiveLevelsAndTheDeals()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            // The quote is read before the panel loads, and the levels and deals it shows are
            // compared with it.
            QuoteData quote = GlobalData.getQuoteInfo(code);
            using (Form form = new Form { Size = new Size(1000, 700) })
            {
                // laid out as the quote view lays it out: the chart, and the info panel at its right
                TimeLineChart chart = new TimeLineChart { Dock = DockStyle.Fill };
                StockInfoPanel panel = new StockInfoPanel { Dock = DockStyle.Right, Width = 250 };
                form.Controls.Add(chart);
                form.Controls.Add(panel);
                form.Show();
                chart.StockCode = code;
                chart.LoadQuoteData();
                panel.StockCode = code;
                panel.LoadQuoteData();
                // The deals are a private queue of StockInfoPanel, read on that type; the panel
                // adds to the same queue, so the wait below sees them as they arrive.
                Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail> deals = (Queue<Alnonex.Framework.Quote.StockInfo.TradeDetail>)typeof(StockInfoPanel).GetField("tradeDetails", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(panel);
                Assert.True(WaitFor(() => panel.buyLevels.Count == 5 && panel.sellLevels.Count == 5 && deals.Count > 0), "the levels or the deals did not reach the panel");

                // buy one on top, sell five on top (the sell side is drawn upside down)
                Assert.Equal(quote.bidPriceList.Take(5), panel.buyLevels.Select(l => l.Price));
                // The sell side is shown upside down: offers of 10.01 to 10.05 must appear as
                // 10.05 down to 10.01.
                Assert.Equal(quote.offerPriceList.Take(5).Reverse(), panel.sellLevels.Select(l => l.Price));
                // The level volumes are longs, so the quote's bid volumes are cast before the
                // comparison.
                Assert.Equal(quote.bidList.Take(5).Select(v => (long)v), panel.buyLevels.Select(l => l.Volume));
                // Every deal shown must lie within the day's low and high.
                Assert.All(deals, d => Assert.InRange(d.TradePrice, quote.low, quote.high));

                // a style change makes the window's handles again (ShowInTaskbar does under Mono): the
                // panel and the chart still paint
                form.ShowInTaskbar = false;
                // Refresh paints at once, so the screen holds the new painting before it is copied
                // below.
                panel.Refresh();
                chart.Refresh();
                Assert.True(LitPixels(panel) > 0, "the info panel painted nothing after its handle was made again");
                Assert.True(LitPixels(chart) > 0, "the time-line chart painted nothing after its handle was made again");

                // Resize is raised synchronously when Width changes, so the flag is set by the
                // time the assertion runs.
                bool resized = false;
                panel.Resize += (sender, e) => resized = true;
                panel.Width = 300;
                Assert.True(resized, "the panel's resize raised no Resize event");
            }
        }

        /// <summary>The pixels of the control as the screen shows it that are brighter than its dark background.</summary>
        private static int LitPixels(Control control)
        {
            // The pixels are copied from the screen, so the control must be shown and not covered
            // for its painting to be counted.
            using (Bitmap shot = new Bitmap(control.Width, control.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                int lit = 0;
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y).GetBrightness() > 0.3f) lit++;
                return lit;
            }
        }

        /// <summary>Exponential average seeded with the first value, as the chart's indicators take it.</summary>
        private static List<decimal> Ema(List<decimal> values, int period)
        {
            // For period 5 the factor is 2/6: values 10 and 13 give 10 and then 10 * 2/3 + 13 / 3
            // = 11.
            decimal factor = 2m / (period + 1);
            // The first value is its own average, so the result has as many points as the values;
            // an empty list throws here.
            List<decimal> result = new List<decimal> { values[0] };
            for (int i = 1; i < values.Count; i++)
                result.Add(factor * values[i] + (1 - factor) * result[i - 1]);
            return result;
        }

        [Fact]
        public void KLineChartShowsTheChosenIndicatorWithTheAdjustedPeriods()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                KLineChart chart = ShowChart<KLineChart>(form, code);
                chart.LoadQuoteData();
                // The bars and the default Volume panel must both exist before the indicator menu
                // is used.
                Assert.True(WaitFor(() => chart.KLines.Count > 0 && chart.ChartPanels.ContainsKey("Volume")), "the bars did not reach the chart");

                // the user clicks MACD in the chart's indicator menu
                ClickIndicator(chart, "MACD");
                // The chosen indicator takes the place of the Volume panel rather than being added
                // below it.
                Assert.False(chart.ChartPanels.ContainsKey("Volume"));
                // MACD starts with the periods 12, 26 and 9.
                Assert.Equal(new List<int> { 12, 26, 9 }, chart.ChartPanels["MACD"].Periods);

                // and gives it other periods in the parameter window
                using (NewAdjustParameterForm parameters = new NewAdjustParameterForm(chart, "MACD"))
                {
                    parameters.Show();
                    // The form's three boxes are taken in the order of its Controls; the first two
                    // get the new short and long periods and the third stays 9.
                    List<NumericUpDown> boxes = parameters.Controls.OfType<NumericUpDown>().ToList();
                    Assert.Equal(3, boxes.Count);
                    boxes[0].Value = 5;
                    boxes[1].Value = 10;
                    // 确定 applies the new periods to the chart's MACD panel before the form is
                    // disposed.
                    parameters.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
                }

                ChartPanel panel = chart.ChartPanels["MACD"];
                List<decimal> closes = chart.KLines.Select(k => k.ClosePrice).ToList();
                // DIFF is the 5-bar average minus the 10-bar average of the closes, both seeded
                // with the first close.
                List<decimal> diff = Ema(closes, 5).Zip(Ema(closes, 10), (s, l) => s - l).ToList();
                List<decimal> shown = panel.FindTrendLineSeries("DIFF").TrendLinePoints.Select(p => p.Data).ToList();
                List<decimal> dea = panel.FindTrendLineSeries("DEA").TrendLinePoints.Select(p => p.Data).ToList();
                List<decimal> bars = panel.FindColumnSeries("MACD").ColumnPoints.Select(p => p.Data).ToList();
                Assert.Equal(new List<int> { 5, 10, 9 }, panel.Periods);
                Assert.Equal(closes.Count, shown.Count);
                // The first point is left out of this comparison and the next, so only points from
                // the second bar on are checked.
                Assert.Equal(diff.Skip(1), shown.Skip(1));
                // Each bar is twice DIFF minus DEA: a DIFF of 0.30 and a DEA of 0.20 give a bar of
                // 0.20.
                Assert.Equal(shown.Zip(dea, (d, e) => 2 * (d - e)).Skip(1), bars.Skip(1));

                // back to Volume: the axis reaches the tallest bar
                ClickIndicator(chart, "Volume");
                ChartPanel volume = chart.ChartPanels["Volume"];
                // Switching back rebuilds the Volume panel, and its axis must be at least as high
                // as its tallest column.
                Assert.True(volume.YMaxValue >= volume.FindColumnSeries("Vol").ColumnPoints.Max(p => p.Data), "the volume axis is below its bars");
            }
        }


        [Fact]
        public void KLineChartShowsTheDmiLinesOfTheLast14Bars()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                KLineChart chart = ShowChart<KLineChart>(form, QuoteLogin.AStock());
                chart.LoadQuoteData();
                Assert.True(WaitFor(() => chart.KLines.Count > 0 && chart.ChartPanels.ContainsKey("Volume")), "the bars did not reach the chart");

                // the user clicks DMI (periods 14/6) in the chart's indicator menu
                ClickIndicator(chart, "DMI");
                // The DMI panel is read right after the click, so the click builds its series
                // before it returns.
                ChartPanel panel = chart.ChartPanels["DMI"];

                // PDI and MDI: the up and down moves of the last 14 bars over their true ranges; ADX: the mean of the last 6 DX
                List<Kline> k = chart.KLines;
                // The true range is the largest of the bar's own range and its high's and low's
                // distances from the previous close, so index 0 has none.
                Func<int, decimal> range = i => Math.Max(k[i].HighPrice - k[i].LowPrice, Math.Max(Math.Abs(k[i].HighPrice - k[i - 1].ClosePrice), Math.Abs(k[i].LowPrice - k[i - 1].ClosePrice)));
                // A rise in the high counts only when it is larger than the fall in the low and
                // than zero: highs 10 then 11 with lows 9 then 8.5 give an up move of 1 against a
                // down move of 0.5, so up is 1.
                Func<int, decimal> up = i => k[i].HighPrice - k[i - 1].HighPrice > Math.Max(0, k[i - 1].LowPrice - k[i].LowPrice) ? k[i].HighPrice - k[i - 1].HighPrice : 0;
                Func<int, decimal> down = i => k[i - 1].LowPrice - k[i].LowPrice > Math.Max(0, k[i].HighPrice - k[i - 1].HighPrice) ? k[i - 1].LowPrice - k[i].LowPrice : 0;
                // Each line sums the moves of the 14 bars ending at i and takes them as a
                // percentage of those bars' summed true ranges.
                Func<int, Func<int, decimal>, decimal> di = (i, move) => Enumerable.Range(i - 13, 14).Sum(move) * 100 / Enumerable.Range(i - 13, 14).Sum(range);
                // DX is the gap between the two lines as a percentage of their sum; the sum must
                // not be zero or the division throws.
                Func<int, decimal> dx = i => Math.Abs(di(i, up) - di(i, down)) * 100 / (di(i, up) + di(i, down));
                Assert.True(k.Count > 30);
                // DI needs bars i - 13 to i and each bar's previous close, so DX exists from bar
                // 14; ADX averages DX over bars i - 5 to i, so checks start at bar 19.
                for (int i = 19; i < k.Count; i++)
                {
                    // Compared to 10 decimal places, as the chart may round its divisions
                    // differently.
                    Assert.Equal(di(i, up), panel.FindTrendLineSeries("PDI").TrendLinePoints[i].Data, 10);
                    Assert.Equal(di(i, down), panel.FindTrendLineSeries("MDI").TrendLinePoints[i].Data, 10);
                    Assert.Equal(Enumerable.Range(i - 5, 6).Sum(dx) / 6, panel.FindTrendLineSeries("ADX").TrendLinePoints[i].Data, 10);
                }
            }
        }

        /// <summary>The K-line chart with the mouse of a user: the pointer is put where the chart reads it.</summary>
        private class Chart : KLineChart
        {
            public void Drag(Point from, Point to)
            {
                // The chart reads the pointer position itself, so the cursor is moved before each
                // event and not only given in the event arguments.
                Cursor.Position = PointToScreen(from);
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                Cursor.Position = PointToScreen(to);
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }

            /// <summary>A point on the candle in the middle of the K-line panel.</summary>
            public Point OnACandle()
            {
                Rectangle space = ChartPanels["KLine"].WorkSpace;
                // One pixel below the panel's top, at its horizontal middle, so the crosshair
                // index names the middle candle.
                Point point = new Point(space.Left + space.Width / 2, space.Top + 1);
                Cursor.Position = PointToScreen(point);
                // CrossCurveIndex is private to KLineChart and is read from there; it follows the
                // cursor just moved.
                Kline bar = KLines[(int)typeof(KLineChart).GetProperty("CrossCurveIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this)];
                // The y is moved to the middle of that candle's high and low, converted to the
                // panel's pixel coordinate, so the point lies on the candle body.
                return new Point(point.X, (int)CoordinateValueToPanelValue(ChartPanels["KLine"], (bar.HighPrice + bar.LowPrice) / 2));
            }
        }

        [Fact]
        public void KLineChartMovesTheCandlesOnlyWhenTheyAreDraggedOntoAnotherPanel()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(900, 650) })
            {
                Chart chart = ShowChart<Chart>(form, QuoteLogin.AStock());
                chart.LoadQuoteData();
                Assert.True(WaitFor(() => chart.KLines.Count > 0 && chart.ChartPanels.ContainsKey("Volume")), "the bars did not reach the chart");
                CandleStickSeries candles = chart.ChartPanels["KLine"].FindCandleStickSeries("KLine");
                Point candle = chart.OnACandle();
                // T is given as KLineChart because the menu field is declared there and not on
                // Chart.
                Point tab = IndicatorTab<KLineChart>(chart, "MACD");

                // a click on the candles, then on the MACD tab and into the MACD panel
                chart.Drag(candle, candle);
                // A press and release on the candles selects their series.
                Assert.True(candles.IsSelected);
                // A click on the MACD tab swaps the lower panel to MACD, so its workspace is only
                // read after this.
                chart.Drag(tab, tab);
                Rectangle lower = chart.ChartPanels["MACD"].WorkSpace;
                Point panel = new Point(lower.Left + lower.Width / 2, lower.Top + lower.Height / 2);
                // A plain click inside the panel must not move the selected candles.
                chart.Drag(panel, panel);
                Assert.Contains(candles, chart.ChartPanels["KLine"].CandleStickSeriesList);

                // dragged onto the tabs they stay, dragged into the MACD panel they go there
                chart.Drag(candle, tab);
                Assert.Contains(candles, chart.ChartPanels["KLine"].CandleStickSeriesList);
                // (a press while the crosshair shows only hides it)
                chart.Drag(panel, panel);
                // A drag from the candles into the MACD panel moves their series there, out of the
                // KLine panel.
                chart.Drag(candle, panel);
                Assert.Contains(candles, chart.ChartPanels["MACD"].CandleStickSeriesList);
                Assert.DoesNotContain(candles, chart.ChartPanels["KLine"].CandleStickSeriesList);
            }
        }

        [Fact]
        public void QuoteScreenF5ShowsTheKLineTheHiddenPanelLoaded()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(1200, 700) })
            {
                // hidden behind the quote board, as in the main window, when it takes the quote link
                Alnonex.Framework.AddIns.UCQuoteEx quote = new Alnonex.Framework.AddIns.UCQuoteEx { Dock = DockStyle.Fill, Visible = false };
                quote.ButtonSuccess += (sender, e) => { };
                form.Controls.Add(quote);
                form.Show();
                // Assigning H5 is what starts the screen's loading of its stock.
                quote.H5 = GlobalData.H5;
                // The sleep gives any answer time to arrive, to show that nothing reaches the
                // K-line while it is hidden.
                System.Threading.Thread.Sleep(1500);
                Assert.Empty(quote.kLineChart.KLines); // the answer waits for the chart's own thread
                // Enter on the board shows the time line, and F5 there the K-line loaded meanwhile
                quote.Visible = true;
                // The handler is called directly with F5, as pressing it on the time line would.
                quote.timeLineChart_KeyDown(quote.timeLineChart, new KeyEventArgs(Keys.F5));
                Assert.True(WaitFor(() => quote.kLineChart.KLines.Count > 0), "the bars did not reach the chart");
                // A further half second lets the panels be built after the bars arrive before
                // their names are checked.
                WaitFor(() => false, 500);
                // A freshly loaded K-line shows the candles, volume and the indicator menu, in
                // that order.
                Assert.Equal(new[] { "KLine", "Volume", "IndicatorMenu" }, quote.kLineChart.ChartPanels.Keys);
                Assert.Equal(new[] { "MA5", "MA10", "MA20", "MA30", "MA60" }, quote.kLineChart.ChartPanels["KLine"].TrendLineSeriesList.Select(line => line.TrendLineName));
                Assert.NotNull(quote.kLineChart.ChartPanels["KLine"].FindCandleStickSeries("KLine"));
            }
        }

        [Fact]
        public void QuoteScreenGivenItsStockBeforeTheQuoteLinkLoadsItWithTheLink()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            using (Form form = new Form { Size = new Size(1200, 700) })
            {
                Alnonex.Framework.AddIns.UCQuoteEx quote = new Alnonex.Framework.AddIns.UCQuoteEx { Dock = DockStyle.Fill };
                form.Controls.Add(quote);
                form.Show();
                // The stock is given before H5, and the screen must still load it once the link is
                // assigned.
                quote.StockNo = code;
                quote.H5 = GlobalData.H5;
                Assert.True(WaitFor(() => quote.stockInfoPanel.buyLevels.Count == 5 && quote.kLineChart.KLines.Count > 0), "the stock's quote did not reach the screen");
            }
        }

        [Fact]
        public void QuoteBoardOwnStockListTakesAndDropsTheSelectedStock()
        {
            QuoteLogin.Open();
            // The board keeps its own-stock list in the same table of the same database file read
            // here.
            SQLiteDataHandler database = new SQLiteDataHandler("Quotation.db3", "");
            // The table is read again on each call, so the state before and after each change can
            // be compared.
            Func<List<string>> stored = () => database.ExecuteDataTable("Select 代码 From OptionalStocks").Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
            List<string> before = stored();
            using (Form form = new Form { Size = new Size(900, 300) })
            {
                Board board = new Board { Dock = DockStyle.Fill };
                board.quoteCodeChangeBJP += (sender, e) => { };
                form.Controls.Add(board);
                form.Show();
                GlobalData.initCodeType = GlobalData.MarketType + ".00";
                board.LoadQuoteData();
                Assert.True(WaitFor(() => board.RowCollection.Count > 2));
                // A row whose code is not yet stored is selected, so adding it must make the list
                // one longer.
                board.SelectIndex = board.RowCollection.FindIndex(r => !before.Contains(r.MainIndex));
                string code = board.getSelectCode();

                // 加入自选: stored, and the own-stock block of the board lists it
                board.addSelcetStock();
                Assert.Equal(before.Concat(new[] { code }).OrderBy(c => c), stored().OrderBy(c => c));
                // The ZX code type is the own-stock block; reloading it shows the list just
                // stored.
                GlobalData.initCodeType = GlobalData.MarketType + ".ZX";
                board.LoadQuoteData();
                Assert.Contains(code, board.RowCollection.Select(r => r.MainIndex));

                // 删除自选 on the own-stock block
                board.SelectIndex = board.RowCollection.FindIndex(r => r.MainIndex == code);
                // 删除自选 removes the selected code from the table, from the rows shown and from
                // GlobalData.optionCode, all three checked below.
                board.moveSelcetStock();
                Assert.Equal(before.OrderBy(c => c), stored().OrderBy(c => c));
                Assert.DoesNotContain(code, board.RowCollection.Select(r => r.MainIndex));
                Assert.DoesNotContain(code, GlobalData.optionCode);
            }
        }
    }
}

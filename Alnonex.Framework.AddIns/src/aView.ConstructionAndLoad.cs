/*
 * Holds the state and startup logic of a WinForms add-in view that shows quote panels and, once an
 * account is logged in, trading grids and buttons. The constructor sets which panels are visible
 * at first. OnLoad branches on a per-instance load counter: the first load wires quote events and
 * fills the caption, status text, trade-time data and navigation icons; each later load either
 * builds the hold grid from an XML column layout and starts trade setup, or disables the buy and
 * sell controls. Column layouts go from loadLayoutFromFile into the shared xmlLayoutInfo, then
 * through addLayoutToView and addSummary into DevExpress grid views. Several helpers run slow work
 * on thread-pool threads and return to the UI thread with BeginInvoke, checking IsHandleCreated
 * and IsDisposed before queuing the callback and again inside it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.IoC;
using System.ComponentModel;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote;
using Alnonex.Framework.MVP;
using Alnonex.Framework.Communication;
using System.Net.Sockets;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using AddIns_Global_View;
using System.Threading;
using DevExpress.XtraNavBar;
using System.Drawing;


namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 本类名称必须与打开的属性页文件（.Addin)的内部的type属性一致
    /// </summary>
    public partial class aView : AddInPartBase
    {
        private System.ComponentModel.IContainer components = null;
        private int panelFourFlag = 0;
        bool isPriceReturn = true;
        private int focusAtAssertOrHold = 1;          //cancelList是否选中委托。true为持仓
        /// <summary>
        /// Shared column layout that loadLayoutFromFile fills and OnLoad queries by group and grid
        /// name. It is created here so that a lookup has an object to call before any file is
        /// loaded, and loadLayoutFromFile recreates it if it has been set to null.
        /// </summary>
        private MyColumnLayout xmlLayoutInfo = new MyColumnLayout();
        private System.Drawing.Color panelBorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
        private int manyAccountSelectIndex = 0;
        private string shenGouProductCode = "";
        private string shenGouProductName = "";
        private decimal shenGouProductPrice = 0;
        private decimal shenGouProductAmount = 0;
        private bool buyPanelGrid = false;
        private bool sellPanelGrid = false;
        private bool buyAndSellPanelGrid = false;
        private bool buyMaiPanelGrid = false;
        private bool sellMaiPanelGrid = false;
        private bool canclePanelGrid = false;
        private bool assertPanelGrid = false;
        private bool holdPanelGrid = false;
        private bool orderPanelGrid = false;
        private bool dealPanelGrid = false;
        private bool historyOrderPanelGrid = false;
        private bool historyDealPanelGrid = false;
        private bool shenGouPanelGrid = false;
        private bool shenGouQueryPanelGrid = false;
        private bool peiHaoPanelGrid = false;
        private bool zhongQianPanelGrid = false;
        private bool jiaoGePanelGrid = false;
        private bool DeliveryPanelGrid = false;
        private bool InPanelGrid = false;
        private bool OutPanelGrid = false;
        private bool InAndOutQueryPanelGrid = false;
        private bool InHKPanelGrid = false;
        private bool OutHKPanelGrid = false;
        private bool InAndOutHKQueryPanelGrid = false;
        private bool appPanelGrid = false;
        private bool productInfoPanelGrid = false;

        List<object[]> lastRow = new List<Object[]>();
        int colindex = 0;  //记录最后一行的列
        int _sortCount = 0;

        List<object[]> lastFreshRow = new List<object[]>();

        private string southOrNorth = "south";

        private bool isIninBankInfo = false;

        Queue<QuoteData> queue = new Queue<QuoteData>();        //考虑到刷新的顺序问题，这里用到队列
        Dictionary<int, string> dicPaoMaDengInt = null;
        Dictionary<string, string> dicPaoMaDengStr = null;
        List<float> dicPaoMaDengLength = null;
        int payMentFlag = 0;
        string payMentTrade = "in";
        bool isFirstRequestShenGou = false;

        private List<string> dicPaoMaDengTitle = null;
        private List<string> dicPaoMaDengContent = null;

        private bool isGunDongGongGao = false;
        int offset = 0;     //偏移
        private string captionName = "";

        #region 全撤相关属性
        //全撤，双击，快速核查相关属性
        private bool isManyCancleReruest = false;
        private int cancleDanRequestCount = 0;
        private int cancleDanResponseCount = 0;

        private int maiDanRequestCount = 0;
        private int maiDanResponseCount = 0;
        private int maiDanRequestRemoveCount = 0;
        private int maiDanResponseRemoveCount = 0;
        #endregion

       
       

        #region 立即交易相关属性

        bool isInitBuyAmount = true; //true 表示第一次获取数据了
        string lastStockCode = ""; // 记录上次代码表中设置的代码
        private int buttonFlag = 4;
        string panelFlag = "BJP";
        string buyOrSell = "";


        decimal amountShGo = 0;

        string buyOrSellFocus = "buy";
        bool isMaiDanSell = false;


        bool eventTrade = false;


        #region 价格栏数据丢失

        int freshDGVCount = 0;

        #endregion

        decimal exchangeRate = 0;

        //是否显示委托下单的二次确认
        bool isHaveQuickTrade = false;
        string quickTradeSaveStr = "";


        #region 锁定仓位和滚动条件

        private bool isLock = false;

        #endregion

        #region 键盘快捷键

        bool isQuickTradeBuyKey = false;
        bool isQuickTradeSellKey = false;

        /// <summary>
        /// F2, F3 and F4 do what the buttons 买入F2, 卖出F3 and 撤单F4 do, from any control of the
        /// view, while the trade area is shown. While a quick trade window is open its own F3
        /// places the order.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Shortcuts apply only while hsPanel5 is visible and neither quick-trade key flag is
            // set. Any other key, or any key outside that state, falls through to the base class,
            // so the focused control or an open quick trade window still receives it.
            if (hsPanel5.Visible && !isQuickTradeBuyKey && !isQuickTradeSellKey)
            {
                if (keyData == Keys.F2)
                {
                    // The handlers are called directly with a null sender and null args, so they
                    // must not read either. Returning true marks the key as handled, which stops
                    // it from also reaching the focused control.
                    btnBuy_Click(null, null);
                    return true;
                }
                if (keyData == Keys.F3)
                {
                    btnSell_Click(null, null);
                    return true;
                }
                if (keyData == Keys.F4)
                {
                    btnRevoke_Click(null, null);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region  快速交易

        bool isQuickTradeBuy = false;
        bool isQuickTradeSell = false;
        bool isClickTradeClose = false;
        #endregion

        #region 取币种名称

        /// <summary>
        /// 是否已经取过币种名称了
        /// </summary>
        bool isGetMoneyType = false;

        /// <summary>
        /// 保存币种列表
        /// </summary>
        List<string> moneyTypeList = null;


        #endregion

        #region 大写相关

        /// <summary>
        /// 大写改变事件触发
        /// </summary>
        bool isClickBigWrite = false;
        /// <summary>
        /// 大写改变事件触发
        /// </summary>
        bool isClickShift = false;

        #endregion

        #region 行情灵动键盘

        string buyOrSellFund = "";
        /// <summary>
        /// index
        /// </summary>
        string index = "";
        /// <summary>
        /// 计数器
        /// </summary>
        int indexCount = 0;

        #endregion

        #region 双击收缩左侧面板

        /// <summary>
        /// 买入双击是否打开
        /// </summary>
        bool isBuyDoubleClick = false;
        /// <summary>
        /// 卖出双击是否打开
        /// </summary>
        bool isSellDoubleClick = false;

        #endregion

        #endregion

        private Color defoutCor = Color.FromArgb(230, 237, 247);

        #region 左侧树形菜单
        private List<NavBarGroup> xPanderPanelList = null;
        private NavBarItem navBarItem = null;
        #endregion

        #region 历史记录
        private List<HistoryBack> historyBackList = new List<HistoryBack>();
        #endregion

        #region 弹出动态库

        IPopupService popupService = new WinPopupService();

        #endregion

        #region 插件的容器(1.3.31版本需要)

        /// <summary>
        /// 获取或设置插件容器接口
        /// </summary>
        [Description("获取或设置插件容器接口")]
        [Browsable(false)]
        [Dependency]
        public IAddInContainer AddInContainer
        {
            // The injected container is stored in addInContainer. initQuotePanel and initDistance
            // cast it to Form, so the object supplied here must be a Form.
            get { return addInContainer; }
            set { addInContainer = value; }
        }

        /// <summary>
        /// 设置通讯接口
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            // Write-only: the injected value is stored in the communication field and this class
            // offers no getter for it.
            set { communication = value; }
        }

        #endregion

        #region 定义事件

        private event EventHandler initAllStockInfoSuccess;
        private event EventHandler changeInfoSuc;
        public event EventHandler closeFormSuccess;
        #endregion

        #region 创建事件

        /// <summary>
        /// 初始化顶部标题栏信息
        /// </summary>
        void initTopCaption()
        {
            // BeginInvoke needs a window handle, so nothing is queued before the handle exists or
            // after the view is disposed. The callback then runs later on the UI thread, without
            // blocking the caller.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke((Action)(() =>
                {
                    Version sdkVersion = new Version(Application.ProductVersion);
                    string SoftVersion = System.Convert.ToString(sdkVersion);
                    captionName = GlobalData.captionName;


                    // toolStripLabel3 shows the hotline only when both hotline and hotlineNub are
                    // non-empty. Otherwise it shows the 当前用户： prefix when there is an account,
                    // taking ZALVOTIA_otc_account if isTongYiDengLu is true and GlobalData.account
                    // if not, and it is cleared when that account is empty.
                    if (GlobalData.hotline == "" || GlobalData.hotlineNub == "")
                    {
                        if (HttpCommunicationClass.isTongYiDengLu)
                        {
                            if (HttpCommunicationClass.ZALVOTIA_otc_account != "")
                            {
                                toolStripLabel3.Text = "当前用户：";
                            }
                            else
                            {
                                toolStripLabel3.Text = "";
                            }
                        }
                        else
                        {
                            if (GlobalData.account != "")
                            {
                                toolStripLabel3.Text = "当前用户：";
                            }
                            else
                            {
                                toolStripLabel3.Text = "";
                            }
                        }
                    }
                    else
                    {
                        toolStripLabel3.Text = GlobalData.hotline;
                    }
                    // toolStripLabel4 prefers hotlineNub and falls back to account[holderName]
                    // from the same source label3 used. For example, hotline "A" with an empty
                    // hotlineNub and account 123456 gives label3 "当前用户：" and label4
                    // "123456[Name]", while hotlineNub "X" gives label4 "X" whatever the account.
                    if (GlobalData.hotlineNub != "")
                    {
                        toolStripLabel4.Text = GlobalData.hotlineNub;
                    }
                    else
                    {
                        if (HttpCommunicationClass.isTongYiDengLu)
                        {
                            if (HttpCommunicationClass.ZALVOTIA_otc_account != "")
                            {
                                toolStripLabel4.Text = HttpCommunicationClass.ZALVOTIA_otc_account + "[" + GlobalData.holderName + "]";
                            }
                            else
                            {
                                toolStripLabel4.Text = "";
                            }
                        }
                        else
                        {
                            if (GlobalData.account != "")
                            {
                                toolStripLabel4.Text = GlobalData.account + "[" + GlobalData.holderName + "]";
                            }
                            else
                            {
                                toolStripLabel4.Text = "";
                            }
                        }
                    }


                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        BeginInvoke((Action)(() =>
                        {

                        }));
                    }

                }));
            }
        }

        #endregion

        public aView()
        {
            // InitializeComponent must run first, because the lines below change designer-created
            // controls that do not exist until it has run.
            InitializeComponent();

            hsPanel1.Visible = true;
            hsPanel2.Visible = false;
            hsButtonOpen.Visible = false;

            // The minimise button starts with the shouqi image; nothing else in this part of the
            // class changes it.
            btnMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.shouqi;
        }


        protected override void OnLoad(EventArgs e)
        {
            // This is a static DevExpress switch, so it turns off threading-problem detection for
            // every DevExpress data controller in the process, not only for this view's grids.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            // T2 is replaced only when GlobalData holds a non-null value; otherwise the view keeps
            // whatever T2 it already had.
            if (GlobalData.T2 != null)
            {
                this.T2 = GlobalData.T2;
            }
           
            // The counter tells the first load of this view apart from later ones. Only the
            // first load wires quote events and the caption; later loads build the trade side if
            // an account is logged in, or disable trading if not.
            GlobalData.aViewInitCount += 1;
            // GlobalData.aViewInitCount counts loads across all aView instances, while loadCount
            // counts loads of this one instance and alone picks the branch. The first OnLoad
            // raises loadCount to 1 and takes the else branch; a second raises it to 2 and takes
            // the trade branch.
            loadCount += 1;
            if (loadCount > 1)

            {
                // An empty account string is read as no login, so only a logged-in account gets
                // the layout, account lists and trade setup.
                if (GlobalData.account != "")
                {
                    //读取xml文件
                    string currentPath = Application.StartupPath;
                    // The layout file is Resources\ColumnLayout.xml under the application startup
                    // directory; it is loaded into xmlLayoutInfo before the grid lookup below.
                    string xmlLayoutFilePath = currentPath + "//Resources//ColumnLayout.xml";
                    loadLayoutFromFile(xmlLayoutFilePath);

                    //绑定登录账号下拉框
                    cmbManyLoginAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                    tbAccount.DataSource = tradeBizUnity.getLoginAccountDT();

                    //获取当前账号的相关信息
                    cpAddressInfoQuery();

                    //设置持仓Grid
                    string holdGroupName = "619008";
                    string holdGridName = "dgvHoldAmount";
                    // The group and grid names pick the hold grid's layout entry. If that entry is
                    // null, or dgvHoldAmountView already has columns from an earlier load,
                    // addLayoutToView returns without changes, so repeated loads do not duplicate
                    // columns.
                    MyGrid existHold = xmlLayoutInfo.findGroupByName(holdGroupName).findGridByName(holdGridName);
                    addLayoutToView(this.dgvHoldAmountView, existHold);

                    initTrade();
                }
                else
                {
                    // With no login, the buy and sell picture boxes and CD buttons are disabled
                    // and given alternate images. Panel2 of hsSplitContainer2 is collapsed with
                    // the splitter fixed, hsButtonOpen shows the denglu image, and the quote panel
                    // is then opened.
                    hsPictureBoxBUY.Enabled = false;
                    hsPictureBoxSELL.Enabled = false;
                    this.hsPictureBoxBUY.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmr_1_1;
                    this.hsPictureBoxSELL.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmc_1_1;

                    btnBuyCD.Enabled = false;
                    btnSellCD.Enabled = false;

                    btnBuyCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.buy_3; ;
                    btnSellCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.sold_2; ;

                    hsSplitContainer2.Panel1Collapsed = false;
                    hsSplitContainer2.Panel2Collapsed = true;
                    hsSplitContainer2.IsSplitterFixed = true;
                    hsButtonOpen.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.denglu;

                    initQuotePanel();
                }

            }
            else
            {
                initTopCaption();

                addFormCaption();
                //添加行情相关的事件
                //行情断开时不需要绑定回调函数
                SdkCallback.ConnectStatusChange -= new EventHandler(ConnectStatusChange_SendSuccess);
                SdkCallback.ConnectStatusChange += new EventHandler(ConnectStatusChange_SendSuccess);
                // When the quote connection is down, only the connect-status handler is wired and
                // hsPanel3 is taken out of Panel1. The quote panel events are not wired and no
                // quote data is loaded.
                if (GlobalData.isQuoteConnect)
                {
                    quotePanel1.SendSuccess -= new System.EventHandler(RightBtnDown_SendSuccess);
                    quotePanel1.SendSuccess += new System.EventHandler(RightBtnDown_SendSuccess);
                    ucQuoteEx1.stockDoubleClickSuccess -= new System.EventHandler(stockDoubleClick_SendSuccess);
                    ucQuoteEx1.stockDoubleClickSuccess += new System.EventHandler(stockDoubleClick_SendSuccess);
                    quotePanel1.quoteCodeChangeBJP -= new System.EventHandler(quote_codeChange);
                    quotePanel1.quoteCodeChangeBJP += new System.EventHandler(quote_codeChange);
                    quotePanel1.QuoteSetOnClick -= new System.EventHandler(hsPictureBoxSet_Click);
                    quotePanel1.QuoteSetOnClick += new System.EventHandler(hsPictureBoxSet_Click);
                    ucQuoteEx1.quoteCodeChangeTime -= new System.EventHandler(quote_codeChange);
                    ucQuoteEx1.quoteCodeChangeTime += new System.EventHandler(quote_codeChange);
                    ucQuoteEx1.stockInfoPanel.SendSuccess -= new System.EventHandler(Click_SendSuccess);
                    ucQuoteEx1.stockInfoPanel.SendSuccess += new System.EventHandler(Click_SendSuccess);

                    // H5 is copied to both quote controls only when GlobalData holds one;
                    // otherwise they keep their current value.
                    if (GlobalData.H5 != null)
                    {
                        quotePanel1.H5 = GlobalData.H5;
                        ucQuoteEx1.H5 = GlobalData.H5;
                    }
                    quotePanel1.Focus();
                    quotePanel1.LoadQuoteData();    //加载行情数据
                }
                else
                {
                    // Controls.Remove detaches hsPanel3 without disposing it, and the hsPanel3
                    // field still refers to it.
                    hsSplitContainer2.Panel1.Controls.Remove(hsPanel3);
                }

                // A missing or disconnected T2 only shows a status message; loading continues with
                // the steps below.
                if (T2 == null || (!T2.Connected))
                {
                    sstUserInfo("T2未连接，无法获取交易数据");
                }

                setGuanWangBtn();

                otherThreadShowWel();

                // The icon setup, trade-time read and hold-table work run here on the UI thread in
                // this order; dealHoldTable only queues its work, so OnLoad does not wait for it.
                setPicBoxInit();
                setSysTime();
                dealHoldTable();

                // Focus is set again at the end so that the quote panel, and not a control touched
                // by the steps above, holds the focus once loading finishes.
                quotePanel1.Focus();
            }
        }



        #region 列布局

        /// <summary>
        /// 从文件加载列布局
        /// </summary>
        /// <param name="xmlFilePath">布局文件路径</param>
        private void loadLayoutFromFile(string xmlFilePath)
        {
            // The file name is assigned first and loadLayout is then called on the same object, so
            // callers see the result through xmlLayoutInfo rather than through a return value.
            if (xmlLayoutInfo == null)
            {
                xmlLayoutInfo = new MyColumnLayout();
            }
            xmlLayoutInfo.LayoutFileName = xmlFilePath;
            xmlLayoutInfo.loadLayout();
        }

        /// <summary>
        /// 将布局中的列添加到表格，返回列的总宽度
        /// </summary>
        private int addLayoutToView(DevExpress.XtraGrid.Views.Grid.GridView gridView, MyGrid myGrid)
        {
            // Returns 0 without changing anything when either argument is null or the view already
            // has columns. A result of 0 can also mean that columns were added but every layout
            // width was 0.
            if (gridView == null || myGrid == null || gridView.Columns.Count != 0)
            {
                return 0;
            }

            int totalWidth = 0;
            for (int i = 0; i < myGrid.ColumnList.Count; i++)
            {
                var layoutColumn = myGrid.ColumnList[i];
                GridColumn column = new GridColumn();
                column.Name = layoutColumn.Name;
                column.Caption = layoutColumn.HeaderText;
                // FieldName is the layout column name, so a cell shows data only if the bound
                // source has a field with exactly that name.
                column.FieldName = layoutColumn.Name;
                column.Visible = layoutColumn.Visible;
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // A layout width of 0 keeps the grid's default width and adds nothing to the
                // total. For example, widths 80, 0 and 120 give a total of 200, and the middle
                // column keeps its default width.
                if (layoutColumn.Width != 0)
                {
                    column.Width = layoutColumn.Width;
                    totalWidth += layoutColumn.Width;
                }
                gridView.Columns.Add(column);

                //需要合计的列
                if (layoutColumn.SummaryType == 1)
                {
                    string summaryFormat = layoutColumn.SummaryDispalyFormat;
                    addSummary(gridView, column, summaryFormat);
                }
            }
            return totalWidth;
        }

        /// <summary>
        /// 为列添加合计
        /// </summary>
        private void addSummary(DevExpress.XtraGrid.Views.Grid.GridView gridView, GridColumn column, string format)
        {
            // Adds two sums with the same format: a total summary on the column itself, and a
            // group summary keyed by column.Name (here also the FieldName) that is shown in the
            // group footer under the same column.
            column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            column.SummaryItem.DisplayFormat = format;

            GridGroupSummaryItem groupSummaryItem = new GridGroupSummaryItem();
            groupSummaryItem.FieldName = column.Name;
            groupSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            groupSummaryItem.DisplayFormat = format;
            groupSummaryItem.ShowInGroupColumnFooter = column;
            gridView.GroupSummary.Add(groupSummaryItem);
        }

        #endregion

        #region 官网按钮

        private void initLeftBottomlable()
        {
            // The URL lookup runs on a pool thread so it does not block the UI. btnGuanWang is
            // hidden on the UI thread when GlobalData.guanWangURL is empty, and the handle is
            // checked again inside the callback because the view can be disposed before the
            // callback runs.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                string guanWangURL = tradeBizUnity.getGuanWangURL();
                if (GlobalData.guanWangURL == "")
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        BeginInvoke((Action)(() =>
                        {
                            if (this.IsHandleCreated && !this.IsDisposed)
                            {
                                btnGuanWang.Visible = false;
                            }
                        }));
                    }
                }
            }
            );
        }

        private void setGuanWangBtn()
        {
        }

        #endregion

        #region  加载行情展示面板

        /// <summary>
        /// 加载行情展示面板
        /// </summary>
        private void initQuotePanel()
        {
            // Returns at once when no container has been injected. Otherwise the pool thread polls
            // every 100 ms and keeps waiting for as long as the container form is neither Normal
            // nor Maximized, such as while it stays minimised.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                if (addInContainer == null)
                    return;
                Form form = (Form)addInContainer;
                while (form.WindowState != FormWindowState.Maximized && form.WindowState != FormWindowState.Normal)
                {
                    Thread.Sleep(100);
                }
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    BeginInvoke((Action)(() =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            // With isZALVOTIAShenGou set, the trade buttons are hidden,
                            // btnQuote_Click runs and Panel2 is expanded again; otherwise
                            // btnQuote_Click_1 runs instead. Both handlers get null arguments.
                            if (GlobalData.isZALVOTIAShenGou)
                            {
                                setTradeBtnVisible(false);
                                btnQuote_Click(null, null);
                                hsSplitContainer2.Panel2Collapsed = false;
                            }
                            else
                            {
                                btnQuote_Click_1(null, null);
                            }
                        }
                    }));
                }
            }
            );

        }
        #endregion
        //初始化方法
        private void initDistance()
        {
            // Uses the same wait as initQuotePanel, so tradeBizUnity.initDistance runs off the UI
            // thread and only after the container form is Normal or Maximized.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                if (addInContainer == null)
                    return;
                Form form = (Form)addInContainer;
                while (form.WindowState != FormWindowState.Maximized && form.WindowState != FormWindowState.Normal)
                {
                    Thread.Sleep(100);
                }
                int distance = tradeBizUnity.initDistance();
                if (distance != 0)
                {

                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        BeginInvoke((Action)(() =>
                        {

                        }));
                    }
                }

            }
            );
        }

        private void initSystemParam()
        {
            // The whole sequence runs on a pool thread in order. getSystemParam runs first, then
            // tradeSystemPara.isExitTip is read, and startTimer is called last on that same pool
            // thread.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                tradeBizUnity.getSystemParam();
                if (tradeSystemPara.isExitTip)
                {
                    // IsHideSystemInNotify can hold null as well as false: it becomes null when
                    // isExitTip is true and false when it is false.
                    AddInUtility.IsHideSystemInNotify = null;
                }
                else
                {
                    AddInUtility.IsHideSystemInNotify = false;
                }
                startTimer();
            }
            );
        }


        /// <summary>
        /// 处理持仓列的排序问题
        /// </summary>
        private void dealHoldTable()
        {            
            // dw is queued only once the handle exists, and it runs on a pool thread with a null
            // state argument.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(dw);
            }
        }

        /// <summary>
        /// 设置时间
        /// </summary>
        private void setSysTime()
        {

            #region 3、进行统一显示在标签页上

            System.DateTime startTime;
            System.DateTime endTime;
            string sTime = string.Empty;

            // marketType comes from the first entry of GlobalData.marketTypes, and
            // Convert.ToString turns a null entry into an empty string. Each single quote is
            // doubled so that the value stays inside one SQL string literal.
            Alnonex.Framework.Communication.SQLiteDataHandler data = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
            string marketType = (Convert.ToString(GlobalData.marketTypes[0]) ?? "").Replace("'", "''");
            string sql = "Select StartTime From TradeTime Where MarketType = '" + marketType + "'";
            object objStart = data.ExecuteScalar(sql);
            // A missing StartTime row gives DateTime.MinValue, which later formats as 00:00:00.
            if (null == objStart)
                startTime = System.DateTime.MinValue;
            else
            {
                sTime = Convert.ToString(objStart);
                // The stored time is read as four HHmm digits on today's date; for example, "0930"
                // gives 09:30:00. A value shorter than four characters makes Substring throw, and
                // non-digit characters make Convert.ToInt32 throw.
                startTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, Convert.ToInt32(sTime.Substring(0, 2)), Convert.ToInt32(sTime.Substring(2, 2)), 0);
            }

            sql = "Select EndTime From TradeTime Where MarketType = '" + marketType + "'";
            object objEndTime = data.ExecuteScalar(sql);
            if (null == objEndTime)
                endTime = System.DateTime.MinValue;
            else
            {
                sTime = Convert.ToString(objEndTime);
                endTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, Convert.ToInt32(sTime.Substring(0, 2)), Convert.ToInt32(sTime.Substring(2, 2)), 0);
            }



            sql = "Select BreakTime From TradeTime Where MarketType = '" + marketType + "'";
            object objBreakTime = data.ExecuteScalar(sql);
            string breaktime1 = "";
            string breaktime2 = "";
            // With no BreakTime row the method returns here, so the clock strings and the waiting
            // thread below are never reached.
            if (null == objBreakTime)
                return;
            string btTime = Convert.ToString(objBreakTime);
            DateTime btArr1;
            DateTime btArr2;
            // BreakTime is read as comma-separated HHmm~HHmm pairs; for example, "1130~1300" gives
            // 11:30:00 and 13:00:00. Each pass overwrites breaktime1 and breaktime2, so after the
            // loop they hold the last pair. A pair without '~' makes btArr[1] throw
            // IndexOutOfRangeException.
            var sArr = btTime.Split(',');
            foreach (var iTime in sArr)
            {
                var btArr = iTime.Split('~');
                var bt1 = btArr[0];
                var bt2 = btArr[1];
                btArr1 = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, Convert.ToInt32(bt1.Substring(0, 2)), Convert.ToInt32(bt1.Substring(2, 2)), 0);
                btArr2 = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, Convert.ToInt32(bt2.Substring(0, 2)), Convert.ToInt32(bt2.Substring(2, 2)), 0);
                breaktime1 = btArr1.ToString("HH:mm:ss");
                breaktime2 = btArr2.ToString("HH:mm:ss");
            }


            string clockStartTime = startTime.ToString("HH:mm:ss");
            string clockEndTime = endTime.ToString("HH:mm:ss");
            //启动肯定是从某天的某时开始，对应于开始交易时间，所以开始时间，和结束时间应该是当天的

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // The pool thread polls every 50 ms and keeps waiting for as long as
                // isTopFrameFour stays 0.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    while (isTopFrameFour == 0)
                    {
                        Thread.Sleep(50);
                    }
                    
                });
            }




            #endregion
        }

        #region 初始化页面icon展示

        private void setPicBoxInit()
        {
            // menuItemStyle must not be null, because Equals is called on it. "0" shows
            // hsFlowLayoutPanel12 and hides hsFlowLayoutPanel21, "1" does the reverse, and any
            // other value leaves both panels as they are.
            if (GlobalData.menuItemStyle.Equals("0"))  //显示tab导航条的内容
            {
                hsFlowLayoutPanel21.Visible = false;
                hsFlowLayoutPanel12.Visible = true;
            }
            else if (GlobalData.menuItemStyle.Equals("1"))  //显示左侧导航条的样式
            {
                hsFlowLayoutPanel21.Visible = true;
                hsFlowLayoutPanel12.Visible = false;
            }

            this.hsPictureBoxBJP.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn4_1;
            this.btnBJPCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newbaojia_1;


            // The back picture box and back button both start disabled, while the BJP picture box
            // and button get their highlighted images and are passed to setButtonPic and
            // setButtonImage.
            this.hsPictureBoxBack.Enabled = false;
            this.btnBackCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfanhui;
            this.btnBackCD.Enabled = false;

            
            setButtonPic(hsPictureBoxBJP);
            setButtonImage(btnBJPCD);

        }

        #endregion

    }
}

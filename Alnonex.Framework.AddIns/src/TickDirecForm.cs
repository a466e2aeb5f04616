/*
 * Shows the tick-by-tick trades of one stock in four side-by-side grids. The grids are filled from
 * paged tables loaded through GlobalData and from live ticks passed to AsynTime_SendSuccess. All
 * paths share listDT: live ticks extend listDT[0], and initDataTable maps the last four entries to
 * dgvFirst through dgvFourth. preCloseData is the baseline for the red, green and white colouring
 * done in the Paint and RowsAdded handlers. The paging buttons and the Page Up and Page Down keys
 * reload listDT for a page or for a neighbouring stock, and GlobalData.isShowFenBi is true while
 * the form is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using System.Drawing.Drawing2D;
using System.Threading;

using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class TickDirecForm : Form
    {
        /// <summary>
        /// 当前分笔页码
        /// </summary>
        private int nowPageCount = 1;
        /// <summary>
        /// 分笔数据
        /// </summary>
        List<DataTable> listDT;

        /// <summary>
        /// 昨收
        /// </summary>
        decimal preCloseData;
        /// <summary>
        /// 股票代码
        /// </summary>
        string code;
        /// <summary>
        /// 数据表集合
        /// </summary>
        List<QuoteData> dataList = new List<QuoteData>();

        /// <summary>
        /// 切换代码键盘事件
        /// </summary>
        public event KeyEventHandler keyBoardSendCodeTime;
        /// <summary>
        /// Raised in place of keyBoardSendCodeTime when GlobalData.TimeKLineQuoteVisible is 2. Both
        /// events are raised after any stock switch has been applied, with a null sender and the
        /// key arguments of the press that caused it.
        /// </summary>
        public event KeyEventHandler keyBoardSendCodeKLine;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="listDT">分笔数据表</param>
        /// <param name="preCloseData">昨收</param>
        /// <param name="code">股票代码</param>
        public TickDirecForm(List<DataTable> listDT,decimal preCloseData,string code)
        {
            // The caller supplies the page tables, the previous close and the code. A null table
            // list is allowed and is created on the first live tick.
            InitializeComponent();
            // The list is stored by reference, so appends made by AsynTime_SendSuccess and rows
            // emptied by clearDataTable act on the caller's own tables.
            this.listDT = listDT;
            // This is the baseline for every price colour in this form, and it changes only when
            // Page Up or Page Down moves to another stock.
            this.preCloseData = preCloseData;
            // This is the stock key used by the paging buttons and by getNextStockId and
            // getBeforeStockId, so every reload refers to the stock currently shown.
            this.code = code;
        }

        /// <summary>
        /// Order matters here. Columns are added first because initDataTable's Columns["direction"]
        /// lookups need the named column to exist. initOtherControl then reads nowPageCount, which
        /// is 1 on a fresh form.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //设置dgv数据列
            setDataTableColumn(dgvFirst);
            // Each grid gets new column objects from its own call, since a DataGridView column can
            // belong to only one grid.
            setDataTableColumn(dgvSecond);
            setDataTableColumn(dgvThird);
            setDataTableColumn(dgvFourth);

            //初始化界面
            initDataTable();

            //在十档显示时进行判断显示
            GlobalData.isShowFenBi = true;

            //初始化其他界面控件数据
            initOtherControl();
        }

        /// <summary>
        /// 不断添加数据
        /// </summary>
        private void addRow() 
        {
            // Every row added by this loop holds the same fixed values, and nothing in the loop
            // reads the form's page, stock or listDT state.
            ThreadPool.QueueUserWorkItem(new WaitCallback(o=> 
            {
                // The table is built and filled on a pool thread, and each grid change is posted
                // with BeginInvoke. The loop never ends, so it runs for the life of the process.
                var dt = fenbi();
                // If no handle exists yet, dt is still filled by the loop below but is never bound
                // here.
                if (IsHandleCreated && !IsDisposed)
                {
                    // The initial binding is only posted, so the loop below starts without waiting
                    // for it.
                    BeginInvoke(new Action(() =>
                    {
                        // dgvFirst is pointed at this sample table, replacing whatever table
                        // initDataTable bound to it.
                        dgvFirst.DataSource = dt;
                    }));
                }
                while (true)
                {
                    // One row is added every 4000 ms, which is 15 rows a minute.
                    System.Threading.Thread.Sleep(4000);

                    var row = dt.NewRow();
                    // With direction "B", the colour handlers paint the amount cell of these rows
                    // red.
                    row["time"] = "12:00:00";
                    row["price"] = "1.21";
                    row["amount"] = "100";
                    row["direction"] = "B";
                    row["xiaosanjiao"] = "";

                    // dt.Rows.Add runs on the pool thread, and only the grid work is posted to the
                    // UI thread.
                    dt.Rows.Add(row);

                    // Posting is skipped once the form has no handle or is disposed, while the
                    // loop itself keeps running.
                    if (IsHandleCreated && !IsDisposed)
                    {
                        BeginInvoke(new Action(() =>
                        {
                            dgvFirst.Rows.Add(new object[] { row });
                            dgvFirst.Columns["direction"].Visible = false;
                        }));
                    }
                }
            }));
        }

        /// <summary>
        /// 发送成功事件
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件</param>
        public void AsynTime_SendSuccess(Object sender, EventArgs e)
        {
            // Off the UI thread, the call is re-posted to the form's thread and this invocation
            // ends. Everything past this check therefore runs on the UI thread and can read grid
            // row counts directly.
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    // BeginInvoke does not wait, so the raiser returns before the tick is stored.
                    // If the form has no handle or is disposed, the tick is dropped.
                    BeginInvoke(new EventHandler(AsynTime_SendSuccess), sender, e);
                }
                return;
            }

            // A missing or non-string payload ends the call with no change to listDT or the grids.
            if (sender == null)
            {
                return;
            }

            if (!(sender is string))
            {
                return;
            }

            // The tick arrives as the sender object, not in the event arguments. Only a
            // comma-separated string is accepted.
            string dataArr = sender as string;

            if (!dataArr.Contains(","))
            {
                return;
            }

            //分割字符串^525301,23432,2898,1,0.1234,1351234634^
            string[] ss = dataArr.Split(new char[] { ',' });
            // Expected order is time, price, hand count, direction (1 buy, 0 sell). Fewer than
            // four fields means the message is ignored.
            if (ss.Length < 4)
            {
                return;
            }

            //时间
            string time = ss[0];
            //价格
            decimal price = Convert.ToDecimal(ss[1]);
            // Price is shown with two decimals. For example, 12.3456 becomes "12.35". The arrow
            // comparison uses the unrounded value, while later ticks compare against this rounded
            // text.
            string priceStr = string.Format("{0:0.00}", price);
            //手
            string count = ss[2];
            //方向 1 买 0 卖
            string direction = ss[3];

            // Any exception while building or binding rows is swallowed, so a bad tick leaves the
            // grids as they were.
            try
            {
                //不在最后一页时不追加
                if (nowPageCount < GlobalData.pageCount)
                {
                    // Example: with pageCount 3 and page 2 on screen, 2 < 3 returns here. The tick
                    // is not kept by this form, so returning to the last page shows only what
                    // getFenBiDT loads for it. With pageCount 0, 1 < 0 is false and ticks are
                    // accepted.
                    return;
                }

                //行数
                int nowRow = GlobalData.quoteHeight / 23 - 1;

                
                // With no history loaded, the first live tick creates the list and a one-row table
                // bound to dgvFirst.
                if (listDT == null)
                {
                    
                    // The new list holds this one table at index 0, which is both the live table
                    // and the one in dgvFirst. From the next tick on, the Count == 1 branch
                    // handles appends.
                    listDT = new List<DataTable>();

                    DataTable dt = fenbi();
                    DataRow row = dt.NewRow();
                    row["time"] = time;
                    row["price"] = priceStr;
                    row["amount"] = count;
                    row["direction"] = direction;
                    // The first row of a new list has no earlier price, so its arrow stays blank.
                    row["xiaosanjiao"] = "";

                    dt.Rows.Add(row);

                    listDT.Add(dt);                    

                    if (IsHandleCreated && !IsDisposed)
                    {
                        BeginInvoke(new Action(() =>
                        {
                            // Only dgvFirst is rebound here; the other three grids keep whatever
                            // they showed before.
                            dgvFirst.DataSource = dt;
                            dgvFirst.Refresh();
                            // direction stays in the table and in the hidden cell, so the colour
                            // handlers can still read it after the column is hidden.
                            dgvFirst.Columns["direction"].Visible = false;
                            
                        }));
                    }
                }
                else
                {
                    // listDT[0] is always the table being filled by live ticks, because each new
                    // table is inserted at index 0. The last entry is the oldest and feeds
                    // dgvFirst, so the list count decides which grid receives the tick.
                    if (listDT.Count >= 4)
                    {
                        //如果第一个表格满了，下一个表格进行判断
                        if (dgvFourth.RowCount >= nowRow)
                        {
                            //如果表格数据已满，直接返回
                            return;
                        }

                        // Reaching here means dgvFourth still has room. Example: quoteHeight 500
                        // gives nowRow = 500 / 23 - 1 = 21 - 1 = 20 in integer arithmetic, so
                        // dgvFourth accepts ticks until it shows 20 rows, and later ticks are
                        // dropped.
                        if (listDT[0].Rows.Count <= 0)
                        {
                            return;
                        }

                        //小三角
                        DataRow row1 = listDT[0].Rows[listDT[0].Rows.Count - 1];
                        // The previous price is parsed back from its stored two-decimal text using
                        // the current culture, the same culture string.Format used to write it.
                        decimal rPrice = Convert.ToDecimal(row1["price"]);


                        DataRow row = listDT[0].NewRow();

                        row["time"] = time;
                        row["price"] = priceStr;
                        row["amount"] = count;
                        row["direction"] = direction;
                        // Example: with a last stored price of "12.35", a new 12.40 gives ▲. A new
                        // 12.3456 gives ▼, because 12.35 > 12.3456, even though both show as
                        // "12.35". Equal values give a blank arrow.
                        if (rPrice < price)
                        {
                            row["xiaosanjiao"] = "▲";
                        }
                        else if (rPrice > price)
                        {
                            row["xiaosanjiao"] = "▼";
                        }
                        else
                        {
                            row["xiaosanjiao"] = "";
                        }



                        // The row is stored before the grid update is posted, so listDT holds the
                        // tick even if the form closes before the callback runs.
                        listDT[0].Rows.Add(row);


                        if (IsHandleCreated && !IsDisposed)
                        {
                            // BeginInvoke moves the grid update onto the UI thread, so this method
                            // can be called from another thread. The handle check runs both before
                            // posting and again inside the callback, because the form may close in
                            // between.
                            BeginInvoke(new Action(() =>
                            {
                                if (IsHandleCreated && !IsDisposed)
                                {
                                    // With exactly four tables, listDT[0] is index Count - 4, the
                                    // table initDataTable put in dgvFourth, so this assignment
                                    // keeps the same mapping.
                                    dgvFourth.DataSource = listDT[0];
                                    dgvFourth.Refresh();
                                    dgvFourth.Columns["direction"].Visible = false;
                                }

                            }));
                        }
                    }
                    else if (listDT.Count == 3)
                    {
                        // A full third column starts a fourth table instead of appending. The new
                        // table is cloned from listDT[0], which copies the columns but no rows.
                        if (dgvThird.RowCount >= nowRow)
                        {
                            //添加第四个表格
                            DataTable dtTime = listDT[0].Clone();

                            //小三角
                            DataRow row = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            // The first row of the new table is still compared with the last row
                            // of the full table, so arrows follow price movement across grid
                            // boundaries.
                            decimal rPrice = Convert.ToDecimal(row["price"]);


                            DataRow rowNew = dtTime.NewRow();

                            rowNew["time"] = time;
                            rowNew["price"] = priceStr;
                            rowNew["amount"] = count;
                            rowNew["direction"] = direction;
                            if (rPrice < price)
                            {
                                rowNew["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                rowNew["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                rowNew["xiaosanjiao"] = "";
                            }

                            // The new row goes into the clone only; the full table keeps its rows
                            // and stays bound to dgvThird.
                            dtTime.Rows.Add(rowNew);


                            // Inserting at index 0 makes the new table the current one for the
                            // following ticks.
                            listDT.Insert(0, dtTime);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        // dgvFourth takes the new table, while dgvThird is not
                                        // touched and keeps showing the full one.
                                        dgvFourth.DataSource = dtTime;
                                        dgvFourth.Refresh();
                                    }
                                    
                                    dgvFourth.Columns["direction"].Visible = false;
                                }));
                            }
                        }
                        else
                        {
                            // An empty current table has no previous price to compare, so the tick
                            // is skipped.
                            if (listDT[0].Rows.Count <= 0)
                            {
                                return;
                            }

                            //添加表格数据
                            //小三角
                            DataRow row1 = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            decimal rPrice = Convert.ToDecimal(row1["price"]);


                            DataRow row = listDT[0].NewRow();

                            row["time"] = time;
                            row["price"] = priceStr;
                            row["amount"] = count;
                            row["direction"] = direction;
                            if (rPrice < price)
                            {
                                row["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                row["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                row["xiaosanjiao"] = "";
                            }

                            // This grows the table shown in dgvThird. Once dgvThird.RowCount
                            // reaches nowRow, the next tick takes the branch above and starts the
                            // fourth table.
                            listDT[0].Rows.Add(row);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                // This post goes through dgvThird rather than the form. Both run
                                // on the same UI thread, and the inner check still tests the
                                // form's handle and disposal.
                                dgvThird.BeginInvoke(new Action(() =>
                                {                                    
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        dgvThird.DataSource = listDT[0];
                                        dgvThird.Refresh();
                                        dgvThird.Columns["direction"].Visible = false;
                                    }
                                }));
                            }
                        }
                    }
                    else if (listDT.Count == 2)
                    {
                        // Same rule one level down. A full second column starts the third table;
                        // otherwise the tick is appended to the second.
                        if (dgvSecond.RowCount >= nowRow)
                        {
                            //添加第三个表格
                            DataTable dtTime = listDT[0].Clone();

                            //小三角
                            DataRow row = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            // With two tables, listDT[0] is the one bound to dgvSecond, so this
                            // last row is the newest tick on screen.
                            decimal rPrice = Convert.ToDecimal(row["price"]);


                            DataRow rowNew = dtTime.NewRow();

                            rowNew["time"] = time;
                            rowNew["price"] = priceStr;
                            rowNew["amount"] = count;
                            rowNew["direction"] = direction;
                            if (rPrice < price)
                            {
                                rowNew["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                rowNew["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                rowNew["xiaosanjiao"] = "";
                            }

                            dtTime.Rows.Add(rowNew);


                            // After the insert the list holds three tables, and later ticks take
                            // the Count == 3 branch, which fills dgvThird.
                            listDT.Insert(0, dtTime);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        dgvThird.DataSource = dtTime;
                                        dgvThird.Refresh();
                                    }
                                    dgvThird.Columns["direction"].Visible = false;
                                }));
                            }
                        }
                        else
                        {
                            // Tables created in this method always start with one row, so this
                            // check only matters for an empty table supplied by the loader. While
                            // that table stays empty, every tick is dropped, since nothing else
                            // adds to it.
                            if (listDT[0].Rows.Count <= 0)
                            {
                                return;
                            }
                            
                            //添加表格数据
                            //小三角
                            DataRow row1 = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            decimal rPrice = Convert.ToDecimal(row1["price"]);


                            DataRow row = listDT[0].NewRow();

                            row["time"] = time;
                            row["price"] = priceStr;
                            row["amount"] = count;
                            row["direction"] = direction;
                            if (rPrice < price)
                            {
                                row["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                row["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                row["xiaosanjiao"] = "";
                            }

                            listDT[0].Rows.Add(row);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                BeginInvoke(new Action(() =>
                                {                                    
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        dgvSecond.DataSource = listDT[0];
                                        dgvSecond.Refresh();
                                        dgvSecond.Columns["direction"].Visible = false;
                                    }
                                }));
                            }
                        }
                        
                    }
                    else if (listDT.Count == 1)
                    {
                        // Same rule for the first column. Once dgvFirst holds nowRow rows, a
                        // second table is started.
                        if (dgvFirst.RowCount >= nowRow)
                        {
                            //添加第二个表格
                            DataTable dtTime = listDT[0].Clone();

                            //小三角
                            DataRow row = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            decimal rPrice = Convert.ToDecimal(row["price"]);


                            // The clone carries the schema of listDT[0] with no rows. For tables
                            // built by fenbi, that is time, price, xiaosanjiao, direction and
                            // amount, all as text.
                            DataRow rowNew = dtTime.NewRow();

                            rowNew["time"] = time;
                            rowNew["price"] = priceStr;
                            rowNew["amount"] = count;
                            rowNew["direction"] = direction;
                            if (rPrice < price)
                            {
                                rowNew["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                rowNew["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                rowNew["xiaosanjiao"] = "";
                            }

                            dtTime.Rows.Add(rowNew);


                            // The full first table moves to index 1, which is still the last
                            // entry, so initDataTable would keep it in dgvFirst. The new table at
                            // index 0 goes to dgvSecond.
                            listDT.Insert(0, dtTime);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        dgvSecond.DataSource = dtTime;
                                        dgvSecond.Refresh();
                                    }
                                    dgvSecond.Columns["direction"].Visible = false;
                                }));
                            }
                        }
                        else
                        {
                            if (listDT[0].Rows.Count <= 0)
                            {
                                return;
                            }
                            
                            //添加表格数据
                            //小三角
                            DataRow row1 = listDT[0].Rows[listDT[0].Rows.Count - 1];
                            decimal rPrice = Convert.ToDecimal(row1["price"]);


                            DataRow row = listDT[0].NewRow();

                            row["time"] = time;
                            row["price"] = priceStr;
                            row["amount"] = count;
                            row["direction"] = direction;
                            if (rPrice < price)
                            {
                                row["xiaosanjiao"] = "▲";
                            }
                            else if (rPrice > price)
                            {
                                row["xiaosanjiao"] = "▼";
                            }
                            else
                            {
                                row["xiaosanjiao"] = "";
                            }

                            // Example: with nowRow 20 and 19 rows in dgvFirst, this tick becomes
                            // row 20. The next tick sees RowCount 20 >= 20 and starts the second
                            // table.
                            listDT[0].Rows.Add(row);

                            if (IsHandleCreated && !IsDisposed)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        dgvFirst.DataSource = listDT[0];
                                        dgvFirst.Refresh();
                                        dgvFirst.Columns["direction"].Visible = false;
                                    }
                                }));
                            }
                        }
                    }
                    else
                    {
                        //添加第一个表格
                        DataTable dtTime = fenbi();

                        // Reached only when listDT exists but holds no table, such as an empty
                        // page from getFenBiDT. There is nothing to clone, so fenbi builds the
                        // schema.
                        DataRow rowNew = dtTime.NewRow();

                        rowNew["time"] = time;
                        rowNew["price"] = priceStr;
                        rowNew["amount"] = count;
                        rowNew["direction"] = direction;
                        // No earlier row exists, so the arrow is blank.
                        rowNew["xiaosanjiao"] = "";

                        dtTime.Rows.Add(rowNew);


                        // On an empty list, Insert at 0 acts like Add, so the next tick sees Count
                        // 1.
                        listDT.Insert(0, dtTime);

                        if (IsHandleCreated && !IsDisposed)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                if (IsHandleCreated && !IsDisposed)
                                {
                                    dgvFirst.DataSource = dtTime;
                                    dgvFirst.Refresh();
                                }
                                dgvFirst.Columns["direction"].Visible = false;
                            }));
                        }
                        
                    }


                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 创建分时成交数据表结构
        /// </summary>
        /// <returns>数据表</returns>
        private DataTable fenbi()
        {
            // Every field is stored as a string, including price and amount. Readers convert price
            // back to decimal when comparing.
            DataTable listTime = new DataTable();//创建DataTable对象
            // Columns are added in the order time, price, xiaosanjiao, direction, amount. The
            // grids match them by name through DataPropertyName, not by position.
            DataColumn time = new DataColumn();//创建DataColumn对象
            // Type.GetType with this name resolves to typeof(string), so each column holds text
            // and no numeric check happens on insert.
            time.DataType = Type.GetType("System.String");//数据类型
            time.ColumnName = "time";//字段名
            listTime.Columns.Add(time);//添加到DataTable

            DataColumn price = new DataColumn();//创建DataColumn对象
            price.DataType = Type.GetType("System.String");//数据类型
            price.ColumnName = "price";//字段名
            listTime.Columns.Add(price);//添加到DataTable

            DataColumn xiaosanjiao = new DataColumn();//创建DataColumn对象
            xiaosanjiao.DataType = Type.GetType("System.String");//数据类型
            xiaosanjiao.ColumnName = "xiaosanjiao";//字段名
            listTime.Columns.Add(xiaosanjiao);//添加到DataTable

            DataColumn direction = new DataColumn();//创建DataColumn对象
            direction.DataType = Type.GetType("System.String");//数据类型
            direction.ColumnName = "direction";//字段名
            listTime.Columns.Add(direction);//添加到DataTable

            DataColumn amount = new DataColumn();//创建DataColumn对象
            amount.DataType = Type.GetType("System.String");//数据类型
            amount.ColumnName = "amount";//字段名
            listTime.Columns.Add(amount);//添加到DataTable

            // Each call returns a new empty table with no key or constraints, so duplicate rows
            // are accepted.
            return listTime;
        }

        /// <summary>
        /// 初始化其他控件数据
        /// </summary>
        private void initOtherControl()
        {
            // A zero count shows the empty-data text and "-/-" instead of a page number.
            if (GlobalData.dataCunt == 0)
            {
                // Only these labels depend on the count; the grids are set separately by
                // initDataTable.
                hsLabel1.Text = "暂无分笔成交数据";
                lbPageCount.Text = "-/-";
            }
            else
            {
                // Example: dataCunt 1234 with pageCount 5 on page 1 shows "分时成交列表(1234笔)" and
                // "(1/5)".
                hsLabel1.Text = "分时成交列表(" + GlobalData.dataCunt + "笔)";
                lbPageCount.Text = "(" + nowPageCount + "/" + GlobalData.pageCount + ")";
            }

            // Previous is always disabled here because every caller has just reset or kept the
            // page at 1. Next is enabled only when more pages exist.
            btnBefore.ForeColor = Color.FromArgb(153, 153, 153);
            btnBefore.Enabled = false;
            // With pageCount 0 or 1, page 1 is not below it, so Next also ends disabled and both
            // paging buttons are grey.
            if (GlobalData.pageCount > nowPageCount)
            {
                btnNext.ForeColor = Color.Red;
                btnNext.Enabled = true;
            }
            else
            {
                btnNext.ForeColor = Color.FromArgb(153, 153, 153);
                btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// datatable数据初始化
        /// </summary>
        private void initDataTable()
        {
            // With no data at all, every grid is emptied rather than unbound, so the columns stay
            // in place.
            if (listDT == null)
            {
                // On the first load no grid has a source yet, so each of these calls returns
                // without change.
                clearDataTable(dgvFourth);
                clearDataTable(dgvThird);
                clearDataTable(dgvSecond);
                clearDataTable(dgvFirst);
            }
            else
            {
                // Mapping is reversed from list order. The last entry (the oldest) goes to
                // dgvFirst, and entry Count-4 goes to dgvFourth. With more than four tables, only
                // the last four in the list are shown.
                if (listDT.Count >= 4)
                {
                    // Example: with six tables, dgvFourth shows index 2, dgvThird index 3,
                    // dgvSecond index 4 and dgvFirst index 5. Indexes 0 and 1 stay in listDT but
                    // are not shown.
                    dgvFourth.DataSource = listDT[listDT.Count - 4];
                    dgvFourth.Columns["direction"].Visible = false;

                    dgvThird.DataSource = listDT[listDT.Count - 3];
                    dgvThird.Columns["direction"].Visible = false;

                    dgvSecond.DataSource = listDT[listDT.Count - 2];
                    dgvSecond.Columns["direction"].Visible = false;

                    dgvFirst.DataSource = listDT[listDT.Count - 1];
                    dgvFirst.Columns["direction"].Visible = false;
                }
                

                // These branches are separate from the check above. Columns with no table are
                // emptied so rows from a previous page or stock do not remain.
                if (listDT.Count == 3)
                {
                    // Example: with three tables, index 0 goes to dgvThird, index 1 to dgvSecond
                    // and index 2 to dgvFirst. An empty list matches none of these branches, so
                    // every grid keeps its previous source and rows.
                    clearDataTable(dgvFourth);

                    dgvThird.DataSource = listDT[listDT.Count - 3];
                    dgvThird.Columns["direction"].Visible = false;

                    dgvSecond.DataSource = listDT[listDT.Count - 2];
                    dgvSecond.Columns["direction"].Visible = false;

                    dgvFirst.DataSource = listDT[listDT.Count - 1];
                    dgvFirst.Columns["direction"].Visible = false;
                }
                else if (listDT.Count == 2)
                {
                    // With two tables, index 0 goes to dgvSecond and index 1 to dgvFirst, the same
                    // grids the Count == 2 tick branch updates.
                    clearDataTable(dgvFourth);
                    clearDataTable(dgvThird);

                    dgvSecond.DataSource = listDT[listDT.Count - 2];
                    dgvSecond.Columns["direction"].Visible = false;

                    dgvFirst.DataSource = listDT[listDT.Count - 1];
                    dgvFirst.Columns["direction"].Visible = false;
                }
                else if (listDT.Count == 1)
                {
                    clearDataTable(dgvFourth);
                    clearDataTable(dgvThird);
                    clearDataTable(dgvSecond);

                    // A single table always goes to dgvFirst, the grid the Count == 1 tick branch
                    // appends to.
                    dgvFirst.DataSource = listDT[listDT.Count - 1];
                    dgvFirst.Columns["direction"].Visible = false;
                }


            }
        }

        /// <summary>
        /// 清空表格数据
        /// </summary>
        /// <param name="dgv">表格</param>
        private void clearDataTable(DataGridView dgv)
        {
            // Clears the rows of the table object already bound to the grid. That object may also
            // still be referenced elsewhere, and its rows are removed there too.
            DataTable dt = (DataTable)dgv.DataSource;
            // A grid that was never bound has nothing to clear.
            if (dt == null)
            {
                return;
            }

            // Clearing the rows raises the table's change notifications, so the bound grid empties
            // without a separate refresh.
            dt.Rows.Clear();

            dgv.DataSource = dt;
        }

        /// <summary>
        /// 设置表格列数
        /// </summary>
        /// <param name="dgv">表格</param>
        private void setDataTableColumn(DataGridView dgv)
        {
            // Column names must match the fields created in fenbi() and the "direction" lookups
            // used for hiding and colouring. DataPropertyName binds each column to the field of
            // the same name. Widths add up to 80 + 80 + 60 + 20 + 50 = 290; with direction hidden,
            // 270 fit in the 280-pixel panel.
            DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
            // Name serves the Columns["..."] and Cells["..."] lookups, and DataPropertyName serves
            // the binding. This form keeps both equal for every column.
            c1.Name = "time";
            c1.Width = 80;
            c1.DataPropertyName = "time";
            dgv.Columns.Add(c1);

            DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
            c2.Name = "price";
            c2.Width = 80;
            c2.DataPropertyName = "price";
            // Right alignment lines up the two-decimal prices at the point.
            c2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.Columns.Add(c2);

            DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
            c3.Name = "xiaosanjiao";
            c3.Width = 60;
            c3.DataPropertyName = "xiaosanjiao";
            // A new Font is made on every call, so each grid's arrow column has its own instance.
            c3.DefaultCellStyle.Font = new Font("宋体", 9F);
            c3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv.Columns.Add(c3);

            DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
            c4.Name = "direction";
            c4.Width = 20;
            c4.DataPropertyName = "direction";
            // direction is bound like the other columns so its value reaches the cells the colour
            // handlers read, even after initDataTable and the tick handler hide it.
            dgv.Columns.Add(c4);

            DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
            // amount is the column whose colour follows direction.
            c5.Name = "amount";
            c5.Width = 50;
            c5.DataPropertyName = "amount";
            dgv.Columns.Add(c5);
        }

        /// <summary>
        /// 窗体快捷键事件
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件</param>
        private void TickDirecForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape and F5 before the focused control. The
            // flag is cleared before Close, as in the other close paths.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.F5)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
        }

        /// <summary>
        /// 分时表格快捷键下一个股票
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件</param>
        private void dgvFirst_KeyDown(object sender, KeyEventArgs e)
        {
            // Page Down and Page Up arrive as Keys.Next and Keys.Prior. Keys other than these
            // three get no handling here.
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                // An empty id means there is no neighbouring stock, and the current stock, page
                // and data are kept.
                if (stockId != "")
                {
                    // code is changed first, so getPreCloseData, getFenBiDT and later paging
                    // clicks all use the new stock.
                    code = stockId;
                    // The previous close is reloaded with the code, because all price colouring
                    // compares against it.
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    // Page numbers are 1-based on screen, while getFenBiDT takes a 0-based page
                    // index.
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    // initDataTable rebinds or empties the four grids for the new stock's first
                    // page. initOtherControl then resets the labels and buttons for page 1.
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    // The key is forwarded whether or not the stock changed, so listeners also see
                    // a Page Down pressed at the end of the list. Values of TimeKLineQuoteVisible
                    // other than 1 and 2 forward nothing.
                    if (keyBoardSendCodeTime != null)
                    {
                        // The form is not passed as sender; listeners receive null and the
                        // original KeyEventArgs.
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                // Page Up mirrors the Page Down path using getBeforeStockId. An empty id again
                // leaves the stock, page and data unchanged.
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    // Page index 0 is requested, which the label shows as page 1.
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Recolours every row of dgvFirst on each repaint, using the same rules as
        /// dgvFourth_RowsAdded. A preCloseData changed by a stock switch therefore shows at the
        /// next paint.
        /// </summary>
        private void dgvFirst_Paint(object sender, PaintEventArgs e)
        {
            if (dgvFirst.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;
            for (int i = 0; i < dgvFirst.Rows.Count; i++)
            {
                decimal price = 0;
                // Appending "" turns a null cell value into an empty string, so missing direction
                // or arrow text compares as text instead of throwing.
                string direction = dgvFirst.Rows[i].Cells["direction"].Value + "";
                string xiaosanjiao = dgvFirst.Rows[i].Cells["xiaosanjiao"].Value + "";
                // Convert.ToString of null gives an empty string, so a missing price is skipped
                // and price stays 0.
                if (!Convert.ToString(dgvFirst.Rows[i].Cells["price"].Value).Equals(""))
                {
                    // Parsing uses the current culture, matching the text written by string.Format
                    // in AsynTime_SendSuccess.
                    price = Convert.ToDecimal(dgvFirst.Rows[i].Cells["price"].Value);
                }

                // Only the exact texts "B" and "S" give red or green. Any other direction value,
                // whatever its source, paints the amount white.
                if (direction.Equals("B"))
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                // There is no else branch, so a blank arrow cell keeps whatever colour it already
                // had.
                if (xiaosanjiao.Equals("▲"))
                {
                    dgvFirst.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if(xiaosanjiao.Equals("▼"))
                {
                    dgvFirst.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                // Example: with preCloseData 10.00, a price of "10.05" is red, "9.98" is green and
                // "10.00" is white.
                if (price > preCloseData)
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Applies the dgvFirst_Paint rules to dgvSecond on each repaint.
        /// </summary>
        private void dgvSecond_Paint(object sender, PaintEventArgs e)
        {
            if (dgvSecond.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;
            for (int i = 0; i < dgvSecond.Rows.Count; i++)
            {
                decimal price = 0;
                string direction = dgvSecond.Rows[i].Cells["direction"].Value + "";
                string xiaosanjiao = dgvSecond.Rows[i].Cells["xiaosanjiao"].Value + "";
                if (!Convert.ToString(dgvSecond.Rows[i].Cells["price"].Value).Equals(""))
                {
                    price = Convert.ToDecimal(dgvSecond.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvSecond.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvSecond.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                if (price > preCloseData)
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Applies the same colour rules to dgvThird on each repaint.
        /// </summary>
        private void dgvThird_Paint(object sender, PaintEventArgs e)
        {
            if (dgvThird.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;
            for (int i = 0; i < dgvThird.Rows.Count; i++)
            {
                decimal price = 0;
                string direction = dgvThird.Rows[i].Cells["direction"].Value + "";
                string xiaosanjiao = dgvThird.Rows[i].Cells["xiaosanjiao"].Value + "";
                if (!Convert.ToString(dgvThird.Rows[i].Cells["price"].Value).Equals(""))
                {
                    price = Convert.ToDecimal(dgvThird.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvThird.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvThird.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                // Prices equal to preCloseData are painted white, and so are rows with no price
                // when preCloseData is 0.
                if (price > preCloseData)
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Uses the same key handling as dgvFirst_KeyDown, so Escape, Page Up and Page Down work
        /// while dgvSecond has focus.
        /// </summary>
        private void dgvSecond_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    // Whatever getFenBiDT returns replaces listDT. From then on, live ticks follow
                    // the branch chosen by its Count.
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        // Listeners run after this form has already reloaded its grids for the new
                        // stock.
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    // The previous close is refreshed together with the code, so the next repaint
                    // colours prices against the new stock's baseline.
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Same key handling again, for when dgvThird has focus.
        /// </summary>
        private void dgvThird_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    // nowPageCount is 1 here, so this loads page index 0.
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Same key handling for when dgvFourth has focus.
        /// </summary>
        private void dgvFourth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        // The event is invoked synchronously, so the subscribers' handlers finish
                        // before this method returns.
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                // An empty id leaves the stock, page and data as they were, but the key is still
                // forwarded below.
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Recolours every row, not only the added ones, after each addition. Amount is red for B,
        /// green for S and white otherwise. The arrow is red for ▲ and green for ▼. Price is red
        /// above the previous close, green below it and white when equal.
        /// </summary>
        private void dgvFourth_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgvFourth.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;
            // Every row is recoloured on each RowsAdded event, so the cost grows with the row
            // count. A full grid of nowRow rows is recoloured for each added tick.
            for (int i = 0; i < dgvFourth.Rows.Count; i++)
            {
                decimal price = 0;
                string direction = dgvFourth.Rows[i].Cells["direction"].Value + "";
                string xiaosanjiao = dgvFourth.Rows[i].Cells["xiaosanjiao"].Value + "";
                // An empty price is treated as 0 for colouring, so it shows green whenever the
                // previous close is positive.
                if (!Convert.ToString(dgvFourth.Rows[i].Cells["price"].Value).Equals(""))
                {
                    // This is the same culture-dependent parse used by the paint handlers.
                    price = Convert.ToDecimal(dgvFourth.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvFourth.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvFourth.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFourth.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvFourth.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvFourth.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                if (price > preCloseData)
                {
                    dgvFourth.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvFourth.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFourth.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Colours dgvThird's rows with the same rules as dgvFourth_RowsAdded whenever rows are
        /// added to it.
        /// </summary>
        private void dgvThird_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgvThird.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;

            for (int i = 0; i < dgvThird.Rows.Count; i++)
            {
                decimal price = 0;
                // Value.ToString() is used here, unlike the "+ \"\"" form in dgvFourth_RowsAdded,
                // so these cells are expected to be non-null.
                string direction = dgvThird.Rows[i].Cells["direction"].Value.ToString();
                // DBNull.Value converts to an empty string, so bound cells holding no value
                // compare as text and match neither "B", "S" nor an arrow.
                string xiaosanjiao = dgvThird.Rows[i].Cells["xiaosanjiao"].Value.ToString();
                if (!Convert.ToString(dgvThird.Rows[i].Cells["price"].Value).Equals(""))
                {
                    price = Convert.ToDecimal(dgvThird.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvThird.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvThird.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvThird.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                // preCloseData is read when the event fires, so it reflects the stock selected at
                // that moment.
                if (price > preCloseData)
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvThird.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Applies the same colouring to dgvSecond when rows are added to it.
        /// </summary>
        private void dgvSecond_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgvSecond.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;

            for (int i = 0; i < dgvSecond.Rows.Count; i++)
            {
                decimal price = 0;
                string direction = dgvSecond.Rows[i].Cells["direction"].Value.ToString();
                string xiaosanjiao = dgvSecond.Rows[i].Cells["xiaosanjiao"].Value.ToString();
                if (!Convert.ToString(dgvSecond.Rows[i].Cells["price"].Value).Equals(""))
                {
                    price = Convert.ToDecimal(dgvSecond.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvSecond.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvSecond.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvSecond.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                if (price > preCloseData)
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvSecond.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Applies the same colouring to dgvFirst when rows are added to it; dgvFirst_Paint applies
        /// the same rules again on repaint.
        /// </summary>
        private void dgvFirst_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgvFirst.Rows.Count <= 0)
            {
                return;
            }

            DataRow row = null;
            for (int i = 0; i < dgvFirst.Rows.Count; i++)
            {
                decimal price = 0;
                string direction = dgvFirst.Rows[i].Cells["direction"].Value.ToString();
                string xiaosanjiao = dgvFirst.Rows[i].Cells["xiaosanjiao"].Value.ToString();
                if (!Convert.ToString(dgvFirst.Rows[i].Cells["price"].Value).Equals(""))
                {
                    price = Convert.ToDecimal(dgvFirst.Rows[i].Cells["price"].Value);
                }

                if (direction.Equals("B"))
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.Red;
                }
                else if (direction.Equals("S"))
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFirst.Rows[i].Cells["amount"].Style.ForeColor = Color.White;
                }

                if (xiaosanjiao.Equals("▲"))
                {
                    dgvFirst.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Red;
                }
                else if (xiaosanjiao.Equals("▼"))
                {
                    dgvFirst.Rows[i].Cells["xiaosanjiao"].Style.ForeColor = Color.Green;
                }

                if (price > preCloseData)
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.Red;
                }
                else if (price < preCloseData)
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.Green;
                }
                else
                {
                    dgvFirst.Rows[i].Cells["price"].Style.ForeColor = Color.White;
                }
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            // The page number is decremented only above 1, but the data reload below runs on every
            // click.
            if (nowPageCount > 1)
            {
                // Example: on page 3 of 3, a click gives page 2 and the label "(2/3)", enables
                // Next, and the reload below fetches page index 1.
                nowPageCount--;
                lbPageCount.Text = "(" + nowPageCount + "/" + GlobalData.pageCount + ")";
                // Moving back always leaves a later page, so Next is enabled here.
                btnNext.ForeColor = Color.Red;
                btnNext.Enabled = true;
            }

            // The button is disabled once page 1 is reached, so it cannot go below the first page.
            if (nowPageCount <= 1)
            {
                btnBefore.ForeColor = Color.FromArgb(153, 153, 153);
                btnBefore.Enabled = false;
            }

            // The table list is replaced wholesale from the loader for the new page; initDataTable
            // rebinds all four grids.
            listDT = null;
            // Once nowPageCount is below pageCount, AsynTime_SendSuccess returns early, so live
            // ticks stop reaching the grids until the last page is shown again.
            listDT = GlobalData.getFenBiDT(code, nowPageCount - 1);
            // Only the grids are rebuilt; the header count set by initOtherControl is left as it
            // was.
            initDataTable();

            
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The page number never goes past GlobalData.pageCount. At the last page, Next is
            // disabled and live appending resumes.
            if (nowPageCount < GlobalData.pageCount)
            {
                // Example: on page 2 of 3, a click gives page 3 and the label "(3/3)", enables
                // Previous, disables Next below, and the reload fetches page index 2.
                nowPageCount++;
                lbPageCount.Text = "(" + nowPageCount + "/" + GlobalData.pageCount + ")";
                // Moving forward always leaves an earlier page, so Previous is enabled here.
                btnBefore.ForeColor = Color.Red;
                btnBefore.Enabled = true;
            }

            if (nowPageCount >= GlobalData.pageCount)
            {
                // With pageCount 1, the check above fails and this disables Next at once, while
                // the reload below still runs.
                btnNext.ForeColor = Color.FromArgb(153, 153, 153);
                btnNext.Enabled = false;
            }

            listDT = null;
            // Loads the 0-based page index for the current code.
            listDT = GlobalData.getFenBiDT(code, nowPageCount - 1);
            // On the last page, later ticks append to listDT[0] of the list just loaded.
            initDataTable();

           
        }

        /// <summary>
        /// The buttons handle the same keys as the grids, so stock switching works wherever focus
        /// sits.
        /// </summary>
        private void btnBefore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                // Same stock switching as the grid handlers, for when the Previous button has
                // focus.
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        // Forwarding happens after the reload, so listeners act on a form that
                        // already shows the new stock.
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
           
        }

        /// <summary>
        /// Same handling again, for when the Next button has focus.
        /// </summary>
        private void btnNext_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GlobalData.isShowFenBi = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Next)
            {
                //下一个代码
                string stockId = GlobalData.getNextStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    // initOtherControl reads dataCunt and pageCount from GlobalData after the
                    // load, so the labels follow whatever those values hold at that point.
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }
            else if (e.KeyCode == Keys.Prior)
            {
                //上一个代码
                string stockId = GlobalData.getBeforeStockId(code);
                if (stockId != "")
                {
                    code = stockId;
                    preCloseData = GlobalData.getPreCloseData(code);

                    //页码重置
                    nowPageCount = 1;

                    //数据重置
                    listDT = null;
                    listDT = GlobalData.getFenBiDT(stockId, nowPageCount - 1);
                    initDataTable();
                    initOtherControl();
                }

                //传值代码
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    if (keyBoardSendCodeTime != null)
                    {
                        keyBoardSendCodeTime(null, e);
                    }
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    if (keyBoardSendCodeKLine != null)
                    {
                        keyBoardSendCodeKLine(null, e);
                    }
                }
                return;
            }

          
        }

        /// <summary>
        /// The close button clears the same flag as Escape. FormClosed clears it again, so closing
        /// by any route leaves it false.
        /// </summary>
        private void hsButton3_Click(object sender, EventArgs e)
        {
            GlobalData.isShowFenBi = false;
            this.Close();
        }

        /// <summary>
        /// Swaps in the hover image. MouseLeave restores the normal image.
        /// </summary>
        private void hsButton3_MouseHover(object sender, EventArgs e)
        {
            // MouseHover is raised after the pointer rests on the button, not when it enters, so
            // the image swap comes with a short delay.
            hsButton3.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.zx_close_1;
        }

        private void hsButton3_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image whenever the pointer leaves, even if the hover image was
            // never shown.
            hsButton3.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.zx_close;
        }

        //窗体关闭时，状态改为false
        private void TickDirecForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This handler covers closes that do not pass through the key or button handlers, such
            // as closeForm.
            GlobalData.isShowFenBi = false;
        }

        /// <summary>
        /// Signature matches EventHandler, so it can be attached directly to another component's
        /// event.
        /// </summary>
        public void closeForm(object sender, EventArgs e)
        {
            // sender and e are ignored, so any event this is attached to closes the form.
            this.Close();
        }

        /// <summary>
        /// Only the border is drawn here; the child controls paint the rest of the surface.
        /// </summary>
        private void TickDirecForm_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel border of the same colour on all four sides, over the whole form
            // rectangle, because the form's border and ControlBox are reduced.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(e.Graphics, rect,
               Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(189, 71, 69), 1, ButtonBorderStyle.Solid);
        }
    }
}

namespace Alnonex.Framework.AddIns
{
    partial class UCQuoteEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Alnonex.Framework.Quote.KLineChart kLineChart;
        public Alnonex.Framework.Quote.TimeLineChart timeLineChart;
        public Alnonex.Framework.Quote.StockInfoPanel stockInfoPanel;
        public Framework.EvviTor.hsPanel pnlKLine;
        public Framework.EvviTor.hsPanel pnlStockInfo;
        public Framework.EvviTor.hsPanel pnlTimeLine;
        public string KLineOrTimeLine = "";//标识当前显示的页面
        public Framework.EvviTor.hsSplitContainer hsSplitContainer1;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlKLine = new Alnonex.Framework.EvviTor.hsPanel();
            this.kLineChart = new Alnonex.Framework.Quote.KLineChart();
            this.pnlStockInfo = new Alnonex.Framework.EvviTor.hsPanel();
            this.stockInfoPanel = new Alnonex.Framework.Quote.StockInfoPanel();
            this.pnlTimeLine = new Alnonex.Framework.EvviTor.hsPanel();
            this.timeLineChart = new Alnonex.Framework.Quote.TimeLineChart();
            this.hsSplitContainer1 = new Alnonex.Framework.EvviTor.hsSplitContainer();
            this.pnlKLine.SuspendLayout();
            this.pnlStockInfo.SuspendLayout();
            this.pnlTimeLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).BeginInit();
            this.hsSplitContainer1.Panel1.SuspendLayout();
            this.hsSplitContainer1.Panel2.SuspendLayout();
            this.hsSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlKLine
            // 
            this.pnlKLine.Controls.Add(this.kLineChart);
            this.pnlKLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKLine.Location = new System.Drawing.Point(0, 0);
            this.pnlKLine.Name = "pnlKLine";
            this.pnlKLine.Size = new System.Drawing.Size(252, 465);
            this.pnlKLine.TabIndex = 0;
            // 
            // kLineChart
            // 
            this.kLineChart.BackColor = System.Drawing.Color.Black;
            this.kLineChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kLineChart.H5 = null;
            this.kLineChart.Location = new System.Drawing.Point(0, 0);
            this.kLineChart.Name = "kLineChart";
            this.kLineChart.Size = new System.Drawing.Size(252, 465);
            this.kLineChart.StockCode = "";
            this.kLineChart.TabIndex = 0;
            this.kLineChart.Text = "kLineChart1";
            this.kLineChart.Click += new System.EventHandler(kLineChart_Click);
            this.kLineChart.DoubleClick += new System.EventHandler(kLineChart_DoubleClick);
            // 
            // pnlStockInfo
            // 
            this.pnlStockInfo.AutoScroll = true;
            this.pnlStockInfo.Controls.Add(this.stockInfoPanel);
            this.pnlStockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStockInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlStockInfo.MinimumSize = new System.Drawing.Size(120, 0);
            this.pnlStockInfo.Name = "pnlStockInfo";
            this.pnlStockInfo.Size = new System.Drawing.Size(217, 465);
            this.pnlStockInfo.TabIndex = 1;
            // 
            // stockInfoPanel
            // 
            this.stockInfoPanel.AutoScroll = true;
            this.stockInfoPanel.BackColor = System.Drawing.Color.Black;
            this.stockInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stockInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.stockInfoPanel.MinimumSize = new System.Drawing.Size(120, 0);
            this.stockInfoPanel.Name = "stockInfoPanel";
            this.stockInfoPanel.Size = new System.Drawing.Size(217, 465);
            this.stockInfoPanel.TabIndex = 0;
            this.stockInfoPanel.Text = "stockInfoPanel1";
            this.stockInfoPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.stockInfoPanel_DoubleClick);
            // 
            // pnlTimeLine
            // 
            this.pnlTimeLine.Controls.Add(this.timeLineChart);
            this.pnlTimeLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTimeLine.Location = new System.Drawing.Point(252, 0);
            this.pnlTimeLine.Name = "pnlTimeLine";
            this.pnlTimeLine.Size = new System.Drawing.Size(219, 465);
            this.pnlTimeLine.TabIndex = 2;
            // 
            // timeLineChart
            // 
            this.timeLineChart.BackColor = System.Drawing.Color.Black;
            this.timeLineChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeLineChart.H5 = null;
            this.timeLineChart.Location = new System.Drawing.Point(0, 0);
            this.timeLineChart.Name = "timeLineChart";
            this.timeLineChart.Size = new System.Drawing.Size(219, 465);
            this.timeLineChart.StockCode = "";
            this.timeLineChart.TabIndex = 0;
            this.timeLineChart.Text = "timeLineChart1";
            this.timeLineChart.Click += new System.EventHandler(timeLineChart_Click);
            this.timeLineChart.DoubleClick += new System.EventHandler(timeLineChart_DoubleClick);
            // 
            // hsSplitContainer1
            // 
            this.hsSplitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),((int)(((byte)(64)))),((int)(((byte)(64)))));
            this.hsSplitContainer1.CustomTheme = false;
            this.hsSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.hsSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.hsSplitContainer1.Name = "hsSplitContainer1";
            // 
            // hsSplitContainer1.Panel1
            // 
            this.hsSplitContainer1.Panel1.Controls.Add(this.pnlKLine);
            this.hsSplitContainer1.Panel1.Controls.Add(this.pnlTimeLine);
            // 
            // hsSplitContainer1.Panel2
            // 
            this.hsSplitContainer1.Panel2.AutoScroll = true;
            this.hsSplitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),((int)(((byte)(64)))),((int)(((byte)(64)))));
            this.hsSplitContainer1.Panel2.Controls.Add(this.pnlStockInfo);
            this.hsSplitContainer1.Panel2MinSize = 130;
            this.hsSplitContainer1.Size = new System.Drawing.Size(689, 465);
            this.hsSplitContainer1.SplitterDistance = 471;
            this.hsSplitContainer1.SplitterWidth = 1;
            this.hsSplitContainer1.TabIndex = 0;
            // 
            // UCQuoteEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsSplitContainer1);
            this.Name = "UCQuoteEx";
            this.Size = new System.Drawing.Size(689, 465);
            this.pnlKLine.ResumeLayout(false);
            this.pnlStockInfo.ResumeLayout(false);
            this.pnlTimeLine.ResumeLayout(false);
            this.hsSplitContainer1.Panel1.ResumeLayout(false);
            this.hsSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).EndInit();
            this.hsSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

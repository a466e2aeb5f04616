/*
 * A dialog that lets the user pick a stock from a local SQLite database and passes its name and
 * code to the KLineChart given at construction. On load it centres itself, lists the columns of
 * StockCategory as categories, and fills the stock list. Choosing a category reloads the stock
 * list from that column. In the owner-drawn stock list, the selected entry shows the rmb_mo image
 * and all others use rmb. OK looks the chosen name up in StockCollection and sets
 * SuperposingStockName and SuperposingStockCode on the chart before closing, while Cancel just
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public class StockOptionForm : Form
    {
        private KLineChart kLineChart;
        public StockOptionForm(KLineChart _kLineChart)
        {
            InitializeComponent();
            this.kLineChart = _kLineChart;
        }

        #region 事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Centres the form on the primary screen's working area using integer division. For
            // example, a 1920-wide area and a 547-wide form give Left = 960 - 273 = 687.
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            // Order matters here. LoadStockCategory selects index 0, which fires the category
            // handler and fills the stock list, and LoadInitStock then clears and refills it from
            // one fixed column.
            LoadStockCategory();
            LoadInitStock();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no stock selected, the click does nothing and the form stays open.
            if (listBoxExStock.SelectedItem == null)
                return;
            SQLiteDataHandler sdh = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
            string sql = "Select StockCode From StockCollection Where StockName = @StockName";
            List<System.Data.SQLite.SQLiteParameter> parameters = new List<System.Data.SQLite.SQLiteParameter>();
            parameters.Add(new System.Data.SQLite.SQLiteParameter("@StockName", this.listBoxExStock.SelectedItem.ToString()));

            using (System.Data.SQLite.SQLiteDataReader sdr = sdh.ExecuteReader(sql, parameters))
            {
                // If no StockCollection row has that name, the method returns before closing and
                // the chart is left untouched.
                if (!sdr.Read())
                {
                    return;
                }
                this.kLineChart.SuperposingStockName = this.listBoxExStock.SelectedItem.ToString();
                this.kLineChart.SuperposingStockCode = sdr[0].ToString();
            }
            this.Close();
        }

        private void listBoxExStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every unselected item is reset to rmb before the selected one gets rmb_mo, so only
            // one item carries the highlight image.
            foreach (ListBoxExItem item in this.listBoxExStock.Items)
            {
                if (this.listBoxExStock.Items.IndexOf(item) != this.listBoxExStock.SelectedIndex)
                {
                    item.Image = Quote.Properties.Resources.rmb;
                }
            }
            (this.listBoxExStock.SelectedItem as ListBoxExItem).Image = Quote.Properties.Resources.rmb_mo;
            // Repaints the owner-drawn list with the new images.
            this.listBoxExStock.Refresh();
        }

        private void listBoxStockCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listBoxExStock.Items.Clear();
            SQLiteDataHandler sdh = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
            // The chosen category is a column name, and doubling any ']' keeps it inside the
            // bracketed identifier.
            string sql = "Select [" + this.listBoxStockCategory.SelectedItem.ToString().Replace("]", "]]") + "] From StockCategory";

            using (System.Data.SQLite.SQLiteDataReader sdr = sdh.ExecuteReader(sql, null))
            {
                while (sdr.Read())
                {
                    // Empty values are skipped, so a category lists only its non-empty cells.
                    if (Convert.ToString(sdr[0]) == "")
                    {
                        continue;
                    }
                    ListBoxExItem item = new ListBoxExItem();
                    item.Text = Convert.ToString(sdr[0]);
                    item.Image = Quote.Properties.Resources.rmb;
                    this.listBoxExStock.Items.Add(item);
                }
                // When any stocks were loaded, the first one is selected and highlighted.
                if (this.listBoxExStock.Items.Count > 0)
                {
                    this.listBoxExStock.SelectedItem = this.listBoxExStock.Items[0];
                    (this.listBoxExStock.SelectedItem as ListBoxExItem).Image = Quote.Properties.Resources.rmb_mo;
                }
            }
        }

        #endregion

        #region 业务逻辑
        private void LoadStockCategory()
        {
            int count = 0;
            SQLiteDataHandler sdh = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
            string sql = "Select * From StockCategory";

            using (System.Data.SQLite.SQLiteDataReader sdr = sdh.ExecuteReader(sql, null))
            {
                count = sdr.FieldCount;
            }
            // Splits the list height evenly among the categories. With a 301-pixel list and 7
            // columns, each row is 43 pixels.
            this.listBoxStockCategory.ItemHeight = this.listBoxStockCategory.Height / count;
            for (int i = 0; i < count; i++)
            {
                using (System.Data.SQLite.SQLiteDataReader sdr = sdh.ExecuteReader(sql, null))
                {
                    this.listBoxStockCategory.Items.Add(sdr.GetName(i));
                }
            }
            // Selecting index 0 raises SelectedIndexChanged, which loads that column's stocks.
            this.listBoxStockCategory.SelectedIndex = 0;
        }

        private void LoadInitStock()
        {
            this.listBoxExStock.Items.Clear();
            SQLiteDataHandler sdh = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
            // Reads one fixed, named column. Unlike the category handler, this method does not
            // skip empty values.
            string sql = "Select [上证指数] From StockCategory";

            using (System.Data.SQLite.SQLiteDataReader sdr = sdh.ExecuteReader(sql, null))
            {
                while (sdr.Read())
                {
                    ListBoxExItem item = new ListBoxExItem();
                    item.Text = Convert.ToString(sdr[0]);
                    item.Image = Quote.Properties.Resources.rmb;
                    this.listBoxExStock.Items.Add(item);
                }
                if (this.listBoxExStock.Items.Count > 0)
                {
                    this.listBoxExStock.SelectedItem = this.listBoxExStock.Items[0];
                    (this.listBoxExStock.SelectedItem as ListBoxExItem).Image = Quote.Properties.Resources.rmb_mo;
                }
            }
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStockCategory = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.listBoxStockCategory = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listBoxExStock = new ListBoxExControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer1.Panel2.Controls.Add(this.buttonOK);
            this.splitContainer1.Size = new System.Drawing.Size(541, 363);
            this.splitContainer1.SplitterDistance = 333;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.lblStockCategory);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(541, 333);
            this.splitContainer2.SplitterDistance = 27;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(149, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择股票";
            // 
            // lblStockCategory
            // 
            this.lblStockCategory.AutoSize = true;
            this.lblStockCategory.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStockCategory.Location = new System.Drawing.Point(1, 7);
            this.lblStockCategory.Name = "lblStockCategory";
            this.lblStockCategory.Size = new System.Drawing.Size(91, 14);
            this.lblStockCategory.TabIndex = 0;
            this.lblStockCategory.Text = "选择股票类别";
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.listBoxStockCategory);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.listBoxExStock);
            this.splitContainer3.Size = new System.Drawing.Size(541, 305);
            this.splitContainer3.SplitterDistance = 148;
            this.splitContainer3.TabIndex = 0;
            // 
            // listBoxStockCategory
            // 
            this.listBoxStockCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxStockCategory.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBoxStockCategory.FormattingEnabled = true;
            this.listBoxStockCategory.IntegralHeight = false;
            this.listBoxStockCategory.ItemHeight = 14;
            this.listBoxStockCategory.Location = new System.Drawing.Point(0, 0);
            this.listBoxStockCategory.Name = "listBoxStockCategory";
            this.listBoxStockCategory.Size = new System.Drawing.Size(144, 301);
            this.listBoxStockCategory.TabIndex = 0;
            this.listBoxStockCategory.SelectedIndexChanged += new System.EventHandler(this.listBoxStockCategory_SelectedIndexChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOK.Location = new System.Drawing.Point(382, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(60, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCancel.Location = new System.Drawing.Point(474, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(60, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // listBoxExStock
            // 
            this.listBoxExStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxExStock.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxExStock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBoxExStock.FormattingEnabled = true;
            this.listBoxExStock.ItemHeight = 12;
            this.listBoxExStock.Location = new System.Drawing.Point(0, 0);
            this.listBoxExStock.MultiColumn = true;
            this.listBoxExStock.Name = "listBoxExStock";
            this.listBoxExStock.Size = new System.Drawing.Size(385, 301);
            this.listBoxExStock.TabIndex = 1;
            this.listBoxExStock.SelectedIndexChanged += new System.EventHandler(this.listBoxExStock_SelectedIndexChanged);
            // 
            // StockOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 363);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StockOptionForm";
            this.Text = "选择股票";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region 私有变量
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Label label1;
        private Label lblStockCategory;
        private SplitContainer splitContainer3;
        private ListBox listBoxStockCategory;
        private Button buttonOK;
        private ListBoxExControl listBoxExStock;
        private Button buttonCancel;
        #endregion
    }
}

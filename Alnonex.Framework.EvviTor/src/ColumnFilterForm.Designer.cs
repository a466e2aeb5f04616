namespace Alnonex.Framework.EvviTor
{
    partial class ColumnFilterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.btnToggle = new Alnonex.Framework.EvviTor.hsButton();
            this.lblCol = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnCancel = new Alnonex.Framework.EvviTor.hsButton();
            this.btnOk = new Alnonex.Framework.EvviTor.hsButton();
            this.pnlAdv = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsSplitContainer1 = new Alnonex.Framework.EvviTor.hsSplitContainer();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlEditors = new Alnonex.Framework.EvviTor.hsPanel();
            this.pnlBasic = new Alnonex.Framework.EvviTor.hsPanel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.hsPanel1.SuspendLayout();
            this.pnlAdv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).BeginInit();
            this.hsSplitContainer1.Panel1.SuspendLayout();
            this.hsSplitContainer1.Panel2.SuspendLayout();
            this.hsSplitContainer1.SuspendLayout();
            this.pnlBasic.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.btnToggle);
            this.hsPanel1.Controls.Add(this.lblCol);
            this.hsPanel1.LayoutCol = 2;
            this.hsPanel1.LayoutInterval = 8;
            this.hsPanel1.LayoutLeft = 20;
            this.hsPanel1.LayoutTop = 15;
            this.hsPanel1.Location = new System.Drawing.Point(0, 3);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(277, 50);
            this.hsPanel1.TabIndex = 11;
            // 
            // btnToggle
            // 
            this.btnToggle.CommandType = Alnonex.Framework.EvviTor.HSButton_CommandType.Other;
            this.btnToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnToggle.Location = new System.Drawing.Point(188, 20);
            this.btnToggle.Name = "btnToggle";
            this.btnToggle.Size = new System.Drawing.Size(75, 23);
            this.btnToggle.TabIndex = 1;
            this.btnToggle.TagEx = null;
            this.btnToggle.Text = "高级...";
            this.btnToggle.UseVisualStyleBackColor = true;
            this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // lblCol
            // 
            this.lblCol.AutoSize = true;
            this.lblCol.Location = new System.Drawing.Point(3, 6);
            this.lblCol.Name = "lblCol";
            this.lblCol.Size = new System.Drawing.Size(71, 12);
            this.lblCol.TabIndex = 0;
            this.lblCol.Text = "过滤列：{0}";
            // 
            // btnCancel
            // 
            this.btnCancel.CommandType = Alnonex.Framework.EvviTor.HSButton_CommandType.Other;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(188, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TagEx = null;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.CommandType = Alnonex.Framework.EvviTor.HSButton_CommandType.Other;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(98, 353);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.TagEx = null;
            this.btnOk.Text = "确定";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlAdv
            // 
            this.pnlAdv.Controls.Add(this.hsSplitContainer1);
            this.pnlAdv.LayoutCol = 2;
            this.pnlAdv.LayoutInterval = 8;
            this.pnlAdv.LayoutLeft = 20;
            this.pnlAdv.LayoutTop = 15;
            this.pnlAdv.Location = new System.Drawing.Point(1, 55);
            this.pnlAdv.Name = "pnlAdv";
            this.pnlAdv.Size = new System.Drawing.Size(262, 296);
            this.pnlAdv.TabIndex = 10;
            this.pnlAdv.Visible = false;
            // 
            // hsSplitContainer1
            // 
            this.hsSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.hsSplitContainer1.Name = "hsSplitContainer1";
            this.hsSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // hsSplitContainer1.Panel1
            // 
            this.hsSplitContainer1.Panel1.Controls.Add(this.hsLabel1);
            // 
            // hsSplitContainer1.Panel2
            // 
            this.hsSplitContainer1.Panel2.Controls.Add(this.pnlEditors);
            this.hsSplitContainer1.Size = new System.Drawing.Size(262, 296);
            this.hsSplitContainer1.SplitterDistance = 26;
            this.hsSplitContainer1.TabIndex = 0;
            // 
            // hsLabel1
            // 
            this.hsLabel1.Location = new System.Drawing.Point(3, 1);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Size = new System.Drawing.Size(42, 17);
            this.hsLabel1.TabIndex = 6;
            this.hsLabel1.Text = "条件:";
            // 
            // pnlEditors
            // 
            this.pnlEditors.CustomTheme = false;
            this.pnlEditors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditors.LayoutCol = 1;
            this.pnlEditors.LayoutInterval = 8;
            this.pnlEditors.LayoutLeft = 0;
            this.pnlEditors.LayoutTop = 0;
            this.pnlEditors.Location = new System.Drawing.Point(0, 0);
            this.pnlEditors.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEditors.Name = "pnlEditors";
            this.pnlEditors.Size = new System.Drawing.Size(262, 266);
            this.pnlEditors.TabIndex = 0;
            // 
            // pnlBasic
            // 
            this.pnlBasic.Controls.Add(this.checkedListBox1);
            this.pnlBasic.LayoutCol = 2;
            this.pnlBasic.LayoutInterval = 8;
            this.pnlBasic.LayoutLeft = 20;
            this.pnlBasic.LayoutTop = 15;
            this.pnlBasic.Location = new System.Drawing.Point(1, 55);
            this.pnlBasic.Name = "pnlBasic";
            this.pnlBasic.Size = new System.Drawing.Size(266, 293);
            this.pnlBasic.TabIndex = 1;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(266, 293);
            this.checkedListBox1.TabIndex = 0;
            // 
            // ColumnFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(267, 383);
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlBasic);
            this.Controls.Add(this.pnlAdv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnFilterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "列值过滤器";
            this.Load += new System.EventHandler(this.ColumnFilterForm_Load);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.pnlAdv.ResumeLayout(false);
            this.hsSplitContainer1.Panel1.ResumeLayout(false);
            this.hsSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).EndInit();
            this.hsSplitContainer1.ResumeLayout(false);
            this.pnlBasic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Alnonex.Framework.EvviTor.hsLabel lblCol;
        private Alnonex.Framework.EvviTor.hsButton btnToggle;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        private Alnonex.Framework.EvviTor.hsButton btnCancel;
        private Alnonex.Framework.EvviTor.hsButton btnOk;
        private Alnonex.Framework.EvviTor.hsPanel pnlBasic;
        private Alnonex.Framework.EvviTor.hsPanel pnlAdv;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel1;
        private Alnonex.Framework.EvviTor.hsSplitContainer hsSplitContainer1;
        private Alnonex.Framework.EvviTor.hsPanel pnlEditors;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
    }
}

namespace Alnonex.Framework.AddIns
{
    partial class TickDirecForm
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
        /// * 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.hsToolTip1 = new Alnonex.Framework.EvviTor.hsToolTip();
            this.hsButton3 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsPanel2 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsPanel6 = new Alnonex.Framework.EvviTor.hsPanel();
            this.dgvFourth = new System.Windows.Forms.DataGridView();
            this.hsPanel5 = new Alnonex.Framework.EvviTor.hsPanel();
            this.dgvThird = new System.Windows.Forms.DataGridView();
            this.hsPanel4 = new Alnonex.Framework.EvviTor.hsPanel();
            this.dgvSecond = new System.Windows.Forms.DataGridView();
            this.hsPanel3 = new Alnonex.Framework.EvviTor.hsPanel();
            this.dgvFirst = new System.Windows.Forms.DataGridView();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsFlowLayoutPanel1 = new Alnonex.Framework.EvviTor.hsFlowLayoutPanel();
            this.hsPanel7 = new Alnonex.Framework.EvviTor.hsPanel();
            this.btnBefore = new Alnonex.Framework.EvviTor.hsButton();
            this.btnNext = new Alnonex.Framework.EvviTor.hsButton();
            this.lbPageCount = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsPanel2.SuspendLayout();
            this.hsPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFourth)).BeginInit();
            this.hsPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvThird)).BeginInit();
            this.hsPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecond)).BeginInit();
            this.hsPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirst)).BeginInit();
            this.hsPanel1.SuspendLayout();
            this.hsFlowLayoutPanel1.SuspendLayout();
            this.hsPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsToolTip1
            // 
            this.hsToolTip1.TagEx = null;
            // 
            // hsButton3
            // 
            this.hsButton3.BackColor = System.Drawing.Color.Transparent;
            this.hsButton3.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.zx_close;
            this.hsButton3.CustomTheme = false;
            this.hsButton3.FlatAppearance.BorderSize = 0;
            this.hsButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.hsButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.hsButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButton3.Location = new System.Drawing.Point(291, 1);
            this.hsButton3.Name = "hsButton3";
            this.hsButton3.Size = new System.Drawing.Size(19, 20);
            this.hsButton3.TabIndex = 4;
            this.hsToolTip1.SetToolTip(this.hsButton3, "关闭");
            this.hsButton3.UseVisualStyleBackColor = false;
            this.hsButton3.Click += new System.EventHandler(this.hsButton3_Click);
            this.hsButton3.MouseLeave += new System.EventHandler(this.hsButton3_MouseLeave);
            this.hsButton3.MouseHover += new System.EventHandler(this.hsButton3_MouseHover);
            // 
            // hsPanel2
            // 
            this.hsPanel2.BackColor = System.Drawing.Color.Black;
            this.hsPanel2.Controls.Add(this.hsPanel6);
            this.hsPanel2.Controls.Add(this.hsPanel5);
            this.hsPanel2.Controls.Add(this.hsPanel4);
            this.hsPanel2.Controls.Add(this.hsPanel3);
            this.hsPanel2.CustomTheme = false;
            this.hsPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel2.Location = new System.Drawing.Point(0, 25);
            this.hsPanel2.Name = "hsPanel2";
            this.hsPanel2.Size = new System.Drawing.Size(1024, 599);
            this.hsPanel2.TabIndex = 2;
            // 
            // hsPanel6
            // 
            this.hsPanel6.Controls.Add(this.dgvFourth);
            this.hsPanel6.CustomTheme = false;
            this.hsPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel6.Location = new System.Drawing.Point(840, 0);
            this.hsPanel6.Name = "hsPanel6";
            this.hsPanel6.Size = new System.Drawing.Size(280, 599);
            this.hsPanel6.TabIndex = 3;
            // 
            // dgvFourth
            // 
            this.dgvFourth.AllowUserToAddRows = false;
            this.dgvFourth.AllowUserToDeleteRows = false;
            this.dgvFourth.AllowUserToResizeColumns = false;
            this.dgvFourth.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.dgvFourth.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFourth.BackgroundColor = System.Drawing.Color.Black;
            this.dgvFourth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFourth.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvFourth.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFourth.ColumnHeadersVisible = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFourth.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFourth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFourth.Location = new System.Drawing.Point(0, 0);
            this.dgvFourth.Name = "dgvFourth";
            this.dgvFourth.ReadOnly = true;
            this.dgvFourth.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvFourth.RowHeadersVisible = false;
            this.dgvFourth.RowHeadersWidth = 90;
            this.dgvFourth.RowTemplate.Height = 23;
            this.dgvFourth.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvFourth.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFourth.Size = new System.Drawing.Size(280, 599);
            this.dgvFourth.TabIndex = 2;
            this.dgvFourth.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvFourth_RowsAdded);
            this.dgvFourth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFourth_KeyDown);
            // 
            // hsPanel5
            // 
            this.hsPanel5.Controls.Add(this.dgvThird);
            this.hsPanel5.CustomTheme = false;
            this.hsPanel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel5.Location = new System.Drawing.Point(560, 0);
            this.hsPanel5.Name = "hsPanel5";
            this.hsPanel5.Size = new System.Drawing.Size(280, 599);
            this.hsPanel5.TabIndex = 2;
            // 
            // dgvThird
            // 
            this.dgvThird.AllowUserToAddRows = false;
            this.dgvThird.AllowUserToDeleteRows = false;
            this.dgvThird.AllowUserToResizeColumns = false;
            this.dgvThird.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.dgvThird.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvThird.BackgroundColor = System.Drawing.Color.Black;
            this.dgvThird.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvThird.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvThird.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvThird.ColumnHeadersVisible = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvThird.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvThird.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvThird.Location = new System.Drawing.Point(0, 0);
            this.dgvThird.Name = "dgvThird";
            this.dgvThird.ReadOnly = true;
            this.dgvThird.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvThird.RowHeadersVisible = false;
            this.dgvThird.RowHeadersWidth = 90;
            this.dgvThird.RowTemplate.Height = 23;
            this.dgvThird.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvThird.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvThird.Size = new System.Drawing.Size(280, 599);
            this.dgvThird.TabIndex = 2;
            this.dgvThird.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvThird_RowsAdded);
            this.dgvThird.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvThird_KeyDown);
            // 
            // hsPanel4
            // 
            this.hsPanel4.Controls.Add(this.dgvSecond);
            this.hsPanel4.CustomTheme = false;
            this.hsPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel4.Location = new System.Drawing.Point(280, 0);
            this.hsPanel4.Name = "hsPanel4";
            this.hsPanel4.Size = new System.Drawing.Size(280, 599);
            this.hsPanel4.TabIndex = 1;
            // 
            // dgvSecond
            // 
            this.dgvSecond.AllowUserToAddRows = false;
            this.dgvSecond.AllowUserToDeleteRows = false;
            this.dgvSecond.AllowUserToResizeColumns = false;
            this.dgvSecond.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.dgvSecond.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvSecond.BackgroundColor = System.Drawing.Color.Black;
            this.dgvSecond.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSecond.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSecond.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSecond.ColumnHeadersVisible = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSecond.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSecond.Location = new System.Drawing.Point(0, 0);
            this.dgvSecond.Name = "dgvSecond";
            this.dgvSecond.ReadOnly = true;
            this.dgvSecond.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSecond.RowHeadersVisible = false;
            this.dgvSecond.RowHeadersWidth = 90;
            this.dgvSecond.RowTemplate.Height = 23;
            this.dgvSecond.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvSecond.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSecond.Size = new System.Drawing.Size(280, 599);
            this.dgvSecond.TabIndex = 1;
            this.dgvSecond.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvSecond_RowsAdded);
            this.dgvSecond.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSecond_KeyDown);
            // 
            // hsPanel3
            // 
            this.hsPanel3.Controls.Add(this.dgvFirst);
            this.hsPanel3.CustomTheme = false;
            this.hsPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel3.Location = new System.Drawing.Point(0, 0);
            this.hsPanel3.Name = "hsPanel3";
            this.hsPanel3.Size = new System.Drawing.Size(280, 599);
            this.hsPanel3.TabIndex = 0;
            // 
            // dgvFirst
            // 
            this.dgvFirst.AllowUserToAddRows = false;
            this.dgvFirst.AllowUserToDeleteRows = false;
            this.dgvFirst.AllowUserToResizeColumns = false;
            this.dgvFirst.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.dgvFirst.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvFirst.BackgroundColor = System.Drawing.Color.Black;
            this.dgvFirst.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFirst.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvFirst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFirst.ColumnHeadersVisible = false;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFirst.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFirst.Location = new System.Drawing.Point(0, 0);
            this.dgvFirst.Name = "dgvFirst";
            this.dgvFirst.ReadOnly = true;
            this.dgvFirst.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvFirst.RowHeadersVisible = false;
            this.dgvFirst.RowHeadersWidth = 90;
            this.dgvFirst.RowTemplate.Height = 23;
            this.dgvFirst.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvFirst.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFirst.Size = new System.Drawing.Size(280, 599);
            this.dgvFirst.TabIndex = 0;
            this.dgvFirst.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvFirst_RowsAdded);
            this.dgvFirst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFirst_KeyDown);
            // 
            // hsPanel1
            // 
            this.hsPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(32)))));
            this.hsPanel1.Controls.Add(this.hsFlowLayoutPanel1);
            this.hsPanel1.Controls.Add(this.hsLabel1);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel1.Location = new System.Drawing.Point(0, 0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(1024, 25);
            this.hsPanel1.TabIndex = 3;
            // 
            // hsFlowLayoutPanel1
            // 
            this.hsFlowLayoutPanel1.Controls.Add(this.hsPanel7);
            this.hsFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsFlowLayoutPanel1.Location = new System.Drawing.Point(692, 0);
            this.hsFlowLayoutPanel1.Name = "hsFlowLayoutPanel1";
            this.hsFlowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsFlowLayoutPanel1.Size = new System.Drawing.Size(332, 25);
            this.hsFlowLayoutPanel1.TabIndex = 1;
            // 
            // hsPanel7
            // 
            this.hsPanel7.Controls.Add(this.hsButton3);
            this.hsPanel7.Controls.Add(this.btnBefore);
            this.hsPanel7.Controls.Add(this.btnNext);
            this.hsPanel7.Controls.Add(this.lbPageCount);
            this.hsPanel7.Location = new System.Drawing.Point(16, 3);
            this.hsPanel7.Name = "hsPanel7";
            this.hsPanel7.Size = new System.Drawing.Size(313, 22);
            this.hsPanel7.TabIndex = 3;
            // 
            // btnBefore
            // 
            this.btnBefore.BackColor = System.Drawing.Color.Transparent;
            this.btnBefore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBefore.CustomTheme = false;
            this.btnBefore.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnBefore.FlatAppearance.BorderSize = 0;
            this.btnBefore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBefore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBefore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBefore.ForeColor = System.Drawing.Color.Red;
            this.btnBefore.Location = new System.Drawing.Point(30, 0);
            this.btnBefore.Name = "btnBefore";
            this.btnBefore.Size = new System.Drawing.Size(59, 23);
            this.btnBefore.TabIndex = 2;
            this.btnBefore.Text = "上一页";
            this.btnBefore.UseVisualStyleBackColor = false;
            this.btnBefore.Click += new System.EventHandler(this.btnBefore_Click);
            this.btnBefore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBefore_KeyDown);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.CustomTheme = false;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.Red;
            this.btnNext.Location = new System.Drawing.Point(99, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一页";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnNext_KeyDown);
            // 
            // lbPageCount
            // 
            this.lbPageCount.CustomTheme = false;
            this.lbPageCount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPageCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbPageCount.Location = new System.Drawing.Point(153, 4);
            this.lbPageCount.Name = "lbPageCount";
            this.lbPageCount.Size = new System.Drawing.Size(56, 17);
            this.lbPageCount.TabIndex = 0;
            this.lbPageCount.Text = "hsLabel2";
            this.lbPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel1
            // 
            this.hsLabel1.CustomTheme = false;
            this.hsLabel1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hsLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.hsLabel1.Location = new System.Drawing.Point(447, 1);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Size = new System.Drawing.Size(213, 23);
            this.hsLabel1.TabIndex = 0;
            this.hsLabel1.Text = "分时成交列表(34笔)";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TickDirecForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.ClientSize = new System.Drawing.Size(1024, 624);
            this.ControlBox = false;
            this.Controls.Add(this.hsPanel2);
            this.Controls.Add(this.hsPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TickDirecForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TickDirecForm_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TickDirecForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TickDirecForm_KeyDown);
            this.hsPanel2.ResumeLayout(false);
            this.hsPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFourth)).EndInit();
            this.hsPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvThird)).EndInit();
            this.hsPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecond)).EndInit();
            this.hsPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirst)).EndInit();
            this.hsPanel1.ResumeLayout(false);
            this.hsFlowLayoutPanel1.ResumeLayout(false);
            this.hsPanel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Alnonex.Framework.EvviTor.hsToolTip hsToolTip1;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel2;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel3;
        private System.Windows.Forms.DataGridView dgvFirst;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel1;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel5;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel4;
        private System.Windows.Forms.DataGridView dgvThird;
        private System.Windows.Forms.DataGridView dgvSecond;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel6;
        private System.Windows.Forms.DataGridView dgvFourth;
        private Alnonex.Framework.EvviTor.hsFlowLayoutPanel hsFlowLayoutPanel1;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel7;
        private Alnonex.Framework.EvviTor.hsButton btnBefore;
        private Alnonex.Framework.EvviTor.hsButton btnNext;
        private Alnonex.Framework.EvviTor.hsLabel lbPageCount;
        private Alnonex.Framework.EvviTor.hsButton hsButton3;
    }
}

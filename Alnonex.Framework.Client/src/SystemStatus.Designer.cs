namespace Alnonex.Framework.Client
{
    partial class SystemStatus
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.button_ok = new System.Windows.Forms.Button();
            this.button_qx = new System.Windows.Forms.Button();
            this.comboBoxHq = new System.Windows.Forms.ComboBox();
            this.label_ps = new System.Windows.Forms.Label();
            this.label_vs = new System.Windows.Forms.Label();
            this.label_tm = new System.Windows.Forms.Label();
            this.label_hq = new System.Windows.Forms.Label();
            this.label_lj = new System.Windows.Forms.Label();
            this.label_bb = new System.Windows.Forms.Label();
            this.label_sj = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTrade = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.hsLabel11 = new Alnonex.Framework.EvviTor.hsLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.button_ok.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ok.Location = new System.Drawing.Point(248, 269);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(80, 30);
            this.button_ok.TabIndex = 10;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_qx
            // 
            this.button_qx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.button_qx.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.button_qx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_qx.Location = new System.Drawing.Point(362, 269);
            this.button_qx.Name = "button_qx";
            this.button_qx.Size = new System.Drawing.Size(80, 30);
            this.button_qx.TabIndex = 11;
            this.button_qx.Text = "取消";
            this.button_qx.UseVisualStyleBackColor = false;
            this.button_qx.Click += new System.EventHandler(this.button_qx_Click);
            // 
            // comboBoxHq
            // 
            this.comboBoxHq.Enabled = false;
            this.comboBoxHq.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxHq.FormattingEnabled = true;
            this.comboBoxHq.Location = new System.Drawing.Point(117, 148);
            this.comboBoxHq.Name = "comboBoxHq";
            this.comboBoxHq.Size = new System.Drawing.Size(325, 20);
            this.comboBoxHq.TabIndex = 14;
            this.comboBoxHq.SelectedValueChanged += new System.EventHandler(this.comboBoxHq_SelectedValueChanged);
            // 
            // label_ps
            // 
            this.label_ps.AutoSize = true;
            this.label_ps.Font = new System.Drawing.Font("宋体", 10F);
            this.label_ps.Location = new System.Drawing.Point(32, 55);
            this.label_ps.Name = "label_ps";
            this.label_ps.Size = new System.Drawing.Size(77, 14);
            this.label_ps.TabIndex = 15;
            this.label_ps.Text = "程序路径：";
            // 
            // label_vs
            // 
            this.label_vs.AutoSize = true;
            this.label_vs.Font = new System.Drawing.Font("宋体", 10F);
            this.label_vs.Location = new System.Drawing.Point(32, 87);
            this.label_vs.Name = "label_vs";
            this.label_vs.Size = new System.Drawing.Size(77, 14);
            this.label_vs.TabIndex = 16;
            this.label_vs.Text = "版本信息：";
            // 
            // label_tm
            // 
            this.label_tm.AutoSize = true;
            this.label_tm.Font = new System.Drawing.Font("宋体", 10F);
            this.label_tm.Location = new System.Drawing.Point(32, 119);
            this.label_tm.Name = "label_tm";
            this.label_tm.Size = new System.Drawing.Size(77, 14);
            this.label_tm.TabIndex = 17;
            this.label_tm.Text = "启动时间：";
            // 
            // label_hq
            // 
            this.label_hq.AutoSize = true;
            this.label_hq.Font = new System.Drawing.Font("宋体", 10F);
            this.label_hq.Location = new System.Drawing.Point(32, 151);
            this.label_hq.Name = "label_hq";
            this.label_hq.Size = new System.Drawing.Size(77, 14);
            this.label_hq.TabIndex = 18;
            this.label_hq.Text = "行情信息：";
            // 
            // label_lj
            // 
            this.label_lj.AutoSize = true;
            this.label_lj.Location = new System.Drawing.Point(115, 57);
            this.label_lj.Name = "label_lj";
            this.label_lj.Size = new System.Drawing.Size(17, 12);
            this.label_lj.TabIndex = 20;
            this.label_lj.Text = "lj";
            // 
            // label_bb
            // 
            this.label_bb.AutoSize = true;
            this.label_bb.Location = new System.Drawing.Point(115, 90);
            this.label_bb.Name = "label_bb";
            this.label_bb.Size = new System.Drawing.Size(17, 12);
            this.label_bb.TabIndex = 21;
            this.label_bb.Text = "bb";
            // 
            // label_sj
            // 
            this.label_sj.AutoSize = true;
            this.label_sj.Location = new System.Drawing.Point(115, 121);
            this.label_sj.Name = "label_sj";
            this.label_sj.Size = new System.Drawing.Size(17, 12);
            this.label_sj.TabIndex = 22;
            this.label_sj.Text = "sj";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(32, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 24;
            this.label1.Text = "交易信息：";
            // 
            // cmbTrade
            // 
            this.cmbTrade.Enabled = false;
            this.cmbTrade.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbTrade.FormattingEnabled = true;
            this.cmbTrade.Location = new System.Drawing.Point(117, 181);
            this.cmbTrade.Name = "cmbTrade";
            this.cmbTrade.Size = new System.Drawing.Size(325, 20);
            this.cmbTrade.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Image = global::Alnonex.Framework.Client.Properties.Resources.min;
            this.label2.Location = new System.Drawing.Point(455, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 15);
            this.label2.TabIndex = 27;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Image = global::Alnonex.Framework.Client.Properties.Resources.close;
            this.label3.Location = new System.Drawing.Point(473, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 15);
            this.label3.TabIndex = 26;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // hsLabel11
            // 
            this.hsLabel11.Location = new System.Drawing.Point(10, 10);
            this.hsLabel11.Name = "hsLabel11";
            this.hsLabel11.Size = new System.Drawing.Size(79, 23);
            this.hsLabel11.TabIndex = 28;
            this.hsLabel11.Text = "系统状态";
            this.hsLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(103, 269);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 30);
            this.button1.TabIndex = 29;
            this.button1.Text = "通讯设置";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button_sz_Click);
            // 
            // SystemStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 338);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.hsLabel11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTrade);
            this.Controls.Add(this.label_sj);
            this.Controls.Add(this.label_bb);
            this.Controls.Add(this.label_lj);
            this.Controls.Add(this.label_hq);
            this.Controls.Add(this.label_tm);
            this.Controls.Add(this.label_vs);
            this.Controls.Add(this.label_ps);
            this.Controls.Add(this.comboBoxHq);
            this.Controls.Add(this.button_qx);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统状态";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SystemStatus_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemStatus_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SystemStatus_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SystemStatus_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_qx;
        private System.Windows.Forms.ComboBox comboBoxHq;
        private System.Windows.Forms.Label label_ps;
        private System.Windows.Forms.Label label_vs;
        private System.Windows.Forms.Label label_tm;
        private System.Windows.Forms.Label label_hq;
        private System.Windows.Forms.Label label_lj;
        private System.Windows.Forms.Label label_bb;
        private System.Windows.Forms.Label label_sj;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTrade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel11;
        private System.Windows.Forms.Button button1;
    }
}

namespace AddIns_Global_View
{
    partial class UpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.hsPanel3 = new Alnonex.Framework.EvviTor.hsPanel();
            this.lblProgress = new Alnonex.Framework.EvviTor.hsLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.hsLabel2 = new Alnonex.Framework.EvviTor.hsLabel();
            this.prgAllFile = new Alnonex.Framework.EvviTor.hsProgressBar();
            this.btnHide = new Alnonex.Framework.EvviTor.hsButton();
            this.btnCancel = new Alnonex.Framework.EvviTor.hsButton();
            this.btnUpdate = new Alnonex.Framework.EvviTor.hsButton();
            this.hsPanel2 = new Alnonex.Framework.EvviTor.hsPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.hsLabel5 = new Alnonex.Framework.EvviTor.hsLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.hsToolTip1 = new Alnonex.Framework.EvviTor.hsToolTip();
            this.ntiTaskIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.下载进度 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.文件名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewlist = new System.Windows.Forms.DataGridView();
            this.hsPanel1.SuspendLayout();
            this.hsPanel3.SuspendLayout();
            this.hsPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewlist)).BeginInit();
            this.SuspendLayout();
            // 
            // hsPanel1
            // 
            this.hsPanel1.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            resources.ApplyResources(this.hsPanel1, "hsPanel1");
            this.hsPanel1.Controls.Add(this.label3);
            this.hsPanel1.Controls.Add(this.richTextBox1);
            this.hsPanel1.Controls.Add(this.dataGridViewlist);
            this.hsPanel1.Controls.Add(this.hsPanel3);
            this.hsPanel1.Controls.Add(this.hsPanel2);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Name = "hsPanel1";
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            // 
            // hsPanel3
            // 
            resources.ApplyResources(this.hsPanel3, "hsPanel3");
            this.hsPanel3.Controls.Add(this.lblProgress);
            this.hsPanel3.Controls.Add(this.label1);
            this.hsPanel3.Controls.Add(this.hsLabel2);
            this.hsPanel3.Controls.Add(this.prgAllFile);
            this.hsPanel3.Controls.Add(this.btnHide);
            this.hsPanel3.Controls.Add(this.btnCancel);
            this.hsPanel3.Controls.Add(this.btnUpdate);
            this.hsPanel3.CustomTheme = false;
            this.hsPanel3.Name = "hsPanel3";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // hsLabel2
            // 
            resources.ApplyResources(this.hsLabel2, "hsLabel2");
            this.hsLabel2.Name = "hsLabel2";
            // 
            // prgAllFile
            // 
            resources.ApplyResources(this.prgAllFile, "prgAllFile");
            this.prgAllFile.Name = "prgAllFile";
            this.hsToolTip1.SetToolTip(this.prgAllFile, resources.GetString("prgAllFile.ToolTip"));
            // 
            // btnHide
            // 
            resources.ApplyResources(this.btnHide, "btnHide");
            this.btnHide.Name = "btnHide";
            this.hsToolTip1.SetToolTip(this.btnHide, resources.GetString("btnHide.ToolTip"));
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.hsToolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.hsToolTip1.SetToolTip(this.btnUpdate, resources.GetString("btnUpdate.ToolTip"));
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // hsPanel2
            // 
            this.hsPanel2.Controls.Add(this.pictureBox1);
            this.hsPanel2.CustomTheme = false;
            resources.ApplyResources(this.hsPanel2, "hsPanel2");
            this.hsPanel2.Name = "hsPanel2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // hsLabel5
            // 
            resources.ApplyResources(this.hsLabel5, "hsLabel5");
            this.hsLabel5.Name = "hsLabel5";
            this.hsLabel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsLabel5_MouseDown);
            this.hsLabel5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.hsLabel5_MouseMove);
            this.hsLabel5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hsLabel5_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.label2.Image = global::AddIns_Global_View.Properties.Resources.min;
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // lblClose
            // 
            resources.ApplyResources(this.lblClose, "lblClose");
            this.lblClose.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.lblClose.Image = global::AddIns_Global_View.Properties.Resources.close;
            this.lblClose.Name = "lblClose";
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // hsToolTip1
            // 
            this.hsToolTip1.TagEx = null;
            // 
            // ntiTaskIcon
            // 
            resources.ApplyResources(this.ntiTaskIcon, "ntiTaskIcon");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // 下载进度
            // 
            resources.ApplyResources(this.下载进度, "下载进度");
            this.下载进度.Name = "下载进度";
            // 
            // 文件名
            // 
            resources.ApplyResources(this.文件名, "文件名");
            this.文件名.Name = "文件名";
            // 
            // dataGridViewlist
            // 
            this.dataGridViewlist.AllowUserToAddRows = false;
            this.dataGridViewlist.AllowUserToOrderColumns = true;
            this.dataGridViewlist.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.文件名,
            this.下载进度});
            resources.ApplyResources(this.dataGridViewlist, "dataGridViewlist");
            this.dataGridViewlist.Name = "dataGridViewlist";
            this.dataGridViewlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewlist.RowHeadersVisible = false;
            this.dataGridViewlist.RowTemplate.Height = 23;
            // 
            // UpdateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Controls.Add(this.hsLabel5);
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "UpdateForm";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpdateForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UpdateForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UpdateForm_MouseUp);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.hsPanel3.ResumeLayout(false);
            this.hsPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewlist)).EndInit();
            this.ResumeLayout(false);
        }

        private Alnonex.Framework.EvviTor.hsToolTip hsToolTip1;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel1;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NotifyIcon ntiTaskIcon;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel3;
        private Alnonex.Framework.EvviTor.hsLabel lblProgress;
        private System.Windows.Forms.Label label1;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel2;
        private Alnonex.Framework.EvviTor.hsProgressBar prgAllFile;
        private Alnonex.Framework.EvviTor.hsButton btnHide;
        private Alnonex.Framework.EvviTor.hsButton btnCancel;
        private Alnonex.Framework.EvviTor.hsButton btnUpdate;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblClose;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridViewlist;
        private System.Windows.Forms.DataGridViewTextBoxColumn 文件名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 下载进度;
    }
}

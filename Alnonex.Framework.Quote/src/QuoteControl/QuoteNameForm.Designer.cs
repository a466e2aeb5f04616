namespace Alnonex.Framework.Quote.QuoteControl
{
    partial class QuoteNameForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.group2 = new System.Windows.Forms.GroupBox();
            this.cbAllCheck = new Alnonex.Framework.EvviTor.hsCheckBox();
            this.hsCheckBox1 = new Alnonex.Framework.EvviTor.hsCheckBox();
            this.CLBAllColumnName = new System.Windows.Forms.CheckedListBox();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CLBNowColumnName = new System.Windows.Forms.CheckedListBox();
            this.BtnCancel = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton2 = new Alnonex.Framework.EvviTor.hsButton();
            this.BtnOK = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton1 = new Alnonex.Framework.EvviTor.hsButton();
            this.lable2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnRemove = new Alnonex.Framework.EvviTor.hsButton();
            this.BtnAdd = new Alnonex.Framework.EvviTor.hsButton();
            this.lblClose = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.group2.SuspendLayout();
            this.hsPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // group2
            // 
            this.group2.BackColor = System.Drawing.Color.Transparent;
            this.group2.Controls.Add(this.cbAllCheck);
            this.group2.Controls.Add(this.hsCheckBox1);
            this.group2.Controls.Add(this.CLBAllColumnName);
            this.group2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.group2.Location = new System.Drawing.Point(8, 9);
            this.group2.Margin = new System.Windows.Forms.Padding(0);
            this.group2.Name = "group2";
            this.group2.Padding = new System.Windows.Forms.Padding(0);
            this.group2.Size = new System.Drawing.Size(185, 369);
            this.group2.TabIndex = 20;
            this.group2.TabStop = false;
            this.group2.Text = "所有可用列列表";
            // 
            // cbAllCheck
            // 
            this.cbAllCheck.Location = new System.Drawing.Point(5, 318);
            this.cbAllCheck.Name = "cbAllCheck";
            this.cbAllCheck.Size = new System.Drawing.Size(50, 20);
            this.cbAllCheck.TabIndex = 27;
            this.cbAllCheck.Text = "全选";
            this.cbAllCheck.UseVisualStyleBackColor = false;
            this.cbAllCheck.CheckedChanged += new System.EventHandler(this.cbAllCheck_CheckedChanged);
            // 
            // hsCheckBox1
            // 
            this.hsCheckBox1.Location = new System.Drawing.Point(5, 340);
            this.hsCheckBox1.Name = "hsCheckBox1";
            this.hsCheckBox1.Size = new System.Drawing.Size(148, 20);
            this.hsCheckBox1.TabIndex = 30;
            this.hsCheckBox1.Text = "总量、总额单位转换";
            this.hsCheckBox1.UseVisualStyleBackColor = false;
            this.hsCheckBox1.CheckedChanged += new System.EventHandler(this.hsCheckBox1_CheckedChanged);
            // 
            // CLBAllColumnName
            // 
            this.CLBAllColumnName.CheckOnClick = true;
            this.CLBAllColumnName.FormattingEnabled = true;
            this.CLBAllColumnName.Location = new System.Drawing.Point(5, 20);
            this.CLBAllColumnName.Name = "CLBAllColumnName";
            this.CLBAllColumnName.Size = new System.Drawing.Size(175, 292);
            this.CLBAllColumnName.TabIndex = 23;
            // 
            // hsPanel1
            // 
            this.hsPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.hsPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hsPanel1.Controls.Add(this.groupBox2);
            this.hsPanel1.Controls.Add(this.group2);
            this.hsPanel1.Controls.Add(this.BtnCancel);
            this.hsPanel1.Controls.Add(this.hsButton2);
            this.hsPanel1.Controls.Add(this.BtnOK);
            this.hsPanel1.Controls.Add(this.hsButton1);
            this.hsPanel1.Controls.Add(this.lable2);
            this.hsPanel1.Controls.Add(this.label1);
            this.hsPanel1.Controls.Add(this.BtnRemove);
            this.hsPanel1.Controls.Add(this.BtnAdd);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hsPanel1.Location = new System.Drawing.Point(0, 26);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(589, 391);
            this.hsPanel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CLBNowColumnName);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(296, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(185, 369);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "当前列列表";
            // 
            // CLBNowColumnName
            // 
            this.CLBNowColumnName.CheckOnClick = true;
            this.CLBNowColumnName.FormattingEnabled = true;
            this.CLBNowColumnName.Location = new System.Drawing.Point(5, 20);
            this.CLBNowColumnName.Name = "CLBNowColumnName";
            this.CLBNowColumnName.Size = new System.Drawing.Size(175, 340);
            this.CLBNowColumnName.TabIndex = 24;
            // 
            // BtnCancel
            // 
            this.BtnCancel.AutoSize = true;
            this.BtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮13;
            this.BtnCancel.CausesValidation = false;
            this.BtnCancel.CustomTheme = false;
            this.BtnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.BtnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnCancel.Location = new System.Drawing.Point(495, 82);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(76, 24);
            this.BtnCancel.TabIndex = 21;
            this.BtnCancel.Text = " 取消";
            this.BtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnCancel.UseVisualStyleBackColor = false;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // hsButton2
            // 
            this.hsButton2.AutoSize = true;
            this.hsButton2.BackColor = System.Drawing.Color.Transparent;
            this.hsButton2.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮16;
            this.hsButton2.CausesValidation = false;
            this.hsButton2.CustomTheme = false;
            this.hsButton2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.hsButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hsButton2.Location = new System.Drawing.Point(495, 174);
            this.hsButton2.Name = "hsButton2";
            this.hsButton2.Size = new System.Drawing.Size(76, 24);
            this.hsButton2.TabIndex = 29;
            this.hsButton2.Text = " 下移";
            this.hsButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.hsButton2.UseVisualStyleBackColor = false;
            this.hsButton2.Click += new System.EventHandler(this.hsButton2_Click);
            // 
            // BtnOK
            // 
            this.BtnOK.AutoSize = true;
            this.BtnOK.BackColor = System.Drawing.Color.Transparent;
            this.BtnOK.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮12;
            this.BtnOK.CausesValidation = false;
            this.BtnOK.CustomTheme = false;
            this.BtnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.BtnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnOK.Location = new System.Drawing.Point(495, 50);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(76, 24);
            this.BtnOK.TabIndex = 20;
            this.BtnOK.Text = " 保存";
            this.BtnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // hsButton1
            // 
            this.hsButton1.AutoSize = true;
            this.hsButton1.BackColor = System.Drawing.Color.Transparent;
            this.hsButton1.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮15;
            this.hsButton1.CausesValidation = false;
            this.hsButton1.CustomTheme = false;
            this.hsButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.hsButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hsButton1.Location = new System.Drawing.Point(495, 140);
            this.hsButton1.Name = "hsButton1";
            this.hsButton1.Size = new System.Drawing.Size(76, 24);
            this.hsButton1.TabIndex = 28;
            this.hsButton1.Text = " 上移";
            this.hsButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.hsButton1.UseVisualStyleBackColor = false;
            this.hsButton1.Click += new System.EventHandler(this.hsButton1_Click);
            // 
            // lable2
            // 
            this.lable2.AutoSize = true;
            this.lable2.Location = new System.Drawing.Point(329, 9);
            this.lable2.Name = "lable2";
            this.lable2.Size = new System.Drawing.Size(65, 12);
            this.lable2.TabIndex = 26;
            this.lable2.Text = "当前列列表";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "所有可用列列表";
            // 
            // BtnRemove
            // 
            this.BtnRemove.BackColor = System.Drawing.Color.Transparent;
            this.BtnRemove.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮11;
            this.BtnRemove.CausesValidation = false;
            this.BtnRemove.CustomTheme = false;
            this.BtnRemove.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.BtnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnRemove.Location = new System.Drawing.Point(205, 140);
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.Size = new System.Drawing.Size(79, 24);
            this.BtnRemove.TabIndex = 22;
            this.BtnRemove.Text = " 添加-->";
            this.BtnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnRemove.UseVisualStyleBackColor = false;
            this.BtnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // BtnAdd
            // 
            this.BtnAdd.AutoSize = true;
            this.BtnAdd.BackColor = System.Drawing.Color.Transparent;
            this.BtnAdd.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.按钮14;
            this.BtnAdd.CausesValidation = false;
            this.BtnAdd.CustomTheme = false;
            this.BtnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(175)))));
            this.BtnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnAdd.Location = new System.Drawing.Point(205, 174);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(76, 24);
            this.BtnAdd.TabIndex = 21;
            this.BtnAdd.Text = "<--删除";
            this.BtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnAdd.UseVisualStyleBackColor = false;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.Color.White;
            this.lblClose.Image = global::Alnonex.Framework.Quote.Properties.Resources.关闭11;
            this.lblClose.Location = new System.Drawing.Point(565, 6);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 21;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(88)))), ((int)(((byte)(106)))));
            this.label2.Image = global::Alnonex.Framework.Quote.Properties.Resources.min;
            this.label2.Location = new System.Drawing.Point(543, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 15);
            this.label2.TabIndex = 22;
            this.label2.Visible = false;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // hsLabel1
            // 
            this.hsLabel1.CustomTheme = false;
            this.hsLabel1.ForeColor = System.Drawing.Color.White;
            this.hsLabel1.Location = new System.Drawing.Point(3, 6);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Size = new System.Drawing.Size(117, 15);
            this.hsLabel1.TabIndex = 23;
            this.hsLabel1.Text = "显示列设置";
            // 
            // QuoteNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Alnonex.Framework.Quote.Properties.Resources.背景1;
            this.ClientSize = new System.Drawing.Size(589, 417);
            this.ControlBox = false;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.hsLabel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "QuoteNameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "显示列设置";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QuoteNameForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuoteNameForm_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.QuoteNameForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.QuoteNameForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.QuoteNameForm_MouseUp);
            this.group2.ResumeLayout(false);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.CheckedListBox CLBNowColumnName;
        public System.Windows.Forms.CheckedListBox CLBAllColumnName;
        private Alnonex.Framework.EvviTor.hsButton BtnRemove;
        private Alnonex.Framework.EvviTor.hsButton BtnAdd;
        private Alnonex.Framework.EvviTor.hsButton BtnCancel;
        private Alnonex.Framework.EvviTor.hsButton BtnOK;
        private Alnonex.Framework.EvviTor.hsCheckBox cbAllCheck;
        private Alnonex.Framework.EvviTor.hsButton hsButton2;
        private Alnonex.Framework.EvviTor.hsButton hsButton1;

        private System.Windows.Forms.GroupBox group2;
        private Alnonex.Framework.EvviTor.hsPanel hsPanel1;
        private System.Windows.Forms.Label lable2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label label2;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        private Alnonex.Framework.EvviTor.hsCheckBox hsCheckBox1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}

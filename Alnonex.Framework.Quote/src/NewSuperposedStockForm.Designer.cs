namespace Alnonex.Framework.Quote {
  partial class NewSuperposedStockForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label lblAnnotation;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.TextBox txtMatch;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.SplitContainer splitContainer3;
    private System.Windows.Forms.ListBox lbxKeyWizard;
    private System.Windows.Forms.Button btnClose;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.lblAnnotation = new System.Windows.Forms.Label();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.txtMatch = new System.Windows.Forms.TextBox();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.splitContainer3 = new System.Windows.Forms.SplitContainer();
      this.lbxKeyWizard = new System.Windows.Forms.ListBox();
      this.btnClose = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
      this.splitContainer3.Panel2.SuspendLayout();
      this.splitContainer3.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblAnnotation
      // 
      this.lblAnnotation.AutoSize = true;
      this.lblAnnotation.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.lblAnnotation.Location = new System.Drawing.Point(11, 12);
      this.lblAnnotation.Name = "lblAnnotation";
      this.lblAnnotation.Size = new System.Drawing.Size(259, 14);
      this.lblAnnotation.TabIndex = 0;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(3, 24);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.txtMatch);
      this.splitContainer1.Panel1.Controls.Add(this.lblAnnotation);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      this.splitContainer1.Size = new System.Drawing.Size(486, 312);
      this.splitContainer1.SplitterDistance = 42;
      this.splitContainer1.SplitterWidth = 1;
      this.splitContainer1.TabIndex = 1;
      // 
      // txtMatch
      // 
      this.txtMatch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.txtMatch.Location = new System.Drawing.Point(275, 9);
      this.txtMatch.Name = "txtMatch";
      this.txtMatch.Size = new System.Drawing.Size(211, 23);
      this.txtMatch.TabIndex = 1;
      this.txtMatch.TextChanged += new System.EventHandler(this.txtMatch_TextChanged);
      this.txtMatch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMatch_KeyDown);
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2.Location = new System.Drawing.Point(0, 0);
      this.splitContainer2.Name = "splitContainer2";
      this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Controls.Add(this.btnClose);
      this.splitContainer2.Size = new System.Drawing.Size(486, 269);
      this.splitContainer2.SplitterDistance = 229;
      this.splitContainer2.SplitterWidth = 1;
      this.splitContainer2.TabIndex = 0;
      // 
      // splitContainer3
      // 
      this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer3.Location = new System.Drawing.Point(0, 0);
      this.splitContainer3.Name = "splitContainer3";
      // 
      // splitContainer3.Panel2
      // 
      this.splitContainer3.Panel2.Controls.Add(this.lbxKeyWizard);
      this.splitContainer3.Size = new System.Drawing.Size(486, 229);
      this.splitContainer3.SplitterDistance = 274;
      this.splitContainer3.SplitterWidth = 1;
      this.splitContainer3.TabIndex = 0;
      // 
      // lbxKeyWizard
      // 
      this.lbxKeyWizard.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbxKeyWizard.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.lbxKeyWizard.FormattingEnabled = true;
      this.lbxKeyWizard.ItemHeight = 14;
      this.lbxKeyWizard.Location = new System.Drawing.Point(0, 0);
      this.lbxKeyWizard.Name = "lbxKeyWizard";
      this.lbxKeyWizard.Size = new System.Drawing.Size(211, 229);
      this.lbxKeyWizard.TabIndex = 0;
      this.lbxKeyWizard.DoubleClick += new System.EventHandler(this.lbxKeyWizard_DoubleClick);
      this.lbxKeyWizard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbxKeyWizard_KeyDown);
      // 
      // btnClose
      // 
      this.btnClose.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.btnClose.Location = new System.Drawing.Point(404, 9);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 25);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "关闭";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // NewSuperposedStockForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(492, 339);
      this.ColorTable.Back = System.Drawing.Color.FromArgb(128, 208, 255);
      this.ColorTable.Border = System.Drawing.Color.FromArgb(55, 126, 168);
      this.ColorTable.CaptionActive = System.Drawing.Color.FromArgb(75, 188, 254);
      this.ColorTable.CaptionDeactive = System.Drawing.Color.FromArgb(131, 209, 255);
      this.ColorTable.CaptionText = System.Drawing.Color.FromArgb(40, 111, 152);
      this.ColorTable.ControlBoxActive = System.Drawing.Color.FromArgb(51, 153, 204);
      this.ColorTable.ControlBoxDeactive = System.Drawing.Color.FromArgb(88, 172, 218);
      this.ColorTable.ControlBoxHover = System.Drawing.Color.FromArgb(37, 114, 151);
      this.ColorTable.ControlBoxInnerBorder = System.Drawing.Color.FromArgb(128, 250, 250, 250);
      this.ColorTable.ControlBoxPressed = System.Drawing.Color.FromArgb(27, 84, 111);
      this.ColorTable.ControlCloseBoxHover = System.Drawing.Color.FromArgb(213, 66, 22);
      this.ColorTable.ControlCloseBoxPressed = System.Drawing.Color.FromArgb(171, 53, 17);
      this.ColorTable.InnerBorder = System.Drawing.Color.FromArgb(200, 250, 250, 250);
      this.Controls.Add(this.splitContainer1);
      this.IsFlat = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewSuperposedStockForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
      this.splitContainer2.ResumeLayout(false);
      this.splitContainer3.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
      this.splitContainer3.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}

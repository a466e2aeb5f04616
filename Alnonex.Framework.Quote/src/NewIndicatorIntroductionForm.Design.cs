/*
 * Lays out the indicator-introduction dialog: a horizontally split container fills the form, with
 * a docked rich text box in the top panel and a close button in the bottom panel wired to
 * buttonClose_Click. It also sets the skin's title-bar colors and hides the minimize box, maximize
 * box, icon and taskbar entry.
 */
namespace Alnonex.Framework.Quote
{
    partial class NewIndicatorIntroductionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
      private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox richTBIntroduction;
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The owned components are disposed only when disposing is true, so a finalizer-driven
            // call skips managed cleanup.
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
          this.splitContainer1 = new System.Windows.Forms.SplitContainer();
          this.richTBIntroduction = new System.Windows.Forms.RichTextBox();
          this.buttonClose = new System.Windows.Forms.Button();
          ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
          this.splitContainer1.Panel1.SuspendLayout();
          this.splitContainer1.Panel2.SuspendLayout();
          this.splitContainer1.SuspendLayout();
          this.SuspendLayout();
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
          this.splitContainer1.Panel1.Controls.Add(this.richTBIntroduction);
          // 
          // splitContainer1.Panel2
          // 
          this.splitContainer1.Panel2.Controls.Add(this.buttonClose);
          this.splitContainer1.Size = new System.Drawing.Size(417, 227);
          this.splitContainer1.SplitterDistance = 196;
          this.splitContainer1.SplitterWidth = 1;
          this.splitContainer1.TabIndex = 1;
          // 
          // richTBIntroduction
          // 
          this.richTBIntroduction.Dock = System.Windows.Forms.DockStyle.Fill;
          this.richTBIntroduction.Location = new System.Drawing.Point(0, 0);
          this.richTBIntroduction.Name = "richTBIntroduction";
          this.richTBIntroduction.Size = new System.Drawing.Size(417, 196);
          this.richTBIntroduction.TabIndex = 0;
          this.richTBIntroduction.Text = "";
          // 
          // buttonClose
          // 
          this.buttonClose.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.buttonClose.Location = new System.Drawing.Point(335, 3);
          this.buttonClose.Name = "buttonClose";
          this.buttonClose.Size = new System.Drawing.Size(75, 25);
          this.buttonClose.TabIndex = 0;
          this.buttonClose.Text = "关闭";
          this.buttonClose.UseVisualStyleBackColor = true;
          this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
          // 
          // NewIndicatorIntroductionForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(423, 254);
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
          this.Name = "NewIndicatorIntroductionForm";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.Text = "指标说明";
          this.splitContainer1.Panel1.ResumeLayout(false);
          this.splitContainer1.Panel2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
          this.splitContainer1.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion
    }
}

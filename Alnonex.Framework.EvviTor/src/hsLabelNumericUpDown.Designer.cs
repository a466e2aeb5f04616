using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.EvviTor
{
    partial class hsLabelNumericUpDown : IHSControlBase
    {
        private System.ComponentModel.IContainer components = null;

        #region defines

        const int BOTTOM_CHINESE_NUMBER_SPACE = 2;

        #endregion 

        #region Fields

        #region unmanaged controls
        internal hsNumericUpDown hsNumericUpDown1;
        private hsPanel pnlLeft;
        private hsLabel hsLabel1;
        private hsPanel hsPanel1;
        private hsLabel lblUnit;
        private hsLabel lblLock;
        private hsPanel pnlTop;
        private hsTextBox lblChineseForSpecPanel;
        #endregion
        #endregion

        #region 有UI支持的方法
        #region 中文金额显示
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator ctrlValidator;

        private hsLabel chineseNumberLabel;
        #endregion

        #endregion

        #region IDisposable Support
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsNumericUpDown1 = new Alnonex.Framework.EvviTor.hsNumericUpDown();
            this.lblLock = new Alnonex.Framework.EvviTor.hsLabel();
            this.lblUnit = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlTop = new Alnonex.Framework.EvviTor.hsPanel();
            this.pnlLeft = new Alnonex.Framework.EvviTor.hsPanel();
            this.lblChineseForSpecPanel = new Alnonex.Framework.EvviTor.hsTextBox();
            this.hsPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsNumericUpDown1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsLabel1
            // 
            this.hsLabel1.AutoSize = true;
            this.hsLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsLabel1.Location = new System.Drawing.Point(17, 0);
            this.hsLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.hsLabel1.Size = new System.Drawing.Size(53, 16);
            this.hsLabel1.TabIndex = 11;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsNumericUpDown1);
            this.hsPanel1.Controls.Add(this.lblLock);
            this.hsPanel1.Controls.Add(this.lblUnit);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 10;
            // 
            // hsNumericUpDown1
            // 
            this.hsNumericUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsNumericUpDown1.Location = new System.Drawing.Point(0, 0);
            this.hsNumericUpDown1.Name = "hsNumericUpDown1";
            this.hsNumericUpDown1.Size = new System.Drawing.Size(130, 21);
            this.hsNumericUpDown1.TabIndex = 10;
            this.hsNumericUpDown1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.hsNumericUpDown1.ValueChanged += new System.EventHandler(this.hsNumericUpDown1_ValueChanged);
            this.hsNumericUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsNumericUpDown1_KeyDown);
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLock.Location = new System.Drawing.Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 14;
            this.lblLock.Visible = false;
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);
            // 
            // lblUnit
            // 
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnit.Location = new System.Drawing.Point(150, 0);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 21);
            this.lblUnit.TabIndex = 8;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.hsPanel1);
            this.pnlTop.Controls.Add(this.pnlLeft);
            this.pnlTop.CustomTheme = false;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(220, 21);
            this.pnlTop.TabIndex = 12;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 12;
            // 
            // lblChineseForSpecPanel
            // 
            this.lblChineseForSpecPanel.CustomTheme = false;
            this.lblChineseForSpecPanel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(202)))), ((int)(((byte)(240)))));
            this.lblChineseForSpecPanel.DisabledForeColor = System.Drawing.SystemColors.ControlText;
            this.lblChineseForSpecPanel.Location = new System.Drawing.Point(0, 21);
            this.lblChineseForSpecPanel.Name = "lblChineseForSpecPanel";
            this.lblChineseForSpecPanel.ReadOnly = true;
            this.lblChineseForSpecPanel.Size = new System.Drawing.Size(220, 21);
            this.lblChineseForSpecPanel.TabIndex = 13;
            this.lblChineseForSpecPanel.TabStop = false;
            this.lblChineseForSpecPanel.Text = "hsLabel2";
            this.lblChineseForSpecPanel.Visible = false;
            // 
            // hsLabelNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblChineseForSpecPanel);
            this.Controls.Add(this.pnlTop);
            this.Name = "hsLabelNumericUpDown";
            this.Size = new System.Drawing.Size(220, 21);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsNumericUpDown1_KeyDown);
            this.hsPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsNumericUpDown1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region IHSControlBase 成员

        bool IHSControlBase.IsHandleCreated
        {
            get { return base.IsHandleCreated; }
        }

        #endregion
    }
}

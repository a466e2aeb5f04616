using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.MVP;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.EvviTor;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using Microsoft.VisualBasic;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.SQLite;
using Alnonex.Framework.Quote;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Lays out the delivery and HK transfer panels and wires their handlers; combo items are
        /// "code|label" strings showing only column 1.
        /// </summary>
        private void InitializeComponentPart8()
        {
            this.hsButton21.TabIndex = 3;
            this.hsButton21.Text = "查询";
            this.hsButton21.UseVisualStyleBackColor = false;
            this.hsButton21.Click += new System.EventHandler(this.hsButton21_Click_1);
            // 
            // dtpCPEndTime
            // 
            this.dtpCPEndTime.LabelText = "结束日期";
            this.dtpCPEndTime.Location = new System.Drawing.Point(523, 10);
            this.dtpCPEndTime.Name = "dtpCPEndTime";
            this.dtpCPEndTime.Size = new System.Drawing.Size(220, 21);
            this.dtpCPEndTime.TabIndex = 1;
            this.dtpCPEndTime.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 801);
            // 
            // dtpCPStartTime
            // 
            this.dtpCPStartTime.LabelText = "开始日期";
            this.dtpCPStartTime.LoadTodayEachTime = false;
            this.dtpCPStartTime.Location = new System.Drawing.Point(299, 10);
            this.dtpCPStartTime.Name = "dtpCPStartTime";
            this.dtpCPStartTime.Size = new System.Drawing.Size(220, 21);
            this.dtpCPStartTime.TabIndex = 0;
            this.dtpCPStartTime.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 053);
            // 
            // hsPanelDelivery
            // 
            this.hsPanelDelivery.Controls.Add(this.hsPanel41);
            this.hsPanelDelivery.Controls.Add(this.hsPanel47);
            this.hsPanelDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelDelivery.Location = new System.Drawing.Point(0, 0);
            this.hsPanelDelivery.Name = "hsPanelDelivery";
            this.hsPanelDelivery.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelDelivery.TabIndex = 19;
            // 
            // hsPanel41
            // 
            this.hsPanel41.Controls.Add(this.hsPanel44);
            this.hsPanel41.Controls.Add(this.hsPanel45);
            this.hsPanel41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel41.Location = new System.Drawing.Point(302, 0);
            this.hsPanel41.Name = "hsPanel41";
            this.hsPanel41.Size = new System.Drawing.Size(1023, 222);
            this.hsPanel41.TabIndex = 1;
            // 
            // hsPanel44
            // 
            this.hsPanel44.Controls.Add(this.dgvDelivery);
            this.hsPanel44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel44.Location = new System.Drawing.Point(0, 42);
            this.hsPanel44.Name = "hsPanel44";
            this.hsPanel44.Size = new System.Drawing.Size(1023, 180);
            this.hsPanel44.TabIndex = 1;
            // 
            // dgvDelivery
            // 
            this.dgvDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDelivery.Location = new System.Drawing.Point(0, 0);
            this.dgvDelivery.MainView = this.dgvDeliveryView;
            this.dgvDelivery.Name = "dgvDelivery";
            this.dgvDelivery.Size = new System.Drawing.Size(1023, 180);
            this.dgvDelivery.TabIndex = 2;
            this.dgvDelivery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvDeliveryView});
            // 
            // dgvDeliveryView
            // 
            this.dgvDeliveryView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvDeliveryView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvDeliveryView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvDeliveryView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvDeliveryView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvDeliveryView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvDeliveryView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvDeliveryView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvDeliveryView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvDeliveryView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvDeliveryView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvDeliveryView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvDeliveryView.ColumnPanelRowHeight = 26;
            this.dgvDeliveryView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvDeliveryView.GridControl = this.dgvDelivery;
            this.dgvDeliveryView.GroupRowHeight = 23;
            this.dgvDeliveryView.Name = "dgvDeliveryView";
            this.dgvDeliveryView.OptionsBehavior.Editable = false;
            this.dgvDeliveryView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvDeliveryView.OptionsCustomization.AllowFilter = false;
            this.dgvDeliveryView.OptionsMenu.EnableColumnMenu = false;
            this.dgvDeliveryView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvDeliveryView.OptionsView.ColumnAutoWidth = false;
            this.dgvDeliveryView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvDeliveryView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvDeliveryView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.dgvDeliveryView.OptionsView.ShowFooter = true;
            this.dgvDeliveryView.OptionsView.ShowGroupPanel = false;
            this.dgvDeliveryView.OptionsView.ShowIndicator = false;
            this.dgvDeliveryView.RowHeight = 23;
            this.dgvDeliveryView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvDeliveryView_CustomColumnDisplayText);
            // 
            // hsPanel45
            // 
            this.hsPanel45.Controls.Add(this.hsButton29);
            this.hsPanel45.Controls.Add(this.hsLabelTextBox4);
            this.hsPanel45.Controls.Add(this.hsButton26);
            this.hsPanel45.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel45.Location = new System.Drawing.Point(0, 0);
            this.hsPanel45.Name = "hsPanel45";
            this.hsPanel45.Size = new System.Drawing.Size(1023, 42);
            this.hsPanel45.TabIndex = 0;
            // 
            // hsButton29
            // 
            this.hsButton29.BackColor = System.Drawing.Color.Transparent;
            this.hsButton29.CustomTheme = false;
            this.hsButton29.Location = new System.Drawing.Point(296, 9);
            this.hsButton29.Name = "hsButton29";
            this.hsButton29.Size = new System.Drawing.Size(57, 23);
            this.hsButton29.TabIndex = 62;
            this.hsButton29.Text = "撤单";
            this.hsButton29.UseVisualStyleBackColor = false;
            this.hsButton29.Click += new System.EventHandler(this.hsButton29_Click);
            // 
            // hsLabelTextBox4
            // 
            this.hsLabelTextBox4.LabelText = "hsLabel1";
            this.hsLabelTextBox4.Location = new System.Drawing.Point(21, 10);
            this.hsLabelTextBox4.Name = "hsLabelTextBox4";
            this.hsLabelTextBox4.Size = new System.Drawing.Size(178, 21);
            this.hsLabelTextBox4.TabIndex = 61;
            // 
            // hsButton26
            // 
            this.hsButton26.BackColor = System.Drawing.Color.Transparent;
            this.hsButton26.CustomTheme = false;
            this.hsButton26.Location = new System.Drawing.Point(214, 9);
            this.hsButton26.Name = "hsButton26";
            this.hsButton26.Size = new System.Drawing.Size(57, 23);
            this.hsButton26.TabIndex = 2;
            this.hsButton26.Text = "查询";
            this.hsButton26.UseVisualStyleBackColor = false;
            this.hsButton26.Click += new System.EventHandler(this.hsButton26_Click);
            // 
            // hsPanel47
            // 
            this.hsPanel47.Controls.Add(this.btnDeliveryCommit);
            this.hsPanel47.Controls.Add(this.btnDeliveryReset);
            this.hsPanel47.Controls.Add(this.hsGroupBox4);
            this.hsPanel47.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel47.Location = new System.Drawing.Point(0, 0);
            this.hsPanel47.Name = "hsPanel47";
            this.hsPanel47.Size = new System.Drawing.Size(302, 222);
            this.hsPanel47.TabIndex = 0;
            // 
            // btnDeliveryCommit
            // 
            this.btnDeliveryCommit.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryCommit.CustomTheme = false;
            this.btnDeliveryCommit.Location = new System.Drawing.Point(78, 197);
            this.btnDeliveryCommit.Name = "btnDeliveryCommit";
            this.btnDeliveryCommit.Size = new System.Drawing.Size(75, 23);
            this.btnDeliveryCommit.TabIndex = 56;
            this.btnDeliveryCommit.Text = "提交";
            this.btnDeliveryCommit.UseVisualStyleBackColor = false;
            this.btnDeliveryCommit.Click += new System.EventHandler(this.btnDeliveryCommit_Click);
            // 
            // btnDeliveryReset
            // 
            this.btnDeliveryReset.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliveryReset.CustomTheme = false;
            this.btnDeliveryReset.Location = new System.Drawing.Point(194, 197);
            this.btnDeliveryReset.Name = "btnDeliveryReset";
            this.btnDeliveryReset.Size = new System.Drawing.Size(75, 23);
            this.btnDeliveryReset.TabIndex = 55;
            this.btnDeliveryReset.Text = "重置";
            this.btnDeliveryReset.UseVisualStyleBackColor = false;
            this.btnDeliveryReset.Click += new System.EventHandler(this.btnDeliveryReset_Click);
            // 
            // hsGroupBox4
            // 
            this.hsGroupBox4.Controls.Add(this.hsRichTextBox1);
            this.hsGroupBox4.Controls.Add(this.hsLabel189);
            this.hsGroupBox4.Controls.Add(this.hsLabelDateTimePicker3);
            this.hsGroupBox4.Controls.Add(this.hsRadioButton26);
            this.hsGroupBox4.Controls.Add(this.hsRadioButton25);
            this.hsGroupBox4.Controls.Add(this.hsLabelTextBox3);
            this.hsGroupBox4.Controls.Add(this.hsLabelTextBox2);
            this.hsGroupBox4.Controls.Add(this.hsLabelTextBox1);
            this.hsGroupBox4.Location = new System.Drawing.Point(12, -3);
            this.hsGroupBox4.Name = "hsGroupBox4";
            this.hsGroupBox4.Size = new System.Drawing.Size(270, 197);
            this.hsGroupBox4.TabIndex = 0;
            this.hsGroupBox4.TabStop = false;
            // 
            // hsRichTextBox1
            // 
            this.hsRichTextBox1.Location = new System.Drawing.Point(81, 130);
            this.hsRichTextBox1.Name = "hsRichTextBox1";
            this.hsRichTextBox1.Size = new System.Drawing.Size(174, 60);
            this.hsRichTextBox1.TabIndex = 67;
            this.hsRichTextBox1.Text = "";
            // 
            // hsLabel189
            // 
            this.hsLabel189.Location = new System.Drawing.Point(10, 133);
            this.hsLabel189.Name = "hsLabel189";
            this.hsLabel189.Size = new System.Drawing.Size(72, 23);
            this.hsLabel189.TabIndex = 66;
            this.hsLabel189.Text = "提货地址:";
            this.hsLabel189.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsLabelDateTimePicker3
            // 
            this.hsLabelDateTimePicker3.LabelText = "提货日期";
            this.hsLabelDateTimePicker3.Location = new System.Drawing.Point(10, 106);
            this.hsLabelDateTimePicker3.Name = "hsLabelDateTimePicker3";
            this.hsLabelDateTimePicker3.Size = new System.Drawing.Size(245, 21);
            this.hsLabelDateTimePicker3.TabIndex = 65;
            this.hsLabelDateTimePicker3.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 825);
            // 
            // hsRadioButton26
            // 
            this.hsRadioButton26.Location = new System.Drawing.Point(139, 81);
            this.hsRadioButton26.Name = "hsRadioButton26";
            this.hsRadioButton26.Size = new System.Drawing.Size(56, 24);
            this.hsRadioButton26.TabIndex = 64;
            this.hsRadioButton26.TabStop = true;
            this.hsRadioButton26.Text = "代收";
            this.hsRadioButton26.UseVisualStyleBackColor = false;
            this.hsRadioButton26.CheckedChanged += new System.EventHandler(this.hsRadioButton26_CheckedChanged);
            this.hsRadioButton26.Click += new System.EventHandler(this.hsRadioButton26_Click);
            // 
            // hsRadioButton25
            // 
            this.hsRadioButton25.Location = new System.Drawing.Point(65, 81);
            this.hsRadioButton25.Name = "hsRadioButton25";
            this.hsRadioButton25.Size = new System.Drawing.Size(57, 24);
            this.hsRadioButton25.TabIndex = 63;
            this.hsRadioButton25.TabStop = true;
            this.hsRadioButton25.Text = "自提";
            this.hsRadioButton25.UseVisualStyleBackColor = false;
            this.hsRadioButton25.CheckedChanged += new System.EventHandler(this.hsRadioButton25_CheckedChanged);
            this.hsRadioButton25.Click += new System.EventHandler(this.hsRadioButton25_Click);
            // 
            // hsLabelTextBox3
            // 
            this.hsLabelTextBox3.LabelText = "提货数量";
            this.hsLabelTextBox3.Location = new System.Drawing.Point(10, 59);
            this.hsLabelTextBox3.Name = "hsLabelTextBox3";
            this.hsLabelTextBox3.Size = new System.Drawing.Size(245, 21);
            this.hsLabelTextBox3.TabIndex = 62;
            this.hsLabelTextBox3.TextBoxKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hsLabelTextBox3_TextBoxKeyPress);
            this.hsLabelTextBox3.Leave += new System.EventHandler(this.hsLabelTextBox3_Leave);
            // 
            // hsLabelTextBox2
            // 
            this.hsLabelTextBox2.Enabled = false;
            this.hsLabelTextBox2.LabelText = "持仓量";
            this.hsLabelTextBox2.Location = new System.Drawing.Point(10, 36);
            this.hsLabelTextBox2.Name = "hsLabelTextBox2";
            this.hsLabelTextBox2.Size = new System.Drawing.Size(245, 21);
            this.hsLabelTextBox2.TabIndex = 61;
            // 
            // hsLabelTextBox1
            // 
            this.hsLabelTextBox1.LabelText = "hsLabel1";
            this.hsLabelTextBox1.Location = new System.Drawing.Point(10, 13);
            this.hsLabelTextBox1.Name = "hsLabelTextBox1";
            this.hsLabelTextBox1.Size = new System.Drawing.Size(245, 21);
            this.hsLabelTextBox1.TabIndex = 60;
            this.hsLabelTextBox1.ValueChanged += new System.EventHandler(this.hsLabelTextBox1_ValueChanged);
            // 
            // hsPanelTransferHK
            // 
            this.hsPanelTransferHK.Controls.Add(this.hsPanel30);
            this.hsPanelTransferHK.Controls.Add(this.hsPanel32);
            this.hsPanelTransferHK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelTransferHK.Location = new System.Drawing.Point(0, 0);
            this.hsPanelTransferHK.Name = "hsPanelTransferHK";
            this.hsPanelTransferHK.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelTransferHK.TabIndex = 13;
            // 
            // hsPanel30
            // 
            this.hsPanel30.Controls.Add(this.dgvPaymentHisToryQueryHK);
            this.hsPanel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel30.Location = new System.Drawing.Point(0, 42);
            this.hsPanel30.Name = "hsPanel30";
            this.hsPanel30.Size = new System.Drawing.Size(1325, 180);
            this.hsPanel30.TabIndex = 3;
            // 
            // dgvPaymentHisToryQueryHK
            // 
            this.dgvPaymentHisToryQueryHK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPaymentHisToryQueryHK.Location = new System.Drawing.Point(0, 0);
            this.dgvPaymentHisToryQueryHK.MainView = this.dgvPaymentHisToryQueryHKView;
            this.dgvPaymentHisToryQueryHK.Name = "dgvPaymentHisToryQueryHK";
            this.dgvPaymentHisToryQueryHK.Size = new System.Drawing.Size(1325, 180);
            this.dgvPaymentHisToryQueryHK.TabIndex = 8;
            this.dgvPaymentHisToryQueryHK.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvPaymentHisToryQueryHKView});
            // 
            // dgvPaymentHisToryQueryHKView
            // 
            this.dgvPaymentHisToryQueryHKView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPaymentHisToryQueryHKView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentHisToryQueryHKView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPaymentHisToryQueryHKView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentHisToryQueryHKView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvPaymentHisToryQueryHKView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentHisToryQueryHKView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvPaymentHisToryQueryHKView.ColumnPanelRowHeight = 26;
            this.dgvPaymentHisToryQueryHKView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvPaymentHisToryQueryHKView.GridControl = this.dgvPaymentHisToryQueryHK;
            this.dgvPaymentHisToryQueryHKView.GroupRowHeight = 23;
            this.dgvPaymentHisToryQueryHKView.Name = "dgvPaymentHisToryQueryHKView";
            this.dgvPaymentHisToryQueryHKView.OptionsBehavior.Editable = false;
            this.dgvPaymentHisToryQueryHKView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvPaymentHisToryQueryHKView.OptionsCustomization.AllowFilter = false;
            this.dgvPaymentHisToryQueryHKView.OptionsMenu.EnableColumnMenu = false;
            this.dgvPaymentHisToryQueryHKView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvPaymentHisToryQueryHKView.OptionsView.ColumnAutoWidth = false;
            this.dgvPaymentHisToryQueryHKView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvPaymentHisToryQueryHKView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvPaymentHisToryQueryHKView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.dgvPaymentHisToryQueryHKView.OptionsView.ShowFooter = true;
            this.dgvPaymentHisToryQueryHKView.OptionsView.ShowGroupPanel = false;
            this.dgvPaymentHisToryQueryHKView.OptionsView.ShowIndicator = false;
            this.dgvPaymentHisToryQueryHKView.RowHeight = 23;
            this.dgvPaymentHisToryQueryHKView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvPaymentHisToryQueryHKView_CustomColumnDisplayText);
            // 
            // hsPanel32
            // 
            this.hsPanel32.Controls.Add(this.cmbTransTypeHK);
            this.hsPanel32.Controls.Add(this.btnTransQueryHK);
            this.hsPanel32.Controls.Add(this.dtpTransEndDateHK);
            this.hsPanel32.Controls.Add(this.dtpTransStartDateHK);
            this.hsPanel32.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel32.Location = new System.Drawing.Point(0, 0);
            this.hsPanel32.Name = "hsPanel32";
            this.hsPanel32.Size = new System.Drawing.Size(1325, 42);
            this.hsPanel32.TabIndex = 4;
            // 
            // cmbTransTypeHK
            // 
            this.cmbTransTypeHK.DefaultSelect = 0;
            this.cmbTransTypeHK.EnableLostFocusValidate = true;
            this.cmbTransTypeHK.Items.AddRange(new object[] {
            "03|全部",
            "01|入金",
            "02|出金"});
            this.cmbTransTypeHK.KeyName = "0";
            this.cmbTransTypeHK.LabelText = "交易类型";
            this.cmbTransTypeHK.Location = new System.Drawing.Point(457, 11);
            this.cmbTransTypeHK.Name = "cmbTransTypeHK";
            this.cmbTransTypeHK.Size = new System.Drawing.Size(220, 21);
            this.cmbTransTypeHK.TabIndex = 2;
            this.cmbTransTypeHK.VisibleColumnIndexs = "1";
            this.cmbTransTypeHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTransTypeHK_KeyDown);
            // 
            // btnTransQueryHK
            // 
            this.btnTransQueryHK.BackColor = System.Drawing.Color.Transparent;
            this.btnTransQueryHK.CustomTheme = false;
            this.btnTransQueryHK.Location = new System.Drawing.Point(686, 9);
            this.btnTransQueryHK.Name = "btnTransQueryHK";
            this.btnTransQueryHK.Size = new System.Drawing.Size(57, 23);
            this.btnTransQueryHK.TabIndex = 3;
            this.btnTransQueryHK.Text = "查询";
            this.btnTransQueryHK.UseVisualStyleBackColor = false;
            this.btnTransQueryHK.Click += new System.EventHandler(this.btnTransQueryHK_Click);
            // 
            // dtpTransEndDateHK
            // 
            this.dtpTransEndDateHK.LabelText = "终止日期";
            this.dtpTransEndDateHK.Location = new System.Drawing.Point(231, 11);
            this.dtpTransEndDateHK.Name = "dtpTransEndDateHK";
            this.dtpTransEndDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpTransEndDateHK.TabIndex = 1;
            this.dtpTransEndDateHK.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 848);
            this.dtpTransEndDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpTransEndDateHK_KeyDown);
            // 
            // dtpTransStartDateHK
            // 
            this.dtpTransStartDateHK.LabelText = "起始日期";
            this.dtpTransStartDateHK.LoadTodayEachTime = false;
            this.dtpTransStartDateHK.Location = new System.Drawing.Point(7, 11);
            this.dtpTransStartDateHK.Name = "dtpTransStartDateHK";
            this.dtpTransStartDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpTransStartDateHK.TabIndex = 0;
            this.dtpTransStartDateHK.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 053);
            this.dtpTransStartDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpTransStartDateHK_KeyDown);
            // 
            // hsPanelBankToExHK
            // 
            this.hsPanelBankToExHK.Controls.Add(this.hsPanel24);
            this.hsPanelBankToExHK.Controls.Add(this.hsPanel23);
            this.hsPanelBankToExHK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelBankToExHK.Location = new System.Drawing.Point(0, 0);
            this.hsPanelBankToExHK.Name = "hsPanelBankToExHK";
            this.hsPanelBankToExHK.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelBankToExHK.TabIndex = 11;
            // 
            // hsPanel24
            // 
            this.hsPanel24.Controls.Add(this.hsPanel26);
            this.hsPanel24.Controls.Add(this.hsPanel25);
            this.hsPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel24.Location = new System.Drawing.Point(302, 0);
            this.hsPanel24.Name = "hsPanel24";
            this.hsPanel24.Size = new System.Drawing.Size(1023, 222);
            this.hsPanel24.TabIndex = 1;
            // 
            // hsPanel26
            // 
            this.hsPanel26.Controls.Add(this.dgvPaymentQueryHK1);
            this.hsPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel26.Location = new System.Drawing.Point(0, 42);
            this.hsPanel26.Name = "hsPanel26";
            this.hsPanel26.Size = new System.Drawing.Size(1023, 180);
            this.hsPanel26.TabIndex = 1;
            // 
            // dgvPaymentQueryHK1
            // 
            this.dgvPaymentQueryHK1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPaymentQueryHK1.Location = new System.Drawing.Point(0, 0);
            this.dgvPaymentQueryHK1.MainView = this.dgvPaymentQueryHK1View;
            this.dgvPaymentQueryHK1.Name = "dgvPaymentQueryHK1";
            this.dgvPaymentQueryHK1.Size = new System.Drawing.Size(1023, 180);
            this.dgvPaymentQueryHK1.TabIndex = 10;
            this.dgvPaymentQueryHK1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvPaymentQueryHK1View});
            // 
            // dgvPaymentQueryHK1View
            // 
            this.dgvPaymentQueryHK1View.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPaymentQueryHK1View.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK1View.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPaymentQueryHK1View.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK1View.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvPaymentQueryHK1View.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK1View.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK1View.ColumnPanelRowHeight = 26;
            this.dgvPaymentQueryHK1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvPaymentQueryHK1View.GridControl = this.dgvPaymentQueryHK1;
            this.dgvPaymentQueryHK1View.GroupRowHeight = 23;
            this.dgvPaymentQueryHK1View.Name = "dgvPaymentQueryHK1View";
            this.dgvPaymentQueryHK1View.OptionsBehavior.Editable = false;
            this.dgvPaymentQueryHK1View.OptionsCustomization.AllowColumnMoving = false;
            this.dgvPaymentQueryHK1View.OptionsCustomization.AllowFilter = false;
            this.dgvPaymentQueryHK1View.OptionsMenu.EnableColumnMenu = false;
            this.dgvPaymentQueryHK1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvPaymentQueryHK1View.OptionsView.ColumnAutoWidth = false;
            this.dgvPaymentQueryHK1View.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvPaymentQueryHK1View.OptionsView.EnableAppearanceOddRow = true;
            this.dgvPaymentQueryHK1View.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.dgvPaymentQueryHK1View.OptionsView.ShowFooter = true;
            this.dgvPaymentQueryHK1View.OptionsView.ShowGroupPanel = false;
            this.dgvPaymentQueryHK1View.OptionsView.ShowIndicator = false;
            this.dgvPaymentQueryHK1View.RowHeight = 23;
            this.dgvPaymentQueryHK1View.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvPaymentQueryHK1View_CustomColumnDisplayText);
            // 
            // hsPanel25
            // 
            this.hsPanel25.Controls.Add(this.btnInCancleHK);
            this.hsPanel25.Controls.Add(this.btnInQueryHK);
            this.hsPanel25.Controls.Add(this.dtpInEndDateHK);
            this.hsPanel25.Controls.Add(this.dtpInStartDateHK);
            this.hsPanel25.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel25.Location = new System.Drawing.Point(0, 0);
            this.hsPanel25.Name = "hsPanel25";
            this.hsPanel25.Size = new System.Drawing.Size(1023, 42);
            this.hsPanel25.TabIndex = 0;
            // 
            // btnInCancleHK
            // 
            this.btnInCancleHK.BackColor = System.Drawing.Color.Transparent;
            this.btnInCancleHK.CustomTheme = false;
            this.btnInCancleHK.Location = new System.Drawing.Point(529, 9);
            this.btnInCancleHK.Name = "btnInCancleHK";
            this.btnInCancleHK.Size = new System.Drawing.Size(57, 23);
            this.btnInCancleHK.TabIndex = 3;
            this.btnInCancleHK.Text = "撤单";
            this.btnInCancleHK.UseVisualStyleBackColor = false;
            this.btnInCancleHK.Click += new System.EventHandler(this.btnInCancleHK_Click);
            // 
            // btnInQueryHK
            // 
            this.btnInQueryHK.BackColor = System.Drawing.Color.Transparent;
            this.btnInQueryHK.CustomTheme = false;
            this.btnInQueryHK.Location = new System.Drawing.Point(457, 9);
            this.btnInQueryHK.Name = "btnInQueryHK";
            this.btnInQueryHK.Size = new System.Drawing.Size(57, 23);
            this.btnInQueryHK.TabIndex = 2;
            this.btnInQueryHK.Text = "查询";
            this.btnInQueryHK.UseVisualStyleBackColor = false;
            this.btnInQueryHK.Click += new System.EventHandler(this.btnInQueryHK_Click);
            // 
            // dtpInEndDateHK
            // 
            this.dtpInEndDateHK.LabelText = "终止日期";
            this.dtpInEndDateHK.Location = new System.Drawing.Point(231, 11);
            this.dtpInEndDateHK.Name = "dtpInEndDateHK";
            this.dtpInEndDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpInEndDateHK.TabIndex = 1;
            this.dtpInEndDateHK.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 865);
            this.dtpInEndDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpInEndDateHK_KeyDown);
            // 
            // dtpInStartDateHK
            // 
            this.dtpInStartDateHK.LabelText = "起始日期";
            this.dtpInStartDateHK.Location = new System.Drawing.Point(7, 11);
            this.dtpInStartDateHK.Name = "dtpInStartDateHK";
            this.dtpInStartDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpInStartDateHK.TabIndex = 0;
            this.dtpInStartDateHK.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 868);
            this.dtpInStartDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpInStartDateHK_KeyDown);
            // 
            // hsPanel23
            // 
            this.hsPanel23.Controls.Add(this.lbInAssetextHK);
            this.hsPanel23.Controls.Add(this.btnInOprHK);
            this.hsPanel23.Controls.Add(this.hsGroupBox1);
            this.hsPanel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel23.Location = new System.Drawing.Point(0, 0);
            this.hsPanel23.Name = "hsPanel23";
            this.hsPanel23.Size = new System.Drawing.Size(302, 222);
            this.hsPanel23.TabIndex = 0;
            // 
            // lbInAssetextHK
            // 
            this.lbInAssetextHK.Location = new System.Drawing.Point(11, 201);
            this.lbInAssetextHK.Name = "lbInAssetextHK";
            this.lbInAssetextHK.Size = new System.Drawing.Size(288, 55);
            this.lbInAssetextHK.TabIndex = 2;
            this.lbInAssetextHK.Text = "本交易中心当前汇率为0.820元人民币=1.000元港币";
            // 
            // btnInOprHK
            // 
            this.btnInOprHK.BackColor = System.Drawing.Color.Transparent;
            this.btnInOprHK.CustomTheme = false;
            this.btnInOprHK.Location = new System.Drawing.Point(196, 157);
            this.btnInOprHK.Name = "btnInOprHK";
            this.btnInOprHK.Size = new System.Drawing.Size(75, 23);
            this.btnInOprHK.TabIndex = 55;
            this.btnInOprHK.Text = "提交申请";
            this.btnInOprHK.UseVisualStyleBackColor = false;
            this.btnInOprHK.Click += new System.EventHandler(this.btnInOprHK_Click);
            this.btnInOprHK.Enter += new System.EventHandler(this.btnInOprHK_Enter);
            // 
            // hsGroupBox1
            // 
            this.hsGroupBox1.Controls.Add(this.tbInAmountHK);
            this.hsGroupBox1.Controls.Add(this.hsLabel186);
            this.hsGroupBox1.Controls.Add(this.tbInApplyAmountHK);
            this.hsGroupBox1.Controls.Add(this.hsLabel156);
            this.hsGroupBox1.Controls.Add(this.cmbInMoneyTypeHK);
            this.hsGroupBox1.Controls.Add(this.cmbInBankAccountHK);
            this.hsGroupBox1.Controls.Add(this.cmbInBankNameHK);
            this.hsGroupBox1.Location = new System.Drawing.Point(12, 10);
            this.hsGroupBox1.Name = "hsGroupBox1";
            this.hsGroupBox1.Size = new System.Drawing.Size(258, 140);
            this.hsGroupBox1.TabIndex = 0;
            this.hsGroupBox1.TabStop = false;
            // 
            // tbInAmountHK
            // 
            this.tbInAmountHK.CustomTheme = false;
            this.tbInAmountHK.Enabled = false;
            this.tbInAmountHK.ForeColor = System.Drawing.Color.Black;
            this.tbInAmountHK.Location = new System.Drawing.Point(78, 111);
            this.tbInAmountHK.Name = "tbInAmountHK";
            this.tbInAmountHK.Size = new System.Drawing.Size(100, 21);
            this.tbInAmountHK.TabIndex = 59;
            // 
            // hsLabel186
            // 
            this.hsLabel186.Location = new System.Drawing.Point(15, 111);
            this.hsLabel186.Name = "hsLabel186";
            this.hsLabel186.Size = new System.Drawing.Size(61, 23);
            this.hsLabel186.TabIndex = 55;
            this.hsLabel186.Text = "入金金额:";
            this.hsLabel186.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbInApplyAmountHK
            // 
            this.tbInApplyAmountHK.CustomTheme = false;
            this.tbInApplyAmountHK.ForeColor = System.Drawing.Color.Red;
            this.tbInApplyAmountHK.Location = new System.Drawing.Point(78, 87);
            this.tbInApplyAmountHK.Name = "tbInApplyAmountHK";
            this.tbInApplyAmountHK.Size = new System.Drawing.Size(100, 21);
            this.tbInApplyAmountHK.TabIndex = 54;
            this.tbInApplyAmountHK.TextChanged += new System.EventHandler(this.tbInApplyAmountHK_TextChanged);
            this.tbInApplyAmountHK.Enter += new System.EventHandler(this.tbInApplyAmountHK_Enter);
            this.tbInApplyAmountHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbInApplyAmountHK_KeyDown);
            this.tbInApplyAmountHK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInApplyAmountHK_KeyPress);
            // 
            // hsLabel156
            // 
            this.hsLabel156.Location = new System.Drawing.Point(15, 87);
            this.hsLabel156.Name = "hsLabel156";
            this.hsLabel156.Size = new System.Drawing.Size(61, 23);
            this.hsLabel156.TabIndex = 53;
            this.hsLabel156.Text = "申请金额:";
            this.hsLabel156.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInMoneyTypeHK
            // 
            this.cmbInMoneyTypeHK.DefaultSelect = 0;
            this.cmbInMoneyTypeHK.EnableLostFocusValidate = true;
            this.cmbInMoneyTypeHK.Items.AddRange(new object[] {
            "0|人民币",
            "1|美元",
            "2|港币"});
            this.cmbInMoneyTypeHK.KeyName = "0";
            this.cmbInMoneyTypeHK.LabelText = "转账币种";
            this.cmbInMoneyTypeHK.Location = new System.Drawing.Point(7, 63);
            this.cmbInMoneyTypeHK.Name = "cmbInMoneyTypeHK";
            this.cmbInMoneyTypeHK.Size = new System.Drawing.Size(245, 21);
            this.cmbInMoneyTypeHK.TabIndex = 52;
            this.cmbInMoneyTypeHK.VisibleColumnIndexs = "1";
            this.cmbInMoneyTypeHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbInMoneyTypeHK_KeyDown);
            // 
            // cmbInBankAccountHK
            // 
            this.cmbInBankAccountHK.DefaultSelect = 0;
            this.cmbInBankAccountHK.EnableLostFocusValidate = true;
            this.cmbInBankAccountHK.LabelText = "出入金账号";
            this.cmbInBankAccountHK.Location = new System.Drawing.Point(7, 38);
            this.cmbInBankAccountHK.Name = "cmbInBankAccountHK";
            this.cmbInBankAccountHK.Size = new System.Drawing.Size(245, 21);
            this.cmbInBankAccountHK.TabIndex = 51;
            this.cmbInBankAccountHK.VisibleColumnIndexs = "2";
            this.cmbInBankAccountHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbInBankAccountHK_KeyDown);
            // 
            // cmbInBankNameHK
            // 
            this.cmbInBankNameHK.DefaultSelect = 0;
            this.cmbInBankNameHK.EnableLostFocusValidate = true;
            this.cmbInBankNameHK.LabelText = "出入金银行";
            this.cmbInBankNameHK.Location = new System.Drawing.Point(7, 14);
            this.cmbInBankNameHK.Name = "cmbInBankNameHK";
            this.cmbInBankNameHK.Size = new System.Drawing.Size(245, 21);
            this.cmbInBankNameHK.TabIndex = 50;
            this.cmbInBankNameHK.VisibleColumnIndexs = "3";
            this.cmbInBankNameHK.ValueChanged += new System.EventHandler<Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.cmbInBankNameHK_ValueChanged);
            this.cmbInBankNameHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbInBankNameHK_KeyDown);
            // 
            // hsPanelExToBankHK
            // 
            this.hsPanelExToBankHK.Controls.Add(this.hsPanel28);
            this.hsPanelExToBankHK.Controls.Add(this.hsPanel27);
            this.hsPanelExToBankHK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelExToBankHK.Location = new System.Drawing.Point(0, 0);
            this.hsPanelExToBankHK.Name = "hsPanelExToBankHK";
            this.hsPanelExToBankHK.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelExToBankHK.TabIndex = 12;
            // 
            // hsPanel28
            // 
            this.hsPanel28.Controls.Add(this.hsPanel31);
            this.hsPanel28.Controls.Add(this.hsPanel29);
            this.hsPanel28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel28.Location = new System.Drawing.Point(302, 0);
            this.hsPanel28.Name = "hsPanel28";
            this.hsPanel28.Size = new System.Drawing.Size(1023, 222);
            this.hsPanel28.TabIndex = 1;
            // 
            // hsPanel31
            // 
            this.hsPanel31.Controls.Add(this.dgvPaymentQueryHK2);
            this.hsPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel31.Location = new System.Drawing.Point(0, 42);
            this.hsPanel31.Name = "hsPanel31";
            this.hsPanel31.Size = new System.Drawing.Size(1023, 180);
            this.hsPanel31.TabIndex = 2;
            // 
            // dgvPaymentQueryHK2
            // 
            this.dgvPaymentQueryHK2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPaymentQueryHK2.Location = new System.Drawing.Point(0, 0);
            this.dgvPaymentQueryHK2.MainView = this.dgvPaymentQueryHK2View;
            this.dgvPaymentQueryHK2.Name = "dgvPaymentQueryHK2";
            this.dgvPaymentQueryHK2.Size = new System.Drawing.Size(1023, 180);
            this.dgvPaymentQueryHK2.TabIndex = 9;
            this.dgvPaymentQueryHK2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvPaymentQueryHK2View});
            // 
            // dgvPaymentQueryHK2View
            // 
            this.dgvPaymentQueryHK2View.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPaymentQueryHK2View.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK2View.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPaymentQueryHK2View.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK2View.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvPaymentQueryHK2View.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryHK2View.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryHK2View.ColumnPanelRowHeight = 26;
            this.dgvPaymentQueryHK2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvPaymentQueryHK2View.GridControl = this.dgvPaymentQueryHK2;
            this.dgvPaymentQueryHK2View.GroupRowHeight = 23;
            this.dgvPaymentQueryHK2View.Name = "dgvPaymentQueryHK2View";
            this.dgvPaymentQueryHK2View.OptionsBehavior.Editable = false;
            this.dgvPaymentQueryHK2View.OptionsCustomization.AllowColumnMoving = false;
            this.dgvPaymentQueryHK2View.OptionsCustomization.AllowFilter = false;
            this.dgvPaymentQueryHK2View.OptionsMenu.EnableColumnMenu = false;
            this.dgvPaymentQueryHK2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvPaymentQueryHK2View.OptionsView.ColumnAutoWidth = false;
            this.dgvPaymentQueryHK2View.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvPaymentQueryHK2View.OptionsView.EnableAppearanceOddRow = true;
            this.dgvPaymentQueryHK2View.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.dgvPaymentQueryHK2View.OptionsView.ShowFooter = true;
            this.dgvPaymentQueryHK2View.OptionsView.ShowGroupPanel = false;
            this.dgvPaymentQueryHK2View.OptionsView.ShowIndicator = false;
            this.dgvPaymentQueryHK2View.RowHeight = 23;
            this.dgvPaymentQueryHK2View.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvPaymentQueryHK2View_CustomColumnDisplayText);
            // 
            // hsPanel29
            // 
            this.hsPanel29.Controls.Add(this.btnOutCancleHK);
            this.hsPanel29.Controls.Add(this.btnOutQueryHK);
            this.hsPanel29.Controls.Add(this.dtpOutEndDateHK);
            this.hsPanel29.Controls.Add(this.dtpOutStartDateHK);
            this.hsPanel29.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel29.Location = new System.Drawing.Point(0, 0);
            this.hsPanel29.Name = "hsPanel29";
            this.hsPanel29.Size = new System.Drawing.Size(1023, 42);
            this.hsPanel29.TabIndex = 1;
            // 
            // btnOutCancleHK
            // 
            this.btnOutCancleHK.BackColor = System.Drawing.Color.Transparent;
            this.btnOutCancleHK.CustomTheme = false;
            this.btnOutCancleHK.Location = new System.Drawing.Point(529, 9);
            this.btnOutCancleHK.Name = "btnOutCancleHK";
            this.btnOutCancleHK.Size = new System.Drawing.Size(57, 23);
            this.btnOutCancleHK.TabIndex = 3;
            this.btnOutCancleHK.Text = "撤单";
            this.btnOutCancleHK.UseVisualStyleBackColor = false;
            this.btnOutCancleHK.Click += new System.EventHandler(this.btnOutCancleHK_Click);
            // 
            // btnOutQueryHK
            // 
            this.btnOutQueryHK.BackColor = System.Drawing.Color.Transparent;
            this.btnOutQueryHK.CustomTheme = false;
            this.btnOutQueryHK.Location = new System.Drawing.Point(457, 9);
            this.btnOutQueryHK.Name = "btnOutQueryHK";
            this.btnOutQueryHK.Size = new System.Drawing.Size(57, 23);
            this.btnOutQueryHK.TabIndex = 2;
            this.btnOutQueryHK.Text = "查询";
            this.btnOutQueryHK.UseVisualStyleBackColor = false;
            this.btnOutQueryHK.Click += new System.EventHandler(this.btnOutQueryHK_Click);
            // 
            // dtpOutEndDateHK
            // 
            this.dtpOutEndDateHK.LabelText = "终止日期";
            this.dtpOutEndDateHK.Location = new System.Drawing.Point(231, 11);
            this.dtpOutEndDateHK.Name = "dtpOutEndDateHK";
            this.dtpOutEndDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpOutEndDateHK.TabIndex = 1;
            this.dtpOutEndDateHK.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 893);
            this.dtpOutEndDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpOutEndDateHK_KeyDown);
            // 
            // dtpOutStartDateHK
            // 
            this.dtpOutStartDateHK.LabelText = "起始日期";
            this.dtpOutStartDateHK.Location = new System.Drawing.Point(7, 11);
            this.dtpOutStartDateHK.Name = "dtpOutStartDateHK";
            this.dtpOutStartDateHK.Size = new System.Drawing.Size(220, 21);
            this.dtpOutStartDateHK.TabIndex = 0;
            this.dtpOutStartDateHK.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 896);
            this.dtpOutStartDateHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpOutStartDateHK_KeyDown);
            // 
            // hsPanel27
            // 
            this.hsPanel27.Controls.Add(this.btnOutOprHK);
            this.hsPanel27.Controls.Add(this.hsGroupBox2);
            this.hsPanel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel27.Location = new System.Drawing.Point(0, 0);
            this.hsPanel27.Name = "hsPanel27";
            this.hsPanel27.Size = new System.Drawing.Size(302, 222);
            this.hsPanel27.TabIndex = 2;
            // 
            // btnOutOprHK
            // 
            this.btnOutOprHK.BackColor = System.Drawing.Color.Transparent;
            this.btnOutOprHK.CustomTheme = false;
            this.btnOutOprHK.Location = new System.Drawing.Point(196, 110);
            this.btnOutOprHK.Name = "btnOutOprHK";
            this.btnOutOprHK.Size = new System.Drawing.Size(75, 23);
            this.btnOutOprHK.TabIndex = 1;
            this.btnOutOprHK.Text = "提交申请";
            this.btnOutOprHK.UseVisualStyleBackColor = false;
            this.btnOutOprHK.Click += new System.EventHandler(this.btnOutOprHK_Click);
            this.btnOutOprHK.Enter += new System.EventHandler(this.btnOutOprHK_Enter);
            // 
            // hsGroupBox2
            // 
            this.hsGroupBox2.Controls.Add(this.tbOutAmountHK);
            this.hsGroupBox2.Controls.Add(this.hsLabel187);
            this.hsGroupBox2.Controls.Add(this.cmbOutBnakAccountHK);
            this.hsGroupBox2.Controls.Add(this.cmbOutBnakNameHK);
            this.hsGroupBox2.Location = new System.Drawing.Point(12, 10);
            this.hsGroupBox2.Name = "hsGroupBox2";
            this.hsGroupBox2.Size = new System.Drawing.Size(258, 91);
            this.hsGroupBox2.TabIndex = 0;
            this.hsGroupBox2.TabStop = false;
            // 
            // tbOutAmountHK
            // 
            this.tbOutAmountHK.CustomTheme = false;
            this.tbOutAmountHK.ForeColor = System.Drawing.Color.Red;
            this.tbOutAmountHK.Location = new System.Drawing.Point(78, 61);
            this.tbOutAmountHK.Name = "tbOutAmountHK";
            this.tbOutAmountHK.Size = new System.Drawing.Size(100, 21);
            this.tbOutAmountHK.TabIndex = 56;
            this.tbOutAmountHK.Enter += new System.EventHandler(this.tbOutAmountHK_Enter);
            this.tbOutAmountHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOutAmountHK_KeyDown);
            this.tbOutAmountHK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbOutAmountHK_KeyPress);
            // 
            // hsLabel187
            // 
            this.hsLabel187.Location = new System.Drawing.Point(15, 61);
            this.hsLabel187.Name = "hsLabel187";
            this.hsLabel187.Size = new System.Drawing.Size(61, 23);
            this.hsLabel187.TabIndex = 55;
            this.hsLabel187.Text = "转账金额:";
            this.hsLabel187.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOutBnakAccountHK
            // 
            this.cmbOutBnakAccountHK.DefaultSelect = 0;
            this.cmbOutBnakAccountHK.EnableLostFocusValidate = true;
            this.cmbOutBnakAccountHK.LabelText = "出入金账号";
            this.cmbOutBnakAccountHK.Location = new System.Drawing.Point(7, 38);
            this.cmbOutBnakAccountHK.Name = "cmbOutBnakAccountHK";
        }
    }
}

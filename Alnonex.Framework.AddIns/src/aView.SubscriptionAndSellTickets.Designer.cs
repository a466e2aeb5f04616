using System.Windows.Forms;
using System;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    ///AddInPart设计代码类
    /// </summary>
    public partial class aView
    {
        private void InitializeComponentPart10()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();

            this.hsPanel60.Controls.Add(this.dtpJiaoGeEndDate);
            this.hsPanel60.Controls.Add(this.dtpJiaoGeStartDate);
            this.hsPanel60.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel60.Location = new System.Drawing.Point(0, 0);
            this.hsPanel60.Name = "hsPanel60";
            this.hsPanel60.Size = new System.Drawing.Size(1325, 42);
            this.hsPanel60.TabIndex = 4;
            // 
            // btnJiaoGeQuery
            // 
            this.btnJiaoGeQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnJiaoGeQuery.CustomTheme = false;
            this.btnJiaoGeQuery.Location = new System.Drawing.Point(463, 10);
            this.btnJiaoGeQuery.Name = "btnJiaoGeQuery";
            this.btnJiaoGeQuery.Size = new System.Drawing.Size(57, 23);
            this.btnJiaoGeQuery.TabIndex = 3;
            this.btnJiaoGeQuery.Text = "查询";
            this.btnJiaoGeQuery.UseVisualStyleBackColor = false;
            this.btnJiaoGeQuery.Click += new System.EventHandler(this.btnJiaoGeQuery_Click);
            // 
            // dtpJiaoGeEndDate
            // 
            this.dtpJiaoGeEndDate.LabelText = "终止日期";
            this.dtpJiaoGeEndDate.Location = new System.Drawing.Point(231, 11);
            this.dtpJiaoGeEndDate.Name = "dtpJiaoGeEndDate";
            this.dtpJiaoGeEndDate.Size = new System.Drawing.Size(220, 21);
            this.dtpJiaoGeEndDate.TabIndex = 1;
            this.dtpJiaoGeEndDate.Value = new System.DateTime(2015, 12, 3, 12, 23, 20, 98);
            // 
            // dtpJiaoGeStartDate
            // 
            this.dtpJiaoGeStartDate.LabelText = "起始日期";
            this.dtpJiaoGeStartDate.LoadTodayEachTime = false;
            this.dtpJiaoGeStartDate.Location = new System.Drawing.Point(7, 11);
            this.dtpJiaoGeStartDate.Name = "dtpJiaoGeStartDate";
            this.dtpJiaoGeStartDate.Size = new System.Drawing.Size(220, 21);
            this.dtpJiaoGeStartDate.TabIndex = 0;
            this.dtpJiaoGeStartDate.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 53);
            // 
            // hsPanelNowDayOrder
            // 
            this.hsPanelNowDayOrder.Controls.Add(this.hsPanel16Second);
            this.hsPanelNowDayOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelNowDayOrder.Location = new System.Drawing.Point(0, 0);
            this.hsPanelNowDayOrder.Name = "hsPanelNowDayOrder";
            this.hsPanelNowDayOrder.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelNowDayOrder.TabIndex = 1;
            // 
            // hsPanel16Second
            // 
            this.hsPanel16Second.Controls.Add(this.dgvRevokeDeal1);
            this.hsPanel16Second.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel16Second.Location = new System.Drawing.Point(0, 0);
            this.hsPanel16Second.Name = "hsPanel16Second";
            this.hsPanel16Second.Size = new System.Drawing.Size(1325, 222);
            this.hsPanel16Second.TabIndex = 2;
            // 
            // dgvRevokeDeal1
            // 
            this.dgvRevokeDeal1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRevokeDeal1.Location = new System.Drawing.Point(0, 0);
            this.dgvRevokeDeal1.MainView = this.dgvRevokeDealView1;
            this.dgvRevokeDeal1.Name = "dgvRevokeDeal1";
            this.dgvRevokeDeal1.Size = new System.Drawing.Size(1325, 222);
            this.dgvRevokeDeal1.TabIndex = 1;
            this.dgvRevokeDeal1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvRevokeDealView1});
            // 
            // dgvRevokeDealView1
            // 
            this.dgvRevokeDealView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249,249,249);
            this.dgvRevokeDealView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvRevokeDealView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvRevokeDealView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvRevokeDealView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvRevokeDealView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvRevokeDealView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvRevokeDealView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvRevokeDealView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvRevokeDealView1.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvRevokeDealView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvRevokeDealView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvRevokeDealView1.ColumnPanelRowHeight = 26;
            this.dgvRevokeDealView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvRevokeDealView1.GridControl = this.dgvRevokeDeal1;
            this.dgvRevokeDealView1.GroupRowHeight = 23;
            this.dgvRevokeDealView1.Name = "dgvRevokeDealView1";
            this.dgvRevokeDealView1.OptionsBehavior.Editable = false;
            this.dgvRevokeDealView1.OptionsCustomization.AllowColumnMoving = false;
            this.dgvRevokeDealView1.OptionsCustomization.AllowFilter = false;
            this.dgvRevokeDealView1.OptionsMenu.EnableColumnMenu = false;
            this.dgvRevokeDealView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvRevokeDealView1.OptionsView.ColumnAutoWidth = false;
            this.dgvRevokeDealView1.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvRevokeDealView1.OptionsView.EnableAppearanceOddRow = true;
            this.dgvRevokeDealView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvRevokeDealView1.OptionsView.ShowGroupPanel = false;
            this.dgvRevokeDealView1.OptionsView.ShowIndicator = false;
            this.dgvRevokeDealView1.RowHeight = 23;
            this.dgvRevokeDealView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvRevokeDealView1_CustomColumnDisplayText);
            this.dgvRevokeDealView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvRevokeDealView1_MouseDown);
            // 
            // hsPanelShenGou
            // 
            this.hsPanelShenGou.BackColor = System.Drawing.Color.White;
            this.hsPanelShenGou.Controls.Add(this.hsPanel77);
            this.hsPanelShenGou.Controls.Add(this.hsPanel78);
            this.hsPanelShenGou.Controls.Add(this.hsPanel80);
            this.hsPanelShenGou.CustomTheme = false;
            this.hsPanelShenGou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelShenGou.Location = new System.Drawing.Point(0, 0);
            this.hsPanelShenGou.Name = "hsPanelShenGou";
            this.hsPanelShenGou.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelShenGou.TabIndex = 27;
            // 
            // hsPanel77
            // 
            this.hsPanel77.BackColor = System.Drawing.Color.White;
            this.hsPanel77.Controls.Add(this.dgvShenGou);
            this.hsPanel77.CustomTheme = false;
            this.hsPanel77.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel77.Location = new System.Drawing.Point(451, 0);
            this.hsPanel77.Name = "hsPanel77";
            this.hsPanel77.Size = new System.Drawing.Size(874, 222);
            this.hsPanel77.TabIndex = 2;
            // 
            // dgvShenGou
            // 
            this.dgvShenGou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShenGou.Location = new System.Drawing.Point(0, 0);
            this.dgvShenGou.MainView = this.dgvShenGouView;
            this.dgvShenGou.Name = "dgvShenGou";
            this.dgvShenGou.Size = new System.Drawing.Size(874, 222);
            this.dgvShenGou.TabIndex = 0;
            this.dgvShenGou.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvShenGouView});
            // 
            // dgvShenGouView
            // 
            this.dgvShenGouView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249,249,249);
            this.dgvShenGouView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvShenGouView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvShenGouView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvShenGouView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvShenGouView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvShenGouView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvShenGouView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvShenGouView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvShenGouView.ColumnPanelRowHeight = 26;
            this.dgvShenGouView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvShenGouView.GridControl = this.dgvShenGou;
            this.dgvShenGouView.GroupRowHeight = 23;
            this.dgvShenGouView.Name = "dgvShenGouView";
            this.dgvShenGouView.OptionsBehavior.Editable = false;
            this.dgvShenGouView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvShenGouView.OptionsCustomization.AllowFilter = false;
            this.dgvShenGouView.OptionsMenu.EnableColumnMenu = false;
            this.dgvShenGouView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvShenGouView.OptionsView.ColumnAutoWidth = false;
            this.dgvShenGouView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvShenGouView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvShenGouView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvShenGouView.OptionsView.ShowGroupPanel = false;
            this.dgvShenGouView.OptionsView.ShowIndicator = false;
            this.dgvShenGouView.RowHeight = 23;
            this.dgvShenGouView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvShenGouView_CustomColumnDisplayText);
            this.dgvShenGouView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvShenGouView_MouseDown);
            // 
            // hsPanel78
            // 
            this.hsPanel78.BackColor = System.Drawing.Color.White;
            this.hsPanel78.CustomTheme = false;
            this.hsPanel78.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel78.Location = new System.Drawing.Point(231, 0);
            this.hsPanel78.Name = "hsPanel78";
            this.hsPanel78.Size = new System.Drawing.Size(220, 222);
            this.hsPanel78.TabIndex = 1;
            // 
            // hsPanel80
            // 
            this.hsPanel80.BackColor = System.Drawing.Color.White;
            this.hsPanel80.CustomTheme = false;
            this.hsPanel80.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel80.Location = new System.Drawing.Point(0, 0);
            this.hsPanel80.Name = "hsPanel80";
            this.hsPanel80.Size = new System.Drawing.Size(231, 222);
            this.hsPanel80.TabIndex = 0;
            // 
            // hsPanelShenGouFund
            // 
            this.hsPanelShenGouFund.Controls.Add(this.hsPanel79);
            this.hsPanelShenGouFund.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelShenGouFund.Location = new System.Drawing.Point(0, 0);
            this.hsPanelShenGouFund.Name = "hsPanelShenGouFund";
            this.hsPanelShenGouFund.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelShenGouFund.TabIndex = 28;
            // 
            // hsPanel79
            // 
            this.hsPanel79.Controls.Add(this.dgvShenGouFund);
            this.hsPanel79.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel79.Location = new System.Drawing.Point(0, 0);
            this.hsPanel79.Name = "hsPanel79";
            this.hsPanel79.Size = new System.Drawing.Size(1325, 222);
            this.hsPanel79.TabIndex = 2;
            // 
            // dgvShenGouFund
            // 
            this.dgvShenGouFund.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShenGouFund.Location = new System.Drawing.Point(0, 0);
            this.dgvShenGouFund.MainView = this.dgvShenGouFundView;
            this.dgvShenGouFund.Name = "dgvShenGouFund";
            this.dgvShenGouFund.Size = new System.Drawing.Size(1325, 222);
            this.dgvShenGouFund.TabIndex = 1;
            this.dgvShenGouFund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvShenGouFundView});
            // 
            // dgvShenGouFundView
            // 
            this.dgvShenGouFundView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249,249,249);
            this.dgvShenGouFundView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvShenGouFundView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouFundView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvShenGouFundView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvShenGouFundView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvShenGouFundView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouFundView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvShenGouFundView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvShenGouFundView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvShenGouFundView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvShenGouFundView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvShenGouFundView.ColumnPanelRowHeight = 26;
            this.dgvShenGouFundView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvShenGouFundView.GridControl = this.dgvShenGouFund;
            this.dgvShenGouFundView.GroupRowHeight = 23;
            this.dgvShenGouFundView.Name = "dgvShenGouFundView";
            this.dgvShenGouFundView.OptionsBehavior.Editable = false;
            this.dgvShenGouFundView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvShenGouFundView.OptionsCustomization.AllowFilter = false;
            this.dgvShenGouFundView.OptionsMenu.EnableColumnMenu = false;
            this.dgvShenGouFundView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvShenGouFundView.OptionsView.ColumnAutoWidth = false;
            this.dgvShenGouFundView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvShenGouFundView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvShenGouFundView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvShenGouFundView.OptionsView.ShowGroupPanel = false;
            this.dgvShenGouFundView.OptionsView.ShowIndicator = false;
            this.dgvShenGouFundView.RowHeight = 23;
            this.dgvShenGouFundView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvShenGouFundView_CustomColumnDisplayText);
            // 
            // hsPanelBuyAndSell
            // 
            this.hsPanelBuyAndSell.Controls.Add(this.hsPanel62);
            this.hsPanelBuyAndSell.Controls.Add(this.hsPanelThird);
            this.hsPanelBuyAndSell.Controls.Add(this.hsPanelSecond);
            this.hsPanelBuyAndSell.Controls.Add(this.hsPanelFirst);
            this.hsPanelBuyAndSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelBuyAndSell.Location = new System.Drawing.Point(0, 0);
            this.hsPanelBuyAndSell.Name = "hsPanelBuyAndSell";
            this.hsPanelBuyAndSell.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelBuyAndSell.TabIndex = 23;
            // 
            // hsPanel62
            // 
            this.hsPanel62.Controls.Add(this.dgvHoldAmount9);
            this.hsPanel62.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel62.Location = new System.Drawing.Point(682, 0);
            this.hsPanel62.Name = "hsPanel62";
            this.hsPanel62.Size = new System.Drawing.Size(643, 222);
            this.hsPanel62.TabIndex = 3;
            // 
            // dgvHoldAmount9
            // 
            this.dgvHoldAmount9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHoldAmount9.Location = new System.Drawing.Point(0, 0);
            this.dgvHoldAmount9.MainView = this.dgvHoldAmountView9;
            this.dgvHoldAmount9.Name = "dgvHoldAmount9";
            this.dgvHoldAmount9.Size = new System.Drawing.Size(643, 222);
            this.dgvHoldAmount9.TabIndex = 1;
            this.dgvHoldAmount9.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvHoldAmountView9});
            // 
            // dgvHoldAmountView9
            // 
            this.dgvHoldAmountView9.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249,249,249);
            this.dgvHoldAmountView9.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvHoldAmountView9.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView9.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvHoldAmountView9.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvHoldAmountView9.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvHoldAmountView9.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView9.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvHoldAmountView9.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvHoldAmountView9.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvHoldAmountView9.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView9.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvHoldAmountView9.ColumnPanelRowHeight = 26;
            this.dgvHoldAmountView9.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvHoldAmountView9.GridControl = this.dgvHoldAmount9;
            this.dgvHoldAmountView9.GroupRowHeight = 23;
            this.dgvHoldAmountView9.Name = "dgvHoldAmountView9";
            this.dgvHoldAmountView9.OptionsBehavior.Editable = false;
            this.dgvHoldAmountView9.OptionsCustomization.AllowColumnMoving = false;
            this.dgvHoldAmountView9.OptionsCustomization.AllowFilter = false;
            this.dgvHoldAmountView9.OptionsMenu.EnableColumnMenu = false;
            this.dgvHoldAmountView9.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvHoldAmountView9.OptionsView.ColumnAutoWidth = false;
            this.dgvHoldAmountView9.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvHoldAmountView9.OptionsView.EnableAppearanceOddRow = true;
            this.dgvHoldAmountView9.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvHoldAmountView9.OptionsView.ShowFooter = true;
            this.dgvHoldAmountView9.OptionsView.ShowGroupPanel = false;
            this.dgvHoldAmountView9.OptionsView.ShowIndicator = false;
            this.dgvHoldAmountView9.RowHeight = 23;
            this.dgvHoldAmountView9.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvHoldAmountView9_CustomColumnDisplayText);
            this.dgvHoldAmountView9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvHoldAmountView9_MouseDown);
            // 
            // hsPanelThird
            // 
            this.hsPanelThird.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanelThird.Location = new System.Drawing.Point(451, 0);
            this.hsPanelThird.Name = "hsPanelThird";
            this.hsPanelThird.Size = new System.Drawing.Size(231, 222);
            this.hsPanelThird.TabIndex = 2;
            // 
            // hsPanelSecond
            // 
            this.hsPanelSecond.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanelSecond.Location = new System.Drawing.Point(231, 0);
            this.hsPanelSecond.Name = "hsPanelSecond";
            this.hsPanelSecond.Size = new System.Drawing.Size(220, 222);
            this.hsPanelSecond.TabIndex = 1;
            // 
            // hsPanelFirst
            // 
            this.hsPanelFirst.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanelFirst.Location = new System.Drawing.Point(0, 0);
            this.hsPanelFirst.Name = "hsPanelFirst";
            this.hsPanelFirst.Size = new System.Drawing.Size(231, 222);
            this.hsPanelFirst.TabIndex = 0;
            // 
            // hsPanelSell
            // 
            this.hsPanelSell.Controls.Add(this.hsPanel13Third);
            this.hsPanelSell.Controls.Add(this.hsPanel13Second);
            this.hsPanelSell.Controls.Add(this.hsPanel13First);
            this.hsPanelSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelSell.Location = new System.Drawing.Point(0, 0);
            this.hsPanelSell.Name = "hsPanelSell";
            this.hsPanelSell.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelSell.TabIndex = 1;
            // 
            // hsPanel13Third
            // 
            this.hsPanel13Third.Controls.Add(this.dgvHoldAmount1);
            this.hsPanel13Third.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel13Third.Location = new System.Drawing.Point(451, 0);
            this.hsPanel13Third.Name = "hsPanel13Third";
            this.hsPanel13Third.Size = new System.Drawing.Size(874, 222);
            this.hsPanel13Third.TabIndex = 2;
            // 
            // dgvHoldAmount1
            // 
            this.dgvHoldAmount1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHoldAmount1.Location = new System.Drawing.Point(0, 0);
            this.dgvHoldAmount1.MainView = this.dgvHoldAmountView1;
            this.dgvHoldAmount1.Name = "dgvHoldAmount1";
            this.dgvHoldAmount1.Size = new System.Drawing.Size(874, 222);
            this.dgvHoldAmount1.TabIndex = 1;
            this.dgvHoldAmount1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvHoldAmountView1});
            // 
            // dgvHoldAmountView1
            // 
            this.dgvHoldAmountView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249,249,249);
            this.dgvHoldAmountView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvHoldAmountView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvHoldAmountView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvHoldAmountView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvHoldAmountView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvHoldAmountView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvHoldAmountView1.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvHoldAmountView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvHoldAmountView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvHoldAmountView1.ColumnPanelRowHeight = 26;
            this.dgvHoldAmountView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvHoldAmountView1.GridControl = this.dgvHoldAmount1;
            this.dgvHoldAmountView1.GroupRowHeight = 23;
            this.dgvHoldAmountView1.Name = "dgvHoldAmountView1";
            this.dgvHoldAmountView1.OptionsBehavior.Editable = false;
            this.dgvHoldAmountView1.OptionsCustomization.AllowColumnMoving = false;
            this.dgvHoldAmountView1.OptionsCustomization.AllowFilter = false;
            this.dgvHoldAmountView1.OptionsMenu.EnableColumnMenu = false;
            this.dgvHoldAmountView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvHoldAmountView1.OptionsView.ColumnAutoWidth = false;
            this.dgvHoldAmountView1.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvHoldAmountView1.OptionsView.EnableAppearanceOddRow = true;
            this.dgvHoldAmountView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvHoldAmountView1.OptionsView.ShowFooter = true;
            this.dgvHoldAmountView1.OptionsView.ShowGroupPanel = false;
            this.dgvHoldAmountView1.OptionsView.ShowIndicator = false;
            this.dgvHoldAmountView1.RowHeight = 23;
            this.dgvHoldAmountView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvHoldAmountView1_CustomColumnDisplayText);
            this.dgvHoldAmountView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvHoldAmountView1_MouseDown);
            // 
            // hsPanel13Second
            // 
            this.hsPanel13Second.BackColor = System.Drawing.Color.White;
            this.hsPanel13Second.CustomTheme = false;
            this.hsPanel13Second.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel13Second.Location = new System.Drawing.Point(231, 0);
            this.hsPanel13Second.Name = "hsPanel13Second";
            this.hsPanel13Second.Size = new System.Drawing.Size(220, 222);
            this.hsPanel13Second.TabIndex = 1;
            // 
            // hsPanel13First
            // 
            this.hsPanel13First.BackColor = System.Drawing.Color.White;
            this.hsPanel13First.Controls.Add(this.hsPanelAddSell);
            this.hsPanel13First.CustomTheme = false;
            this.hsPanel13First.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel13First.Location = new System.Drawing.Point(0, 0);
            this.hsPanel13First.Name = "hsPanel13First";
            this.hsPanel13First.Size = new System.Drawing.Size(231, 222);
            this.hsPanel13First.TabIndex = 0;
            // 
            // hsPanelAddSell
            // 
            this.hsPanelAddSell.BackColor = System.Drawing.Color.White;
            this.hsPanelAddSell.Controls.Add(this.hsLabel48);
            this.hsPanelAddSell.Controls.Add(this.hsLabel38);
            this.hsPanelAddSell.Controls.Add(this.hsTextBox2);
            this.hsPanelAddSell.Controls.Add(this.hsLabel36);
            this.hsPanelAddSell.Controls.Add(this.rb4);
            this.hsPanelAddSell.Controls.Add(this.hsLabel35);
            this.hsPanelAddSell.Controls.Add(this.rb3);
            this.hsPanelAddSell.Controls.Add(this.hsLabel34);
            this.hsPanelAddSell.Controls.Add(this.rb2);
            this.hsPanelAddSell.Controls.Add(this.hsLabel33);
            this.hsPanelAddSell.Controls.Add(this.rb1);
            this.hsPanelAddSell.Controls.Add(this.btnSellDeal);
            this.hsPanelAddSell.Controls.Add(this.hsLabel26);
            this.hsPanelAddSell.Controls.Add(this.tbStockCodeS);
            this.hsPanelAddSell.Controls.Add(this.sellAmount);
            this.hsPanelAddSell.Controls.Add(this.hsLabel32);
            this.hsPanelAddSell.Controls.Add(this.hsLabel30);
            this.hsPanelAddSell.Controls.Add(this.nudSellPrice);
            this.hsPanelAddSell.Controls.Add(this.hsButton3);
            this.hsPanelAddSell.Controls.Add(this.hsLabel31);
            this.hsPanelAddSell.Controls.Add(this.tbMaxAmountS);
            this.hsPanelAddSell.Controls.Add(this.tbAvaliableFundS);
            this.hsPanelAddSell.CustomTheme = false;
            this.hsPanelAddSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelAddSell.Location = new System.Drawing.Point(0, 0);
            this.hsPanelAddSell.Name = "hsPanelAddSell";
            this.hsPanelAddSell.Size = new System.Drawing.Size(231, 222);
            this.hsPanelAddSell.TabIndex = 107;
            this.hsPanelAddSell.Paint += new System.Windows.Forms.PaintEventHandler(this.hsPanelAddSell_Paint);
            // 
            // hsLabel48
            // 
            this.hsLabel48.CustomTheme = false;
            this.hsLabel48.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hsLabel48.ForeColor = System.Drawing.Color.Green;
            this.hsLabel48.Location = new System.Drawing.Point(5, 4);
            this.hsLabel48.Name = "hsLabel48";
            this.hsLabel48.Size = new System.Drawing.Size(127, 29);
            this.hsLabel48.TabIndex = 106;
            this.hsLabel48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel38
            // 
            this.hsLabel38.CustomTheme = false;
            this.hsLabel38.ForeColor = System.Drawing.Color.Green;
            this.hsLabel38.Location = new System.Drawing.Point(8, 36);
            this.hsLabel38.Name = "hsLabel38";
            this.hsLabel38.Size = new System.Drawing.Size(60, 23);
            this.hsLabel38.TabIndex = 25;
            this.hsLabel38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsTextBox2
            // 
            this.hsTextBox2.Location = new System.Drawing.Point(74, 36);
            this.hsTextBox2.Name = "hsTextBox2";
            this.hsTextBox2.Size = new System.Drawing.Size(59, 21);
            this.hsTextBox2.TabIndex = 5;
            this.hsTextBox2.TextChanged += new System.EventHandler(this.hsTextBox2_TextChanged);
            this.hsTextBox2.Enter += new System.EventHandler(this.hsTextBox2_Enter);
            this.hsTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsTextBox2_KeyDown);
            // 
            // hsLabel36
            // 
            this.hsLabel36.CustomTheme = false;
            this.hsLabel36.ForeColor = System.Drawing.Color.Green;
            this.hsLabel36.Location = new System.Drawing.Point(8, 61);
            this.hsLabel36.Name = "hsLabel36";
            this.hsLabel36.Size = new System.Drawing.Size(60, 23);
            this.hsLabel36.TabIndex = 27;
            this.hsLabel36.Text = "卖出价格:";
            this.hsLabel36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb4
            // 
            this.rb4.CustomTheme = false;
            this.rb4.ForeColor = System.Drawing.Color.Green;
            this.rb4.Location = new System.Drawing.Point(159, 133);
            this.rb4.Name = "rb4";
            this.rb4.Size = new System.Drawing.Size(46, 24);
            this.rb4.TabIndex = 46;
            this.rb4.TabStop = true;
            this.rb4.Text = "1/5";
            this.rb4.UseVisualStyleBackColor = false;
            this.rb4.Click += new System.EventHandler(this.rb4_Click);
            // 
            // hsLabel35
            // 
            this.hsLabel35.CustomTheme = false;
            this.hsLabel35.ForeColor = System.Drawing.Color.Green;
            this.hsLabel35.Location = new System.Drawing.Point(8, 85);
            this.hsLabel35.Name = "hsLabel35";
            this.hsLabel35.Size = new System.Drawing.Size(60, 23);
            this.hsLabel35.TabIndex = 28;
            this.hsLabel35.Text = "可用资金:";
            this.hsLabel35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb3
            // 
            this.rb3.CustomTheme = false;
            this.rb3.ForeColor = System.Drawing.Color.Green;
            this.rb3.Location = new System.Drawing.Point(109, 133);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(44, 24);
            this.rb3.TabIndex = 45;
            this.rb3.TabStop = true;
            this.rb3.Text = "1/4";
            this.rb3.UseVisualStyleBackColor = false;
            this.rb3.Click += new System.EventHandler(this.rb3_Click);
            // 
            // hsLabel34
            // 
            this.hsLabel34.CustomTheme = false;
            this.hsLabel34.ForeColor = System.Drawing.Color.Green;
            this.hsLabel34.Location = new System.Drawing.Point(7, 109);
            this.hsLabel34.Name = "hsLabel34";
            this.hsLabel34.Size = new System.Drawing.Size(60, 23);
            this.hsLabel34.TabIndex = 29;
            this.hsLabel34.Text = "最大可卖:";
            this.hsLabel34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb2
            // 
            this.rb2.CustomTheme = false;
            this.rb2.ForeColor = System.Drawing.Color.Green;
            this.rb2.Location = new System.Drawing.Point(58, 133);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(45, 24);
            this.rb2.TabIndex = 44;
            this.rb2.TabStop = true;
            this.rb2.Text = "1/3";
            this.rb2.UseVisualStyleBackColor = false;
            this.rb2.Click += new System.EventHandler(this.rb2_Click);
            // 
            // hsLabel33
            // 
            this.hsLabel33.CustomTheme = false;
            this.hsLabel33.ForeColor = System.Drawing.Color.Green;
            this.hsLabel33.Location = new System.Drawing.Point(8, 160);
            this.hsLabel33.Name = "hsLabel33";
            this.hsLabel33.Size = new System.Drawing.Size(60, 23);
            this.hsLabel33.TabIndex = 30;
            this.hsLabel33.Text = "卖出数量:";
            this.hsLabel33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb1
            // 
            this.rb1.CustomTheme = false;
            this.rb1.ForeColor = System.Drawing.Color.Green;
            this.rb1.Location = new System.Drawing.Point(10, 133);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(42, 24);
            this.rb1.TabIndex = 43;
            this.rb1.TabStop = true;
            this.rb1.Text = "1/2";
            this.rb1.UseVisualStyleBackColor = false;
            this.rb1.Click += new System.EventHandler(this.rb1_Click);
            // 
            // btnSellDeal
            // 
            this.btnSellDeal.CustomTheme = false;
            this.btnSellDeal.ForeColor = System.Drawing.Color.Green;
            this.btnSellDeal.Location = new System.Drawing.Point(144, 187);
            this.btnSellDeal.Name = "btnSellDeal";
            this.btnSellDeal.Size = new System.Drawing.Size(63, 23);
            this.btnSellDeal.TabIndex = 8;
            this.btnSellDeal.Text = "下单";
            this.btnSellDeal.UseVisualStyleBackColor = false;
            this.btnSellDeal.Click += new System.EventHandler(this.btnSellDeal_Click);
            this.btnSellDeal.Enter += new System.EventHandler(this.btnSellDeal_Enter);
            // 
            // hsLabel26
            // 
            this.hsLabel26.CustomTheme = false;
            this.hsLabel26.ForeColor = System.Drawing.Color.Green;
            this.hsLabel26.Location = new System.Drawing.Point(208, 160);
            this.hsLabel26.Name = "hsLabel26";
            this.hsLabel26.Size = new System.Drawing.Size(20, 23);
            this.hsLabel26.TabIndex = 42;
            this.hsLabel26.Text = "股";
            this.hsLabel26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbStockCodeS
            // 
            this.tbStockCodeS.Location = new System.Drawing.Point(75, 37);
            this.tbStockCodeS.Name = "tbStockCodeS";
            this.tbStockCodeS.Size = new System.Drawing.Size(58, 20);
            this.tbStockCodeS.TabIndex = 32;
            this.tbStockCodeS.Visible = false;
            this.tbStockCodeS.VisibleColumnIndexs = "1";
            this.tbStockCodeS.ValueChanged += new System.EventHandler<Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.tbStockCodeS_ValueChanged);
            // 
            // sellAmount
            // 
            this.sellAmount.Location = new System.Drawing.Point(74, 160);
            this.sellAmount.Name = "sellAmount";
            this.sellAmount.Size = new System.Drawing.Size(132, 21);
            this.sellAmount.TabIndex = 7;
            this.sellAmount.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sellAmount.Enter += new System.EventHandler(this.sellAmount_Enter);
            this.sellAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sellAmount_KeyDown);
            this.sellAmount.Leave += new System.EventHandler(this.sellAmount_Leave);
            // 
            // hsLabel32
            // 
            this.hsLabel32.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hsLabel32.Location = new System.Drawing.Point(133, 33);
            this.hsLabel32.Name = "hsLabel32";
            this.hsLabel32.Size = new System.Drawing.Size(96, 24);
            this.hsLabel32.TabIndex = 33;
            this.hsLabel32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel30
            // 
            this.hsLabel30.CustomTheme = false;
            this.hsLabel30.ForeColor = System.Drawing.Color.Green;
            this.hsLabel30.Location = new System.Drawing.Point(206, 107);
            this.hsLabel30.Name = "hsLabel30";
            this.hsLabel30.Size = new System.Drawing.Size(20, 23);
            this.hsLabel30.TabIndex = 40;
            this.hsLabel30.Text = "股";
            this.hsLabel30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudSellPrice
            // 
            this.nudSellPrice.DecimalPlaces = 2;
            this.nudSellPrice.Location = new System.Drawing.Point(73, 61);
            this.nudSellPrice.Name = "nudSellPrice";
            this.nudSellPrice.Size = new System.Drawing.Size(132, 21);
            this.nudSellPrice.TabIndex = 6;
            this.nudSellPrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudSellPrice.Enter += new System.EventHandler(this.nudSellPrice_Enter);
            this.nudSellPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudSellPrice_KeyDown);
            // 
            // hsButton3
            // 
            this.hsButton3.CustomTheme = false;
            this.hsButton3.ForeColor = System.Drawing.Color.Green;
            this.hsButton3.Location = new System.Drawing.Point(161, 108);
            this.hsButton3.Name = "hsButton3";
            this.hsButton3.Size = new System.Drawing.Size(44, 23);
            this.hsButton3.TabIndex = 39;
            this.hsButton3.Text = "全部";
            this.hsButton3.UseVisualStyleBackColor = false;
            this.hsButton3.Click += new System.EventHandler(this.hsButton3_Click);
            // 
            // hsLabel31
            // 
            this.hsLabel31.CustomTheme = false;
            this.hsLabel31.ForeColor = System.Drawing.Color.Green;
            this.hsLabel31.Location = new System.Drawing.Point(206, 83);
            this.hsLabel31.Name = "hsLabel31";
            this.hsLabel31.Size = new System.Drawing.Size(20, 23);
            this.hsLabel31.TabIndex = 36;
            this.hsLabel31.Text = "元";
            this.hsLabel31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbMaxAmountS
            // 
            this.tbMaxAmountS.CustomTheme = false;
            this.tbMaxAmountS.DisabledBackColor = System.Drawing.Color.White;
            this.tbMaxAmountS.Enabled = false;
            this.tbMaxAmountS.ForeColor = System.Drawing.SystemColors.Window;
            this.tbMaxAmountS.Location = new System.Drawing.Point(73, 109);
            this.tbMaxAmountS.Name = "tbMaxAmountS";
            this.tbMaxAmountS.ReadOnly = true;
            this.tbMaxAmountS.Size = new System.Drawing.Size(88, 21);
            this.tbMaxAmountS.TabIndex = 38;
            // 
            // tbAvaliableFundS
            // 
            this.tbAvaliableFundS.BackColor = System.Drawing.Color.White;
            this.tbAvaliableFundS.CustomTheme = false;
            this.tbAvaliableFundS.DisabledBackColor = System.Drawing.Color.White;
            this.tbAvaliableFundS.Enabled = false;
            this.tbAvaliableFundS.ForeColor = System.Drawing.SystemColors.Window;
            this.tbAvaliableFundS.Location = new System.Drawing.Point(73, 86);
            this.tbAvaliableFundS.Name = "tbAvaliableFundS";
            this.tbAvaliableFundS.ReadOnly = true;
            this.tbAvaliableFundS.Size = new System.Drawing.Size(132, 21);
            this.tbAvaliableFundS.TabIndex = 37;
            // 
            // hsPanelMaiDanSell
            // 
            this.hsPanelMaiDanSell.Controls.Add(this.hsPanel69);
            this.hsPanelMaiDanSell.Controls.Add(this.hsPanel70);
            this.hsPanelMaiDanSell.Controls.Add(this.hsPanel71);
            this.hsPanelMaiDanSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelMaiDanSell.Location = new System.Drawing.Point(0, 0);
            this.hsPanelMaiDanSell.Name = "hsPanelMaiDanSell";
            this.hsPanelMaiDanSell.Size = new System.Drawing.Size(1325, 222);
            this.hsPanelMaiDanSell.TabIndex = 25;
            // 
            // hsPanel69
            // 
            this.hsPanel69.Controls.Add(this.dgvMaiDanSell);
            this.hsPanel69.Controls.Add(this.hsPanel63);
            this.hsPanel69.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel69.Location = new System.Drawing.Point(451, 0);
            this.hsPanel69.Name = "hsPanel69";
            this.hsPanel69.Size = new System.Drawing.Size(874, 222);
            this.hsPanel69.TabIndex = 2;
            // 
            // dgvMaiDanSell
            // 
            this.dgvMaiDanSell.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaiDanSell.CellSelectionBackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.dgvMaiDanSell.CellSelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvMaiDanSell.ColumnHeaderBackColor = System.Drawing.Color.FromArgb(225,225,225);
            this.dgvMaiDanSell.ColumnHeadersHeight = 26;
            this.dgvMaiDanSell.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.entrust_no_sell,
            this.init_date_sell,
            this.entrust_time_sell,
            this.otc_code_sell,
            this.otc_name_sell,
            this.entrust_price_sell,
            this.entrust_amount_sell,
            this.otc_prop_sell,
            this.Column11,
            this.Column12});
            this.dgvMaiDanSell.CustomTheme = false;
            this.dgvMaiDanSell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaiDanSell.Location = new System.Drawing.Point(0, 31);
            this.dgvMaiDanSell.Name = "dgvMaiDanSell";
            this.dgvMaiDanSell.ReadOnly = true;
            this.dgvMaiDanSell.RowTemplate.Height = 23;
            this.dgvMaiDanSell.Size = new System.Drawing.Size(874, 191);
            this.dgvMaiDanSell.TabIndex = 0;
            this.dgvMaiDanSell.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMaiDanSell_CellFormatting);
            this.dgvMaiDanSell.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMaiDanSell_CellMouseClick);
            this.dgvMaiDanSell.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMaiDanSell_ColumnHeaderMouseClick);
            // 
            // Column1
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.NullValue = false;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.Column1.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column1.HeaderText = "选择";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 34;
            // 
            // entrust_no_sell
            // 
            this.entrust_no_sell.DataPropertyName = "entrust_no";
            this.entrust_no_sell.HeaderText = "订单号";
            this.entrust_no_sell.Name = "entrust_no_sell";
            this.entrust_no_sell.ReadOnly = true;
            this.entrust_no_sell.Width = 65;
            // 
            // init_date_sell
            // 
            this.init_date_sell.DataPropertyName = "init_date";
            this.init_date_sell.HeaderText = "订单日期";
            this.init_date_sell.Name = "init_date_sell";
            this.init_date_sell.ReadOnly = true;
            this.init_date_sell.Width = 77;
            // 
            // entrust_time_sell
            // 
            this.entrust_time_sell.DataPropertyName = "entrust_time";
            this.entrust_time_sell.HeaderText = "订单时间";
            this.entrust_time_sell.Name = "entrust_time_sell";
            this.entrust_time_sell.ReadOnly = true;
            this.entrust_time_sell.Width = 77;
            // 
            // otc_code_sell
            // 
            this.otc_code_sell.DataPropertyName = "otc_code";
            this.otc_code_sell.HeaderText = "藏品代码";
            this.otc_code_sell.Name = "otc_code_sell";
            this.otc_code_sell.ReadOnly = true;
            this.otc_code_sell.Width = 77;
            // 
            // otc_name_sell
            // 
            this.otc_name_sell.DataPropertyName = "otc_name";
            this.otc_name_sell.HeaderText = "藏品名称";
            this.otc_name_sell.Name = "otc_name_sell";
            this.otc_name_sell.ReadOnly = true;
            this.otc_name_sell.Width = 77;
            // 
            // entrust_price_sell
            // 
            this.entrust_price_sell.DataPropertyName = "entrust_price";
            this.entrust_price_sell.HeaderText = "下单价格";
            this.entrust_price_sell.Name = "entrust_price_sell";
            this.entrust_price_sell.ReadOnly = true;
            this.entrust_price_sell.Width = 77;
            // 
            // entrust_amount_sell
            // 
            this.entrust_amount_sell.DataPropertyName = "entrust_amount";
            this.entrust_amount_sell.HeaderText = "下单数量";
            this.entrust_amount_sell.Name = "entrust_amount_sell";
            this.entrust_amount_sell.ReadOnly = true;
            this.entrust_amount_sell.Width = 77;
            // 
            // otc_prop_sell
            // 
            this.otc_prop_sell.DataPropertyName = "otc_prop";
            this.otc_prop_sell.HeaderText = "交易属性";
            this.otc_prop_sell.Name = "otc_prop_sell";
            this.otc_prop_sell.ReadOnly = true;
            this.otc_prop_sell.Width = 77;
            // 
            // Column11
            // 
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.Column11.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column11.HeaderText = "        ";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Text = " 确认";
            this.Column11.UseColumnTextForLinkValue = true;
            this.Column11.Width = 52;
            // 
            // Column12
            // 
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb(153,207,232);
            this.Column12.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column12.HeaderText = "        ";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Text = " 删除";
            this.Column12.UseColumnTextForLinkValue = true;
            this.Column12.Width = 52;
            // 
            // hsPanel63
            // 
            this.hsPanel63.BackColor = System.Drawing.Color.White;
            this.hsPanel63.Controls.Add(this.hsFlowLayoutPanel17);
            this.hsPanel63.Controls.Add(this.hsFlowLayoutPanel19);
            this.hsPanel63.CustomTheme = false;
            this.hsPanel63.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel63.Location = new System.Drawing.Point(0, 0);
            this.hsPanel63.Name = "hsPanel63";
            this.hsPanel63.Size = new System.Drawing.Size(874, 31);
            this.hsPanel63.TabIndex = 1;
            // 
            // hsFlowLayoutPanel17
            // 
            this.hsFlowLayoutPanel17.Controls.Add(this.btnMaiDanRemoveSell);
            this.hsFlowLayoutPanel17.Controls.Add(this.btnMaiDanHuiXieSell);
            this.hsFlowLayoutPanel17.CustomTheme = false;
            this.hsFlowLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsFlowLayoutPanel17.Location = new System.Drawing.Point(235, 0);
            this.hsFlowLayoutPanel17.Name = "hsFlowLayoutPanel17";
            this.hsFlowLayoutPanel17.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsFlowLayoutPanel17.Size = new System.Drawing.Size(182, 31);
            this.hsFlowLayoutPanel17.TabIndex = 4;
            // 
            // btnMaiDanRemoveSell
            // 
            this.btnMaiDanRemoveSell.BackColor = System.Drawing.Color.Transparent;
            this.btnMaiDanRemoveSell.CustomTheme = false;
            this.btnMaiDanRemoveSell.FlatAppearance.BorderSize = 0;
            this.btnMaiDanRemoveSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaiDanRemoveSell.Location = new System.Drawing.Point(100, 3);
            this.btnMaiDanRemoveSell.Name = "btnMaiDanRemoveSell";
            this.btnMaiDanRemoveSell.Size = new System.Drawing.Size(79, 23);
        }
    }
}

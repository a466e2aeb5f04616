using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Fill panels are added before their Top/Left siblings, so they get the remaining space.
        /// </summary>
        private void InitializeComponentPart9()
        {
            // 
            // cmbOutBnakAccountHK
            //
            ((Alnonex.Framework.EvviTor.InputUserControl)cmbOutBnakAccountHK).Size = new System.Drawing.Size(245, 21);
            ((System.Windows.Forms.Control)cmbOutBnakAccountHK).TabIndex = 1;
            cmbOutBnakAccountHK.VisibleColumnIndexs = "2";
            this.cmbOutBnakAccountHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbOutBnakAccountHK_KeyDown);
            cmbOutBnakNameHK.DefaultSelect = 0;
            cmbOutBnakNameHK.EnableLostFocusValidate = true;
            cmbOutBnakNameHK.LabelText = "出入金银行";
            ((System.Windows.Forms.Control)cmbOutBnakNameHK).Location = new System.Drawing.Point(7, 14);
            ((System.Windows.Forms.Control)cmbOutBnakNameHK).Name = "cmbOutBnakNameHK";
            ((Alnonex.Framework.EvviTor.InputUserControl)cmbOutBnakNameHK).Size = new System.Drawing.Size(245, 21);
            ((System.Windows.Forms.Control)cmbOutBnakNameHK).TabIndex = 0;
            cmbOutBnakNameHK.VisibleColumnIndexs = "3";
            this.cmbOutBnakNameHK.ValueChanged += new System.EventHandler<Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.cmbOutBnakNameHK_ValueChanged);
            this.cmbOutBnakNameHK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbOutBnakNameHK_KeyDown);
            // 
            // hsPanelExToBank
            // 
            ((System.Windows.Forms.Control)hsPanelExToBank).Controls.Add((System.Windows.Forms.Control)hsPanel53);
            ((System.Windows.Forms.Control)hsPanelExToBank).Controls.Add((System.Windows.Forms.Control)hsPanel21);
            ((System.Windows.Forms.Control)hsPanelExToBank).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelExToBank).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelExToBank).Name = "hsPanelExToBank";
            ((System.Windows.Forms.Control)hsPanelExToBank).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelExToBank).TabIndex = 6;
            // 
            // hsPanel53
            // 
            ((System.Windows.Forms.Control)hsPanel53).Controls.Add((System.Windows.Forms.Control)hsPanel54);
            ((System.Windows.Forms.Control)hsPanel53).Controls.Add((System.Windows.Forms.Control)hsPanel55);
            ((System.Windows.Forms.Control)hsPanel53).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel53).Location = new System.Drawing.Point(302, 0);
            ((System.Windows.Forms.Control)hsPanel53).Name = "hsPanel53";
            ((System.Windows.Forms.Control)hsPanel53).Size = new System.Drawing.Size(1023, 222);
            ((System.Windows.Forms.Control)hsPanel53).TabIndex = 4;
            // 
            // hsPanel54
            // 
            ((System.Windows.Forms.Control)hsPanel54).Controls.Add((System.Windows.Forms.Control)dgvPaymentQuery2);
            ((System.Windows.Forms.Control)hsPanel54).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel54).Location = new System.Drawing.Point(0, 42);
            ((System.Windows.Forms.Control)hsPanel54).Name = "hsPanel54";
            ((System.Windows.Forms.Control)hsPanel54).Size = new System.Drawing.Size(1023, 180);
            ((System.Windows.Forms.Control)hsPanel54).TabIndex = 2;
            // 
            // dgvPaymentQuery2
            // 
            ((System.Windows.Forms.Control)dgvPaymentQuery2).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvPaymentQuery2).Location = new System.Drawing.Point(0, 0);
            dgvPaymentQuery2.MainView = dgvPaymentQueryView2;
            ((System.Windows.Forms.Control)dgvPaymentQuery2).Name = "dgvPaymentQuery2";
            ((System.Windows.Forms.Control)dgvPaymentQuery2).Size = new System.Drawing.Size(1023, 180);
            ((System.Windows.Forms.Control)dgvPaymentQuery2).TabIndex = 1;
            dgvPaymentQuery2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvPaymentQueryView2});
            // 
            // dgvPaymentQueryView2
            // 
            this.dgvPaymentQueryView2.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPaymentQueryView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPaymentQueryView2.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvPaymentQueryView2.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPaymentQueryView2.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvPaymentQueryView2.ColumnPanelRowHeight = 26;
            this.dgvPaymentQueryView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvPaymentQueryView2.GridControl = this.dgvPaymentQuery2;
            this.dgvPaymentQueryView2.GroupRowHeight = 23;
            this.dgvPaymentQueryView2.Name = "dgvPaymentQueryView2";
            this.dgvPaymentQueryView2.OptionsBehavior.Editable = false;
            this.dgvPaymentQueryView2.OptionsCustomization.AllowColumnMoving = false;
            this.dgvPaymentQueryView2.OptionsCustomization.AllowFilter = false;
            this.dgvPaymentQueryView2.OptionsMenu.EnableColumnMenu = false;
            this.dgvPaymentQueryView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvPaymentQueryView2.OptionsView.ColumnAutoWidth = false;
            this.dgvPaymentQueryView2.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvPaymentQueryView2.OptionsView.EnableAppearanceOddRow = true;
            this.dgvPaymentQueryView2.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvPaymentQueryView2.OptionsView.ShowFooter = true;
            this.dgvPaymentQueryView2.OptionsView.ShowGroupPanel = false;
            this.dgvPaymentQueryView2.OptionsView.ShowIndicator = false;
            this.dgvPaymentQueryView2.RowHeight = 23;
            this.dgvPaymentQueryView2.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvPaymentQueryView2_CustomColumnDisplayText);
            // 
            // hsPanel55
            // 
            ((System.Windows.Forms.Control)hsPanel55).Controls.Add((System.Windows.Forms.Control)btnOutQuery);
            ((System.Windows.Forms.Control)hsPanel55).Controls.Add((System.Windows.Forms.Control)dtpOutEndDate);
            ((System.Windows.Forms.Control)hsPanel55).Controls.Add((System.Windows.Forms.Control)dtpOutStartDate);
            ((System.Windows.Forms.Control)hsPanel55).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)hsPanel55).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel55).Name = "hsPanel55";
            ((System.Windows.Forms.Control)hsPanel55).Size = new System.Drawing.Size(1023, 42);
            ((System.Windows.Forms.Control)hsPanel55).TabIndex = 1;
            ((System.Windows.Forms.Control)hsPanel55).Visible = false;
            // 
            // btnOutQuery
            // 
            this.btnOutQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnOutQuery.CustomTheme = false;
            ((System.Windows.Forms.Control)btnOutQuery).Location = new System.Drawing.Point(457, 9);
            ((System.Windows.Forms.Control)btnOutQuery).Name = "btnOutQuery";
            ((System.Windows.Forms.Control)btnOutQuery).Size = new System.Drawing.Size(57, 23);
            ((System.Windows.Forms.Control)btnOutQuery).TabIndex = 2;
            ((System.Windows.Forms.Control)btnOutQuery).Text = "查询";
            ((System.Windows.Forms.ButtonBase)btnOutQuery).UseVisualStyleBackColor = false;
            this.btnOutQuery.Click += new System.EventHandler(this.btnOutQuery_Click);
            // 
            // dtpOutEndDate
            //
            dtpOutEndDate.LabelText = "终止日期";
            ((System.Windows.Forms.Control)dtpOutEndDate).Location = new System.Drawing.Point(231, 11);
            ((System.Windows.Forms.Control)dtpOutEndDate).Name = "dtpOutEndDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpOutEndDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpOutEndDate).TabIndex = 1;
            dtpOutEndDate.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 918);
            // 
            // dtpOutStartDate
            //
            dtpOutStartDate.LabelText = "起始日期";
            ((System.Windows.Forms.Control)dtpOutStartDate).Location = new System.Drawing.Point(7, 11);
            ((System.Windows.Forms.Control)dtpOutStartDate).Name = "dtpOutStartDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpOutStartDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpOutStartDate).TabIndex = 0;
            dtpOutStartDate.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 921);
            // 
            // hsPanel21
            // 
            ((System.Windows.Forms.Control)hsPanel21).Controls.Add((System.Windows.Forms.Control)btnOutOpr);
            ((System.Windows.Forms.Control)hsPanel21).Controls.Add((System.Windows.Forms.Control)hsGroupBox6);
            ((System.Windows.Forms.Control)hsPanel21).Dock = System.Windows.Forms.DockStyle.Left;
            ((System.Windows.Forms.Control)hsPanel21).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel21).Name = "hsPanel21";
            ((System.Windows.Forms.Control)hsPanel21).Size = new System.Drawing.Size(302, 222);
            ((System.Windows.Forms.Control)hsPanel21).TabIndex = 3;
            // 
            // btnOutOpr
            // 
            this.btnOutOpr.BackColor = System.Drawing.Color.Transparent;
            this.btnOutOpr.CustomTheme = false;
            ((System.Windows.Forms.Control)btnOutOpr).Location = new System.Drawing.Point(195, 136);
            ((System.Windows.Forms.Control)btnOutOpr).Name = "btnOutOpr";
            ((System.Windows.Forms.Control)btnOutOpr).Size = new System.Drawing.Size(75, 23);
            ((System.Windows.Forms.Control)btnOutOpr).TabIndex = 5;
            ((System.Windows.Forms.Control)btnOutOpr).Text = "提交申请";
            ((System.Windows.Forms.ButtonBase)btnOutOpr).UseVisualStyleBackColor = false;
            this.btnOutOpr.Click += new System.EventHandler(this.btnOutOpr_Click);
            // 
            // hsGroupBox6
            // 
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)tbOutFundPassword);
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)hsLabel45);
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)cmbOutMoneyType);
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)tbOutAmount);
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)hsLabel41);
            ((System.Windows.Forms.Control)hsGroupBox6).Controls.Add((System.Windows.Forms.Control)cmbOutBnakName);
            ((System.Windows.Forms.Control)hsGroupBox6).Location = new System.Drawing.Point(12, 10);
            ((System.Windows.Forms.Control)hsGroupBox6).Name = "hsGroupBox6";
            ((System.Windows.Forms.Control)hsGroupBox6).Size = new System.Drawing.Size(258, 120);
            ((System.Windows.Forms.Control)hsGroupBox6).TabIndex = 0;
            ((System.Windows.Forms.GroupBox)hsGroupBox6).TabStop = false;
            // 
            // tbOutFundPassword
            // 
            this.tbOutFundPassword.CustomTheme = false;
            this.tbOutFundPassword.ForeColor = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)tbOutFundPassword).Location = new System.Drawing.Point(78, 62);
            ((System.Windows.Forms.Control)tbOutFundPassword).Name = "tbOutFundPassword";
            ((System.Windows.Forms.TextBox)tbOutFundPassword).PasswordChar = '*';
            ((System.Windows.Forms.Control)tbOutFundPassword).Size = new System.Drawing.Size(100, 21);
            ((System.Windows.Forms.Control)tbOutFundPassword).TabIndex = 3;
            this.tbOutFundPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOutFundPassword_KeyDown);
            // 
            // hsLabel45
            // 
            ((System.Windows.Forms.Control)hsLabel45).Location = new System.Drawing.Point(15, 61);
            ((System.Windows.Forms.Control)hsLabel45).Name = "hsLabel45";
            ((System.Windows.Forms.Control)hsLabel45).Size = new System.Drawing.Size(61, 23);
            ((System.Windows.Forms.Control)hsLabel45).TabIndex = 62;
            ((System.Windows.Forms.Control)hsLabel45).Text = "资金密码:";
            ((System.Windows.Forms.Label)hsLabel45).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOutMoneyType
            // 
            cmbOutMoneyType.DefaultSelect = 0;
            cmbOutMoneyType.EnableLostFocusValidate = true;
            cmbOutMoneyType.Items.AddRange(new object[] {
			"0|人民币",
			"1|美元",
			"2|港币"});
            cmbOutMoneyType.KeyName = "0";
            cmbOutMoneyType.LabelText = "转账币种";
            ((System.Windows.Forms.Control)cmbOutMoneyType).Location = new System.Drawing.Point(8, 38);
            ((System.Windows.Forms.Control)cmbOutMoneyType).Name = "cmbOutMoneyType";
            ((Alnonex.Framework.EvviTor.InputUserControl)cmbOutMoneyType).Size = new System.Drawing.Size(245, 21);
            ((System.Windows.Forms.Control)cmbOutMoneyType).TabIndex = 2;
            cmbOutMoneyType.VisibleColumnIndexs = "1";
            this.cmbOutMoneyType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbOutMoneyType_KeyDown);
            // 
            // tbOutAmount
            // 
            this.tbOutAmount.CustomTheme = false;
            this.tbOutAmount.ForeColor = System.Drawing.Color.Red;
            ((System.Windows.Forms.Control)tbOutAmount).Location = new System.Drawing.Point(79, 89);
            ((System.Windows.Forms.Control)tbOutAmount).Name = "tbOutAmount";
            ((System.Windows.Forms.Control)tbOutAmount).Size = new System.Drawing.Size(100, 21);
            ((System.Windows.Forms.Control)tbOutAmount).TabIndex = 4;
            this.tbOutAmount.Enter += new System.EventHandler(this.tbOutAmount_Enter);
            this.tbOutAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOutAmount_KeyDown);
            this.tbOutAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbOutAmount_KeyPress);
            // 
            // hsLabel41
            // 
            ((System.Windows.Forms.Control)hsLabel41).Location = new System.Drawing.Point(15, 87);
            ((System.Windows.Forms.Control)hsLabel41).Name = "hsLabel41";
            ((System.Windows.Forms.Control)hsLabel41).Size = new System.Drawing.Size(61, 23);
            ((System.Windows.Forms.Control)hsLabel41).TabIndex = 55;
            ((System.Windows.Forms.Control)hsLabel41).Text = "转账金额:";
            ((System.Windows.Forms.Label)hsLabel41).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOutBnakName
            // 
            cmbOutBnakName.DefaultSelect = 0;
            cmbOutBnakName.EnableLostFocusValidate = true;
            cmbOutBnakName.LabelText = "转账银行";
            ((System.Windows.Forms.Control)cmbOutBnakName).Location = new System.Drawing.Point(7, 14);
            ((System.Windows.Forms.Control)cmbOutBnakName).Name = "cmbOutBnakName";
            ((Alnonex.Framework.EvviTor.InputUserControl)cmbOutBnakName).Size = new System.Drawing.Size(245, 21);
            ((System.Windows.Forms.Control)cmbOutBnakName).TabIndex = 0;
            cmbOutBnakName.VisibleColumnIndexs = "bank_no_name";
            this.cmbOutBnakName.ValueChanged += new System.EventHandler<Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.cmbOutBnakName_ValueChanged);
            this.cmbOutBnakName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbOutBnakName_KeyDown);
            // 
            // hsPanelCancle
            // 
            ((System.Windows.Forms.Control)hsPanelCancle).Controls.Add((System.Windows.Forms.Control)hsPanel14Second);
            ((System.Windows.Forms.Control)hsPanelCancle).Controls.Add((System.Windows.Forms.Control)hsPanel75);
            ((System.Windows.Forms.Control)hsPanelCancle).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelCancle).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelCancle).Name = "hsPanelCancle";
            ((System.Windows.Forms.Control)hsPanelCancle).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelCancle).TabIndex = 1;
            // 
            // hsPanel14Second
            //
            hsPanel14Second.BackColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)hsPanel14Second).Controls.Add((System.Windows.Forms.Control)dgvRevokeDeal);
            hsPanel14Second.CustomTheme = false;
            ((System.Windows.Forms.Control)hsPanel14Second).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel14Second).Location = new System.Drawing.Point(0, 31);
            ((System.Windows.Forms.Control)hsPanel14Second).Name = "hsPanel14Second";
            ((System.Windows.Forms.Control)hsPanel14Second).Size = new System.Drawing.Size(1325, 191);
            ((System.Windows.Forms.Control)hsPanel14Second).TabIndex = 1;
            // 
            // dgvRevokeDeal
            // 
            ((System.Windows.Forms.Control)dgvRevokeDeal).ContextMenuStrip = hsContextMenuStrip1;
            ((System.Windows.Forms.Control)dgvRevokeDeal).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvRevokeDeal).Location = new System.Drawing.Point(0, 0);
            dgvRevokeDeal.MainView = dgvRevokeDealView;
            ((System.Windows.Forms.Control)dgvRevokeDeal).Name = "dgvRevokeDeal";
            ((System.Windows.Forms.Control)dgvRevokeDeal).Size = new System.Drawing.Size(1325, 191);
            ((System.Windows.Forms.Control)dgvRevokeDeal).TabIndex = 6;
            dgvRevokeDeal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvRevokeDealView});
            // 
            // dgvRevokeDealView
            // 
            this.dgvRevokeDealView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvRevokeDealView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvRevokeDealView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvRevokeDealView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvRevokeDealView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvRevokeDealView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvRevokeDealView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvRevokeDealView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvRevokeDealView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvRevokeDealView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvRevokeDealView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvRevokeDealView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvRevokeDealView.ColumnPanelRowHeight = 26;
            this.dgvRevokeDealView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvRevokeDealView.GridControl = this.dgvRevokeDeal;
            this.dgvRevokeDealView.GroupRowHeight = 23;
            this.dgvRevokeDealView.Name = "dgvRevokeDealView";
            this.dgvRevokeDealView.OptionsBehavior.Editable = false;
            this.dgvRevokeDealView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvRevokeDealView.OptionsCustomization.AllowFilter = false;
            this.dgvRevokeDealView.OptionsMenu.EnableColumnMenu = false;
            this.dgvRevokeDealView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvRevokeDealView.OptionsView.ColumnAutoWidth = false;
            this.dgvRevokeDealView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvRevokeDealView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvRevokeDealView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvRevokeDealView.OptionsView.ShowGroupPanel = false;
            this.dgvRevokeDealView.OptionsView.ShowIndicator = false;
            this.dgvRevokeDealView.RowHeight = 23;
            this.dgvRevokeDealView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvRevokeDealView_CustomColumnDisplayText);
            this.dgvRevokeDealView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvRevokeDealView_MouseDown);
            // 
            // hsPanel75
            // 
            hsPanel75.BackColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)hsPanel75).Controls.Add((System.Windows.Forms.Control)btnCancleSingle);
            ((System.Windows.Forms.Control)hsPanel75).Controls.Add((System.Windows.Forms.Control)btnCancleAllBuy);
            ((System.Windows.Forms.Control)hsPanel75).Controls.Add((System.Windows.Forms.Control)btnCancleAllSell);
            ((System.Windows.Forms.Control)hsPanel75).Controls.Add((System.Windows.Forms.Control)btnCancleAll);
            hsPanel75.CustomTheme = false;
            ((System.Windows.Forms.Control)hsPanel75).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)hsPanel75).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel75).Name = "hsPanel75";
            ((System.Windows.Forms.Control)hsPanel75).Size = new System.Drawing.Size(1325, 31);
            ((System.Windows.Forms.Control)hsPanel75).TabIndex = 7;
            // 
            // btnCancleSingle
            // 
            btnCancleSingle.BackColor = System.Drawing.Color.Transparent;
            btnCancleSingle.CustomTheme = false;
            ((System.Windows.Forms.ButtonBase)btnCancleSingle).FlatAppearance.BorderSize = 0;
            btnCancleSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ((System.Windows.Forms.Control)btnCancleSingle).Location = new System.Drawing.Point(166, 4);
            ((System.Windows.Forms.Control)btnCancleSingle).Name = "btnCancleSingle";
            ((System.Windows.Forms.Control)btnCancleSingle).Size = new System.Drawing.Size(47, 23);
            ((System.Windows.Forms.Control)btnCancleSingle).TabIndex = 7;
            ((System.Windows.Forms.Control)btnCancleSingle).Text = "撤单";
            ((System.Windows.Forms.ButtonBase)btnCancleSingle).UseVisualStyleBackColor = false;
            this.btnCancleSingle.Click += new System.EventHandler(this.btnCancleSingle_Click);
            this.btnCancleSingle.MouseLeave += new System.EventHandler(this.btnCancleSingle_MouseLeave);
            this.btnCancleSingle.MouseHover += new System.EventHandler(this.btnCancleSingle_MouseHover);
            // 
            // btnCancleAllBuy
            // 
            btnCancleAllBuy.BackColor = System.Drawing.Color.Transparent;
            btnCancleAllBuy.CustomTheme = false;
            ((System.Windows.Forms.ButtonBase)btnCancleAllBuy).FlatAppearance.BorderSize = 0;
            btnCancleAllBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ((System.Windows.Forms.Control)btnCancleAllBuy).Location = new System.Drawing.Point(8, 4);
            ((System.Windows.Forms.Control)btnCancleAllBuy).Name = "btnCancleAllBuy";
            ((System.Windows.Forms.Control)btnCancleAllBuy).Size = new System.Drawing.Size(47, 23);
            ((System.Windows.Forms.Control)btnCancleAllBuy).TabIndex = 4;
            ((System.Windows.Forms.Control)btnCancleAllBuy).Text = "撤买";
            ((System.Windows.Forms.ButtonBase)btnCancleAllBuy).UseVisualStyleBackColor = false;
            this.btnCancleAllBuy.Click += new System.EventHandler(this.btnCancleAllBuy_Click);
            this.btnCancleAllBuy.MouseLeave += new System.EventHandler(this.btnCancleAllBuy_MouseLeave);
            this.btnCancleAllBuy.MouseHover += new System.EventHandler(this.btnCancleAllBuy_MouseHover);
            // 
            // btnCancleAllSell
            // 
            btnCancleAllSell.BackColor = System.Drawing.Color.Transparent;
            btnCancleAllSell.CustomTheme = false;
            ((System.Windows.Forms.ButtonBase)btnCancleAllSell).FlatAppearance.BorderSize = 0;
            btnCancleAllSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ((System.Windows.Forms.Control)btnCancleAllSell).Location = new System.Drawing.Point(61, 4);
            ((System.Windows.Forms.Control)btnCancleAllSell).Name = "btnCancleAllSell";
            ((System.Windows.Forms.Control)btnCancleAllSell).Size = new System.Drawing.Size(47, 23);
            ((System.Windows.Forms.Control)btnCancleAllSell).TabIndex = 5;
            ((System.Windows.Forms.Control)btnCancleAllSell).Text = "撤卖";
            ((System.Windows.Forms.ButtonBase)btnCancleAllSell).UseVisualStyleBackColor = false;
            this.btnCancleAllSell.Click += new System.EventHandler(this.btnCancleAllSell_Click);
            this.btnCancleAllSell.MouseLeave += new System.EventHandler(this.btnCancleAllSell_MouseLeave);
            this.btnCancleAllSell.MouseHover += new System.EventHandler(this.btnCancleAllSell_MouseHover);
            // 
            // btnCancleAll
            // 
            btnCancleAll.BackColor = System.Drawing.Color.Transparent;
            btnCancleAll.CustomTheme = false;
            ((System.Windows.Forms.ButtonBase)btnCancleAll).FlatAppearance.BorderSize = 0;
            btnCancleAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ((System.Windows.Forms.Control)btnCancleAll).Location = new System.Drawing.Point(114, 4);
            ((System.Windows.Forms.Control)btnCancleAll).Name = "btnCancleAll";
            ((System.Windows.Forms.Control)btnCancleAll).Size = new System.Drawing.Size(47, 23);
            ((System.Windows.Forms.Control)btnCancleAll).TabIndex = 6;
            ((System.Windows.Forms.Control)btnCancleAll).Text = "全撤";
            ((System.Windows.Forms.ButtonBase)btnCancleAll).UseVisualStyleBackColor = false;
            this.btnCancleAll.Click += new System.EventHandler(this.btnCancleAll_Click);
            this.btnCancleAll.MouseLeave += new System.EventHandler(this.btnCancleAll_MouseLeave);
            this.btnCancleAll.MouseHover += new System.EventHandler(this.btnCancleAll_MouseHover);
            // 
            // hsPanelNowDayDeal
            // 
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).Controls.Add((System.Windows.Forms.Control)hsPanel17Second);
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).Name = "hsPanelNowDayDeal";
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelNowDayDeal).TabIndex = 1;
            // 
            // hsPanel17Second
            // 
            ((System.Windows.Forms.Control)hsPanel17Second).Controls.Add((System.Windows.Forms.Control)dgvNowDayDeal);
            ((System.Windows.Forms.Control)hsPanel17Second).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel17Second).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel17Second).Name = "hsPanel17Second";
            ((System.Windows.Forms.Control)hsPanel17Second).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanel17Second).TabIndex = 2;
            // 
            // dgvNowDayDeal
            // 
            ((System.Windows.Forms.Control)dgvNowDayDeal).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvNowDayDeal).Location = new System.Drawing.Point(0, 0);
            dgvNowDayDeal.MainView = dgvNowDayDealView;
            ((System.Windows.Forms.Control)dgvNowDayDeal).Name = "dgvNowDayDeal";
            ((System.Windows.Forms.Control)dgvNowDayDeal).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)dgvNowDayDeal).TabIndex = 12;
            dgvNowDayDeal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvNowDayDealView});
            // 
            // dgvNowDayDealView
            // 
            this.dgvNowDayDealView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvNowDayDealView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvNowDayDealView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvNowDayDealView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvNowDayDealView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvNowDayDealView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvNowDayDealView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvNowDayDealView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvNowDayDealView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvNowDayDealView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvNowDayDealView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvNowDayDealView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvNowDayDealView.ColumnPanelRowHeight = 26;
            this.dgvNowDayDealView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvNowDayDealView.GridControl = this.dgvNowDayDeal;
            this.dgvNowDayDealView.GroupRowHeight = 23;
            this.dgvNowDayDealView.Name = "dgvNowDayDealView";
            this.dgvNowDayDealView.OptionsBehavior.Editable = false;
            this.dgvNowDayDealView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvNowDayDealView.OptionsCustomization.AllowFilter = false;
            this.dgvNowDayDealView.OptionsMenu.EnableColumnMenu = false;
            this.dgvNowDayDealView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvNowDayDealView.OptionsView.ColumnAutoWidth = false;
            this.dgvNowDayDealView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvNowDayDealView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvNowDayDealView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvNowDayDealView.OptionsView.ShowFooter = true;
            this.dgvNowDayDealView.OptionsView.ShowGroupPanel = false;
            this.dgvNowDayDealView.OptionsView.ShowIndicator = false;
            this.dgvNowDayDealView.RowHeight = 23;
            this.dgvNowDayDealView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvNowDayDealView_CustomColumnDisplayText);
            // 
            // hsPanelHistoryDeal
            // 
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Controls.Add((System.Windows.Forms.Control)hsPanel39);
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Controls.Add((System.Windows.Forms.Control)hsPanel40);
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Name = "hsPanelHistoryDeal";
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelHistoryDeal).TabIndex = 16;
            // 
            // hsPanel39
            // 
            ((System.Windows.Forms.Control)hsPanel39).Controls.Add((System.Windows.Forms.Control)dgvHistoryDeal);
            ((System.Windows.Forms.Control)hsPanel39).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel39).Location = new System.Drawing.Point(0, 42);
            ((System.Windows.Forms.Control)hsPanel39).Name = "hsPanel39";
            ((System.Windows.Forms.Control)hsPanel39).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)hsPanel39).TabIndex = 3;
            // 
            // dgvHistoryDeal
            // 
            ((System.Windows.Forms.Control)dgvHistoryDeal).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvHistoryDeal).Location = new System.Drawing.Point(0, 0);
            dgvHistoryDeal.MainView = dgvHistoryDealView;
            ((System.Windows.Forms.Control)dgvHistoryDeal).Name = "dgvHistoryDeal";
            ((System.Windows.Forms.Control)dgvHistoryDeal).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)dgvHistoryDeal).TabIndex = 13;
            dgvHistoryDeal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvHistoryDealView});
            // 
            // dgvHistoryDealView
            // 
            this.dgvHistoryDealView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvHistoryDealView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvHistoryDealView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvHistoryDealView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvHistoryDealView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvHistoryDealView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvHistoryDealView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvHistoryDealView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvHistoryDealView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvHistoryDealView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvHistoryDealView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvHistoryDealView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvHistoryDealView.ColumnPanelRowHeight = 26;
            this.dgvHistoryDealView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvHistoryDealView.GridControl = this.dgvHistoryDeal;
            this.dgvHistoryDealView.GroupRowHeight = 23;
            this.dgvHistoryDealView.Name = "dgvHistoryDealView";
            this.dgvHistoryDealView.OptionsBehavior.Editable = false;
            this.dgvHistoryDealView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvHistoryDealView.OptionsCustomization.AllowFilter = false;
            this.dgvHistoryDealView.OptionsMenu.EnableColumnMenu = false;
            this.dgvHistoryDealView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvHistoryDealView.OptionsView.ColumnAutoWidth = false;
            this.dgvHistoryDealView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvHistoryDealView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvHistoryDealView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvHistoryDealView.OptionsView.ShowGroupPanel = false;
            this.dgvHistoryDealView.OptionsView.ShowIndicator = false;
            this.dgvHistoryDealView.RowHeight = 23;
            this.dgvHistoryDealView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvHistoryDealView_CustomColumnDisplayText);
            // 
            // hsPanel40
            // 
            ((System.Windows.Forms.Control)hsPanel40).Controls.Add((System.Windows.Forms.Control)btnHistoryDealQuery);
            ((System.Windows.Forms.Control)hsPanel40).Controls.Add((System.Windows.Forms.Control)dtpHistoryDealEnd);
            ((System.Windows.Forms.Control)hsPanel40).Controls.Add((System.Windows.Forms.Control)dtpHistoryDealStart);
            ((System.Windows.Forms.Control)hsPanel40).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)hsPanel40).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel40).Name = "hsPanel40";
            ((System.Windows.Forms.Control)hsPanel40).Size = new System.Drawing.Size(1325, 42);
            ((System.Windows.Forms.Control)hsPanel40).TabIndex = 4;
            // 
            // btnHistoryDealQuery
            // 
            this.btnHistoryDealQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnHistoryDealQuery.CustomTheme = false;
            ((System.Windows.Forms.Control)btnHistoryDealQuery).Location = new System.Drawing.Point(466, 9);
            ((System.Windows.Forms.Control)btnHistoryDealQuery).Name = "btnHistoryDealQuery";
            ((System.Windows.Forms.Control)btnHistoryDealQuery).Size = new System.Drawing.Size(57, 23);
            ((System.Windows.Forms.Control)btnHistoryDealQuery).TabIndex = 3;
            ((System.Windows.Forms.Control)btnHistoryDealQuery).Text = "查询";
            ((System.Windows.Forms.ButtonBase)btnHistoryDealQuery).UseVisualStyleBackColor = false;
            this.btnHistoryDealQuery.Click += new System.EventHandler(this.hsButton24_Click);
            // 
            // dtpHistoryDealEnd
            //
            dtpHistoryDealEnd.LabelText = "终止日期";
            ((System.Windows.Forms.Control)dtpHistoryDealEnd).Location = new System.Drawing.Point(231, 11);
            ((System.Windows.Forms.Control)dtpHistoryDealEnd).Name = "dtpHistoryDealEnd";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpHistoryDealEnd).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpHistoryDealEnd).TabIndex = 1;
            dtpHistoryDealEnd.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 959);
            // 
            // dtpHistoryDealStart
            //           
            dtpHistoryDealStart.LabelText = "起始日期";
            dtpHistoryDealStart.LoadTodayEachTime = false;
            ((System.Windows.Forms.Control)dtpHistoryDealStart).Location = new System.Drawing.Point(7, 11);
            ((System.Windows.Forms.Control)dtpHistoryDealStart).Name = "dtpHistoryDealStart";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpHistoryDealStart).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpHistoryDealStart).TabIndex = 0;
            dtpHistoryDealStart.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 53);
            // 
            // hsPanelPeihao
            // 
            ((System.Windows.Forms.Control)hsPanelPeihao).Controls.Add((System.Windows.Forms.Control)hsPanel35);
            ((System.Windows.Forms.Control)hsPanelPeihao).Controls.Add((System.Windows.Forms.Control)hsPanel36);
            ((System.Windows.Forms.Control)hsPanelPeihao).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelPeihao).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelPeihao).Name = "hsPanelPeihao";
            ((System.Windows.Forms.Control)hsPanelPeihao).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelPeihao).TabIndex = 14;
            // 
            // hsPanel35
            // 
            ((System.Windows.Forms.Control)hsPanel35).Controls.Add((System.Windows.Forms.Control)dgvPeiHao);
            ((System.Windows.Forms.Control)hsPanel35).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel35).Location = new System.Drawing.Point(0, 42);
            ((System.Windows.Forms.Control)hsPanel35).Name = "hsPanel35";
            ((System.Windows.Forms.Control)hsPanel35).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)hsPanel35).TabIndex = 3;
            // 
            // dgvPeiHao
            // 
            ((System.Windows.Forms.Control)dgvPeiHao).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvPeiHao).Location = new System.Drawing.Point(0, 0);
            dgvPeiHao.MainView = dgvPeiHaoView;
            ((System.Windows.Forms.Control)dgvPeiHao).Name = "dgvPeiHao";
            ((System.Windows.Forms.Control)dgvPeiHao).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)dgvPeiHao).TabIndex = 14;
            dgvPeiHao.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvPeiHaoView});
            // 
            // dgvPeiHaoView
            // 
            this.dgvPeiHaoView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPeiHaoView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvPeiHaoView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPeiHaoView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvPeiHaoView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPeiHaoView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvPeiHaoView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPeiHaoView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvPeiHaoView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvPeiHaoView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvPeiHaoView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvPeiHaoView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvPeiHaoView.ColumnPanelRowHeight = 26;
            this.dgvPeiHaoView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvPeiHaoView.GridControl = this.dgvPeiHao;
            this.dgvPeiHaoView.GroupRowHeight = 23;
            this.dgvPeiHaoView.Name = "dgvPeiHaoView";
            this.dgvPeiHaoView.OptionsBehavior.Editable = false;
            this.dgvPeiHaoView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvPeiHaoView.OptionsCustomization.AllowFilter = false;
            this.dgvPeiHaoView.OptionsMenu.EnableColumnMenu = false;
            this.dgvPeiHaoView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvPeiHaoView.OptionsView.ColumnAutoWidth = false;
            this.dgvPeiHaoView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvPeiHaoView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvPeiHaoView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvPeiHaoView.OptionsView.ShowFooter = true;
            this.dgvPeiHaoView.OptionsView.ShowGroupPanel = false;
            this.dgvPeiHaoView.OptionsView.ShowIndicator = false;
            this.dgvPeiHaoView.RowHeight = 23;
            this.dgvPeiHaoView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvPeiHaoView_CustomColumnDisplayText);
            // 
            // hsPanel36
            // 
            ((System.Windows.Forms.Control)hsPanel36).Controls.Add((System.Windows.Forms.Control)btnPeiHaoQuery);
            ((System.Windows.Forms.Control)hsPanel36).Controls.Add((System.Windows.Forms.Control)dtpPeiHaoEndDate);
            ((System.Windows.Forms.Control)hsPanel36).Controls.Add((System.Windows.Forms.Control)dtpPeiHaoStartDate);
            ((System.Windows.Forms.Control)hsPanel36).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)hsPanel36).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel36).Name = "hsPanel36";
            ((System.Windows.Forms.Control)hsPanel36).Size = new System.Drawing.Size(1325, 42);
            ((System.Windows.Forms.Control)hsPanel36).TabIndex = 4;
            // 
            // btnPeiHaoQuery
            // 
            this.btnPeiHaoQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnPeiHaoQuery.CustomTheme = false;
            ((System.Windows.Forms.Control)btnPeiHaoQuery).Location = new System.Drawing.Point(463, 10);
            ((System.Windows.Forms.Control)btnPeiHaoQuery).Name = "btnPeiHaoQuery";
            ((System.Windows.Forms.Control)btnPeiHaoQuery).Size = new System.Drawing.Size(57, 23);
            ((System.Windows.Forms.Control)btnPeiHaoQuery).TabIndex = 3;
            ((System.Windows.Forms.Control)btnPeiHaoQuery).Text = "查询";
            ((System.Windows.Forms.ButtonBase)btnPeiHaoQuery).UseVisualStyleBackColor = false;
            this.btnPeiHaoQuery.Click += new System.EventHandler(this.btnPeiHaoQuery_Click);
            // 
            // dtpPeiHaoEndDate
            //
            dtpPeiHaoEndDate.LabelText = "终止日期";
            ((System.Windows.Forms.Control)dtpPeiHaoEndDate).Location = new System.Drawing.Point(231, 11);
            ((System.Windows.Forms.Control)dtpPeiHaoEndDate).Name = "dtpPeiHaoEndDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpPeiHaoEndDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpPeiHaoEndDate).TabIndex = 1;
            dtpPeiHaoEndDate.Value = new System.DateTime(2015, 12, 3, 12, 23, 19, 976);
            // 
            // dtpPeiHaoStartDate
            //            
            dtpPeiHaoStartDate.LabelText = "起始日期";
            dtpPeiHaoStartDate.LoadTodayEachTime = false;
            ((System.Windows.Forms.Control)dtpPeiHaoStartDate).Location = new System.Drawing.Point(7, 11);
            ((System.Windows.Forms.Control)dtpPeiHaoStartDate).Name = "dtpPeiHaoStartDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpPeiHaoStartDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpPeiHaoStartDate).TabIndex = 0;
            dtpPeiHaoStartDate.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 53);
            // 
            // hsPanelZhongQian
            // 
            ((System.Windows.Forms.Control)hsPanelZhongQian).Controls.Add((System.Windows.Forms.Control)hsPanel37);
            ((System.Windows.Forms.Control)hsPanelZhongQian).Controls.Add((System.Windows.Forms.Control)hsPanel38);
            ((System.Windows.Forms.Control)hsPanelZhongQian).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelZhongQian).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelZhongQian).Name = "hsPanelZhongQian";
            ((System.Windows.Forms.Control)hsPanelZhongQian).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelZhongQian).TabIndex = 15;
            // 
            // hsPanel37
            // 
            ((System.Windows.Forms.Control)hsPanel37).Controls.Add((System.Windows.Forms.Control)dgvZhongQian);
            ((System.Windows.Forms.Control)hsPanel37).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel37).Location = new System.Drawing.Point(0, 42);
            ((System.Windows.Forms.Control)hsPanel37).Name = "hsPanel37";
            ((System.Windows.Forms.Control)hsPanel37).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)hsPanel37).TabIndex = 3;
            // 
            // dgvZhongQian
            // 
            ((System.Windows.Forms.Control)dgvZhongQian).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvZhongQian).Location = new System.Drawing.Point(0, 0);
            dgvZhongQian.MainView = dgvZhongQianView;
            ((System.Windows.Forms.Control)dgvZhongQian).Name = "dgvZhongQian";
            ((System.Windows.Forms.Control)dgvZhongQian).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)dgvZhongQian).TabIndex = 5;
            dgvZhongQian.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvZhongQianView});
            // 
            // dgvZhongQianView
            // 
            this.dgvZhongQianView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvZhongQianView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvZhongQianView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvZhongQianView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvZhongQianView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvZhongQianView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvZhongQianView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvZhongQianView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvZhongQianView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvZhongQianView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvZhongQianView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvZhongQianView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvZhongQianView.ColumnPanelRowHeight = 26;
            this.dgvZhongQianView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvZhongQianView.GridControl = this.dgvZhongQian;
            this.dgvZhongQianView.GroupRowHeight = 23;
            this.dgvZhongQianView.Name = "dgvZhongQianView";
            this.dgvZhongQianView.OptionsBehavior.Editable = false;
            this.dgvZhongQianView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvZhongQianView.OptionsCustomization.AllowFilter = false;
            this.dgvZhongQianView.OptionsMenu.EnableColumnMenu = false;
            this.dgvZhongQianView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvZhongQianView.OptionsView.ColumnAutoWidth = false;
            this.dgvZhongQianView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvZhongQianView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvZhongQianView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvZhongQianView.OptionsView.ShowFooter = true;
            this.dgvZhongQianView.OptionsView.ShowGroupPanel = false;
            this.dgvZhongQianView.OptionsView.ShowIndicator = false;
            this.dgvZhongQianView.RowHeight = 23;
            this.dgvZhongQianView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvZhongQianView_CustomColumnDisplayText);
            // 
            // hsPanel38
            // 
            ((System.Windows.Forms.Control)hsPanel38).Controls.Add((System.Windows.Forms.Control)btnZhongQianQuery);
            ((System.Windows.Forms.Control)hsPanel38).Controls.Add((System.Windows.Forms.Control)dtpZhongQianEndDate);
            ((System.Windows.Forms.Control)hsPanel38).Controls.Add((System.Windows.Forms.Control)dtpZhongQianStartDate);
            ((System.Windows.Forms.Control)hsPanel38).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)hsPanel38).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanel38).Name = "hsPanel38";
            ((System.Windows.Forms.Control)hsPanel38).Size = new System.Drawing.Size(1325, 42);
            ((System.Windows.Forms.Control)hsPanel38).TabIndex = 4;
            // 
            // btnZhongQianQuery
            // 
            this.btnZhongQianQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnZhongQianQuery.CustomTheme = false;
            ((System.Windows.Forms.Control)btnZhongQianQuery).Location = new System.Drawing.Point(463, 10);
            ((System.Windows.Forms.Control)btnZhongQianQuery).Name = "btnZhongQianQuery";
            ((System.Windows.Forms.Control)btnZhongQianQuery).Size = new System.Drawing.Size(57, 23);
            ((System.Windows.Forms.Control)btnZhongQianQuery).TabIndex = 3;
            ((System.Windows.Forms.Control)btnZhongQianQuery).Text = "查询";
            ((System.Windows.Forms.ButtonBase)btnZhongQianQuery).UseVisualStyleBackColor = false;
            this.btnZhongQianQuery.Click += new System.EventHandler(this.btnZhongQianQuery_Click);
            // 
            // dtpZhongQianEndDate
            //
            dtpZhongQianEndDate.LabelText = "终止日期";
            ((System.Windows.Forms.Control)dtpZhongQianEndDate).Location = new System.Drawing.Point(231, 11);
            ((System.Windows.Forms.Control)dtpZhongQianEndDate).Name = "dtpZhongQianEndDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpZhongQianEndDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpZhongQianEndDate).TabIndex = 1;
            dtpZhongQianEndDate.Value = new System.DateTime(2015, 12, 3, 12, 23, 20, 82);
            // 
            // dtpZhongQianStartDate
            //            
            dtpZhongQianStartDate.LabelText = "起始日期";
            dtpZhongQianStartDate.LoadTodayEachTime = false;
            ((System.Windows.Forms.Control)dtpZhongQianStartDate).Location = new System.Drawing.Point(7, 11);
            ((System.Windows.Forms.Control)dtpZhongQianStartDate).Name = "dtpZhongQianStartDate";
            ((Alnonex.Framework.EvviTor.InputUserControl)dtpZhongQianStartDate).Size = new System.Drawing.Size(220, 21);
            ((System.Windows.Forms.Control)dtpZhongQianStartDate).TabIndex = 0;
            dtpZhongQianStartDate.Value = new System.DateTime(2015, 6, 15, 16, 58, 9, 53);
            // 
            // hsPanelJiaoGe
            // 
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Controls.Add((System.Windows.Forms.Control)hsPanel59);
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Controls.Add((System.Windows.Forms.Control)hsPanel60);
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Name = "hsPanelJiaoGe";
            ((System.Windows.Forms.Control)hsPanelJiaoGe).Size = new System.Drawing.Size(1325, 222);
            ((System.Windows.Forms.Control)hsPanelJiaoGe).TabIndex = 22;
            // 
            // hsPanel59
            // 
            ((System.Windows.Forms.Control)hsPanel59).Controls.Add((System.Windows.Forms.Control)dgvJiaoGe);
            ((System.Windows.Forms.Control)hsPanel59).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)hsPanel59).Location = new System.Drawing.Point(0, 42);
            ((System.Windows.Forms.Control)hsPanel59).Name = "hsPanel59";
            ((System.Windows.Forms.Control)hsPanel59).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)hsPanel59).TabIndex = 3;
            // 
            // dgvJiaoGe
            // 
            ((System.Windows.Forms.Control)dgvJiaoGe).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)dgvJiaoGe).Location = new System.Drawing.Point(0, 0);
            dgvJiaoGe.MainView = dgvJiaoGeView;
            ((System.Windows.Forms.Control)dgvJiaoGe).Name = "dgvJiaoGe";
            ((System.Windows.Forms.Control)dgvJiaoGe).Size = new System.Drawing.Size(1325, 180);
            ((System.Windows.Forms.Control)dgvJiaoGe).TabIndex = 4;
            dgvJiaoGe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvJiaoGeView});
            // 
            // dgvJiaoGeView
            // 
            this.dgvJiaoGeView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvJiaoGeView.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvJiaoGeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvJiaoGeView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.dgvJiaoGeView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvJiaoGeView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.dgvJiaoGeView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvJiaoGeView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.dgvJiaoGeView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.dgvJiaoGeView.Appearance.OddRow.Options.UseBackColor = true;
            this.dgvJiaoGeView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
            this.dgvJiaoGeView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.dgvJiaoGeView.ColumnPanelRowHeight = 26;
            this.dgvJiaoGeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dgvJiaoGeView.GridControl = this.dgvJiaoGe;
            this.dgvJiaoGeView.GroupRowHeight = 23;
            this.dgvJiaoGeView.Name = "dgvJiaoGeView";
            this.dgvJiaoGeView.OptionsBehavior.Editable = false;
            this.dgvJiaoGeView.OptionsCustomization.AllowColumnMoving = false;
            this.dgvJiaoGeView.OptionsCustomization.AllowFilter = false;
            this.dgvJiaoGeView.OptionsMenu.EnableColumnMenu = false;
            this.dgvJiaoGeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dgvJiaoGeView.OptionsView.ColumnAutoWidth = false;
            this.dgvJiaoGeView.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvJiaoGeView.OptionsView.EnableAppearanceOddRow = true;
            this.dgvJiaoGeView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.dgvJiaoGeView.OptionsView.ShowFooter = true;
            this.dgvJiaoGeView.OptionsView.ShowGroupPanel = false;
            this.dgvJiaoGeView.OptionsView.ShowIndicator = false;
            this.dgvJiaoGeView.RowHeight = 23;
            this.dgvJiaoGeView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvJiaoGeView_CustomColumnDisplayText);
            // 
            // hsPanel60
            // 
            ((System.Windows.Forms.Control)hsPanel60).Controls.Add((System.Windows.Forms.Control)btnJiaoGeQuery);
        }
    }
}

namespace Alnonex.Framework.AddIns
{
	using global::System;
	using global::System.CodeDom.Compiler;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Drawing;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Resources;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.Serialization.Json;
	using global::System.Runtime.Versioning;
	using global::System.Text;
	using global::System.Threading;
	using global::System.Windows.Forms;
	using global::System.Xml;
	using global::Alnonex.Framework.AddIn;
	using global::Alnonex.Framework.AddIn.WinForms;
	using global::Alnonex.Framework.Client;
	using global::Alnonex.Framework.Communication;
	using global::Alnonex.Framework.EvviTor;
	using global::Alnonex.Framework.IoC;
	using global::Alnonex.Framework.Log;
	using global::Alnonex.Framework.MVP;
	using global::Alnonex.Framework.Quote;
	using global::Alnonex.Framework.UIFrame;

	public partial class aView : AddInPartBase
	{
		private void InitializeComponentPart6()
		{
			#region hsPanelBuy
			hsPanelBuy.Location = new Point(0, 0);
			hsPanelBuy.Name = "hsPanelBuy";
			hsPanelBuy.Size = new Size(1325, 222);
			hsPanelBuy.TabIndex = 0;
			#endregion

			#region hsPanel12Third
			hsPanel12Third.BackColor = Color.White;
			hsPanel12Third.Controls.Add(dgvHoldAmount);
			hsPanel12Third.CustomTheme = false;
			hsPanel12Third.Dock = DockStyle.Fill;
			hsPanel12Third.Location = new Point(451, 0);
			hsPanel12Third.Name = "hsPanel12Third";
			hsPanel12Third.Size = new Size(874, 222);
			hsPanel12Third.TabIndex = 2;

			dgvHoldAmount.Dock = DockStyle.Fill;
			dgvHoldAmount.Location = new Point(0, 0);
			dgvHoldAmount.MainView = dgvHoldAmountView;
			dgvHoldAmount.Name = "dgvHoldAmount";
			dgvHoldAmount.Size = new Size(874, 222);
			dgvHoldAmount.TabIndex = 0;
			dgvHoldAmount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
							this.dgvHoldAmountView});
			this.dgvHoldAmountView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
			this.dgvHoldAmountView.Appearance.EvenRow.Options.UseBackColor = true;
			this.dgvHoldAmountView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
			this.dgvHoldAmountView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.dgvHoldAmountView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.dgvHoldAmountView.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.dgvHoldAmountView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
			this.dgvHoldAmountView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.dgvHoldAmountView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			this.dgvHoldAmountView.Appearance.OddRow.Options.UseBackColor = true;
			this.dgvHoldAmountView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(207)))), ((int)(((byte)(232)))));
			this.dgvHoldAmountView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.dgvHoldAmountView.ColumnPanelRowHeight = 26;
			this.dgvHoldAmountView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
			this.dgvHoldAmountView.GridControl = this.dgvHoldAmount;
			this.dgvHoldAmountView.GroupRowHeight = 23;
			this.dgvHoldAmountView.Name = "dgvHoldAmountView";
			this.dgvHoldAmountView.OptionsBehavior.Editable = false;
			this.dgvHoldAmountView.OptionsCustomization.AllowColumnMoving = false;
			this.dgvHoldAmountView.OptionsCustomization.AllowFilter = false;
			this.dgvHoldAmountView.OptionsMenu.EnableColumnMenu = false;
			this.dgvHoldAmountView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.dgvHoldAmountView.OptionsView.ColumnAutoWidth = false;
			this.dgvHoldAmountView.OptionsView.EnableAppearanceEvenRow = true;
			this.dgvHoldAmountView.OptionsView.EnableAppearanceOddRow = true;
			this.dgvHoldAmountView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
			this.dgvHoldAmountView.OptionsView.ShowFooter = true;
			this.dgvHoldAmountView.OptionsView.ShowGroupPanel = false;
			this.dgvHoldAmountView.OptionsView.ShowIndicator = false;
			this.dgvHoldAmountView.RowHeight = 23;
			this.dgvHoldAmountView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvHoldAmountView_CustomColumnDisplayText);
			this.dgvHoldAmountView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvHoldAmountView_MouseDown);
			#endregion

			#region hsPanel12Second
			hsPanel12Second.BackColor = Color.White;
			hsPanel12Second.Controls.Add(hsPanel12Four);
			hsPanel12Second.CustomTheme = false;
			hsPanel12Second.Dock = DockStyle.Left;
			hsPanel12Second.Location = new Point(231, 0);
			hsPanel12Second.Name = "hsPanel12Second";
			hsPanel12Second.Size = new Size(220, 222);
			hsPanel12Second.TabIndex = 1;

			hsPanel12Four.BackColor = Color.White;
			hsPanel12Four.Controls.Add(groupBox1);
			hsPanel12Four.CustomTheme = false;
			hsPanel12Four.Dock = DockStyle.Left;
			hsPanel12Four.Location = new Point(0, 0);
			hsPanel12Four.Name = "hsPanel12Four";
			hsPanel12Four.Size = new Size(220, 222);
			hsPanel12Four.TabIndex = 7;

			groupBox1.Controls.Add(lbColorRed5);
			groupBox1.Controls.Add(lbColorRed4);
			groupBox1.Controls.Add(lbColorRed3);
			groupBox1.Controls.Add(lbColorRed2);
			groupBox1.Controls.Add(lbColorRed1);
			groupBox1.Controls.Add(lbColorBlue1);
			groupBox1.Controls.Add(lbColorBlue2);
			groupBox1.Controls.Add(lbColorBlue3);
			groupBox1.Controls.Add(lbColorBlue4);
			groupBox1.Controls.Add(lbColorBlue5);
			groupBox1.Controls.Add(shapeContainer3);
			groupBox1.Controls.Add(lbLimitDown);
			groupBox1.Controls.Add(lbPrePrice);
			groupBox1.Controls.Add(lbLimitUp);
			groupBox1.Controls.Add(lbNowPrice);
			groupBox1.Controls.Add(lbbuy5A);
			groupBox1.Controls.Add(lbbuy5P);
			groupBox1.Controls.Add(lbbuy4A);
			groupBox1.Controls.Add(lbbuy4P);
			groupBox1.Controls.Add(lbbuy3A);
			groupBox1.Controls.Add(lbbuy3P);
			groupBox1.Controls.Add(lbbuy2A);
			groupBox1.Controls.Add(lbbuy2P);
			groupBox1.Controls.Add(lbbuy1A);
			groupBox1.Controls.Add(lbbuy1P);
			groupBox1.Controls.Add(lbsell1A);
			groupBox1.Controls.Add(lbsell1P);
			groupBox1.Controls.Add(lbsell2A);
			groupBox1.Controls.Add(lbsell2P);
			groupBox1.Controls.Add(lbsell3A);
			groupBox1.Controls.Add(lbsell3P);
			groupBox1.Controls.Add(lbsell4A);
			groupBox1.Controls.Add(lbsell4P);
			groupBox1.Controls.Add(lbsell5A);
			groupBox1.Controls.Add(lbsell5P);
			groupBox1.Controls.Add(hsLabel29);
			groupBox1.Controls.Add(hsLabel28);
			groupBox1.Controls.Add(hsLabel27);
			groupBox1.Controls.Add(lbText);
			groupBox1.Controls.Add(hsLabel21);
			groupBox1.Controls.Add(hsLabel22);
			groupBox1.Controls.Add(hsLabel23);
			groupBox1.Controls.Add(hsLabel24);
			groupBox1.Controls.Add(hsLabel25);
			groupBox1.Controls.Add(hsLabel16);
			groupBox1.Controls.Add(hsLabel17);
			groupBox1.Controls.Add(hsLabel18);
			groupBox1.Controls.Add(hsLabel19);
			groupBox1.Controls.Add(hsLabel20);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new Point(0, 0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(220, 222);
			groupBox1.TabIndex = 45;
			groupBox1.TabStop = false;

			lbColorRed5.BackColor = Color.Red;
			lbColorRed5.CustomTheme = false;
			lbColorRed5.Location = new Point(116, 193);
			lbColorRed5.Name = "lbColorRed5";
			lbColorRed5.Size = new Size(55, 10);
			lbColorRed5.TabIndex = 87;
			lbColorRed5.TextAlign = ContentAlignment.MiddleLeft;

			lbColorRed4.BackColor = Color.Red;
			lbColorRed4.CustomTheme = false;
			lbColorRed4.Location = new Point(116, 175);
			lbColorRed4.Name = "lbColorRed4";
			lbColorRed4.Size = new Size(55, 10);
			lbColorRed4.TabIndex = 86;
			lbColorRed4.TextAlign = ContentAlignment.MiddleLeft;

			lbColorRed3.BackColor = Color.Red;
			lbColorRed3.CustomTheme = false;
			lbColorRed3.Location = new Point(116, 157);
			lbColorRed3.Name = "lbColorRed3";
			lbColorRed3.Size = new Size(55, 10);
			lbColorRed3.TabIndex = 85;
			lbColorRed3.TextAlign = ContentAlignment.MiddleLeft;

			lbColorRed2.BackColor = Color.Red;
			lbColorRed2.CustomTheme = false;
			lbColorRed2.Location = new Point(116, 139);
			lbColorRed2.Name = "lbColorRed2";
			lbColorRed2.Size = new Size(55, 10);
			lbColorRed2.TabIndex = 84;
			lbColorRed2.TextAlign = ContentAlignment.MiddleLeft;

			lbColorRed1.BackColor = Color.Red;
			lbColorRed1.CustomTheme = false;
			lbColorRed1.Location = new Point(116, 123);
			lbColorRed1.Name = "lbColorRed1";
			lbColorRed1.Size = new Size(55, 10);
			lbColorRed1.TabIndex = 83;
			lbColorRed1.TextAlign = ContentAlignment.MiddleLeft;

			lbColorBlue1.BackColor = Color.Blue;
			lbColorBlue1.CustomTheme = false;
			lbColorBlue1.Location = new Point(116, 85);
			lbColorBlue1.Name = "lbColorBlue1";
			lbColorBlue1.Size = new Size(55, 10);
			lbColorBlue1.TabIndex = 82;
			lbColorBlue1.TextAlign = ContentAlignment.MiddleLeft;

			lbColorBlue2.BackColor = Color.Blue;
			lbColorBlue2.CustomTheme = false;
			lbColorBlue2.Location = new Point(116, 68);
			lbColorBlue2.Name = "lbColorBlue2";
			lbColorBlue2.Size = new Size(55, 10);
			lbColorBlue2.TabIndex = 81;
			lbColorBlue2.TextAlign = ContentAlignment.MiddleLeft;

			lbColorBlue3.BackColor = Color.Blue;
			lbColorBlue3.CustomTheme = false;
			lbColorBlue3.Location = new Point(116, 49);
			lbColorBlue3.Name = "lbColorBlue3";
			lbColorBlue3.Size = new Size(55, 10);
			lbColorBlue3.TabIndex = 80;
			lbColorBlue3.TextAlign = ContentAlignment.MiddleLeft;

			lbColorBlue4.BackColor = Color.Blue;
			lbColorBlue4.CustomTheme = false;
			lbColorBlue4.Location = new Point(116, 30);
			lbColorBlue4.Name = "lbColorBlue4";
			lbColorBlue4.Size = new Size(55, 10);
			lbColorBlue4.TabIndex = 79;
			lbColorBlue4.TextAlign = ContentAlignment.MiddleLeft;

			lbColorBlue5.BackColor = Color.Blue;
			lbColorBlue5.CustomTheme = false;
			lbColorBlue5.Location = new Point(116, 12);
			lbColorBlue5.Name = "lbColorBlue5";
			lbColorBlue5.Size = new Size(55, 10);
			lbColorBlue5.TabIndex = 78;
			lbColorBlue5.TextAlign = ContentAlignment.MiddleLeft;

			shapeContainer3.Location = new Point(3, 17);
			shapeContainer3.Margin = new Padding(0);
			shapeContainer3.Name = "shapeContainer3";
			shapeContainer3.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
							this.lineShape2,
							this.lineShape1,
							this.lineShape4,
							this.lineShape3});
			shapeContainer3.Size = new Size(214, 202);
			shapeContainer3.TabIndex = 6;
			shapeContainer3.TabStop = false;

			lineShape2.BorderColor = Color.DarkGray;
			lineShape2.Name = "lineShape2";
			lineShape2.X1 = 4;
			lineShape2.X2 = 213;
			lineShape2.Y1 = 191;
			lineShape2.Y2 = 191;

			lineShape1.BorderColor = Color.DarkGray;
			lineShape1.Name = "lineShape1";
			lineShape1.X1 = 4;
			lineShape1.X2 = 215;
			lineShape1.Y1 = 101;
			lineShape1.Y2 = 101;

			lineShape4.BorderColor = Color.DarkGray;
			lineShape4.Name = "lineShape4";
			lineShape4.X1 = 5;
			lineShape4.X2 = 214;
			lineShape4.Y1 = 210;
			lineShape4.Y2 = 210;

			lineShape3.BorderColor = Color.DarkGray;
			lineShape3.Name = "lineShape2";
			lineShape3.X1 = 4;
			lineShape3.X2 = 216;
			lineShape3.Y1 = 82;
			lineShape3.Y2 = 82;

			lbLimitDown.Cursor = Cursors.Hand;
			lbLimitDown.Location = new Point(148, 211);
			lbLimitDown.Name = "lbLimitDown";
			lbLimitDown.Size = new Size(65, 15);
			lbLimitDown.TabIndex = 77;
			lbLimitDown.Text = "11111.11";
			lbLimitDown.TextAlign = ContentAlignment.MiddleLeft;
			lbLimitDown.Click += new EventHandler(lbLimitDown_Click_1);
			lbLimitDown.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbLimitDown.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbPrePrice.Location = new Point(148, 102);
			lbPrePrice.Name = "lbPrePrice";
			lbPrePrice.Size = new Size(65, 15);
			lbPrePrice.TabIndex = 76;
			lbPrePrice.Text = "11.11111";
			lbPrePrice.TextAlign = ContentAlignment.MiddleLeft;

			lbLimitUp.Cursor = Cursors.Hand;
			lbLimitUp.Location = new Point(45, 211);
			lbLimitUp.Name = "lbLimitUp";
			lbLimitUp.Size = new Size(65, 15);
			lbLimitUp.TabIndex = 75;
			lbLimitUp.Text = "15373.08";
			lbLimitUp.TextAlign = ContentAlignment.MiddleLeft;
			lbLimitUp.Click += new EventHandler(lbLimitUp_Click_1);
			lbLimitUp.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbLimitUp.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbNowPrice.Cursor = Cursors.Hand;
			lbNowPrice.Location = new Point(47, 102);
			lbNowPrice.Name = "lbNowPrice";
			lbNowPrice.Size = new Size(65, 15);
			lbNowPrice.TabIndex = 74;
			lbNowPrice.Text = "11.11111";
			lbNowPrice.TextAlign = ContentAlignment.MiddleLeft;
			lbNowPrice.Click += new EventHandler(lbNowPrice_Click);
			lbNowPrice.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbNowPrice.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy5A.Cursor = Cursors.Hand;
			lbbuy5A.CustomTheme = false;
			lbbuy5A.ForeColor = Color.Blue;
			lbbuy5A.Location = new Point(175, 191);
			lbbuy5A.Name = "lbbuy5A";
			lbbuy5A.Size = new Size(43, 15);
			lbbuy5A.TabIndex = 73;
			lbbuy5A.Tag = "";
			lbbuy5A.Text = "11";
			lbbuy5A.TextAlign = ContentAlignment.MiddleRight;
			lbbuy5A.Click += new EventHandler(lbbuy5A_Click);
			lbbuy5A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy5A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy5P.Cursor = Cursors.Hand;
			lbbuy5P.Location = new Point(46, 191);
			lbbuy5P.Name = "lbbuy5P";
			lbbuy5P.Size = new Size(65, 15);
			lbbuy5P.TabIndex = 72;
			lbbuy5P.Text = "11";
			lbbuy5P.TextAlign = ContentAlignment.MiddleLeft;
			lbbuy5P.Click += new EventHandler(lbbuy5P_Click);
			lbbuy5P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy5P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy4A.Cursor = Cursors.Hand;
			lbbuy4A.CustomTheme = false;
			lbbuy4A.ForeColor = Color.Blue;
			lbbuy4A.Location = new Point(175, 173);
			lbbuy4A.Name = "lbbuy4A";
			lbbuy4A.Size = new Size(43, 15);
			lbbuy4A.TabIndex = 71;
			lbbuy4A.Tag = "";
			lbbuy4A.Text = "11";
			lbbuy4A.TextAlign = ContentAlignment.MiddleRight;
			lbbuy4A.Click += new EventHandler(lbbuy4A_Click);
			lbbuy4A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy4A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy4P.Cursor = Cursors.Hand;
			lbbuy4P.Location = new Point(46, 173);
			lbbuy4P.Name = "lbbuy4P";
			lbbuy4P.Size = new Size(65, 15);
			lbbuy4P.TabIndex = 70;
			lbbuy4P.Text = "11";
			lbbuy4P.TextAlign = ContentAlignment.MiddleLeft;
			lbbuy4P.Click += new EventHandler(lbbuy4P_Click);
			lbbuy4P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy4P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy3A.Cursor = Cursors.Hand;
			lbbuy3A.CustomTheme = false;
			lbbuy3A.ForeColor = Color.Blue;
			lbbuy3A.Location = new Point(175, 155);
			lbbuy3A.Name = "lbbuy3A";
			lbbuy3A.Size = new Size(43, 15);
			lbbuy3A.TabIndex = 69;
			lbbuy3A.Tag = "";
			lbbuy3A.Text = "11";
			lbbuy3A.TextAlign = ContentAlignment.MiddleRight;
			lbbuy3A.Click += new EventHandler(lbbuy3A_Click);
			lbbuy3A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy3A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy3P.Cursor = Cursors.Hand;
			lbbuy3P.Location = new Point(46, 155);
			lbbuy3P.Name = "lbbuy3P";
			lbbuy3P.Size = new Size(65, 15);
			lbbuy3P.TabIndex = 68;
			lbbuy3P.Text = "11";
			lbbuy3P.TextAlign = ContentAlignment.MiddleLeft;
			lbbuy3P.Click += new EventHandler(lbbuy3P_Click);
			lbbuy3P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy3P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy2A.Cursor = Cursors.Hand;
			lbbuy2A.CustomTheme = false;
			lbbuy2A.ForeColor = Color.Blue;
			lbbuy2A.Location = new Point(175, 137);
			lbbuy2A.Name = "lbbuy2A";
			lbbuy2A.Size = new Size(43, 15);
			lbbuy2A.TabIndex = 67;
			lbbuy2A.Tag = "";
			lbbuy2A.Text = "11";
			lbbuy2A.TextAlign = ContentAlignment.MiddleRight;
			lbbuy2A.Click += new EventHandler(lbbuy2A_Click);
			lbbuy2A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy2A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy2P.Cursor = Cursors.Hand;
			lbbuy2P.Location = new Point(46, 137);
			lbbuy2P.Name = "lbbuy2P";
			lbbuy2P.Size = new Size(65, 15);
			lbbuy2P.TabIndex = 66;
			lbbuy2P.Text = "11";
			lbbuy2P.TextAlign = ContentAlignment.MiddleLeft;
			lbbuy2P.Click += new EventHandler(lbbuy2P_Click);
			lbbuy2P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy2P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy1A.Cursor = Cursors.Hand;
			lbbuy1A.CustomTheme = false;
			lbbuy1A.ForeColor = Color.Blue;
			lbbuy1A.Location = new Point(175, 121);
			lbbuy1A.Name = "lbbuy1A";
			lbbuy1A.Size = new Size(43, 15);
			lbbuy1A.TabIndex = 65;
			lbbuy1A.Tag = "";
			lbbuy1A.Text = "11";
			lbbuy1A.TextAlign = ContentAlignment.MiddleRight;
			lbbuy1A.Click += new EventHandler(lbbuy1A_Click);
			lbbuy1A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy1A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbbuy1P.Cursor = Cursors.Hand;
			lbbuy1P.Location = new Point(46, 121);
			lbbuy1P.Name = "lbbuy1P";
			lbbuy1P.Size = new Size(65, 15);
			lbbuy1P.TabIndex = 64;
			lbbuy1P.Text = "11";
			lbbuy1P.TextAlign = ContentAlignment.MiddleLeft;
			lbbuy1P.Click += new EventHandler(lbbuy1P_Click);
			lbbuy1P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbbuy1P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell1A.Cursor = Cursors.Hand;
			lbsell1A.CustomTheme = false;
			lbsell1A.ForeColor = Color.Blue;
			lbsell1A.Location = new Point(175, 83);
			lbsell1A.Name = "lbsell1A";
			lbsell1A.Size = new Size(43, 15);
			lbsell1A.TabIndex = 63;
			lbsell1A.Tag = "";
			lbsell1A.Text = "11";
			lbsell1A.TextAlign = ContentAlignment.MiddleRight;
			lbsell1A.Click += new EventHandler(lbsell1A_Click);
			lbsell1A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell1A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell1P.Cursor = Cursors.Hand;
			lbsell1P.Location = new Point(46, 83);
			lbsell1P.Name = "lbsell1P";
			lbsell1P.Size = new Size(65, 15);
			lbsell1P.TabIndex = 62;
			lbsell1P.Text = "11.11";
			lbsell1P.TextAlign = ContentAlignment.MiddleLeft;
			lbsell1P.Click += new EventHandler(lbsell1P_Click);
			lbsell1P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell1P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell2A.Cursor = Cursors.Hand;
			lbsell2A.CustomTheme = false;
			lbsell2A.ForeColor = Color.Blue;
			lbsell2A.Location = new Point(175, 66);
			lbsell2A.Name = "lbsell2A";
			lbsell2A.Size = new Size(43, 15);
			lbsell2A.TabIndex = 61;
			lbsell2A.Tag = "";
			lbsell2A.Text = "11";
			lbsell2A.TextAlign = ContentAlignment.MiddleRight;
			lbsell2A.Click += new EventHandler(lbsell2A_Click);
			lbsell2A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell2A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell2P.Cursor = Cursors.Hand;
			lbsell2P.Location = new Point(46, 66);
			lbsell2P.Name = "lbsell2P";
			lbsell2P.Size = new Size(65, 15);
			lbsell2P.TabIndex = 60;
			lbsell2P.Text = "11.11";
			lbsell2P.TextAlign = ContentAlignment.MiddleLeft;
			lbsell2P.Click += new EventHandler(lbsell2P_Click);
			lbsell2P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell2P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell3A.Cursor = Cursors.Hand;
			lbsell3A.CustomTheme = false;
			lbsell3A.ForeColor = Color.Blue;
			lbsell3A.Location = new Point(175, 47);
			lbsell3A.Name = "lbsell3A";
			lbsell3A.Size = new Size(43, 15);
			lbsell3A.TabIndex = 59;
			lbsell3A.Tag = "";
			lbsell3A.Text = "11";
			lbsell3A.TextAlign = ContentAlignment.MiddleRight;
			lbsell3A.Click += new EventHandler(lbsell3A_Click);
			lbsell3A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell3A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell3P.Cursor = Cursors.Hand;
			lbsell3P.Location = new Point(46, 47);
			lbsell3P.Name = "lbsell3P";
			lbsell3P.Size = new Size(65, 15);
			lbsell3P.TabIndex = 58;
			lbsell3P.Text = "11111.11";
			lbsell3P.TextAlign = ContentAlignment.MiddleLeft;
			lbsell3P.Click += new EventHandler(lbsell3P_Click);
			lbsell3P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell3P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell4A.Cursor = Cursors.Hand;
			lbsell4A.CustomTheme = false;
			lbsell4A.ForeColor = Color.Blue;
			lbsell4A.Location = new Point(175, 28);
			lbsell4A.Name = "lbsell4A";
			lbsell4A.Size = new Size(43, 15);
			lbsell4A.TabIndex = 57;
			lbsell4A.Tag = "";
			lbsell4A.Text = "11";
			lbsell4A.TextAlign = ContentAlignment.MiddleRight;
			lbsell4A.Click += new EventHandler(lbsell4A_Click);
			lbsell4A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell4A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell4P.Cursor = Cursors.Hand;
			lbsell4P.Location = new Point(46, 28);
			lbsell4P.Name = "lbsell4P";
			lbsell4P.Size = new Size(65, 15);
			lbsell4P.TabIndex = 56;
			lbsell4P.Text = "11.11";
			lbsell4P.TextAlign = ContentAlignment.MiddleLeft;
			lbsell4P.Click += new EventHandler(lbsell4P_Click);
			lbsell4P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell4P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell5A.Cursor = Cursors.Hand;
			lbsell5A.CustomTheme = false;
			lbsell5A.ForeColor = Color.Blue;
			lbsell5A.Location = new Point(175, 10);
			lbsell5A.Name = "lbsell5A";
			lbsell5A.Size = new Size(43, 15);
			lbsell5A.TabIndex = 55;
			lbsell5A.Tag = "";
			lbsell5A.Text = "1111111";
			lbsell5A.TextAlign = ContentAlignment.MiddleRight;
			lbsell5A.Click += new EventHandler(lbsell5A_Click);
			lbsell5A.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell5A.MouseHover += new EventHandler(lbsell5P_MouseHover);

			lbsell5P.Cursor = Cursors.Hand;
			lbsell5P.Location = new Point(46, 10);
			lbsell5P.Name = "lbsell5P";
			lbsell5P.Size = new Size(65, 15);
			lbsell5P.TabIndex = 54;
			lbsell5P.Text = "15373.08";
			lbsell5P.TextAlign = ContentAlignment.MiddleLeft;
			lbsell5P.Click += new EventHandler(lbsell5P_Click);
			lbsell5P.MouseLeave += new EventHandler(lbsell5P_MouseLeave);
			lbsell5P.MouseHover += new EventHandler(lbsell5P_MouseHover);

			hsLabel29.CustomTheme = false;
			hsLabel29.ForeColor = Color.Red;
			hsLabel29.Location = new Point(14, 211);
			hsLabel29.Name = "hsLabel29";
			hsLabel29.Size = new Size(30, 15);
			hsLabel29.TabIndex = 53;
			hsLabel29.Text = "涨停";
			hsLabel29.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel28.CustomTheme = false;
			hsLabel28.ForeColor = Color.Green;
			hsLabel28.Location = new Point(116, 211);
			hsLabel28.Name = "hsLabel28";
			hsLabel28.Size = new Size(30, 15);
			hsLabel28.TabIndex = 52;
			hsLabel28.Text = "跌停";
			hsLabel28.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel27.Location = new Point(115, 102);
			hsLabel27.Name = "hsLabel27";
			hsLabel27.Size = new Size(30, 15);
			hsLabel27.TabIndex = 51;
			hsLabel27.Text = "涨幅";
			hsLabel27.TextAlign = ContentAlignment.MiddleLeft;

			lbText.Location = new Point(14, 102);
			lbText.Name = "lbText";
			lbText.Size = new Size(30, 15);
			lbText.TabIndex = 50;
			lbText.Text = "最新";
			lbText.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel21.Location = new Point(9, 191);
			hsLabel21.Name = "hsLabel21";
			hsLabel21.Size = new Size(36, 15);
			hsLabel21.TabIndex = 49;
			hsLabel21.Text = "买五";
			hsLabel21.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel22.Location = new Point(9, 173);
			hsLabel22.Name = "hsLabel22";
			hsLabel22.Size = new Size(36, 15);
			hsLabel22.TabIndex = 48;
			hsLabel22.Text = "买四";
			hsLabel22.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel23.Location = new Point(9, 155);
			hsLabel23.Name = "hsLabel23";
			hsLabel23.Size = new Size(36, 15);
			hsLabel23.TabIndex = 47;
			hsLabel23.Text = "买三";
			hsLabel23.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel24.Location = new Point(9, 137);
			hsLabel24.Name = "hsLabel24";
			hsLabel24.Size = new Size(36, 15);
			hsLabel24.TabIndex = 46;
			hsLabel24.Text = "买二";
			hsLabel24.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel25.Location = new Point(9, 121);
			hsLabel25.Name = "hsLabel25";
			hsLabel25.Size = new Size(36, 15);
			hsLabel25.TabIndex = 45;
			hsLabel25.Text = "买一";
			hsLabel25.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel16.Location = new Point(8, 83);
			hsLabel16.Name = "hsLabel16";
			hsLabel16.Size = new Size(36, 15);
			hsLabel16.TabIndex = 44;
			hsLabel16.Text = "卖一";
			hsLabel16.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel17.Location = new Point(8, 66);
			hsLabel17.Name = "hsLabel17";
			hsLabel17.Size = new Size(36, 15);
			hsLabel17.TabIndex = 43;
			hsLabel17.Text = "卖二";
			hsLabel17.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel18.Location = new Point(8, 47);
			hsLabel18.Name = "hsLabel18";
			hsLabel18.Size = new Size(36, 15);
			hsLabel18.TabIndex = 42;
			hsLabel18.Text = "卖三";
			hsLabel18.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel19.Location = new Point(8, 28);
			hsLabel19.Name = "hsLabel19";
			hsLabel19.Size = new Size(36, 15);
			hsLabel19.TabIndex = 41;
			hsLabel19.Text = "卖四";
			hsLabel19.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel20.Location = new Point(8, 10);
			hsLabel20.Name = "hsLabel20";
			hsLabel20.Size = new Size(36, 15);
			hsLabel20.TabIndex = 40;
			hsLabel20.Text = "卖五";
			hsLabel20.TextAlign = ContentAlignment.MiddleLeft;
			#endregion

			#region hsPanel12First
			hsPanel12First.BackColor = Color.White;
			hsPanel12First.Controls.Add(hsPanelAddBuy);
			hsPanel12First.CustomTheme = false;
			hsPanel12First.Dock = DockStyle.Left;
			hsPanel12First.Location = new Point(0, 0);
			hsPanel12First.Name = "hsPanel12First";
			hsPanel12First.Size = new Size(231, 222);
			hsPanel12First.TabIndex = 0;

			hsPanelAddBuy.BackColor = Color.White;
			hsPanelAddBuy.Controls.Add(cmbShenGouText);
			hsPanelAddBuy.Controls.Add(hsLabel47);
			hsPanelAddBuy.Controls.Add(hsLabel2);
			hsPanelAddBuy.Controls.Add(hsTextBox1);
			hsPanelAddBuy.Controls.Add(hsLabel4);
			hsPanelAddBuy.Controls.Add(rb4b);
			hsPanelAddBuy.Controls.Add(hsLabel5);
			hsPanelAddBuy.Controls.Add(rb3b);
			hsPanelAddBuy.Controls.Add(hsLabel6);
			hsPanelAddBuy.Controls.Add(rb2b);
			hsPanelAddBuy.Controls.Add(hsLabel7);
			hsPanelAddBuy.Controls.Add(rb1b);
			hsPanelAddBuy.Controls.Add(btnbuyOp);
			hsPanelAddBuy.Controls.Add(hsLabel10);
			hsPanelAddBuy.Controls.Add(tbStockCode);
			hsPanelAddBuy.Controls.Add(nupBuyAmount);
			hsPanelAddBuy.Controls.Add(lbStockName);
			hsPanelAddBuy.Controls.Add(hsLabel9);
			hsPanelAddBuy.Controls.Add(nupBuyPrice);
			hsPanelAddBuy.Controls.Add(hsButton2);
			hsPanelAddBuy.Controls.Add(hsLabel8);
			hsPanelAddBuy.Controls.Add(tbMaxbuy);
			hsPanelAddBuy.Controls.Add(tbAvailableFunds);
			hsPanelAddBuy.CustomTheme = false;
			hsPanelAddBuy.Dock = DockStyle.Fill;
			hsPanelAddBuy.Location = new Point(0, 0);
			hsPanelAddBuy.Name = "hsPanelAddBuy";
			hsPanelAddBuy.Size = new Size(231, 222);
			hsPanelAddBuy.TabIndex = 106;
			hsPanelAddBuy.Paint += new PaintEventHandler(hsPanelAddBuy_Paint);

			cmbShenGouText.DefaultSelect = 0;
			cmbShenGouText.FormattingEnabled = true;
			cmbShenGouText.KeyName = "otc_code";
			cmbShenGouText.Location = new Point(73, 36);
			cmbShenGouText.Name = "cmbShenGouText";
			cmbShenGouText.Size = new Size(152, 20);
			cmbShenGouText.TabIndex = 1;
			cmbShenGouText.Visible = false;
			cmbShenGouText.VisibleColumnIndexs = "3";
			cmbShenGouText.ValueChanged += new EventHandler<ComboBoxValueChangedEventArgs>(cmbShenGouText_ValueChanged);
			cmbShenGouText.Enter += new EventHandler(cmbShenGouText_Enter);
			cmbShenGouText.KeyDown += new KeyEventHandler(cmbShenGouText_KeyDown);

			hsLabel47.BackColor = Color.White;
			hsLabel47.CustomTheme = false;
			hsLabel47.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			hsLabel47.ForeColor = Color.Red;
			hsLabel47.Location = new Point(5, 4);
			hsLabel47.Name = "hsLabel47";
			hsLabel47.Size = new Size(127, 29);
			hsLabel47.TabIndex = 105;
			hsLabel47.TextAlign = ContentAlignment.MiddleLeft;

			hsLabel2.BackColor = Color.White;
			hsLabel2.CustomTheme = false;
			hsLabel2.ForeColor = Color.Red;
			hsLabel2.Location = new Point(8, 36);
			hsLabel2.Name = "hsLabel2";
			hsLabel2.Size = new Size(60, 23);
			hsLabel2.TabIndex = 100;
			hsLabel2.TextAlign = ContentAlignment.MiddleLeft;

			hsTextBox1.BackColor = Color.White;
			hsTextBox1.Location = new Point(74, 36);
			hsTextBox1.Name = "hsTextBox1";
			hsTextBox1.Size = new Size(55, 21);
			hsTextBox1.TabIndex = 1;
			hsTextBox1.TextChanged += new EventHandler(hsTextBox1_TextChanged);
			hsTextBox1.Enter += new EventHandler(hsTextBox1_Enter);
			hsTextBox1.KeyDown += new KeyEventHandler(hsTextBox1_KeyDown);

			hsLabel4.CustomTheme = false;
			hsLabel4.ForeColor = Color.Red;
			hsLabel4.Location = new Point(8, 61);
			hsLabel4.Name = "hsLabel4";
			hsLabel4.Size = new Size(60, 23);
			hsLabel4.TabIndex = 101;
			hsLabel4.Text = "买入价格:";
			hsLabel4.TextAlign = ContentAlignment.MiddleLeft;

			rb4b.BackColor = Color.White;
			rb4b.CustomTheme = false;
			rb4b.ForeColor = Color.Red;
			rb4b.Location = new Point(159, 133);
			rb4b.Name = "rb4b";
			rb4b.Size = new Size(46, 24);
			rb4b.TabIndex = 23;
			rb4b.TabStop = true;
			rb4b.Text = "1/5";
			rb4b.UseVisualStyleBackColor = false;
			rb4b.Click += new EventHandler(rb4b_Click);

			hsLabel5.CustomTheme = false;
			hsLabel5.ForeColor = Color.Red;
			hsLabel5.Location = new Point(8, 85);
			hsLabel5.Name = "hsLabel5";
			hsLabel5.Size = new Size(60, 23);
			hsLabel5.TabIndex = 102;
			hsLabel5.Text = "可用资金:";
			hsLabel5.TextAlign = ContentAlignment.MiddleLeft;

			rb3b.BackColor = Color.White;
			rb3b.CustomTheme = false;
			rb3b.ForeColor = Color.Red;
			rb3b.Location = new Point(109, 133);
			rb3b.Name = "rb3b";
			rb3b.Size = new Size(44, 24);
			rb3b.TabIndex = 22;
			rb3b.TabStop = true;
			rb3b.Text = "1/4";
			rb3b.UseVisualStyleBackColor = false;
			rb3b.Click += new EventHandler(rb3b_Click);

			hsLabel6.CustomTheme = false;
			hsLabel6.ForeColor = Color.Red;
			#endregion
		}
	}
}

/*
 * A dialog that lets the user show, hide and reorder the columns of the grid given to the
 * constructor. On load it fills a checked list from the grid's columns sorted by DisplayIndex,
 * with each check mark taken from the column's visibility. The up and down buttons move the
 * selected entry one place and write its new list position back as that column's DisplayIndex.
 * Checking an entry sets the column's Visible, and every entry is looked up in the grid by Name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
	internal class OldColumnChooserForm : Form
	{
		/// <summary>
		/// 用到的对列所在单元项的结构
		/// </summary>
		private struct ColumnStructure
		{
			/// <summary>
			/// The checked list shows each item through ToString, so users see the header text
			/// while Name stays available for lookups.
			/// </summary>
			public override string ToString()
			{
				return this.HeaderText;
			}

			public string Name;
			public string HeaderText;
		}

		private System.ComponentModel.IContainer components = null;
		private hsSplitContainer hsSplitContainer1;
		private hsCheckedListBox lstColumns;
		private hsButton btnUp;
		private hsButton btnDown;
		private hsDataGridView targetGrid;

		public OldColumnChooserForm(hsDataGridView targetGrid)
		{
			InitializeComponent();

			this.targetGrid = targetGrid;
			if (targetGrid == null)
			{
				throw new ArgumentNullException("targetGrid");
			}
		}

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
			this.hsSplitContainer1 = new hsSplitContainer();
			this.lstColumns = new hsCheckedListBox();
			this.btnDown = new hsButton();
			this.btnUp = new hsButton();
			((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).BeginInit();
			this.hsSplitContainer1.Panel1.SuspendLayout();
			this.hsSplitContainer1.Panel2.SuspendLayout();
			this.hsSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// hsSplitContainer1
			// 
			this.hsSplitContainer1.BackColor = System.Drawing.SystemColors.Control;
			this.hsSplitContainer1.Dock = DockStyle.Fill;
			this.hsSplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.hsSplitContainer1.Margin = new Padding(0);
			this.hsSplitContainer1.Name = "hsSplitContainer1";
			this.hsSplitContainer1.Panel1.Controls.Add(this.lstColumns);
			this.hsSplitContainer1.Panel2.Controls.Add(this.btnDown);
			this.hsSplitContainer1.Panel2.Controls.Add(this.btnUp);
			this.hsSplitContainer1.Size = new System.Drawing.Size(176, 322);
			this.hsSplitContainer1.SplitterDistance = 136;
			this.hsSplitContainer1.TabIndex = 0;
			// 
			// lstColumns
			// 
			this.lstColumns.BackColor = System.Drawing.SystemColors.Control;
			this.lstColumns.Dock = DockStyle.Fill;
			this.lstColumns.FormattingEnabled = true;
			this.lstColumns.Location = new System.Drawing.Point(0, 0);
			this.lstColumns.Name = "lstColumns";
			this.lstColumns.Size = new System.Drawing.Size(136, 322);
			this.lstColumns.TabIndex = 0;
			this.lstColumns.TagEx = null;
			this.lstColumns.ItemCheck += new ItemCheckEventHandler(this.lstColumns_ItemCheck_1);
			// 
			// btnDown
			// 
			this.btnDown.BackgroundImage = Properties.Resources.icon_arrowdown;
			this.btnDown.BackgroundImageLayout = ImageLayout.Center;
			this.btnDown.CommandType = HSButton_CommandType.Other;
			this.btnDown.Location = new System.Drawing.Point(6, 159);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(26, 34);
			this.btnDown.TabIndex = 1;
			this.btnDown.TagEx = null;
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.BackgroundImage = Properties.Resources.icon_arrowup;
			this.btnUp.BackgroundImageLayout = ImageLayout.Center;
			this.btnUp.CommandType = HSButton_CommandType.Other;
			this.btnUp.Location = new System.Drawing.Point(6, 96);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(26, 34);
			this.btnUp.TabIndex = 0;
			this.btnUp.TagEx = null;
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new EventHandler(this.btnUp_Click);
			// 
			// OldColumnChooserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 322);
			this.Controls.Add(this.hsSplitContainer1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnChooserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "列选择器";
			this.hsSplitContainer1.Panel1.ResumeLayout(false);
			this.hsSplitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).EndInit();
			this.hsSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Init();
		}

		private void Init()
		{
			lstColumns.Items.Clear();

			// Sorting by DisplayIndex makes each list position equal the column's on-screen
			// position, which the move buttons rely on.
			var columns = from DataGridViewColumn col in targetGrid.Columns orderby col.DisplayIndex select col;

			ColumnStructure colStc;
			foreach (DataGridViewColumn col in columns)
			{
				colStc = new ColumnStructure() { Name = col.Name, HeaderText=col.HeaderText };

				lstColumns.Items.Add(colStc, col.Visible);

			}
			if (lstColumns.Items.Count > 0)
			{
				// Preselecting the first entry gives the move buttons a target straight away.
				lstColumns.SelectedIndex = 0;
			}

		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			if (targetGrid == null)
			{
				return;
			}

			int itemsCount = lstColumns.Items.Count;
			if (itemsCount <= 1)
			{
				return;
			}

			int oldIndex = lstColumns.SelectedIndex;
			// Nothing is selected, or the last entry cannot move further down.
			if (oldIndex < 0 || oldIndex == itemsCount - 1)
			{
				return;
			}
			int newIndex = oldIndex + 1;
			ColumnStructure column = (ColumnStructure)lstColumns.SelectedItem;
			lstColumns.Items.RemoveAt(oldIndex);
			lstColumns.Items.Insert(newIndex, column);
			lstColumns.SelectedIndex = newIndex;
			// The reinserted item loses its check mark, so it is restored from the column's
			// current visibility.
			lstColumns.SetItemChecked(newIndex, targetGrid.Columns[column.Name].Visible);
			// For example, moving the entry at position 2 down gives DisplayIndex 3, and the grid
			// shifts the column that was at 3 to 2.
			targetGrid.Columns[column.Name].DisplayIndex = newIndex;
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			if (targetGrid == null)
			{
				return;
			}

			int itemsCount = lstColumns.Items.Count;
			if (itemsCount <= 1)
			{
				return;
			}

			int oldIndex = lstColumns.SelectedIndex;
			// This also covers no selection, where SelectedIndex is -1.
			if (oldIndex <= 0)
			{
				return;
			}

			int newIndex = oldIndex - 1;

			ColumnStructure column = (ColumnStructure)lstColumns.SelectedItem;
			lstColumns.Items.RemoveAt(oldIndex);
			lstColumns.Items.Insert(newIndex, column);
			lstColumns.SelectedIndex = newIndex;
			lstColumns.SetItemChecked(newIndex, targetGrid.Columns[column.Name].Visible);
			targetGrid.Columns[column.Name].DisplayIndex = newIndex;
		}

		private void lstColumns_ItemCheck_1(object sender, ItemCheckEventArgs e)
		{
			if (targetGrid == null)
			{
				return;
			}

			ColumnStructure column = (ColumnStructure)lstColumns.Items[e.Index];
			// ItemCheck fires before the new state is stored, so e.NewValue is read rather than
			// the list's current check state.
			targetGrid.Columns[column.Name].Visible = e.NewValue == CheckState.Checked;
		}
	}
}

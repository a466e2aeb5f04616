/*
 * Stock lookup popup: each edit of the input box reloads the list from GlobalData, and the list's
 * positions match the table's rows. Enter or a double-click takes the selected row's StockID,
 * stores it in GlobalData, raises both events with the code as sender, then closes. Escape, or the
 * form losing activation, closes it without a choice.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AddIns_Global_View;

    /// <summary>
    /// 键盘精灵：以输入的代码或拼音开头查找证券，回车或双击选中。选中的代码记在
    /// GlobalData.keyBoardSeleStockID，并以 keyBoardSendCode（sender 为代码）和 keyBoardSendCodeToBJP 通知。
    /// </summary>
    public class KeyBoardForm : Form
    {
        private TextBox tbInput;
        private ListBox lbStocks;
        private DataTable stocks;

        public event EventHandler keyBoardSendCode;
        public event EventHandler keyBoardSendCodeToBJP;

        public KeyBoardForm(string keyCode)
        {
            InitializeComponent();
            // A null key code becomes an empty input, which leaves the list empty.
            tbInput.Text = keyCode ?? "";
            tbInput.SelectionStart = tbInput.Text.Length;
            // 后续按键要接着输入到代码框里（否则焦点落在列表上）
            ActiveControl = tbInput;
            search();
        }

        private void InitializeComponent()
        {
            this.tbInput = new TextBox();
            this.lbStocks = new ListBox();
            this.SuspendLayout();
            this.tbInput.Dock = DockStyle.Top;
            this.tbInput.Name = "tbInput";
            this.tbInput.TextChanged += new EventHandler(this.tbInput_TextChanged);
            this.tbInput.KeyDown += new KeyEventHandler(this.tbInput_KeyDown);
            this.lbStocks.Dock = DockStyle.Fill;
            this.lbStocks.IntegralHeight = false;
            this.lbStocks.Name = "lbStocks";
            this.lbStocks.DoubleClick += new EventHandler(this.lbStocks_DoubleClick);
            this.lbStocks.KeyDown += new KeyEventHandler(this.tbInput_KeyDown);
            this.ClientSize = new Size(140, 197);
            this.Controls.Add(this.lbStocks);
            this.Controls.Add(this.tbInput);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "KeyBoardForm";
            this.ShowInTaskbar = false;
            this.Text = "键盘精灵";
            this.TopMost = true;
            this.Deactivate += new EventHandler(this.KeyBoardForm_Deactivate);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 按输入向行情服务查询（键盘精灵）
        /// </summary>
        private void search()
        {
            string input = tbInput.Text.Trim();
            lbStocks.Items.Clear();
            // Empty input returns before the table is replaced, so stocks may still hold older
            // rows; select is guarded because the list is then empty.
            if (input == "") return;
            stocks = GlobalData.GetSelectStockIDAndName(input);
            if (stocks == null) return;
            foreach (DataRow dr in stocks.Rows)
            {
                lbStocks.Items.Add(Convert.ToString(dr["StockID"]) + " " + Convert.ToString(dr["StockName"]));
            }
            // Selecting the first match lets Enter take it without any arrow key.
            if (lbStocks.Items.Count > 0)
            {
                lbStocks.SelectedIndex = 0;
            }
        }

        private void tbInput_TextChanged(object sender, EventArgs e)
        {
            search();
        }

        /// <summary>
        /// Shared by the text box and the list, so the arrows move the selection while typing
        /// continues. Down with no selection (-1) and three items moves to 0.
        /// </summary>
        private void tbInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                select();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Down && lbStocks.SelectedIndex < lbStocks.Items.Count - 1)
            {
                e.Handled = true;
                lbStocks.SelectedIndex++;
            }
            else if (e.KeyCode == Keys.Up && lbStocks.SelectedIndex > 0)
            {
                e.Handled = true;
                lbStocks.SelectedIndex--;
            }
        }

        private void lbStocks_DoubleClick(object sender, EventArgs e)
        {
            select();
        }

        private void select()
        {
            // Items were added in row order, so the list index is also the row index.
            if (lbStocks.SelectedIndex < 0 || stocks == null || lbStocks.SelectedIndex >= stocks.Rows.Count) return;
            string code = Convert.ToString(stocks.Rows[lbStocks.SelectedIndex]["StockID"]);
            GlobalData.keyBoardSeleStockID = code;
            if (keyBoardSendCode != null)
            {
                keyBoardSendCode(code, EventArgs.Empty);
            }
            if (keyBoardSendCodeToBJP != null)
            {
                keyBoardSendCodeToBJP(code, EventArgs.Empty);
            }
            Close();
        }

        private void KeyBoardForm_Deactivate(object sender, EventArgs e)
        {
            // Closes when another window is activated; the check skips a form that is already
            // disposed.
            if (!IsDisposed) Close();
        }
    }
}

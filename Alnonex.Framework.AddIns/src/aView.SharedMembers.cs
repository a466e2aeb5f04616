/*
 * Holds the state and small helpers that aView's other partial files share: lot units and price
 * steps, the holdings table with its code-to-row index, alert-grid sort state, and the references
 * the container supplies. Event handlers here run the lock-screen unlock panel and its pop-up soft
 * keyboard, which types into tbPassword. They also run the Hong Kong dollar bank-transfer panels,
 * which validate input, convert amounts by exchangeRate and start queries. The scrolling news
 * ticker is read from a file by requestGongGao before paoMaDengStr lays it out. An application
 * message filter records input for an idle timer that calls btnLock_Click, and several helpers
 * that post to the UI thread return early when the control has no handle or is disposed.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.UIFrame;
    using Alnonex.Framework.EvviTor;
    using AddIns_Global_View;

    /// <summary>
    /// Members the other parts of aView use that none of its files declares: the state they share
    /// (lot units, price steps, the holdings table, sort state of the alert grids, the add-in
    /// container and communication given by the container) and the small helpers they call.
    /// </summary>
    public partial class aView : AddInPartBase
    {
        #region 共享状态

        private IAddInContainer addInContainer;
        private ICommunication communication;

        /// <summary>最小买入/卖出单位（tradeBizUnity.getBuyUnit）</summary>
        private decimal buyUnit = 0;
        /// <summary>
        /// Both units start at 0 and stay 0 until a value is stored, so code that divides or rounds
        /// by them must expect zero.
        /// </summary>
        private decimal sellUnit = 0;
        /// <summary>价格最小变动单位（tradeBizUnity.getFloatnum）</summary>
        private decimal buyFloatnum = 0;
        private decimal sellFloatnum = 0;

        /// <summary>当前显示的持仓表；DictionaryHold 记下每个代码在其中的行号</summary>
        private DataTable dataT;
        /// <summary>
        /// Maps a stock code to its row index in dataT; the indexes are positions, so they must be
        /// rebuilt whenever dataT's rows are replaced, removed or reordered, or lookups land on the
        /// wrong row.
        /// </summary>
        private Dictionary<string, int> DictionaryHold;

        /// <summary>入金币种（en_money_type）</summary>
        private string moneyTypeIn = "";

        /// <summary>告警单表格最后一次点击的列头与排序方向，刷新后按它重新排序</summary>
        private DataGridViewCellMouseEventArgs dgvColumnHeaderClickMaiDanBuy;
        /// <summary>
        /// Both stay null until the user clicks a header of the matching grid, so a refresh before
        /// the first click has no column to re-sort by.
        /// </summary>
        private DataGridViewCellMouseEventArgs dgvColumnHeaderClickMaiDanSell;
        /// <summary>
        /// Direction paired with the stored header click; each grid starts Ascending.
        /// </summary>
        private ListSortDirection listSortDirectionMaiDanBuy = ListSortDirection.Ascending;
        private ListSortDirection listSortDirectionMaiDanSell = ListSortDirection.Ascending;

        private int isTopFrameFour = 0;

        /// <summary>这个视图已加载的次数（主窗体登录后再加载一次）</summary>
        private int loadCount = 0;


        /// <summary>股票账户表</summary>
        private DataTable stockAccount;


        /// <summary>
        /// A single ToolTip component created with the view and shared by the controls that show
        /// hints through it.
        /// </summary>
        private ToolTip toolTipBase = new ToolTip();

        #endregion

        #region 提示

        private void showTip(string message)
        {
            // Reply handlers call this on pool threads; the box is shown on the UI thread (Mono's X11
            // dies on a message loop of a second thread) and the caller waits for it as before.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(showTip), message);
                return;
            }
            // Modal: returns only after the user presses OK.
            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #endregion

        #region 代码与名称

        /// <summary>
        /// 代码是否合法：六位数字
        /// </summary>
        private bool isLegelStockNo(string stockNo)
        {
            // Null gives false, as do any length other than six and any non-digit character:
            // "12345" and "12345A" both fail while "000001" passes.
            return stockNo != null && stockNo.Length == 6 && stockNo.All(char.IsDigit);
        }

        /// <summary>
        /// 名称过长时截断，标签只显示前八个字
        /// </summary>
        private string nameMostLeng(string name)
        {
            if (name == null) return "";
            // Only names longer than eight characters are cut: a ten-character name keeps its
            // first eight plus "..." (eleven characters), an eight-character name is returned
            // unchanged, and null becomes an empty string.
            return name.Length > 8 ? name.Substring(0, 8) + "..." : name;
        }

        /// <summary>
        /// 行情选中的代码改变（sender 为 "代码,来源"），可交易的代码带入当前可见的交易面板
        /// </summary>
        private void quote_codeChange(object sender, EventArgs e)
        {
            // Convert.ToString turns a null sender into an empty string, and Split always returns
            // at least one element, so parts[0] can always be read; for "123456,x" it is "123456".
            // Anything after the first comma is ignored.
            string[] parts = Convert.ToString(sender).Split(',');
            if (isLegelStockNo(parts[0]))
            {
                // Only a six-digit code is passed on; other selections leave the trade panels
                // untouched.
                setPanelVisibleText(parts[0]);
            }
        }


        #endregion
    

        #region 锁屏解锁面板

        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the password box submits the unlock, the same as clicking the login
                // button.
                btnLogin_Click(null, null);
            }
        }

        private void tbAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the account box moves to the password box instead of submitting, so
                // both are filled before logging in.
                tbPassword.Focus();
            }
        }

        private void lbLoginPassword_Click(object sender, EventArgs e)
        {
            tbPassword.Focus();
        }

        private void btnCancleLogin_Click(object sender, EventArgs e)
        {
            // Cancel clears only the password and keeps the account entry, with focus ready to
            // retype.
            tbPassword.Clear();
            tbPassword.Focus();
        }

        /// <summary>
        /// 退出系统：与关闭按钮相同，关闭主窗体
        /// </summary>
        private void btnLoginExit_Click(object sender, EventArgs e)
        {
            btnTopClose_Click(null, null);
        }

        private void btnQuote_MouseHover(object sender, EventArgs e)
        {
            btnQuote.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.hangqing;
        }

        private void btnQuote_MouseLeave(object sender, EventArgs e)
        {
            btnQuote.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.hangqing;
        }

        private void btnTrade_MouseHover(object sender, EventArgs e)
        {
            btnTrade.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.jiaoyi;
        }

        private void btnTrade_MouseLeave(object sender, EventArgs e)
        {
            btnTrade.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.jiaoyi;
        }

        #endregion

        #region 软键盘

        /// <summary>软键盘窗口：解锁面板的“软键盘”按钮打开，按键输入到交易密码框</summary>
        private Form softKeyBoardForm;
        /// <summary>
        /// Caps and one-shot shift states for the soft keyboard; both start off and last as long as
        /// the view.
        /// </summary>
        private bool softKeyBoardUpper = false;
        private bool softKeyBoardShift = false;

        private void btnSoftKeyBoard_Click(object sender, EventArgs e)
        {
            // The window is built once and reused; a new one is made only if none exists or the
            // old one was disposed. Hiding on close keeps it from being disposed in normal use.
            if (softKeyBoardForm == null || softKeyBoardForm.IsDisposed)
            {
                softKeyBoardForm = new Form();
                softKeyBoardForm.Text = "软键盘";
                softKeyBoardForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                softKeyBoardForm.ShowInTaskbar = false;
                softKeyBoardForm.StartPosition = FormStartPosition.Manual;
                // Sized for a flow of 30-pixel cells, thirteen across and five down, plus the
                // panel's 3-pixel padding on each side: 13*30+6 = 396 by 5*30+6 = 156. A
                // 24-pixel-high key with 3-pixel margins above and below fills one 30-pixel row.
                softKeyBoardForm.ClientSize = new System.Drawing.Size(13 * 30 + 6, 5 * 30 + 6);
                FlowLayoutPanel keyPanel = new FlowLayoutPanel();
                keyPanel.Dock = DockStyle.Fill;
                keyPanel.Padding = new Padding(3);
                // Adding the existing buttons to keyPanel moves them out of their current parent,
                // since a WinForms control has only one parent; their Click handlers stay
                // attached, so pressing them still runs the handlers below.
                foreach (Control key in new Control[] { btnSoftKeyBoard1, btnSoftKeyBoard2, btnSoftKeyBoard3, btnSoftKeyBoard4, btnSoftKeyBoard5, btnSoftKeyBoard6, btnSoftKeyBoard7, btnSoftKeyBoard8, btnSoftKeyBoard9, btnSoftKeyBoard10, btnSoftKeyBoard11, btnSoftKeyBoard12, btnSoftKeyBoard13, btnSoftKeyBoard14, btnSoftKeyBoard15, btnSoftKeyBoard16, btnSoftKeyBoard17, btnSoftKeyBoard18, btnSoftKeyBoard19, btnSoftKeyBoard20, btnSoftKeyBoard21, btnSoftKeyBoard22, btnSoftKeyBoard23, btnSoftKeyBoard24, btnSoftKeyBoard25, btnSoftKeyBoard26, btnSoftKeyBoard27, btnSoftKeyBoard28, btnSoftKeyBoard29, btnSoftKeyBoard30, btnSoftKeyBoard31, btnSoftKeyBoard32, btnSoftKeyBoard33, btnSoftKeyBoard34, btnSoftKeyBoard35, btnSoftKeyBoard36, btnSoftKeyBoard37, btnSoftKeyBoard38, btnSoftKeyBoard39, btnSoftKeyBoard40, btnSoftKeyBoard41, btnSoftKeyBoard42, btnSoftKeyBoard43, btnSoftKeyBoard44, btnSoftKeyBoard45, btnSoftKeyBoard46, btnSoftKeyBoard47, hsButton74, hsButton48, hsButton59, hsButton80 })
                {
                    key.Margin = new Padding(3);
                    key.Visible = true;
                    keyPanel.Controls.Add(key);
                }
                // The four function keys (backspace, caps, shift, close) are widened to 54 pixels,
                // which with their 3-pixel margins takes 60, the space of two cells.
                hsButton74.Size = hsButton48.Size = hsButton59.Size = hsButton80.Size = new System.Drawing.Size(54, 24);
                softKeyBoardForm.Controls.Add(keyPanel);
                // The keys stay with this view: closing the window only hides it.
                softKeyBoardForm.FormClosing += (s, args) => { args.Cancel = true; softKeyBoardForm.Hide(); };
            }
            // Placed each time it opens, next to the right edge of the soft keyboard button at its
            // top, in screen coordinates, so it follows the main form if that has moved.
            softKeyBoardForm.Location = btnSoftKeyBoard.PointToScreen(new System.Drawing.Point(btnSoftKeyBoard.Width, 0));
            if (!softKeyBoardForm.Visible)
            {
                // Shown modeless with the main form as owner, which keeps it above that form;
                // showing again while visible is skipped.
                softKeyBoardForm.Show(this.FindForm());
            }
            // Focus returns to the password box so physical typing still lands there while the
            // keyboard is open.
            tbPassword.Focus();
        }

        /// <summary>
        /// 按键输入：字母随大写/shift 状态变大写，shift 只作用一次
        /// </summary>
        private void softKeyBoardInput(string key)
        {
            // XOR: a letter comes out upper case when exactly one of caps and shift is on, so caps
            // on with shift on types lower case. Digits, symbols and any key text longer than one
            // character pass through unchanged.
            if ((softKeyBoardUpper ^ softKeyBoardShift) && key.Length == 1 && char.IsLetter(key[0]))
            {
                key = key.ToUpper();
            }
            // Shift is one-shot: it is cleared on every key, even a non-letter or a key dropped by
            // the length check below.
            softKeyBoardShift = false;
            // When MaxLength is positive and already reached, the key is discarded instead of
            // growing the text past the limit.
            if (tbPassword.MaxLength > 0 && tbPassword.Text.Length >= tbPassword.MaxLength) return;
            tbPassword.Text += key;
            // The text was replaced by assignment, so the caret is moved back to the end; keys
            // always append, wherever the caret was.
            tbPassword.SelectionStart = tbPassword.Text.Length;
            tbPassword.Focus();
        }

        /// <summary>
        /// Each numbered key sends its own caption, so the caption is the character typed; changing
        /// a key's Text changes what it enters.
        /// </summary>
        private void btnSoftKeyBoard1_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard1.Text); }
        private void btnSoftKeyBoard2_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard2.Text); }
        private void btnSoftKeyBoard3_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard3.Text); }
        private void btnSoftKeyBoard4_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard4.Text); }
        private void btnSoftKeyBoard5_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard5.Text); }
        private void btnSoftKeyBoard6_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard6.Text); }
        private void btnSoftKeyBoard7_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard7.Text); }
        private void btnSoftKeyBoard8_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard8.Text); }
        private void btnSoftKeyBoard9_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard9.Text); }
        private void btnSoftKeyBoard10_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard10.Text); }
        private void btnSoftKeyBoard11_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard11.Text); }
        private void btnSoftKeyBoard12_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard12.Text); }
        private void btnSoftKeyBoard13_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard13.Text); }
        private void btnSoftKeyBoard14_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard14.Text); }
        private void btnSoftKeyBoard15_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard15.Text); }
        private void btnSoftKeyBoard16_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard16.Text); }
        private void btnSoftKeyBoard17_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard17.Text); }
        private void btnSoftKeyBoard18_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard18.Text); }
        private void btnSoftKeyBoard19_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard19.Text); }
        private void btnSoftKeyBoard20_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard20.Text); }
        private void btnSoftKeyBoard21_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard21.Text); }
        private void btnSoftKeyBoard22_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard22.Text); }
        private void btnSoftKeyBoard23_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard23.Text); }
        private void btnSoftKeyBoard24_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard24.Text); }
        private void btnSoftKeyBoard25_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard25.Text); }
        private void btnSoftKeyBoard26_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard26.Text); }
        private void btnSoftKeyBoard27_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard27.Text); }
        private void btnSoftKeyBoard28_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard28.Text); }
        private void btnSoftKeyBoard29_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard29.Text); }
        private void btnSoftKeyBoard30_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard30.Text); }
        private void btnSoftKeyBoard31_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard31.Text); }
        private void btnSoftKeyBoard32_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard32.Text); }
        private void btnSoftKeyBoard33_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard33.Text); }
        private void btnSoftKeyBoard34_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard34.Text); }
        private void btnSoftKeyBoard35_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard35.Text); }
        private void btnSoftKeyBoard36_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard36.Text); }
        private void btnSoftKeyBoard37_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard37.Text); }
        private void btnSoftKeyBoard38_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard38.Text); }
        private void btnSoftKeyBoard39_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard39.Text); }
        private void btnSoftKeyBoard40_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard40.Text); }
        private void btnSoftKeyBoard41_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard41.Text); }
        private void btnSoftKeyBoard42_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard42.Text); }
        private void btnSoftKeyBoard43_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard43.Text); }
        private void btnSoftKeyBoard44_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard44.Text); }
        private void btnSoftKeyBoard45_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard45.Text); }
        private void btnSoftKeyBoard46_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard46.Text); }
        private void btnSoftKeyBoard47_Click(object sender, EventArgs e) { softKeyBoardInput(btnSoftKeyBoard47.Text); }

        //退格
        private void hsButton74_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text.Length > 0)
            {
                // Removes the last character, not the one before the caret, matching the
                // append-only input above; an empty box is left as is.
                tbPassword.Text = tbPassword.Text.Substring(0, tbPassword.Text.Length - 1);
                tbPassword.SelectionStart = tbPassword.Text.Length;
            }
            tbPassword.Focus();
        }

        //大写
        private void hsButton48_Click(object sender, EventArgs e)
        {
            // Caps toggles and persists across keys, unlike shift.
            softKeyBoardUpper = !softKeyBoardUpper;
            tbPassword.Focus();
        }

        //shift
        private void hsButton59_Click(object sender, EventArgs e)
        {
            // Pressing shift twice before a key cancels it.
            softKeyBoardShift = !softKeyBoardShift;
            tbPassword.Focus();
        }

        //关闭
        private void hsButton80_Click(object sender, EventArgs e)
        {
            if (softKeyBoardForm != null && !softKeyBoardForm.IsDisposed)
            {
                // Only hides; the window and its moved keys are kept for the next open.
                softKeyBoardForm.Hide();
            }
            tbPassword.Focus();
        }

        #endregion
            #region 银证转账（港币）面板

        private void btnLeftBankToExHK_Click(object sender, EventArgs e)
        {
            // Each left-menu handler runs the same sequence: highlight its own button, reset the
            // other buttons' images, tags and text colours with null, show only its panel, clear
            // that panel's inputs, apply the grid layout, then run the panel's query so the grid
            // is filled when the panel appears.
            setBackCor(btnLeftBankToExHK);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelBankToExHK);
            clearInHKPanel();
            // the account's currency, then its exchange rate (MoneyTypeResponse)
            moneyTypeQuery();
            addLayoutToView(dgvPaymentQueryHK1View, xmlLayoutInfo.findGroupByName("619703").findGridByName("dgvPaymentQueryHK1"));
            // Calling the query handler directly reuses its date check; on opening it queries with
            // whatever dates the pickers hold.
            btnInQueryHK_Click(null, null);
        }

        private void btnLeftExToBankHK_Click(object sender, EventArgs e)
        {
            setBackCor(btnLeftExToBankHK);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelExToBankHK);
            clearOutHKPanel();
            addLayoutToView(dgvPaymentQueryHK2View, xmlLayoutInfo.findGroupByName("619703").findGridByName("dgvPaymentQueryHK2"));
            btnOutQueryHK_Click(null, null);
        }

        private void btnLeftTransferHK_Click(object sender, EventArgs e)
        {
            setBackCor(btnLeftTransferHK);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelTransferHK);
            clearTransHKPanel();
            // The history range opens on the last seven days: the start is set to now minus seven
            // days and the end picker is left as it is.
            dtpTransStartDateHK.Value = DateTime.Now.AddDays(-7);
            addLayoutToView(dgvPaymentHisToryQueryHKView, xmlLayoutInfo.findGroupByName("619710").findGridByName("dgvPaymentHisToryQueryHK"));
            btnTransQueryHK_Click(null, null);
        }

        private void inputEnterToTab(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SendKeys moves focus to the next control in tab order, so Enter in these date
                // and combo fields acts like Tab; other keys pass through.
                SendKeys.Send("{Tab}");
            }
        }

        private void dtpInStartDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void dtpInEndDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void dtpOutStartDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void dtpOutEndDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void dtpTransStartDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void dtpTransEndDateHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void cmbInMoneyTypeHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void cmbInBankAccountHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void cmbInBankNameHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void cmbOutBnakAccountHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }
        private void cmbOutBnakNameHK_KeyDown(object sender, KeyEventArgs e) { inputEnterToTab(e); }

        private void cmbInBankNameHK_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
        }

        private void cmbOutBnakNameHK_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
        }

        private void cmbTransTypeHK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the type combo runs the history query directly instead of moving on.
                btnTransQueryHK_Click(null, null);
            }
        }

        private void btnInOprHK_Enter(object sender, EventArgs e)
        {
        }

        private void btnOutOprHK_Enter(object sender, EventArgs e)
        {
        }

        private void tbInApplyAmountHK_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry lets a newly typed amount replace the old one.
            tbInApplyAmountHK.SelectAll();
        }

        private void tbOutAmountHK_Enter(object sender, EventArgs e)
        {
            tbOutAmountHK.SelectAll();
        }

        private void tbInApplyAmountHK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the amount box goes straight to the deposit handler, which still
                // validates and asks for confirmation.
                btnInOprHK_Click(null, null);
            }
        }

        private void tbOutAmountHK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOutOprHK_Click(null, null);
            }
        }

        //金额只能输入数字、小数点和退格
        private void tbInApplyAmountHK_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keyChar = e.KeyChar;
            // Allowed codes are the ASCII digits, backspace and the decimal point; setting Handled
            // drops every other key, including minus and comma, while more than one point can
            // still be typed.
            if ((keyChar < 0x30 || keyChar > 0x39) && keyChar != 0x08 && keyChar != 0x2e)
            {
                e.Handled = true;
            }
        }

        private void tbOutAmountHK_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keyChar = e.KeyChar;
            if ((keyChar < 0x30 || keyChar > 0x39) && keyChar != 0x08 && keyChar != 0x2e)
            {
                e.Handled = true;
            }
        }

        //申请金额按汇率折算为入金金额
        private void tbInApplyAmountHK_TextChanged(object sender, EventArgs e)
        {
            decimal applyAmount;
            // Empty text, a leading point and anything TryParse rejects clear the converted box:
            // ".5" and "1.2.3" both give an empty result. TryParse reads the number in the current
            // culture's format.
            if (tbInApplyAmountHK.Text != "" && !tbInApplyAmountHK.Text.StartsWith(".") && decimal.TryParse(tbInApplyAmountHK.Text, out applyAmount))
            {
                if (exchangeRate != 0)
                {
                    // The applied amount is divided by the rate: 100 at a rate of 0.8 gives 125,
                    // and 100 at 1.25 gives 80. A rate of 0 skips the division and copies the
                    // amount unchanged.
                    applyAmount = applyAmount / exchangeRate;
                }
                // The result is written unrounded, so it may carry many decimal places: 100
                // divided by 0.3 shows 333.33 followed by the rest of decimal's precision.
                tbInAmountHK.Text = Convert.ToString(applyAmount);
            }
            else
            {
                tbInAmountHK.Text = "";
            }
        }

        private void btnInQueryHK_Click(object sender, EventArgs e)
        {
            // Dates become yyyyMMdd numbers, so numeric order matches calendar order and the
            // comparison below catches a start after the end; equal dates pass and query a single
            // day.
            decimal startDate = Convert.ToDecimal(dtpInStartDateHK.Value.ToString("yyyyMMdd"));
            decimal endDate = Convert.ToDecimal(dtpInEndDateHK.Value.ToString("yyyyMMdd"));
            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }
            // The in panel sends "01" and the out panel "02" to the same query method.
            PaymentQueryHK(startDate, endDate, "01");
        }

        private void btnOutQueryHK_Click(object sender, EventArgs e)
        {
            decimal startDate = Convert.ToDecimal(dtpOutStartDateHK.Value.ToString("yyyyMMdd"));
            decimal endDate = Convert.ToDecimal(dtpOutEndDateHK.Value.ToString("yyyyMMdd"));
            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }
            PaymentQueryHK(startDate, endDate, "02");
        }

        private void btnTransQueryHK_Click(object sender, EventArgs e)
        {
            decimal startDate = Convert.ToDecimal(dtpTransStartDateHK.Value.ToString("yyyyMMdd"));
            decimal endDate = Convert.ToDecimal(dtpTransEndDateHK.Value.ToString("yyyyMMdd"));
            // The combo's first column holds the direction code; its "00" entry is sent as an
            // empty direction.
            string direction = cmbTransTypeHK.GetValueToString(0);
            if (direction.Equals("00"))
            {
                direction = "";
            }
            // The date check runs after the combo is read, so a bad range stops the query whatever
            // direction is chosen.
            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }
            PaymentHistoryQueryHK(startDate, endDate, direction);
        }

        private void btnInOprHK_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure: bank name, then amount. The
            // amount checked is the converted tbInAmountHK, not the typed tbInApplyAmountHK, so an
            // applied amount that does not parse shows up here as an empty converted amount.
            if (cmbInBankNameHK.GetValueToString("bank_no_name").Equals(""))
            {
                showTip("银行名称不能为空，请重新输入！");
                return;
            }
            if (tbInAmountHK.Text.Equals(""))
            {
                showTip("入金金额不能为空，请重新输入！");
                return;
            }
            // The confirmation shows the bank name and the converted amount; nothing is sent
            // unless the user answers Yes.
            string title = "银行名称：" + cmbInBankNameHK.GetValueToString("bank_name") + "\n";
            title += "入金金额：" + tbInAmountHK.Text + "\n";
            title += "\n\n确定要入金吗？";
            if (MessageUtility.ShowTipsYesNo(title) == DialogResult.Yes)
            {
                // payMentTrade is set before the request to record which direction this operation
                // is; the deposit passes "1" and the withdrawal below passes "2".
                payMentTrade = "in";
                PaymentInOperate(cmbInBankNameHK.GetValueToString("bank_no"), cmbInBankAccountHK.GetValueToString(0), Convert.ToDecimal(tbInAmountHK.Text), "1");
            }
        }

        private void btnOutOprHK_Click(object sender, EventArgs e)
        {
            // Same flow as the deposit, reading the out-panel controls; the amount sent is the
            // typed text itself, with no rate conversion.
            if (cmbOutBnakNameHK.GetValueToString("bank_no_name").Equals(""))
            {
                showTip("银行名称不能为空，请重新输入！");
                return;
            }
            if (tbOutAmountHK.Text.Equals(""))
            {
                showTip("转账金额不能为空，请重新输入！");
                return;
            }
            string title = "银行名称：" + cmbOutBnakNameHK.GetValueToString("bank_name") + "\n";
            title += "转账金额：" + tbOutAmountHK.Text + "\n";
            title += "\n\n确定要出金吗？";
            if (MessageUtility.ShowTipsYesNo(title) == DialogResult.Yes)
            {
                payMentTrade = "out";
                PaymentInOperate(cmbOutBnakNameHK.GetValueToString("bank_no"), cmbOutBnakAccountHK.GetValueToString(0), Convert.ToDecimal(tbOutAmountHK.Text), "2");
            }
        }

        #endregion
            #region 委托后刷新

        /// <summary>
        /// 委托应答后刷新：当日可撤委托、当日委托与资金
        /// </summary>
        private void EntrustQuery()
        {
            // Run after an order reply so that the cancellable orders, today's orders and the
            // funds all reflect it.
            RevokeCancleQuery();
            RevokeQuery();
            fundQuery();
        }

        #endregion

        #region 标题栏与公告

        private sealed partial class TitleBarState
        {
            /// <summary>
            /// Filled here and read later by Apply on the UI thread, so the view and version string
            /// are fixed at the moment the call is queued.
            /// </summary>
            public aView km;
            public string SoftVersion;
        }

        /// <summary>
        /// 标题栏、顶部按钮和滚动公告在界面线程上设置
        /// </summary>
        private void addFormCaption()
        {
            TitleBarState state = new TitleBarState();
            state.km = this;
            // Passing ProductVersion through Version and back gives its dotted numeric form; a
            // string Version cannot parse throws here.
            state.SoftVersion = Convert.ToString(new Version(Application.ProductVersion));
            // BeginInvoke needs a window handle; before the handle exists or after disposal the
            // caption update is skipped entirely, not deferred.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new MethodInvoker(state.Apply));
            }
        }

        /// <summary>
        /// 顶部按钮初始图片：报价盘选中，返回不可用
        /// </summary>
        private void initImage()
        {
            setButtonPic(hsPictureBoxBJP);
            setButtonImage(btnBJPCD);
            hsPictureBoxBack.Image = Alnonex.Framework.AddIns.Properties.Resources.btn1_0;
            // Back is enabled only when there is navigation history; with an empty historyBackList
            // both back controls are disabled.
            hsPictureBoxBack.Enabled = historyBackList.Count > 0;
            btnBackCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfanhui;
            btnBackCD.Enabled = historyBackList.Count > 0;
            hsPictureBoxBJP.Image = Alnonex.Framework.AddIns.Properties.Resources.btn4_1;
            btnBJPCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newbaojia_1;
            hsPictureBoxTime.Image = Alnonex.Framework.AddIns.Properties.Resources.btn2;
            btnTimeCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfenshi;
            hsPictureBoxKLine.Image = Alnonex.Framework.AddIns.Properties.Resources.btn3;
            btnKLineCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newkxian;
        }

        /// <summary>
        /// 取滚动快讯文件（每行“标题=内容”），有公告时返回真
        /// </summary>
        private bool requestGongGao()
        {
            // A null, empty or missing path means no news and leaves the existing lists untouched.
            string filePath = GlobalData.getGongGaoFileByte(RequestNo.H5SDK_ENUM_FT_DYNAMIC_NEWS_FILE, "DYNNEWS.INI");
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
            {
                return false;
            }
            // New lists replace the old ones only after the file is found, so a failed read keeps
            // the previous ticker content.
            dicPaoMaDengTitle = new List<string>();
            dicPaoMaDengContent = new List<string>();
            // Read with the GBK code page. Each line is split at its first '=': "A=B=C" gives
            // title "A" and content "B=C". Lines with no '=' or starting with '=' (pos <= 0) are
            // skipped.
            foreach (string line in System.IO.File.ReadAllLines(filePath, System.Text.Encoding.GetEncoding("GBK")))
            {
                int pos = line.IndexOf('=');
                if (pos <= 0) continue;
                dicPaoMaDengTitle.Add(line.Substring(0, pos).Trim());
                dicPaoMaDengContent.Add(line.Substring(pos + 1).Trim());
            }
            // A file with no usable lines counts as no news.
            return dicPaoMaDengTitle.Count > 0;
        }

        /// <summary>
        /// 跑马灯文字：各公告标题依次排列；同时记下每条所占的宽度和它的内容，点击时据此找到公告
        /// </summary>
        private string paoMaDengStr()
        {
            // Rebuilt on each call from the two lists requestGongGao fills, so it must run after a
            // successful requestGongGao; the title and content lists always match in length
            // because each line adds to both.
            dicPaoMaDengInt = new Dictionary<int, string>();
            dicPaoMaDengLength = new List<float>();
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0; i < dicPaoMaDengTitle.Count; i++)
            {
                // Eight spaces separate one title from the next in the ticker and are part of each
                // item's measured width.
                string item = dicPaoMaDengTitle[i] + "        ";
                text.Append(item);
                // Key i is the item's position in the ticker, so the i-th width and the i-th
                // content belong to the same title.
                dicPaoMaDengInt[i] = dicPaoMaDengContent[i];
                // 标签只在整段文字前留一次边距，故每条不计边距；Mono 量宽时丢掉末尾空格，
                // 故在后面多量一个字符再减去它的宽度，空格才算进去
                dicPaoMaDengLength.Add(TextRenderer.MeasureText(item + "|", lbzixun.Font, System.Drawing.Size.Empty, TextFormatFlags.NoPadding).Width
                    - TextRenderer.MeasureText("|", lbzixun.Font, System.Drawing.Size.Empty, TextFormatFlags.NoPadding).Width);
            }
            return text.ToString();
        }

        #endregion

        #region 自动锁屏

        /// <summary>
        /// 记录最后一次键盘、鼠标输入的时刻
        /// </summary>
        private sealed class InputIdleFilter : IMessageFilter
        {
            /// <summary>
            /// Set at creation, so idle time counts from when the filter is installed.
            /// </summary>
            public DateTime LastInput = DateTime.Now;

            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN..WM_KEYUP, WM_MOUSEMOVE..WM_MOUSEWHEEL
                if ((m.Msg >= 0x0100 && m.Msg <= 0x0101) || (m.Msg >= 0x0200 && m.Msg <= 0x020A))
                {
                    // Key and mouse messages in those two ranges reset the idle clock; any other
                    // message leaves it alone.
                    LastInput = DateTime.Now;
                }
                // Returning false lets every message go on to its control; the filter only
                // observes.
                return false;
            }
        }

        /// <summary>
        /// Created once by startTimer and null until then; lockTimer_Tick is attached in the same
        /// step, so the tick handler never sees it null.
        /// </summary>
        private InputIdleFilter inputIdleFilter;

        /// <summary>
        /// 启动锁屏计时：无操作超过 lockTime 分钟时锁定交易界面
        /// </summary>
        private void startTimer()
        {
            // Without a handle BeginInvoke cannot post, so in that case the timer does not start
            // at all.
            if (!IsHandleCreated || IsDisposed) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // The null check makes repeated calls add nothing: the filter is registered and
                // Tick subscribed only once, while Start runs on every call. Without it each call
                // would add another filter and another Tick handler.
                if (inputIdleFilter == null)
                {
                    inputIdleFilter = new InputIdleFilter();
                    // Registered from the UI thread through BeginInvoke, since a message filter
                    // sees the messages of the thread that adds it.
                    Application.AddMessageFilter(inputIdleFilter);
                    lockTimer.Tick += lockTimer_Tick;
                }
                lockTimer.Start();
            }));
        }

        private void lockTimer_Tick(object sender, EventArgs e)
        {
            // No lock while already locked, while no account is logged in, or when lockTime is
            // zero or negative, which turns auto-lock off.
            if (isLock || GlobalData.account == "" || tradeSystemPara.lockTime <= 0) return;
            // Idle minutes are compared with lockTime: with lockTime 5 and the last input 5.2
            // minutes ago the view locks, while at 4.9 it waits. The lock happens on the first
            // tick past the limit, so it can come up to one timer interval late.
            if ((DateTime.Now - inputIdleFilter.LastInput).TotalMinutes >= tradeSystemPara.lockTime)
            {
                // Goes through the lock button's handler so an automatic lock behaves like a
                // manual one.
                btnLock_Click(null, null);
            }
        }

        /// <summary>
        /// 锁屏（等待重新输入密码）时为真
        /// </summary>
        private bool IsLogon()
        {
            return isLock;
        }

        #endregion

        #region 其他

        /// <summary>
        /// 切换账号后清空可见交易面板的输入
        /// </summary>
        private void clearVisiblePanel()
        {
            // Only panels currently shown are cleared; hidden panels keep their inputs.
            if (hsPanelBuy.Visible) clearBuyPanel();
            if (hsPanelSell.Visible) clearSellPanel();
            if (hsPanelPriceBuy.Visible) clearPriceBuyPanel();
            if (hsPanelPriceSell.Visible) clearPriceSellPanel();
            if (hsPanelHistoryOrder.Visible) clearHistoryOrderPanel();
            if (hsPanelHistoryDeal.Visible) clearHistoryDealPanel();
        }

        private void hsTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Forwards to the value-changed handler, passing null as its event args.
            hsTextBox1_ValueChanged_1(sender, null);
        }

        private void btnMin_MouseLeave(object sender, EventArgs e)
        {
            btnMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.shouqi;
        }

        /// <summary>
        /// 关闭闪电买卖窗口
        /// </summary>
        private void cw(object sender, EventArgs e)
        {
            // Raises closeFormSuccess only when something has subscribed; with no subscriber
            // nothing happens.
            if (closeFormSuccess != null)
            {
                closeFormSuccess(sender, e);
            }
        }

        private EventHandler cancelQuickTrade
        {
            // Each get makes a new delegate for cw; += and -= still match because delegates with
            // the same target and method compare equal.
            get { return cw; }
        }

        /// <summary>切换股票代码（带入交易面板）</summary>
        private EventHandler cr
        {
            // Same pattern for quote_codeChange: each get returns a new but equal delegate.
            get { return quote_codeChange; }
        }

        private const int WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// 按住标题栏拖动主窗体
        /// </summary>
        private void dragMainForm(object sender, MouseEventArgs e)
        {
            Control bar = sender as Control;
            Form mainForm = this.FindForm();
            // Dragging starts only on the left button, from a control, inside a form that is not
            // maximized; anything else returns before any handler is attached.
            if (e.Button != MouseButtons.Left || bar == null || mainForm == null || mainForm.WindowState == FormWindowState.Maximized) return;
            // Screen positions of the mouse and form are taken at press time; each move places the
            // form at its start plus the mouse's total offset, not a per-event delta.
            System.Drawing.Point start = Control.MousePosition;
            System.Drawing.Point formStart = mainForm.Location;
            MouseEventHandler move = null;
            MouseEventHandler up = null;
            move = (s, args) =>
            {
                System.Drawing.Point now = Control.MousePosition;
                // For example, press at (100, 50) with the form at (200, 100); moving the mouse to
                // (130, 70) places the form at (230, 120).
                mainForm.Location = new System.Drawing.Point(formStart.X + now.X - start.X, formStart.Y + now.Y - start.Y);
                // The new location is saved to GlobalData on every move.
                GlobalData.mainFormLocaX = mainForm.Location.X;
                GlobalData.mainFormLocaY = mainForm.Location.Y;
            };
            // The handlers remove themselves on release, so each press leaves no handlers behind;
            // the control keeps getting mouse moves while the button is held because WinForms
            // captures the mouse on press.
            up = (s, args) =>
            {
                bar.MouseMove -= move;
                bar.MouseUp -= up;
            };
            bar.MouseMove += move;
            bar.MouseUp += up;
        }

        private void hsPanel14_MouseDown(object sender, MouseEventArgs e) { dragMainForm(sender, e); }
        private void hsPanel17_MouseDown(object sender, MouseEventArgs e) { dragMainForm(sender, e); }
        private void hsFlowLayoutPanel14_MouseDown(object sender, MouseEventArgs e) { dragMainForm(sender, e); }
        private void hsFlowLayoutPanel15_MouseDown(object sender, MouseEventArgs e) { dragMainForm(sender, e); }
        private void hsLabel185_MouseDown(object sender, MouseEventArgs e) { dragMainForm(sender, e); }

        #endregion
            #region 历史委托、历史成交

        /// <summary>
        /// Delegate types matching the two update methods, for calling them on the UI thread
        /// through Invoke or BeginInvoke.
        /// </summary>
        private delegate void updateDgvHistoryOrderViewHandler(DataTable dt, int flag);
        private delegate void updateDgvHistoryDealViewHandler(DataTable dt, int flag);

        /// <summary>历史查询的账号：当前登录账号</summary>
        private string account
        {
            // Read on every use, so it follows a change of GlobalData.account without being reset.
            get { return GlobalData.account; }
        }

        /// <summary>历史查询限定的代码，空为全部</summary>
        private string moneyType = "";

        /// <summary>
        /// 历史委托（T2 查询，以前各日入库）
        /// </summary>
        private DataTable getHistoryOrderInfo(decimal startDate, decimal endDate)
        {
            // Dates are passed through in the yyyyMMdd numeric form the query buttons build.
            return tradeBizUnity.getHistoryOrderInfo(0, startDate, endDate);
        }

        private DataTable getHistoryDealInfo(decimal startDate, decimal endDate)
        {
            return tradeBizUnity.getHistoryDealInfo(0, startDate, endDate);
        }

        /// <summary>
        /// 入库记录中当日的委托
        /// </summary>
        private List<BackOrderInfo> getTodayOrderInfo(decimal startDate)
        {
            // Both bounds are today's date from the local clock, in the same yyyyMMdd numeric
            // form.
            decimal today = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));
            return tradeBizUnity.getBackOrderInfoList(0, account, today, today);
        }

        private List<BackDealInfo> getTodayDealInfo(decimal startDate)
        {
            decimal today = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));
            return tradeBizUnity.getBackDealInfoList(0, account, today, today);
        }

        /// <summary>
        /// 历史委托显示到表格；flag 为查询走过的分支，显示方式相同
        /// </summary>
        private void updateDgvHistoryOrderView(DataTable dt, int flag)
        {
            // Returns without touching anything if the view has no handle or is disposed, so
            // isInitHisTory keeps its old value in that case.
            if (!IsHandleCreated || IsDisposed) return;
            if (dt == null)
            {
                // A null table means the query failed; the message adds T2errorInfo and the grid
                // keeps its previous rows.
                sstUserInfo("查询失败！" + T2errorInfo);
            }
            else
            {
                sstUserInfo("");
                dgvHistoryOrder.DataSource = changeOrderTime(dt);
            }
            // Set to 2 after both success and failure, but not after the early return above.
            GlobalData.isInitHisTory = 2;
        }

        private void updateDgvHistoryDealView(DataTable dt, int flag)
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (dt == null)
            {
                sstUserInfo("查询失败！" + T2errorInfo);
            }
            else
            {
                sstUserInfo("");
                // flags 4 and 5: the query skipped the deals stored in DataFile, which come first
                if (flag >= 4)
                {
                    // Stored deals are read for the range shown in the deal pickers when the
                    // result is displayed, not the range the query was sent with.
                    DataTable back = tradeBizUnity.readBackInfo("backDealInfo", account, Convert.ToDecimal(dtpHistoryDealStart.Value.ToString("yyyyMMdd")), Convert.ToDecimal(dtpHistoryDealEnd.Value.ToString("yyyyMMdd")));
                    // Rows of dt are merged into the stored table, so stored rows come first; if
                    // the tables share a primary key, matching rows are updated instead of
                    // repeated.
                    back.Merge(dt);
                    dt = back;
                }
                dgvHistoryDeal.DataSource = changeHisDealTime(dt);
            }
            // As with orders, set whether or not the query succeeded.
            GlobalData.isInitHisToryDeal = 2;
        }

        #endregion
            #region 委托应答后的刷新（aView.OrderRequests.cs）

        /// <summary>行情表格中当前选中的区域与单元（选中代码输入区时应答后回到代码框）</summary>
        private int iCurSelectArea = 0;
        private int iCurSelectCell = 0;
        private bool isEnableMakeNoUse = false;
        /// <summary>最近一笔告警单的“代码,日期”</summary>
        private string codeAndDate = "";
        /// <summary>
        /// Created with the view and kept for its lifetime.
        /// </summary>
        private readonly UploadRecordStore mysqliteConnLocal = new UploadRecordStore();

        /// <summary>
        /// 已上传（已发出）的告警单记录；记下后执行后续处理
        /// </summary>
        private sealed class UploadRecordStore
        {
            private readonly List<string> records = new List<string>();

            public void AddUploadRecordExecute(string record, Action done)
            {
                // The list is locked because records may be added from more than one thread; the
                // callback runs after the lock is released, so it does not hold up other adders.
                lock (records)
                {
                    records.Add(record);
                }
                // A null callback is allowed and skipped.
                if (done != null) done();
            }
        }

        /// <summary>
        /// 闪电买卖的委托应答后：清除闪电买卖标志并关闭闪电买卖窗口
        /// </summary>
        private void dealQuickTradeFlag()
        {
            // Taken before both flags are cleared, so the window is closed only when one of them
            // was set.
            bool wasQuickTrade = isQuickTradeBuy || isQuickTradeSell;
            isQuickTradeBuy = false;
            isQuickTradeSell = false;
            if (wasQuickTrade)
            {
                cw(null, null);
            }
        }

        /// <summary>
        /// These flush buttons forward to existing refresh handlers with the same sender and args.
        /// </summary>
        private void btnOptBFllush_Click(object sender, EventArgs e) { btnPriceFresh_Click(sender, e); }
        private void btnOptSFllush_Click(object sender, EventArgs e) { btnPriceSFresh_Click(sender, e); }
        /// <summary>The agreement panels' flush after an order: the declarations of the shown panel (6S to buy against, 6B to sell against).</summary>
        private void btnAgreementBuyFlush_Click(object sender, EventArgs e) { if (hsPanelAgreementSell.Visible) btnAgreementSFresh_Click(sender, e); else btnAgreementFresh_Click(sender, e); }
        /// <summary>
        /// The remaining flush buttons all refresh everything through btnAllFresh_Click.
        /// </summary>
        private void btnNoBuyOtherFlush_Click(object sender, EventArgs e) { btnAllFresh_Click(sender, e); }
        private void btnBuyQFresh_Click(object sender, EventArgs e) { btnAllFresh_Click(sender, e); }
        private void btnSellRedundancyFresh_Click(object sender, EventArgs e) { btnAllFresh_Click(sender, e); }
        private void btnHuBaoBFllush_Click(object sender, EventArgs e) { btnAllFresh_Click(sender, e); }

        #endregion
    }
}

/*
 * Handles the keyboard and click events for the investor buy and sell tickets and the market-maker
 * ticket of aView. Each investor ticket checks the code, price, quantity and maximum, asks for
 * confirmation unless quick trade is on, looks up the market type and then sends the buy or sell
 * order query. Steps are shared across the price and quantity boxes. buyFloatnum and sellFloatnum
 * are price ticks, and buyUnit and sellUnit are lot sizes, which the sell-code handler loads once
 * six characters are typed. Arrow keys move by these steps, Leave checks lot multiples, and the
 * fraction buttons fill a share of the maximum rounded down to a lot. Return walks the fields in a
 * fixed order and submits from the last quantity box.
 */
using System;
using System.Windows.Forms;

using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Client;
using Alnonex.Framework.MVP;
using Alnonex.Framework.Quote;
using Alnonex.Framework.EvviTor;
using System.Drawing;


namespace Alnonex.Framework.AddIns
{
    public partial class aView : UIFrame.AddInPartBase
    {
		/// <summary>
		/// Return moves to the next field by sending Tab. Up and Down move the price by
		/// buyFloatnum, with Down allowed only while the value is above zero. F3 submits and Escape
		/// calls the routine that ends the submit path, but both act only when isQuickTradeBuy is
		/// set.
		/// </summary>
		private void nudInvestorBuyPrice_KeyDown(object sender, KeyEventArgs e)
		{//两值相加
			if (e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{Tab}");
			}
			else if (e.KeyCode == Keys.Up)
			{
				// Example: 10.50 with a tick of 0.01 becomes 10.51. NumericUpDown rejects a Value
				// outside Minimum..Maximum with ArgumentOutOfRangeException.
				nudInvestorBuyPrice.Value = nudInvestorBuyPrice.Value + buyFloatnum;
			}
			else if (e.KeyCode == Keys.Down && nudInvestorBuyPrice.Value > 0)
			{
				nudInvestorBuyPrice.Value = nudInvestorBuyPrice.Value - buyFloatnum; //两值相减
			}
			else if (e.KeyCode == Keys.F3)
			{
				if (isQuickTradeBuy)
				{
					btnInvestorBuy_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (isQuickTradeBuy)
				{
					cw(null, null);
				}
			}
		}

		private void nudInvestorBuyPrice_Enter(object sender, EventArgs e)
		{
			// Selecting the text on entry lets typed digits replace the whole price instead of
			// being inserted into it. A length past the end of the text is clamped.
			nudInvestorBuyPrice.Select(0, 10);
		}

		private void nudInvestorBuyAmount_Leave(object sender, EventArgs e)
		{
			// With no lot size loaded the check is skipped, which also keeps the % below from
			// dividing by zero.
			if (buyUnit == 0)
			{
				return;
			}

			// Example: with a lot of 100, an amount of 250 leaves 50 and shows the warning, while
			// 300 passes. The warning leaves the value as typed.
			if (nudInvestorBuyAmount.Value % buyUnit != 0)
			{
				showTip("买入数量必须是" + buyUnit + "的整数倍，请重新输入！");
			}
		}



		private void nudInvestorBuyAmount_KeyDown(object sender, KeyEventArgs e)
		{
			// Return submits straight from the quantity box, so this box ends the buy ticket's
			// Return chain.
			if (e.KeyCode == Keys.Return)
			{
				btnInvestorBuy_Click(null, null);
			}
			else
			{
					// Only top-row digits match D0..D9, not the numeric keypad. A hand-typed
					// quantity calls setBuyInvestorRadioButton with null, as the full-max button
					// does, instead of passing a fraction button.
					if(e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9)
						{
							setBuyInvestorRadioButton(null);
						}
			}
			
			// This second chain runs after the first for every key. Return and digits match none
			// of its branches, so only Up, Down, F3 and Escape act here. With a lot of 100, Up
			// turns 300 into 400.
			if (e.KeyCode == Keys.Up)
			{
				nudInvestorBuyAmount.Value = nudInvestorBuyAmount.Value + buyUnit;
			}
			else if (e.KeyCode == Keys.Down && nudInvestorBuyAmount.Value>0)
			{
				nudInvestorBuyAmount.Value = nudInvestorBuyAmount.Value - buyUnit; //两值相减 
			}
			else if (e.KeyCode == Keys.F3)
			{
				if (isQuickTradeBuy)
				{
					btnInvestorBuy_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (isQuickTradeBuy)
				{
					cw(null, null);
				}
			}
		}

		private void nudInvestorBuyAmount_Enter(object sender, EventArgs e)
		{
			nudInvestorBuyAmount.Focus();
			nudInvestorBuyAmount.Select(0, 10);
		}

		/// <summary>
		/// 机构投资买入委托
		/// </summary>
		private void btnInvestorBuy_Click(object sender, EventArgs e)
		{
			// The button is disabled first so a repeated click or F3 cannot start a second order
			// while this one runs. Every exit below, including each validation failure and the
			// catch, turns it back on.
			btnInvestorBuy.Enabled = false;
			if (getStockText() == "")
			{
				showTip("请输入要买入的"+AddIns_Global_View.GlobalData.productName+"代码！");
				btnInvestorBuy.Enabled = true;
				return;
			}
			if (nudInvestorBuyPrice.Value == 0)
			{
				showTip("买入价格不能为0，请重新输入！");
				btnInvestorBuy.Enabled = true;
				return;
			}

			if (nudInvestorBuyAmount.Value == 0)
			{
				showTip("买入数量不能为0，请重新输入！");
				btnInvestorBuy.Enabled = true;
				return;
			}
			// An empty max box leaves the limit at 0, so any positive amount is refused until a
			// maximum is shown. Example: max 500 with amount 600 stops here, while 500 passes.
			decimal maxResult = 0;

			if (tbInvestorBuyMax.Text != "")
			{
				maxResult = Convert.ToDecimal(tbInvestorBuyMax.Text);
			}
			if (nudInvestorBuyAmount.Value > maxResult)
			{
				showTip("买入数量不能大于最大可买，请重新输入！");
				btnInvestorBuy.Enabled = true;
				return;
			}

			try
			{
				// Without quick trade the code, name, price and amount go into a Yes/No prompt. A
				// No answer sends nothing but still falls through to the re-enable step below.
				// Quick trade skips the prompt.
				if (!isQuickTradeBuy)
				{
					string info = "买卖方向：买入\n";
					info = info + "" + AddIns_Global_View.GlobalData.productName+"代码：" + getStockText() + "\n";
					info = info + "" + AddIns_Global_View.GlobalData.productName+"名称：" + lbInvestorBuyName.Text + "\n";
					info = info + "委托价格：" + nudInvestorBuyPrice.Value + "(元)\n";
					info = info + "委托数量：" + nudInvestorBuyAmount.Value + "\n";
					info = info + "\n\n确定要发出委托吗？";
					if (MessageUtility.ShowTipsYesNo(info) == DialogResult.Yes)
					{
						// An empty market type means the per-code lookup failed, so the order
						// query is not sent.
						string otcexchType = getOtcexchType(getStockText());
						if (otcexchType == "")
						{
							sstUserInfo("该"+AddIns_Global_View.GlobalData.productName+"权益市场查询失败！");
							btnInvestorBuy.Enabled = true;
							return;
						}
						buyInvestorQuery(otcexchType);
					}
				}
				else
				{
					string otcexchType = getOtcexchType(getStockText());
					if (otcexchType == "")
					{
						sstUserInfo("该"+AddIns_Global_View.GlobalData.productName+"权益市场查询失败！");
						btnInvestorBuy.Enabled = true;
						return;
					}
					buyInvestorQuery(otcexchType);
				}

				// Reached after sending, after a No answer or in quick mode. An exception from the
				// lookup or the order query goes to the catch instead.
				btnInvestorBuy.Enabled = true;
				cw(null, null);
			}
			catch (Exception)
			{
				// The catch picks a status-line notice when Connected is false and a retry tip
				// otherwise. The exception object itself is not kept.
				if (!T2.Connected)
				{
					sstUserInfo("交易通讯断开，请重新连接！");
				}
				else
				{
					showTip("买入委托失败，请重试！");
				}
				btnInvestorBuy.Enabled = true;
			}
		}

		private void tbInvestorSellCode_TextChanged(object sender, EventArgs e)
		{
			// Six characters count as a complete code. It is checked, then the name, lot size and
			// price tick are loaded, with every lookup using getStockText().
			if (tbInvestorSellCode.Text.Length == 6)
			{
                // A code that fails isLegelStockNo only shows a tip and returns. The text stays in
                // the box and no lookup runs.
                if (!isLegelStockNo(tbInvestorSellCode.Text))
				{
					showTip("该代码没有普通交易权限，请重新输入！");
					return;
				}
				// The sell button is disabled before the lookups start, and this handler does not
				// turn it back on.
				btnInvestorSell.Enabled = false;
				initSCOtherInfoBuy(getStockText(), "investorSell");
				getCCAmount(getStockText());
				reInitCodeInfo();
				lbInvestorSellName.Text = AddIns_Global_View.tradeBizUnity.getOtcName(getStockText());
				// sellUnit holds the lot size, not a price. It becomes the step for the quantity
				// box, and Leave checks that the quantity is a multiple of it.
				sellUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(getStockText());
				nudInvestorSellAmount.Increment = sellUnit;
				// sellFloatnum is the price tick. Besides the box step, the Up and Down handlers
				// of the investor and maker sell price boxes add it.
				sellFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(getStockText());
				nudInvestorSellPrice.Increment = sellFloatnum;
			}

			// One to five characters open a pop-up code keyboard seeded with the partial text. A
			// first character outside ASCII letters and digits clears the box instead, which
			// re-enters this handler with empty text that matches neither branch.
			if (tbInvestorSellCode.Text.Length > 0 && tbInvestorSellCode.Text.Length < 6)
			{
				char first = tbInvestorSellCode.Text.ToCharArray()[0];
				if ((first >= '0' && first <= '9') || (first >= 'A' && first <= 'Z') || (first >= 'a' && first <= 'z'))
				{
					var ckf = new KeyBoardForm(tbInvestorSellCode.Text);
					// Removing each handler before adding it keeps at most one subscription per
					// handler.
					ckf.keyBoardSendCode -= keyBoradSelect_TextChanged2;
					ckf.keyBoardSendCode += keyBoradSelect_TextChanged2;
					// TimeKLineQuoteVisible decides who receives keyBoardSendCodeToBJP. At 0 it is
					// this view, and at 1 or 2 it is keyBoradSelect_codeTime or
					// keyBoradSelect_codeKLine of ucQuoteEx1. Any other value attaches no handler
					// here.
					if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 0)
					{
						ckf.keyBoardSendCodeToBJP -= keyBoradSelect_codeBJP;
						ckf.keyBoardSendCodeToBJP += keyBoradSelect_codeBJP;
					}
					else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 1)
					{
						ckf.keyBoardSendCodeToBJP -= ucQuoteEx1.keyBoradSelect_codeTime;
						ckf.keyBoardSendCodeToBJP += ucQuoteEx1.keyBoradSelect_codeTime;
					}
					else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 2)
					{
						ckf.keyBoardSendCodeToBJP -= ucQuoteEx1.keyBoradSelect_codeKLine;
						ckf.keyBoardSendCodeToBJP += ucQuoteEx1.keyBoradSelect_codeKLine;
					}

					// Manual start position is needed for Location to be used. The point comes
					// from this control's size, not its screen position. Example: Width 1000 and
					// Height 600 give x = 769 / 2 + 73 = 457, with integer division dropping the
					// half, and y = 351 / 2 + 30 = 205.
					ckf.StartPosition = FormStartPosition.Manual;
					ckf.Size = new Size(140, 197);

					Point p = new Point(Convert.ToInt32(((Width - 231) / 2) + 73), Convert.ToInt32((Height - 249) / 2) + 30);
					ckf.Location = p;
					ckf.Show();
				}
				else
				{
					tbInvestorSellCode.Text = "";
				}

			}
		}




		private void keyBoradSelect_TextChanged2(object sender, EventArgs e)
		{
			// The keyboard form reports through sender. Null clears the code, and a string becomes
			// the code; a six-character string re-runs tbInvestorSellCode_TextChanged, which loads
			// it. Other sender types are ignored.
			if (sender == null)
			{
				tbInvestorSellCode.Text = "";
			}
			else if (sender is string)
			{
				string number = (string)sender;
				tbInvestorSellCode.Text = number;

			}
		}





		private void tbInvestorSellCode_KeyDown(object sender, KeyEventArgs e)
		{
			// Return tabs on. F3 and Escape act only when isQuickTradeSell is set.
			if (e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{Tab}");
			}
			else if (e.KeyCode == Keys.F3)
			{
				if (isQuickTradeSell)
				{
					btnInvestorSell_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (isQuickTradeSell)
				{
					cw(null, null);
				}
			}
		}

		/// <summary>
		/// This mirrors the buy price keys, using sellFloatnum and isQuickTradeSell.
		/// </summary>
		private void nudInvestorSellPrice_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{Tab}");
			}
			else if (e.KeyCode == Keys.Up)
			{
				nudInvestorSellPrice.Value = nudInvestorSellPrice.Value + sellFloatnum;
			}
			else if (e.KeyCode == Keys.Down && nudInvestorSellPrice.Value>0)
			{
				nudInvestorSellPrice.Value = nudInvestorSellPrice.Value - sellFloatnum; //两值相减
			}
			else if (e.KeyCode == Keys.F3)
			{
				if (isQuickTradeSell)
				{
					btnInvestorSell_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (isQuickTradeSell)
				{
					cw(null, null);
				}
			}
		}

		private void nudInvestorSellPrice_Enter(object sender, EventArgs e)
		{
			nudInvestorSellPrice.Select(0, 10);
		}

		private void nudInvestorSellAmount_Leave(object sender, EventArgs e)
		{
			if (sellUnit == 0)
			{
				return;
			}

			if (nudInvestorSellAmount.Value % sellUnit != 0)
			{
				showTip("卖出数量必须是" + sellUnit + "的整数倍，请重新输入！");
				return;
			}

			// Unlike the buy check, leaving the sell quantity also compares it with the maximum,
			// and an empty max counts as 0. Each warning returns without changing the value.
			decimal maxResult = 0;
			if (tbInvestorSellMax.Text != "")
			{
				maxResult = Convert.ToDecimal(tbInvestorSellMax.Text);
			}
			if (nudInvestorSellAmount.Value > maxResult)
			{
				showTip("卖出数量必须小于等于最大可卖，请重新输入！");
				return;
			}

		}



		private void nudInvestorSellAmount_KeyDown(object sender, KeyEventArgs e)
		{
			
			
			// Return submits the sell order. The later chain has no Return branch, so nothing else
			// runs for that key.
			if (e.KeyCode == Keys.Return)
			{
				btnInvestorSell_Click(null, null);
			}
			else
			{
				// As on the buy side, top-row digits pass null to setSellInvestorRadioButton.
				if(e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9)
					{
						setSellInvestorRadioButton(null);
					}
			}
			
			
			if (e.KeyCode == Keys.Up)
			{
				nudInvestorSellAmount.Value = nudInvestorSellAmount.Value + sellUnit;
			}
			else if (e.KeyCode == Keys.Down && nudInvestorSellAmount.Value>0)
			{
				nudInvestorSellAmount.Value = nudInvestorSellAmount.Value - sellUnit; //两值相减
			}
			else if (e.KeyCode == Keys.F3)
			{
				if (isQuickTradeSell)
				{
					btnInvestorSell_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (isQuickTradeSell)
				{
					cw(null, null);
				}
			}
		}

		private void nudInvestorSellAmount_Enter(object sender, EventArgs e)
		{
			nudInvestorSellAmount.Focus();
			nudInvestorSellAmount.Select(0, 10);
		}

		/// <summary>
		/// 机构投资卖出委托
		/// </summary>
		private void btnInvestorSell_Click(object sender, EventArgs e)
		{
			// Same validation order and disable/re-enable rule as the buy ticket, using the sell
			// boxes, tbInvestorSellMax and SellInvestorOprQuery.
			btnInvestorSell.Enabled = false;
			if (getStockText() == "")
			{
				showTip("请输入要卖出的"+AddIns_Global_View.GlobalData.productName+"代码！");
				btnInvestorSell.Enabled = true;
				return;
			}
			if (nudInvestorSellPrice.Value == 0)
			{
				showTip("卖出价格不能为0，请重新输入！");
				btnInvestorSell.Enabled = true;
				return;
			}

			if (nudInvestorSellAmount.Value == 0)
			{
				showTip("卖出数量不能为0，请重新输入！");
				btnInvestorSell.Enabled = true;
				return;
			}
			decimal maxResult = 0;

			if (tbInvestorSellMax.Text != "")
			{
				maxResult = Convert.ToDecimal(tbInvestorSellMax.Text);
			}
			if (nudInvestorSellAmount.Value > maxResult)
			{
				showTip("卖出数量不能大于最大可卖，请重新输入！");
				btnInvestorSell.Enabled = true;
				return;
			}

			try
			{
				if (!isQuickTradeSell)
				{
					string info = "买卖方向：卖出\n";
					info = info + "" + AddIns_Global_View.GlobalData.productName+"代码：" + getStockText() + "\n";
					info = info + "" + AddIns_Global_View.GlobalData.productName+"名称：" + lbInvestorSellName.Text + "\n";
					info = info + "委托价格：" + nudInvestorSellPrice.Value + "(元)\n";
					info = info + "委托数量：" + nudInvestorSellAmount.Value + "\n";
					info = info + "\n\n确定要发出委托吗？";

					if (MessageUtility.ShowTipsYesNo(info) == DialogResult.Yes)
					{
						string otcexchType = getOtcexchType(getStockText());
						if (otcexchType == "")
						{
							sstUserInfo("该"+AddIns_Global_View.GlobalData.productName+"权益市场查询失败！");
							btnInvestorSell.Enabled = true;
							return;
						}
						SellInvestorOprQuery(otcexchType);
					}
				}
				else
				{
					string otcexchType = getOtcexchType(getStockText());
					if (otcexchType == "")
					{
						sstUserInfo("该"+AddIns_Global_View.GlobalData.productName+"权益市场查询失败！");
						btnInvestorSell.Enabled = true;
						return;
					}
					SellInvestorOprQuery(otcexchType);
				}

				btnInvestorSell.Enabled = true;
				cw(null, null);
			}
			catch (Exception)
			{
				if (!T2.Connected)
				{
					sstUserInfo("交易通讯断开，请重新连接！");
				}
				else
				{
					showTip("卖出委托失败，请重试！");
				}
				btnInvestorSell.Enabled = true;
			}
		}


		private void hsRadioButton16_Click(object sender, EventArgs e)
		{
			setSellInvestorRadioButton(hsRadioButton16);
			nudInvestorSellAmount.Clear();
			if (tbInvestorSellMax.Text != "")
			{
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorSellMax.Text) / 2;
                // Rounds down to a whole multiple of sellUnit, the lot size read when the sell code
                // was set. Example: max 1050 / 2 = 525,
                // and with a lot of 100 that gives 525 - 25 = 500. If sellUnit is 0, the %
                // operator on decimal throws DivideByZeroException.
                nudInvestorSellAmount.Value = (fractionOfMax - fractionOfMax % sellUnit);
			}
			
		}

		private void hsRadioButton15_Click(object sender, EventArgs e)
		{
			setSellInvestorRadioButton(hsRadioButton15);
			nudInvestorSellAmount.Clear();
			if (tbInvestorSellMax.Text != "")
			{
                // Third: 1000 / 3 = 333.33…, less its remainder 33.33… for a lot of 100, gives
                // 300.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorSellMax.Text) / 3;
                nudInvestorSellAmount.Value = (fractionOfMax - fractionOfMax % sellUnit);
			}
		}

		private void hsRadioButton14_Click(object sender, EventArgs e)
		{
			setSellInvestorRadioButton(hsRadioButton14);
			nudInvestorSellAmount.Clear();
			if (tbInvestorSellMax.Text != "")
			{
                // Quarter: 1000 / 4 = 250 rounds down to 200 with a lot of 100.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorSellMax.Text) / 4;
                nudInvestorSellAmount.Value = (fractionOfMax - fractionOfMax % sellUnit);
			}
		}

		private void hsRadioButton13_Click(object sender, EventArgs e)
		{
			setSellInvestorRadioButton(hsRadioButton13);
			nudInvestorSellAmount.Clear();
			if (tbInvestorSellMax.Text != "")
			{
                // Fifth: 1000 / 5 = 200 is already a multiple of 100 and stays 200.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorSellMax.Text) / 5;
                nudInvestorSellAmount.Value = (fractionOfMax - fractionOfMax % sellUnit);
			}
		}

		private void hsButton7_Click(object sender, EventArgs e)
		{
			setSellInvestorRadioButton(null);
			nudInvestorSellAmount.Clear();
			if (tbInvestorSellMax.Text != "")
			{
                // The whole maximum is rounded down to a lot, so 1050 with a lot of 100 fills
                // 1000. Null is passed because no fraction button applies.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorSellMax.Text);
                nudInvestorSellAmount.Value = (fractionOfMax - fractionOfMax % sellUnit);
			}
		}

		private void hsButton6_Click(object sender, EventArgs e)
		{
			setBuyInvestorRadioButton(null);
			nudInvestorBuyAmount.Clear();
			if (tbInvestorBuyMax.Text != "")
			{
                // Buy counterpart of the full-max button, using tbInvestorBuyMax and buyUnit. A
                // buyUnit of 0 makes % throw, as on the sell side.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorBuyMax.Text);
                nudInvestorBuyAmount.Value = (fractionOfMax - fractionOfMax % buyUnit);
			}
		}

		private void hsRadioButton12_Click(object sender, EventArgs e)
		{
			setBuyInvestorRadioButton(hsRadioButton12);
			nudInvestorBuyAmount.Clear();
			if (tbInvestorBuyMax.Text != "")
			{
                // The buy half, third, quarter and fifth buttons follow the sell ones, with
                // tbInvestorBuyMax and buyUnit.
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorBuyMax.Text) / 2;
                nudInvestorBuyAmount.Value = (fractionOfMax - fractionOfMax % buyUnit);
			}
		}

		private void hsRadioButton11_Click(object sender, EventArgs e)
		{
			setBuyInvestorRadioButton(hsRadioButton11);
			nudInvestorBuyAmount.Clear();
			if (tbInvestorBuyMax.Text != "")
			{
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorBuyMax.Text) / 3;
                nudInvestorBuyAmount.Value = (fractionOfMax - fractionOfMax % buyUnit);
			}
		}

		private void hsRadioButton10_Click(object sender, EventArgs e)
		{
			setBuyInvestorRadioButton(hsRadioButton10);
			nudInvestorBuyAmount.Clear();
			if (tbInvestorBuyMax.Text != "")
			{
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorBuyMax.Text) / 4;
                nudInvestorBuyAmount.Value = (fractionOfMax - fractionOfMax % buyUnit);
			}
		}

		private void hsRadioButton9_Click(object sender, EventArgs e)
		{
			setBuyInvestorRadioButton(hsRadioButton9);
			nudInvestorBuyAmount.Clear();
			if (tbInvestorBuyMax.Text != "")
			{
                decimal fractionOfMax = Convert.ToDecimal(tbInvestorBuyMax.Text) / 5;
                nudInvestorBuyAmount.Value = (fractionOfMax - fractionOfMax % buyUnit);
			}
		}

		/// <summary>
		/// Left empty, so typing a maker code starts no lookup here.
		/// </summary>
		private void tbMakerCode_TextChanged(object sender, EventArgs e)
		{

		}

		private void tbMakerCode_KeyDown(object sender, KeyEventArgs e)
		{
			// Return starts the maker chain: buy price, sell price, buy amount and sell amount,
			// then submit. From the code box it only selects the buy price text.
			if (e.KeyCode == Keys.Return)
			{
				nudMakerBuyPrice_Enter(null, null);
			}
		}

		private void nudMakerBuyPrice_ValueChanged(object sender, EventArgs e)
		{
			try
			{

				// A zero price returns at once, so a cleared box or the initial zero sends no
				// query.
				if (nudMakerBuyPrice.Value==0)
				{
					return;
				}

				if (nudMakerBuyPrice.Value != 0 &&  getStockText() != "")
				{
					// btnMakerSingle is disabled before the buy-side account query for this price
					// and is not re-enabled here. Every value change that has a code present sends
					// a new query, including an Up or Down step.
					btnMakerSingle.Enabled = false;

					buyAccountQuery("TB0", nudMakerBuyPrice.Value);
				}
			}
			catch (Exception)
			{
				// Only a false Connected produces a message. Other exceptions are dropped without
				// notice.
				if (!T2.Connected)
				{
					sstUserInfo("交易通讯断开，请重新连接！");
				}
			}
		}

		private void nudMakerBuyPrice_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Focus is set before the Enter handler is called directly, and that handler then
				// selects the text.
				nudMakerSellPrice.Focus();
				nudMakerSellPrice_Enter(null, null);
			}
			else if (e.KeyCode == Keys.Up)
			{
				nudMakerBuyPrice.Value = nudMakerBuyPrice.Value + buyFloatnum;
			}
			else if (e.KeyCode == Keys.Down && nudMakerBuyPrice.Value > 0)
			{
				nudMakerBuyPrice.Value = nudMakerBuyPrice.Value - buyFloatnum; //两值相减
			}
		}

		private void nudMakerBuyPrice_Enter(object sender, EventArgs e)
		{
			nudMakerBuyPrice.Select(0, 10);
		}

		private void nudMakerSellPrice_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				nudMakerBuyAmount.Focus();
				nudMakerBuyAmount_Enter(null, null);
			}
			else if (e.KeyCode == Keys.Up)
			{
				// The maker sell steps read sellFloatnum and sellUnit, which this file assigns
				// only in tbInvestorSellCode_TextChanged. They therefore follow the last code
				// loaded there.
				nudMakerSellPrice.Value = nudMakerSellPrice.Value + sellFloatnum;
			}
			else if (e.KeyCode == Keys.Down && nudMakerSellPrice.Value > 0)
			{
				nudMakerSellPrice.Value = nudMakerSellPrice.Value - sellFloatnum; //两值相减
			}
		}

		private void nudMakerSellPrice_Enter(object sender, EventArgs e)
		{
			nudMakerSellPrice.Focus();
			nudMakerSellPrice.Select(0, 10);
		}

		private void nudMakerBuyAmount_Leave(object sender, EventArgs e)
		{
			if (buyUnit == 0)
			{
				return;
			}

			if (nudMakerBuyAmount.Value % buyUnit != 0)
			{
				showTip("买入数量必须是" + buyUnit + "的整数倍，请重新输入！");
			}
		}

		private void nudMakerBuyAmount_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				nudMakerPriceAmount.Focus();
				nudMakerPriceAmount_Enter(null, null);
			}
			else if (e.KeyCode == Keys.Up)
			{
				nudMakerBuyAmount.Value = nudMakerBuyAmount.Value + buyUnit;
			}
			else if (e.KeyCode == Keys.Down && nudMakerBuyAmount.Value > 0)
			{
				nudMakerBuyAmount.Value = nudMakerBuyAmount.Value - buyUnit; //两值相减 
			}
		}

		private void nudMakerBuyAmount_Enter(object sender, EventArgs e)
		{
			nudMakerBuyAmount.Focus();
			nudMakerBuyAmount.Select(0, 10);
		}

		private void nudMakerPriceAmount_Leave(object sender, EventArgs e)//卖出做市
		{
			// nudMakerPriceAmount holds the maker sell quantity, so its lot check and arrow steps
			// use sellUnit, not buyUnit.
			if (sellUnit == 0)
			{
				return;
			}

			if (nudMakerPriceAmount.Value % sellUnit != 0)
			{
				showTip("卖出数量必须是" + sellUnit + "的整数倍，请重新输入！");
			}
		}

		private void nudMakerPriceAmount_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Return on the last maker field submits through btnMakerSingle_Click.
				btnMakerSingle_Click(null, null);
			}
			else if (e.KeyCode == Keys.Up)
			{
				nudMakerPriceAmount.Value = nudMakerPriceAmount.Value + sellUnit;
			}
			else if (e.KeyCode == Keys.Down && nudMakerPriceAmount.Value > 0)
			{
				nudMakerPriceAmount.Value = nudMakerPriceAmount.Value - sellUnit; //两值相减 
			}
		}

		private void nudMakerPriceAmount_Enter(object sender, EventArgs e)
		{
			nudMakerPriceAmount.Focus();
			nudMakerPriceAmount.Select(0, 10);
		}


    }
}

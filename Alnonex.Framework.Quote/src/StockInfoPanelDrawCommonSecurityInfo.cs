/*
 * Paints a security's quote summary into a given rectangle as ten equal-height rows, each holding
 * two label/value pairs. The labels come from tradeBizUnity.getQuoteInfoName, and the values come
 * from fields of this StockInfoPanel. Missing values show as a dash. Prices are coloured by
 * comparing them with preClosePrice, and large quantities are scaled with 万, 亿 or 千亿 suffixes. One
 * method does all the drawing by moving a shared cursor (_tmpLeft, _tmpTop) across and down. Each
 * pair depends on where the previous step left that cursor, so the steps must keep their order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Xml.Serialization;

using AddIns_Global_View;
using Alnonex.Framework.Quote.StockInfo;
namespace Alnonex.Framework.Quote
{
	/// <summary>
	/// StockInfoPanel - 行情个股主控件
	/// </summary>
	public partial class StockInfoPanel : ContainerControl
	{
		/// <summary>
		/// Draws the ten rows with the supplied Graphics, using contentFont for labels and
		/// boldNumberFont for values. Each row has four steps. The left label is drawn at the
		/// rectangle's Left. The left value is right-aligned so it ends at the horizontal midpoint.
		/// The right label starts at that midpoint. The right value is right-aligned so it ends at
		/// the rectangle's Right. Before the next row, _tmpLeft goes back to Left and _tmpTop moves
		/// down one row height.
		/// </summary>
		private void DrawCommonSecurityInfo(Graphics graphics, Rectangle _targetRectangle)
		{
			SizeF sizeTemp = new SizeF();
			// Creates GlobalData.dicDrawRectangle if it is still null, so the dictionary exists
			// once this method has run.
			if (GlobalData.dicDrawRectangle == null)
			{
				GlobalData.dicDrawRectangle = new Dictionary<RectangleF, string>();
			}

			String tmpString = string.Empty;
			// The first row starts 2 pixels below the top. Ten rows of Height/10 each therefore
			// end 2 pixels past the rectangle's bottom edge.
			float _tmpTop = _targetRectangle.Top+2;
			float _tmpLeft = _targetRectangle.Left;
			// Every row gets the same height, one tenth of the target height. For a target 200
			// pixels high, each row is 20 pixels.
			float _tmpHeightPerRow = Convert.ToSingle(_targetRectangle.Height) / 10.0f;

			// The upper-cased code type is passed to StockConstInfo.FormatDigitNumber for every
			// price on this panel, so all prices are formatted the same way for this security.
			String _codeType = Convert.ToString(this.correspondingStockCodeInfo.CodeType).ToUpper();
			String _code = Convert.ToString(this.correspondingStockCodeInfo.StockID);
			tmpString = tradeBizUnity.getQuoteInfoName("ZUIXINItemNameInfo");
			
			// Text is measured before it is drawn so it can be centred vertically in its row: top
			// + (rowHeight - textHeight) / 2. For a 20-pixel row and 14-pixel text, the text
			// starts 3 pixels below the row top.
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			// Moves the cursor to the midpoint. The left value is drawn ending here, because its x
			// is _tmpLeft minus the text width.
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// decimal.MinValue and 0 both mean there is no price. A dash is drawn in the neutral
			// brush instead of a number.
			if (this.lastestPrice == decimal.MinValue || this.lastestPrice == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.lastestPrice);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				// Sets the colour rule used for prices throughout the panel. Above the previous
				// close uses solidBrush8, equal uses solidBrush5, and below uses solidBrush9. For
				// example, a latest price of 10.50 against a close of 10.00 is drawn with
				// solidBrush8.
				if (this.lastestPrice > this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.lastestPrice == this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			// Builds a box around the value just drawn, 1 pixel larger on every side. It uses
			// sizeTemp from the value's measurement, so it must be computed before sizeTemp is
			// reused for the next label.
			RectangleF rec1 = new RectangleF(new PointF(_tmpLeft - sizeTemp.Width - 1, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2 - 1), new SizeF(sizeTemp.Width + 2, sizeTemp.Height + 2));
			tmpString = tradeBizUnity.getQuoteInfoName("JUNJIAItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			// The right-hand label starts exactly at the midpoint, right after the left value
			// ends.
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			// The cursor jumps to the right edge so the right value can be right-aligned against
			// it.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// The average price wavg follows the same missing-value and colour rules as the latest
			// price.
			if (this.wavg == decimal.MinValue || this.wavg == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.wavg);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				if (this.wavg > this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.wavg == this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			RectangleF rec2 = new RectangleF(new PointF(_tmpLeft - sizeTemp.Width - 1, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2 - 1), new SizeF(sizeTemp.Width + 2, sizeTemp.Height + 2));

			// Starts row two: the cursor moves down one row and back to the left edge.
			_tmpTop += _tmpHeightPerRow;	
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			tmpString = tradeBizUnity.getQuoteInfoName("ZHANGDIEItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// A dash is drawn only when there is no quote at all: buypx, lastestPrice and sellpx
			// are all at or below zero and chg is missing. If any price exists, chg is shown even
			// when it is zero.
			if (this.buypx <= 0 && this.lastestPrice <= 0 && this.sellpx <= 0 && (this.chg == decimal.MinValue || this.chg == 0))
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.chg);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);

				// The colour of the change comes from lastestPrice compared with preClosePrice,
				// not from the sign of chg.
				if (this.lastestPrice > this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.lastestPrice == this.preClosePrice)
						graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
						graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
		
			

			}
			
			tmpString = tradeBizUnity.getQuoteInfoName("KAIPANItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// The opening price uses the usual rules: a dash when it is missing, otherwise
			// coloured against the previous close.
			if (this.openPrice == decimal.MinValue || this.openPrice == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.openPrice);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				if (this.openPrice > this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.openPrice == this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			// Padded box around the opening price, computed like the others from the last measured
			// value text.
			RectangleF rec3 = new RectangleF(new PointF(_tmpLeft - sizeTemp.Width - 1, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2 - 1), new SizeF(sizeTemp.Width + 2, sizeTemp.Height + 2));

			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;			
			tmpString = tradeBizUnity.getQuoteInfoName("ZHANGFUItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			// This uses integer division on the width. An odd width such as 301 moves the cursor
			// by 150 rather than 150.5, unlike the rows that convert to float first.
			_tmpLeft += _targetRectangle.Width / 2;
			// The percentage change depends on a previous close, so a missing preClosePrice shows
			// a dash whatever chgPct holds.
			if (this.preClosePrice == decimal.MinValue || this.preClosePrice == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				
				// chgPct is shown with its default decimal ToString plus a percent sign. It is not
				// passed through FormatDigitNumber, so how many decimals appear depends on the
				// stored value.
				tmpString = chgPct.ToString()+"%";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				// Only a strictly positive percentage gets solidBrush8. Zero and negative values
				// take the else branch, so a zero change with live quotes is drawn with
				// solidBrush9, not solidBrush5.
				if (this.chgPct > 0)
				{
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				}
				else
				{
					// Falls back to a dash when there is no bid, no ask, no latest price and no
					// percentage. This avoids showing 0% for a security without quotes.
					if (this.buypx == 0 && this.sellpx == 0 && (this.lastestPrice == 0 || this.lastestPrice == decimal.MinValue) && (this.chgPct == decimal.MinValue || this.chgPct == 0))
					{
						tmpString = "—";
						sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
						graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
					}
					else
					{
						graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
					}
				}
			}
			// The day's high follows the same missing-value and colour rules as the other prices.
			tmpString = tradeBizUnity.getQuoteInfoName("ZUIGAOItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			if (this.highPrice == decimal.MinValue || this.highPrice == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.highPrice);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				if (this.highPrice > this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.highPrice == this.preClosePrice)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			// Padded box around the high price, taken from the high price's measured size.
			RectangleF rec4 = new RectangleF(new PointF(_tmpLeft - sizeTemp.Width - 1, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2 - 1), new SizeF(sizeTemp.Width + 2, sizeTemp.Height + 2));

			// Starts row four: total volume on the left, low price on the right.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;			
			tmpString = tradeBizUnity.getQuoteInfoName("ZONGLIANGItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			if (this.vol == decimal.MinValue || this.vol == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Total volume is written with plain decimal ToString, without scaling, and always
				// in the neutral brush.
				tmpString = System.Convert.ToString(this.vol);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			tmpString = tradeBizUnity.getQuoteInfoName("ZUIDIItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			// An int is assigned to the float cursor here. The value is the same as the
			// Convert.ToSingle form used elsewhere.
			_tmpLeft = _targetRectangle.Right;			
			if (this.lowPrice == decimal.MinValue || this.lowPrice == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.lowPrice);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				// The day's low is coloured against the previous close, like the other prices.
				if (this.lowPrice > this.preClosePrice)
				{
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				}
				else if (this.lowPrice == this.preClosePrice)
				{
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				}
				else
				{
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				}
			}
			// Padded box around the low price, taken from the last measured value.
			RectangleF rec5 = new RectangleF(new PointF(_tmpLeft - sizeTemp.Width - 1, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2 - 1), new SizeF(sizeTemp.Width + 2, sizeTemp.Height + 2));
			
			// Starts row five: last-trade volume and volume ratio.
			_tmpLeft = _targetRectangle.Left;
			_tmpTop += _tmpHeightPerRow;
			tmpString = tradeBizUnity.getQuoteInfoName("XIANLIANGItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// Only zero counts as missing here. decimal.MinValue is not checked, unlike most other
			// fields.
			if (this.lastvol == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// The decimal goes through double and then to int. Convert.ToInt32(double) rounds
				// half to even, so 122.5 becomes 122 and 123.5 becomes 124. Values outside the int
				// range make Convert throw OverflowException.
				tmpString = Convert.ToString(Convert.ToInt32(Convert.ToDouble(this.lastvol)));
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			tmpString = tradeBizUnity.getQuoteInfoName("LIANGBIItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// A volume ratio that is missing or zero shows a dash.
			if (this.volumeRation == decimal.MinValue || this.volumeRation == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// The ratio is always shown with two decimals. For example, 1.234 shows as 1.23.
				tmpString = string.Format("{0:0.00}", this.volumeRation);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				// The ratio is coloured against 1 instead of the previous close. Above 1 uses
				// solidBrush8, exactly 1 uses solidBrush5, and below uses solidBrush9.
				if (this.volumeRation > 1)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else if (this.volumeRation == 1)
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush5, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
				else
					graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			// Starts row six: traded amount and turnover ratio.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;			
			tmpString = tradeBizUnity.getQuoteInfoName("ZONGEItemNameInfo");
			
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;

			// Only zero gives a dash for the traded amount.
			if (this.totalTradedAmount == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Scales by size. Below 100,000, the raw value is shown with two decimals. Below
				// 100,000,000, it is divided by 10,000 and given 万. Anything larger is divided by
				// 100,000,000 and given 亿. For example, 3,456,789 shows as 345.68万 and 250,000,000
				// as 2.50亿. The thresholds come from Math.Pow in double and are converted to
				// decimal, which is exact for these powers of ten.
				if (this.totalTradedAmount < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0.00}", this.totalTradedAmount);
				else if (this.totalTradedAmount < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.totalTradedAmount / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else
					tmpString = string.Format("{0:0.00}", this.totalTradedAmount / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				// The scaled amount is measured after it is formatted, so its width includes the
				// suffix when right-aligning.
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			tmpString = tradeBizUnity.getQuoteInfoName("HUANSHOUItemNameInfo");
		
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// Turnover ratio uses solidBrush11 for both the dash and the value, so it is never
			// coloured by direction.
			if (this.turnoverRatio == 0 || this.turnoverRatio == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush11, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Turnover is shown as its default decimal text followed by a percent sign.
				tmpString = System.Convert.ToString(this.turnoverRatio) + "%";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush11, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			// Starts row seven. A separator line is drawn first, just above the outer and inner
			// volume row.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;
			// The line is drawn 2 pixels above the new row top. It ends at an x equal to the
			// rectangle's Width, which is the right edge only when Left is zero.
			graphics.DrawLine(this.pen1, new PointF(_tmpLeft, _tmpTop - 2), new PointF(Convert.ToSingle(_targetRectangle.Width), _tmpTop - 2));

			tmpString = tradeBizUnity.getQuoteInfoName("WAIPANItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// Outer volume that is zero or decimal.MinValue shows as a dash.
			if (this.outvol == 0 || this.outvol == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Uses the same 万/亿 thresholds as the traded amount. Values below 100,000 are
				// shown as whole numbers ("{0:0}") rather than with two decimals, so 98,765.4
				// shows as 98765.
				if (this.outvol < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0}", this.outvol);
				else if (this.outvol < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.outvol / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else
					tmpString = string.Format("{0:0.00}", this.outvol / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				// Outer volume is always drawn with solidBrush8 and inner volume with solidBrush9,
				// whatever the price direction.
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			tmpString = tradeBizUnity.getQuoteInfoName("NEIPANItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// Inner volume is handled like outer volume: dash when missing, then the same scaling.
			if (this.invol == 0 || this.invol == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// The same three-tier scaling as outer volume. For example, 1,234,567 shows as
				// 123.46万.
				if (this.invol < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0}", this.invol);
				else if (this.invol < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.invol / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else
					tmpString = string.Format("{0:0.00}", this.invol / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			// Starts row eight: the upper and lower price limits.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;			
			tmpString = tradeBizUnity.getQuoteInfoName("ZHANGTINGItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// The upper limit shows a dash when missing. Otherwise it is formatted like a price
			// and always drawn with solidBrush8.
			if (this.highLimit == decimal.MinValue || this.highLimit == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.highLimit);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			tmpString = tradeBizUnity.getQuoteInfoName("DIETINGItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// The lower limit mirrors the upper limit but is always drawn with solidBrush9.
			if (this.lowLimit == decimal.MinValue || this.lowLimit == 0)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				tmpString = StockConstInfo.FormatDigitNumber(_codeType, this.lowLimit);
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush9, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			// Starts row nine. A second separator is drawn above the share-capital rows, placed
			// the same way as the first.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;
			graphics.DrawLine(this.pen1, new PointF(_tmpLeft, _tmpTop - 2), new PointF(Convert.ToSingle(_targetRectangle.Width), _tmpTop - 2));

			tmpString = tradeBizUnity.getQuoteInfoName("LIUTONGItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// Circulating shares that are zero or decimal.MinValue show as a dash.
			if (this.circulationShares == 0 || this.circulationShares == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Three-tier scaling with two decimals at every tier. For example, 52,000 shows as
				// 52000.00, 3,000,000 as 300.00万, and 1,500,000,000 as 15.00亿.
				if (this.circulationShares < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0.00}", this.circulationShares);
				else if (this.circulationShares < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.circulationShares / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else
					tmpString = string.Format("{0:0.00}", this.circulationShares / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			// Total shares use the same rules and scaling as circulating shares.
			tmpString = tradeBizUnity.getQuoteInfoName("ZONGGUBENItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			if (this.totalShares == 0 || this.totalShares == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Same thresholds as circulating shares. Values of 100,000,000 or more go to 亿
				// with no higher tier.
				if (this.totalShares < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0.00}", this.totalShares);
				else if (this.totalShares < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.totalShares / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else
					tmpString = string.Format("{0:0.00}", this.totalShares / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}

			// Starts row ten, the last one: circulating market value and total market value.
			_tmpLeft = Convert.ToSingle(_targetRectangle.Left);
			_tmpTop += _tmpHeightPerRow;
			tmpString = tradeBizUnity.getQuoteInfoName("SHIZHIItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft += Convert.ToSingle(_targetRectangle.Width) / 2.0f;
			// Missing or zero circulating value shows a dash.
			if (this.circulationValue == 0 || this.circulationValue == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				// Adds a fourth tier above the share rows. From 100,000,000,000 up, the value is
				// divided by 100,000,000,000 and given 千亿. For example, 50,000,000,000 shows as
				// 500.00亿 and 320,000,000,000 as 3.20千亿.
				if (this.circulationValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0.00}", this.circulationValue);
				else if (this.circulationValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.circulationValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else if (this.circulationValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 11)))
					tmpString = string.Format("{0:0.00}", this.circulationValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				else
					tmpString = string.Format("{0:0.00}", this.circulationValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 11))) + "千亿";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			tmpString = tradeBizUnity.getQuoteInfoName("ZONGZHIItemNameInfo");
			sizeTemp = graphics.MeasureString(tmpString, this.contentFont);
			graphics.DrawString(tmpString, this.contentFont, this.solidBrush2, new PointF(_tmpLeft, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			_tmpLeft = Convert.ToSingle(_targetRectangle.Right);
			// Total market value uses the same four-tier scaling and always draws with solidBrush8
			// when present.
			if (this.marketValue == 0 || this.marketValue == decimal.MinValue)
			{
				tmpString = "—";
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush3, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			else
			{
				if (this.marketValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 5)))
					tmpString = string.Format("{0:0.00}", this.marketValue);
				else if (this.marketValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8)))
					tmpString = string.Format("{0:0.00}", this.marketValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 4))) + "万";
				else if (this.marketValue < Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 11)))
					tmpString = string.Format("{0:0.00}", this.marketValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 8))) + "亿";
				else
					tmpString = string.Format("{0:0.00}", this.marketValue / Convert.ToDecimal(Math.Pow(Convert.ToDouble(10), 11))) + "千亿";
				// This is the last value drawn. Nothing else is painted after the market value.
				sizeTemp = graphics.MeasureString(tmpString, this.boldNumberFont);
				graphics.DrawString(tmpString, this.boldNumberFont, this.solidBrush8, new PointF(_tmpLeft - sizeTemp.Width, _tmpTop + (_tmpHeightPerRow - sizeTemp.Height) / 2));
			}
			


		}
	}
}

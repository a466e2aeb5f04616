/*
 * Byte-backed codes for an order's side and its state; both start at 1, so default zero matches no
 * member.
 */
namespace Alnonex.Framework.Quote.StockInfo
{
    public enum OrderDirectionCategory : byte
    {
        Buy = 1,   // 买
        Sell = 2  // 卖
    }

    public enum OrderStateCategory : byte
    {
        Reported = 1,	//已报
        Deal = 2		//已成
    }
}

// Stand-in for the T2 trading server: agreement trading (协议委托). Price declarations (定价买入/卖出,
// otc_prop O*) stand on a board every account sees (function 6177); a confirm order (确定买入/卖出,
// otc_prop 1*) names a declaration of the other side by its agreement number and trades against it
// at the declared price, or for a mutual report (互报成交) names an account of this server.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        /// <summary>6177: today's price declarations, of one side (trans_type 6B/6S) and code when given.</summary>
        private Answer PriceDeclarations(Dictionary<string, string> r)
        {
            string side = Req(r, "trans_type"), code = Req(r, "otc_code");
            var rows = orders.Where(o => o.OtcProp.StartsWith("O") && o.InitDate == Today
                    && (side == "" || side == "6" + o.OtcProp[1]) && (code == "" || o.Code == code))
                .OrderByDescending(o => Dec(o.EntrustNo))
                .Select(o => new object[] { o.Code, "6" + o.OtcProp[1], o.Price, o.Amount - o.BusinessAmount, o.EntrustNo, Revocable(o) ? "1" : "0" });
            return Rows(new[] { "YXZQDM", "YXMMLB", "YXSBJG", "YXSBSL", "YXZDYDH", "YXJLZT" }, rows);
        }

        /// <summary>
        /// The open declaration a confirm order trades against (null for other orders and mutual
        /// reports); an error answer when the agreement number, side, code, price or amount does not fit.
        /// </summary>
        private Answer CheckConfirm(Dictionary<string, string> r, string code, bool buy, decimal price, decimal amount, out Order declaration)
        {
            declaration = null;
            if (!Req(r, "otc_prop").StartsWith("1")) return null;
            string opposite = Req(r, "opp_stock_account");
            if (opposite != "")
                return accounts.Any(x => x.OtcAccount == opposite || x.FundAccount == opposite) ? null : Error(-120, "对方账号不存在");
            string no = Req(r, "inv_promise_no");
            declaration = orders.FirstOrDefault(o => o.OtcProp.StartsWith("O") && Revocable(o) && SameNo(o.EntrustNo, no));
            if (declaration == null || declaration.Code != code || declaration.Buy == buy)
                return Error(-121, "约定号不存在或与委托不符");
            if (price != declaration.Price) return Error(-122, "委托价格与定价申报价格不符");
            if (amount > declaration.Amount - declaration.BusinessAmount) return Error(-123, "委托数量超过定价申报剩余数量");
            return null;
        }

        /// <summary>A confirm order and its declaration both filled at the declared price.</summary>
        private void Confirm(Account a, Order order, Order declaration)
        {
            Fill(a, order, order.Amount, declaration.Price);
            Fill(accounts.First(x => x.FundAccount == declaration.FundAccount), declaration, order.Amount, declaration.Price);
        }
    }
}

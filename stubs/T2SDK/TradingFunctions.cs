// Stand-in for the T2 trading server: the functions it answers (login, account, funds, holdings,
// entrust, revoke, today's and history orders and deals, product and market lists), each computed
// from the request and the server's accounts, holdings and orders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        private Dictionary<int, Func<Dictionary<string, string>, Answer>> handlers;

        private Dictionary<int, Func<Dictionary<string, string>, Answer>> Handlers
        {
            get
            {
                if (handlers == null)
                    handlers = new Dictionary<int, Func<Dictionary<string, string>, Answer>>
                    {
                        { 331100, Login },            // trading login
                        { 331601, Login },            // single sign-on login
                        { 331605, TokenNotice },      // tell the back end to fetch the token
                        { 331101, ChangePassword },
                        { 619820, AccountInfo },      // equity account of the client
                        { 619014, Funds },
                        { 619001, MaxBuy },           // how many can be bought
                        { 619008, HoldingsQuery },
                        { 619003, r => Entrust(r, false) },
                        { 619020, Subscribe },               // batch (subscription) entrust
                        { 619013, r => Entrust(r, false) },   // price, agreement, investor and market-maker orders
                        { 619021, r => Entrust(r, true) },    // pre-placed (alert) order
                        { 619004, Revoke },
                        { 619023, RevokeAlert },
                        { 619005, r => OrdersQuery(r, o => !o.Alert && o.InitDate == Today && Revocable(o)) },
                        { 619006, TodayOrders },
                        { 619022, r => OrdersQuery(r, o => o.Alert && o.Status == "0") },
                        { 619007, r => DealsQuery(r, d => d.Date == Today) },
                        { 619903, r => OrdersQuery(r, o => !o.Alert && InRange(o.InitDate, r)) },
                        { 619904, r => DealsQuery(r, d => InRange(d.Date, r)) },
                        { 619000, ProductList },
                        { 610203, MarketList },
                        { 110103, BranchList },
                        { 619603, AgentList },
                        { 619700, BankInfo },
                        { 331157, BankInfo },
                        { 332262, BankBalance },
                        { 619709, ExchangeRate },
                        { 619502, AddressInfo },
                        { 619800, OpenAccountCheck },
                        { 619801, OpenClient },
                        { 619802, OpenFundAccount },
                        { 619803, OpenMoneyAccount },
                        { 619840, OpenEquityAccount },
                        // register window: pictures of the new client, SMS code check
                        { 619810, ScanApply },
                        { 709997, ScanUpload },
                        { 619811, ScanConfirm },
                        { 100916, CheckSmsCode },
                        // bank transfers
                        { 333000, BankTransfer },
                        { 332250, r => TransfersQuery(r, true, "trans_type") },
                        { 333001, r => TransfersQuery(r, false, "en_trans_type") },
                        { 619702, TransferApply },
                        { 619704, TransferCancel },
                        { 619703, r => TransfersQuery(r, false, "trans_type") },
                        { 619710, r => TransfersQuery(r, false, "trans_type") },
                        // new issues, delivery and custody appointments (TradingIssues.cs)
                        { 619039, IssueList },
                        { 619901, MatchInfo },
                        { 619902, LuckyInfo },
                        { 619501, Deliver },
                        { 619503, DeliveryList },
                        { 619504, CancelDelivery },
                        { 619900, Settlements },
                        { 619510, Collectibles },
                        { 619511, AppointmentList },
                        { 619512, Appoint },
                        { 619513, CancelAppointment },
                        // agreement trading
                        { 6177, PriceDeclarations },
                    };
                return handlers;
            }
        }

        #region request helpers

        private static string Req(Dictionary<string, string> r, string key)
        {
            string v;
            return r.TryGetValue(key, out v) ? (v ?? "").Trim() : "";
        }

        private static decimal ReqDec(Dictionary<string, string> r, string key)
        {
            return Dec(Req(r, key));
        }

        private Account FindAccount(string id)
        {
            if (id == "") return null;
            return accounts.FirstOrDefault(a => a.FundAccount == id) ?? accounts.FirstOrDefault(a => a.ClientId == id);
        }

        /// <summary>
        /// The account a request is for, checked: a password sent must be right; without one the
        /// account must have logged in on this server. Returns an error answer, or null when fine.
        /// </summary>
        private Answer Authenticate(Dictionary<string, string> r, out Account account)
        {
            string id = Req(r, "fund_account");
            if (id == "") id = Req(r, "client_id");
            if (id == "") id = Req(r, "account_content");
            account = FindAccount(id);
            if (account == null)
                return Error(-61, "资产账号表记录不存在");
            if (r.ContainsKey("password"))
            {
                if (Req(r, "password") != account.Password)
                    return Error(-51, "客户交易密码错误");
            }
            else if (r.ContainsKey("user_token"))
            {
                // Any request that carries user_token without a password is always refused here,
                // even a token that was just issued; the real server checks the token and lets a
                // valid one through.
                return Error(-52, "用户令牌无效");
            }
            else if (!account.LoggedIn)
            {
                return Error(-53, "客户未登录");
            }
            return null;
        }

        private static bool Revocable(Order o)
        {
            return o.Status == "0" || o.Status == "1" || o.Status == "2" || o.Status == "7";
        }

        private static bool InRange(string date, Dictionary<string, string> r)
        {
            string from = Req(r, "start_date");
            if (from == "") from = Req(r, "begin_date");
            string to = Req(r, "end_date");
            decimal d = Dec(date);
            return (from == "" || d >= Dec(from)) && (to == "" || d <= Dec(to));
        }

        private decimal LastPrice(string code)
        {
            Product p = FindProduct(code);
            return p == null ? 0m : p.Get("last_price", 0m);
        }

        private Holding FindHolding(Account a, string code, bool create)
        {
            Holding h = a.Holdings.FirstOrDefault(x => x.Code == code);
            if (h == null && create)
            {
                h = new Holding { Code = code };
                a.Holdings.Add(h);
            }
            return h;
        }

        private decimal EnableBalance(Account a)
        {
            return a.CurrentBalance - a.FrozenBalance;
        }

        private decimal MarketValue(Account a)
        {
            return a.Holdings.Sum(h => h.CurrentAmount * LastPrice(h.Code));
        }

        #endregion

        #region login and account

        private Answer Login(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            a.LoggedIn = true;
            return Done(new[] { "client_id", "fund_account", "client_name", "branch_no", "bank_no", "char_config", "init_date", "op_station" },
                new object[] { a.ClientId, a.FundAccount, a.ClientName, a.BranchNo, a.BankNo, "0", Today, Req(r, "op_station") });
        }

        private Answer TokenNotice(Dictionary<string, string> r)
        {
            Account a = FindAccount(Req(r, "fund_account"));
            if (a == null) return Error(-61, "资产账号表记录不存在");
            return Done(new[] { "fund_account" }, new object[] { a.FundAccount });
        }

        private Answer ChangePassword(Dictionary<string, string> r)
        {
            Account a;
            string type = Req(r, "password_type");
            string old = Req(r, "password");
            // the fund password is checked against its own value
            Dictionary<string, string> check = new Dictionary<string, string>(r);
            if (type != "2") check.Remove("password");
            Answer error = Authenticate(check, out a);
            if (error != null) return error;
            if (type != "2" && old != a.FundPassword)
                return Error(-51, "客户资金密码错误");
            string newPassword = Req(r, "new_password");
            if (newPassword == "")
                return Error(-54, "新密码不能为空");
            if (type == "2") a.Password = newPassword; else a.FundPassword = newPassword;
            return Done(new string[0], new object[0]);
        }

        private Answer AccountInfo(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            return Rows(new[] { "client_id", "fund_account", "client_name", "holder_name", "otc_account", "holder_status", "otcexch_type", "branch_no" },
                new[] { new object[] { a.ClientId, a.FundAccount, a.ClientName, a.ClientName, a.OtcAccount, a.HolderStatus, a.OtcexchType, a.BranchNo } });
        }

        #endregion

        #region funds and holdings

        private Answer Funds(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            decimal market = MarketValue(a);
            decimal enable = EnableBalance(a);
            return Rows(new[] { "fund_account", "money_type", "en_money_type", "current_balance", "enable_balance", "frozen_balance", "fetch_balance", "market_value", "asset_balance" },
                new[] { new object[] { a.FundAccount, a.MoneyType, a.MoneyType, a.CurrentBalance, enable, a.FrozenBalance, enable, market, a.CurrentBalance + market } });
        }

        private Answer MaxBuy(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Product p = FindProduct(Req(r, "otc_code"));
            if (p == null) return Error(-100, "产品代码不存在");
            decimal price = ReqDec(r, "entrust_price");
            if (price <= 0) price = p.Get("last_price", 0m);
            if (price <= 0) return Error(-102, "委托价格错误");
            decimal unit = p.Get("buy_unit", 1m);
            decimal amount = Math.Floor(EnableBalance(a) / price / unit) * unit;
            decimal high = p.Get("high_amount", 0m);
            if (high > 0 && amount > high) amount = high;
            return Done(new[] { "otc_code", "enable_amount" }, new object[] { p.Code, amount });
        }

        private Answer HoldingsQuery(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string code = Req(r, "otc_code");
            var rows = new List<object[]>();
            foreach (Holding h in a.Holdings)
            {
                if (h.CurrentAmount <= 0 || (code != "" && h.Code != code)) continue;
                Product p = FindProduct(h.Code);
                decimal last = LastPrice(h.Code);
                decimal unitCost = h.CurrentAmount == 0 ? 0 : Math.Round(h.CostBalance / h.CurrentAmount, 3);
                decimal market = h.CurrentAmount * last;
                rows.Add(new object[] { a.FundAccount, a.OtcAccount, h.Code, p != null ? p.Name : "", p != null ? p.Fields["otcexch_type"] : "",
                    h.CurrentAmount, h.CurrentAmount - h.FrozenAmount, h.FrozenAmount,
                    unitCost, unitCost, unitCost, last, market, market - h.CostBalance,
                    h.CostBalance == 0 ? 0m : Math.Round((market - h.CostBalance) / h.CostBalance * 100m, 2) });
            }
            // cost_balance and cost_price are both the unit cost, as the client reads them
            return Rows(new[] { "fund_account", "otc_account", "otc_code", "otc_name", "otcexch_type",
                "current_amount", "enable_amount", "frozen_amount",
                "cost_balance", "cost_price", "av_buy_price", "last_price", "market_value", "income_balance", "income_balance_ratio" }, rows);
        }

        #endregion

        #region entrust and revoke

        private Answer Entrust(Dictionary<string, string> r, bool alert)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            if (a.HolderStatus != "0" && a.HolderStatus != "5")
                return Error(-60, "账户状态不正常，不能交易");
            Product p = FindProduct(Req(r, "otc_code"));
            if (p == null) return Error(-100, "产品代码不存在");
            string prop = Req(r, "otc_prop");
            if (prop.Length < 2 || (prop[1] != 'B' && prop[1] != 'S'))
                return Error(-101, "委托属性错误");
            bool buy = prop[1] == 'B';
            decimal amount = ReqDec(r, "entrust_amount");
            decimal price = ReqDec(r, "entrust_price");
            decimal unit = p.Get("buy_unit", 1m);
            if (amount <= 0) return Error(-103, "委托数量错误");
            if (buy && amount % unit != 0) return Error(-104, "委托数量必须是" + unit.ToString("0.##", CultureInfo.InvariantCulture) + "的整数倍");
            decimal low = p.Get("low_amount", 0m), high = p.Get("high_amount", 0m);
            if (buy && low > 0 && amount < low) return Error(-105, "委托数量低于最低委托数量");
            if (high > 0 && amount > high) return Error(-106, "委托数量超过最高委托数量");
            if (price <= 0) return Error(-102, "委托价格错误");
            decimal up = p.Get("up_price", 0m), down = p.Get("down_price", 0m);
            if ((up > 0 && price > up) || (down > 0 && price < down))
                return Error(-107, "委托价格超出涨跌停范围");

            decimal cost = amount * price;
            Holding holding = FindHolding(a, p.Code, false);
            if (buy && cost > EnableBalance(a))
                return Error(-110, "可用资金不足");
            if (!buy && (holding == null || holding.CurrentAmount - holding.FrozenAmount < amount))
                return Error(-111, "可用数量不足");
            Order declaration;
            error = CheckConfirm(r, p.Code, buy, price, amount, out declaration);
            if (error != null) return error;

            // an order sent for a pre-placed order takes its place
            string bb = Req(r, "entrust_no_bb");
            if (!alert && bb != "")
                orders.RemoveAll(o => o.Alert && o.FundAccount == a.FundAccount && SameNo(o.EntrustNo, bb));

            Order order = new Order
            {
                EntrustNo = NewEntrustNo(), FundAccount = a.FundAccount, Code = p.Code, OtcProp = prop,
                OtcexchType = p.Fields["otcexch_type"], InitDate = Today, EntrustTime = Now,
                Amount = amount, Price = price, Alert = alert, Status = alert ? "0" : "2"
            };
            orders.Add(order);
            if (!alert)
            {
                if (buy)
                {
                    order.Frozen = cost;
                    a.FrozenBalance += cost;
                }
                else holding.FrozenAmount += amount;
                if (declaration != null) Confirm(a, order, declaration); else Match(a, order);
            }
            return Done(new[] { "entrust_no", "init_date", "entrust_time", "otc_code", "entrust_status" },
                new object[] { order.EntrustNo, order.InitDate, order.EntrustTime, order.Code, order.Status });
        }

        /// <summary>An order whose price reaches the product's last price is filled at the last price;
        /// the others stay open until revoked.</summary>
        private void Match(Account a, Order o)
        {
            decimal last = LastPrice(o.Code);
            if (last <= 0 || (o.Buy ? o.Price < last : o.Price > last)) return;
            Fill(a, o, o.Amount - o.BusinessAmount, last);
        }

        /// <summary>Fills the amount of an order at the price: funds, holding, order and a deal.</summary>
        private void Fill(Account a, Order o, decimal amount, decimal last)
        {
            decimal balance = amount * last;
            Holding h = FindHolding(a, o.Code, true);
            if (o.Buy)
            {
                decimal release = Math.Min(o.Frozen, amount * o.Price);
                a.FrozenBalance -= release;
                o.Frozen -= release;
                a.CurrentBalance -= balance;
                h.CurrentAmount += amount;
                h.CostBalance += balance;
            }
            else
            {
                h.FrozenAmount -= amount;
                h.CostBalance -= h.CurrentAmount == 0 ? 0 : h.CostBalance * amount / h.CurrentAmount;
                h.CurrentAmount -= amount;
                a.CurrentBalance += balance;
            }
            o.BusinessAmount += amount;
            o.BusinessPrice = last;
            o.Status = o.BusinessAmount < o.Amount ? "7" : "8";
            deals.Add(new Deal
            {
                BusinessNo = NewBusinessNo(), EntrustNo = o.EntrustNo, FundAccount = a.FundAccount, Code = o.Code,
                OtcProp = o.OtcProp, Date = Today, Time = Now, Amount = amount, Price = last
            });
        }

        private static bool SameNo(string a, string b)
        {
            return Dec(a) == Dec(b) && Dec(b) != 0;
        }

        private Answer Revoke(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string no = Req(r, "entrust_no");
            Order o = orders.FirstOrDefault(x => !x.Alert && x.FundAccount == a.FundAccount && SameNo(x.EntrustNo, no));
            if (o == null) return Error(-200, "委托记录不存在");
            if (!Revocable(o) || o.InitDate != Today) return Error(-201, "该委托状态不允许撤单");
            decimal rest = o.Amount - o.BusinessAmount;
            if (o.Buy)
            {
                a.FrozenBalance -= o.Frozen;
                o.Frozen = 0;
            }
            else
            {
                Holding h = FindHolding(a, o.Code, false);
                if (h != null) h.FrozenAmount -= rest;
            }
            o.Status = o.BusinessAmount > 0 ? "5" : "6";
            return Done(new[] { "entrust_no" }, new object[] { NewEntrustNo() });
        }

        private Answer RevokeAlert(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string no = Req(r, "entrust_no");
            Order o = orders.FirstOrDefault(x => x.Alert && x.FundAccount == a.FundAccount && SameNo(x.EntrustNo, no));
            if (o == null || o.Status != "0") return Error(-200, "委托记录不存在");
            o.Status = "6";
            return Done(new[] { "entrust_no" }, new object[] { o.EntrustNo });
        }

        #endregion

        #region orders and deals

        private static readonly string[] orderFields = { "fund_account", "otc_account", "init_date", "entrust_date", "entrust_no", "entrust_time",
            "otc_code", "otc_name", "otcexch_type", "otc_prop", "entrust_price", "entrust_amount", "business_price", "business_amount", "entrust_status" };

        private Answer TodayOrders(Dictionary<string, string> r)
        {
            // query_type 3: the subscription orders only
            bool subscriptions = Req(r, "query_type") == "3";
            return OrdersQuery(r, o => !o.Alert && o.InitDate == Today && (!subscriptions || o.OtcProp.StartsWith("7")));
        }

        private Answer OrdersQuery(Dictionary<string, string> r, Func<Order, bool> filter)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            var rows = orders.Where(o => o.FundAccount == a.FundAccount && filter(o))
                .OrderByDescending(o => Dec(o.EntrustNo))
                .Select(o =>
                {
                    Product p = FindProduct(o.Code);
                    return new object[] { a.FundAccount, a.OtcAccount, o.InitDate, o.InitDate, o.EntrustNo, o.EntrustTime,
                        o.Code, p != null ? p.Name : "", o.OtcexchType, o.OtcProp, o.Price, o.Amount, o.BusinessPrice, o.BusinessAmount, o.Status };
                });
            return Rows(orderFields, rows);
        }

        private static readonly string[] dealFields = { "fund_account", "otc_account", "init_date", "business_no", "entrust_no", "business_time",
            "otc_code", "otc_name", "otc_prop", "business_name", "business_price", "business_amount", "business_balance", "real_status" };

        private Answer DealsQuery(Dictionary<string, string> r, Func<Deal, bool> filter)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            var rows = deals.Where(d => d.FundAccount == a.FundAccount && filter(d))
                .OrderByDescending(d => Dec(d.BusinessNo))
                .Select(d =>
                {
                    Product p = FindProduct(d.Code);
                    bool buy = d.OtcProp.Length > 1 && d.OtcProp[1] == 'B';
                    return new object[] { a.FundAccount, a.OtcAccount, d.Date, d.BusinessNo, d.EntrustNo, d.Time,
                        d.Code, p != null ? p.Name : "", d.OtcProp, buy ? "买入" : "卖出", d.Price, d.Amount, d.Price * d.Amount, "0" };
                });
            return Rows(dealFields, rows);
        }

        #endregion

        #region lists

        private Answer ProductList(Dictionary<string, string> r)
        {
            string[] fields = products.SelectMany(p => p.Fields.Keys).Distinct().ToArray();
            return Rows(fields, products.Select(p => fields.Select(f =>
            {
                string v;
                if (!p.Fields.TryGetValue(f, out v)) return (object)DBNull.Value;
                return FieldType(f) == typeof(decimal) ? (object)Dec(v) : v;
            }).ToArray()));
        }

        private Answer MarketList(Dictionary<string, string> r)
        {
            return Rows(new[] { "otcexch_type", "otcexch_name" }, markets.Select(m => new object[] { m.Key, m.Value }));
        }

        private Answer BranchList(Dictionary<string, string> r)
        {
            return Rows(new[] { "branch_no", "branch_name" }, branches.Select(b => new object[] { b.Key, b.Value }));
        }

        #endregion
    }
}

// Stand-in for the T2 trading server: new issues (the products open for subscription, the
// subscription with its funds frozen and its numbers allotted, the draw of the lots and their
// query), the delivery (pick-up) of held products, the settlement lines of the account, and the
// appointments to lodge collectibles in custody, all computed from the server's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        private class Allotment
        {
            internal Order Order;
            internal long FirstNo;           // first of the allotted numbers, one number per buy unit
            internal int Count;
            internal bool Drawn;
            internal string DrawDate, DrawTime;
            internal readonly List<long> Lucky = new List<long>();
        }

        private class Delivery
        {
            internal string SerialNo, FundAccount, Code, PickingType, PickingAddress, PickingDate, InitDate, Time, Status;
            internal decimal Amount;
        }

        private class Appointment
        {
            internal string ApplyNo, FundAccount, Code, ApplyType, PickingType, PickingAddress, Date, Time, Result;
            internal decimal Count, AppraisalFare;
        }

        private readonly List<Allotment> allotments = new List<Allotment>();
        private readonly List<Delivery> deliveries = new List<Delivery>();
        private readonly List<Appointment> appointments = new List<Appointment>();
        private long nextMatchNo = 100000001;
        private int nextDeliveryNo = 1;
        private int nextApplyNo = 1;

        // fields whose type the client reads otherwise than their name's suffix tells (TradingServer.FieldType)
        private static readonly Dictionary<string, Type> fieldTypes = new Dictionary<string, Type>
        {
            { "apply_count", typeof(decimal) }, { "apply_date", typeof(decimal) }, { "curr_date", typeof(decimal) }, { "curr_time", typeof(decimal) },
            { "apply_no", typeof(decimal) }, { "approval_count", typeof(decimal) }, { "cancel_date", typeof(decimal) }, { "trustee_unit", typeof(string) }
        };

        /// <summary>A date of the product's window, kept in the seed as days from today (begin_days, end_days).</summary>
        private static string WindowDate(Product p, string days)
        {
            return DateTime.Now.AddDays((double)p.Get(days, 0m)).ToString("yyyyMMdd");
        }

        private static bool InWindow(Product p, string date)
        {
            return Dec(date) >= Dec(WindowDate(p, "begin_days")) && Dec(date) <= Dec(WindowDate(p, "end_days"));
        }

        /// <summary>The named fields of a product (its window dates and the account's balances among them), typed as answered.</summary>
        private Answer ProductRows(string[] fields, IEnumerable<Product> list, Account a)
        {
            return Rows(fields, list.Select(p => fields.Select(f =>
            {
                string v;
                if (f == "begin_date" || f == "end_date") v = WindowDate(p, f.Replace("date", "days"));
                else if (f == "enable_balance") return (object)EnableBalance(a);
                else if (f == "current_balance") return (object)a.CurrentBalance;
                else if (!p.Fields.TryGetValue(f, out v)) return (object)DBNull.Value;
                return FieldType(f) == typeof(decimal) ? (object)Dec(v) : v;
            }).ToArray()));
        }

        #region new issues

        /// <summary>The new issues open for subscription on init_date (619039).</summary>
        private Answer IssueList(Dictionary<string, string> r)
        {
            string date = Req(r, "init_date");
            if (date == "") date = Today;
            return ProductRows(new[] { "otc_code", "otc_name", "otc_type", "otcexch_type", "issue_price", "issue_amount", "buy_unit", "low_amount", "high_amount", "begin_date", "end_date" },
                products.Where(p => p.Fields.ContainsKey("issue_amount") && InWindow(p, date)), null);
        }

        /// <summary>A subscription (619020): an order at the issue price with its funds frozen; its numbers are allotted.</summary>
        private Answer Subscribe(Dictionary<string, string> r)
        {
            Product p = FindProduct(Req(r, "otc_code"));
            if (p == null || !p.Fields.ContainsKey("issue_amount") || !InWindow(p, Today))
                return Error(-120, "该产品不在申购期内");
            if (ReqDec(r, "entrust_price") != p.Get("issue_price", 0m))
                return Error(-121, "申购价格必须等于发行价" + p.Get("issue_price", 0m).ToString("0.00", CultureInfo.InvariantCulture));
            Answer answer = Entrust(r, false);
            if (Convert.ToString(answer.Table.Rows[0]["error_no"]) != "0") return answer;
            Allotment allotment = new Allotment { Order = orders[orders.Count - 1], FirstNo = nextMatchNo };
            allotment.Count = (int)(allotment.Order.Amount / p.Get("buy_unit", 1m));
            nextMatchNo += allotment.Count;
            allotments.Add(allotment);
            return answer;
        }

        /// <summary>
        /// Draws the lots of a new issue from the numbers allotted and not drawn yet: as many lots
        /// as the issue has left (issue_amount in buy units) win, picked at random when there are
        /// more numbers. A subscription drawn is settled: its frozen funds are freed, the shares won
        /// are paid at the issue price and added to the holdings (a settlement line, not a deal).
        /// </summary>
        private void Draw(Product p)
        {
            List<Allotment> pending = allotments.Where(x => !x.Drawn && x.Order.Code == p.Code && x.Order.Status == "2").ToList();
            if (pending.Count == 0) return;
            decimal unit = p.Get("buy_unit", 1m), price = p.Get("issue_price", 0m);
            int lots = (int)(p.Get("issue_amount", 0m) / unit) - allotments.Where(x => x.Order.Code == p.Code).Sum(x => x.Lucky.Count);
            Random random = new Random((int)Dec(p.Code) + allotments.Count);
            HashSet<long> lucky = new HashSet<long>(pending.SelectMany(x => Enumerable.Range(0, x.Count).Select(i => x.FirstNo + i))
                .OrderBy(n => random.Next()).Take(Math.Max(lots, 0)));
            foreach (Allotment x in pending)
            {
                Order o = x.Order;
                Account a = FindAccount(o.FundAccount);
                x.Drawn = true;
                x.DrawDate = Today;
                x.DrawTime = Now;
                x.Lucky.AddRange(Enumerable.Range(0, x.Count).Select(i => x.FirstNo + i).Where(lucky.Contains));
                decimal won = x.Lucky.Count * unit;
                a.FrozenBalance -= o.Frozen;
                o.Frozen = 0;
                o.BusinessAmount = won;
                o.BusinessPrice = price;
                o.Status = won > 0 ? "8" : "6";
                if (won == 0) continue;
                Holding h = FindHolding(a, p.Code, true);
                h.CurrentAmount += won;
                h.CostBalance += won * price;
                a.CurrentBalance -= won * price;
            }
        }

        /// <summary>The numbers allotted to the account's subscriptions between begin_date and end_date (619901).</summary>
        private Answer MatchInfo(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            return Rows(new[] { "init_date", "entrust_no", "otc_code", "otc_name", "match_no", "business_amount" },
                allotments.Where(x => x.Order.FundAccount == a.FundAccount && InRange(x.Order.InitDate, r))
                    .Select(x => new object[] { x.Order.InitDate, x.Order.EntrustNo, x.Order.Code, FindProduct(x.Order.Code).Name,
                        x.FirstNo.ToString(CultureInfo.InvariantCulture), (decimal)x.Count }));
        }

        /// <summary>The account's winning numbers and the shares they won (619902); lots not drawn yet are drawn first.</summary>
        private Answer LuckyInfo(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            foreach (Product p in products.Where(p => p.Fields.ContainsKey("issue_amount"))) Draw(p);
            return Rows(new[] { "init_date", "entrust_no", "otc_code", "otc_name", "lucky_no", "business_amount" },
                allotments.Where(x => x.Order.FundAccount == a.FundAccount && x.Lucky.Count > 0 && InRange(x.Order.InitDate, r))
                    .Select(x => new object[] { x.Order.InitDate, x.Order.EntrustNo, x.Order.Code, FindProduct(x.Order.Code).Name,
                        string.Join(",", x.Lucky), x.Order.BusinessAmount }));
        }

        #endregion

        #region delivery

        /// <summary>A delivery (pick-up) application (619501): the amount is frozen in the holding until it is picked up.</summary>
        private Answer Deliver(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Product p = FindProduct(Req(r, "otc_code"));
            if (p == null) return Error(-100, "产品代码不存在");
            decimal amount = ReqDec(r, "occur_amount");
            if (amount <= 0) return Error(-103, "提货数量错误");
            Holding h = FindHolding(a, p.Code, false);
            if (h == null || h.CurrentAmount - h.FrozenAmount < amount) return Error(-111, "可用数量不足");
            h.FrozenAmount += amount;
            Delivery d = new Delivery
            {
                SerialNo = (nextDeliveryNo++).ToString(CultureInfo.InvariantCulture), FundAccount = a.FundAccount, Code = p.Code, Amount = amount,
                PickingType = Req(r, "picking_type"), PickingAddress = Req(r, "picking_address"), PickingDate = Req(r, "picking_date"),
                InitDate = Today, Time = Now, Status = "0"
            };
            deliveries.Add(d);
            return Done(new[] { "serial_no", "init_date", "otc_code", "otc_name", "occur_amount", "picking_type", "picking_date", "sdcpropapply_status", "frozen_amount" },
                new object[] { d.SerialNo, d.InitDate, d.Code, p.Name, amount, d.PickingType, d.PickingDate, d.Status, h.FrozenAmount });
        }

        /// <summary>The account's delivery applications (619503), of one product when otc_code is sent.</summary>
        private Answer DeliveryList(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string code = Req(r, "otc_code");
            return Rows(new[] { "serial_no", "init_date", "otc_code", "otc_name", "occur_amount", "picking_type", "picking_address", "picking_date", "sdcpropapply_status" },
                deliveries.Where(d => d.FundAccount == a.FundAccount && (code == "" || d.Code == code)).Reverse()
                    .Select(d => new object[] { d.SerialNo, d.InitDate, d.Code, FindProduct(d.Code).Name, d.Amount, d.PickingType, d.PickingAddress, d.PickingDate, d.Status }));
        }

        /// <summary>Cancels a delivery application not handled yet (619504) and frees its amount.</summary>
        private Answer CancelDelivery(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Delivery d = deliveries.FirstOrDefault(x => x.FundAccount == a.FundAccount && SameNo(x.SerialNo, Req(r, "serial_no")));
            if (d == null) return Error(-200, "提货申请不存在");
            if (d.Status != "0") return Error(-201, "该提货申请状态不允许撤销");
            d.Status = "5";
            FindHolding(a, d.Code, false).FrozenAmount -= d.Amount;
            return Done(new[] { "serial_no" }, new object[] { d.SerialNo });
        }

        /// <summary>The settlement lines of the account between start_date and end_date (619900): its deals, the lots it won and its deliveries.</summary>
        private Answer Settlements(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            var lines = deals.Where(d => d.FundAccount == a.FundAccount && InRange(d.Date, r))
                .Select(d =>
                {
                    bool buy = d.OtcProp.Length > 1 && d.OtcProp[1] == 'B';
                    return new object[] { d.Date, d.Time, d.Code, FindProduct(d.Code).Name, buy ? "买入" : "卖出",
                        d.Price, buy ? d.Amount : -d.Amount, buy ? -d.Price * d.Amount : d.Price * d.Amount, 0m, 0m, d.Time };
                })
                .Concat(allotments.Where(x => x.Order.FundAccount == a.FundAccount && x.Lucky.Count > 0 && InRange(x.DrawDate, r))
                    .Select(x => new object[] { x.DrawDate, x.DrawTime, x.Order.Code, FindProduct(x.Order.Code).Name, "申购中签",
                        x.Order.BusinessPrice, x.Order.BusinessAmount, -x.Order.BusinessPrice * x.Order.BusinessAmount, 0m, 0m, x.DrawTime }))
                .Concat(deliveries.Where(d => d.FundAccount == a.FundAccount && InRange(d.InitDate, r))
                    .Select(d => new object[] { d.InitDate, d.Time, d.Code, FindProduct(d.Code).Name, d.Status == "5" ? "提货撤销" : "提货申请",
                        0m, d.Status == "5" ? 0m : -d.Amount, 0m, 0m, 0m, d.Time }))
                .OrderBy(l => (string)l[0] + (string)l[1]);
            return Rows(new[] { "init_date", "business_time", "otc_code", "otc_name", "business_name", "business_price", "occur_amount", "occur_balance", "fare0", "fare1", "report_time" }, lines);
        }

        #endregion

        #region appointments

        private static readonly string[] collectibleFields = { "otc_code", "otc_name", "otc_type", "otcexch_type", "trustee_mode", "trustee_unit", "issue_price", "low_amount",
            "appraisal_fare", "trustee_fare", "otcfare_type", "storage_fare", "latefee", "begin_date", "end_date", "enable_balance", "current_balance" };

        /// <summary>The collectibles open for custody appointments today, with the account's balances (619510).</summary>
        private Answer Collectibles(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            return ProductRows(collectibleFields, products.Where(p => p.Fields.ContainsKey("trustee_mode") && InWindow(p, Today)), a);
        }

        /// <summary>An appointment to lodge a collectible (619512); it waits for review (apply_type 0).</summary>
        private Answer Appoint(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Product p = FindProduct(Req(r, "otc_code"));
            if (p == null || !p.Fields.ContainsKey("trustee_mode") || !InWindow(p, Today)) return Error(-130, "该藏品不在预约期内");
            decimal count = ReqDec(r, "apply_count");
            if (count <= 0 || count < p.Get("low_amount", 0m)) return Error(-131, "预约份额低于最低数量");
            Appointment x = new Appointment
            {
                ApplyNo = (nextApplyNo++).ToString(CultureInfo.InvariantCulture), FundAccount = a.FundAccount, Code = p.Code, ApplyType = "0",
                Count = count, AppraisalFare = p.Get("appraisal_fare", 0m), PickingType = Req(r, "picking_type"), PickingAddress = Req(r, "picking_address"),
                Date = Today, Time = Now, Result = "预约已受理，待审核"
            };
            appointments.Add(x);
            return Done(new[] { "apply_no", "apply_date" }, new object[] { x.ApplyNo, x.Date });
        }

        /// <summary>The account's appointments made between start_date_q and end_date_t (619511).</summary>
        private Answer AppointmentList(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            decimal from = ReqDec(r, "start_date_q"), to = ReqDec(r, "end_date_t");
            return Rows(new[] { "apply_no", "otc_code", "otc_name", "client_name", "apply_type", "apply_count", "approval_count", "back_amount", "apply_date", "curr_date", "curr_time",
                    "picking_type", "picking_address", "appraisal_fare", "approval_result", "cancel_operator", "cancel_date" },
                appointments.Where(x => x.FundAccount == a.FundAccount && (from == 0 || Dec(x.Date) >= from) && (to == 0 || Dec(x.Date) <= to))
                    .Select(x => new object[] { Dec(x.ApplyNo), x.Code, FindProduct(x.Code).Name, a.ClientName, x.ApplyType, x.Count, 0m, 0m, Dec(x.Date), Dec(x.Date), Dec(x.Time),
                        x.PickingType, x.PickingAddress, x.AppraisalFare, x.Result, x.ApplyType == "7" ? a.ClientName : "", x.ApplyType == "7" ? Dec(Today) : 0m }));
        }

        /// <summary>Cancels an appointment (619513): it turns to apply_type 7, cancel applied; a confirmed one (6) stays.</summary>
        private Answer CancelAppointment(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Appointment x = appointments.FirstOrDefault(y => y.FundAccount == a.FundAccount && SameNo(y.ApplyNo, Req(r, "apply_no")));
            if (x == null) return Error(-200, "预约记录不存在");
            if (x.ApplyType == "6" || x.ApplyType == "7") return Error(-201, "该预约状态不允许取消");
            x.ApplyType = "7";
            x.Result = "客户申请取消";
            return Done(new[] { "apply_no" }, new object[] { x.ApplyNo });
        }

        #endregion
    }
}

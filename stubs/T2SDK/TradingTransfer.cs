// Stand-in for the T2 trading server: transfers between the client's bank account and its fund account
// (bank-securities transfers checked with the fund password, and transfer applications with their
// cancel), and the lists of today's and earlier transfers, computed from the transfers it keeps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        private class Transfer
        {
            internal string SerialNo, FundAccount, Date, Time, MoneyType, TransType, BankNo, BankAccount, Status;
            internal decimal Amount;
            internal bool Application;   // a transfer application (619702), which can be cancelled
        }

        private readonly List<Transfer> transfers = new List<Transfer>();

        private static readonly string[] transferFields = { "fund_account", "serial_no", "init_date", "entrust_time", "money_type", "trans_type",
            "occur_balance", "bank_no", "bank_account", "inbktrans_status", "remark" };

        /// <summary>
        /// Moves the amount between the bank balance and the fund account: trans type 1 (or 01) into the
        /// fund account, 2 (or 02) out of it. Returns an error answer, or null with the transfer kept.
        /// </summary>
        private Answer Move(Account a, Dictionary<string, string> r, string transType, bool application, out Transfer t)
        {
            t = null;
            if (Req(r, "bank_no") != a.BankNo) return Error(-400, "银行账户不存在");
            string bankAccount = Req(r, "bank_account");
            if (bankAccount != "" && bankAccount != a.BankAccount) return Error(-400, "银行账户不存在");
            decimal amount = ReqDec(r, "occur_balance");
            bool into = Dec(transType) == 1;
            if (!into && Dec(transType) != 2) return Error(-404, "转账方向错误");
            if (amount <= 0) return Error(-405, "转账金额必须大于0");
            if (into && amount > a.BankBalance) return Error(-406, "银行可用余额不足");
            if (!into && amount > EnableBalance(a)) return Error(-407, "可取资金不足");
            a.BankBalance += into ? -amount : amount;
            a.CurrentBalance += into ? amount : -amount;
            string moneyType = Req(r, "money_type");
            t = new Transfer
            {
                SerialNo = (nextSerialNo++).ToString(CultureInfo.InvariantCulture), FundAccount = a.FundAccount, Date = Today, Time = Now,
                MoneyType = moneyType == "" ? a.MoneyType : moneyType, TransType = into ? "01" : "02", BankNo = a.BankNo,
                BankAccount = a.BankAccount, Amount = amount, Application = application, Status = application ? "0" : "1"
            };
            transfers.Add(t);
            return null;
        }

        /// <summary>Bank-securities transfer (333000), checked with the fund password.</summary>
        private Answer BankTransfer(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            if (Req(r, "fund_password") != a.FundPassword) return Error(-51, "客户资金密码错误");
            Transfer t;
            error = Move(a, r, Req(r, "transfer_direction"), false, out t);
            if (error != null) return error;
            return Done(new[] { "serial_no", "entrust_no" }, new object[] { t.SerialNo, t.SerialNo });
        }

        /// <summary>Transfer application (619702): done at once, unconfirmed until cancelled or kept.</summary>
        private Answer TransferApply(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Transfer t;
            error = Move(a, r, Req(r, "trans_type"), true, out t);
            if (error != null) return error;
            return Done(new[] { "serial_no", "init_date" }, new object[] { t.SerialNo, t.Date });
        }

        /// <summary>Cancels an unconfirmed transfer application (619704) and moves its amount back.</summary>
        private Answer TransferCancel(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Transfer t = transfers.FirstOrDefault(x => x.Application && x.FundAccount == a.FundAccount && SameNo(x.SerialNo, Req(r, "serial_no_t")));
            if (t == null || t.Status != "0") return Error(-408, "该申请不能撤销");
            bool into = t.TransType == "01";
            if (into && t.Amount > EnableBalance(a)) return Error(-407, "可取资金不足");
            a.BankBalance += into ? t.Amount : -t.Amount;
            a.CurrentBalance += into ? -t.Amount : t.Amount;
            t.Status = "5";
            return Done(new[] { "serial_no" }, new object[] { t.SerialNo });
        }

        /// <summary>The client's transfers, newest first, in the date range and of the trans type asked (none: all).</summary>
        private Answer TransfersQuery(Dictionary<string, string> r, bool today, string typeField)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string type = Req(r, typeField);
            var rows = transfers.Where(t => t.FundAccount == a.FundAccount && (today ? t.Date == Today : InRange(t.Date, r))
                    && (type == "" || Dec(type) == 3 || Dec(type) == Dec(t.TransType)))
                .OrderByDescending(t => Dec(t.SerialNo))
                .Select(t => new object[] { t.FundAccount, t.SerialNo, t.Date, t.Time, t.MoneyType, t.TransType, t.Amount, t.BankNo, t.BankAccount,
                    t.Status, (t.TransType == "01" ? "银行转存" : "银行转取") + (t.Status == "5" ? "(已撤销)" : "") });
            return Rows(transferFields, rows);
        }
    }
}

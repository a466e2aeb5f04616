// Stand-in for the T2 trading server: the client's bank side (its bank accounts and their balance,
// exchange rates) and its address record, which the trading window asks for when it opens.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        /// <summary>The client's bank accounts (functions 619700 and 331157).</summary>
        private Answer BankInfo(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            var rows = banks.Where(b => b[0] == a.BankNo)
                .Select(b => new object[] { a.FundAccount, b[0], a.BankAccount, b[1], a.MoneyType, "2", "2" });
            // bank_account and bank_name third and fourth: the bank combos show columns 2 and 3
            return Rows(new[] { "fund_account", "bank_no", "bank_account", "bank_name", "money_type", "withdraw_flag", "deposit_flag" }, rows);
        }

        /// <summary>Balance of the client's bank account, checked with its bank password.</summary>
        private Answer BankBalance(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            if (Req(r, "bank_no") != a.BankNo) return Error(-400, "银行账户不存在");
            if (Req(r, "bank_password") != a.BankPassword) return Error(-401, "银行密码错误");
            return Rows(new[] { "bank_no", "money_type", "bank_money" }, new[] { new object[] { a.BankNo, a.MoneyType, a.BankBalance } });
        }

        /// <summary>Exchange rate between two money types (only the account's own money type is kept).</summary>
        private Answer ExchangeRate(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string from = Req(r, "money_type"), to = Req(r, "money_type_q");
            if (from != to) return Error(-402, "无此币种汇率");
            return Rows(new[] { "money_type", "money_type_q", "gusettable_ratio", "exchange_rate" }, new[] { new object[] { from, to, 1m, 1m } });
        }

        /// <summary>The address record of the equity account (619502): return_code 0 when it is the client's; the pick-up address is its branch.</summary>
        private Answer AddressInfo(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            bool own = Req(r, "otc_account") == a.OtcAccount;
            return Rows(new[] { "picking_address", "return_code", "prompt" }, new[] { new object[] { branches.FirstOrDefault(b => b.Key == a.BranchNo).Value,
                own ? "0" : "1", own ? "" : "权益账号不存在" } });
        }
    }
}

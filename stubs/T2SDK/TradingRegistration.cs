// Stand-in for the T2 trading server: opening an account (the register window's calls): the
// check of the identity, the client, its fund account, its money account and its equity account.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        private int nextSerialNo = 1;

        private Answer AgentList(Dictionary<string, string> r)
        {
            string branch = Req(r, "branch_no");
            return Rows(new[] { "branch_no", "agent_no", "agent_name" }, agents.Where(a => a[0] == branch).Select(a => new object[] { a[0], a[1], a[2] }));
        }

        /// <summary>result_code 1: no client holds this identity yet, so an account may be opened.</summary>
        private Answer OpenAccountCheck(Dictionary<string, string> r)
        {
            string idNo = Req(r, "id_no");
            if (idNo == "") return Error(-300, "证件号码不能为空");
            bool taken = accounts.Any(a => a.IdKind == Req(r, "id_kind") && a.IdNo == idNo);
            return Rows(new[] { "result_code" }, new[] { new object[] { taken ? "0" : "1" } });
        }

        /// <summary>Creates the client (not yet able to trade) and answers its client_id.</summary>
        private Answer OpenClient(Dictionary<string, string> r)
        {
            if (Req(r, "client_name") == "") return Error(-301, "客户姓名不能为空");
            if (Req(r, "password") == "") return Error(-302, "密码不能为空");
            if (branches.All(b => b.Key != Req(r, "branch_no"))) return Error(-303, "营业部不存在");
            int max = accounts.Select(a => { int n; return int.TryParse(a.ClientId, out n) ? n : 0; }).DefaultIfEmpty(100000).Max();
            Account account = new Account
            {
                ClientId = (max + 1).ToString(CultureInfo.InvariantCulture), FundAccount = "", Password = Req(r, "password"),
                FundPassword = Req(r, "password"), ClientName = Req(r, "client_name"), HolderStatus = "U", BranchNo = Req(r, "branch_no"),
                BankNo = "", OtcAccount = "", OtcexchType = "", MoneyType = "0",
                IdKind = Req(r, "id_kind"), IdNo = Req(r, "id_no"), MobileTel = Req(r, "mobile_tel")
            };
            accounts.Add(account);
            return Done(new[] { "client_id" }, new object[] { account.ClientId });
        }

        private Account NewClient(Dictionary<string, string> r, out Answer error)
        {
            Account a = accounts.FirstOrDefault(x => x.ClientId == Req(r, "client_id"));
            error = a == null ? Error(-61, "客户不存在") : null;
            return a;
        }

        /// <summary>Opens the client's fund account (checked with the client's password).</summary>
        private Answer OpenFundAccount(Dictionary<string, string> r)
        {
            Answer error;
            Account a = NewClient(r, out error);
            if (error != null) return error;
            if (Req(r, "password") != a.Password) return Error(-51, "客户交易密码错误");
            if (a.FundAccount != "") return Error(-304, "资产账号已存在");
            string fund = Req(r, "fund_account");
            a.FundAccount = fund != "" ? fund : a.ClientId;
            return Done(new[] { "fund_account" }, new object[] { a.FundAccount });
        }

        /// <summary>Opens the money account of the fund account: answers its serial_no.</summary>
        private Answer OpenMoneyAccount(Dictionary<string, string> r)
        {
            Answer error;
            Account a = NewClient(r, out error);
            if (error != null) return error;
            if (a.FundAccount == "" || a.FundAccount != Req(r, "fund_account")) return Error(-61, "资产账号表记录不存在");
            a.MoneyType = Req(r, "money_type") != "" ? Req(r, "money_type") : "0";
            return Done(new[] { "serial_no" }, new object[] { (nextSerialNo++).ToString(CultureInfo.InvariantCulture) });
        }

        /// <summary>Opens the equity account; the client may trade from now on. Answers no record.</summary>
        private Answer OpenEquityAccount(Dictionary<string, string> r)
        {
            Answer error;
            Account a = NewClient(r, out error);
            if (error != null) return error;
            if (a.FundAccount == "" || a.FundAccount != Req(r, "fund_account")) return Error(-61, "资产账号表记录不存在");
            a.OtcAccount = Req(r, "otc_account") != "" ? Req(r, "otc_account") : a.ClientId;
            a.OtcexchType = Req(r, "otcexch_type");
            a.HolderStatus = "0";
            return NoRecords();
        }
    }
}

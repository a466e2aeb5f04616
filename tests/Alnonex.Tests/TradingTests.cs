using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Alnonex.Framework.Communication;
using Xunit;

namespace Alnonex.Tests
{
    // Trading through the T2 interfaces, called as FormLogin (login 331100) and aView (entrust
    // 619003, funds 619014, orders 619005, revoke 619004) call them.
    public class TradingTests
    {
        private static IT2DataHandler Connect()
        {
            string ini = Path.Combine(Path.GetTempPath(), "t2sdk-tests.ini");
            File.WriteAllText(ini, "[t2sdk]\r\nservers=127.0.0.1:9001\r\nlicense_file=\r\nlicense_no=\r\n");
            IT2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            t2.Connect(3000);
            return t2;
        }

        private static DataTable Call(IT2DataHandler t2, int function, List<string> keys, List<object> values)
        {
            IT2ESBMessage esbmsg = t2.GetT2Esbmsg(0, function);
            esbmsg.SystemNo = 2;
            try
            {
                return t2.GetDataTable(esbmsg, keys, values);
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        private static DataTable Login(IT2DataHandler t2, string account, string password)
        {
            return Call(t2, 331100, new List<string> { "account_content", "password", "input_content", "op_entrust_way", "op_station" },
                new List<object> { account, password, "1", "7", "" });
        }

        private static DataTable AsyCall(IT2DataHandler t2, int function, List<string> keys, List<object> values)
        {
            DataTable answer = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                IT2ESBMessage esbmsg = t2.GetT2Esbmsg(0, function);
                esbmsg.SystemNo = 2;
                try
                {
                    t2.AsyGetDataTable(esbmsg, (msg, dt) => { answer = dt; done.Set(); }, keys, values);
                }
                finally
                {
                    t2.ReleaseT2Esbmsg(esbmsg);
                }
                Assert.True(done.WaitOne(5000));
            }
            return answer;
        }

        private static readonly List<string> accountKeys = new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no" };

        private static List<object> AccountValues(params object[] more)
        {
            List<object> values = new List<object> { "100002", "222222", "100002", 11, 11 };
            values.AddRange(more);
            return values;
        }

        private static List<string> AccountKeys(params string[] more)
        {
            List<string> keys = new List<string>(accountKeys);
            keys.AddRange(more);
            return keys;
        }

        private static decimal EnableBalance(IT2DataHandler t2)
        {
            DataTable funds = AsyCall(t2, 619014, AccountKeys(), AccountValues());
            return Convert.ToDecimal(funds.Rows[0]["enable_balance"]);
        }

        [Fact]
        public void LoginWithGoodPasswordGivesTheAccountAndWithWrongOneTheServersMessage()
        {
            IT2DataHandler t2 = Connect();

            DataRow good = Login(t2, "100001", "111111").Rows[0];
            Assert.Equal("0", Convert.ToString(good["error_no"]));
            Assert.Equal("100001", Convert.ToString(good["fund_account"]));

            DataRow bad = Login(t2, "100001", "999999").Rows[0];
            Assert.NotEqual("0", Convert.ToString(bad["error_no"]));
            Assert.Equal("客户交易密码错误", Convert.ToString(bad["error_info"]));
        }

        [Fact]
        public void BuyLowersTheFundsAndItsRevokeCancelsTheOrder()
        {
            IT2DataHandler t2 = Connect();
            Login(t2, "100002", "222222");
            decimal before = EnableBalance(t2);

            // below the last price (9.76): the order stays open
            DataRow buy = AsyCall(t2, 619003, AccountKeys("otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way"),
                AccountValues("600200", 100m, 9.50m, "0B0", "A", "7")).Rows[0];
            Assert.Equal("0", Convert.ToString(buy["error_no"]));
            string entrustNo = Convert.ToString(buy["entrust_no"]);
            Assert.Equal(before - 950m, EnableBalance(t2));
            DataTable open = AsyCall(t2, 619005, AccountKeys("request_num"), AccountValues(10000));
            Assert.Contains(open.Rows.Cast<DataRow>(), r => Convert.ToString(r["entrust_no"]) == entrustNo);

            DataRow revoke = AsyCall(t2, 619004, AccountKeys("entrust_no", "op_entrust_way"), AccountValues(entrustNo, "7")).Rows[0];
            Assert.Equal("0", Convert.ToString(revoke["error_no"]));
            Assert.Equal(before, EnableBalance(t2));
            DataTable today = AsyCall(t2, 619006, AccountKeys("request_num"), AccountValues(10000));
            Assert.Equal("6", Convert.ToString(today.Select("entrust_no = '" + entrustNo + "'")[0]["entrust_status"]));
        }
    }
}

// Stand-in for the T2 trading server (the broker's trading back end, which can't be had here):
// an in-process server that answers the function numbers the client sends, from the accounts,
// products, holdings and orders it keeps. It is seeded from t2server.xml beside the program
// and keeps its changes in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        internal class Answer
        {
            internal DataTable Table;
            internal int EsbErrorNo;
            internal string EsbErrorInfo = "";
        }

        private class Product
        {
            internal Dictionary<string, string> Fields = new Dictionary<string, string>();
            internal string Code { get { return Fields["otc_code"]; } }
            internal string Name { get { return Fields["otc_name"]; } }
            internal decimal Get(string name, decimal dflt)
            {
                string v;
                decimal d;
                return Fields.TryGetValue(name, out v) && decimal.TryParse(v, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : dflt;
            }
        }

        private class Holding
        {
            internal string Code;
            internal decimal CurrentAmount;
            internal decimal FrozenAmount;   // held back by open sell orders
            internal decimal CostBalance;    // total cost of the current amount
        }

        private class Account
        {
            internal string ClientId, FundAccount, Password, FundPassword, ClientName, OtcAccount, HolderStatus, BranchNo, BankNo, OtcexchType, MoneyType;
            internal string IdKind, IdNo, MobileTel, BankAccount, BankPassword;
            internal decimal BankBalance;
            internal decimal CurrentBalance;
            internal decimal FrozenBalance;  // held back by open buy orders
            internal bool LoggedIn;
            internal readonly List<Holding> Holdings = new List<Holding>();
        }

        private class Order
        {
            internal string EntrustNo, FundAccount, Code, OtcProp, OtcexchType, InitDate, EntrustTime, Status;
            internal decimal Amount, Price, BusinessAmount, BusinessPrice, Frozen;
            internal bool Alert;             // pre-placed (alert) order: kept, not sent to the market
            internal bool Buy { get { return OtcProp.Length > 1 && OtcProp[1] == 'B'; } }
        }

        private class Deal
        {
            internal string BusinessNo, EntrustNo, FundAccount, Code, OtcProp, Date, Time;
            internal decimal Amount, Price;
        }

        private static readonly object sync = new object();
        private static TradingServer instance;

        private readonly List<Product> products = new List<Product>();
        private readonly List<Account> accounts = new List<Account>();
        private readonly List<Order> orders = new List<Order>();
        private readonly List<Deal> deals = new List<Deal>();
        private readonly List<KeyValuePair<string, string>> branches = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, string>> markets = new List<KeyValuePair<string, string>>();
        private readonly List<string[]> agents = new List<string[]>();   // branch_no, agent_no, agent_name
        private readonly List<string[]> banks = new List<string[]>();    // bank_no, bank_name
        private int nextEntrustNo = 1;
        private int nextBusinessNo = 1;

        internal static string DataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "t2server.xml"); }
        }

        internal static TradingServer Instance
        {
            get
            {
                lock (sync)
                {
                    if (instance == null) instance = Load(DataFile);
                    return instance;
                }
            }
        }

        #region connection

        internal static List<string> SplitServers(string servers)
        {
            return (servers ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>Whether an address names this machine (the server runs in this process).</summary>
        internal static bool IsThisMachine(string host)
        {
            if (string.IsNullOrEmpty(host)) return false;
            if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase)) return true;
            if (host.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase)) return true;
            IPAddress ip;
            if (!IPAddress.TryParse(host, out ip)) return false;
            if (IPAddress.IsLoopback(ip)) return true;
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                        if (ua.Address.Equals(ip)) return true;
            }
            catch (NetworkInformationException)
            {
            }
            return false;
        }

        /// <summary>
        /// Tries the servers of the list in order. A licence handed over (licence number or file)
        /// is refused: none is issued for this server. Returns 0 and the address reached, or an
        /// error number and text.
        /// </summary>
        internal static int TryConnect(string servers, string licenseNo, string licenseFile,
            Action<string, int, string> onServerError, out string error, out string address)
        {
            address = null;
            List<string> list = SplitServers(servers);
            if (list.Count == 0)
            {
                error = "未配置交易服务器地址";
                return 1001;
            }
            foreach (string server in list)
            {
                int colon = server.LastIndexOf(':');
                string host = colon > 0 ? server.Substring(0, colon) : server;
                int port;
                if (colon <= 0 || !int.TryParse(server.Substring(colon + 1), out port) || port <= 0 || port > 65535 || !IsThisMachine(host))
                {
                    if (onServerError != null) onServerError(server, 1002, "连接服务器失败：" + server);
                    continue;
                }
                // Any licence number or licence file given makes the first reachable entry fail
                // with 1003, and the licence's content is never looked at. Only a call with
                // neither succeeds. A real connection instead validates the licence handed to it.
                if (!string.IsNullOrEmpty(licenseNo) || !string.IsNullOrEmpty(licenseFile))
                {
                    error = "许可证无效。";
                    return 1003;
                }
                address = server;
                error = "";
                return 0;
            }
            error = "连接服务器失败";
            return 1002;
        }

        internal static int TryConnect(string servers, string licenseNo, string licenseFile,
            Action<string, int, string> onServerError, out string error)
        {
            string address;
            return TryConnect(servers, licenseNo, licenseFile, onServerError, out error, out address);
        }

        #endregion

        #region data file

        private static string Attr(XmlElement e, string name, string dflt = "")
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : dflt;
        }

        private static decimal Dec(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        private static TradingServer Load(string path)
        {
            TradingServer server = new TradingServer();
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("branch"))
                server.branches.Add(new KeyValuePair<string, string>(Attr(e, "branch_no"), Attr(e, "branch_name")));
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("market"))
                server.markets.Add(new KeyValuePair<string, string>(Attr(e, "otcexch_type"), Attr(e, "name")));
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("agent"))
                server.agents.Add(new[] { Attr(e, "branch_no"), Attr(e, "agent_no"), Attr(e, "agent_name") });
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("bank"))
                server.banks.Add(new[] { Attr(e, "bank_no"), Attr(e, "bank_name") });
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("product"))
            {
                Product p = new Product();
                foreach (XmlAttribute a in e.Attributes) p.Fields[a.Name] = a.Value;
                server.products.Add(p);
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("account"))
            {
                Account a = new Account
                {
                    ClientId = Attr(e, "client_id"),
                    FundAccount = Attr(e, "fund_account", Attr(e, "client_id")),
                    Password = Attr(e, "password"),
                    FundPassword = Attr(e, "fund_password", Attr(e, "password")),
                    ClientName = Attr(e, "client_name"),
                    OtcAccount = Attr(e, "otc_account"),
                    HolderStatus = Attr(e, "holder_status", "0"),
                    BranchNo = Attr(e, "branch_no", "11"),
                    BankNo = Attr(e, "bank_no"),
                    OtcexchType = Attr(e, "otcexch_type"),
                    MoneyType = Attr(e, "money_type", "0"),
                    IdKind = Attr(e, "id_kind", "0"),
                    IdNo = Attr(e, "id_no"),
                    MobileTel = Attr(e, "mobile_tel"),
                    BankAccount = Attr(e, "bank_account"),
                    BankPassword = Attr(e, "bank_password"),
                    BankBalance = Dec(Attr(e, "bank_balance")),
                    CurrentBalance = Dec(Attr(e, "current_balance"))
                };
                foreach (XmlElement h in e.SelectNodes("holding"))
                {
                    decimal amount = Dec(Attr(h, "current_amount"));
                    a.Holdings.Add(new Holding { Code = Attr(h, "otc_code"), CurrentAmount = amount, CostBalance = amount * Dec(Attr(h, "cost_price")) });
                }
                foreach (XmlElement d in e.SelectNodes("deal"))
                {
                    // a deal of an earlier day: its order and its deal
                    string entrustNo = server.NewEntrustNo();
                    Order o = new Order
                    {
                        EntrustNo = entrustNo, FundAccount = a.FundAccount, Code = Attr(d, "otc_code"), OtcProp = Attr(d, "otc_prop"),
                        InitDate = DateTime.Now.AddDays(-(double)Dec(Attr(d, "days_ago"))).ToString("yyyyMMdd"), EntrustTime = Attr(d, "time"), Status = "8",
                        Amount = Dec(Attr(d, "amount")), Price = Dec(Attr(d, "price")),
                        BusinessAmount = Dec(Attr(d, "amount")), BusinessPrice = Dec(Attr(d, "price"))
                    };
                    Product p = server.FindProduct(o.Code);
                    o.OtcexchType = p != null ? p.Fields["otcexch_type"] : "";
                    server.orders.Add(o);
                    server.deals.Add(new Deal
                    {
                        BusinessNo = server.NewBusinessNo(), EntrustNo = entrustNo, FundAccount = a.FundAccount, Code = o.Code,
                        OtcProp = o.OtcProp, Date = o.InitDate, Time = o.EntrustTime, Amount = o.Amount, Price = o.Price
                    });
                }
                server.accounts.Add(a);
            }
            return server;
        }

        private string NewEntrustNo()
        {
            return (nextEntrustNo++).ToString(CultureInfo.InvariantCulture);
        }

        private string NewBusinessNo()
        {
            return (nextBusinessNo++).ToString(CultureInfo.InvariantCulture);
        }

        private Product FindProduct(string code)
        {
            return products.FirstOrDefault(p => p.Code == code);
        }

        #endregion

        #region answers

        // Numeric fields come back as decimals (the client sums and computes with them); the others as text.
        private static readonly string[] numericSuffixes = { "_amount", "_price", "_balance", "_value", "_fare", "_ratio", "_rate", "_unit", "_lot_size", "_lot_step" };

        private static Type FieldType(string name)
        {
            Type type;
            if (fieldTypes.TryGetValue(name, out type)) return type;
            foreach (string s in numericSuffixes) if (name.EndsWith(s)) return typeof(decimal);
            return typeof(string);
        }

        /// <summary>A table of the given fields with one row per record.</summary>
        private static DataTable Table(string[] fields, IEnumerable<object[]> records)
        {
            DataTable dt = new DataTable("answer");
            foreach (string f in fields) dt.Columns.Add(f, FieldType(f));
            foreach (object[] r in records)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < fields.Length; i++) row[i] = r[i] ?? (object)DBNull.Value;
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>An answer without a result set (the call returns no table).</summary>
        private static Answer NoRecords()
        {
            return new Answer { Table = null };
        }

        private static Answer Rows(string[] fields, IEnumerable<object[]> records)
        {
            return new Answer { Table = Table(fields, records) };
        }

        /// <summary>A business error: one record with error_no and error_info.</summary>
        private static Answer Error(int errorNo, string errorInfo)
        {
            return Rows(new[] { "error_no", "error_info" }, new[] { new object[] { errorNo.ToString(), errorInfo } });
        }

        /// <summary>A success record of an operation: error_no 0 plus the given fields.</summary>
        private static Answer Done(string[] fields, object[] values)
        {
            return Rows(new[] { "error_no", "error_info" }.Concat(fields).ToArray(),
                new[] { new object[] { "0", "" }.Concat(values).ToArray() });
        }

        private static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }
        private static string Now { get { return DateTime.Now.ToString("HHmmss"); } }

        #endregion

        /// <summary>Answers one request. Unknown function numbers get the message-layer error "无此功能".</summary>
        internal Answer Handle(int functionId, Dictionary<string, string> request)
        {
            Func<Dictionary<string, string>, Answer> handler;
            if (!Handlers.TryGetValue(functionId, out handler))
            {
                Answer none = Rows(new[] { "error_no", "error_info" },
                    new[] { new object[] { "-1", string.Format("[{0}][无此功能][]", functionId) } });
                none.EsbErrorNo = -1;
                none.EsbErrorInfo = "无此功能";
                return none;
            }
            lock (sync)
            {
                return handler(request);
            }
        }
    }
}

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        /// <summary>For the unified sign-in stand-in, which shares the accounts.</summary>
        internal static bool HasAccount(string id)
        {
            TradingServer server = Instance;
            lock (sync) return server.FindAccount(id) != null;
        }

        internal static bool CheckPassword(string id, string password)
        {
            TradingServer server = Instance;
            lock (sync)
            {
                Account a = server.FindAccount(id ?? "");
                return a != null && a.Password == password;
            }
        }
    }
}

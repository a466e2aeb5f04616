using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>The quote session that FormLogin makes, shared by the tests that need quotes.</summary>
    internal static class QuoteLogin
    {
        private static readonly object sessionLock = new object();

        /// <summary>
        /// The quote login of the program's own login window (the quote columns' names read, then
        /// FormLogin.ThreadH5Connect: h5sdk.xml read, the session made with SdkCallback's handlers and
        /// logged on, then its trading connect), and the code list that its InitH5 loads.
        /// </summary>
        internal static void Open()
        {
            lock (sessionLock)
            {
                if (GlobalData.session != null && GlobalData.PriceScale != 0)
                    return;
                // the client reads its settings files relative to the current folder, the program's (Program.Main)
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                FormLogin login = Program.CreateLogin(Program.CreateContainer());
                // the quote columns' names from QuoteAll.xml, as the login's initQuoteName reads them
                Call(login, "initQuoteColumn");
                Call(login, "initQuoteInfoName");
                GlobalData.isQuoteConnect = false;
                Call(login, "ThreadH5Connect");
                Assert.True(GlobalData.isQuoteConnect, "no answer to the 1001 client login");
                GlobalData.insertStockInit(GlobalData.getStockInitInformationList(GlobalData.marketTypes));
            }
        }

        private static void Call(FormLogin login, string method)
        {
            typeof(FormLogin).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(login, null);
        }

        /// <summary>A stock (not an index) of the supported market in the quote stand-in's code list.</summary>
        internal static string AStock()
        {
            return GlobalData.getStockInitDt().Rows.Cast<DataRow>().First(r => Convert.ToString(r["CodeType"]) == GlobalData.MarketType + ".ESA")["StockID"].ToString();
        }
    }
}

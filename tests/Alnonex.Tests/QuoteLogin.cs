using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AddIns_Global_View;
using Alnonex.H5.SDK;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>The quote session that FormLogin makes, shared by the tests that need quotes.</summary>
    internal static class QuoteLogin
    {
        private static readonly object sessionLock = new object();

        /// <summary>GlobalData.session made and logged on the way FormLogin does it, with SdkCallback's handlers.</summary>
        internal static void Open()
        {
            lock (sessionLock)
            {
                // the market the login takes from h5sdk.xml (supportmkttypes)
                GlobalData.MarketType = "XSHG";
                if (GlobalData.session != null && GlobalData.PriceScale != 0)
                    return;
                IH5SdkAdapter sdk = H5SDK.CreateH5SdkAdapter("xxx-xxx-xxx", "yyy-yyy-yyy", null, null, true);
                ISessionOptions options = sdk.CreateSessionOptions();
                options.SetServerIp("127.0.0.1", 0);
                options.SetServerPort(9999, 0);
                SdkCallback.connectedEvent.Reset();
                GlobalData.session = sdk.CreateSession(options);
                GlobalData.session.OnConnectEvent += SdkCallback.session_OnConnectEvent;
                GlobalData.session.OnSdkLoginEvent += SdkCallback.session_OnSdkLoginEvent;
                GlobalData.session.OnReceivedEvent += SdkCallback.session_OnReceivedEvent;
                sdk.StartAllSessions(false);
                Assert.True(SdkCallback.connectedEvent.WaitOne(10000), "no answer to the 1001 client login");
                GlobalData.marketTypes = new List<int> { 257 };
                GlobalData.insertStockInit(GlobalData.getStockInitInformationList(GlobalData.marketTypes));
            }
        }

        /// <summary>A stock (not an index) of the quote stand-in's code list.</summary>
        internal static string AStock()
        {
            return GlobalData.getStockInitDt().Rows.Cast<DataRow>().First(r => Convert.ToString(r["CodeType"]).EndsWith(".ESA"))["StockID"].ToString();
        }
    }
}

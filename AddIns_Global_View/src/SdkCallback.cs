/*
 * Static callbacks for one quote session carry it from connection to data. On connect the code
 * flags success and starts an asynchronous SDK login; once that login succeeds it sends a client
 * login request built from two fixed strings. Close and core-failure callbacks report "UnConnect"
 * and reconnect, which starts the cycle again. Every received message reports "Connect" and is
 * dispatched by function ID. 1001 wakes all five static AutoResetEvents that login screens wait
 * on. 1004 loads stock initialisation data and raises the init events for whichever view
 * GlobalData marks as visible, and 2002, 2003 and 3001 go to Subscribe. Shared state lives in
 * GlobalData flags and in the static events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Alnonex.H5.SDK;
using System.Threading;
using System.Windows.Forms;


namespace AddIns_Global_View
{
    /// <summary>
    /// 创建一个委托，用于 重连成功 后刷新界面
    /// </summary>
    public delegate void ReInitHandle();

    public class SdkCallback
    {
        public event ReInitHandle ReInitData;
        /// <summary>
        /// Starts unsignalled; each Set releases one waiting thread and resets, and a Set with no
        /// waiter stays latched until the next WaitOne.
        /// </summary>
        public static AutoResetEvent connectedEvent = new AutoResetEvent(false);
        // 登录界面在切换站点、重连、浏览行情时各自等待的客户登录应答
        public static AutoResetEvent connectedEvent1 = new AutoResetEvent(false);
        public static AutoResetEvent connectedEvent2 = new AutoResetEvent(false);
        public static AutoResetEvent connectedEvent3 = new AutoResetEvent(false);
        public static AutoResetEvent connectedEvent4 = new AutoResetEvent(false);
        // 客户登录应答出错时通知登录界面错误信息
        public static event Action<string> loginAnsinfoEvent;

        public static event EventHandler CallInitEvent;
        public static event EventHandler CallTimeInitEvent;
        public static event EventHandler CallStockInfoInitEvent;
        public static event EventHandler CallKineInitEvent;
        /// <summary>
        /// Raised with the text "Connect" or "UnConnect" as the sender and null args, so handlers
        /// read the state by casting sender to string.
        /// </summary>
        public static event EventHandler ConnectStatusChange;
        public static event EventHandler CallCodeListEvent;

        public static void session_OnConnectEvent(ISession session, String peerIp, int peerPort, String localIp, int localPort)
        {
            Console.WriteLine(String.Format("连接已建立: 使用本机的IP地址{0}端口{1}连接到远程IP地址{2}端口{3}\n",
                    localIp,
                    localPort,
                    peerIp,
                    peerPort));
            // isReConnectSuc becomes 1 on connect and on every received message, and 2 after the
            // core failure callback.
            GlobalData.isReConnectSuc = 1;
            // Asynchronous; only the SDK-level login starts here, and its result comes back
            // through a callback.
            session.AsyncSdkLogin(10000);
        }

        public static void session_OnSdkLoginEvent(ISession session)
        {

            String log = "";
            System.Console.WriteLine(String.Format("H5SDK底层登录成功"));

            // 进行客户登录操作(该操作是异步操作,相应通过回调函数进行回应)
            IHsCommMessage loginRequest = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_LOGIN, RequestNo.REQUEST);
            loginRequest.GetItem(RequestNo.H5SDK_TAG_USER_NAME).SetString("userName", 0);
            loginRequest.GetItem(RequestNo.H5SDK_TAG_HQ_TOKEN).SetString("token", 0);
            session.AsyncSend(loginRequest);
            // The request is disposed right after AsyncSend, so it must not be touched once sent.
            loginRequest.Dispose();
            // Set as soon as the request is sent, before any answer, so it marks SDK-level login,
            // not a confirmed client login.
            GlobalData.ConnectFlag = true;
            log = "H5SDK底层登录成功";
            GlobalData.WriteLogToFile(log);
        }

        public static void session_OnErrorEvent(ISession session, int errorNo)
        {
            // Only reports the disconnected state; unlike the close and core callbacks, it does
            // not reconnect here.
            if (ConnectStatusChange != null)
                ConnectStatusChange("UnConnect", null);
            Console.WriteLine(String.Format("发生错误: 错误号{0}",
                        errorNo));
        }

        public static void session_OnCoreEvent(ISession session)
        {

            if (ConnectStatusChange != null)
                ConnectStatusChange("UnConnect", null);
            GlobalData.isReConnectSuc = 2;

            Console.WriteLine(String.Format("尝试多次连接后仍然无法连接成功"));
            // Retries after repeated failures; a successful connect goes through
            // session_OnConnectEvent again, which redoes the login.
            session.AsyncConnect();
            
        }

        public static void session_OnCloseEvent(ISession session, int reason)
        {
            if (ConnectStatusChange != null)
                ConnectStatusChange("UnConnect", null);
            Console.WriteLine(String.Format("连接断开: 原因{0}",
                        reason));
            session.AsyncConnect();
           
        }

        /// <summary>
        /// 异步方式响应事件
        /// </summary>
        /// <param name="session"></param>
        /// <param name="responseHsCommMessage"></param>
        public static void session_OnReceivedEvent(ISession session, IHsCommMessage responseHsCommMessage)
        {
            if (ConnectStatusChange != null)
                ConnectStatusChange("Connect", null);

            uint headErrorNo = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_NO).GetInt32(0);
            string headErrorInfo = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_INFO).GetString(0);
            // A nonzero error is only logged; the message is still dispatched below, so cases 1001
            // and 4001 test headErrorNo themselves.
            if (headErrorNo != 0)
            {
                H5sdkLog.h5log.WriteLogFile(Properties.Resources.RedataError);
            }
            // A fresh Subscribe is made for every message, including those the switch does not
            // hand to it.
            Subscribe sub = new Subscribe();
            uint functionId = responseHsCommMessage.FunctionID;
            IRecord body = responseHsCommMessage.GetBody();
            if (ConnectStatusChange != null)
                ConnectStatusChange("Connect", null);
            GlobalData.isReConnectSuc = 1;
            switch (functionId)
            {
                // Stored data is replaced only when the list is non-empty. TimeKLineQuoteVisible 0
                // raises CallInitEvent, 1 raises the time and stock info events, 2 raises the
                // K-line and stock info events, and any other value raises none. An exception is
                // logged and the method returns at once.
                case 1004:
                    try
                    {
                        List<StockInitInformation> svList = GlobalData.getStockInitInformationList(GlobalData.marketTypes);
                        if (svList.Count > 0)
                            GlobalData.insertStockInit(svList);
                        if (GlobalData.TimeKLineQuoteVisible == 0)
                            CallInitEvent(null, null);

                        if (GlobalData.TimeKLineQuoteVisible == 1)
                        {
                            CallTimeInitEvent(null, null);
                            CallStockInfoInitEvent(null, null);
                        }

                        if (GlobalData.TimeKLineQuoteVisible == 2)
                        {

                            CallKineInitEvent(null, null);
                            CallStockInfoInitEvent(null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalData.WriteLogToFile(ex.ToString());
                        return;
                    }

                    break;
                // All five waits are released whether login failed or succeeded, so a waiter
                // learns of a failure only through loginAnsinfoEvent.
                case 1001:
                    if (headErrorNo != 0 && loginAnsinfoEvent != null)
                        loginAnsinfoEvent(headErrorInfo);
                    connectedEvent.Set();
                    connectedEvent1.Set();
                    connectedEvent2.Set();
                    connectedEvent3.Set();
                    connectedEvent4.Set();
                    break;
                case 2002:
                case 2003:
                    sub.getAsynResp(responseHsCommMessage);
                    break;
                case 3001:
                    sub.getAsynResp(responseHsCommMessage);
                    break;
                // On failure CallCodeListEvent is raised so listeners can act on the failed
                // subscription; success is only logged.
                case 4001:
                    if (headErrorNo != 0)
                    {
                        H5sdkLog.h5log.WriteLogFile("主推异步订阅失败headErrorNo = " + headErrorNo);
                        if (CallCodeListEvent != null)
                            CallCodeListEvent(null, null);
                    }
                    else
                    {
                        H5sdkLog.h5log.WriteLogFile("主推异步订阅成功");
                    }
                    break;
                case 6001://异步推送最快行情
                    break;
            }
            // 释放应答响应消息
            responseHsCommMessage.Dispose();
        }
    }
}

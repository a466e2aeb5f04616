using System;
using h5sdkCSharp;

namespace Alnonex.H5.SDK
{
    /// <summary>Answer of the application to a callback it handles (the SDK ignores it).</summary>
    public delegate void OnReceivedEventHandler(ISession session, IHsCommMessage response);

    /// <summary>The connection closed; reason is the SDK's close reason.</summary>
    public delegate void OnCloseEventHandler(ISession session, int reason);

    /// <summary>An error of the connection (errorNo: the SDK's error number).</summary>
    public delegate void OnErrorEventHandler(ISession session, int errorNo);

    /// <summary>The SDK gave up connecting after trying every server.</summary>
    public delegate void OnCoreEventHandler(ISession session);

    /// <summary>A session with a quote server: requests go out through it, answers and pushes come back as events on the SDK's thread.</summary>
    public interface ISession
    {
        event OnConnectEventHandler OnConnectEvent;
        event OnSdkLoginEventHandler OnSdkLoginEvent;
        event OnReceivedEventHandler OnReceivedEvent;
        event OnCloseEventHandler OnCloseEvent;
        event OnErrorEventHandler OnErrorEvent;
        event OnCoreEventHandler OnCoreEvent;

        bool Connected { get; }

        /// <summary>True once the SDK-level login of the current connection is done.</summary>
        bool Logon { get; }

        IHsCommMessage CreateMessage(int packetType, int functionId, int messageType);

        /// <summary>Sends the request and fills response with the answer; returns 0 or the SDK's error number (the response then carries it in its head).</summary>
        int SyncCall(IHsCommMessage request, IHsCommMessage response, int timeout);

        /// <summary>Sends the request; the answer arrives through OnReceivedEvent. Throws H5SessionException when the session is not logged on.</summary>
        int AsyncSend(IHsCommMessage request);

        /// <summary>Connects again to the session's servers.</summary>
        int AsyncConnect();

        int AsyncConnect(string ip, ushort port);

        int AsyncSdkLogin(int timeout);

        /// <summary>The client login (1001) made synchronously; callback null waits for the answer.</summary>
        ILoginAnsInfo LoginByUser(string userName, string token, object callback);
    }

    /// <summary>The answer of a client login.</summary>
    public interface ILoginAnsInfo
    {
        bool HasError { get; }

        /// <summary>The server's error text ("Session Full" when the server takes no more users).</summary>
        string Error { get; }
    }

    internal class LoginAnsInfo : ILoginAnsInfo
    {
        public bool HasError { get; set; }

        public string Error { get; set; }
    }

    /// <summary>The managed session over a native CH5Session.</summary>
    public class Session : ISession
    {
        private const int TAG_ERROR_NO = 9, TAG_ERROR_INFO = 10, TAG_USER_NAME = 20001, TAG_HQ_TOKEN = 20051;

        private readonly CH5Session native;
        private readonly H5SdkCallback callback;

        /// <summary>The session that most recently finished its SDK login (the quote adapter asks through it).</summary>
        public static ISession Current { get; private set; }

        internal Session(CH5Sdk sdk, CH5SessionOptions options)
        {
            callback = new H5SdkCallback(this);
            callback.OnSdkLoginEvent += session => Current = session;
            native = sdk.CreateSession(options, callback);
        }

        public event OnConnectEventHandler OnConnectEvent
        {
            add { callback.OnConnectEvent += value; }
            remove { callback.OnConnectEvent -= value; }
        }

        public event OnSdkLoginEventHandler OnSdkLoginEvent
        {
            add { callback.OnSdkLoginEvent += value; }
            remove { callback.OnSdkLoginEvent -= value; }
        }

        public event OnReceivedEventHandler OnReceivedEvent
        {
            add { callback.OnReceivedEvent += value; }
            remove { callback.OnReceivedEvent -= value; }
        }

        public event OnCloseEventHandler OnCloseEvent
        {
            add { callback.OnCloseEvent += value; }
            remove { callback.OnCloseEvent -= value; }
        }

        public event OnErrorEventHandler OnErrorEvent
        {
            add { callback.OnErrorEvent += value; }
            remove { callback.OnErrorEvent -= value; }
        }

        public event OnCoreEventHandler OnCoreEvent
        {
            add { callback.OnCoreEvent += value; }
            remove { callback.OnCoreEvent -= value; }
        }

        public bool Connected
        {
            get { return native.IsConnected; }
        }

        public bool Logon
        {
            get { return native.IsLogon; }
        }

        public IHsCommMessage CreateMessage(int packetType, int functionId, int messageType)
        {
            return new HsCommMessage(native.CreateMessage(packetType, functionId, messageType));
        }

        public int SyncCall(IHsCommMessage request, IHsCommMessage response, int timeout)
        {
            CH5IHsCommMessage answer;
            int ret = native.SyncCall(((HsCommMessage)request).Native, out answer, timeout);
            ((HsCommMessage)response).Native = answer;
            return ret;
        }

        public int AsyncSend(IHsCommMessage request)
        {
            int ret = native.AsyncSend(((HsCommMessage)request).Native);
            if (ret != CH5Session.H5SDK_OK)
            {
                throw new H5SessionException(ret, "会话未连接或未登录");
            }
            return ret;
        }

        public int AsyncConnect()
        {
            return native.AsyncConnect();
        }

        public int AsyncConnect(string ip, ushort port)
        {
            return native.AsyncConnect(ip, port);
        }

        public int AsyncSdkLogin(int timeout)
        {
            return native.AsyncSdkLogin(timeout);
        }

        public ILoginAnsInfo LoginByUser(string userName, string token, object callback)
        {
            IHsCommMessage request = CreateMessage(3, 1001, 0);
            request.GetItem(TAG_USER_NAME).SetString(userName, 0);
            request.GetItem(TAG_HQ_TOKEN).SetString(token, 0);
            IHsCommMessage response = new HsCommMessage();
            SyncCall(request, response, 5000);
            request.Dispose();
            LoginAnsInfo answer = new LoginAnsInfo();
            answer.HasError = response.GetHead().GetItem(TAG_ERROR_NO).GetInt32(0) != 0;
            answer.Error = response.GetHead().GetItem(TAG_ERROR_INFO).GetString(0);
            response.Dispose();
            return answer;
        }
    }

    /// <summary>An SDK call failed; ErrorNo is the SDK's error number.</summary>
    public class H5SessionException : Exception
    {
        public int ErrorNo { get; private set; }

        public H5SessionException(int errorNo, string message)
            : base(message)
        {
            ErrorNo = errorNo;
        }

        /// <summary>"[errorNo] message", for the log.</summary>
        public string ToShortString()
        {
            return "[" + ErrorNo + "] " + Message;
        }
    }
}

// Stand-in for the native H5 quote SDK's session layer (h5sdkCSharp CH5Session, CH5SessionOptions,
// CH5ISdkCallbackInterface, CH5Sdk). There is no network: a session "connects" in-process to the
// H5QuoteServer stand-in when the address is this machine's (loopback or one of its own
// addresses); any other address fails after a connect timeout like an unreachable server.
// As with the native SDK, every callback arrives on the session's own SDK thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace h5sdkCSharp
{
    /// <summary>The application's callback object; the SDK calls it on its own thread.</summary>
    public abstract class CH5ISdkCallbackInterface
    {
        public virtual void OnConnect(CH5Session mgrSession, string peerIp, int peerPort, string localIp, int localPort) { }
        public virtual void OnSdkLogin(CH5Session mgrSession) { }
        public virtual void OnReceived(CH5Session mgrSession, CH5IHsCommMessage mgrResponse) { }
        public virtual void OnClose(CH5Session mgrSession, int reason) { }
        public virtual void OnError(CH5Session mgrSession, int errorNo) { }
        public virtual void OnCore(CH5Session mgrSession) { }
    }

    /// <summary>The server list of a session (index 0 is tried first).</summary>
    public class CH5SessionOptions
    {
        private readonly SortedDictionary<int, string> ips = new SortedDictionary<int, string>();
        private readonly SortedDictionary<int, ushort> ports = new SortedDictionary<int, ushort>();

        public void SetServerIp(string ip, int index)
        {
            ips[index] = ip;
        }

        public void SetServerPort(ushort port, int index)
        {
            ports[index] = port;
        }

        internal List<KeyValuePair<string, ushort>> Servers()
        {
            List<KeyValuePair<string, ushort>> list = new List<KeyValuePair<string, ushort>>();
            foreach (KeyValuePair<int, string> ip in ips)
            {
                ushort port;
                ports.TryGetValue(ip.Key, out port);
                list.Add(new KeyValuePair<string, ushort>(ip.Value, port));
            }
            return list;
        }
    }

    /// <summary>The SDK instance: creates sessions and starts them.</summary>
    public class CH5Sdk
    {
        private readonly List<CH5Session> sessions = new List<CH5Session>();

        public CH5Session CreateSession(CH5SessionOptions options, CH5ISdkCallbackInterface callback)
        {
            CH5Session session = new CH5Session(options, callback);
            lock (sessions) sessions.Add(session);
            return session;
        }

        /// <summary>Starts every session created so far: each connects to its first reachable server.</summary>
        public void StartAllSessions()
        {
            lock (sessions)
            {
                foreach (CH5Session session in sessions)
                    session.AsyncConnect();
            }
        }
    }

    /// <summary>One connection to a quote server.</summary>
    public class CH5Session
    {
        /// <summary>Error numbers of the native SDK.</summary>
        public const int H5SDK_OK = 0;
        public const int H5SDK_ERR_NOT_CONNECTED = -1;
        public const int H5SDK_ERR_TIMEOUT = -3;
        public const int H5SDK_ERR_CONNECT_FAILED = -2;

        /// <summary>How long a connect to an address that is not this machine's takes to fail.</summary>
        public static int ConnectTimeoutMs = 3000;

        private static int nextLocalPort = 50000;

        private readonly CH5SessionOptions options;
        private readonly CH5ISdkCallbackInterface callback;
        private readonly Queue<Action> events = new Queue<Action>();
        private Thread sdkThread;
        private volatile bool connected;
        private volatile bool logon;
        private int connectGeneration;

        internal CH5Session(CH5SessionOptions options, CH5ISdkCallbackInterface callback)
        {
            this.options = options;
            this.callback = callback;
        }

        public bool IsConnected { get { return connected; } }

        /// <summary>True once the SDK-level login (handshake) has been made on the current connection.</summary>
        public bool IsLogon { get { return logon; } }

        public CH5IHsCommMessage CreateMessage(int packetType, int functionId, int messageType)
        {
            return new CH5IHsCommMessage(packetType, functionId, messageType);
        }

        /// <summary>Connects to the servers of the options, in order.</summary>
        public int AsyncConnect()
        {
            return Connect(options.Servers());
        }

        /// <summary>Connects to the given server.</summary>
        public int AsyncConnect(string ip, ushort port)
        {
            return Connect(new List<KeyValuePair<string, ushort>> { new KeyValuePair<string, ushort>(ip, port) });
        }

        private int Connect(List<KeyValuePair<string, ushort>> servers)
        {
            int generation = Interlocked.Increment(ref connectGeneration);
            if (connected)
            {
                Disconnect();
            }
            Post(() =>
            {
                foreach (KeyValuePair<string, ushort> server in servers)
                {
                    if (IsThisMachine(server.Key))
                    {
                        if (generation != connectGeneration) return;
                        connected = true;
                        int localPort = Interlocked.Increment(ref nextLocalPort);
                        callback.OnConnect(this, server.Key, server.Value, "127.0.0.1", localPort);
                        return;
                    }
                }
                // No server of the list answers: wait as long as a connect attempt would, then report.
                Thread.Sleep(ConnectTimeoutMs);
                if (generation != connectGeneration) return;
                callback.OnError(this, H5SDK_ERR_CONNECT_FAILED);
                callback.OnCore(this);
            });
            return H5SDK_OK;
        }

        private void Disconnect()
        {
            connected = false;
            logon = false;
            H5QuoteServer.Instance.Disconnect(this);
        }

        /// <summary>The SDK-level handshake; OnSdkLogin follows on success.</summary>
        public int AsyncSdkLogin(int timeoutMs)
        {
            Post(() =>
            {
                if (!connected)
                {
                    callback.OnError(this, H5SDK_ERR_NOT_CONNECTED);
                    return;
                }
                logon = true;
                callback.OnSdkLogin(this);
            });
            return H5SDK_OK;
        }

        /// <summary>Sends a request; the answer arrives through OnReceived.</summary>
        public int AsyncSend(CH5IHsCommMessage request)
        {
            if (!connected || !logon)
            {
                return H5SDK_ERR_NOT_CONNECTED;
            }
            CH5IHsCommMessage copy = request.Clone();
            Post(() =>
            {
                CH5IHsCommMessage answer = H5QuoteServer.Instance.Handle(this, copy);
                if (answer != null) callback.OnReceived(this, answer);
            });
            return H5SDK_OK;
        }

        /// <summary>Sends a request and waits for its answer.</summary>
        public int SyncCall(CH5IHsCommMessage request, out CH5IHsCommMessage response, int timeoutMs)
        {
            if (!connected || !logon)
            {
                response = H5QuoteServer.ErrorAnswer(request, H5SDK_ERR_NOT_CONNECTED, "未登录状态");
                return H5SDK_ERR_NOT_CONNECTED;
            }
            response = H5QuoteServer.Instance.Handle(this, request.Clone());
            return H5SDK_OK;
        }

        /// <summary>A message the server pushes to this session (subscriptions).</summary>
        internal void Push(CH5IHsCommMessage message)
        {
            if (!connected) return;
            Post(() =>
            {
                if (connected) callback.OnReceived(this, message);
            });
        }

        private void Post(Action action)
        {
            lock (events)
            {
                events.Enqueue(action);
                if (sdkThread == null)
                {
                    sdkThread = new Thread(Run);
                    sdkThread.IsBackground = true;
                    sdkThread.Name = "H5SDK session";
                    sdkThread.Start();
                }
                Monitor.Pulse(events);
            }
        }

        private void Run()
        {
            while (true)
            {
                Action action;
                lock (events)
                {
                    while (events.Count == 0)
                        Monitor.Wait(events);
                    action = events.Dequeue();
                }
                try
                {
                    action();
                }
                catch (Exception)
                {
                    // An exception thrown by the application's callback does not stop the SDK thread.
                }
            }
        }

        internal static bool IsThisMachine(string ip)
        {
            if (string.IsNullOrEmpty(ip)) return false;
            if (string.Equals(ip, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            IPAddress address;
            if (!IPAddress.TryParse(ip.Trim(), out address)) return false;
            if (IPAddress.IsLoopback(address)) return true;
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                    foreach (UnicastIPAddressInformation own in nic.GetIPProperties().UnicastAddresses)
                        if (own.Address.Equals(address)) return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}

namespace h5sdkCSharp
{
    /// <summary>Stand-in for the native SDK's quote-station speed test: probes a server address.</summary>
    public static class CH5Velocimetry
    {
        /// <summary>
        /// True when a quote server answers at the address (this machine's): delayMs is the time of a
        /// server-info round trip and load the server's load in percent (its subscribed sessions).
        /// Any other address fails after timeoutMs.
        /// </summary>
        public static bool Probe(string ip, ushort port, int timeoutMs, out int delayMs, out int load)
        {
            delayMs = 0;
            load = 0;
            if (!CH5Session.IsThisMachine(ip))
            {
                Thread.Sleep(timeoutMs);
                return false;
            }
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            H5QuoteServer server = H5QuoteServer.Instance;
            server.Handle(null, new CH5IHsCommMessage(3, 1004, 0));
            delayMs = (int)watch.ElapsedMilliseconds;
            load = Math.Min(100, server.SessionCount);
            return true;
        }
    }
}

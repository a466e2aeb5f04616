// Stand-in for the T2 trading SDK: the data handler through which the client connects to the
// trading server and sends its requests (function number + fields) and gets DataTables back.
// The server is in-process (TradingServer.cs); the servers of t2sdk.ini must be on this machine.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Alnonex.Framework.Communication
{
    public interface IT2DataHandler
    {
        bool Initialed { get; }
        bool Connected { get; }
        string ServerAddress { get; }
        int ServerCount { get; }
        /// <summary>What the last settings dialog changed: 0 nothing, 1 trading server, 2 quote server, 3 both.</summary>
        int UpdateStatus { get; set; }
        T2FileUpdater FileUpdater { get; }

        event OnRegisterEventHandler OnRegister;
        event OnConnectErrorEventHandler OnConnectError;

        void Init(string configFile);
        void SetConfigItem(string section, string key, string value);
        void Connect(uint timeout);
        void ReConnect(uint timeout);
        void InitFileUpdater(int timeout);

        IT2ESBMessage GetT2Esbmsg(int route, int functionID);
        void ReleaseT2Esbmsg(IT2ESBMessage esbmsg);
        IT2UnPacker GetT2UnPacker(byte[] msgBody);
        void ReleaseT2UnPacker(IT2UnPacker unpacker);

        DataTable GetDataTable(IT2ESBMessage esbmsg, List<string> keys, List<object> values);
        DataTable GetDataTable(IT2ESBMessage esbmsg, List<string> keys, List<object> values, int timeout, IDictionary<string, string> tags = null);
        DataTable GetDataTable(List<string> keys, List<object> values, int functionID, int timeout, IDictionary<string, string> tags = null);
        void AsyGetDataTable(IT2ESBMessage esbmsg, OnReceivedDataTableDelegate onReceived, List<string> keys, List<object> values);
        void AsyGetDataTable(int functionID, OnReceivedDataTableDelegate onReceived, List<string> keys, List<object> values);
    }

    public class T2DataHandler : IT2DataHandler
    {
        private IniFile ini;
        private readonly IniFile items = new IniFile();   // SetConfigItem values: used, not saved
        private string configFile;
        private T2FileUpdater fileUpdater;

        public bool Initialed { get; private set; }
        public bool Connected { get; private set; }
        public string ServerAddress { get; private set; }
        public int UpdateStatus { get; set; }
        public bool ConfigChanged { get; set; }
        public T2Configuration Configuration { get; private set; }
        public T2FileUpdater FileUpdater { get { return fileUpdater; } }

        public event OnRegisterEventHandler OnRegister;
        public event OnConnectErrorEventHandler OnConnectError;

        public int ServerCount
        {
            get { return Configuration == null ? 0 : TradingServer.SplitServers(Configuration.Server).Count; }
        }

        /// <summary>Reads the settings file (t2sdk.ini).</summary>
        public void Init(string configFile)
        {
            string path = configFile;
            if (!File.Exists(path)) path = configFile.Replace('\\', '/');
            if (!File.Exists(path))
                throw new T2CommunicationException(10001, "配置文件不存在：" + configFile);
            this.configFile = path;
            ini = IniFile.Load(path);
            Configuration = new T2Configuration(ini);
            Initialed = true;
        }

        /// <summary>Init and Connect in one step.</summary>
        public void InitT2Connect(string configFile, uint timeout)
        {
            Init(configFile);
            Connect(timeout);
        }

        public void SetConfigItem(string section, string key, string value)
        {
            items.Set(section, key, value);
        }

        /// <summary>Writes the settings back to the file they were read from.</summary>
        public void SaveConfiguration()
        {
            if (ini != null) ini.Save(configFile);
        }

        private string Item(string section, string key)
        {
            string v = items.Get(section, key);
            return v != "" ? v : ini.Get(section, key);
        }

        public void Connect(uint timeout)
        {
            if (!Initialed)
                throw new T2CommunicationException(10000, "T2未初始化...");
            Connected = false;
            string error;
            string address = null;
            int ret = TradingServer.TryConnect(Configuration.Server, Item("t2sdk", "license_no"), Item("t2sdk", "license_file"),
                (server, no, info) =>
                {
                    OnConnectErrorEventHandler handler = OnConnectError;
                    if (handler != null) handler(this, new ConnectErrorEventArgs(server, no, info));
                }, out error, out address);
            if (ret != 0)
                throw new T2CommunicationException(ret, error);
            ServerAddress = address;
            Connected = true;
            OnRegisterEventHandler registered = OnRegister;
            if (registered != null) registered(this, EventArgs.Empty);
        }

        public void ReConnect(uint timeout)
        {
            Connected = false;
            Connect(timeout);
        }

        public void InitFileUpdater(int timeout)
        {
            if (!Connected)
                throw new T2FileUpdateException(10002, "未连接交易服务器");
            fileUpdater = new T2FileUpdater(AppDomain.CurrentDomain.BaseDirectory);
        }

        public IT2ESBMessage GetT2Esbmsg(int route, int functionID)
        {
            return new T2ESBMessage(route, functionID);
        }

        /// <summary>Gives the message back (nothing to free here: the answers carry their own messages).</summary>
        public void ReleaseT2Esbmsg(IT2ESBMessage esbmsg)
        {
        }

        public IT2UnPacker GetT2UnPacker(byte[] msgBody)
        {
            return new T2UnPacker(msgBody);
        }

        public void ReleaseT2UnPacker(IT2UnPacker unpacker)
        {
        }

        private static Dictionary<string, string> Fields(List<string> keys, List<object> values)
        {
            Dictionary<string, string> request = new Dictionary<string, string>();
            for (int i = 0; i < keys.Count; i++)
                request[keys[i]] = i >= values.Count ? "" : values[i] is byte[] ? Convert.ToBase64String((byte[])values[i])   // raw data field
                    : Convert.ToString(values[i], CultureInfo.InvariantCulture);
            return request;
        }

        private void CheckConnected()
        {
            if (!Connected)
                throw new T2CommunicationException(-1, "交易通讯断开");
        }

        /// <summary>Sends the request and waits for the answer. Errors of the message layer are
        /// thrown as T2Exception, with the answer's body left in esbmsg.MsgBody.</summary>
        public DataTable GetDataTable(IT2ESBMessage esbmsg, List<string> keys, List<object> values)
        {
            return GetDataTable(esbmsg, keys, values, 5000, null);
        }

        public DataTable GetDataTable(IT2ESBMessage esbmsg, List<string> keys, List<object> values, int timeout, IDictionary<string, string> tags = null)
        {
            CheckConnected();
            T2ESBMessage msg = (T2ESBMessage)esbmsg;
            TradingServer.Answer answer = TradingServer.Instance.Handle(msg.FunctionID, Fields(keys, values));
            msg.ErrorNo = answer.EsbErrorNo;
            msg.ErrorInfo = answer.EsbErrorInfo;
            msg.MsgBody = T2Packer.Pack(answer.Table);
            if (answer.EsbErrorNo != 0)
                throw new T2Exception(answer.EsbErrorNo, answer.EsbErrorInfo);
            return answer.Table;   // null when the answer has no result set
        }

        public DataTable GetDataTable(List<string> keys, List<object> values, int functionID, int timeout, IDictionary<string, string> tags = null)
        {
            IT2ESBMessage esbmsg = GetT2Esbmsg(0, functionID);
            try
            {
                return GetDataTable(esbmsg, keys, values, timeout, tags);
            }
            finally
            {
                ReleaseT2Esbmsg(esbmsg);
            }
        }

        private readonly System.Collections.Concurrent.BlockingCollection<Action> answers = new System.Collections.Concurrent.BlockingCollection<Action>();
        private Thread receiver;

        /// <summary>Sends the request and returns at once. The answers of this connection come to their
        /// onReceived one at a time, in request order, on the connection's receiving thread, each
        /// with its own answer message (the request message may be released meanwhile).</summary>
        public void AsyGetDataTable(IT2ESBMessage esbmsg, OnReceivedDataTableDelegate onReceived, List<string> keys, List<object> values)
        {
            CheckConnected();
            T2ESBMessage request = (T2ESBMessage)esbmsg;
            int functionID = request.FunctionID;
            T2ESBMessage reply = new T2ESBMessage(request.Route, functionID) { SystemNo = request.SystemNo };
            Dictionary<string, string> fields = Fields(keys, values);
            lock (answers)
            {
                if (receiver == null)
                {
                    receiver = new Thread(() =>
                    {
                        foreach (Action deliver in answers.GetConsumingEnumerable()) deliver();
                    });
                    receiver.IsBackground = true;
                    receiver.Name = "T2 receiver";
                    receiver.Start();
                }
            }
            answers.Add(() =>
            {
                TradingServer.Answer answer = TradingServer.Instance.Handle(functionID, fields);
                // a refused order or revoke (a record with a non-zero error_no) comes as the reply's error number
                // and text, no table, as the view's dealT2Package reads it; other replies keep their error record
                DataRow refusal = Array.IndexOf(new[] { 619003, 619004, 619013, 619020, 619021, 619023 }, functionID) >= 0 && answer.EsbErrorNo == 0 && answer.Table != null && answer.Table.Columns.Contains("error_no") && answer.Table.Rows.Count > 0 ? answer.Table.Rows[0] : null;
                if (refusal != null && Convert.ToString(refusal["error_no"]) != "0") { answer.EsbErrorNo = Convert.ToInt32(refusal["error_no"]); answer.EsbErrorInfo = Convert.ToString(refusal["error_info"]); }
                reply.ErrorNo = answer.EsbErrorNo;
                reply.ErrorInfo = answer.EsbErrorInfo;
                reply.MsgBody = T2Packer.Pack(answer.Table);
                if (onReceived != null)
                    onReceived(reply, answer.EsbErrorNo == 0 ? answer.Table : null);
            });
        }

        public void AsyGetDataTable(int functionID, OnReceivedDataTableDelegate onReceived, List<string> keys, List<object> values)
        {
            IT2ESBMessage esbmsg = GetT2Esbmsg(0, functionID);
            esbmsg.SystemNo = 2;
            try
            {
                AsyGetDataTable(esbmsg, onReceived, keys, values);
            }
            finally
            {
                ReleaseT2Esbmsg(esbmsg);
            }
        }
    }
}

// Stand-in for the T2 trading SDK: the connection settings (read from and saved to t2sdk.ini) and
// the SDK's low-level configuration and connection objects that the settings dialog tests with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alnonex.Framework.Communication
{
    /// <summary>The settings of the trading connection, as kept in t2sdk.ini.</summary>
    public class T2Configuration
    {
        internal readonly IniFile Ini;

        internal T2Configuration(IniFile ini)
        {
            Ini = ini;
        }

        /// <summary>Server list "ip:port;ip:port".</summary>
        public string Server { get { return Ini.Get("t2sdk", "servers"); } set { Ini.Set("t2sdk", "servers", value); } }
        public string LicenseFile { get { return Ini.Get("t2sdk", "license_file"); } set { Ini.Set("t2sdk", "license_file", value); } }
        public string LicenseDir { get { return Ini.Get("t2sdk", "license_dir"); } set { Ini.Set("t2sdk", "license_dir", value); } }
        public int Lang { get { return Ini.GetInt("t2sdk", "lang", 2052); } set { Ini.Set("t2sdk", "lang", value.ToString()); } }
        public int AutoReconnect { get { return Ini.GetInt("t2sdk", "auto_reconnect", 0); } set { Ini.Set("t2sdk", "auto_reconnect", value.ToString()); } }
        public uint AutoReconnectInterval { get { return (uint)Ini.GetInt("t2sdk", "auto_reconnect_interval", 5000); } set { Ini.Set("t2sdk", "auto_reconnect_interval", value.ToString()); } }
        public uint AutoReconnectTimeout { get { return (uint)Ini.GetInt("t2sdk", "auto_reconnect_timeout", 3000); } set { Ini.Set("t2sdk", "auto_reconnect_timeout", value.ToString()); } }
        public string SafeLevel { get { return Ini.Get("safe", "safe_level"); } set { Ini.Set("safe", "safe_level", value); } }
        public string ClientId { get { return Ini.Get("safe", "client_id"); } set { Ini.Set("safe", "client_id", value); } }
        public string CommPwd { get { return Ini.Get("safe", "comm_pwd"); } set { Ini.Set("safe", "comm_pwd", value); } }
        public string CertFile { get { return Ini.Get("safe", "cert_file"); } set { Ini.Set("safe", "cert_file", value); } }
        public string CertPwd { get { return Ini.Get("safe", "cert_pwd"); } set { Ini.Set("safe", "cert_pwd", value); } }
        public string ProxyType { get { return Ini.Get("proxy", "proxy_type"); } set { Ini.Set("proxy", "proxy_type", value); } }
        public string ProxyServer { get { return Ini.Get("proxy", "ip"); } set { Ini.Set("proxy", "ip", value); } }
        public int ProxyPort { get { return Ini.GetInt("proxy", "port", 0); } set { Ini.Set("proxy", "port", value.ToString()); } }
        public string ProxyUsername { get { return Ini.Get("proxy", "user_name"); } set { Ini.Set("proxy", "user_name", value); } }
        public string ProxyPassword { get { return Ini.Get("proxy", "password"); } set { Ini.Set("proxy", "password", value); } }
    }

    /// <summary>An ini file kept in memory: sections of key=value lines, written back in the same order.</summary>
    internal class IniFile
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        internal string Path { get; set; }

        internal static IniFile Load(string path)
        {
            IniFile ini = new IniFile();
            ini.Path = path;
            string section = "";
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                    ini.Section(section);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0) ini.Set(section, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
            return ini;
        }

        private List<KeyValuePair<string, string>> Section(string name)
        {
            foreach (var s in sections)
                if (string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase)) return s.Value;
            var list = new List<KeyValuePair<string, string>>();
            sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(name, list));
            return list;
        }

        internal string Get(string section, string key)
        {
            foreach (var kv in Section(section))
                if (string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return "";
        }

        internal int GetInt(string section, string key, int dflt)
        {
            int v;
            return int.TryParse(Get(section, key), out v) ? v : dflt;
        }

        internal void Set(string section, string key, string value)
        {
            var list = Section(section);
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Equals(list[i].Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    list[i] = new KeyValuePair<string, string>(list[i].Key, value ?? "");
                    return;
                }
            }
            list.Add(new KeyValuePair<string, string>(key, value ?? ""));
        }

        internal void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var s in sections)
            {
                sb.Append('[').Append(s.Key).Append("]\r\n");
                foreach (var kv in s.Value) sb.Append(kv.Key).Append('=').Append(kv.Value).Append("\r\n");
                sb.Append("\r\n");
            }
            File.WriteAllText(path, sb.ToString(), Encoding.Default);
        }
    }
}

namespace alnonex.t2sdk
{
    using Alnonex.Framework.Communication;

    /// <summary>The SDK's configuration object: section/key settings handed to a connection.</summary>
    public class CT2Configinterface : IDisposable
    {
        internal readonly IniFile Ini = new IniFile();

        public void SetString(string section, string key, string value)
        {
            Ini.Set(section, key, value);
        }

        public void SetInt(string section, string key, int value)
        {
            Ini.Set(section, key, value.ToString());
        }

        public void Dispose() { }
    }

    /// <summary>A bare connection to the servers a configuration names (used to test a server address).</summary>
    public class CT2Connection : IDisposable
    {
        private readonly CT2Configinterface config;
        private readonly Dictionary<int, string> errors = new Dictionary<int, string>();

        public CT2Connection(CT2Configinterface config)
        {
            this.config = config;
        }

        /// <summary>Creates the connection; the callback object (may be null) gets the pushes.</summary>
        public int Create(object callback)
        {
            return 0;
        }

        /// <summary>0 when one of the servers answered, else an error number for GetErrorMsg.</summary>
        public int Connect(uint timeout)
        {
            string error;
            int ret = TradingServer.TryConnect(config.Ini.Get("t2sdk", "servers"),
                config.Ini.Get("t2sdk", "license_no"), config.Ini.Get("t2sdk", "license_file"), null, out error);
            if (ret != 0) errors[ret] = error;
            return ret;
        }

        public string GetErrorMsg(int errorNo)
        {
            string msg;
            return errors.TryGetValue(errorNo, out msg) ? msg : "未知错误";
        }

        public void Dispose() { }
    }
}

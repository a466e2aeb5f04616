using System;
using System.IO;
using System.Text;

namespace Alnonex.Framework.Log
{
    /// <summary>Levels of a log line.</summary>
    public enum HSLogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        FATAL
    }

    /// <summary>
    /// The client's logs: each one appends its lines to a file Log/&lt;name&gt;_yyyyMMdd.log under the
    /// program's folder.
    /// </summary>
    public class HSLog
    {
        private static readonly HSLog logT2 = new HSLog("T2");
        private static readonly HSLog logUpgrade = new HSLog("Upgrade");
        private static readonly HSLog logClient = new HSLog("Client");

        /// <summary>Log of the trading (T2) connection.</summary>
        public static HSLog LogT2 { get { return logT2; } }

        /// <summary>Log of the update check.</summary>
        public static HSLog LogUpgrade { get { return logUpgrade; } }

        /// <summary>Log of the client's own errors.</summary>
        public static HSLog LogClient { get { return logClient; } }

        private readonly string name;
        private readonly object sync = new object();

        public HSLog(string name)
        {
            this.name = name;
        }

        /// <summary>The file that today's lines go to.</summary>
        public string FileName
        {
            get
            {
                return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"),
                    string.Format("{0}_{1:yyyyMMdd}.log", name, DateTime.Now));
            }
        }

        /// <summary>Writes one line: time, level, where it comes from, the message.</summary>
        public void WriteLog(HSLogLevel level, string source, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}{4}",
                DateTime.Now, level.ToString().ToUpperInvariant(), source, message, Environment.NewLine);
            lock (sync)
            {
                string file = FileName;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.AppendAllText(file, line, Encoding.UTF8);
            }
        }

        /// <summary>Writes one line of the update check: the method and module it comes from and the message.</summary>
        public void UpgradeLog(HSLogLevel level, string method, string module, string message)
        {
            WriteLog(level, module + " " + method, message);
        }
    }
}

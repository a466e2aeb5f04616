// Stand-in for the T2 trading SDK: the ESB message (a request's function number and route, and
// after the call the answer's error and body) and the unpacker of an answer body.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Alnonex.Framework.Communication
{
    public interface IT2ESBMessage
    {
        int FunctionID { get; }
        int SystemNo { get; set; }
        /// <summary>Error of the message layer (0 when the message reached its service).</summary>
        int ErrorNo { get; }
        string ErrorInfo { get; }
        /// <summary>Packed body of the answer; null until an answer came.</summary>
        byte[] MsgBody { get; }
    }

    public interface IT2ResultSet
    {
        bool IsEmpty();
        string GetStr(string name);
    }

    public interface IT2UnPacker : IT2ResultSet
    {
    }

    internal class T2ESBMessage : IT2ESBMessage
    {
        internal T2ESBMessage(int route, int functionId)
        {
            Route = route;
            FunctionID = functionId;
        }

        internal int Route { get; private set; }
        public int FunctionID { get; private set; }
        public int SystemNo { get; set; }
        public int ErrorNo { get; internal set; }
        public string ErrorInfo { get; internal set; }
        public byte[] MsgBody { get; internal set; }
    }

    /// <summary>
    /// The body packing: one line of field names, then one line per record, fields separated by
    /// tabs (tabs, line breaks and backslashes inside values are escaped).
    /// </summary>
    internal static class T2Packer
    {
        internal static byte[] Pack(DataTable dt)
        {
            if (dt == null) return null;
            StringBuilder sb = new StringBuilder();
            List<string> names = new List<string>();
            foreach (DataColumn c in dt.Columns) names.Add(Escape(c.ColumnName));
            sb.Append(string.Join("\t", names.ToArray())).Append('\n');
            foreach (DataRow r in dt.Rows)
            {
                List<string> values = new List<string>();
                foreach (DataColumn c in dt.Columns) values.Add(Escape(Convert.ToString(r[c], System.Globalization.CultureInfo.InvariantCulture)));
                sb.Append(string.Join("\t", values.ToArray())).Append('\n');
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        internal static DataTable Unpack(byte[] body)
        {
            DataTable dt = new DataTable();
            if (body == null || body.Length == 0) return dt;
            string[] lines = Encoding.UTF8.GetString(body).Split('\n');
            string[] names = lines[0].Split('\t');
            foreach (string n in names)
                if (n.Length > 0) dt.Columns.Add(Unescape(n), typeof(string));
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                string[] values = lines[i].Split('\t');
                DataRow row = dt.NewRow();
                for (int j = 0; j < dt.Columns.Count && j < values.Length; j++) row[j] = Unescape(values[j]);
                dt.Rows.Add(row);
            }
            return dt;
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }

    /// <summary>Reads the first record of a packed body.</summary>
    internal class T2UnPacker : IT2UnPacker
    {
        private readonly DataTable table;

        internal T2UnPacker(byte[] body)
        {
            table = T2Packer.Unpack(body);
        }

        public bool IsEmpty()
        {
            return table.Rows.Count == 0;
        }

        public string GetStr(string name)
        {
            if (table.Rows.Count == 0 || !table.Columns.Contains(name)) return "";
            return Convert.ToString(table.Rows[0][name]);
        }
    }
}

// Stand-in for the T2 trading server: the register window's pictures (identity card, business
// licence) uploaded for a new client and kept against it with where they went (a confirm must
// name that file and carry its MD5), and the check of the SMS verification code against the code the SMS gateway
// stand-in sent (its outbox sms.txt beside the program).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Alnonex.Framework.Communication
{
    internal partial class TradingServer
    {
        private class Scan
        {
            internal string ClientId, ImageNo;
            internal byte[] Data;            // the file as uploaded, null until then
            internal string FilePath;        // where it went: the upload's Dir + FileName
        }

        private readonly Dictionary<string, Scan> scans = new Dictionary<string, Scan>();   // by scanimage_id

        /// <summary>619810: a new picture of the client: where to upload it and the ids of the upload.</summary>
        private Answer ScanApply(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            string id = (scans.Count + 1).ToString(CultureInfo.InvariantCulture);
            scans[id] = new Scan { ClientId = a.ClientId, ImageNo = Req(r, "image_no") };
            return Done(new[] { "efile_dir", "file_path", "scanimage_id", "position_str", "scantask_id" },
                new object[] { "/efile/", "scan/", id, a.ClientId + "-" + id, a.ClientId });
        }

        /// <summary>709997: the file of a picture, into the client's folder (kept as Dir + FileName); answers no record.</summary>
        private Answer ScanUpload(Dictionary<string, string> r)
        {
            Scan s;
            if (!scans.TryGetValue(Req(r, "scanimage_id"), out s)) return Error(-500, "影像记录不存在");
            if (!Req(r, "Dir").StartsWith("/efile/scan/") || !Req(r, "Dir").EndsWith("/" + s.ClientId + "/")) return Error(-501, "上传目录错误");
            byte[] data = Convert.FromBase64String(Req(r, "Data"));
            if (data.Length != (int)ReqDec(r, "Count")) return Error(-502, "文件长度不符");
            s.Data = data;
            s.FilePath = Req(r, "Dir") + Req(r, "FileName");
            return NoRecords();
        }

        /// <summary>619811: the picture uploaded, named by efile_dir + file_path and checked by file_md5 (its MD5 in lowercase hex), becomes the client's picture of that kind; answers no record.</summary>
        private Answer ScanConfirm(Dictionary<string, string> r)
        {
            Account a;
            Answer error = Authenticate(r, out a);
            if (error != null) return error;
            Scan s;
            if (!scans.TryGetValue(Req(r, "scanimage_id"), out s) || s.ClientId != a.ClientId || s.ImageNo != Req(r, "image_no"))
                return Error(-500, "影像记录不存在");
            if (s.Data == null) return Error(-503, "影像文件未上传");
            if (Req(r, "efile_dir") + Req(r, "file_path") != s.FilePath) return Error(-504, "影像文件路径不符");
            if (Req(r, "file_md5") != string.Concat(MD5.Create().ComputeHash(s.Data).Select(b => b.ToString("x2")))) return Error(-505, "影像文件校验码不符");
            return NoRecords();
        }

        /// <summary>100916: right when the code is the one last sent to the mobile.</summary>
        private Answer CheckSmsCode(Dictionary<string, string> r)
        {
            string outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sms.txt");   // time, mobile, text
            string[] last = File.Exists(outbox) ? File.ReadAllLines(outbox).Select(l => l.Split('\t'))
                .LastOrDefault(f => f.Length > 2 && f[1] == Req(r, "mobile")) : null;
            if (last == null) return Error(-510, "未向该手机发送验证码");
            if (Regex.Match(last[2], "[0-9]+").Value != Req(r, "verification_code")) return Error(-511, "验证码错误");
            return Done(new string[0], new object[0]);
        }
    }
}

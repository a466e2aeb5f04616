// Stand-in for the SMS gateway (an HTTP text-message service) that the register window
// (003 FormRegister) posts its verification code to: POST apikey, mobile, text as a form;
// the answer is JSON whose "msg" is "OK" when the message was sent.
// Runs on this machine only: `mono bin/SmsGateway.exe [prefix]`, default prefix
// http://127.0.0.1:9090/sms/. A sent message is written to the console and appended to
// sms.txt beside the program, where the user reads the code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SmsGateway
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:9090/sms/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("SMS gateway listening on " + prefix);
            string outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sms.txt");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                try
                {
                    answer = Send(context.Request, outbox);
                }
                catch (Exception ex)
                {
                    answer = Json(1, ex.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>Checks the form and "sends" the text: console and outbox file.</summary>
        private static string Send(HttpListenerRequest request, string outbox)
        {
            if (request.HttpMethod != "POST")
                return Json(1, "只接受POST请求");
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    form[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            string apikey, mobile, text;
            form.TryGetValue("apikey", out apikey);
            form.TryGetValue("mobile", out mobile);
            form.TryGetValue("text", out text);
            if (string.IsNullOrEmpty(apikey))
                return Json(2, "apikey不能为空");
            if (mobile == null || !Regex.IsMatch(mobile, "^1[0-9]{10}$"))
                return Json(3, "手机号码格式不正确");
            if (string.IsNullOrEmpty(text))
                return Json(4, "短信内容不能为空");
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + mobile + "\t" + text;
            Console.WriteLine(line);
            File.AppendAllText(outbox, line + Environment.NewLine, Encoding.UTF8);
            return Json(0, "OK");
        }

        private static string Json(int code, string msg)
        {
            return "{\"code\":" + code + ",\"msg\":\"" + msg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
        }
    }
}

// Stand-in for the unified sign-in client library (its web service can't be had here): issues,
// checks and ends the sign-in tokens of the accounts, in process. Passwords are those of the
// trading server stand-in (stubs/T2SDK), whose accounts the sign-in shares.
using System;
using System.Collections.Generic;
using System.Text;
using Alnonex.Framework.Communication;

namespace Com.EVDANIA.UnifiedLogin.ServerCommunication
{
    public class WebAction
    {
        private static readonly object sync = new object();
        // system + account -> token of the live sign-in
        private static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private bool initialized;

        /// <summary>Opens the client; the other calls need it.</summary>
        public void Initialize()
        {
            initialized = true;
        }

        private void CheckInitialized()
        {
            if (!initialized) throw new InvalidOperationException("WebAction not initialized");
        }

        /// <summary>Issues a sign-in token for the account (hex-coded; HexCrypt.HexDecrypt gives its text).</summary>
        public string GetFundsToken(string account)
        {
            CheckInitialized();
            if (string.IsNullOrEmpty(account) || !TradingServer.HasAccount(account)) return "";
            string token = HexCrypt.HexEncrypt(Guid.NewGuid().ToString("N"));
            lock (sync) tokens["cpc:" + account] = token;
            return token;
        }

        /// <summary>"" when the token is the account's live token, else the reason.</summary>
        public string CheckToken(string system, string account, string token)
        {
            CheckInitialized();
            string live;
            lock (sync)
                if (tokens.TryGetValue(system + ":" + account, out live) && live == token) return string.Empty;
            return "令牌无效或已过期";
        }

        /// <summary>"" when the password is the account's, else the reason.</summary>
        public string UnLock(string system, string account, string password)
        {
            CheckInitialized();
            return TradingServer.CheckPassword(account, password) ? string.Empty : "密码错误";
        }

        /// <summary>Ends the sign-in: "" when the token was live.</summary>
        public string LogOut(string system, string account, string token)
        {
            CheckInitialized();
            string result = CheckToken(system, account, token);
            if (result == string.Empty)
                lock (sync) tokens.Remove(system + ":" + account);
            return result;
        }
    }

    /// <summary>Hex coding of the tokens (UTF-8 text as hex digits).</summary>
    public static class HexCrypt
    {
        public static string HexEncrypt(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? "")) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public static string HexDecrypt(string hex)
        {
            if (string.IsNullOrEmpty(hex)) return "";
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}

/*
 * Keeps the add-in's login state in static fields and turns it into web links for bank transfer,
 * fund-flow query and password change. A WebAction instance is created by isTokenJianYan or by any
 * of the three token getters. Until one of them runs, isUnLockSuccess and isLogOutSuccess return
 * false. The getters cache one token per account in accountAndToken and copy it into
 * ZALVOTIA_Token, which the parameterless URL builders read. Each WebAction check counts as
 * success only when it returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Com.EVDANIA.UnifiedLogin.ServerCommunication;

namespace AddIns_Global_View
{
    /// <summary>
    /// All state is static and shared across the add-in. The URL builders read ZALVOTIA_Token as it
    /// was last set by the token methods below.
    /// </summary>
    public class HttpCommunicationClass
    {
        /// <summary>
        /// The account and token fields start as "". The WebAction wrappers below return false
        /// while either field is still "".
        /// </summary>
        public static string ZALVOTIA_otc_account = "";
        public static string ZALVOTIA_login_account = "";
        public static string ZALVOTIA_Token = ""; //访问令牌
        public static string DYYT_otc_account = "";
        public static string DYYT_login_account = "";

        /// <summary>
        /// These three fields hold the link most recently built by getTokenQuery, getTokenOpr and
        /// getPasswordURL.
        /// </summary>
        public static string ZALVOTIA_NOANAL_URL_QUERY = "";
        public static string ZALVOTIA_NOANAL_URL_OPR = "";
        public static string ZALVOTIA_PASSWORD_URL_QUERY = "";


        public static bool isTongYiDengLu = false;//是否是统一登录方式。可以用来区分回来按钮


        /// <summary>
        /// This WebAction is shared by every method here. It stays null until isTokenJianYan or a
        /// token getter creates and initializes it.
        /// </summary>
        public static WebAction action = null;

        /// <summary>
        /// Maps each account to its token. Entries are added only for non-empty tokens. This class
        /// never removes or refreshes an entry, so a cached token is reused for as long as the
        /// process runs.
        /// </summary>
        public static Dictionary<string,string> accountAndToken = new Dictionary<string, string>();


        #region 判断token值是否过时

        /// <summary>
        /// 执行token是否过时的检查功能
        /// </summary>
        public static bool isTokenJianYan()
        {
            // A fresh WebAction replaces the shared one on every call, even when the account or
            // token checks below then fail. Later UnLock and LogOut calls therefore use this
            // newest instance.
            action = new WebAction();
            if (action == null) return false;
            action.Initialize();

            if (ZALVOTIA_otc_account == "") return false;
            if (ZALVOTIA_Token == "") return false;

            string result = "";
            // CheckToken returning "" means the token passed. Any other text, such as an error
            // message, gives false.
            result = action.CheckToken("cpc", ZALVOTIA_otc_account, ZALVOTIA_Token);
            if (result == string.Empty)
            {
                return true;
            }

            return false;

        }



        #endregion

        #region 解审

        /// <summary>
        /// Unlike the other methods, this one does not create the WebAction. isTokenJianYan or a
        /// token getter must have run first. An empty password is rejected before any call is made.
        /// </summary>
        public static bool isUnLockSuccess(string password)
        {
            if (action == null) return false;


            if (ZALVOTIA_otc_account == "") return false;
            if (password == "") return false;

            string result = "";
            result = action.UnLock("cpc", ZALVOTIA_otc_account, password);
            if (result == string.Empty)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 注销

        /// <summary>
        /// Needs the same prior setup as isUnLockSuccess, and also needs a non-empty token in
        /// ZALVOTIA_Token.
        /// </summary>
        public static bool isLogOutSuccess()
        {
            if (action == null) return false;


            if (ZALVOTIA_otc_account == "") return false;
            if (ZALVOTIA_Token == "") return false;

            string result = "";
            result = action.LogOut("cpc", ZALVOTIA_otc_account, ZALVOTIA_Token);
            if (result == string.Empty)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 解析复杂字符串为正常的字符
        /// <summary>
        /// Stored tokens stay in their original form. Each one is passed through
        /// HexCrypt.HexDecrypt only when it is placed into a link's token parameter.
        /// </summary>
        static string changeToken(string token)
        {
            return HexCrypt.HexDecrypt(token);
        }
        #endregion

        #region 返回客户端本地的url，用来处理银证互转
        /// <summary>
        /// No checks are made here, so the link reflects whichever account and token were set last.
        /// Call a token getter first. Unlike the getters, this builder adds no type=hs parameter.
        /// </summary>
        public static string getBankExWebURL()
        {
            string result = String.Format("https://portal.fundsgate.example/register/inOutMoneyTreasure/initMarket?customerNo={0}&token={1}", ZALVOTIA_otc_account, changeToken(ZALVOTIA_Token));
         
            return result; 
        }
        #endregion

        #region 返回资金流水明细 HS_JYMX
        /// <summary>
        /// Builds the same fund-flow page as getTokenQuery, but from the shared fields and without
        /// type=hs.
        /// </summary>
        public static string getBankExLiuShuiWebURL()
        {
            string result = String.Format("https://portal.fundsgate.example/register/inOutMoneyTreasure/initSearchFundIO?customerNo={0}&token={1}", ZALVOTIA_otc_account, changeToken(ZALVOTIA_Token));
            return result; 
        }
        #endregion

        #region 返回修改密码的URL HS_XGMM

        /// <summary>
        /// Builds the same password page as getPasswordURL, but from the shared fields and without
        /// type=hs.
        /// </summary>
        public static string getPasswordEditURL()
        {
            string result = String.Format("https://portal.fundsgate.example/register/inOutMoneyTreasure/initModifyPwd?customerNo={0}&token={1}", ZALVOTIA_otc_account, changeToken(ZALVOTIA_Token));
            return result; 
        }
        #endregion


        #region 重置密码
        /// <summary>
        /// Fetches the token only for an account not yet cached. On success it overwrites the
        /// shared ZALVOTIA_Token as a side effect. An empty token, or any exception, gives "" and
        /// caches nothing.
        /// </summary>
        public static string getPasswordURL(string account)
        {
            if (action == null)
            {
                action = new WebAction();
                if (action == null) return "";
                action.Initialize();
            }
            String token = "";
            try
            {
                if (!accountAndToken.ContainsKey(account))
                {
                    // The remote call happens only on a cache miss. If it throws, control jumps to
                    // the catch and "" is returned.
                    token = action.GetFundsToken(account);
                }
                else
                {
                    token = accountAndToken[account];
                }
                // An empty token leaves ZALVOTIA_Token, the cache and the stored link unchanged.
                if (token != "")
                {
                    ZALVOTIA_Token = token;
                    // This check is repeated because cached tokens also reach this point. Without
                    // it, Dictionary.Add would throw on the duplicate key, the catch would turn
                    // that into "", and repeat calls would fail.
                    if (!accountAndToken.ContainsKey(account))
                    {
                        accountAndToken.Add(account, ZALVOTIA_Token);
                    }


                    // The link is also kept in ZALVOTIA_PASSWORD_URL_QUERY, so other code can
                    // reuse it without another call.
                    ZALVOTIA_PASSWORD_URL_QUERY = "https://portal.fundsgate.example/register/inOutMoneyTreasure/initModifyPwd?customerNo=" + account + "&token=" + changeToken(ZALVOTIA_Token) + "&type=hs";
                    return ZALVOTIA_PASSWORD_URL_QUERY;
                }
                return "";
            }
            catch
            {
                // This catch also swallows failures from HexDecrypt, so every error shows up to
                // the caller only as "".
                return "";
            }
        }
        #endregion

        #region 资金流水明细
        /// <summary>
        /// Same flow as getPasswordURL, but builds the fund-flow query link and stores it in
        /// ZALVOTIA_NOANAL_URL_QUERY.
        /// </summary>
        public static string getTokenQuery(string account)
        {
            if (action == null)
            {
                action = new WebAction();
                if (action == null) return "";
                action.Initialize();
            }
            String token = "";
            try
            {
                // For example, the first call for a given account fetches the token and caches it.
                // A second call for that account reads the cache and skips GetFundsToken.
                if (!accountAndToken.ContainsKey(account))
                {
                    token = action.GetFundsToken(account);
                }
                else
                {
                    token = accountAndToken[account];
                }
                if (token != "")
                {
                    ZALVOTIA_Token = token;
                    if (!accountAndToken.ContainsKey(account))
                    {
                        accountAndToken.Add(account, ZALVOTIA_Token);
                    }


                    // The link keeps only the account passed in. ZALVOTIA_otc_account is not read
                    // or changed here.
                    ZALVOTIA_NOANAL_URL_QUERY = "https://portal.fundsgate.example/register/inOutMoneyTreasure/initSearchFundIO?customerNo=" + account + "&token=" + changeToken(ZALVOTIA_Token) + "&type=hs";
                    return ZALVOTIA_NOANAL_URL_QUERY;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 银证转账
        /// <summary>
        /// Same flow as getPasswordURL, but builds the bank-transfer link and stores it in
        /// ZALVOTIA_NOANAL_URL_OPR.
        /// </summary>
        public static string getTokenOpr(string account)
        {
            if (action == null)
            {
                action = new WebAction();
                if (action == null) return "";
                action.Initialize();
            }
            String token = "";
            try
            {
                if (!accountAndToken.ContainsKey(account))
                {
                    token = action.GetFundsToken(account);
                }
                else
                {
                    token = accountAndToken[account];
                }
                if (token != "")
                {
                    ZALVOTIA_Token = token;
                    if (!accountAndToken.ContainsKey(account))
                    {
                        accountAndToken.Add(account, ZALVOTIA_Token);
                    }

                    // The result is stored in ZALVOTIA_NOANAL_URL_OPR and returned. Later reads of
                    // that field see this link until a later successful call replaces it.
                    ZALVOTIA_NOANAL_URL_OPR = "https://portal.fundsgate.example/register/inOutMoneyTreasure/initMarket?customerNo=" + account + "&token=" + changeToken(ZALVOTIA_Token) + "&type=hs";
                    return ZALVOTIA_NOANAL_URL_OPR;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}

/*
 * Sends the add-in's account queries to the T2 service, and every reply comes back through the
 * same OnReceivedDataTable callback. Each method follows one pattern. It returns when T2 is not
 * connected, posts a progress text through sstUserInfo and takes a message from T2.GetT2Esbmsg for
 * one function id. It then sets SystemNo to 2 and hands parallel field-name and value lists to
 * T2.AsyGetDataTable. The credentials come from the shared GlobalData fields, and
 * HttpCommunicationClass.isTongYiDengLu decides whether user_token or password is sent. A failed
 * send is swallowed, a disconnect notice appears only if T2 then reports itself disconnected, and
 * a finally block hands each message back with T2.ReleaseT2Esbmsg.
 */
using System;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn.WinForms;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{    
    /// <summary>
    /// 编写一个AddIn，必须继续AddInPartBase类
    /// </summary>
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Sends FunctionID.HOLD_QUERY with only the five base fields: client_id, a credential,
        /// fund_account, op_branch_no and branch_no. It and MaiDanQuery are the only queries here
        /// that guard against an empty account.
        /// </summary>
        private void HoldQuery()
        {
            // Only the exact empty string stops the request. A null GlobalData.account is not
            // equal to "", so it passes this check and goes on to the T2 checks.
            if (GlobalData.account == "")
                return;

            // Without a live T2 connection nothing is sent and no status text is posted, so the
            // caller gets no feedback at all.
            if (!T2.Connected)
            {
                return;
            }
            // The progress text is posted before sending. Nothing in this method clears it, so it
            // stays until some later status update replaces it.
            this.sstUserInfo("正在查询持仓，请稍等...");

            // The message is taken outside the try, so an exception from GetT2Esbmsg itself is not
            // caught here. Once the message exists, the finally block below releases it on every
            // path.
            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.HOLD_QUERY);
            // SystemNo is set to 2 on every request in this file before any fields are supplied.
            aESBMessage.SystemNo = 2;
            try
            {
                // When isTongYiDengLu is true, the credential field is user_token from
                // GlobalData.userToken; otherwise it is password from GlobalData.password. All
                // other names and values match between the two branches.
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // Names and values are paired by position. For example, index 0 sends
                    // client_id = GlobalData.account, index 2 sends fund_account =
                    // GlobalData.fundAccount, and indexes 3 and 4 both send the int 11. Adding a
                    // field means inserting into both lists at the same index, in both branches.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no" },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11 });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no" },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11 });
                }
            }
            catch (Exception)
            {
                // The exception is not rethrown or logged. If T2 still reports itself connected,
                // the failure is silent and the progress text is left on screen.
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                // This return still runs the finally block, so the message is released on the
                // failure path too.
                return;
            }
            finally
            {
                // Runs after a normal send and after a caught failure alike, so the message from
                // GetT2Esbmsg is released once within the method.
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.MANDAN_QUERY with the same empty-account guard as HoldQuery. It adds
        /// two fields: op_entrust_way as the string "7" and otcexch_type from
        /// tradeBizUnity.otcexchTypeStr.
        /// </summary>
        private void MaiDanQuery()
        {
            if (GlobalData.account == "")
                return;

            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询预埋单，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.MANDAN_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // Seven names line up with seven values. op_entrust_way is sent as a string
                    // while both branch numbers are ints, and those types go out exactly as
                    // written.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> {"client_id", "user_token", "fund_account", "op_branch_no", "branch_no","op_entrust_way","otcexch_type"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11,"7",tradeBizUnity.otcexchTypeStr
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> {"client_id", "password", "fund_account", "op_branch_no", "branch_no","op_entrust_way","otcexch_type"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11,"7",tradeBizUnity.otcexchTypeStr
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.REVOKE_CANCLE_QUERY. It has no empty-account guard, so it sends
        /// whatever GlobalData.account holds. The request_num field is fixed at the int 10000.
        /// </summary>
        private void RevokeCancleQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询当日可撤订单，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.REVOKE_CANCLE_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // request_num is the sixth name and 10000 the sixth value. Both lists have six
                    // entries and must stay that way.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Takes the same six fields as RevokeCancleQuery, including request_num 10000, but is sent
        /// under FunctionID.REVOKE_QUERY. The two methods differ only in the function id and the
        /// status text.
        /// </summary>
        private void RevokeQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询当日订单，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.REVOKE_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // Only the credential field changes between the two calls. The remaining five
                    // values must keep the same order in both branches.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Uses the same function id and six fields as RevokeQuery and adds query_type set to the
        /// string "3". That extra field is the only difference between the two requests.
        /// </summary>
        private void ShenGouFundQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询申购记录，请稍等...");

            // Shares FunctionID.REVOKE_QUERY with RevokeQuery, so OnReceivedDataTable gets replies
            // for both under the same function id.
            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.REVOKE_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // query_type is appended last, after request_num, making seven names against
                    // seven values.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "request_num", "query_type"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, 10000, "3"
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "request_num", "query_type"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, 10000, "3"
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.LS_EXTOTC_OTCAVA with init_date as its only field. It sends no account,
        /// credential or branch fields and does not consult isTongYiDengLu. The decimal is passed
        /// as given, with no range check.
        /// </summary>
        private void ShenGouQuery(decimal init_date)
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询可申购代码记录，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.LS_EXTOTC_OTCAVA);
            aESBMessage.SystemNo = 2;
            try
            {
                // One name paired with one value, so there is only a single request shape and no
                // credential branch.
                T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                    new List<string> { "init_date"
                       },
                new List<object> { init_date
                    });
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.DEAL_QUERY with the same six fields as RevokeQuery, including
        /// request_num 10000.
        /// </summary>
        private void DealQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询当日成交，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.DEAL_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "request_num"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, 10000
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.LS_EXTQRYOTC_MATCHINFO_REQ with begin_date and end_date taken from the
        /// arguments. The method does not check the order or validity of the two decimals.
        /// </summary>
        private void PeiHaoQuery(decimal startDate, decimal endDate)
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询配号信息，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.LS_EXTQRYOTC_MATCHINFO_REQ);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // startDate goes to begin_date and endDate to end_date by position. Swapping
                    // the arguments therefore swaps the range sent.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date"},
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date"},
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// 中签查询
        /// </summary>
        private void ZhongQianQuery(decimal startDate, decimal endDate)
        {
            // Built like PeiHaoQuery, with the same begin_date and end_date fields and the same
            // status text, but sent under FunctionID.LS_EXTQRYOTC_LUCKYINFO_REQ.
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询配号信息，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.LS_EXTQRYOTC_LUCKYINFO_REQ);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date" },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date" },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// 交割记录查询
        /// </summary>
        private void JiaoGeQuery(decimal startDate, decimal endDate)
        {
            // Sends FunctionID.func_otc_client_deliver_qry. Its date fields are named start_date
            // and end_date, not begin_date as in PeiHaoQuery and ZhongQianQuery, so the name lists
            // cannot be shared between these methods.
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询交割信息，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.func_otc_client_deliver_qry);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date" },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date" },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends function id 619503, given as an int literal rather than a FunctionID member. The
        /// request has four shapes: the credential choice from isTongYiDengLu crossed with whether
        /// otc_code is sent. request_num here is 1000, not 10000, and otc_account comes from
        /// GlobalData.otcAccount.
        /// </summary>
        private void DeliveryQuery(string code)
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询提货信息，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, 619503);
            aESBMessage.SystemNo = 2;
            try
            {
                // An empty code leaves out otc_code, so nine fields are sent. Any other string,
                // including whitespace, is sent as otc_code, making ten fields. A null code is not
                // equal to "", so it takes the otc_code branch and sends null.
                if (code == "")
                {
                    if (HttpCommunicationClass.isTongYiDengLu)
                    {
                        // With no code, op_entrust_way follows branch_no directly at index 5, and
                        // request_num is last at index 8.
                        T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                            new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no",
                                "op_entrust_way", "otc_account", "otcexch_type","request_num" 
                                },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, 
                            "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr,1000
                        });
                    }
                    else
                    {
                        T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                           new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", 
                                "op_entrust_way", "otc_account", "otcexch_type","request_num" 
                            },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11,
                            "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr, 1000
                        });
                    }
                }
                else
                {
                    if (HttpCommunicationClass.isTongYiDengLu)
                    {
                        // otc_code sits at index 5, right after branch_no, so every later value
                        // shifts by one compared with the branch above. request_num moves to index
                        // 9.
                        T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                            new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code",
                                "op_entrust_way", "otc_account", "otcexch_type","request_num" 
                                },
                           new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, code,
                            "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr, 1000
                        });
                    }
                    else
                    {
                        T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                            new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code",
                                "op_entrust_way", "otc_account", "otcexch_type","request_num" 
                                },
                           new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, code,
                            "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr, 1000
                        });
                        
                    }
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends FunctionID.ASSET_QUERY with only the five base fields, the same request shape as
        /// HoldQuery but without the empty-account guard.
        /// </summary>
        private void AssetQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            this.sstUserInfo("正在查询用户资金，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, FunctionID.ASSET_QUERY);
            aESBMessage.SystemNo = 2;
            try
            {
                //资金查询
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // The same five names in the same order as HoldQuery. Only the credential
                    // field differs between the two branches.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11
                        });
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }

        /// <summary>
        /// Sends function id 332250 as an int literal with the five base fields. The request shape
        /// matches AssetQuery apart from the id and the status text.
        /// </summary>
        private void PaymentQuery()
        {
            if (!T2.Connected)
            {
                return;
            }
            this.sstUserInfo("正在查询出入金当日状态，请稍等...");

            IT2ESBMessage aESBMessage = T2.GetT2Esbmsg(0, 332250);
            aESBMessage.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // Neither branch sends request_num or any date field, so the server receives
                    // only account, credential and branch values.
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no"
                           },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11
                        });
                }
                else
                {
                    T2.AsyGetDataTable(aESBMessage, new OnReceivedDataTableDelegate(OnReceivedDataTable),
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no"
                           },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11
                        });
                }
            }
            catch (Exception)
            {
                // Same failure rule as the other queries: the disconnect notice appears only when
                // T2 reports disconnected after the exception.
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                // Released here as in every other query, whether the send call returned or threw.
                T2.ReleaseT2Esbmsg(aESBMessage);
            }
        }
    }
}

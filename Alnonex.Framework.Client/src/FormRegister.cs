/*
 * Runs a registration window with an individual panel and an institution panel, and memMainType
 * records which one is active. Construction sets every caption from the language dictionary,
 * builds the document-type lists locally and loads brokerage branches over T2; choosing a branch
 * then loads that branch's agents. A locally generated code is posted with the mobile number to an
 * HTTP messaging endpoint, and a one-second timer blocks resending for 60 ticks. Registering
 * validates the form, then calls OpenAccountCheck and OpenAccount1 to OpenAccount4 strictly in
 * order; each step after OpenAccount1 reuses the clientId it stored, including the image uploads
 * made inside OpenAccount2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using Alnonex.Framework.Communication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AddIns_Global_View;

namespace Alnonex.Framework.Client
{
    public partial class FormRegister : Form
    {
        /// <summary>
        /// Concrete T2 handler used for every service call in this form. The constructor casts the
        /// injected interface to this type, so an IT2DataHandler of any other class fails there
        /// with InvalidCastException before any request is made.
        /// </summary>
        public T2DataHandler t2;

        /// <summary>
        /// Active registration mode: "1" while the individual panel is shown, "2" while the
        /// institution panel is shown. The two switch handlers set it, use its old value to decide
        /// whether a countdown must be stopped, and OpenAccount2 reads it to pick which images to
        /// upload.
        /// </summary>
        private string memMainType = "1";
        /// <summary>
        /// Client id returned by OpenAccount1. OpenAccount2, OpenAccount3, OpenAccount4 and the
        /// upload helpers send it as client_id and also as fund_account, so they only make sense
        /// after OpenAccount1 has succeeded in the same registration run.
        /// </summary>
        private string clientId = "";

        #region 变量定义
        /// <summary>
        /// 经纪机构
        /// </summary>
        DataTable dtBranch = new DataTable();
        /// <summary>
        /// 推荐人列表-个人
        /// </summary>
        DataTable dtAgentPerson = new DataTable();
        /// <summary>
        /// 推荐人列表-机构
        /// </summary>
        DataTable dtAgentInstitution = new DataTable();

        /// <summary>
        /// Last code generated for each mode; 0 means no code is active. The countdown sets it back
        /// to 0 when it expires, and the registration handlers refuse to continue while it is 0 or
        /// differs from the typed code.
        /// </summary>
        private int verifyCodePerson = 0;
        private int verifyCodeInstitution = 0;
        /// <summary>
        /// Mobile number the current code was sent to. Registration requires the number in the text
        /// box to still equal it, so changing the number after sending forces the user to request a
        /// new code.
        /// </summary>
        private string verifyMobilePerson = "";
        private string verifyMobileInstitution = "";

        /// <summary>
        /// Image bytes and source paths filled by the picture buttons. The byte arrays stay null
        /// until a file within the size limit has been read, and OpenAccount2 uploads only the
        /// arrays that are not null.
        /// </summary>
        private byte[] idCardFrontByte;
        private string idCardFrontFileName = "";
        private byte[] idCardBackByte;
        private string idCardBackFileName = "";
        private byte[] businessLicenseByte;
        private string businessLicenseFileName = "";

        /// <summary>
        /// Lowercase hexadecimal alphabet indexed by a nibble value from 0 to 15; AppendHexPair
        /// looks up two characters per byte here.
        /// </summary>
        private char[] hexDigits = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8',
                '9', 'a', 'b', 'c', 'd', 'e', 'f'};

        #endregion

        /// <summary>
        /// Order matters here: the controls must exist before InitLableText sets their captions,
        /// and t2 must be assigned before GetPrimeBroker issues its request. BindingDocumentType
        /// needs no server data and could run earlier.
        /// </summary>
        public FormRegister(IT2DataHandler t2)
            : base()
        {
            this.InitializeComponent();

            this.InitLableText();

            // The cast happens once; every request method reads the field afterwards, so replacing
            // the handler means assigning this field again.
            this.t2 = (T2DataHandler)t2;

            this.BindingDocumentType();

            // Binding the branch combos here can change their text, which is what
            // cmbBranchNoPerson_TextChanged and cmbBranchNoInstitution_TextChanged react to when
            // loading the agents of the selected branch.
            this.GetPrimeBroker();
        }

        #region 加载默认数据

        /// <summary>
        /// Assigns every visible caption by indexing tradeBizUnity.manyLangDic with a LangeChange
        /// key. Controls on the individual and institution panels that show the same wording use
        /// the same key, so one translation covers both.
        /// </summary>
        private void InitLableText()
        {
            lblTitle.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Client_Login_Info_xyhzc_h];

            //顶部：个人、机构
            btnPersonRegister.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Person_Register_h];
            // Each mode has a button and a label carrying the same caption; the switch handlers
            // show one of each pair at a time, so both need the text.
            lbPersion.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Person_Register_h];
            btnInstitutionRegister.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Institution_Register_h];
            lbInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Institution_Register_h];

            //gpb
            gpbBasicInfoPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Basic_Info_h];
            gpbBasicInfoInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Basic_Info_h];

            gpbBrokersInfo.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Brokers_Info_h];

            gpbIdentityInfoPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Identity_Info_h];
            gpbIdentityInfoInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Identity_Info_h];

            gpbContactInfoPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Contact_Info_h];
            gpbContactInfoInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Contact_Info_h];

            //基本信息：经纪机构\推荐人\会员姓名\设置密码\确认密码
            lbBranchNoPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Prime_Broker_h];
            // Branch, agent, password and confirmation labels exist twice, once per panel, and
            // take identical keys; only the name label differs between Member_Name_h and
            // Broker_Name_h.
            lbBranchNoInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Prime_Broker_h];
            lbAgentPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Brokers_h];
            lbAgentInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Brokers_h];
            hsLabel3.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Referee_h];
            hsLabel30.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Referee_h];
            lbClientName.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Member_Name_h];
            lbClientNameInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Broker_Name_h];
            lbPasswordPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Set_Password_h];
            lbPasswordInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Set_Password_h];
            lbSurePasswordPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Sure_Password_h];
            lbSurePasswordInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Sure_Password_h];

            //身份信息：法人代表\证件类型\证件号码\组织机构代码\营业执照号码\证件正面照\证件反面照\营业执照正本
            lbInstreprName.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Corporate_Representative_h];
            // Identity captions: the individual panel uses the plain document type and number
            // labels, while the institution panel uses the legal-representative variants and also
            // the organisation code and business licence labels.
            lbIdKind.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Document_Type_h];
            lbInstreprIdKind.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Instrepr_IdKind_h];
            lbIdNo.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Identification_Number_h];
            lbInstreprIdNo.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Instrepr_IdNo_h];
            lbOrganCode.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Organ_Code_h];
            lbBusinessLicenceNo.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.BusinessLicence_No_h];
            lbIDcardFront.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.IDcard_Front_h];
            lbIDcardBack.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.IDcard_Back_h];
            lbBusinessLicense.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.BusinessLicense_h];

            //btn
            btnIDcardFront.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Choose_Photo_h];
            btnIDcardBack.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Choose_Photo_h];
            btnBusinessLicense.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Choose_Photo_h];

            hsLabel15.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Label_Text2_h];
            hsLabel16.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Label_Text2_h];
            hsLabel21.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Label_Text1_h];

            //联系信息:电子邮件、联系地址、移动电话、验证码
            lbEmailPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Email_h];
            lbEmailInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Email_h];
            lbAddressPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Address_h];
            lbAddressInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Address_h];
            lbMobileTelPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Mobile_Tel_h];
            lbMobileTelInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Mobile_Tel_h];
            lbVerifyCodePerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Verify_Code_h];
            lbVerifyCodeInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Verify_Code_h];

            //btn
            btnVerifyCodePerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code_h];
            // The send-code buttons start with the Get_Verify_Code_h caption; btnVerifyCode_Click
            // replaces it with a seconds count and the switch handlers restore it.
            btnVerifyCodeInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code_h];
            btnRegisterPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Registration_h];
            btnRegisterInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Registration_h];
            btnCancelPerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.SystemForm_Form_qx_h];
            btnCancelInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.SystemForm_Form_qx_h];
        }
        /// <summary>
        /// 获取经纪机构列表
        /// </summary>
        private void GetPrimeBroker()
        {
            // The request object is taken before the try so the finally block can release it on
            // success, on a T2Exception and on any other exception that escapes. SystemNo is set
            // to 2 on every request in this form.
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 110103);
            esbMessage.SystemNo = 2;
            try
            {
                // The only input is op_entrust_way with the integer 7; keys and values are paired
                // by position, so both lists must keep the same order.
                List<string> keys = new List<string>() { "op_entrust_way" };
                List<object> values = new List<object>() { 7 };

                // A null table or one with no rows skips the binding, leaving both combos with
                // whatever they held before.
                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Clearing the old table empties its rows before the field points at the new
                    // table; the combos are rebound to the new table on the next lines.
                    this.dtBranch.Clear();
                    this.dtBranch = dt;
                    // Both branch combos are bound to one DataTable. On the same form they share
                    // one binding position, so selecting a branch on one panel also moves the
                    // other panel's selection and raises its text change.
                    cmbBranchNoInstitution.DataSource = dt;
                    cmbBranchNoInstitution.ValueMember = "branch_no";
                    cmbBranchNoInstitution.DisplayMember = "branch_name";

                    cmbBranchNoPerson.DataSource = dt;
                    cmbBranchNoPerson.ValueMember = "branch_no";
                    cmbBranchNoPerson.DisplayMember = "branch_name";
                }
            }
            catch (T2Exception ex)
            {
                // Only T2Exception is handled here, and only when the reply body exists and is not
                // empty; the message is written to the log file and no dialog is shown, so the
                // user simply sees an empty branch list.
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        // Worked example: "[100][Branch closed]" splits on ']' into "[100",
                        // "[Branch closed" and a trailing empty piece, three pieces in all, so the
                        // second piece without its leading '[' gives "Branch closed". A single
                        // bracketed group gives only two pieces, and then the whole text is logged
                        // unchanged.
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                // Always handed back to t2, whether the request returned rows, nothing, or threw.
                t2.ReleaseT2Esbmsg(esbMessage);
            }
        }
        /// <summary>
        /// 获取推荐人：个人
        /// </summary>
        private void GetAgentPerson(string branchNo)
        {
            // Same request as GetAgentInstitution, keyed by the branch number; the two differ only
            // in the cached table and combo they fill and in how failures are logged.
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619603);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "branch_no" };
                List<object> values = new List<object>() { branchNo };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                // When the branch has no agents the current binding is not replaced, so the agents
                // of the previously selected branch remain in the list.
                if (dt != null && dt.Rows.Count > 0)
                {
                    this.dtAgentPerson.Clear();
                    this.dtAgentPerson = dt;
                    // ValueMember and DisplayMember name columns of the returned table;
                    // registration later maps the displayed agent_name back to agent_no through
                    // dtAgentPerson.
                    cmbAgentPerson.DataSource = dt;
                    cmbAgentPerson.ValueMember = "agent_no";
                    cmbAgentPerson.DisplayMember = "agent_name";
                }
            }
            catch (T2Exception ex)
            {
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
        }
        /// <summary>
        /// 获取推荐人：机构
        /// </summary>
        private void GetAgentInstitution(string branchNo)
        {
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619603);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "branch_no" };
                List<object> values = new List<object>() { branchNo };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                // A null or empty result leaves cmbAgentInstitution bound to the previous table.
                if (dt != null && dt.Rows.Count > 0)
                {
                    this.dtAgentInstitution.Clear();
                    this.dtAgentInstitution = dt;
                    cmbAgentInstitution.DataSource = dt;
                    cmbAgentInstitution.ValueMember = "agent_no";
                    cmbAgentInstitution.DisplayMember = "agent_name";
                }
            }
            catch (T2Exception ex)
            {
                // Unlike the other requests in this form, this failure path logs the exception's
                // own text instead of reading error_info from the reply body.
                string szMsg = ex.ToString();
                AddIns_Global_View.GlobalData.WriteLogToFile(szMsg);
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
        }
        /// <summary>
        /// 绑定证件类型
        /// </summary>
        private void BindingDocumentType()
        {
            // Builds the document-type list in memory with two string columns: value holds the
            // code kept in each row and name the localized label displayed.
            DataTable dt = new DataTable();
            DataColumn dcValue = new DataColumn("value");
            DataColumn dcName = new DataColumn("name");
            dt.Columns.Add(dcValue);
            dt.Columns.Add(dcName);
            DataRow dr0 = dt.NewRow();
            dr0["value"] = "0";
            dr0["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_sfz_h];
            DataRow dr1 = dt.NewRow();
            dr1["value"] = "J";
            dr1["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_bghz_h];
            DataRow dr2 = dt.NewRow();
            dr2["value"] = "G";
            dr2["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_gatxz_h];
            DataRow dr3 = dt.NewRow();
            dr3["value"] = "3";
            dr3["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_jgz_h];
            DataRow dr4 = dt.NewRow();
            dr4["value"] = "H";
            dr4["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_tbz_h];
            DataRow dr5 = dt.NewRow();
            dr5["value"] = "1";
            dr5["name"] = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Id_Kind_wghz_h];
            // Rows are added in this order, so the first entry, value "0", is what both combos
            // show before the user changes anything.
            dt.Rows.Add(dr0);
            dt.Rows.Add(dr1);
            dt.Rows.Add(dr2);
            dt.Rows.Add(dr3);
            dt.Rows.Add(dr4);
            dt.Rows.Add(dr5);

            // The registration handlers read the displayed text, not SelectedValue, and convert it
            // with TradeDataDic.GetIdKindType, so the value column is not what gets sent.
            this.cmbIdKind.DataSource = dt;
            this.cmbIdKind.ValueMember = "value";
            this.cmbIdKind.DisplayMember = "name";

            // The same table instance feeds both combos, so on one form their selections move
            // together.
            this.cmbInstreprIdKind.DataSource = dt;
            this.cmbInstreprIdKind.ValueMember = "value";
            this.cmbInstreprIdKind.DisplayMember = "name";
        }
        #endregion

        #region 切换 个人、机构

        private void lbPersion_Click(object sender, EventArgs e)
        {
            // When leaving institution mode, the countdown is ended: Elapsed is unsubscribed, the
            // timer stopped and the send button's caption restored. Removing the Click handler and
            // adding it again leaves exactly one subscription whether or not the countdown had
            // removed it.
            if (memMainType == "2")
            {
                btnVerifyCodePerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code_h];
                timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                btnVerifyCodePerson.Click -= new System.EventHandler(btnVerifyCode_Click);
                btnVerifyCodePerson.Click += new System.EventHandler(btnVerifyCode_Click);
                timer.Stop();
            }
            // second is not reset here; the next successful send sets it back to 60.
            memMainType = "1";
            // Visibility toggles in pairs: the active mode shows its button and hides its label,
            // the inactive mode the reverse, and only the active panel is visible, which is what
            // btnVerifyCode_Click and timer_Elapsed test.
            btnInstitutionRegister.Visible = false;
            lbInstitution.Visible = true;
            lbPersion.Visible = false;
            btnPersonRegister.Visible = true;
            pnlPerson.Visible = true;
            pnlInstitution.Visible = false;
        }

        private void lbInstitution_Click(object sender, EventArgs e)
        {
            // Mirror of lbPersion_Click for switching to institution mode: a running countdown is
            // stopped only when the previous mode was "1".
            if (memMainType == "1")
            {
                btnVerifyCodeInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code_h];
                timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                btnVerifyCodeInstitution.Click -= new System.EventHandler(btnVerifyCode_Click);
                btnVerifyCodeInstitution.Click += new System.EventHandler(btnVerifyCode_Click);
                timer.Stop();
            }
            memMainType = "2";
            btnInstitutionRegister.Visible = true;
            lbInstitution.Visible = false;
            lbPersion.Visible = true;
            btnPersonRegister.Visible = false;
            pnlPerson.Visible = false;
            pnlInstitution.Visible = true;
        }

        #endregion

        #region 拖拽界面
        /// <summary>
        /// Offset from the grab point to the form origin, stored negated so it can be added to the
        /// cursor position.
        /// </summary>
        private Point mouseOff;//鼠标移动位置变量 
        /// <summary>
        /// True only between a left-button press and its release on the top panel, so moving with
        /// no button held does not drag the form.
        /// </summary>
        private bool leftFlag;//标签是否为左键 

        private void hsPnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Worked example: grabbing at (30, 10) inside the panel stores (-30, -10); with
                // the cursor later at screen (500, 300) the move handler places the form at (470,
                // 290), keeping the grabbed point under the cursor.
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值 
                leftFlag = true;                  //点击左键按下时标注为true; 
            }
        }
        private void hsPnlTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                // Control.MousePosition is in screen coordinates, which is what Location expects
                // for a top-level form.
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置 
                Location = mouseSet;
            }
        }
        private void hsPnlTop_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                // Any button release ends the drag once it has started.
                leftFlag = false;//释放鼠标后标注为false; 
            }
        }

        #endregion

        #region 按钮事件
        private void btnCancelInstitution_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnCancelPerson_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared handler for both send buttons; the visible panel, not the sender, decides which
        /// mode's fields, code and button are used.
        /// </summary>
        private void btnVerifyCode_Click(object sender, EventArgs e)
        {
            string mobileNo = "";

            if (pnlPerson.Visible)
            {
                // An empty mobile number stops here with a message; no code is generated.
                if (tbMobileTelPerson.Text == "")
                {
                    MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip11_h]);
                    return;
                }
                mobileNo = tbMobileTelPerson.Text;
                // The new code replaces any earlier one before sending, so an earlier code stops
                // matching even if this send fails.
                verifyCodePerson = GetVerifyCode();
                // HttpPost shows its own failure box with the service message; this second box
                // follows it when the send fails.
                if (!HttpPost(mobileNo, verifyCodePerson.ToString()))
                {
                    MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip20_h]);
                    return;
                }
                // Remembered only after a successful send, so registration can check that the
                // number was not edited afterwards.
                verifyMobilePerson = mobileNo;
                // Unsubscribing makes further clicks do nothing until timer_Elapsed re-subscribes
                // the handler when the countdown reaches 0.
                btnVerifyCodePerson.Click -= new System.EventHandler(btnVerifyCode_Click);

                // second is shared by both modes, which works because switching panels stops any
                // running countdown.
                second = 60;
                btnVerifyCodePerson.Text = second.ToString();
                timer.Interval = 1 * 1000;
                // Removing before adding keeps a single Elapsed subscription even if one is still
                // attached.
                timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
            // A plain if rather than else-if; since only one panel is visible at a time, only one
            // block runs.
            if (pnlInstitution.Visible)
            {
                if (tbMobileTelInstitution.Text == "")
                {
                    MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip11_h]);
                }
                else
                {
                    mobileNo = tbMobileTelInstitution.Text;
                    verifyCodeInstitution = GetVerifyCode();
                    if (!HttpPost(mobileNo, verifyCodeInstitution.ToString()))
                    {
                        MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip20_h]);
                    }
                    else
                    {
                        verifyMobileInstitution = mobileNo;
                        btnVerifyCodeInstitution.Click -= new System.EventHandler(btnVerifyCode_Click);

                        second = 60;
                        btnVerifyCodeInstitution.Text = second.ToString();
                        timer.Interval = 1 * 1000;
                        timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                        timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                        timer.Start();
                    }
                }
            }
        }
        #endregion

        #region 验证码

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI thread,
        /// which is why timer_Elapsed marshals its work back with BeginInvoke.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Seconds left in the current countdown; set to 60 on every successful send and
        /// decremented once per tick.
        /// </summary>
        int second = 60;

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The form can close between any two hops, so IsHandleCreated and IsDisposed are
            // checked before queuing, before BeginInvoke and again on the UI thread; BeginInvoke
            // needs a live window handle.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        // BeginInvoke runs the countdown on the UI thread, so the button text, the
                        // Click subscription and the code fields are only touched there.
                        BeginInvoke(new Action(() =>
                        {
                            if (this.IsHandleCreated && !this.IsDisposed)
                            {
                                if (pnlPerson.Visible)
                                {
                                    // Trace: after a send second is 60 and the button shows "60".
                                    // Each tick decrements first, so the button shows 59, 58 and
                                    // so on down to 1, and the sixtieth tick reaches 0.
                                    if (second >= 0)
                                    {
                                        second--;
                                        if (second == 0)
                                        {
                                            // Reaching 0 expires the code, so a registration
                                            // attempted after the countdown fails the code check
                                            // even with the right digits.
                                            verifyCodePerson = 0;
                                            btnVerifyCodePerson.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code];
                                            timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                                            // Re-subscribing here is what makes the send button
                                            // work again; Elapsed is removed and the timer stopped
                                            // so no further ticks arrive.
                                            btnVerifyCodePerson.Click += new System.EventHandler(btnVerifyCode_Click);
                                            timer.Stop();
                                        }
                                        else
                                        {
                                            btnVerifyCodePerson.Text = second.ToString();
                                        }
                                    }
                                }
                                if (pnlInstitution.Visible)
                                {
                                    // Same countdown for the institution button; only the code
                                    // field and button differ.
                                    if (second >= 0)
                                    {
                                        second--;
                                        if (second == 0)
                                        {
                                            verifyCodeInstitution = 0;
                                            btnVerifyCodeInstitution.Text = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Get_Verify_Code];
                                            timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
                                            btnVerifyCodeInstitution.Click += new System.EventHandler(btnVerifyCode_Click);
                                            timer.Stop();
                                        }
                                        else
                                        {
                                            btnVerifyCodeInstitution.Text = second.ToString();
                                        }
                                    }
                                }
                            }
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// Draws four bytes from the cryptographic random generator and reduces them to a numeric
        /// code.
        /// </summary>
        private int GetVerifyCode()
        {
            int verifyCode = 0;
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider ro = new RNGCryptoServiceProvider())
            {
                ro.GetBytes(buffer);
            }

            // The bytes are read as an unsigned 32-bit value and reduced modulo 999999, so codes
            // range from 0 to 999998 and are not zero-padded: a raw value of 1,000,000 gives 1,
            // which the user must type as "1" because registration compares against ToString().
            verifyCode = (int)(BitConverter.ToUInt32(buffer, 0) % 999999);

            return verifyCode;
        }
        #endregion

        #region 接口方法
        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <param name="verifyCode"></param>
        /// <returns></returns>
        private bool HttpPost(string mobileNo, string verifyCode)
        {
            // Posts the code to GlobalData.messageURL as a form body and returns true only when
            // the reply's msg field is exactly "OK"; every other outcome shows a failure box with
            // the detail and returns false.
            bool hasGot = false;
            Dictionary<string, string> requestDic = new Dictionary<string, string>();
            // Three form fields: the API key from GlobalData, the message text and the destination
            // mobile number.
            requestDic.Add("apikey", GlobalData.APIkey);
            // The localized template is passed through string.Format with the code as its single
            // argument, so it fills the {0} placeholder.
            requestDic.Add("text", string.Format(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Templet], verifyCode));
            requestDic.Add("mobile", mobileNo);

            string responseString = "";
            string result = "";
            var webRequest = (HttpWebRequest)WebRequest.Create(GlobalData.messageURL);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            StringBuilder stringBuilder = new StringBuilder();
            int i = 0;
            // Pairs are joined as key=value with '&' between them; the counter only suppresses the
            // separator before the first pair.
            foreach (var pair in requestDic)
            {
                if (i > 0)
                    stringBuilder.Append("&");
                stringBuilder.AppendFormat("{0}={1}", pair.Key, pair.Value);

                i++;
            }
            // The body is encoded as UTF-8 and ContentLength is set from the byte count, not the
            // character count, since multi-byte text makes the two differ.
            byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
            webRequest.ContentLength = bytes.Length;
            try
            {
                // The request body is written before GetResponse is called; the using blocks
                // dispose the request stream, response, response stream and reader in turn.
                using (var stream = webRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                using (var httpResponse = (HttpWebResponse)webRequest.GetResponse())
                using (var streamResponse = httpResponse.GetResponseStream())
                using (var streamRead = new StreamReader(streamResponse, Encoding.UTF8))
                {
                    responseString = streamRead.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // Only WebException is caught; its message becomes the detail shown, and
                // responseString stays empty.
                result = ex.Message;
            }

            // An empty response yields no JSON object, so result keeps the exception message from
            // the catch block.
            JObject json = (JObject)JsonConvert.DeserializeObject(responseString);

            if (json != null)
                result = Convert.ToString(json["msg"]);

            // The comparison is exact and case-sensitive: "ok" or "OK " count as failure.
            if (result != "" && result.Equals("OK"))
            {
                hasGot = true;
            }
            else
            {
                hasGot = false;
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Fail_h] + result);
            }
            return hasGot;
        }
        /// <summary>
        /// 核查开户条件
        /// </summary>
        /// <param name="idKind">证件类型</param>
        /// <param name="idNo">证件号码</param>
        /// <param name="clientName">会员姓名</param>
        /// <returns></returns>
        private string OpenAccountCheck(string idKind, string idNo, string clientName)
        {
            // Returns result_code from the first row, or an empty string when there is no row, no
            // result_code column, or a T2Exception; both registration handlers continue only when
            // the result is exactly "1".
            string result = "";

            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619800);
            esbMessage.SystemNo = 2;
            try
            {
                // Individual registration passes the member's document type and number here,
                // institution registration the legal representative's, with the entered name in
                // both cases.
                List<string> keys = new List<string>() { "id_kind", "id_no", "client_name" };
                List<object> values = new List<object>() { idKind, idNo, clientName };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    if (dr.Table.Columns.Contains("result_code") && Convert.ToString(dr["result_code"]) != "")
                    {
                        result = Convert.ToString(dr["result_code"]);
                    }
                }
            }
            catch (T2Exception ex)
            {
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }

            return result;
        }
        /// <summary>
        /// 开户接口1
        /// </summary>
        /// <param name="branchNo">经纪机构</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        private bool OpenAccount1(string branchNo, string agentNo, string clientName, string password, string organFlag, string idKind, string idNo,
            string instreprName, string instreprIdKind, string instreprIdNo, string organCode, string businessLicence, string relationName, string email, string address, string mobileTel)
        {
            // Starts false and turns true only when the reply carries a non-empty client_id; the
            // first row is the only one read.
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619801);
            esbMessage.SystemNo = 2;
            try
            {
                // Keys and values are paired by position, so the two lists must keep the same
                // length and order: agentNo goes out under the developer key and op_entrust_way is
                // fixed at "7".
                List<string> keys = new List<string>() { "branch_no", "developer", "client_name", "password", "op_entrust_way", "organ_flag", "id_kind", "id_no",
                    "instrepr_name", "instrepr_id_kind","instrepr_id_no","organ_code","relation_name","business_licence","e_mail","address","mobile_tel" };
                List<object> values = new List<object>() { branchNo, agentNo, clientName, password, "7", organFlag, idKind, idNo, instreprName, instreprIdKind, instreprIdNo,
                    organCode, relationName, businessLicence, email, address, mobileTel};

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    if (dr.Table.Columns.Contains("client_id") && Convert.ToString(dr["client_id"]) != "")
                    {
                        succeeded = true;
                        // The only place clientId is set; every later opening step and upload
                        // reads this field.
                        clientId = Convert.ToString(dr["client_id"]);
                    }
                }
            }
            catch (T2Exception ex)
            {
                // A T2Exception leaves succeeded false and clientId unchanged from any earlier
                // registration.
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// 开户接口2
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool OpenAccount2(string branchNo, string password)
        {
            // Sends the account settings for the new client and, once fund_account confirms
            // success, uploads the chosen images; the constant values are sent as given and
            // clientId serves as both client_id and fund_account.
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619802);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "branch_no", "client_id", "password","profit_flag ","product_flag","square_flag","en_entrust_way",
                "discount_model","fare_kind_str","asset_prop","main_flag","op_entrust_way","fund_account" };
                List<object> values = new List<object>() { branchNo, clientId, password, "3", "0", "2", "478",0, "99999999000000000000000000000000", "0", "1", "7", clientId};

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    // Success requires a non-empty fund_account in the first row; without it no
                    // image is uploaded.
                    if (dr.Table.Columns.Contains("fund_account") && Convert.ToString(dr["fund_account"]) != "")
                    {
                        succeeded = true;

                        // Individual mode uploads the front image under image number "60" and the
                        // back image under "61", and the back is tried only when the front upload
                        // succeeded.
                        if (memMainType == "1" && idCardFrontByte != null)
                        {
                            bool upFlag = GetMultipartFile(branchNo, clientId, password, "60", idCardFrontByte.Length, idCardFrontByte, idCardFrontFileName);
                            if (upFlag && idCardBackByte != null)
                            {
                                GetMultipartFile(branchNo, clientId, password, "61", idCardBackByte.Length, idCardBackByte, idCardBackFileName);
                            }
                        }
                        // Institution mode uploads only the business licence, also under image
                        // number "60".
                        if (memMainType == "2" && businessLicenseByte != null)
                        {
                            GetMultipartFile(branchNo, clientId, password, "60", businessLicenseByte.Length, businessLicenseByte, businessLicenseFileName);
                        }
                    }
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// Three-stage image upload: this request returns the directory, path and ids the file must
        /// be stored under, UpLoad1 sends the bytes, and UpLoad2 records the stored file with its
        /// MD5. Each stage runs only if the previous one succeeded, and the result is true only
        /// when all three do.
        /// </summary>
        private bool GetMultipartFile(string branchNo, string clientId, string password, string imageNo, long fileLength, byte[] data, string fileName)
        {
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619810);
            esbMessage.SystemNo = 2;

            // Convert.ToInt32 throws OverflowException above int.MaxValue; the picture buttons cap
            // files at 100000 or 500000 bytes, far below that.
            int filesLength = Convert.ToInt32(fileLength);

            try
            {
                List<string> keys = new List<string>() { "branch_no", "client_id", "fund_account", "password", "file_size ", "image_no", "op_entrust_way","dir_type","resend" };
                // clientId is sent twice, as client_id and as fund_account, matching the other
                // opening steps.
                List<object> values = new List<object>() { branchNo, clientId, clientId, password, filesLength, imageNo, "7", "1", "0" };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    // All five returned fields must exist and be non-empty; if any one is missing,
                    // no upload is attempted and the method returns false.
                    if (dr.Table.Columns.Contains("efile_dir") && Convert.ToString(dr["efile_dir"]) != "" && dr.Table.Columns.Contains("file_path") && Convert.ToString(dr["file_path"]) != ""
                        && dr.Table.Columns.Contains("scanimage_id") && Convert.ToString(dr["scanimage_id"]) != "" && dr.Table.Columns.Contains("position_str") && Convert.ToString(dr["position_str"]) != ""
                        && dr.Table.Columns.Contains("scantask_id") && Convert.ToString(dr["scantask_id"]) != "")
                    {
                        string efileDir = Convert.ToString(dr["efile_dir"]);
                        string filePath = Convert.ToString(dr["file_path"]);
                        string scanimageId = Convert.ToString(dr["scanimage_id"]);
                        string positionStr = Convert.ToString(dr["position_str"]);
                        string scantaskId = Convert.ToString(dr["scantask_id"]);

                        bool blUpload1 = UpLoad1(efileDir, filePath, clientId, scanimageId, fileLength, data);
                        bool result = false;
                        if (blUpload1)
                        {
                            // UpLoad2 receives the same efileDir, filePath and scanimageId as
                            // UpLoad1, so both derive the same stored file location.
                            result = UpLoad2(branchNo, clientId, password, imageNo, filePath, fileLength, positionStr, scanimageId, scantaskId, efileDir, fileName, data);
                        }
                        succeeded = result;
                    }
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// Sends the whole image in one request and treats a null table from GetDataTable as
        /// success; any returned table, even an empty one, counts as failure.
        /// </summary>
        private bool UpLoad1(string efileDir, string filePath, string clientId, string scanimageId, long filesLength, byte[] data)
        {
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 709997);
            esbMessage.SystemNo = 2;

            // The day folder uses the local date in yyyyMMdd form, computed at call time.
            string chnlnoDir = DateTime.Now.ToString("yyyyMMdd");
            // Worked example: efileDir "E/", filePath "img/", clientId "123" and scanimageId "9"
            // give the directory "E/img/<yyyyMMdd>/123/" and the file name "9.jpg".
            string dir = efileDir + filePath + chnlnoDir + "/" + clientId + "/";
            string fileName = scanimageId + ".jpg";
            int fileLength = Convert.ToInt32(filesLength);
            try
            {
                List<string> keys = new List<string>() { "Dir", "scanimage_id", "FileName", "Version", "Postion", "Count", "Data", "Eof" };
                // The whole byte array goes in a single message, with Count equal to its length
                // and Postion at "0".
                List<object> values = new List<object>() { dir, scanimageId, fileName, "2", "0", fileLength, data, "1" };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt == null)
                {
                    succeeded = true;
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        private bool UpLoad2(string branchNo, string clientId, string password, string imageNo, string filePath, long fileLength, string positionStr,
            string scanimageId, string scantaskId, string efileDir, string fileName, byte[] data)
        {
            bool succeeded = false;
            // Records the uploaded file with the back end; as in UpLoad1, only a null table counts
            // as success.
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619811);
            esbMessage.SystemNo = 2;

            string chnlnoDir = DateTime.Now.ToString("yyyyMMdd");
            // Lowercase hex MD5 of the exact bytes sent by UpLoad1, so the two must be given the
            // same array.
            string fileMD5 = GetMD5String(data);
            // Must describe the same location UpLoad1 wrote: filePath, day folder, clientId folder
            // and scanimageId.jpg, without the efileDir prefix, which is sent separately.
            string filePathFile = filePath + chnlnoDir + "/" + clientId + "/" + scanimageId + ".jpg";
            try
            {
                List<string> keys = new List<string>() { "branch_no", "client_id", "fund_account", "password", "file_size ", "image_no", "position_str","scanimage_id","scantask_id",
               "efile_dir","file_md5","file_path","op_entrust_way","up_flag"};
                List<object> values = new List<object>() { branchNo, clientId, clientId, password, fileLength, imageNo, positionStr, scanimageId, scantaskId,
               efileDir,fileMD5,filePathFile,"7","1" };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt == null)
                {
                    succeeded = true;
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// 开户接口3
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        private bool OpenAccount3(string branchNo)
        {
            // Success requires a serial_no that is neither empty nor "0" in the first row; any
            // other reply or a T2Exception returns false.
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619803);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "branch_no", "client_id", "fund_account", "money_type", "rate_kind", "op_entrust_way", "square_flag" };
                // Apart from the branch and the client id used twice, every value is a fixed code
                // sent unchanged.
                List<object> values = new List<object>() { branchNo, clientId, clientId, "0", "0", "7", "2" };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    if (dr.Table.Columns.Contains("serial_no") && Convert.ToString(dr["serial_no"]) != "" && Convert.ToString(dr["serial_no"]) != "0")
                    {
                        succeeded = true;
                    }
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// 开户接口4 -- 开通机构业务
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="otcholderKind">客户类型</param>
        /// <returns></returns>
        private bool OpenAccount4(string branchNo, string otcholderKind)
        {
            // Unlike the earlier opening steps, success here is a null table from GetDataTable;
            // any returned table means failure.
            bool succeeded = false;
            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 619840);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "branch_no", "client_id", "fund_account", "main_flag", "asset_prop", "otcholder_kind","regflag","bondreg",
                "otc_account","otcexch_type" };
                // otcholderKind comes from the caller, "0" for individual and "1" for institution
                // registration; clientId also goes out as otc_account.
                List<object> values = new List<object>() { branchNo, clientId, clientId, "1", "0", otcholderKind,"1","1",clientId,"O1" };

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt == null)
                {
                    succeeded = true;
                }
            }
            catch (T2Exception ex)
            {
                succeeded = false;
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return succeeded;
        }
        /// <summary>
        /// 核对验证码
        /// </summary>
        /// <param name="verifyCode"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        private bool CheckVerifyCode(string verifyCode, string mobile)
        {
            // True only when the first returned row has an error_no column equal to "0"; no row,
            // another value or a T2Exception gives false.
            bool hasGot = false;

            IT2ESBMessage esbMessage = t2.GetT2Esbmsg(0, 100916);
            esbMessage.SystemNo = 2;
            try
            {
                List<string> keys = new List<string>() { "verification_code", "mobile", "exchange_id" };
                List<object> values = new List<object>() { verifyCode, mobile};

                DataTable dt = t2.GetDataTable(esbMessage, keys, values, 5000, null);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    if (dr.Table.Columns.Contains("error_no") && Convert.ToString(dr["error_no"]) == "0")
                    {
                        hasGot = true;
                    }
                }
            }
            catch (T2Exception ex)
            {
                if (esbMessage.MsgBody != null)
                {
                    IT2ResultSet resultSet = t2.GetT2UnPacker(esbMessage.MsgBody);
                    if (!resultSet.IsEmpty())
                    {
                        string errorMsg = "";
                        string errorInfo = resultSet.GetStr("error_info");
                        string[] arrError = errorInfo.Split(']');

                        if (arrError.Length >= 3)
                        {
                            errorMsg = arrError[1].Substring(1);
                        }
                        else
                        {
                            errorMsg = errorInfo;
                        }
                        AddIns_Global_View.GlobalData.WriteLogToFile(errorMsg);
                    }
                }
            }
            finally
            {
                t2.ReleaseT2Esbmsg(esbMessage);
            }
            return hasGot;
        }

        #endregion

        /// <summary>
        /// Lets through only characters char.IsNumber accepts and backspace (char 8); setting
        /// Handled to true drops every other keystroke. char.IsNumber also accepts numeric
        /// characters beyond ASCII 0 to 9.
        /// </summary>
        private void Mobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((char.IsNumber(e.KeyChar) || e.KeyChar == (char)8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnRegisterPerson_Click(object sender, EventArgs e)
        {
            // Checks run top to bottom and stop at the first failure, showing its message and
            // focusing that control, so only one problem is reported per click.
            if (cmbBranchNoPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip1_h]);
                cmbBranchNoPerson.Focus();
                return;
            }
            if (cmbAgentPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip2_h]);
                cmbAgentPerson.Focus();
                return;
            }
            if (tbClientName.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip3_h]);
                tbClientName.Focus();
                return;
            }
            if (tbPasswordPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip4_h]);
                tbPasswordPerson.Focus();
                return;
            }
            if (tbSurePasswordPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip4_h]);
                tbSurePasswordPerson.Focus();
                return;
            }
            // On mismatch both password boxes are cleared, so the user must retype both.
            if (tbSurePasswordPerson.Text != tbPasswordPerson.Text)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Password_h]);
                tbPasswordPerson.Text = "";
                tbSurePasswordPerson.Text = "";
                tbPasswordPerson.Focus();
                return;
            }
            if (cmbIdKind.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip6_h]);
                cmbIdKind.Focus();
                return;
            }
            if (tbIdNo.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip7_h]);
                tbIdNo.Focus();
                return;
            }
            if (tbEmailPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip10_h]);
                tbEmailPerson.Focus();
                return;
            }
            if (tbMobileTelPerson.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip11_h]);
                tbMobileTelPerson.Focus();
                return;
            }
            // The code must be active (non-zero), must equal the trimmed typed text, and the
            // mobile box must still hold the number it was sent to; any mismatch stops
            // registration.
            if (verifyCodePerson == 0 || tbVerifyCodePerson.Text.Trim() != verifyCodePerson.ToString() || tbMobileTelPerson.Text != verifyMobilePerson)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Verify_Code_h]);
                tbVerifyCodePerson.Focus();
                return;
            }


            string branchNo = "";
            // DataTable.Select takes a filter expression, so a single quote in the branch name is
            // doubled to stay inside the string literal: A'B becomes branch_name = 'A''B'. The
            // first matching row is used; if none matches, branchNo stays empty and is still sent.
            DataRow[] row = dtBranch.Select("branch_name = '" + cmbBranchNoPerson.Text.Replace("'", "''") + "'");
            if (row != null && row.Length > 0)
            {
                branchNo = row[0]["branch_no"].ToString();
            }
            string agentNo = "";
            // Agents are looked up in the table cached for the branch last loaded, which is the
            // one shown in the agent combo.
            DataRow[] row1 = dtAgentPerson.Select("agent_name = '" + cmbAgentPerson.Text.Replace("'", "''") + "'");
            if (row1 != null && row1.Length > 0)
            {
                agentNo = row1[0]["agent_no"].ToString();
            }

            string clientName = tbClientName.Text;
            string password = tbPasswordPerson.Text;
            string organFlag = "0"; //开户类型 0：个人客户 1：机构客户
            string otcholderKind = "0";//开通机构业务客户类型

            // The displayed label, not the combo's value column, is converted to the code sent to
            // the server.
            string idKind = TradeDataDic.GetIdKindType(cmbIdKind.Text); //证件类型
            string idNo = tbIdNo.Text;//证件号码
            // Institution-only fields are sent empty for individuals, keeping one OpenAccount1
            // signature for both modes.
            string instreprName = ""; //法人代表
            string instreprIdKind = ""; //法人证件类型
            string instreprIdNo = ""; //法人证件号码
            string organCode = ""; //组织机构代码
            string businessLicence = ""; //营业执照号码
            string relationName = ""; //联系人
            string email = tbEmailPerson.Text;//电子邮件
            string address = tbAddressPerson.Text; //联系地址
            string mobileTel = tbMobileTelPerson.Text; //手机

            // Registration proceeds only when this check returns exactly "1"; an empty result from
            // a failed request stops here as well.
            string result = OpenAccountCheck(idKind, idNo, clientName);
            if (!"1".Equals(result))
            {
                MessageBox.Show(string.Format(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip21_h], clientId));
                return;
            }
            // The opening steps run strictly in order, each only after the previous one succeeded;
            // nothing here undoes an earlier step when a later one fails, and the user sees a
            // separate message for each failing step.
            bool succeed1 = OpenAccount1(branchNo, agentNo, clientName, password, organFlag, idKind, idNo, instreprName, instreprIdKind, instreprIdNo,
                                organCode, businessLicence, relationName, email, address, mobileTel);
            if (!succeed1)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip22_h]);
                return;
            }
            bool succeed2 = OpenAccount2(branchNo, password);
            if (!succeed2)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip23_h]);
                return;
            }
            bool succeed3 = OpenAccount3(branchNo);
            if (!succeed3)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip24_h]);
                return;
            }
            bool succeed4 = OpenAccount4(branchNo, otcholderKind);
            if (!succeed4)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip25_h]);
                return;
            }
            // The success message formats the client id stored by OpenAccount1 into its text.
            MessageBox.Show(string.Format(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip26_h], clientId));
        }

        private void btnRegisterInstitution_Click(object sender, EventArgs e)
        {
            if (cmbBranchNoInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip1_h]);
                cmbBranchNoInstitution.Focus();
                return;
            }
            if (cmbAgentInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip2_h]);
                cmbAgentInstitution.Focus();
                return;
            }
            // Institution checks use Msg_Register_Tip0_h for the name and Msg_Register_Tip5_h for
            // the confirmation, unlike the individual form.
            if (tbClientNameInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip0_h]);
                tbClientNameInstitution.Focus();
                return;
            }
            if (tbPasswordInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip4_h]);
                tbPasswordInstitution.Focus();
                return;
            }
            if (tbSurePasswordInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip5_h]);
                tbSurePasswordInstitution.Focus();
                return;
            }
            if (tbPasswordInstitution.Text != tbSurePasswordInstitution.Text)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Password_h]);
                tbPasswordInstitution.Text = "";
                tbSurePasswordInstitution.Text = "";
                tbPasswordInstitution.Focus();
                return;
            }
            if (tbInstreprName.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip13_h]);
                tbInstreprName.Focus();
                return;
            }
            if (cmbInstreprIdKind.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip14_h]);
                cmbInstreprIdKind.Focus();
                return;
            }
            if (tbInstreprIdNo.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip15_h]);
                tbInstreprIdNo.Focus();
                return;
            }
            if (tbOrganCode.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip16_h]);
                tbOrganCode.Focus();
                return;
            }
            if (tbBusinessLicence.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip17_h]);
                tbBusinessLicence.Focus();
                return;
            }
            if (tbRelationName.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip19_h]);
                tbRelationName.Focus();
                return;
            }
            if (tbEmailInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip10_h]);
                tbEmailInstitution.Focus();
                return;
            }
            if (tbMobileTelInstitution.Text == "")
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip11_h]);
                tbMobileTelInstitution.Focus();
                return;
            }
            // Same three-part code check as individual registration, using the institution code
            // field and the number it was sent to.
            if (verifyCodeInstitution == 0 || tbVerifyCodeInstitution.Text.Trim() != verifyCodeInstitution.ToString() || tbMobileTelInstitution.Text != verifyMobileInstitution)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Verify_Code_h]);
                tbVerifyCodeInstitution.Focus();
                return;
            }

            string branchNo = "";
            DataRow[] row = dtBranch.Select("branch_name = '" + cmbBranchNoInstitution.Text.Replace("'", "''") + "'");
            if (row != null && row.Length > 0)
            {
                branchNo = row[0]["branch_no"].ToString();
            }
            string agentNo = "";
            DataRow[] row1 = dtAgentInstitution.Select("agent_name = '" + cmbAgentInstitution.Text.Replace("'", "''") + "'");
            if (row1 != null && row1.Length > 0)
            {
                agentNo = row1[0]["agent_no"].ToString();
            }

            string clientName = tbClientNameInstitution.Text;
            string password = tbPasswordInstitution.Text;
            string organFlag = "1"; //开户类型 0：个人客户 1：机构客户
            string otcholderKind = "1";//开通机构业务客户类型

            // Institutions send no document of their own; the legal representative's document type
            // and number fill the representative fields and are also used for OpenAccountCheck.
            string idKind = ""; //证件类型
            string idNo = "";//证件号码
            string instreprName = tbInstreprName.Text; //法人代表
            string instreprIdKind = TradeDataDic.GetIdKindType(cmbInstreprIdKind.Text); //法人证件类型
            string instreprIdNo = tbInstreprIdNo.Text; //法人证件号码
            string organCode = tbOrganCode.Text; //组织机构代码
            string businessLicence = tbBusinessLicence.Text; //营业执照号码
            string relationName = tbRelationName.Text; //联系人
            string email = tbEmailInstitution.Text;//电子邮件
            string address = tbAddressInstitution.Text; //联系地址
            string mobileTel = tbMobileTelInstitution.Text; //手机

            // Representative document and entered institution name go through the same "1" check
            // as an individual's.
            string result = OpenAccountCheck(instreprIdKind, instreprIdNo, clientName);
            if (!"1".Equals(result))
            {
                MessageBox.Show(string.Format(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip21_h], clientId));
                return;
            }
            bool succeed1 = OpenAccount1(branchNo, agentNo, clientName, password, organFlag, idKind, idNo, instreprName, instreprIdKind, instreprIdNo,
                                organCode, businessLicence, relationName, email, address, mobileTel);
            if (!succeed1)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip22_h]);
                return;
            }
            bool succeed2 = OpenAccount2(branchNo, password);
            if (!succeed2)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip23_h]);
                return;
            }
            bool succeed3 = OpenAccount3(branchNo);
            if (!succeed3)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip24_h]);
                return;
            }
            // Same ordered chain as individual registration; organFlag "1" and otcholderKind "1"
            // are the only values that differ in these calls.
            bool succeed4 = OpenAccount4(branchNo, otcholderKind);
            if (!succeed4)
            {
                MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip25_h]);
                return;
            }
            MessageBox.Show(string.Format(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip26_h], clientId));
        }

        #region 图片 -- btnClick
        //个人 -- 证件正面照
        private void btnIDcardFront_Click(object sender, EventArgs e)
        {
            // Lets the user pick a JPEG; a file over 100000 bytes is rejected with a message,
            // otherwise its bytes replace idCardFrontByte for upload during OpenAccount2.
            OpenFileDialog openPath = new OpenFileDialog();
            openPath.Title = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_OpenFile_h];
            openPath.Filter = "jpg|*.jpg|jpeg|*.jpeg";
            openPath.FileName = string.Empty;
            openPath.FilterIndex = 1;
            openPath.RestoreDirectory = true;
            openPath.DefaultExt = "jpg";
            if (openPath.ShowDialog() == DialogResult.OK)
            {
                if (openPath.FileName != "")
                {
                    idCardFrontFileName = openPath.FileName;
                    FileStream fs = new FileStream(idCardFrontFileName, FileMode.Open);

                    // The size is checked before anything is read, so an oversized file leaves the
                    // previous byte array untouched.
                    if (fs.Length > 100000)
                    {
                        fs.Close();
                        MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip28_h]);
                        return;
                    }

                    // The array is sized from the stream length, which fits in an int because of
                    // the limit just checked.
                    idCardFrontByte = new byte[fs.Length];
                    fs.Read(idCardFrontByte, 0, idCardFrontByte.Length);
                    fs.Close();
                }
            }
        }
        //个人 -- 证件反面照
        private void btnIDcardBack_Click(object sender, EventArgs e)
        {
            // Same as the front-image picker but fills idCardBackByte, which OpenAccount2 uploads
            // only after the front image upload succeeds.
            OpenFileDialog openPath = new OpenFileDialog();
            openPath.Title = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_OpenFile_h];
            openPath.Filter = "jpg|*.jpg|jpeg|*.jpeg";
            openPath.FileName = string.Empty;
            openPath.FilterIndex = 1;
            openPath.RestoreDirectory = true;
            openPath.DefaultExt = "jpg";
            if (openPath.ShowDialog() == DialogResult.OK)
            {
                if (openPath.FileName != "")
                {
                    idCardBackFileName = openPath.FileName;
                    FileStream fs = new FileStream(idCardBackFileName, FileMode.Open);

                    if (fs.Length > 100000)
                    {
                        fs.Close();
                        MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip28_h]);
                        return;
                    }

                    idCardBackByte = new byte[fs.Length];
                    fs.Read(idCardBackByte, 0, idCardBackByte.Length);
                    fs.Close();
                }
            }
        }
        //机构 -- 营业执照正本
        private void btnBusinessLicense_Click(object sender, EventArgs e)
        {
            // Institution picker: same flow as the ID card pickers but with a 500000-byte limit
            // and its own message.
            OpenFileDialog openPath = new OpenFileDialog();
            openPath.Title = AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_OpenFile_h];
            openPath.Filter = "jpg|*.jpg|jpeg|*.jpeg";
            openPath.FileName = string.Empty;
            openPath.FilterIndex = 1;
            openPath.RestoreDirectory = true;
            openPath.DefaultExt = "jpg";
            if (openPath.ShowDialog() == DialogResult.OK)
            {
                if (openPath.FileName != "")
                {
                    businessLicenseFileName = openPath.FileName;

                    FileStream fs = new FileStream(businessLicenseFileName, FileMode.Open);
                    if (fs.Length > 500000)
                    {
                        fs.Close();
                        MessageBox.Show(AddIns_Global_View.tradeBizUnity.manyLangDic[AddIns_Global_View.LangeChange.Msg_Register_Tip29_h]);
                        return;
                    }

                    businessLicenseByte = new byte[fs.Length];
                    fs.Read(businessLicenseByte, 0, businessLicenseByte.Length);
                    fs.Close();
                }
            }
        }
        #endregion

        #region 下拉框
        /// <summary>
        /// Each change of branch text that matches a branch name reloads the agent list for that
        /// branch; text that matches no branch, or an empty box, leaves the agent list unchanged.
        /// </summary>
        private void cmbBranchNoPerson_TextChanged(object sender, EventArgs e)
        {
            if (cmbBranchNoPerson.Text != "")
            {
                // Quote doubling keeps the branch name a valid string literal inside the Select
                // filter expression.
                DataRow[] row = dtBranch.Select("branch_name = '" + cmbBranchNoPerson.Text.Replace("'", "''") + "'");
                if (row != null && row.Length > 0)
                {
                    string branchNo = row[0]["branch_no"].ToString();
                    //绑定推荐人
                    GetAgentPerson(branchNo);
                }
            }
        }
        /// <summary>
        /// Institution counterpart: looks the branch up in the same dtBranch table but fills the
        /// institution agent list.
        /// </summary>
        private void cmbBranchNoInstitution_TextChanged(object sender, EventArgs e)
        {
            if (cmbBranchNoInstitution.Text != "")
            {
                DataRow[] row = dtBranch.Select("branch_name = '" + cmbBranchNoInstitution.Text.Replace("'", "''") + "'");
                if (row != null && row.Length > 0)
                {
                    string branchNo = row[0]["branch_no"].ToString();
                    //绑定推荐人
                    GetAgentInstitution(branchNo);
                }
            }
        }
        #endregion

        #region 增加enter回车键事件
        /// <summary>
        /// Turns Enter into a Tab keystroke so focus moves to the next control in tab order.
        /// </summary>
        private void Controls_KeyDown(object sender, KeyEventArgs e)
        {
            //如果是回车键  
            if (e.KeyCode == Keys.Return)
            {
                // SendKeys.Send posts the keystroke to the active window, so it acts on whichever
                // control has focus.
                SendKeys.Send("{Tab}");
            }
        }
        #endregion

        #region MD5加码
        /// <summary>
        /// 计算字节数组的MD5值，并转换为16进制字符串
        /// </summary>
        /// <param name="bytes">需要计算的字节数组</param>
        /// <returns>MD5值的16进制字符串</returns>
        public string GetMD5String(byte[] bytes)
        {
            // MD5 always yields 16 bytes, so the returned string is 32 lowercase hex characters.
            byte[] hash = MD5.Create().ComputeHash(bytes);
            return BufferToHex(hash, 0, hash.Length);
        }
        /// <summary>
        /// 将字节数组转换位16进制字符串表示的字符串，并且返回
        /// </summary>
        /// <param name="bytes">需要转换的字节数组</param>
        /// <param name="m">起始位置</param>
        /// <param name="n">转换的偏移量</param>
        /// <returns>转换好的字符串</returns>
        private string BufferToHex(byte[] bytes, int m, int n)
        {
            // Converts n bytes starting at index m; each byte becomes two characters, hence the 2
            // * n capacity, and k is the exclusive end index.
            StringBuilder stringBuilder = new StringBuilder(2 * n);
            int k = m + n;
            for (int l = m; l < k; l++)
            {
                AppendHexPair(bytes[l], stringBuilder);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// 将一个字节的数据用16进制数字字符串表示，并且将表示结果添加到一个可变字符串中
        /// </summary>
        /// <param name="bt">需要转换的字节</param>
        /// <param name="stringBuilder">转换后添加到的可变字符串</param>
        private void AppendHexPair(byte bt, StringBuilder stringBuilder)
        {
            // Worked example: byte 0xAF gives (0xAF & 0xF0) >> 4 = 10, which is 'a', and 0xAF &
            // 0x0F = 15, which is 'f', so "af" is appended, high nibble first.
            char char1 = hexDigits[(bt & 0xF0) >> 4];
            char char0 = hexDigits[bt & 0x0F];
            stringBuilder.Append(char1);
            stringBuilder.Append(char0);
        }
        #endregion
    }
}

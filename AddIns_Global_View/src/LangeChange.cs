/*
 * String keys for multilingual texts, plus the loader for their translations. Each constant's
 * value equals its own name and is used as a key into the dictionary returned by loadLang.
 * tradeBizUnity.manyLangDic keeps that dictionary, filled once when tradeBizUnity is first
 * initialized, and callers look texts up by these constants.
 */
using System.Collections.Generic;
using System.Xml;

namespace AddIns_Global_View
{
    /// <summary>
    /// 多语言文字的键；文字放在程序目录的manyLang.xml里(item的key/value)
    /// </summary>
    public class LangeChange
    {
        /// <summary>
        /// The values must match the key attributes in manyLang.xml exactly, including case,
        /// because lookup goes through an ordinary string-keyed Dictionary. Changing a value
        /// without changing the XML makes that text unreachable.
        /// </summary>
        public const string Client_Login_Info_xyhzc_h = "Client_Login_Info_xyhzc_h";
        public const string Person_Register_h = "Person_Register_h";
        public const string Institution_Register_h = "Institution_Register_h";
        public const string Basic_Info_h = "Basic_Info_h";
        public const string Brokers_Info_h = "Brokers_Info_h";
        public const string Identity_Info_h = "Identity_Info_h";
        public const string Contact_Info_h = "Contact_Info_h";
        public const string Prime_Broker_h = "Prime_Broker_h";
        public const string Brokers_h = "Brokers_h";
        public const string Referee_h = "Referee_h";
        public const string Member_Name_h = "Member_Name_h";
        public const string Broker_Name_h = "Broker_Name_h";
        public const string Set_Password_h = "Set_Password_h";
        public const string Sure_Password_h = "Sure_Password_h";
        public const string Corporate_Representative_h = "Corporate_Representative_h";
        public const string Document_Type_h = "Document_Type_h";
        public const string Instrepr_IdKind_h = "Instrepr_IdKind_h";
        public const string Identification_Number_h = "Identification_Number_h";
        public const string Instrepr_IdNo_h = "Instrepr_IdNo_h";
        public const string Organ_Code_h = "Organ_Code_h";
        public const string BusinessLicence_No_h = "BusinessLicence_No_h";
        public const string IDcard_Front_h = "IDcard_Front_h";
        public const string IDcard_Back_h = "IDcard_Back_h";
        public const string BusinessLicense_h = "BusinessLicense_h";
        public const string Choose_Photo_h = "Choose_Photo_h";
        public const string Label_Text1_h = "Label_Text1_h";
        public const string Label_Text2_h = "Label_Text2_h";
        public const string Email_h = "Email_h";
        public const string Address_h = "Address_h";
        public const string Mobile_Tel_h = "Mobile_Tel_h";
        public const string Verify_Code_h = "Verify_Code_h";
        public const string Get_Verify_Code_h = "Get_Verify_Code_h";
        public const string Get_Verify_Code = "Get_Verify_Code";
        public const string Registration_h = "Registration_h";
        public const string SystemForm_Form_qx_h = "SystemForm_Form_qx_h";
        /// <summary>
        /// TradeDataDic.GetIdKindType compares a displayed document type against the six Id_Kind
        /// texts in a fixed order. If two of these texts were the same, the first comparison would
        /// always win.
        /// </summary>
        public const string Id_Kind_sfz_h = "Id_Kind_sfz_h";
        public const string Id_Kind_bghz_h = "Id_Kind_bghz_h";
        public const string Id_Kind_gatxz_h = "Id_Kind_gatxz_h";
        public const string Id_Kind_jgz_h = "Id_Kind_jgz_h";
        public const string Id_Kind_tbz_h = "Id_Kind_tbz_h";
        public const string Id_Kind_wghz_h = "Id_Kind_wghz_h";
        public const string Msg_Register_Templet = "Msg_Register_Templet";
        public const string Msg_Register_Fail_h = "Msg_Register_Fail_h";
        public const string Msg_Register_OpenFile_h = "Msg_Register_OpenFile_h";
        public const string Msg_Register_Password_h = "Msg_Register_Password_h";
        public const string Msg_Register_Tip0_h = "Msg_Register_Tip0_h";
        public const string Msg_Register_Tip1_h = "Msg_Register_Tip1_h";
        public const string Msg_Register_Tip2_h = "Msg_Register_Tip2_h";
        public const string Msg_Register_Tip3_h = "Msg_Register_Tip3_h";
        public const string Msg_Register_Tip4_h = "Msg_Register_Tip4_h";
        public const string Msg_Register_Tip5_h = "Msg_Register_Tip5_h";
        public const string Msg_Register_Tip6_h = "Msg_Register_Tip6_h";
        public const string Msg_Register_Tip7_h = "Msg_Register_Tip7_h";
        public const string Msg_Register_Tip10_h = "Msg_Register_Tip10_h";
        public const string Msg_Register_Tip11_h = "Msg_Register_Tip11_h";
        public const string Msg_Register_Tip13_h = "Msg_Register_Tip13_h";
        public const string Msg_Register_Tip14_h = "Msg_Register_Tip14_h";
        public const string Msg_Register_Tip15_h = "Msg_Register_Tip15_h";
        public const string Msg_Register_Tip16_h = "Msg_Register_Tip16_h";
        public const string Msg_Register_Tip17_h = "Msg_Register_Tip17_h";
        public const string Msg_Register_Tip19_h = "Msg_Register_Tip19_h";
        public const string Msg_Register_Tip20_h = "Msg_Register_Tip20_h";
        public const string Msg_Register_Tip21_h = "Msg_Register_Tip21_h";
        public const string Msg_Register_Tip22_h = "Msg_Register_Tip22_h";
        public const string Msg_Register_Tip23_h = "Msg_Register_Tip23_h";
        public const string Msg_Register_Tip24_h = "Msg_Register_Tip24_h";
        public const string Msg_Register_Tip25_h = "Msg_Register_Tip25_h";
        public const string Msg_Register_Tip26_h = "Msg_Register_Tip26_h";
        public const string Msg_Register_Tip28_h = "Msg_Register_Tip28_h";
        public const string Msg_Register_Tip29_h = "Msg_Register_Tip29_h";

        /// <summary>
        /// 读取manyLang.xml，没有文件时为空
        /// </summary>
        public static Dictionary<string, string> loadLang()
        {
            // A missing file gives an empty dictionary rather than an error. A file that exists
            // but is not well-formed XML makes Load throw XmlException, which propagates to the
            // caller; when the caller is the manyLangDic initializer, it surfaces as a
            // TypeInitializationException for tradeBizUnity.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // StartupPath is the folder of the running executable, not the current working
            // directory.
            string path = System.Windows.Forms.Application.StartupPath + "//manyLang.xml";
            if (!System.IO.File.Exists(path))
                return dic;
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(path);
            // Only direct children of the root element are read, so items nested deeper are
            // ignored. Non-element nodes such as comments fail the as-cast and are skipped.
            foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
            {
                XmlElement item = node as XmlElement;
                // When a key repeats, the first item wins and later duplicates are dropped without
                // notice. An absent attribute reads as an empty string.
                if (item != null && !dic.ContainsKey(item.GetAttribute("key")))
                    dic.Add(item.GetAttribute("key"), item.GetAttribute("value"));
            }
            return dic;
        }
    }
}

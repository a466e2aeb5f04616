/*
 * Checks a string against a regular expression chosen by a RegularValidationMode. If the string
 * does not match, it hands back the message for that mode. IsMatchRegexMode picks the pattern and
 * message in one switch, with Custom taking both from the caller, and then runs Regex.IsMatch.
 * None, any unlisted mode and an empty pattern all count as a match.
 */
using System.Text.RegularExpressions;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Checks a value against the pattern of a RegularValidationMode (Custom: the control's own pattern
    /// and message) and gives the message to show when it does not match.
    /// </summary>
    internal static class RegularValidationModeHelper
    {
        /// <summary>
        /// errorMsg is emptied on entry and only replaced after a failed match, so a true result
        /// always leaves it empty. customRegExp and customErrorMessage are read only in Custom
        /// mode.
        /// </summary>
        internal static bool IsMatchRegexMode(RegularValidationMode mode, string value, out string errorMsg, string customRegExp, string customErrorMessage)
        {
            errorMsg = "";
            string pattern;
            string message;
            switch (mode)
            {
                // None returns before any pattern is chosen, so it accepts every value, null
                // included, as does the default branch below.
                case RegularValidationMode.None:
                    return true;
                // A null or empty customRegExp reaches the IsNullOrEmpty check and passes, so
                // Custom with no pattern turns validation off; an invalid custom pattern makes
                // Regex.IsMatch throw ArgumentException, which is not caught here.
                case RegularValidationMode.Custom:
                    pattern = customRegExp;
                    message = customErrorMessage;
                    break;
                case RegularValidationMode.Email:
                    pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
                    message = "请输入正确的电子邮件地址";
                    break;
                case RegularValidationMode.URL:
                    pattern = @"^(https?|ftp)://[^\s/$.?#].[^\s]*$";
                    message = "请输入正确的网址";
                    break;
                case RegularValidationMode.IPv4:
                    pattern = @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$";
                    message = "请输入正确的IPv4地址";
                    break;
                case RegularValidationMode.IPv6:
                    pattern = @"^([0-9a-fA-F]{1,4}:){7}[0-9a-fA-F]{1,4}$|^(([0-9a-fA-F]{1,4}:){0,7}[0-9a-fA-F]{0,4})?::(([0-9a-fA-F]{1,4}:){0,7}[0-9a-fA-F]{0,4})?$";
                    message = "请输入正确的IPv6地址";
                    break;
                case RegularValidationMode.ZipCode:
                    pattern = @"^\d{6}$";
                    message = "请输入正确的邮政编码";
                    break;
                case RegularValidationMode.Phone:
                    pattern = @"^1\d{10}$";
                    message = "请输入正确的手机号码";
                    break;
                case RegularValidationMode.Tel:
                    // An optional 3-4 digit area code with an optional hyphen, a 7-8 digit number,
                    // then an optional hyphen and 1-6 digit extension: "010-12345678-123" matches.
                    pattern = @"^(\d{3,4}-?)?\d{7,8}(-\d{1,6})?$";
                    message = "请输入正确的座机号码";
                    break;
                case RegularValidationMode.IdCard:
                    // Either 15 digits, or 17 digits followed by a digit or X/x.
                    pattern = @"^(\d{15}|\d{17}[\dXx])$";
                    message = "请输入正确的身份证号码";
                    break;
                case RegularValidationMode.ChineseChars:
                    pattern = @"^[\u4e00-\u9fa5]+$";
                    message = "只能输入汉字";
                    break;
                case RegularValidationMode.EnglishChars:
                    pattern = @"^[A-Za-z]+$";
                    message = "只能输入英文字母";
                    break;
                case RegularValidationMode.ChineseOrEnglishChars:
                    pattern = @"^[\u4e00-\u9fa5A-Za-z]+$";
                    message = "只能输入汉字或英文字母";
                    break;
                default:
                    return true;
            }

            if (string.IsNullOrEmpty(pattern))
            {
                return true;
            }
            // Null is tested as an empty string; every built-in pattern needs at least one
            // character, so null and empty fail them.
            if (Regex.IsMatch(value ?? "", pattern))
            {
                return true;
            }
            errorMsg = message;
            return false;
        }
    }
}

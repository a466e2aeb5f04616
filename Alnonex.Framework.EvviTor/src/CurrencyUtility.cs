/*
 * Turns a decimal into Chinese uppercase numeral text through the static
 * GetTraditionalChineseAmount, which picks one of three nested converters. A blank unit or "元"
 * goes to an amount converter: the length-limited one when the add-in configuration turns
 * IsUseA2CLimitedConverter on, otherwise the unlimited one. Any other unit goes to the plain
 * number converter. Each converter splits the invariant-culture string of the absolute value at
 * '.', strips trailing decimal zeros, builds the integer text from the rightmost digit leftward
 * and the decimal text left to right, then adds the 负 prefix and the 整 suffix. The converters keep
 * only constant tables, so the one shared state is the cached configuration flag.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 汉语数字类
    /// 已实现的功能 阿拉伯数字转汉字大写 example：1234.09->壹仟贰佰叁拾肆元零分
    /// </summary>
    internal static class CurrencyUtility
    {
        /// <summary>
        /// Cache for the configuration flag; null means not read yet, and once a value is stored
        /// the getter returns it without touching the configuration again.
        /// </summary>
        private static bool? m_IsUseA2CLimitedConverter = null;
        private static Boolean IsUseA2CLimitedConverter
        {
            get
            {
                if (m_IsUseA2CLimitedConverter == null)
                {
                    // The node text decides the flag: only "true", compared without regard to
                    // case, turns the limited converter on, while empty, whitespace or any other
                    // text turns it off.
                    XmlNode node = AddInConfiguration.GetNode(AddInConfiguration.Root, "IsUseA2CLimitedConverter");
                    string value = node.InnerText;
                    if (!string.IsNullOrWhiteSpace(value)
                        && value.Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        m_IsUseA2CLimitedConverter = true;
                    }
                    else
                    {
                        m_IsUseA2CLimitedConverter = false;
                    }
                }

                return m_IsUseA2CLimitedConverter.Value;
            }
        }
        /// <summary>
        /// Converter instances shared by every call; each holds only constant tables and works in
        /// locals, so no call affects another.
        /// </summary>
        private static ArabiaToChineseAmountConverter A2CConverter = new ArabiaToChineseAmountConverter();
        private static ArabiaToChineseNumberConverter A2CNumberConverter = new ArabiaToChineseNumberConverter();
        private static LimitedA2CConverter A2CLimitedConverter = new LimitedA2CConverter();

        /// <summary>
        /// Amount converter that refuses values it cannot spell: more than
        /// CONST_PARSE_MAX_INTEGRER_LENGTH integer digits or more than
        /// CONST_PARSE_MAX_DECIMAL_LENGTH significant decimal digits makes
        /// GetTraditionalChineseAmount return the digit string instead of Chinese text.
        /// </summary>
        internal sealed class LimitedA2CConverter
        {
            //版本简体和繁体的大写数字是一样的
            private const string CTN = "零壹贰叁肆伍陆柒捌玖";
            /// <summary>
            /// Unit characters indexed by place: index 4 is the ones place with 元 and each higher
            /// index is one more integer digit, so 13 integer digits reach index 16, the last
            /// character; index 3 (角) is the first decimal place, down to index 0 (毫) for the
            /// fourth.
            /// </summary>
            private const string A_CTAU = "毫厘分角元拾佰仟万拾佰仟亿拾佰仟万";
            /// <summary>
            /// Ranking of units used when joining digit groups: a unit's index orders it, and 元 at
            /// index 0 never counts as a group unit because the trimming test needs an index above
            /// 0.
            /// </summary>
            private const string P_CTAU = "元拾佰仟万亿兆京垓秭穰";
            private const int CONST_PARSE_MAX_INTEGRER_LENGTH = 13;
            private const int CONST_PARSE_MAX_DECIMAL_LENGTH = 4;
            //阿拉伯数字转汉字
            public string GetTraditionalChineseAmount(decimal amount)
            {
                bool forceLineWordAndDecimalBlank = false;//强制数字和小数是空：true，没有小数
                // The sign is handled apart from the digits: conversion runs on the absolute value
                // and 负 is prefixed at the end only if some text came out.
                bool negativeFlag = amount < 0;
                if (negativeFlag)
                    amount = Math.Abs(amount);

                string resultString = "";
                // Uses the invariant culture so the split below, which looks only for '.', finds the
                // decimal separator.
                string amountString = amount.ToString(CultureInfo.InvariantCulture);

                //利用'.'分割小数和整数
                int pointIndex = amountString.IndexOf(".");
                // pointIndex is above 0 only when the string has a decimal part; decimal keeps
                // trailing zeros from its scale, so 5.00m gives "5.00" and takes this branch,
                // while 5m gives "5" and takes the else branch.
                if (pointIndex > 0)
                {
                    #region 小数

                    //整数
                    string intString = amountString.Substring(0, pointIndex);
                    //Decimal
                    string decString = amountString.Substring(pointIndex + 1);
                    //去掉小数部分的后面 无效的0
                    StringBuilder sb = new StringBuilder(decString);
                    // Walks back from the last decimal digit and removes zeros until a non-zero
                    // digit, so "050" becomes "05" and "00" becomes empty.
                    for (int i = sb.Length - 1; i >= 0; i--)
                    {
                        if (sb[i] != '0')
                            break;
                        else
                            sb.Remove(i, 1);//删除一个零
                    }
                    decString = sb.ToString();//删除无效的0之后的小数

                    // The limits apply after trimming, so 1.2300 counts as two decimal digits; on
                    // overflow amountString is returned unchanged.
                    if (decString.Length > CONST_PARSE_MAX_DECIMAL_LENGTH || intString.Length > CONST_PARSE_MAX_INTEGRER_LENGTH)
                    {
                        return amountString;
                    }

                    // An all-zero fraction such as 5.00 is treated like a whole amount: a zero
                    // integer part spells 零 and 整 is appended later.
                    forceLineWordAndDecimalBlank = decString.Length == 0;

                    //得到整数的大写汉字  如果forceLineWordAndDecimalBlank，则得到的整数转换的大写汉字显示零，否则就是无论是否是零都不显示
                    string intResult = ConvertIntToTraditionalAmount(intString, forceLineWordAndDecimalBlank);

                    //得到小数的大写汉字
                    string decResult = forceLineWordAndDecimalBlank ? "" :
                        ConvertDecToTraditionalAmount(decString, Convert.ToDouble(intString) == 0 ? false : true); //减去多余零

                    // Worked example: 1234.09 gives intResult 壹仟贰佰叁拾肆元 and decResult 零玖分, joined
                    // as 壹仟贰佰叁拾肆元零玖分 with no 整 because a fraction is present; for 1.05 the decimal
                    // side gets true and reads 零伍分, for 0.05 it gets false and reads only 伍分.
                    resultString = intResult + decResult;

                    #endregion
                }
                else
                {
                    forceLineWordAndDecimalBlank = true;

                    // Without a decimal point the whole string is the integer part, so the same
                    // digit limit applies, and 整 is appended below for a non-zero amount.
                    if (amountString.Length > CONST_PARSE_MAX_INTEGRER_LENGTH)
                    {
                        return amountString;
                    }

                    //只有整数 则强制加'整'字
                    resultString = ConvertIntToTraditionalAmount(amountString, forceLineWordAndDecimalBlank);
                }

                if (negativeFlag && !string.IsNullOrEmpty(resultString))
                    resultString = "负" + resultString;
                // Zero, whether 0 or 0.00, comes out as just 零; 5 and 5.00 both become 伍元整.
                if (forceLineWordAndDecimalBlank && !string.IsNullOrEmpty(resultString) && amount != decimal.Zero)//金额为零（0.00）时，不显示“整”
                    resultString += "整";

                return resultString;
            }

            //整数转大写中文数字
            private string ConvertIntToTraditionalAmount(string capValue, bool isZeroShow)
            {
                //当整数为0的时候是否显示零
                //逢万加零、逢亿加万（数字间具有数量级关系）
                //返回的capString为such as：壹仟贰佰叁拾肆万零壹佰肆拾肆

                if (Convert.ToDouble(capValue) == 0)
                    return isZeroShow ? "零" : "";

                // Loop state: capString is the text for the current digit, handString the text
                // built so far from the right, flagInt the previous (lower) digit, and aptIndex
                // the A_CTAU index, starting at 4 for the ones place and rising by one per digit.
                string capString = "";
                string handString = "";
                string newL = "";
                string formerL = "";
                int flagInt = -1;
                int digitalInt = 0;
                int aptIndex = 4;//A_CTAU 下标

                // Reading right to left keeps aptIndex on the digit's own place: the ones digit
                // gets 元, the next 拾, and so on.
                for (int i = capValue.Length - 1; i >= 0; i--)//从右往左遍历数字
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));//转换为整数数字

                    if (aptIndex > A_CTAU.Length)//需要扩充数量级数组（超出上限）
                    {
                        break;
                    }

                    if (digitalInt != 0)
                    {
                        // A non-zero digit is its numeral plus its place unit, so 3 in the tens
                        // place gives 叁拾.
                        capString = CTN.Substring(digitalInt, 1) + A_CTAU.Substring(aptIndex, 1);//将数字所对应的数量级关系返回
                    }
                    else
                    {
                        // A zero emits only a group unit when it sits on a group boundary (元, 万,
                        // 亿), so a zero group still names its unit; at other places it emits
                        // nothing yet.
                        switch (aptIndex)//switch 依赖于 数量级
                        {
                            case 4:
                                capString = "元";
                                break;
                            case 8:
                                capString = "万";
                                break;
                            case 12:
                                capString = "亿";
                                break;
                            case 17:
                                capString = "兆";
                                break;
                            case 20:
                                capString = "京";
                                break;
                            case 24:
                                capString = "垓";
                                break;
                            case 28:
                                capString = "秭";
                                break;
                            case 32:
                                capString = "穰";
                                break;
                        }

                        // Runs of zeros give at most one 零: only a zero whose lower neighbour was
                        // non-zero adds it, after the group unit when there is one, and 元 never
                        // gets it. 1005 reads 壹仟零伍元, and in 105000 the 万-place zero follows 5 and
                        // writes 万零, giving 壹拾万零伍仟元.
                        if (flagInt != 0)//上一个输入的不是零
                        {
                            if (capString != "")
                            {
                                if (capString != "元")
                                    capString += "零";
                            }
                            else
                            {
                                if (aptIndex != 4)
                                    capString = "零";
                            }
                        }
                    }

                    // Removes a group unit left at the front when a larger unit now comes before
                    // it, which happens when that whole group was zero. For 100000000 the text is
                    // 万元 after the 万 place; the 亿 digit brings 亿, ranked above 万, so 万 is dropped
                    // and the result is 壹亿元. For 100000 the new unit 拾 ranks below 万, so the
                    // result is 壹拾万元.
                    if (handString.Length > 0)
                    {
                        formerL = handString.Substring(0, 1);
                        newL = A_CTAU.Substring(aptIndex, 1);

                        //数量级关系 加零
                        if (P_CTAU.IndexOf(formerL) > 0 &&
                            P_CTAU.IndexOf(newL) > P_CTAU.IndexOf(formerL))
                            handString = handString.Substring(1);
                    }

                    // capString is cleared after prepending, so a digit that produced no text,
                    // such as a zero after another zero, adds nothing.
                    handString = capString + handString;
                    flagInt = digitalInt;
                    aptIndex++;
                    capString = "";
                }

                return handString;
            }

            //小数转大写中文数字
            private string ConvertDecToTraditionalAmount(string capValue, bool addZero)
            {
                // Up to four decimal digits are read with place units (角, 分, 厘, 毫); longer
                // fractions are read digit by digit with no units.
                bool flag_04 = capValue.Length <= 4; //'规定：有效的小数点后四位数
                if (flag_04)
                    return ConvertDecToTraditionalAmountLess4(capValue, addZero);
                else
                    return ConvertDecToTraditionalAmountMore4(capValue);
            }

            //小数位数大于四
            private string ConvertDecToTraditionalAmountMore4(string capValue)
            {
                string capString = "";
                string hasString = "";
                int digitalInt = 0;

                // Each digit maps straight to its numeral, so 12345 becomes 壹贰叁肆伍.
                for (int i = 0; i < capValue.Length; i++)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));//数字转换为整型数值

                    capString = CTN.Substring(digitalInt, 1);

                    hasString += capString;
                    capString = "";
                }

                return hasString;
            }

            //小数位数不大于四
            private string ConvertDecToTraditionalAmountLess4(string capValue, bool addZero)//小数点前是否有0
            {
                string capString = "";
                string hasString = "";
                // flagInt starts at -1 when an integer part comes before, so a leading decimal
                // zero writes 零, and at 0 otherwise, so no 零 opens the text.
                int flagInt = addZero ? -1 : 0;
                int digitalInt = 0;
                // aptIndex falls by one per digit and reaches 0 (毫) on the fourth; only fractions
                // of at most four digits are sent here, so it stays at 0 or above.
                int aptIndex = 3;//A_CTAU小数部分下标，从角字开始倒着取

                // An all-zero fraction yields nothing; four digits always fit the Int16 read.
                if (Convert.ToInt16(capValue) == 0)
                    return "";

                // A zero writes 零 only after a non-zero digit and only if a later digit is
                // non-zero; otherwise the loop stops. Example .105 after an integer: 壹角, then 零,
                // then 伍厘, giving 壹角零伍厘.
                for (int i = 0; i < capValue.Length; i++)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));//数字转换为整型数值

                    if (digitalInt != 0)
                    {
                        capString = CTN.Substring(digitalInt, 1) + A_CTAU.Substring(aptIndex, 1);//根据输出的数字定位aptindex和出书的hasString
                    }
                    else
                    {
                        //如果是零，那么看看是不是后面接着还有非零字符，如果有加'零'，零不会累计
                        if (Convert.ToInt16(capValue.Substring(i)) == 0)//避免全是零的情况。（如数字：0.01 010 0.01101300）
                            break;

                        if (flagInt != 0)//上一个不是0，这是0，那么汉字'零'就会出现
                            capString = "零";
                    }

                    hasString += capString;
                    flagInt = digitalInt;

                    aptIndex--;
                    capString = "";
                }

                return hasString;
            }
        }

        /// <summary>
        /// 阿拉伯数字转汉字
        /// </summary>
        private sealed class ArabiaToChineseAmountConverter
        {
            //版本简体和繁体的大写数字是一样的
            private const string CTN = "零壹贰叁肆伍陆柒捌玖";
            /// <summary>
            /// Same layout as in LimitedA2CConverter but continued past 亿 with 兆, 京, 垓, 秭 and 穰, so
            /// every index 4 + 4k for k from 1 to 7 holds a group unit, matching the switch cases
            /// below.
            /// </summary>
            private const string A_CTAU = "毫厘分角元拾佰仟万拾佰仟亿拾佰仟兆拾佰仟京拾佰仟垓拾佰仟秭拾佰仟穰拾佰仟";
            private const string P_CTAU = "元拾佰仟万亿兆京垓秭穰";

            /// <summary>
            /// capValue 整数 isZeroShow 当整数为0的时候是否显示零
            /// </summary>
            /// <param name="capValue"></param>
            /// <returns></returns>
            private string ConvertIntToTraditionalAmount(string capValue, bool isZeroShow)
            {
                // Same right-to-left algorithm as the limited converter's integer method, using
                // the longer A_CTAU.
                string retString = "";
                string handString = "";
                string newL = "";
                string formerL = "";
                int flagInt = -1;
                int digitalInt = 0;
                int aptIndex = 4;  //A_CTAU 下标

                // A zero integer part gives 零 only when it stands alone (isZeroShow), and empty
                // text when a fraction follows, so 0.5 reads 伍角.
                if (Convert.ToDouble(capValue) == 0)
                {
                    return isZeroShow ? "零" : "";
                }

                for (int i = capValue.Length - 1; i >= 0; i--)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));

                    if (aptIndex > A_CTAU.Length)
                        break;

                    if (digitalInt != 0)
                    {
                        retString = CTN.Substring(digitalInt, 1) + A_CTAU.Substring(aptIndex, 1);
                    }
                    else
                    {
                        switch (aptIndex)
                        {
                            case 4:
                                retString = "元";
                                break;

                            case 8:
                                retString = "万";
                                break;

                            case 12:
                                retString = "亿";
                                break;

                            case 16:
                                retString = "兆";
                                break;

                            case 20:
                                retString = "京";
                                break;

                            case 24:
                                retString = "垓";
                                break;

                            case 28:
                                retString = "秭";
                                break;

                            case 32:
                                retString = "穰";
                                break;
                        }
                        if (flagInt != 0)
                        {
                            if (retString != "")
                            {
                                if (retString != "元")
                                    retString += "零";
                            }
                            else
                            {
                                if (aptIndex != 4) retString = "零";
                            }
                        }
                    }

                    if (handString.Length > 0)
                    {
                        formerL = handString.Substring(0, 1);
                        newL = A_CTAU.Substring(aptIndex, 1);
                        if (P_CTAU.IndexOf(formerL) > 0 &&
                            P_CTAU.IndexOf(newL) > P_CTAU.IndexOf(formerL))
                            handString = handString.Substring(1);
                    }

                    handString = retString + handString;
                    flagInt = digitalInt;
                    aptIndex += 1;
                    retString = "";
                }

                return handString;
            }

            /// <summary>
            /// 阿拉伯数字转汉字 小数部分
            /// </summary>
            /// <param name="capValue"></param>
            /// <returns></returns>
            private string ConvertDecToTraditionalAmount(string capValue, bool addZero)
            {
                bool flag_04 = capValue.Length <= 4; //'规定：有效的小数点后四位数
                if (flag_04)
                    return ConvertDecToTraditionalAmountLess4(capValue, addZero);
                else
                    return ConvertDecToTraditionalAmountMore4(capValue);
            }

            private string ConvertDecToTraditionalAmountMore4(string capValue)
            {
                string retString = "";
                string hasString = "";
                int digitalInt = 0;

                for (int i = 0; i < capValue.Length; i++)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));

                    retString = CTN.Substring(digitalInt, 1);

                    hasString = hasString + retString;
                    retString = "";
                }

                return hasString;
            }

            private string ConvertDecToTraditionalAmountLess4(string capValue, bool addZero)
            {
                string retString = "";
                string hasString = "";
                int flagInt = addZero ? -1 : 0;
                int digitalInt = 0;
                int aptIndex = 3;//下标 权重

                if (Convert.ToInt16(capValue) == 0)
                    return "";

                for (int i = 0; i < capValue.Length; i++)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));

                    if (digitalInt != 0)
                    {
                        retString = CTN.Substring(digitalInt, 1) + A_CTAU.Substring(aptIndex, 1);
                    }
                    else
                    {
                        if (Convert.ToInt16(capValue.Substring(i)) == 0)
                            break;

                        if (flagInt != 0)
                            retString = "零";
                    }

                    hasString = hasString + retString;
                    flagInt = digitalInt;

                    aptIndex -= 1;
                    retString = "";
                }

                return hasString;
            }

            /// <summary>
            /// 阿拉伯数字转汉字
            /// </summary>
            public string GetTraditionalChineseAmount(decimal amount)
            {
                bool forceLineWordAndDecimalBlank = false;//强制数字和小数是空：true，没有小数
                bool negativeFlag = amount < 0;
                if (negativeFlag)
                    amount = Math.Abs(amount);

                string resultString = "";
                string amountString = amount.ToString(CultureInfo.InvariantCulture);

                //利用'.'分割小数和整数
                int pointIndex = amountString.IndexOf(".");
                if (pointIndex > 0)
                {
                    #region 小数

                    //整数
                    string intString = amountString.Substring(0, pointIndex);
                    //Decimal
                    string decString = amountString.Substring(pointIndex + 1);
                    //去掉小数部分的后面 无效的0
                    StringBuilder sb = new StringBuilder(decString);
                    for (int i = sb.Length - 1; i >= 0; i--)
                    {
                        if (sb[i] != '0')
                            break;
                        else
                            sb.Remove(i, 1);//删除一个零
                    }
                    decString = sb.ToString();//删除无效的0之后的小数

                    // Only the fraction length is limited here; the integer part can be as long as
                    // decimal allows, 29 digits, which puts aptIndex at 32 at most, inside the
                    // 36-character A_CTAU.
                    if (decString.Length > 4)
                    {
                        return amountString;
                    }

                    forceLineWordAndDecimalBlank = decString.Length == 0;

                    //得到整数的大写汉字  如果forceLineWordAndDecimalBlank，则得到的整数转换的大写汉字显示零，否则就是无论是否是零都不显示
                    string intResult = ConvertIntToTraditionalAmount(intString, forceLineWordAndDecimalBlank);

                    //得到小数的大写汉字
                    string decResult = forceLineWordAndDecimalBlank ? "" :
                        ConvertDecToTraditionalAmount(decString, Convert.ToDouble(intString) == 0 ? false : true); //减去多余零

                    resultString = intResult + decResult;

                    #endregion
                }
                else
                {
                    forceLineWordAndDecimalBlank = true;

                    //只有整数 则强制加'整'字
                    resultString = ConvertIntToTraditionalAmount(amountString, forceLineWordAndDecimalBlank);
                }

                if (negativeFlag && !string.IsNullOrEmpty(resultString))
                    resultString = "负" + resultString;
                if (forceLineWordAndDecimalBlank && !string.IsNullOrEmpty(resultString) && amount != decimal.Zero)//金额为零（0.00）时，不显示“整”
                    resultString += "整";

                return resultString;
            }
        }

        /// <summary>
        /// 阿拉伯数字转汉字 通用转换，不带货币单位
        /// </summary>
        private sealed class ArabiaToChineseNumberConverter
        {
            //版本简体和繁体的大写数字是一样的
            private const string CTN = "零壹贰叁肆伍陆柒捌玖";
            /// <summary>
            /// Index 4 holds '#' instead of 元, so the ones digit gets no unit; '#' is not in
            /// P_CTAU, so it never takes part in group trimming. Indexes 0 to 3 are never read
            /// because this converter uses no place units for decimals.
            /// </summary>
            private const string A_CTAU = "#####拾佰仟万拾佰仟亿拾佰仟兆拾佰仟京拾佰仟垓拾佰仟秭拾佰仟穰拾佰仟";
            private const string P_CTAU = "元拾佰仟万亿兆京垓秭穰";

            /// <summary>
            /// capValue 整数 isZeroShow 当整数为0的时候是否显示零
            /// </summary>
            /// <param name="capValue"></param>
            /// <returns></returns>
            private string ConvertIntToTraditionalAmount(string capValue, bool isZeroShow)
            {
                string retString = "";
                string handString = "";
                string newL = "";
                string formerL = "";
                int flagInt = -1;
                int digitalInt = 0;
                int aptIndex = 4;  //A_CTAU 下标

                if (Convert.ToDouble(capValue) == 0)
                {
                    return isZeroShow ? "零" : "";
                }

                for (int i = capValue.Length - 1; i >= 0; i--)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));

                    if (aptIndex > A_CTAU.Length)
                        break;

                    if (digitalInt != 0)
                    {
                        // Example 12: the ones digit sees '#' and writes just 贰, the tens digit
                        // writes 壹拾, giving 壹拾贰.
                        if (A_CTAU.Substring(aptIndex, 1) == "#")
                            retString = CTN.Substring(digitalInt, 1);
                        else
                            retString = CTN.Substring(digitalInt, 1) + A_CTAU.Substring(aptIndex, 1);
                    }
                    else
                    {
                        // A zero in the ones place writes nothing, and the index-4 check below
                        // stops a 零 from being added, so 20 reads 贰拾.
                        switch (aptIndex)
                        {
                            case 4:
                                retString = "";
                                break;

                            case 8:
                                retString = "万";
                                break;

                            case 12:
                                retString = "亿";
                                break;

                            case 16:
                                retString = "兆";
                                break;

                            case 20:
                                retString = "京";
                                break;

                            case 24:
                                retString = "垓";
                                break;

                            case 28:
                                retString = "秭";
                                break;

                            case 32:
                                retString = "穰";
                                break;
                        }
                        if (flagInt != 0)
                        {
                            if (retString != "")
                            {
                                if (retString != "元")
                                    retString += "零";
                            }
                            else
                            {
                                if (aptIndex != 4) retString = "零";
                            }
                        }
                    }

                    if (handString.Length > 0)
                    {
                        formerL = handString.Substring(0, 1);
                        newL = A_CTAU.Substring(aptIndex, 1);
                        if (P_CTAU.IndexOf(formerL) > 0 &&
                            P_CTAU.IndexOf(newL) > P_CTAU.IndexOf(formerL))
                            handString = handString.Substring(1);
                    }

                    handString = retString + handString;
                    flagInt = digitalInt;
                    aptIndex += 1;
                    retString = "";
                }

                return handString;
            }

            /// <summary>
            /// 阿拉伯数字转汉字 小数部分
            /// </summary>
            /// <param name="capValue"></param>
            /// <returns></returns>
            private string ConvertDecToTraditionalAmount(string capValue, bool addZero)
            {
                // Every fraction, whatever its length, is read digit by digit with no place units,
                // so the fraction of 3.25 gives 贰伍.
                return ConvertDecToTraditionalAmountMore4(capValue);
            }

            private string ConvertDecToTraditionalAmountMore4(string capValue)
            {
                string retString = "";
                string hasString = "";
                int digitalInt = 0;

                for (int i = 0; i < capValue.Length; i++)
                {
                    digitalInt = Convert.ToInt16(capValue.Substring(i, 1));

                    retString = CTN.Substring(digitalInt, 1);

                    hasString = hasString + retString;
                    retString = "";
                }

                return hasString;
            }

            /// <summary>
            /// 阿拉伯数字转汉字
            /// </summary>
            public string GetTraditionalChineseAmount(decimal amount, string unit)
            {
                bool forceLineWordAndDecimalBlank = false;//强制数字和小数是空：true，没有小数
                bool negativeFlag = amount < 0;
                if (negativeFlag)
                    amount = Math.Abs(amount);

                string resultString = "";
                string amountString = amount.ToString(CultureInfo.InvariantCulture);

                //利用'.'分割小数和整数
                int pointIndex = amountString.IndexOf(".");
                if (pointIndex > 0)
                {
                    #region 小数

                    //整数
                    string intString = amountString.Substring(0, pointIndex);
                    //Decimal
                    string decString = amountString.Substring(pointIndex + 1);
                    //去掉小数部分的后面 无效的0
                    StringBuilder sb = new StringBuilder(decString);
                    for (int i = sb.Length - 1; i >= 0; i--)
                    {
                        if (sb[i] != '0')
                            break;
                        else
                            sb.Remove(i, 1);//删除一个零
                    }
                    decString = sb.ToString();//删除无效的0之后的小数

                    // More than four significant decimal digits returns the digit string
                    // unchanged, with no unit.
                    if (decString.Length > 4)
                    {
                        return amountString;
                    }

                    forceLineWordAndDecimalBlank = decString.Length == 0;

                    //得到整数的大写汉字  如果forceLineWordAndDecimalBlank，则得到的整数转换的大写汉字显示零，否则就是无论是否是零都不显示
                    string intResult = ConvertIntToTraditionalAmount(intString, forceLineWordAndDecimalBlank);

                    //得到小数的大写汉字
                    string decResult = forceLineWordAndDecimalBlank ? "" :
                        ConvertDecToTraditionalAmount(decString, Convert.ToDouble(intString) == 0 ? false : true); //减去多余零

                    // Integer and fraction are joined with 点, so 3.25 gives 叁点贰伍; an all-zero
                    // fraction leaves the integer text on its own.
                    resultString = forceLineWordAndDecimalBlank ? intResult : intResult + "点" + decResult;

                    #endregion
                }
                else
                {
                    forceLineWordAndDecimalBlank = true;

                    //只有整数 则强制加'整'字
                    resultString = ConvertIntToTraditionalAmount(amountString, forceLineWordAndDecimalBlank);
                }

                // The unit follows the number, 负 is prefixed after that and 整 goes last: 12 with
                // unit 个 gives 壹拾贰个整, and -12 gives 负壹拾贰个整.
                if (!string.IsNullOrEmpty(resultString))
                    resultString += unit;
                if (negativeFlag && !string.IsNullOrEmpty(resultString))
                    resultString = "负" + resultString;
                if (forceLineWordAndDecimalBlank && !string.IsNullOrEmpty(resultString) && amount != decimal.Zero)//金额为零（0.00）时，不显示“整”
                    resultString += "整";

                return resultString;
            }
        }

        /// <summary>
        /// 金额转大写汉字
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static string GetTraditionalChineseAmount(decimal amount, string unit = "")
        {
            // A blank unit or 元 selects the money reading with 元, 角 and 分, and the limited
            // converter is used only when the configuration flag is on; any other unit gets the
            // plain number reading with that unit appended.
            if (string.IsNullOrWhiteSpace(unit) || unit == "元")
            {
                if (IsUseA2CLimitedConverter) return A2CLimitedConverter.GetTraditionalChineseAmount(amount);
                return A2CConverter.GetTraditionalChineseAmount(amount);
            }

            return A2CNumberConverter.GetTraditionalChineseAmount(amount, unit);
        }
    }
}

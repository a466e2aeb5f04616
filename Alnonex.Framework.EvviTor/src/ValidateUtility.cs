/*
 * Builds deferred validators for WinForms controls: each public method returns an ExecuteValidate
 * wrapping a lambda that reads the control's value, converts it to the requested type and compares
 * it with a fixed bound, with a second control, or with a byte-length limit. The generic methods
 * branch on typeof(T) and handle int, long, float, double, decimal, DateTime and, for equality,
 * string. Every other T fails the check. The single-bound helpers (greater, less, their inclusive
 * forms) are thin front ends that call BetweenValue with the type's MinValue or MaxValue as the
 * open side. The control-pair helpers for "less" and "greater" all call GreaterCompareControl,
 * swapping the argument order where needed. Every lambda reports through GenerateValidatingResult,
 * which packs the success flag, the message and the failing controls into a ValidatingResult.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 验证类
    /// </summary>
    public static class ValidateUtility
    {
        /// <summary>
        /// double.Epsilon is the smallest positive subnormal double, not a relative tolerance. So
        /// "Math.Abs(a - b) &gt; DoubleEpsilon" is true for every nonzero difference except that
        /// one tiny value, and "&lt; DoubleEpsilon" holds only when a and b are equal. The float
        /// and double comparisons below are therefore effectively exact.
        /// </summary>
        private static readonly double DoubleEpsilon = double.Epsilon;

        /// <summary>
        /// float 转 double，按 float 的十进制表示取值
        /// </summary>
        private static double FloatToDouble(object value)
        {
            // Widening a float straight to double keeps its binary error: 0.1f becomes
            // 0.100000001490116... Formatting with "R" first gives the shortest text that
            // round-trips, "0.1", which parses to the double 0.1. A user typing "0.1" then
            // compares equal to a bound given as 0.1f. Both the formatting and the parsing use the
            // current culture, so the decimal separator matches.
            return Convert.ToDouble(Convert.ToSingle(value).ToString("R"));
        }

        #region 比较界面组件的值

        #region 与某一个数值比较
        /// <summary>
        /// 验证控件的值为大于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public static ExecuteValidate GreaterValue<T>(Control ctrl, T min, string errorMsg)
        {
            // Each branch checks the runtime type of T and forwards to BetweenValue with min
            // exclusive (isMinInclude false) and the type's maximum as an inclusive upper bound,
            // which in practice leaves the top unbounded. Example: GreaterValue<int>(box, 5, msg)
            // fails for "5", passes for "6", and passes for an empty box, because BetweenValue
            // accepts empty text.
            if (typeof(T) == typeof(int))
            {
                // T is inferred as int here, but BetweenValue parses the text as long, so
                // "3000000000" parses fine and then fails against the int.MaxValue bound instead
                // of failing to parse.
                return BetweenValue(ctrl, Convert.ToInt32(min), int.MaxValue, errorMsg, false);
            }
            else if (typeof(T) == typeof(long))
            {
                return BetweenValue(ctrl, Convert.ToInt64(min), long.MaxValue, errorMsg, false);
            }
            else if (typeof(T) == typeof(float))
            {
                // FloatToDouble returns double and float.MaxValue widens to double, so this call
                // is BetweenValue<double>. The float case is validated as a double whose upper
                // limit is float.MaxValue.
                return BetweenValue(ctrl, FloatToDouble(min), float.MaxValue, errorMsg, false);
            }
            else if (typeof(T) == typeof(double))
            {
                return BetweenValue(ctrl, Convert.ToDouble(min), double.MaxValue, errorMsg, false);
            }
            else if (typeof(T) == typeof(decimal))
            {
                return BetweenValue(ctrl, Convert.ToDecimal(min), Decimal.MaxValue, errorMsg, false);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                // BetweenValue truncates both bounds and the control value to .Date. An exclusive
                // DateTime minimum therefore means "on a later day", not "later in time".
                DateTime minDateTime = Convert.ToDateTime(min);
                return BetweenValue(ctrl, minDateTime, DateTime.MaxValue, errorMsg, false);
            }
            else
            {
                // Unlike the type checks inside the lambdas, this throw escapes immediately when
                // the validator is built, so an unsupported T is reported to the caller rather
                // than turned into a failed result.
                throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
            }
        }

        /// <summary>
        /// 验证控件的值大于等于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="min"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate GreaterOrEqualValue<T>(Control ctrl, T min, string errorMsg)
        {
            // Same mapping as GreaterValue, but with BetweenValue's defaults, so the minimum
            // itself is accepted. Example: GreaterOrEqualValue<decimal>(box, 0m, msg) passes "0"
            // and fails "-0.01".
            if (typeof(T) == typeof(int))
            {
                return BetweenValue(ctrl, Convert.ToInt32(min), int.MaxValue, errorMsg);
            }
            else if (typeof(T) == typeof(long))
            {
                return BetweenValue(ctrl, Convert.ToInt64(min), long.MaxValue, errorMsg);
            }
            else if (typeof(T) == typeof(float))
            {
                // As in GreaterValue, this resolves to BetweenValue<double>, with the float bound
                // converted through its decimal text.
                return BetweenValue(ctrl, FloatToDouble(min), float.MaxValue, errorMsg);
            }
            else if (typeof(T) == typeof(double))
            {
                return BetweenValue(ctrl, Convert.ToDouble(min), double.MaxValue, errorMsg);
            }
            else if (typeof(T) == typeof(decimal))
            {
                return BetweenValue(ctrl, Convert.ToDecimal(min), Decimal.MaxValue, errorMsg);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                return BetweenValue(ctrl, Convert.ToDateTime(min), DateTime.MaxValue, errorMsg);
            }
            else
            {
                throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
            }
        }

        /// <summary>
        /// 验证控件的值小于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="max"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate LessValue<T>(Control ctrl, T max, string errorMsg)
        {
            // Mirror of GreaterValue. The type's MinValue is an inclusive lower bound and max is
            // exclusive (isMaxInclude false). Example: LessValue<long>(box, 100L, msg) fails "100"
            // and passes "99".
            if (typeof(T) == typeof(int))
            {
                return BetweenValue(ctrl, int.MinValue, Convert.ToInt32(max), errorMsg, true, false);
            }
            else if (typeof(T) == typeof(long))
            {
                return BetweenValue(ctrl, long.MinValue, Convert.ToInt64(max), errorMsg, true, false);
            }
            else if (typeof(T) == typeof(float))
            {
                // float.MinValue widens to double and FloatToDouble returns double, so the
                // comparison runs in BetweenValue's double branch.
                return BetweenValue(ctrl, float.MinValue, FloatToDouble(max), errorMsg, true, false);
            }
            else if (typeof(T) == typeof(double))
            {
                return BetweenValue(ctrl, double.MinValue, Convert.ToDouble(max), errorMsg, true, false);
            }
            else if (typeof(T) == typeof(decimal))
            {
                return BetweenValue(ctrl, decimal.MinValue, Convert.ToDecimal(max), errorMsg, true, false);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                return BetweenValue(ctrl, DateTime.MinValue, Convert.ToDateTime(max), errorMsg, true, false);
            }
            else
            {
                throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
            }
        }

        /// <summary>
        /// 验证控件的值小于等于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="max"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate LessOrEqualValue<T>(Control ctrl, T max, string errorMsg)
        {
            // Both ends are inclusive through BetweenValue's defaults, so the max value itself
            // passes. With DateTime, any time on the max day passes because values are compared by
            // date only.
            if (typeof(T) == typeof(int))
            {
                return BetweenValue(ctrl, int.MinValue, Convert.ToInt32(max), errorMsg);
            }
            else if (typeof(T) == typeof(long))
            {
                return BetweenValue(ctrl, long.MinValue, Convert.ToInt64(max), errorMsg);
            }
            else if (typeof(T) == typeof(float))
            {
                return BetweenValue(ctrl, float.MinValue, FloatToDouble(max), errorMsg);
            }
            else if (typeof(T) == typeof(double))
            {
                return BetweenValue(ctrl, double.MinValue, Convert.ToDouble(max), errorMsg);
            }
            else if (typeof(T) == typeof(decimal))
            {
                return BetweenValue(ctrl, decimal.MinValue, Convert.ToDecimal(max), errorMsg);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                return BetweenValue(ctrl, DateTime.MinValue, Convert.ToDateTime(max), errorMsg);
            }
            else
            {
                throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
            }
        }

        /// <summary>
        /// 验证控件的值等于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="ctrlProp"></param>
        /// <param name="value2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate EqualValue<T>(Control ctrl, string ctrlProp, T value2, string errorMsg)
        {
            // Reads the named property by reflection instead of Text, so it works on properties
            // such as a checked state or a selected value. Everything, including an unknown
            // property name, a null or unparsable value, and an unsupported T, runs inside the
            // try, and any exception becomes a failed result carrying errorMsg.
            return new ExecuteValidate(() =>
                {
                    Control[] errCtrls = new Control[] { ctrl };

                    try
                    {
                        // GetProperty with only a name finds public instance or static properties.
                        // If the control type declares the name more than once (for example,
                        // overloads of an indexer), it throws AmbiguousMatchException, which the
                        // catch also turns into a failure.
                        var prop = ctrl.GetType().GetProperty(ctrlProp);

                        if (prop == null)
                        {
                            throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
                        }

                        // The value is reduced to trimmed text and then reconverted per type, so a
                        // numeric comparison goes through string formatting and parsing in the
                        // current culture.
                        object value = prop.GetValue(ctrl, null);
                        string ctrlVal = "";

                        // A null property value becomes "", which makes every numeric branch throw
                        // on conversion and fail. In the string branch it compares equal only to a
                        // null or blank value2.
                        if (value != null)
                        {
                            ctrlVal = value.ToString().Trim();
                        }

                        // No DateTime branch exists in this overload, so EqualValue<DateTime> with
                        // a property name always falls to the final else and reports failure.
                        if (typeof(T) == typeof(int))
                        {
                            int ctrl1Value = Convert.ToInt32(ctrlVal);
                            int ctrl2Value = Convert.ToInt32(value2);

                            if (ctrl1Value != ctrl2Value)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(long))
                        {
                            long ctrl1Value = Convert.ToInt64(ctrlVal);
                            long ctrl2Value = Convert.ToInt64(value2);

                            if (ctrl1Value != ctrl2Value)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
                        {
                            double ctrl1Value = Convert.ToDouble(ctrlVal);
                            double ctrl2Value = typeof(T) == typeof(float) ? FloatToDouble(value2) : Convert.ToDouble(value2);

                            // With DoubleEpsilon this is effectively exact equality. Example:
                            // "0.1" and 0.1f match because value2 goes through FloatToDouble, but
                            // "0.3" would not match 0.1 + 0.2.
                            if (Math.Abs(ctrl1Value - ctrl2Value) > DoubleEpsilon)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(decimal))
                        {
                            decimal ctrl1Value = Convert.ToDecimal(ctrlVal);
                            decimal ctrl2Value = Convert.ToDecimal(value2);

                            if (ctrl1Value != ctrl2Value)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(string))
                        {
                            // Both sides are trimmed and compared with string.Equals, which is
                            // ordinal and case-sensitive: "abc " matches "abc", but "ABC" does
                            // not.
                            string ctrl1Value = ctrlVal.ToString().Trim();
                            string ctrl2Value = "";

                            if (value2 != null)
                            {
                                ctrl2Value = value2.ToString().Trim();
                            }


                            // value2 is trimmed the same way, and a null value2 counts as "".
                            if (!ctrl1Value.Equals(ctrl2Value))
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else
                        {
                            throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
                        }
                    }
                    catch
                    {
                        // Any exception raised above (missing property, failed conversion,
                        // unsupported T) reports failure with the one control, instead of
                        // surfacing to the caller.
                        return GenerateValidatingResult(false, errCtrls, errorMsg);
                    }

                    return GenerateValidatingResult(true, null, "");
                });
        }

        /// <summary>
        /// 验证控件的值等于多少
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="equalValue"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate EqualValue<T>(Control ctrl, T equalValue, string errorMsg)
        {
            // Compares the control's Text with a fixed value. Unlike BetweenValue, there is no
            // empty-text shortcut: an empty box fails every non-string type because its conversion
            // throws and the catch turns that into a failure.
            return new ExecuteValidate(() =>
                {
                    Control[] errCtrls = new Control[] { ctrl };

                    try
                    {
                        if (typeof(T) == typeof(int))
                        {
                            int equalIntValue = Convert.ToInt32(equalValue);
                            // Convert.ToInt32(string) parses with the current culture and throws
                            // on "", on non-numeric text and on values outside the int range. Each
                            // of these ends in the catch below.
                            int ctrlIntValue = Convert.ToInt32(ctrl.Text);

                            if (equalIntValue != ctrlIntValue)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(long))
                        {
                            long equalLongValue = Convert.ToInt64(equalValue);
                            long ctrlLongValue = Convert.ToInt64(ctrl.Text);

                            if (equalLongValue != ctrlLongValue)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(float))
                        {
                            double equalDoubleValue = FloatToDouble(equalValue);
                            double ctrlDoubleValue = Convert.ToDouble(ctrl.Text);

                            // Converting the expected float through its text lets a typed "1.1"
                            // match 1.1f. A direct cast would leave 1.10000002384..., which would
                            // differ from the parsed 1.1 by far more than DoubleEpsilon.
                            if (Math.Abs(equalDoubleValue - ctrlDoubleValue) > DoubleEpsilon)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(double))
                        {
                            double equalDoubleValue = Convert.ToDouble(equalValue);
                            double ctrlDoubleValue = Convert.ToDouble(ctrl.Text);

                            if (Math.Abs(equalDoubleValue - ctrlDoubleValue) > DoubleEpsilon)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(decimal))
                        {
                            decimal equalDecimalValue = Convert.ToDecimal(equalValue);
                            decimal ctrlDecimalValue = Convert.ToDecimal(ctrl.Text);

                            if (equalDecimalValue != ctrlDecimalValue)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(DateTime))
                        {
                            // This compares full DateTime values, time included. A control showing
                            // only a date parses to midnight and will not equal an expected value
                            // with a time part, unlike BetweenValue, which compares by date only.
                            DateTime equalDateTimeValue = Convert.ToDateTime(equalValue);
                            DateTime ctrlDateTimeValue = Convert.ToDateTime(ctrl.Text);

                            if (equalDateTimeValue != ctrlDateTimeValue)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else if (typeof(T) == typeof(string))
                        {
                            // The variable names are crossed here: equalStrValue holds the trimmed
                            // control text and ctrlStrValue holds the trimmed expected value. The
                            // comparison is ordinal and case-sensitive.
                            string equalStrValue = ctrl.Text.Trim();
                            string ctrlStrValue = "";

                            if (equalValue != null)
                            {
                                ctrlStrValue = equalValue.ToString().Trim();
                            }

                            if (equalStrValue != ctrlStrValue)
                            {
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }
                        else
                        {
                            // Thrown inside the try, so it is caught below and becomes an ordinary
                            // failed result rather than an exception.
                            throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
                        }
                    }
                    catch
                    {
                        //不支持的转换
                        return GenerateValidatingResult(false, errCtrls, errorMsg);
                    }

                    return GenerateValidatingResult(true, null, "");
                });
        }

        /// <summary>
        /// 验证控件的值是否在两个值中间,默认是包含
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errorMsg"></param>
        /// <param name="isMinInclude">包含最小值，默认true</param>
        /// <param name="isMaxInclude">包含最大值，默认true</param>
        /// <returns></returns>
        public static ExecuteValidate BetweenValue<T>(Control ctrl, T min, T max, string errorMsg, bool isMinInclude = true, bool isMaxInclude = true)
        {
            // Central range check behind the four single-bound helpers. Each bound is inclusive or
            // exclusive independently. Failure covers both "out of range" and "cannot parse", with
            // the same errorMsg for either. Empty Text counts as valid so that an optional field
            // passes; making a field required is left to another validator.
            return new ExecuteValidate(() =>
            {
                // The failure list always holds just this control.
                Control[] errCtrls = new Control[] { ctrl };

                //如果值是空的，直接返回成功
                if (!(ctrl is DateTimePicker) && string.IsNullOrEmpty(ctrl.Text))
                {
                    // A DateTimePicker always has a value, so it is never treated as empty and
                    // goes on to the DateTime branch.
                    return GenerateValidatingResult(true, null, "");
                }

                try
                {
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
                    {
                        // int and long share one path: everything is widened to long and the text
                        // is parsed with long.Parse, which uses the current culture and rejects
                        // group separators such as "1,000".
                        long ctrlLongValue = long.Parse(ctrl.Text);
                        long minLongValue = Convert.ToInt64(min);
                        long maxLongValue = Convert.ToInt64(max);

                        // The upper bound is checked first, then the lower. Either failing returns
                        // the same result, so the order does not change the outcome.
                        if (isMaxInclude && ctrlLongValue > maxLongValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMaxInclude && ctrlLongValue >= maxLongValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }

                        if (isMinInclude && ctrlLongValue < minLongValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMinInclude && ctrlLongValue <= minLongValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
                    {
                        // double.Parse accepts exponents and thousands separators in the current
                        // culture. The float-typed bounds go through FloatToDouble so they line up
                        // with the parsed text.
                        double ctrlDoubleValue = double.Parse(ctrl.Text);
                        double minDouleValue = typeof(T) == typeof(float) ? FloatToDouble(min) : Convert.ToDouble(min);
                        double maxDouleValue = typeof(T) == typeof(float) ? FloatToDouble(max) : Convert.ToDouble(max);

                        if (isMaxInclude && ctrlDoubleValue > maxDouleValue)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMaxInclude)
                        {
                            // An exclusive maximum fails when the value is above the bound or
                            // equal to it. Example: max 10 exclusive, text "10" gives a difference
                            // of 0, which is below DoubleEpsilon, so the check fails.
                            if (ctrlDoubleValue > maxDouleValue || Math.Abs(ctrlDoubleValue - maxDouleValue) < DoubleEpsilon)
                            {
                                //验证失败，模糊提示信息
                                return GenerateValidatingResult(false, errCtrls, errorMsg);
                            }
                        }

                        if (isMinInclude && ctrlDoubleValue < minDouleValue)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMinInclude && (ctrlDoubleValue < minDouleValue || Math.Abs(ctrlDoubleValue - minDouleValue) < DoubleEpsilon))
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(decimal))
                    {
                        // decimal.Parse keeps the typed digits exactly, so the comparisons here
                        // need no tolerance: "0.1" against a max of 0.1m is equal.
                        decimal ctrlDecimalValue = decimal.Parse(ctrl.Text);
                        decimal minDecimalValue = Convert.ToDecimal(min);
                        decimal maxDecimalValue = Convert.ToDecimal(max);

                        if (isMaxInclude && ctrlDecimalValue > maxDecimalValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMaxInclude && ctrlDecimalValue >= maxDecimalValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }

                        if (isMinInclude && ctrlDecimalValue < minDecimalValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMinInclude && ctrlDecimalValue <= minDecimalValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(DateTime))
                    {
                        DateTime ctrlDateTimeValue;

                        // A picker's Value is read directly, which avoids parsing its formatted
                        // Text. Any other control must hold text that DateTime.Parse understands
                        // in the current culture.
                        if (ctrl is DateTimePicker)
                        {
                            ctrlDateTimeValue = ((DateTimePicker)ctrl).Value;
                        }
                        else
                        {
                            ctrlDateTimeValue = DateTime.Parse(ctrl.Text);
                        }

                        DateTime minDateTimeValue = Convert.ToDateTime(min);
                        DateTime maxDateTimeValue = Convert.ToDateTime(max);

                        // Truncating all three values to midnight makes the comparison day-based.
                        // Example: with max = today 09:00 exclusive, a value of today 18:00
                        // becomes today 00:00 on both sides, and it fails because the value is not
                        // before the max day.
                        ctrlDateTimeValue = ctrlDateTimeValue.Date;
                        minDateTimeValue = minDateTimeValue.Date;
                        maxDateTimeValue = maxDateTimeValue.Date;

                        if (isMaxInclude && ctrlDateTimeValue > maxDateTimeValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMaxInclude && ctrlDateTimeValue >= maxDateTimeValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }

                        if (isMinInclude && ctrlDateTimeValue < minDateTimeValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isMinInclude && ctrlDateTimeValue <= minDateTimeValue)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else
                    {
                        // Caught by the surrounding catch, so an unsupported T produces a failed
                        // result with errorMsg instead of an exception.
                        throw new NotSupportedException("不支持" + typeof(T) + "类型的验证");
                    }
                }
                catch
                {
                    //不支持的转换
                    return GenerateValidatingResult(false, errCtrls, errorMsg);
                }

                // Reached only when no branch returned a failure, meaning the value is inside the
                // range on both sides.
                return GenerateValidatingResult(true, null, "");
            });
        }

        /// <summary>
        /// 生成验证结果的对象，用于返回验证失败的控件集合
        /// </summary>
        /// <param name="sucess"></param>
        /// <param name="ctrls"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private static ValidatingResult GenerateValidatingResult(bool sucess, Control[] ctrls, string errorMsg)
        {
            // On success this list stays empty, so a passing result always carries an empty
            // ErrorControls array, even when a caller passes controls.
            List<Control> errCtrls = new List<Control>();

            if (!sucess)
            {
                // Only failures need the offending controls. A failure with no controls is a
                // programming error and throws instead of producing a result.
                if (ctrls == null)
                {
                    throw new NotSupportedException("必须传入需要验证的控件");
                }

                // The caller's array is copied into the list, so sorting below does not reorder
                // the caller's array.
                errCtrls.AddRange(ctrls);

                // The comparer returns 0 when the first control is hidden and 1 otherwise. It
                // never returns a negative value. A single-control array is left as it is.
                errCtrls.Sort((x1, x2) =>
                {
                    if (!x1.Visible)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                });
            }

            // Success, message and controls are always filled together, and ErrorControls is never
            // null.
            ValidatingResult result = new ValidatingResult { ErrorMessage = errorMsg, Success = sucess, ErrorControls = errCtrls.ToArray() };

            return result;
        }

        #endregion

        #region 比较两个界面组件的值
        //不需要支持boolean类型的比较
        /// <summary>
        /// 第一个小于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <returns></returns>
        public static ExecuteValidate LessControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // "ctrl1 < ctrl2" is evaluated as "ctrl2 > ctrl1" with strict comparison. The failure
            // list therefore lists ctrl2 before ctrl1. Example: ctrl1 "3", ctrl2 "3" fails, and
            // ctrl1 "2", ctrl2 "3" passes.
            return GreaterCompareControl<T>(ctrl2, ctrl1, false, errorMsg);//ctrl2大于ctrl1视为验证通过
        }

        /// <summary>
        /// 第一个小于等于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate LessOrEqualControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // "ctrl1 <= ctrl2" is evaluated as "ctrl2 >= ctrl1", so equal values pass.
            return GreaterCompareControl<T>(ctrl2, ctrl1, true, errorMsg);
        }

        /// <summary>
        /// 第一个大于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate GreaterControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // Passes the arguments straight through with strict comparison, so equal values fail.
            return GreaterCompareControl<T>(ctrl1, ctrl2, false, errorMsg);
        }

        /// <summary>
        /// 第一个大于等于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate GreaterOrEqualControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // Inclusive form: equal values pass, and only ctrl1 below ctrl2 fails.
            return GreaterCompareControl<T>(ctrl1, ctrl2, true, errorMsg);
        }

        /// <summary>
        /// 第一个等于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate EqualControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // Both controls go into the failure list, since neither one alone is at fault when
            // they differ.
            return new ExecuteValidate(() =>
            {
                Control[] errCtrls = new Control[] { ctrl1, ctrl2 };

                //如果控件是空的，直接返回成功
                if (!(ctrl1 is DateTimePicker) && !(ctrl2 is DateTimePicker))
                {
                    // The blank shortcut applies only when neither control is a DateTimePicker. If
                    // one side is blank, the pair counts as equal enough to pass, leaving
                    // emptiness to other validators.
                    if (string.IsNullOrEmpty(ctrl1.Text) || string.IsNullOrEmpty(ctrl2.Text))
                    {
                        return GenerateValidatingResult(true, null, "");
                    }
                }

                try
                {
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
                    {
                        // Parsing as long covers int as well. Text that does not parse, including
                        // a blank box paired with a DateTimePicker, throws and is reported as a
                        // mismatch.
                        long ctrl1Value = long.Parse(ctrl1.Text);
                        long ctrl2Value = long.Parse(ctrl2.Text);

                        if (ctrl1Value != ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
                    {
                        double ctrl1Value = double.Parse(ctrl1.Text);
                        double ctrl2Value = double.Parse(ctrl2.Text);

                        // Because the tolerance is DoubleEpsilon, "1.0" and "1" are equal (both
                        // parse to 1), but "0.30000000000000004" and "0.3" are not.
                        if (Math.Abs(ctrl1Value - ctrl2Value) > DoubleEpsilon)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(decimal))
                    {
                        decimal ctrl1Value = decimal.Parse(ctrl1.Text);
                        decimal ctrl2Value = decimal.Parse(ctrl2.Text);

                        if (ctrl1Value != ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(DateTime))
                    {
                        DateTime ctrl1Value;
                        DateTime ctrl2Value;

                        // Picker values are used only when both controls are pickers. With a mix,
                        // both Text values are parsed, including the picker's formatted text.
                        if (ctrl1 is DateTimePicker && ctrl2 is DateTimePicker)
                        {
                            ctrl1Value = ((DateTimePicker)ctrl1).Value;
                            ctrl2Value = ((DateTimePicker)ctrl2).Value;
                        }
                        else
                        {
                            ctrl1Value = DateTime.Parse(ctrl1.Text);
                            ctrl2Value = DateTime.Parse(ctrl2.Text);
                        }

                        // Compares full DateTime values. Two pickers showing the same day but
                        // holding different times of day are not equal here.
                        if (ctrl1Value != ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(string))
                    {
                        // Trimmed and compared with string ==, which is ordinal and
                        // case-sensitive.
                        string ctrl1Value = ctrl1.Text.Trim();
                        string ctrl2Value = ctrl2.Text.Trim();

                        if (ctrl1Value != ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else
                    {
                        throw new NotSupportedException("不支持" + typeof(T) + "类型的比较");
                    }
                }
                catch
                {
                    //不支持的转换
                    return GenerateValidatingResult(false, errCtrls, errorMsg);
                }

                return GenerateValidatingResult(true, null, "");
            });
        }

        /// <summary>
        /// 第一个不等于第二个
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate NotEqualControl<T>(Control ctrl1, Control ctrl2, string errorMsg)
        {
            // Mirror of EqualControl with every comparison inverted. The same blank-text shortcut
            // applies, so a pair where one side is blank always passes.
            return new ExecuteValidate(() =>
            {
                Control[] errCtrls = new Control[] { ctrl1, ctrl2 };

                //如果控件是空的，直接返回成功
                if (!(ctrl1 is DateTimePicker) && !(ctrl2 is DateTimePicker) && (string.IsNullOrEmpty(ctrl1.Text) || string.IsNullOrEmpty(ctrl2.Text)))
                {
                    return GenerateValidatingResult(true, null, "");
                }

                try
                {
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
                    {
                        long ctrl1Value = long.Parse(ctrl1.Text);
                        long ctrl2Value = long.Parse(ctrl2.Text);

                        if (ctrl1Value == ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
                    {
                        double ctrl1Value = double.Parse(ctrl1.Text);
                        double ctrl2Value = double.Parse(ctrl2.Text);

                        // Two doubles count as equal only when their difference is below
                        // DoubleEpsilon, which means identical values. Those fail this check.
                        if (Math.Abs(ctrl1Value - ctrl2Value) < DoubleEpsilon)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(decimal))
                    {
                        decimal ctrl1Value = decimal.Parse(ctrl1.Text);
                        decimal ctrl2Value = decimal.Parse(ctrl2.Text);

                        if (ctrl1Value == ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(DateTime))
                    {
                        DateTime ctrl1Value;
                        DateTime ctrl2Value;

                        if (ctrl1 is DateTimePicker && ctrl2 is DateTimePicker)
                        {
                            ctrl1Value = ((DateTimePicker)ctrl1).Value;
                            ctrl2Value = ((DateTimePicker)ctrl2).Value;
                        }
                        else
                        {
                            ctrl1Value = DateTime.Parse(ctrl1.Text);
                            ctrl2Value = DateTime.Parse(ctrl2.Text);
                        }

                        // Full DateTime equality, time included, so the same day at different
                        // times passes as "not equal".
                        if (ctrl1Value == ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(string))
                    {
                        string ctrl1Value = ctrl1.Text.Trim();
                        string ctrl2Value = ctrl2.Text.Trim();

                        if (ctrl1Value == ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else
                    {
                        throw new NotSupportedException("不支持" + typeof(T) + "类型的比较");
                    }
                }
                catch
                {
                    //不支持的转换
                    return GenerateValidatingResult(false, errCtrls, errorMsg);
                }

                return GenerateValidatingResult(true, null, "");
            });
        }

        /// <summary>
        /// 比较两个组件的值判断第一个大于第二个，是否相等
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ctrl1"></param>
        /// <param name="ctrl2"></param>
        /// <param name="isEqual"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private static ExecuteValidate GreaterCompareControl<T>(Control ctrl1, Control ctrl2, bool isEqual, string errorMsg)
        {
            // Shared worker for all four ordering checks. It succeeds when ctrl1 > ctrl2, or ctrl1
            // >= ctrl2 when isEqual is true. Blank text in either non-picker control passes, and
            // parse failures or an unsupported T report failure with both controls. There is no
            // string branch, so string ordering always fails.
            return new ExecuteValidate(() =>
            {
                Control[] errCtrls = new Control[] { ctrl1, ctrl2 };

                //如果控件是空的，直接返回成功
                if (!(ctrl1 is DateTimePicker) && !(ctrl2 is DateTimePicker))
                {
                    if (string.IsNullOrEmpty(ctrl1.Text) || string.IsNullOrEmpty(ctrl2.Text))
                    {
                        return GenerateValidatingResult(true, null, "");
                    }
                }

                try
                {
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
                    {
                        long ctrl1Value = long.Parse(ctrl1.Text);
                        long ctrl2Value = long.Parse(ctrl2.Text);

                        // With isEqual, only ctrl1 below ctrl2 fails. Without it, equality fails
                        // too. Example: ctrl1 "5", ctrl2 "5" passes when isEqual is true and fails
                        // when it is false.
                        if (isEqual && ctrl1Value < ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isEqual && ctrl1Value <= ctrl2Value)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
                    {
                        double ctrl1Value = double.Parse(ctrl1.Text);
                        double ctrl2Value = double.Parse(ctrl2.Text);

                        // The strict case treats a difference under DoubleEpsilon as equality,
                        // which here means exactly equal values, and fails them together with the
                        // smaller ones.
                        if (isEqual && ctrl1Value < ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isEqual && (ctrl1Value < ctrl2Value || Math.Abs(ctrl1Value - ctrl2Value) < DoubleEpsilon))
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(decimal))
                    {
                        decimal ctrl1Value = decimal.Parse(ctrl1.Text);
                        decimal ctrl2Value = decimal.Parse(ctrl2.Text);

                        if (isEqual && ctrl1Value < ctrl2Value)
                        {
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isEqual && ctrl1Value <= ctrl2Value)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else if (typeof(T) == typeof(DateTime))
                    {
                        DateTime ctrl1Value;
                        DateTime ctrl2Value;

                        if (ctrl1 is DateTimePicker && ctrl2 is DateTimePicker)
                        {
                            DateTimePicker dtp1 = (DateTimePicker)ctrl1;
                            DateTimePicker dtp2 = (DateTimePicker)ctrl2;

                            //如果选择框未勾选，直接返回成功
                            if ((dtp1.ShowCheckBox && !dtp1.Checked) || (dtp2.ShowCheckBox && !dtp2.Checked))
                            {
                                // A picker whose checkbox is shown but unchecked has no chosen
                                // date, so the pair is accepted. Because this is a success result,
                                // the controls passed in are ignored and ErrorControls is empty.
                                return GenerateValidatingResult(true, errCtrls, "");
                            }


                            ctrl1Value = dtp1.Value;
                            ctrl2Value = dtp2.Value;
                        }
                        else
                        {
                            ctrl1Value = DateTime.Parse(ctrl1.Text);
                            ctrl2Value = DateTime.Parse(ctrl2.Text);
                        }

                        // Truncating both values to midnight compares calendar days only. Example:
                        // with isEqual false, 18:00 and 09:00 on the same day both become that day
                        // at 00:00, so ctrl1 is not later and the check fails.
                        ctrl1Value = ctrl1Value.Date;
                        ctrl2Value = ctrl2Value.Date;

                        if (isEqual && ctrl1Value < ctrl2Value)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                        else if (!isEqual && ctrl1Value <= ctrl2Value)
                        {
                            //验证失败，模糊提示信息
                            return GenerateValidatingResult(false, errCtrls, errorMsg);
                        }
                    }
                    else
                    {
                        // Caught below like any conversion error, so asking for string or any
                        // other unsupported T fails every time rather than throwing.
                        throw new NotSupportedException("不支持" + typeof(T) + "类型的比较");
                    }
                }
                catch
                {
                    //不支持的转换
                    return GenerateValidatingResult(false, errCtrls, errorMsg);
                }

                return GenerateValidatingResult(true, null, "");
            });
        }
        #endregion

        #region 验证长度是否在一定范围
        /// <summary>
        /// 验证控件的文本长度是否小于等于某个长度，中文算2个长度
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="errorMsg"></param>
        /// <param name="maxLen"></param>
        /// <returns></returns>
        public static ExecuteValidate LessOrEqualLength(Control ctrl, int maxLen, string errorMsg)
        {
            return new ExecuteValidate(() =>
            {
                //中文算2个长度，按照系统默认编码计算长度
                int len = Encoding.Default.GetByteCount(ctrl.Text.Trim());

                // The length is the byte count of the trimmed text in Encoding.Default. How much a
                // character weighs depends on that encoding: under a double-byte code page such as
                // GBK a Chinese character counts 2, while under UTF-8 it counts 3. Example: with
                // maxLen 4 under GBK, "ab中" is 4 and passes.
                if (len <= maxLen)
                {
                    return GenerateValidatingResult(true, null, "");
                }
                else
                {
                    return GenerateValidatingResult(false, new Control[] { ctrl }, errorMsg);
                }
            });
        }

        /// <summary>
        /// 验证控件的文本长度是否大于等于某个长度，中文算2个长度
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="minLen"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static ExecuteValidate GreaterOrEqualLength(Control ctrl, int minLen, string errorMsg)
        {
            // Blank or whitespace-only text has length 0 after trimming and is not skipped, so any
            // minLen of 1 or more makes this act as a required-field check.
            return new ExecuteValidate(() =>
            {
                //中文算2个长度，按照系统默认编码计算长度
                int len = Encoding.Default.GetByteCount(ctrl.Text.Trim());

                // Length is measured the same way as in LessOrEqualLength: bytes in
                // Encoding.Default of the trimmed text.
                if (len >= minLen)
                {
                    return GenerateValidatingResult(true, null, "");
                }
                else
                {
                    return GenerateValidatingResult(false, new Control[] { ctrl }, errorMsg);
                }
            });
        }

        /// <summary>
        /// 验证控件的文本长度在一定范围之内，中文算2个长度
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="errorMsg"></param>
        /// <param name="minLen"></param>
        /// <param name="maxLen"></param>
        /// <returns></returns>
        public static ExecuteValidate BetweenLength(Control ctrl, int minLen, int maxLen, string errorMsg)
        {
            // Combines both length limits in one check. Both ends are inclusive, and if minLen is
            // greater than maxLen, no length can pass.
            return new ExecuteValidate(() =>
            {
                //中文算2个长度，按照系统默认编码计算长度
                int len = Encoding.Default.GetByteCount(ctrl.Text.Trim());

                // Example under a GBK default encoding: minLen 2, maxLen 6, text " 中文 " trims to
                // "中文", which is 4 bytes and passes. The empty string is 0 bytes and fails.
                if (len >= minLen && len <= maxLen)
                {
                    return GenerateValidatingResult(true, null, "");
                }
                else
                {
                    return GenerateValidatingResult(false, new Control[] { ctrl }, errorMsg);
                }
            });
        }
        #endregion
        #endregion
    }
}

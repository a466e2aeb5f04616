/*
 * Defines the contract for form validators and a validator that runs a delegate. Each UIValidater
 * gets a new GUID string as its ID and starts enabled; Validate returns success and, on failure, a
 * message and the controls at fault. CustomValidater calls an ExecuteValidate delegate and copies
 * its ValidatingResult into the out parameters. LengthValidate and LengthByteValidate build such
 * delegates, which read the control's Text each time they run, not when they are built.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public abstract class UIValidater
    {
        public abstract bool Validate(out string errorMessage, out Control[] errorControls);

        public string ID { get; set; }

        public string GroupName { get; set; }

        /// <summary>
        /// Validators start enabled unless a caller turns them off.
        /// </summary>
        bool isEnable = true;

        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; }
        }

        public UIValidater()
        {
            // A fresh GUID string gives each instance a distinct ID unless a caller sets one.
            ID = Guid.NewGuid().ToString();
        }
    }

    class CustomValidater:UIValidater
    {
        private ExecuteValidate validateExecuter;

        public CustomValidater(ExecuteValidate validateExecuter)
        {
            this.validateExecuter = validateExecuter;
        }

        public override bool Validate(out string errorMessage, out Control[] errorControls)
        {
            ValidatingResult result = null;
            // Static targets are called directly; instance targets go through reflection on Method
            // with Target as the receiver and no arguments.
            if (validateExecuter.Method.IsStatic)
            {
                result = validateExecuter.Invoke();
            }
            else
            {
                result = (ValidatingResult)(validateExecuter.Method.Invoke(validateExecuter.Target, null));
            }
            // On success both out values are null, so callers should read them only when false is
            // returned.
            if (!result.Success)
            {
                errorMessage = result.ErrorMessage;
                errorControls = result.ErrorControls;
            }
            else
            {
                errorMessage = null;
                errorControls = null;
            }
            return result.Success;
        }

        public static ExecuteValidate LengthValidate(Control ctrl, string msg, bool trim, int minLength, int maxLength)
        {
            return () =>
                {
                    ValidatingResult result = new ValidatingResult();
                    // Text is read when the delegate runs, so edits made after it was built are
                    // seen.
                    string value = ctrl.Text;
                    if (trim)
                    {
                        value = value.Trim();
                    }
                    // Both bounds are inclusive: with min 1 and max 10, an empty string fails and
                    // 10 characters pass.
                    if (value.Length >= minLength && value.Length <= maxLength)
                    {
                        result.Success = true;
                    }
                    else
                    {
                        result.ErrorControls = new Control[] { ctrl };
                        result.ErrorMessage = msg;
                        result.Success = false;
                    }
                    return result;
                };
        }
        public static ExecuteValidate LengthByteValidate(Control ctrl, string msg, bool trim, int minLength, int maxLength)
        {
            return () =>
                {
                    ValidatingResult result = new ValidatingResult();
                    string value = ctrl.Text;
                    if (trim)
                    {
                        value = value.Trim();
                    }
                    // Counts bytes via ByteLengh, in which most CJK characters weigh 2 and ASCII
                    // weighs 1.
                    if (ByteLengh(value) >= minLength && ByteLengh(value) <= maxLength)
                    {
                        result.Success = true;
                    }
                    else
                    {
                        result.ErrorControls = new Control[] { ctrl };
                        result.ErrorMessage = msg;
                        result.Success = false;
                    }
                    return result;
                };
        }
        /// <summary>
        /// 获取一个字符串的byte长度（一个汉字2Byte）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int ByteLengh(string str)
        {
            // Encoding.Unicode is little-endian UTF-16, two bytes per char with the high byte
            // second.
            byte[] bts = System.Text.Encoding.Unicode.GetBytes(str);
            int lengh = 0;
            for (int i = 0; i < bts.GetLength(0); i++)
            {
                // Every char adds 1 for its low byte and 1 more when its high byte is non-zero:
                // 'a' (0x61,0x00) counts 1 and U+4E2D (0x2D,0x4E) counts 2, so "ab" plus that
                // character gives 4.
                if (i % 2 == 0)
                {
                    lengh++;
                }
                else if (bts[i] > 0)
                {
                    lengh++;
                }
            }
            return lengh;
        }
    }
    /// <summary>
    /// 表示验证结果
    /// </summary>
    public class ValidatingResult
    {
        /// <summary>
        /// 指示验证是否成功
        /// </summary>
        public bool Success;
        /// <summary>
        /// 验证失败时的错误信息
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// 验证失败时出错的控件列表
        /// </summary>
        public Control[] ErrorControls;
    }
}

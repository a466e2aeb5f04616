/*
 * Validates one control's text in two steps: a required check, then a regular-expression check.
 * The text is normalised first and written back into the control, so a successful or failed
 * validation can change what the user sees. An empty result passes unless the field is required,
 * and the pattern is then never tried. On failure, the matching message and the single control are
 * returned through the out parameters.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 文本验证器
    /// </summary>
    class TextValidater : UIValidater
    {
        private bool isRequired;
        /// <summary>
        /// 是否必须输入
        /// </summary>
        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        private string regularExpression;
        /// <summary>
        /// 正则表达式
        /// </summary>
        public string RegularExpression
        {
            get { return regularExpression; }
            set { regularExpression = value; }
        }
        private Control control;
        /// <summary>
        /// 被验证的控件
        /// </summary>
        public Control Control
        {
            get { return control; }
            set { control = value; }
        }
        private string requiredErrorMessage;
        private string regexErrorMessage;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isRequired"></param>
        /// <param name="regularExpression"></param>
        /// <param name="control"></param>
        /// <param name="requiredErrorMessage"></param>
        /// <param name="regexErrorMessage"></param>
        public TextValidater(bool isRequired, string regularExpression, Control control, string requiredErrorMessage, string regexErrorMessage)
        {
            this.isRequired = isRequired;
            this.regularExpression = regularExpression;
            this.control = control;
            this.requiredErrorMessage = requiredErrorMessage;
            this.regexErrorMessage = regexErrorMessage;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="errorControls"></param>
        /// <returns></returns>
        public override bool Validate(out string errorMessage, out Control[] errorControls)
        {
            errorMessage = null;
            errorControls = null;
            // hsLabelTextBox supplies its text through Value. Other controls are trimmed in place,
            // so "  abc " is shown as "abc" after validation.
            if (control is hsLabelTextBox)
            {
                control.Text = ((hsLabelTextBox)control).Value;
            }
            else
            {
                control.Text = control.Text.Trim();
            }
            // The empty check runs on the normalised text, so an input of only spaces counts as
            // empty, for example "   " fails when IsRequired is true.
            if (control.Text == string.Empty)
            {
                if (isRequired)
                {
                    errorMessage = requiredErrorMessage;
                    errorControls = new Control[] { control };
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // A null pattern skips the expression check entirely, so any non-empty text passes.
            if (regularExpression != null)
            {
                // The Regex is built on each call. An invalid pattern throws ArgumentException
                // here instead of returning false.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regularExpression);
                // IsMatch succeeds on a match anywhere in the text. For example, the pattern \d+
                // accepts "ab12" unless the pattern is anchored with ^ and $.
                if (!regex.IsMatch(control.Text))
                {
                    errorMessage = regexErrorMessage;
                    errorControls = new Control[] { control };
                    return false;
                }
            }
            return true;
        }
    }
}

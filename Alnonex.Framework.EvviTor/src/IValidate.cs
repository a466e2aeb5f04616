/*
 * Validator contract: it runs every check or one named group, each returning true or false. Checks
 * can be removed all at once, by group name, or one at a time. AddCustomValidator wraps an
 * ExecuteValidate delegate, and its returned UIValidater can later be passed to RemoveValidater.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 验证器接口
    /// </summary>
    public interface IValidate
    {
        /// <summary>
        /// 验证所有控件
        /// </summary>
        /// <returns></returns>
        bool DoValidate();
        /// <summary>
        /// 验证指定方法的所有控件
        /// </summary>
        /// <param name="GroupName"></param>
        /// <returns></returns>
        bool DoValidate(string GroupName);

        IContainer ParentContainer { get; set; }

        void RemoveAllValidaters();

        void RemoveValidaters(string groupName);

        void RemoveValidater(UIValidater uiValidater);

        UIValidater AddCustomValidator(ExecuteValidate validateExecuter);
    }
}

/*
 * Contract for types that initialise their data through one InitData call.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public interface IDic
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        void InitData();
    }
}

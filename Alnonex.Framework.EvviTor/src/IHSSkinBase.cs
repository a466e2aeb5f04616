/*
 * HSTheme is write-only; only CustomTheme can be read back.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    //控件皮肤参数是最基础的属性，所有控件都应该具备。
    public interface IHSSkinBase
    {
        bool CustomTheme { get; set; }

        HSControl_THEME HSTheme { set; }
    }
}

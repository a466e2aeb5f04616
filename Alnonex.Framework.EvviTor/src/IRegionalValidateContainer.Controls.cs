using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Matches Control.Controls, so any container control implements this as it is.
    /// </summary>
    public partial interface IRegionalValidateContainer
    {
        //为了支持自动装载对所有子控件的扫描以及Cyclic validation流程中对控件的扫描
        Control.ControlCollection Controls { get;}
    }
}

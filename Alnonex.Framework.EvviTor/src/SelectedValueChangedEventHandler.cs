using System;


namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 选择类控件选择值更改后触发的委托
    /// </summary>
    /// <param name="sender">触发事件的对象</param>
    /// <param name="e">事件相关参数</param>
    public delegate void SelectedValueChangedEventHandler(object sender, EventArgs e);
}

/*
 * Value is typed as object, so callers cast it, and both events share the
 * DropDownValueChangedEventHandler signature.
 */
namespace Alnonex.Framework.EvviTor
{
    public interface IDropDownAware
    {
        object Value { get; set; }

        event DropDownValueChangedEventHandler ValueChanged;//打开下拉窗口后，选中值发生变化后进行下的事件
        event DropDownValueChangedEventHandler FinishEditing;//关闭下拉

    }
}

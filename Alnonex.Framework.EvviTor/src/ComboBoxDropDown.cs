/*
 * Serializable display styles for a combo box, with explicit values from 0 to 3.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// ComboBox的显示样式枚举
    /// </summary>
    [Serializable]
    public enum ComboBoxDropDown
    {
        DropDown = 0,      
        DropDownList =1,      
        Up = 2,
        PopupByColumnName = 3,
    }
}

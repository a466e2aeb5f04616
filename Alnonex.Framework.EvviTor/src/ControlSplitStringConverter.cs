/*
 * Offers a comma and a semicolon as the split character in a property grid drop-down, while still
 * accepting any other typed string.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsTab 分割字符的下拉列表转换器,下拉选择
    /// </summary>
    public class ControlSplitStringConverter : StringConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(new String[] { ",", ";" });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False keeps the two entries as suggestions only, so the designer also accepts a
            // separator typed by hand.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}

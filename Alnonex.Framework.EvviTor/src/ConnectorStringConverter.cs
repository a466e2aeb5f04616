/*
 * Offers a colon as the only suggested value in a property grid drop-down;
 * GetStandardValuesSupported turns the list on, and GetStandardValuesExclusive returning false
 * still lets any other string be typed.
 */
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 连接符字符串转换器
    /// </summary>
    public class ConnectorStringConverter : StringConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { ":" });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}

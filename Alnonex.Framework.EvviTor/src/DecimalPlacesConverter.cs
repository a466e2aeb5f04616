using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Property-grid converter of the DecimalPlaces properties: an integer with the choices 0 to 15.
    /// </summary>
    public class DecimalPlacesConverter : Int32Converter
    {
        private static readonly int[] Places = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Places);
        }
    }
}

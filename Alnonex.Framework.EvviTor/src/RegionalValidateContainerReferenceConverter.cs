/*
 * Type converter that offers components implementing IRegionalValidateContainer as choices for
 * reference-typed properties.
 */
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    internal class RegionalValidateContainerReferenceConverter : ReferenceConverter
    {
        public RegionalValidateContainerReferenceConverter()
            : base(typeof(IRegionalValidateContainer))
        {
        }
    }
}

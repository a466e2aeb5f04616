/*
 * Contract that exposes a parent Control and an IRegionalValidateContainer for an automatic
 * validation raiser.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public interface IAutoValidateRaiser
    {
        Control Parent
        {
            get;
        }

        IRegionalValidateContainer RegionalValidateContainer
        {
            get;
        }
    }
}

/*
 * Evaluate takes object, so filters over different types share one non-generic check.
 */
namespace Alnonex.Framework.EvviTor
{
    internal interface IFilterBase
    {
        bool Evaluate(object value);
    }
}

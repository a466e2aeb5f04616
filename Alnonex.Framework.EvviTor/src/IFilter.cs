/*
 * Typed filter that adds a settable Value of type T to the untyped Evaluate.
 */
namespace Alnonex.Framework.EvviTor
{
    internal interface IFilter<T> : IFilterBase
    {
        T Value { get; set; }
    }
}

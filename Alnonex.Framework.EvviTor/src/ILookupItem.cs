/*
 * Pairs an Id with display text; the struct constraint makes Id a value type.
 */
namespace Alnonex.Framework.EvviTor
{
    public interface ILookupItem<T> where T : struct
    {
        T Id { get; }

        string Text { get; }
    }
}

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Denotes the types of Numeric comparisons possible
    /// </summary>
    internal enum NumericComparisonOperator
    {
        EQUAL,
        NOT_EQUAL,
        LESS_THAN,
        LESS_THAN_OR_EQUAL,
        GREATER_THAN,
        GREATER_THAN_OR_EQUAL,
        NULL,
        NOT_NULL
    }
}

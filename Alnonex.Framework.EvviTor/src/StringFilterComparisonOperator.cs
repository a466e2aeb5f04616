/*
 * Lists the fifteen string filter comparisons: contains, equal, starts-with and ends-with, each
 * with a case-sensitive form, plus negation, emptiness, regex and null tests.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Denotes the types of String comparisons possible
    /// </summary>
    internal enum StringFilterComparisonOperator
    {
        CONTAINS,
        CONTAINS_CASE_SENSITIVE,
        DOES_NOT_CONTAIN,
        DOES_NOT_CONTAIN_CASE_SENSITIVE,
        EQUAL,
        EQUAL_CASE_SENSITIVE,
        STARTS_WITH,
        STARTS_WITH_CASE_SENSITIVE,
        ENDS_WITH,
        ENDS_WITH_CASE_SENSITIVE,
        EMPTY,
        NOT_EMPTY,
        REGEX,
        NULL,
        NOT_NULL
    }
}

/*
 * Decides whether one cell value passes a text condition chosen by ComparisonOperator and compared
 * against Value. Evaluate first separates null and DBNull, which pass only under the NULL
 * operator. It then requires the value to be a string and applies the chosen comparison. Each
 * operator ending in CASE_SENSITIVE differs from its plain form only in how case is handled.
 */
using System;
using System.Text.RegularExpressions;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// String filter
    /// </summary>
    internal sealed class StringFilter : IFilter<string>, IFilterBase
    {
        /// <summary>
        /// A new filter tests NOT_EMPTY until another operator is set.
        /// </summary>
        private StringFilterComparisonOperator comparisonOperator = StringFilterComparisonOperator.NOT_EMPTY;
        /// <summary>
        /// Operand for the comparison and regex operators; it is not consulted for EMPTY,
        /// NOT_EMPTY, NOT_NULL or NULL.
        /// </summary>
        private string filterValue;


        /// <summary>
        /// ComparisonOperator
        /// </summary>
        public StringFilterComparisonOperator ComparisonOperator
        {
            get { return this.comparisonOperator; }
            set { this.comparisonOperator = value; }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return this.filterValue; }
            set { this.filterValue = value; }
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool IFilterBase.Evaluate(object value)
        {
            // DBNull.Value is the single DBNull instance, so comparing by reference catches
            // database nulls alongside plain null.
            if ((value != null) && (value != DBNull.Value))
            {
                string valueString = "";
                try
                {
                    // Casting an object to string throws InvalidCastException for any other type,
                    // such as an int cell, and the catch turns that into false.
                    valueString = (string)value;
                }
                catch (Exception)
                {
                    // column value can not be cast to string, so return false
                    return false;
                }

                switch (this.comparisonOperator)
                {
                    case StringFilterComparisonOperator.EMPTY:
                        return valueString == string.Empty;

                    case StringFilterComparisonOperator.NOT_EMPTY:
                        return valueString != string.Empty;

                    case StringFilterComparisonOperator.NOT_NULL:
                        return valueString != null;

                    case StringFilterComparisonOperator.CONTAINS:
                        // Culture-aware, case-insensitive search, so "Apple Pie" contains "pie"; a
                        // null Value makes IndexOf throw ArgumentNullException.
                        return (valueString.IndexOf(this.filterValue, StringComparison.CurrentCultureIgnoreCase) != -1);

                    case StringFilterComparisonOperator.CONTAINS_CASE_SENSITIVE:
                        // String.Contains compares ordinally, so case matters: "Apple" does not
                        // contain "apple".
                        return (valueString.Contains(this.filterValue));

                    case StringFilterComparisonOperator.DOES_NOT_CONTAIN:
                        return (valueString.IndexOf(this.filterValue, StringComparison.CurrentCultureIgnoreCase) == -1);

                    case StringFilterComparisonOperator.DOES_NOT_CONTAIN_CASE_SENSITIVE:
                        return !(valueString.Contains(this.filterValue));

                    case StringFilterComparisonOperator.STARTS_WITH:
                        return (valueString.StartsWith(this.filterValue, StringComparison.CurrentCultureIgnoreCase));

                    case StringFilterComparisonOperator.STARTS_WITH_CASE_SENSITIVE:
                        return (valueString.StartsWith(this.filterValue, StringComparison.CurrentCulture));

                    case StringFilterComparisonOperator.ENDS_WITH:
                        return (valueString.EndsWith(this.filterValue, StringComparison.CurrentCultureIgnoreCase));

                    case StringFilterComparisonOperator.ENDS_WITH_CASE_SENSITIVE:
                        return (valueString.EndsWith(this.filterValue, StringComparison.CurrentCulture));

                    case StringFilterComparisonOperator.EQUAL:
                        return (valueString.Equals(this.filterValue, StringComparison.CurrentCultureIgnoreCase));

                    case StringFilterComparisonOperator.EQUAL_CASE_SENSITIVE:
                        return (valueString.Equals(this.filterValue, StringComparison.CurrentCulture));

                    case StringFilterComparisonOperator.REGEX:
                        // Value is used as a regex pattern that is case-sensitive and unanchored,
                        // so it can match anywhere in the text; an invalid pattern throws
                        // ArgumentException.
                        Match match = Regex.Match(valueString, this.filterValue);
                        return match.Success;

                    // Operators not listed here, NULL included, reject every non-null value.
                    default:
                        return false;
                }
            }
            else
                return this.comparisonOperator == StringFilterComparisonOperator.NULL;
        }
    }
}

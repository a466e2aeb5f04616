using System;
using System.Collections.Generic;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Marks the basic (tick-list) filter of a grid column.
    /// </summary>
    internal interface ISetFilter : IFilterBase
    {
    }

    /// <summary>
    /// The basic filter of a grid column: the values of the column each with a state; a row passes unless
    /// its value is in the set with state false (unticked in the filter form).
    /// </summary>
    internal sealed class SetFilter<T> : ISetFilter
    {
        private readonly Dictionary<string, bool> items = new Dictionary<string, bool>();

        private static string KeyOf(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            if (typeof(T) == typeof(double?))
                return Convert.ToDouble(value).ToString("R");
            if (typeof(T) == typeof(DateTime?))
                return Convert.ToDateTime(value).Ticks.ToString();
            return Convert.ToString(value);
        }

        public void AddItem(T value)
        {
            string key = KeyOf(value);
            if (!items.ContainsKey(key))
            {
                items.Add(key, true);
            }
        }

        public void SetItemState(T value, bool state)
        {
            items[KeyOf(value)] = state;
        }

        /// <summary>
        /// The state of the value; true for a value the set does not hold.
        /// </summary>
        public bool GetItemState(T value)
        {
            bool state;
            return !items.TryGetValue(KeyOf(value), out state) || state;
        }

        bool IFilterBase.Evaluate(object value)
        {
            bool state;
            string key;
            try
            {
                key = KeyOf(value);
            }
            catch (FormatException)
            {
                return true;
            }
            catch (InvalidCastException)
            {
                return true;
            }
            return !items.TryGetValue(key, out state) || state;
        }
    }

    /// <summary>
    /// Marks the advanced filter of a grid column: conditions joined by and/or.
    /// </summary>
    internal interface IFilterGroup : IFilterBase
    {
    }

    /// <summary>
    /// The advanced filter of a grid column: conditions evaluated from left to right, each joined to
    /// the result so far by its operator (the first condition's operator is not used). An empty group
    /// lets every row pass.
    /// </summary>
    internal sealed class FilterGroup<T> : IFilterGroup
    {
        private readonly List<FilterOperator> operators = new List<FilterOperator>();
        private readonly List<IFilterBase> filters = new List<IFilterBase>();

        public int FiltersCount
        {
            get { return filters.Count; }
        }

        public void AddFilter(FilterOperator filterOperator, IFilterBase filter)
        {
            operators.Add(filterOperator);
            filters.Add(filter);
        }

        public FilterOperator GetOperatorAt(int index)
        {
            return operators[index];
        }

        public IFilterBase GetFilterAt(int index)
        {
            return filters[index];
        }

        bool IFilterBase.Evaluate(object value)
        {
            if (filters.Count == 0)
                return true;
            bool result = filters[0].Evaluate(value);
            for (int i = 1; i < filters.Count; i++)
            {
                if (operators[i] == FilterOperator.AND)
                    result = result && filters[i].Evaluate(value);
                else
                    result = result || filters[i].Evaluate(value);
            }
            return result;
        }
    }

    /// <summary>
    /// One entry of the filter form's tick list: a value of the column and the text shown for it.
    /// </summary>
    internal class BasicBindItem
    {
        public string Value { get; set; }

        public string FormattedValue { get; set; }

        public override bool Equals(object obj)
        {
            BasicBindItem other = obj as BasicBindItem;
            return other != null && other.Value == this.Value;
        }

        public override int GetHashCode()
        {
            return this.Value == null ? 0 : this.Value.GetHashCode();
        }

        public override string ToString()
        {
            return this.FormattedValue;
        }
    }
}

/*
 * Plain data holders for the quote code: a generic key/value pair, event arguments that carry one
 * price, and event arguments that describe an order-book level by side, level index, volume and
 * price. Each member is a simple get/set with no checks, so callers fill in whatever values they
 * need.
 */
using System;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// A struct, so assigning or passing it copies both fields; setting Key or Value on a copy
    /// leaves the original unchanged.
    /// </summary>
    internal struct KeyValue<TKey, TValue>
    {
        private TKey tKey;
        private TValue tValue;
        public KeyValue(TKey _key, TValue _value)
        {
            tKey = _key;
            tValue = _value;
        }
        public TKey Key
        {
            get { return tKey; }
            set { tKey = value; }
        }
        public TValue Value
        {
            get { return tValue; }
            set { tValue = value; }
        }

    }
    public class PriceEventArgs : EventArgs
    {
        private decimal price;

        public PriceEventArgs()
        {

        }
        public PriceEventArgs(decimal _price)
        {
            price = _price;
        }
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
    }
    public class LevelEventArgs : EventArgs
    {
        private OrderDirectionCategory orderDirection;
        private int level;
        public ulong Volume { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Leaves OrderDirection at the enum's default, Level at 0, Volume at 0 and Price at 0
        /// until they are set.
        /// </summary>
        public LevelEventArgs()
        {

        }
        public LevelEventArgs(OrderDirectionCategory _orderDirection, int _level)
        {
            orderDirection = _orderDirection;
            level = _level;
        }
        public OrderDirectionCategory OrderDirection
        {
            get { return orderDirection; }
            set { orderDirection = value; }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
    }
}

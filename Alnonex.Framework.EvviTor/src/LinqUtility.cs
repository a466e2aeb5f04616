using System;
using System.Collections;
using System.Collections.Generic;

namespace Alnonex.Framework.EvviTor
{
    internal static class LinqUtility
    {
        /// <summary>
        /// The foreach casts each element to TResult, so an element of another type throws
        /// InvalidCastException while the list is being built.
        /// </summary>
        internal static IEnumerable<TResult> Cast<TResult>(IEnumerable source)
        {
            List<TResult> result = new List<TResult>();
            foreach (TResult value in source)
            {
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// A null source or predicate throws on first use; an empty source returns an empty list.
        /// </summary>
        internal static IEnumerable<TSource> Where<TSource>(IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            var list = new List<TSource>();
            foreach (var value in source)
            {
                if (predicate(value))
                {
                    list.Add(value);
                }
            }
            return list;
        }


        internal static IEnumerable<TSource> OrderBy<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var list = new List<TSource>();
            // A null source gives an empty list instead of throwing.
            if (source == null) return list;

            var keyValueList = new List<KeyValuePair<TKey, TSource>>();
            using (var e = source.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    TKey key = keySelector(e.Current);
                    keyValueList.Add(new KeyValuePair<TKey, TSource>(key, e.Current));
                }
            }

            // List.Sort is not stable, so items whose keys compare equal may come out in any
            // order. The keys must be comparable by Comparer<TKey>.Default.
            keyValueList.Sort(new KeySortComparer<TKey, TSource>());
            foreach (var kvPair in keyValueList)
            {
                list.Add(kvPair.Value);
            }
            return list;
        }

        /// <summary>
        /// Orders key/value pairs by their key alone and ignores the values.
        /// </summary>
        internal class KeySortComparer<TKey, TSource> : Comparer<KeyValuePair<TKey, TSource>>
        {
            public override int Compare(KeyValuePair<TKey, TSource> x, KeyValuePair<TKey, TSource> y)
            {
                return Comparer<TKey>.Default.Compare(x.Key, y.Key);

            }
        }
    }
}

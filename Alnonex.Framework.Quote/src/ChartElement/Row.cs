/*
 * Holds one row of a list or chart as a string-keyed map of values, with its screen rectangle and
 * a selection flag, and orders such rows through RowComparer. RowComparer looks up the column
 * named by CompareType in each row's Contents and compares the two values as text or as parsed
 * doubles, swapping the operands for descending order. With no column named, it compares
 * OriginalIndex instead, which gives the rows' first order back. As an IComparer<Row>, it can be
 * handed to List<Row>.Sort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// 曲线中的某个点
    /// </summary>
    [Serializable]
    public class Row
    {
        /// <summary>
        /// Values keyed by column name; RowComparer indexes this map directly, so a row without the
        /// compared key throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> contents = new Dictionary<string, string>();
        Rectangle location = new Rectangle();
        bool isSelected = false;

        public Row()
        {
        }

        public string MainIndex
        {
            get;
            set;
        }
        public bool isInit
        {
            get;
            set;
        }

        public bool ischangeKLineOrTime
        {
            get;
            set;
        }
        
        /// <summary>
        /// Used only by RowComparer when CompareType is null.
        /// </summary>
        public int OriginalIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 某个点的数据集合
        /// </summary>
        public Dictionary<string, string> Contents
        {
            get { return contents; }
            set { contents = value; }
        }

        /// <summary>
        /// 某个点的屏幕位置
        /// </summary>
        public Rectangle Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
    }

    public class RowComparer : IComparer<Row>
    {
        /// <summary>
        /// Picks text or numeric comparison; any TypeCode other than String or Double leaves the
        /// result at 0, so every pair compares equal.
        /// </summary>
        private TypeCode type;

        public string CompareType
        {
            get { return compareType; }
            set { compareType = value; }
        }
        private string compareType;
        private Direction direction;

        public RowComparer(string _compareType, Direction _direction, TypeCode _type)
        {
            compareType = _compareType;
            direction = _direction;
            type = _type;
        }
        /// <summary>
        /// Returns negative, zero or positive as row1 sorts before, with or after row2; descending
        /// order is made by swapping the two rows, not by negating the result.
        /// </summary>
        public int Compare(Row row1, Row row2)
        {
            int i = 0;
            // A null column name falls through to ordering by OriginalIndex.
            if (compareType != null)
            {
                if (type == TypeCode.String)
                {
                    // String.Compare is culture-aware and orders digits as text, so "10" sorts
                    // before "9".
                    if (direction == Direction.asc)
                        i = String.Compare(row1.Contents[compareType], row2.Contents[compareType]);
                    else
                        i = String.Compare(row2.Contents[compareType], row1.Contents[compareType]);
                }
                else if (type == TypeCode.Double)
                {
                    if (direction == Direction.asc)
                    {
                        if (Convert.ToDouble(row1.Contents[compareType]) < Convert.ToDouble(row2.Contents[compareType]))
                            i = -1;
                        else if (Convert.ToDouble(row1.Contents[compareType]) == Convert.ToDouble(row2.Contents[compareType]))
                            i = 0;
                        else
                            i = 1;
                    }
                    else
                    {
                        if (Convert.ToDouble(row2.Contents[compareType]) < Convert.ToDouble(row1.Contents[compareType]))
                            i = -1;
                        else if (Convert.ToDouble(row2.Contents[compareType]) == Convert.ToDouble(row1.Contents[compareType]))
                            i = 0;
                        else
                            i = 1;
                    }
                }
            }
            else
            {
                // Fallback on insertion position, e.g. OriginalIndex 3 vs 5 in ascending order
                // returns -1.
                if (direction == Direction.asc)
                {
                    if (row1.OriginalIndex < row2.OriginalIndex)
                        i = -1;
                    else if (row1.OriginalIndex == row2.OriginalIndex)
                        i = 0;
                    else
                        i = 1;
                }
                else
                {
                    if (row2.OriginalIndex < row1.OriginalIndex)
                        i = -1;
                    else if (row2.OriginalIndex == row1.OriginalIndex)
                        i = 0;
                    else
                        i = 1;
                }
            }
            return i;
        }

        /// <summary>
        /// Sort order passed to the constructor; desc swaps the operands in every branch of
        /// Compare.
        /// </summary>
        public enum Direction
        {
            asc,
            desc
        }

    }  
}

/*
 * Each member reuses a NumericRangeType value, so casting keeps the meaning:
 * NumericRangeTypeSimple.Int32 is 42, which is NumericRangeType.Int32.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 数字类型分类简化版
    /// </summary>
    public enum NumericRangeTypeSimple
    {
        Int16 = NumericRangeType.Int16,
        Int32 = NumericRangeType.Int32,
        Int64 = NumericRangeType.Int64,
        Float = NumericRangeType.Float,
        Decimal = NumericRangeType.Decimal,
    }
}

/*
 * Four bands of codes: P types 0 to 4, N types 21 to 25, plain types 41 to 45, Any 99. Each band
 * keeps one order, so NInt32 (22) plus 20 gives Int32 (42).
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 数字类型分类
    /// </summary>
    public enum NumericRangeType
    {
        PInt16 = 0, PInt32 = 1, PInt64 = 2, PFloat = 3, PDecimal = 4,
        NInt16 = 21, NInt32 = 22, NInt64 = 23, NFloat = 24, NDecimal = 25,
        Int16 = 41, Int32 = 42, Int64 = 43, Float = 44, Decimal = 45,
        Any = 99
    }
}

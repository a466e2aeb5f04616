/*
 * Choices for aggregating grouped values: none, sum, average, minimum or maximum.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 　指定当分组(分组依据指定)显示的聚合方式
    /// </summary>
    public enum AggregateMode
    {
        None,

        Sum,

        Average,

        Min,

        Max
    }
}

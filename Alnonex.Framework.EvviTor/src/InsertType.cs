namespace Alnonex.Framework.EvviTor
{
    internal enum InsertType
    {
        /// <summary>
        /// 分隔符上部
        /// </summary>
        BeforeSeparator,

        /// <summary>
        /// 分隔符下部
        /// </summary>
        AfterSeparator
    }
}

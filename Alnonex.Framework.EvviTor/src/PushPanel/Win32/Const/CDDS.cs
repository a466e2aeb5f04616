/*
 * Draw-stage codes compared against dwDrawStage in custom-draw notifications.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// CDDS_* 为自定义绘画相关配置
    /// </summary>
    /// <remarks>
    /// 包含CDDS_All、CDDS_Item两块
    /// </remarks>
    internal static class CDDS
    {
        #region CDDS_All
        public const int CDDS_PREPAINT = 0x00000001;
        public const int CDDS_POSTPAINT = 0x00000002;
        public const int CDDS_PREERASE = 0x00000003;
        public const int CDDS_POSTERASE = 0x00000004;
        #endregion

        #region CDDS_Item
        /// <summary>
        /// Item-level stages are the global stage OR this bit. For example, CDDS_ITEMPREPAINT is
        /// 0x00010000 | 0x1, which is 0x00010001.
        /// </summary>
        public const int CDDS_ITEM = 0x00010000;
        public const int CDDS_ITEMPREPAINT = CDDS_ITEM | CDDS_PREPAINT;
        public const int CDDS_ITEMPOSTPAINT = CDDS_ITEM | CDDS_POSTPAINT;
        public const int CDDS_ITEMPREERASE = CDDS_ITEM | CDDS_PREERASE;
        public const int CDDS_ITEMPOSTERASE = CDDS_ITEM | CDDS_POSTERASE;
        #endregion
    }
}

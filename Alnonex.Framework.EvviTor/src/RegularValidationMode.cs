namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 正则验证类型
    /// </summary>
    public enum RegularValidationMode
    {
        /// <summary>
        /// 不限制
        /// </summary>
        None = 0, 

        /// <summary>
        /// 自定义
        /// </summary>
        Custom = 1,

        /// <summary>
        /// 电子邮件
        /// </summary>
        Email = 2,

        /// <summary>
        /// 网址
        /// </summary>
        URL = 3,

        /// <summary>
        /// Ip v4地址
        /// </summary>
        IPv4 = 4,

        /// <summary>
        /// ip v6地址
        /// </summary>
        IPv6 = 5,

        /// <summary>
        /// 邮政编码
        /// </summary>
        ZipCode = 6,

        /// <summary>
        /// 手机号码
        /// </summary>
        Phone = 7,

        /// <summary>
        /// 座机号码
        /// </summary>
        Tel = 8,

        /// <summary>
        /// 身份证
        /// </summary>
        IdCard = 9,

        /// <summary>
        /// Chinese Charactor
        /// </summary>
        ChineseChars = 10,
        /// <summary>
        /// Values are explicit; append new modes after 12 rather than renumbering, so casts from
        /// int keep mapping.
        /// </summary>
        EnglishChars = 11,
        ChineseOrEnglishChars = 12
    }
}

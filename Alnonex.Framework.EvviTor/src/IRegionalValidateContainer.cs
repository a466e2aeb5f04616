namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 区域校验的容器
    /// </summary>
    public partial interface IRegionalValidateContainer
    {
        
    }
}

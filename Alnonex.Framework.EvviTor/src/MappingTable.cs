/*
 * One shared static dictionary from string keys to integers, null until it is assigned.
 */
using System.Collections.Generic;

#region （////////////////  用途：公共映射转换字典类           /////）
/// <summary>
/// 映射类
/// </summary>
class MappingTable
{
    internal static Dictionary<string, int> Map;
}
#endregion

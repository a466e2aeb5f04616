/*
 * Sort key made of a name, direction and target. Because ASC and CUSTOMER are both zero, a default
 * ReverserInfo sorts ascending with a null name.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 排序ReverserInfo
    /// </summary>
    public struct ReverserInfo
    {
        public enum Direction
        {
            ASC,
            DESC
        }

        public enum Target
        {
            CUSTOMER = 0,
            FORM = 1,
            FIELD = 2,
            SERVER = 3
        }
        public string name;
        public Direction direction;
        public Target target;
    }
}

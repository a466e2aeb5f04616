/*
 * Generic contract that pairs a data source of type T with a key column name.
 */
namespace Alnonex.Framework.EvviTor
{
    public interface IDataSource<T>
    {
        T DataSource { get; set; }
        string KeyName { get; set; }
    }
}

namespace Alnonex.Framework.Communication
{
    /// <summary>
    /// The client's factory of data handlers: each factory creates its handlers once and then
    /// returns the same ones.
    /// </summary>
    public class DBFactory : IDBFactory
    {
        public IIdentity Identity { get; set; }
    }
}

namespace Alnonex.Framework.Communication
{
    /// <summary>
    /// The client's factory of data handlers: each factory creates its handlers once and then
    /// returns the same ones.
    /// </summary>
    public class DBFactory : IDBFactory
    {
        private readonly object sync = new object();
        private IT2DataHandler t2;

        public IIdentity Identity { get; set; }

        public IT2DataHandler GetT2Data()
        {
            lock (sync)
            {
                if (t2 == null)
                    t2 = new T2DataHandler();
                return t2;
            }
        }
    }
}

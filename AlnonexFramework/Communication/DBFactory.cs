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
        private IH5Adapter h5;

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

        public IH5Adapter GetH5Data()
        {
            lock (sync)
            {
                if (h5 == null)
                    h5 = new h5sdkAdapter.H5Adapter();
                return h5;
            }
        }
    }
}

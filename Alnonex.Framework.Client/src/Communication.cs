/*
 * Implements ICommunication by creating one DBFactory at construction and returning that same
 * instance on every property read.
 */
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Client
{
    public class Communication : ICommunication
    {
        IDBFactory factory = null;

        public Communication()
        {
            factory = new DBFactory();
        }

        #region ICommunication 成员
        public IDBFactory DBFactory
        {
            get { return factory; }
        }
        #endregion
    }
}

namespace Alnonex.Framework.Communication
{
    /// <summary>The communication service that the client registers: gives the factory of its data handlers.</summary>
    public interface ICommunication
    {
        IDBFactory DBFactory { get; }
    }

    /// <summary>Factory of the data handlers (trading, quotes) and the identity of the logged-in operator.</summary>
    public interface IDBFactory
    {
        /// <summary>The logged-in operator, or null; the login sets it.</summary>
        IIdentity Identity { get; set; }

        /// <summary>The trading (T2) data handler of this factory.</summary>
        IT2DataHandler GetT2Data();

        /// <summary>The quote (H5) adapter of this factory.</summary>
        IH5Adapter GetH5Data();
    }

    /// <summary>Identity of an operator.</summary>
    public interface IIdentity
    {
        /// <summary>The operator's code.</summary>
        string OperCode { get; }
    }

    /// <summary>Identity of an operator, as the client fills it.</summary>
    public class GenericIdentity : IIdentity
    {
        public string OperCode { get; set; }
    }
}

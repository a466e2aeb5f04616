// Stand-in for the T2 trading SDK (the vendor's .NET wrapper of its T2/ESB client library, which
// can't be had here): the small types its callers use. The server behind it is TradingServer.cs.
using System;
using System.Collections.Generic;
using System.Data;

namespace Alnonex.Framework.Communication
{
    /// <summary>Answer of an asynchronous request: the answer message and its table (null when none came).</summary>
    public delegate void OnReceivedDataTableDelegate(IT2ESBMessage esbmsg, DataTable dt);

    /// <summary>Raised once the connection is open and the client is registered with the server.</summary>
    public delegate void OnRegisterEventHandler(object sender, EventArgs e);

    /// <summary>Raised for each server of the list that can't be reached.</summary>
    public delegate int OnConnectErrorEventHandler(IT2DataHandler sender, ConnectErrorEventArgs e);

    /// <summary>Raised when the update server has sent the list of files newer than the client's.</summary>
    public delegate void OnRecvFileListEventHandler(object sender, List<T2UpdateFileInfo> filelist);

    /// <summary>Route of a message (the first argument of GetT2Esbmsg).</summary>
    public enum EnumT2
    {
        Normal = 0
    }

    public class ConnectErrorEventArgs : EventArgs
    {
        public ConnectErrorEventArgs(string serverAddress, int errorNo, string errorInfo)
        {
            ServerAddress = serverAddress;
            ErrorNo = errorNo;
            ErrorInfo = errorInfo;
        }

        public string ServerAddress { get; private set; }
        public int ErrorNo { get; private set; }
        public string ErrorInfo { get; private set; }
    }

    /// <summary>A file the update server offers.</summary>
    public class T2UpdateFileInfo
    {
        public string FileName { get; set; }
        public long Size { get; set; }
        public DateTime FileTime { get; set; }
    }

    /// <summary>Error of a T2 call. Its text is the server's message alone.</summary>
    public class T2Exception : Exception
    {
        public T2Exception(int errorNo, string message) : base(message)
        {
            ErrorNo = errorNo;
        }

        public int ErrorNo { get; private set; }

        public string ToShortString()
        {
            return string.Format("{0}:{1}", ErrorNo, Message);
        }

        public override string ToString()
        {
            return Message;
        }
    }

    /// <summary>The connection could not be made or was lost.</summary>
    public class T2CommunicationException : T2Exception
    {
        public T2CommunicationException(int errorNo, string message) : base(errorNo, message) { }
    }

    /// <summary>The update service could not be used.</summary>
    public class T2FileUpdateException : T2Exception
    {
        public T2FileUpdateException(int errorNo, string message) : base(errorNo, message) { }
    }
}

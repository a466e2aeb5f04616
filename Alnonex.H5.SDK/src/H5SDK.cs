using System.Collections.Generic;
using h5sdkCSharp;

namespace Alnonex.H5.SDK
{
    /// <summary>Entry point of the H5 SDK: creates the SDK adapter that makes sessions.</summary>
    public static class H5SDK
    {
        /// <summary>
        /// Creates an SDK instance. The application key and secret, the two certificate arguments and
        /// the flag are the native SDK's start parameters; the quote servers named in the session
        /// options decide where the sessions connect.
        /// </summary>
        public static IH5SdkAdapter CreateH5SdkAdapter(string appKey, string appSecret, string certFile, string certPassword, bool enableLog)
        {
            return new H5SdkAdapter();
        }
    }

    public interface IH5SdkAdapter
    {
        ISessionOptions CreateSessionOptions();

        ISession CreateSession(ISessionOptions options);

        /// <summary>Every session created so far connects to its servers (answers come through its events).</summary>
        void StartAllSessions(bool wait);

        IVelocimetry CreateVelocimetry();
    }

    /// <summary>The server list of a session: index 0 first, then the others in order.</summary>
    public interface ISessionOptions
    {
        void SetServerIp(string ip, int index);

        void SetServerPort(ushort port, int index);
    }

    internal class H5SdkAdapter : IH5SdkAdapter
    {
        private readonly CH5Sdk sdk = new CH5Sdk();

        public ISessionOptions CreateSessionOptions()
        {
            return new SessionOptions();
        }

        public ISession CreateSession(ISessionOptions options)
        {
            return new Session(sdk, ((SessionOptions)options).Native);
        }

        public void StartAllSessions(bool wait)
        {
            sdk.StartAllSessions();
        }

        public IVelocimetry CreateVelocimetry()
        {
            return new Velocimetry();
        }
    }

    internal class SessionOptions : ISessionOptions
    {
        internal readonly CH5SessionOptions Native = new CH5SessionOptions();

        public void SetServerIp(string ip, int index)
        {
            Native.SetServerIp(ip, index);
        }

        public void SetServerPort(ushort port, int index)
        {
            Native.SetServerPort(port, index);
        }
    }
}

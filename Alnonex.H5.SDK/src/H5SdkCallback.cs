/*
 * Bridges the native SDK's callback interface to .NET events. Each overridden callback raises its
 * matching event only when a handler is subscribed, and otherwise does nothing. The native session
 * argument is dropped, and subscribers get the Session object supplied at construction instead.
 */
namespace Alnonex.H5.SDK
{
    using h5sdkCSharp;

    internal class H5SdkCallback : CH5ISdkCallbackInterface
    {
        public event OnConnectEventHandler OnConnectEvent;
        public event OnSdkLoginEventHandler OnSdkLoginEvent;
        public event OnReceivedEventHandler OnReceivedEvent;
        public event OnCloseEventHandler OnCloseEvent;
        public event OnErrorEventHandler OnErrorEvent;
        public event OnCoreEventHandler OnCoreEvent;

        /// <summary>
        /// Set once by the constructor and passed as the session argument of every raised event.
        /// </summary>
        private Session _ownerSession;

        internal H5SdkCallback(Session owner)
        {
            _ownerSession = owner;
        }

        public override void OnConnect(CH5Session mgrSession, string peerIp, int peerPort, string localIp, int localPort)
        {
            if (OnConnectEvent != null)
            {
                OnConnectEvent(_ownerSession, peerIp, peerPort, localIp, localPort);
            }
        }

        public override void OnSdkLogin(CH5Session mgrSession)
        {
            if (OnSdkLoginEvent != null)
            {
                OnSdkLoginEvent(_ownerSession);
            }
        }

        public override void OnReceived(CH5Session mgrSession, CH5IHsCommMessage mgrResponse)
        {
            if (OnReceivedEvent != null)
            {
                // The native message is wrapped only when someone listens. The wrapper is disposed
                // right after the handlers return, so handlers must not keep it for later use.
                HsCommMessage rsp = new HsCommMessage(mgrResponse);
                OnReceivedEvent(_ownerSession, rsp);
                rsp.Dispose();
            }
        }

        public override void OnClose(CH5Session mgrSession, int reason)
        {
            if (OnCloseEvent != null)
            {
                // The reason code is forwarded unchanged as an int, without translation.
                OnCloseEvent(_ownerSession, reason);
            }
        }

        public override void OnError(CH5Session mgrSession, int errorNo)
        {
            if (OnErrorEvent != null)
            {
                OnErrorEvent(_ownerSession, errorNo);
            }
        }

        public override void OnCore(CH5Session mgrSession)
        {
            if (OnCoreEvent != null)
            {
                OnCoreEvent(_ownerSession);
            }
        }
    }
}

using System.Collections.Generic;
using System.Threading;
using h5sdkCSharp;

namespace Alnonex.H5.SDK
{
    /// <summary>A quote station to speed-test: address, port and the application's own data (its name).</summary>
    public class Endpoint
    {
        public string IP { get; set; }

        public ushort Port { get; set; }

        public byte[] UserData { get; set; }
    }

    /// <summary>Why a station failed the speed test.</summary>
    public enum VelocimetryErrorNo
    {
        Timeout = 1
    }

    public delegate int OnVelocimetrySucceedEventHandler(Endpoint endpoint, int delay, int load);

    public delegate int OnVelocimetryFailEventHandler(Endpoint endpoint, VelocimetryErrorNo errorNo);

    public delegate int OnVelocimetryCompleteEventHandler();

    /// <summary>Speed test of quote stations: each answers with its delay and load, or fails; then Complete.</summary>
    public interface IVelocimetry
    {
        event OnVelocimetrySucceedEventHandler OnSucceedEvent;
        event OnVelocimetryFailEventHandler OnFailEvent;
        event OnVelocimetryCompleteEventHandler OnCompleteEvent;

        /// <summary>Tests the stations on the SDK's thread, each within timeout milliseconds.</summary>
        void Start(List<Endpoint> endpoints, int timeout);
    }

    internal class Velocimetry : IVelocimetry
    {
        public event OnVelocimetrySucceedEventHandler OnSucceedEvent;
        public event OnVelocimetryFailEventHandler OnFailEvent;
        public event OnVelocimetryCompleteEventHandler OnCompleteEvent;

        public void Start(List<Endpoint> endpoints, int timeout)
        {
            List<Endpoint> list = new List<Endpoint>(endpoints);
            Thread thread = new Thread(() =>
            {
                foreach (Endpoint endpoint in list)
                {
                    int delay, load;
                    if (CH5Velocimetry.Probe(endpoint.IP, endpoint.Port, timeout, out delay, out load))
                    {
                        if (OnSucceedEvent != null) OnSucceedEvent(endpoint, delay, load);
                    }
                    else if (OnFailEvent != null)
                    {
                        OnFailEvent(endpoint, VelocimetryErrorNo.Timeout);
                    }
                }
                if (OnCompleteEvent != null) OnCompleteEvent();
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}

// Stand-in for the measurement-server control (BMCSADXClass) and the servers it reaches, which are
// COM objects that Linux can't have. Its events run through the project's own event provider and
// sink helper, joined as the runtime joins them for BMCSADXClass. Sign-in isn't rebuilt: any user
// and password pass.
namespace LIBADX.Stubs {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class BMCSADXStub : BMCSADX, IConnectionPointContainer, IDisposable
    {
        /// <summary>The error code that OnServerError reports for a server it doesn't know.</summary>
        public const int UnknownServerError = 1;

        private readonly (int Type, int Id)[] servers;
        private readonly ConnectionPoint connectionPoint = new ConnectionPoint();
        private object provider;

        public BMCSADXStub(params (int Type, int Id)[] servers)
        {
            this.servers = servers;
        }

        private _DBMCSADXEvents_Event Events
        {
            get
            {
                if (provider == null)
                {
                    Type providerType = typeof(_DBMCSADXEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                    provider = Activator.CreateInstance(providerType, this);
                }
                return (_DBMCSADXEvents_Event)provider;
            }
        }

        public event _DBMCSADXEvents_OnServerErrorEventHandler OnServerError
        {
            add { Events.OnServerError += value; }
            remove { Events.OnServerError -= value; }
        }

        public event _DBMCSADXEvents_OnDeviceStateChangedEventHandler OnDeviceStateChanged
        {
            add { Events.OnDeviceStateChanged += value; }
            remove { Events.OnDeviceStateChanged -= value; }
        }

        public event _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler OnDeviceSettingsChanged
        {
            add { Events.OnDeviceSettingsChanged += value; }
            remove { Events.OnDeviceSettingsChanged -= value; }
        }

        public event _DBMCSADXEvents_OnScanStateEventHandler OnScanState
        {
            add { Events.OnScanState += value; }
            remove { Events.OnScanState -= value; }
        }

        public int CountServers(int serverType)
        {
            return servers.Count(server => server.Type == serverType);
        }

        public object AccessServer(int serverType, int serverID, string userName, string password)
        {
            if (!servers.Contains((serverType, serverID)))
            {
                Raise(sink => sink.OnServerError(UnknownServerError, serverID));
                return null;
            }
            Raise(sink => sink.OnDeviceStateChanged());
            return new ServerConnection(serverType, serverID);
        }

        public object CreateFileObject()
        {
            return new NvxFileStub();
        }

        public void AboutBox()
        {
            Console.WriteLine("BMCSADX measurement-server stand-in");
        }

        /// <summary>Plays the device: its settings changed.</summary>
        public void PlaySettingsChange()
        {
            Raise(sink => sink.OnDeviceSettingsChanged());
        }

        /// <summary>Plays the device: its scan reached the given state.</summary>
        public void PlayScanState(NvxScanState state, int value)
        {
            Raise(sink => sink.OnScanState(state, value));
        }

        public void Dispose()
        {
            (provider as IDisposable)?.Dispose();
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // No enumerator is given here, where a COM connection-point container returns one over
            // its connection points.
            ppEnum = null;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // An unknown interface gives null here with no error, where COM returns
            // CONNECT_E_NOCONNECTION.
            ppCP = riid == typeof(_DBMCSADXEvents).GUID ? connectionPoint : null;
        }

        private void Raise(Action<_DBMCSADXEvents> call)
        {
            foreach (object sink in connectionPoint.Sinks.Values.ToList())
                call((_DBMCSADXEvents)sink);
        }

        private sealed class ConnectionPoint : IConnectionPoint
        {
            internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private int lastCookie;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                // Any sink object is stored without a check, where COM queries the sink for the
                // event interface and fails with CONNECT_E_CANNOTCONNECT.
                pdwCookie = ++lastCookie;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_DBMCSADXEvents).GUID;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                // This gives null, where a COM connection point returns the container it belongs
                // to.
                ppCPC = null;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                ppEnum = null;
            }
        }
    }

    /// <summary>The connection that AccessServer returns for a known server.</summary>
    public sealed record ServerConnection(int ServerType, int ServerId);
}

// Stand-in for the decoder's COM server with the decoder behind it, as a caller of
// `new BelteDexConnector()` would get it on Windows. These machines have no COM, so this class
// answers IBelteDexConnector itself and delivers events through its own connection point to the
// library's _IBelteDexConnectorEvents_EventProvider. Pass, Prewarn and Unplug play the decoder.
namespace velmeRix {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// A decoder on one port, with the beacons its boxes report.
    /// </summary>
    public sealed class BelteDexDecoderStandIn : BelteDexConnector, IConnectionPointContainer, IConnectionPoint, IDisposable {
        
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        
        private readonly byte port;
        private readonly BelteDexBeacon[] beacons;
        private readonly Queue<BelteDexPassing> passings = new Queue<BelteDexPassing>();
        private readonly SortedDictionary<int, _IBelteDexConnectorEvents> sinks = new SortedDictionary<int, _IBelteDexConnectorEvents>();
        private readonly _IBelteDexConnectorEvents_Event provider;
        private int nextCookie = 1;
        private int passingNo;
        private bool connected;
        private BelteDexFailures lastError;
        private string lastMessage = "";
        private string lastFacility = "";
        
        /// <summary>
        /// Makes the event provider the way the runtime does: the type that the ComEventInterface
        /// attribute names, constructed with this object as its connection point container.
        /// </summary>
        public BelteDexDecoderStandIn(byte port, params BelteDexBeacon[] beacons) {
            this.port = port;
            this.beacons = beacons;
            var attribute = typeof(_IBelteDexConnectorEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
            this.provider = (_IBelteDexConnectorEvents_Event)Activator.CreateInstance(attribute.EventProvider, new object[] { this });
        }
        
        /// <summary>
        /// Queues a passing and raises NewPassing.
        /// </summary>
        public void Pass(string transponderCode) {
            if (!this.connected) {
                return;
            }
            this.passingNo = this.passingNo + 1;
            this.passings.Enqueue(new BelteDexPassing {
                PassingNo = this.passingNo,
                TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                TransponderCode = transponderCode
            });
            this.Raise(sink => sink.NewPassing());
        }
        
        public void Prewarn(string transponderCode) {
            if (this.connected) {
                this.Raise(sink => sink.NewPrewarn(transponderCode));
            }
        }
        
        /// <summary>
        /// Ends the connection as a pulled cable would, and raises ConnectionBroken.
        /// </summary>
        public void Unplug() {
            if (this.connected) {
                this.connected = false;
                this.Raise(sink => sink.ConnectionBroken());
            }
        }
        
        public bool IsConnected() {
            this.Record(nameof(IsConnected), BelteDexFailures.E_success, "");
            return this.connected;
        }
        
        public bool ResetPassings() {
            this.passings.Clear();
            return this.Record(nameof(ResetPassings), BelteDexFailures.E_success, "");
        }
        
        public bool RestartDecoder() {
            this.passings.Clear();
            this.passingNo = 0;
            return this.Record(nameof(RestartDecoder), BelteDexFailures.E_success, "");
        }
        
        public BelteDexPassing GetNextPassing() {
            if (this.passings.Count == 0) {
                this.Record(nameof(GetNextPassing), BelteDexFailures.E_passing_buffer_empty, "The passing buffer is empty");
                return new BelteDexPassing();
            }
            this.Record(nameof(GetNextPassing), BelteDexFailures.E_success, "");
            return this.passings.Dequeue();
        }
        
        public bool Connect(byte PortNumber) {
            if (PortNumber != this.port) {
                return this.Record(nameof(Connect), BelteDexFailures.E_parameter_invalid_range, "No decoder on port " + PortNumber);
            }
            this.connected = true;
            return this.Record(nameof(Connect), BelteDexFailures.E_success, "");
        }
        
        public void Disconnect() {
            this.connected = false;
            this.Record(nameof(Disconnect), BelteDexFailures.E_success, "");
        }
        
        public bool GetLastError(out int ErrorCode, out string ErrorString, out string Facility) {
            ErrorCode = (int)this.lastError;
            ErrorString = this.lastMessage;
            Facility = this.lastFacility;
            return true;
        }
        
        public BelteDexBeacon GetBeacon(byte BeaconNumber) {
            if (BeaconNumber >= this.beacons.Length) {
                this.Record(nameof(GetBeacon), BelteDexFailures.E_parameter_invalid_range, "No beacon " + BeaconNumber);
                return new BelteDexBeacon();
            }
            this.Record(nameof(GetBeacon), BelteDexFailures.E_success, "");
            return this.beacons[BeaconNumber];
        }
        
        public event _IBelteDexConnectorEvents_NewPassingEventHandler NewPassing {
            add { this.provider.NewPassing += value; }
            remove { this.provider.NewPassing -= value; }
        }
        
        public event _IBelteDexConnectorEvents_NewPrewarnEventHandler NewPrewarn {
            add { this.provider.NewPrewarn += value; }
            remove { this.provider.NewPrewarn -= value; }
        }
        
        public event _IBelteDexConnectorEvents_ConnectionBrokenEventHandler ConnectionBroken {
            add { this.provider.ConnectionBroken += value; }
            remove { this.provider.ConnectionBroken -= value; }
        }
        
        public event _IBelteDexConnectorEvents_ErrorOccuredEventHandler ErrorOccured {
            add { this.provider.ErrorOccured += value; }
            remove { this.provider.ErrorOccured -= value; }
        }
        
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            if (riid != typeof(_IBelteDexConnectorEvents).GUID) {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }
        
        public void Advise(object pUnkSink, out int pdwCookie) {
            pdwCookie = this.nextCookie;
            this.nextCookie = this.nextCookie + 1;
            // The sink is cast directly, so a sink without the interface throws
            // InvalidCastException in this stub, whereas a COM connection point returns
            // CONNECT_E_CANNOTCONNECT.
            this.sinks.Add(pdwCookie, (_IBelteDexConnectorEvents)pUnkSink);
        }
        
        /// <summary>
        /// An unknown cookie is silently ignored in this stub, whereas a COM connection point
        /// returns CONNECT_E_NOCONNECTION for it.
        /// </summary>
        public void Unadvise(int dwCookie) {
            this.sinks.Remove(dwCookie);
        }
        
        public void Dispose() {
            ((IDisposable)this.provider).Dispose();
        }
        
        /// <summary>
        /// This method and the three after it throw NotImplementedException in this stub, whereas a
        /// COM connection point returns its enumerators, its interface ID and its container.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) {
            throw new NotImplementedException();
        }
        
        public void GetConnectionInterface(out Guid pIID) {
            throw new NotImplementedException();
        }
        
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) {
            throw new NotImplementedException();
        }
        
        public void EnumConnections(out IEnumConnections ppEnum) {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Keeps the call's result for GetLastError; a failure also raises ErrorOccured.
        /// </summary>
        private bool Record(string member, BelteDexFailures code, string message) {
            this.lastError = code;
            this.lastMessage = message;
            this.lastFacility = member;
            if (code != BelteDexFailures.E_success) {
                this.Raise(sink => sink.ErrorOccured());
            }
            return code == BelteDexFailures.E_success;
        }
        
        /// <summary>
        /// Sends an event to every advised sink. The list is copied first, since a handler may
        /// add or remove handlers.
        /// </summary>
        private void Raise(Action<_IBelteDexConnectorEvents> call) {
            foreach (var sink in new List<_IBelteDexConnectorEvents>(this.sinks.Values)) {
                call(sink);
            }
        }
    }
}

namespace velmeRix {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The coclass interface: `new BelteDexConnector()` creates a BelteDexConnectorClass, and its
    /// members are those of IBelteDexConnector and the events of _IBelteDexConnectorEvents_Event.
    /// </summary>
    [ComImport()]
    [Guid("C9AEAE28-CA06-4FD2-90CE-526385A343EE")]
    [CoClass(typeof(BelteDexConnectorClass))]
    public interface BelteDexConnector : IBelteDexConnector, _IBelteDexConnectorEvents_Event {
    }
}

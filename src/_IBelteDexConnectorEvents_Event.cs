namespace velmeRix {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The .NET events of _IBelteDexConnectorEvents. The runtime finds the provider that joins them
    /// to the decoder's connection point through the ComEventInterface attribute.
    /// </summary>
    [ComEventInterface(typeof(_IBelteDexConnectorEvents), typeof(_IBelteDexConnectorEvents_EventProvider))]
    public interface _IBelteDexConnectorEvents_Event {
        
        event _IBelteDexConnectorEvents_NewPassingEventHandler NewPassing;
        
        event _IBelteDexConnectorEvents_NewPrewarnEventHandler NewPrewarn;
        
        event _IBelteDexConnectorEvents_ConnectionBrokenEventHandler ConnectionBroken;
        
        event _IBelteDexConnectorEvents_ErrorOccuredEventHandler ErrorOccured;
    }
}

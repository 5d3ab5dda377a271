/*
 * Lets managed handlers subscribe to four events of a COM object through its connection point,
 * with one sink object per add_ call. The constructor only keeps the container. The connection
 * point and sink list are fetched lazily by Init on the first add_ call, which is why each add_
 * method checks m_ConnectionPoint first. Each add_ advises a new
 * _IBelteDexConnectorEvents_SinkHelper that holds one delegate, then stores it. Each remove_ finds
 * the first sink whose matching delegate equals the handler and unadvises it by its cookie; if it
 * was the only sink, it releases the connection point and drops the list so the next add_ starts
 * over. Every add_ and remove_ method works under lock(this).
 */
namespace velmeRix {
    internal sealed partial class _IBelteDexConnectorEvents_EventProvider : _IBelteDexConnectorEvents_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor. Init reads it again whenever the connection point has to be
        /// looked up anew.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sinks for all four events together, in the order they were added. It is null
        /// before the first add_ and again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected, and the add_ methods use that to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only under the lock when m_ConnectionPoint is null. Creating a new list here is
        /// what restores state after the last removal nulled both fields.
        /// </summary>
        private void Init() {
            System.Guid eventsInterfaceId = typeof(_IBelteDexConnectorEvents).GUID;
            // FindConnectionPoint takes the interface GUID by ref, hence the local copy.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call creates its own sink. Adding the same handler twice advises two sinks, so the
        /// handler runs twice per event, and one remove detaches only one of them.
        /// </summary>
        public void add_NewPassing(_IBelteDexConnectorEvents_NewPassingEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // The sink carries only the NewPassing delegate; its other delegate fields stay
                // null, and that is how the other remove_ methods skip it.
                _IBelteDexConnectorEvents_SinkHelper eventSink = new _IBelteDexConnectorEvents_SinkHelper();
                // Advise runs before the sink is stored. If it throws, the list is left as it was.
                // The cookie is what Unadvise needs later to detach this sink.
                this.m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_NewPassingDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
        }
        
        /// <summary>
        /// Scans from the front and removes only the first sink whose NewPassing delegate equals
        /// the handler. A handler that was never added, or a null list, leaves everything
        /// unchanged.
        /// </summary>
        public void remove_NewPassing(_IBelteDexConnectorEvents_NewPassingEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    // count is read before removal. The break right after RemoveAt keeps the loop
                    // from indexing past the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < count)) {
                        do {
                            _IBelteDexConnectorEvents_SinkHelper helper = ((_IBelteDexConnectorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((helper.m_NewPassingDelegate != null) 
                                        && (helper.m_NewPassingDelegate.Equals(handler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie returned by Advise for this sink tells the source
                                // which advise to cancel.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before removal, so count <= 1 means the list
                                // has just become empty. For example, with one sink (count 1) the
                                // connection point is released and both fields nulled. With two
                                // sinks (count 2) nothing is released.
                                if ((count <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as add_NewPassing, storing the handler in the sink's NewPrewarn slot.
        /// </summary>
        public void add_NewPrewarn(_IBelteDexConnectorEvents_NewPrewarnEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBelteDexConnectorEvents_SinkHelper eventSink = new _IBelteDexConnectorEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_NewPrewarnDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
        }
        
        /// <summary>
        /// Same scan as remove_NewPassing, matching only sinks whose NewPrewarn delegate is set.
        /// </summary>
        public void remove_NewPrewarn(_IBelteDexConnectorEvents_NewPrewarnEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < count)) {
                        do {
                            _IBelteDexConnectorEvents_SinkHelper helper = ((_IBelteDexConnectorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((helper.m_NewPrewarnDelegate != null) 
                                        && (helper.m_NewPrewarnDelegate.Equals(handler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as add_NewPassing, storing the handler in the sink's ConnectionBroken slot.
        /// </summary>
        public void add_ConnectionBroken(_IBelteDexConnectorEvents_ConnectionBrokenEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBelteDexConnectorEvents_SinkHelper eventSink = new _IBelteDexConnectorEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_ConnectionBrokenDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
        }
        
        /// <summary>
        /// Same scan as remove_NewPassing, matching only sinks whose ConnectionBroken delegate is
        /// set. Releasing the connection point still depends on the total sink count across all
        /// events.
        /// </summary>
        public void remove_ConnectionBroken(_IBelteDexConnectorEvents_ConnectionBrokenEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < count)) {
                        do {
                            _IBelteDexConnectorEvents_SinkHelper helper = ((_IBelteDexConnectorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((helper.m_ConnectionBrokenDelegate != null) 
                                        && (helper.m_ConnectionBrokenDelegate.Equals(handler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as add_NewPassing, storing the handler in the sink's ErrorOccured slot.
        /// </summary>
        public void add_ErrorOccured(_IBelteDexConnectorEvents_ErrorOccuredEventHandler handler) {
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IBelteDexConnectorEvents_SinkHelper eventSink = new _IBelteDexConnectorEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_ErrorOccuredDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
        }
        
        /// <summary>
        /// Same scan as remove_NewPassing, matching only sinks whose ErrorOccured delegate is set.
        /// </summary>
        public void remove_ErrorOccured(_IBelteDexConnectorEvents_ErrorOccuredEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < count)) {
                        do {
                            _IBelteDexConnectorEvents_SinkHelper helper = ((_IBelteDexConnectorEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((helper.m_ErrorOccuredDelegate != null) 
                                        && (helper.m_ErrorOccuredDelegate.Equals(handler)))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object is not an IConnectionPointContainer.
        /// Nothing is asked of the COM object until the first add_.
        /// </summary>
        public _IBelteDexConnectorEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Uses reflection to invoke the non-public instance method named Finalize on this object,
        /// then tells the garbage collector not to finalize it again.
        /// </summary>
        public void Dispose() {
            typeof(_IBelteDexConnectorEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace velmeRix {
    internal sealed partial class _IBelteDexConnectorEvents_EventProvider {
        
        /// <summary>
        /// The events of _IBelteDexConnectorEvents_Event. Each accessor hands its handler to the
        /// add or remove method of the same name.
        /// </summary>
        event _IBelteDexConnectorEvents_NewPassingEventHandler _IBelteDexConnectorEvents_Event.NewPassing {
            add { this.add_NewPassing(value); }
            remove { this.remove_NewPassing(value); }
        }
        
        event _IBelteDexConnectorEvents_NewPrewarnEventHandler _IBelteDexConnectorEvents_Event.NewPrewarn {
            add { this.add_NewPrewarn(value); }
            remove { this.remove_NewPrewarn(value); }
        }
        
        event _IBelteDexConnectorEvents_ConnectionBrokenEventHandler _IBelteDexConnectorEvents_Event.ConnectionBroken {
            add { this.add_ConnectionBroken(value); }
            remove { this.remove_ConnectionBroken(value); }
        }
        
        event _IBelteDexConnectorEvents_ErrorOccuredEventHandler _IBelteDexConnectorEvents_Event.ErrorOccured {
            add { this.add_ErrorOccured(value); }
            remove { this.remove_ErrorOccured(value); }
        }
        
        /// <summary>
        /// Unadvises every sink still in the list and releases the connection point. Dispose calls
        /// it, and so does the finalizer thread, so no exception leaves it.
        /// </summary>
        ~_IBelteDexConnectorEvents_EventProvider() {
            lock(this) {
                try {
                    if ((this.m_ConnectionPoint != null)) {
                        foreach (_IBelteDexConnectorEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                catch (System.Exception) {
                }
            }
        }
    }
}

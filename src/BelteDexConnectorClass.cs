/*
 * Declares a COM-imported connector class and the dispatch interface through which its events come
 * back to managed code. The class's methods have no managed body: the runtime routes each call to
 * the COM object by its DispId. For events, a sealed sink class implements the source interface
 * and forwards each incoming call to a matching public delegate field, but only if that field has
 * been set. The sink's four delegate fields and its cookie field are the only state it holds.
 */
namespace velmeRix {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    
    
    /// <summary>
    ///BelteDexConnectorClass 的 COM 源接口
    ///</summary>
    [ComImport()]
    [Guid("7A0E49BA-20D7-4ACD-B00C-CDCD661BDCEA")]
    [DefaultMember("NewPassing")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IBelteDexConnectorEvents {
        
        /// <summary>
        /// DispId 0 is the IDispatch default value member, so it agrees with the DefaultMember
        /// attribute on the interface; this event carries no arguments.
        /// </summary>
        [DispId(0)]
        void NewPassing();
        
        /// <summary>
        ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“NewPrewarn(BSTR TransponderCode)”
        ///成员。
        ///</summary>
        [DispId(1)]
        void NewPrewarn([MarshalAs(UnmanagedType.BStr), In()] string TransponderCode);
        
        /// <summary>
        /// ConnectionBroken has no arguments, so a handler learns only that the event fired and
        /// gets no reason.
        /// </summary>
        [DispId(2)]
        void ConnectionBroken();
        
        /// <summary>
        ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“ErrorOccured()”协作类成员。
        ///</summary>
        [DispId(3)]
        void ErrorOccured();
    }
    
    /// <summary>
    ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“NewPrewarn(BSTR TransponderCode)”协作类成员。
    ///</summary>
    [ComVisible(false)]
    public delegate void _IBelteDexConnectorEvents_NewPrewarnEventHandler(
        [MarshalAs(UnmanagedType.BStr), In()] string TransponderCode
    );
    
    /// <summary>
    ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“NewPassing()”协作类成员。
    ///</summary>
    [ComVisible(false)]
    public delegate void _IBelteDexConnectorEvents_NewPassingEventHandler();
    
    /// <summary>
    ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“ErrorOccured()”协作类成员。
    ///</summary>
    [ComVisible(false)]
    public delegate void _IBelteDexConnectorEvents_ErrorOccuredEventHandler();
    
    /// <summary>
    ///对应 COM 源接口方法“IBelteDexConnectorEvents”的“ConnectionBroken()”协作类成员。
    ///</summary>
    [ComVisible(false)]
    public delegate void _IBelteDexConnectorEvents_ConnectionBrokenEventHandler();
    
    /// <summary>
    ///_IBelteDexConnectorEvents_SinkHelper
    ///</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IBelteDexConnectorEvents_SinkHelper : _IBelteDexConnectorEvents {
        
        /// <summary>
        /// Each delegate field is public and may be null; a null field means the matching COM event
        /// is received and then discarded.
        /// </summary>
        public _IBelteDexConnectorEvents_NewPassingEventHandler m_NewPassingDelegate;
        
        /// <summary>
        ///使用为协作类“NewPrewarn”定义的“_IBelteDexConnectorEvents_NewPrewarnEventHandler”作为委
        ///托。
        ///</summary>
        public _IBelteDexConnectorEvents_NewPrewarnEventHandler m_NewPrewarnDelegate;
        
        /// <summary>
        ///使用为协作类“ConnectionBroken”定义的“_IBelteDexConnectorEvents_ConnectionBrokenEventHan
        ///dler”作为委托。
        ///</summary>
        public _IBelteDexConnectorEvents_ConnectionBrokenEventHandler m_ConnectionBrokenDelegate;
        
        /// <summary>
        ///使用为协作类“ErrorOccured”定义的“_IBelteDexConnectorEvents_ErrorOccuredEventHandler”作为
        ///委托。
        ///</summary>
        public _IBelteDexConnectorEvents_ErrorOccuredEventHandler m_ErrorOccuredDelegate;
        
        /// <summary>
        /// The constructor sets the cookie to 0, and it is kept on the sink next to the delegates.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each forwarding method checks its delegate for null before invoking it. With no handler
        /// attached, the COM call returns quietly instead of throwing a NullReferenceException back
        /// across the COM boundary.
        /// </summary>
        public void NewPassing() {
            if ((this.m_NewPassingDelegate != null)) {
                this.m_NewPassingDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The transponder code arrives as a BSTR marshaled to a string and is handed to the
        /// delegate unchanged.
        /// </summary>
        public void NewPrewarn(string TransponderCode) {
            if ((this.m_NewPrewarnDelegate != null)) {
                this.m_NewPrewarnDelegate(TransponderCode);
                return;
            }
        }
        
        public void ConnectionBroken() {
            if ((this.m_ConnectionBrokenDelegate != null)) {
                this.m_ConnectionBrokenDelegate();
                return;
            }
        }
        
        public void ErrorOccured() {
            if ((this.m_ErrorOccuredDelegate != null)) {
                this.m_ErrorOccuredDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create a sink. It
        /// starts with every delegate null, so every event is dropped until a field is assigned.
        /// </summary>
        internal _IBelteDexConnectorEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_NewPassingDelegate = null;
            this.m_NewPrewarnDelegate = null;
            this.m_ConnectionBrokenDelegate = null;
            this.m_ErrorOccuredDelegate = null;
        }
    }
    
    /// <summary>
    /// The source-interface string is double-NUL terminated, and it ties this class's events to
    /// _IBelteDexConnectorEvents.
    /// </summary>
    [ComImport()]
    [Guid("806DB766-1EBB-4BF7-9F3B-C566144095FE")]
    [ComSourceInterfaces("velmeRix._IBelteDexConnectorEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class BelteDexConnectorClass : IBelteDexConnector, BelteDexConnector, _IBelteDexConnectorEvents_Event {
        
        /// <summary>
        /// The extern InternalCall members have no IL body; the runtime dispatches them to the COM
        /// object. Their DispIds line up one for one with those on IBelteDexConnector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743844)]
        public virtual extern bool IsConnected();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743845)]
        public virtual extern bool ResetPassings();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743846)]
        public virtual extern bool RestartDecoder();
        
        /// <summary>
        /// Returns a BelteDexPassing struct by value, so its layout must match the sequential, Pack
        /// = 4 definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743847)]
        public virtual extern BelteDexPassing GetNextPassing();
        
        /// <summary>
        /// The port number is a byte, so only values 0 to 255 can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743848)]
        public virtual extern bool Connect([In()] byte PortNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743849)]
        public virtual extern void Disconnect();
        
        /// <summary>
        /// Besides the bool result, it fills three out parameters: an int code and two strings
        /// marshaled from BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743850)]
        public virtual extern bool GetLastError(out int ErrorCode, [MarshalAs(UnmanagedType.BStr)] out string ErrorString, [MarshalAs(UnmanagedType.BStr)] out string Facility);
        
        /// <summary>
        /// The beacon number is a byte (0 to 255), and the result is a BelteDexBeacon struct copied
        /// back by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743853)]
        public virtual extern BelteDexBeacon GetBeacon([In()] byte BeaconNumber);
        
        /// <summary>
        /// The events have no managed body either. COM carries them to the event provider.
        /// </summary>
        public virtual extern event _IBelteDexConnectorEvents_NewPassingEventHandler NewPassing;
        
        /// <summary>
        /// This is the only event whose handler receives data: the transponder code string that the
        /// sink's NewPrewarn passes through.
        /// </summary>
        public virtual extern event _IBelteDexConnectorEvents_NewPrewarnEventHandler NewPrewarn;
        
        public virtual extern event _IBelteDexConnectorEvents_ConnectionBrokenEventHandler ConnectionBroken;
        
        public virtual extern event _IBelteDexConnectorEvents_ErrorOccuredEventHandler ErrorOccured;
    }
}

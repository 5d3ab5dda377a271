namespace velmeRix {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///IBelteDexConnector 的 COM 包装
    ///</summary>
    [ComConversionLoss()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("C9AEAE28-CA06-4FD2-90CE-526385A343EE")]
    [ComImport()]
    public interface IBelteDexConnector {
        
        /// <summary>
        /// The DispIds must be the same as those on BelteDexConnectorClass. A mismatch would send a
        /// late-bound call to the wrong member.
        /// </summary>
        [DispId(1610743844)]
        bool IsConnected();
        
        [DispId(1610743845)]
        bool ResetPassings();
        
        [DispId(1610743846)]
        bool RestartDecoder();
        
        [DispId(1610743847)]
        BelteDexPassing GetNextPassing();
        
        /// <summary>
        /// Connect and GetBeacon take their numbers as byte, with a range of 0 to 255.
        /// </summary>
        [DispId(1610743848)]
        bool Connect([In()] byte PortNumber);
        
        [DispId(1610743849)]
        void Disconnect();
        
        /// <summary>
        /// The two strings are marshalled as BSTR out values and are filled by the callee.
        /// </summary>
        [DispId(1610743850)]
        bool GetLastError(out int ErrorCode, [MarshalAs(UnmanagedType.BStr)] out string ErrorString, [MarshalAs(UnmanagedType.BStr)] out string Facility);
        
        [DispId(1610743853)]
        BelteDexBeacon GetBeacon([In()] byte BeaconNumber);
    }
}

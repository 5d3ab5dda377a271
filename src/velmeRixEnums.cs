/*
 * Defines the enums and the two sequential structs that the connector hands back as values:
 * passing records and beacon status. The structs use Pack = 4 and BStr string fields so that their
 * memory layout matches what the COM side writes. Several enums give their values explicitly, and
 * those numbers must be kept.
 */
using System.Runtime.InteropServices;

namespace velmeRix
{

    /// <summary>
    /// E_success is 0, and the other codes form a run from 0x0200 to 0x0202.
    /// </summary>
    public enum BelteDexFailures
    {
        E_success = 0x0000,
        E_protocol_set_time = 0x0200,
        E_parameter_invalid_range = 0x0201,
        E_passing_buffer_empty = 0x0202
    }

    /// <summary>
    /// These members have no explicit values, so they count up from zero: POWER_12V is 0 and
    /// POWER_BATT is 2.
    /// </summary>
    public enum BelteDexPowerSource{
        POWER_12V,
        POWER_USB,
        POWER_BATT
    }

    public enum BelteDexBatteryState {
        BATT_fault,
        BATT_charging_12V,
        BATT_charging_usb,
        BATT_notcharging,
        BATT_discharging,
        BATT_unknown
    }
    /// <summary>
    /// OMODE_Timing has no explicit value, so it follows OMODE_Scan=5 and becomes 6.
    /// </summary>
    public enum BelteDexOperationMode {
        OMODE_Scan=5,
        OMODE_Timing
    }

    public enum BelteDexTimingMode {
        TMODE_ActiveExtension,
        TMODE_StoreMode,
        TMODE_RepeatMode,
        TMODE_RepeatImpulseMode
    }
    public enum BelteDexLoopStatus {
        LOOP_OK,
        LOOP_FAULT,
        LOOP_UNDERPOWER,
        LOOP_OVERVOLTAGE
    }
    /// <summary>
    /// The fields are laid out in declaration order with alignment capped at 4 bytes. Reordering
    /// fields or changing a type shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct BelteDexBeacon {
        [MarshalAs(UnmanagedType.BStr)]
        public string DecoderID;
        public BelteDexLoopStatus LoopStatus;
        public BelteDexPowerSource PowerSource;
        public BelteDexTimingMode mode;
        public byte LoopID;
        public byte ChanId;
        public short LoopOnly;
        public byte LoopPower;
        public byte VoltageAndBattery;
        [MarshalAs(UnmanagedType.BStr)]
        public string TimeStamp;
        public byte NoisePeak;
        public byte NoiseAvg;
        public byte TransponderLQIavg;
        public byte TransponderRSSIavg;
        public byte BeaconLQI;
        public byte BeaconRSSI;
    }

    /// <summary>
    /// The values go up in steps of 10, from 10 to 40. None of them is 0, so
    /// default(BelteDexBoxType) matches no member.
    /// </summary>
    public enum BelteDexBoxType {
        BTYPE_ActiveExtension=10,
        BTYPE_LoopBox=20,
        BTYPE_ManagementBox=30,
        BTYPE_USBBox=40
    }
        
    /// <summary>
    /// The list starts at 1, so the default value 0 names no parameter.
    /// </summary>
    public enum BelteDexConfigParameterList {
	    CONFPARAM_pushPreWarn=1,
	    CONFPARAM_blinkBeepRepeatedPassing=2,
	    CONFPARAM_impulseInBeepOut=3,
	    CONFPARAM_noPowerShutdown=4
    }

    /// <summary>
    /// This struct follows the same sequential, Pack = 4 layout, so its field order and types must
    /// stay as they are for GetNextPassing to fill it correctly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct BelteDexPassing 
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string TimeStamp;
        [MarshalAs(UnmanagedType.BStr)]
        public string TransponderCode;
        public int BatteryVoltage;
        public byte ChannelID;
        public short isDeepSleepWakeup;
        public short isStoredModePassing;
        public short isStoredPassing;
	    public byte Hits;
        public byte LoopID;
        public int WakeupCounter;
        public byte noAckCounter;
        public byte noAccessCounter;
        public byte RSSI;
        public int Temperature;
        public byte RawStatus;
        public int PassingNo;
    }


}

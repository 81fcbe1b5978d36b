using System;

namespace SPCITrans
{
    #region Packet Type

    /// <summary>
    /// Every packet has a packet type byte which tells the external device
    /// how it should process the packet in terms of what type of processing is 
    /// required. See ATK-00209-0006.
    /// </summary>
    public enum PacketTypes: byte
    {
        /// <summary>
        /// Zero is kept for a type byte that has not been set or could not be read; real packet
        /// types start at 1.
        /// </summary>
        Unknown = 0,

        Event = 0x01,

        Handshake = 0x02,

        Action = 0x03,

        DataRequest = 0x04,

        Data = 0x05,

        Image = 0x06,

        Video = 0x07,

        /// <summary>
        /// Parameter Buffer Packet Type
        /// Only for ParamSend Opcode in the ParamBuffer Packet.
        /// </summary>
        ParamBuffer = 0x08,

        /// <summary>
        /// Session based command entry: the host asks for parameter values, answered with
        /// <see cref="ParamBuffer"/> packets.
        /// </summary>
        CommandEntry = 0x09,

        CapabilityRequest = DataRequest,
        StoragePlane = DataRequest,
        ActionCode = Action,
        Reply = Handshake,
    }

    #endregion


    #region Supported Baud Rates

    /// <summary>
    /// Each rate has its own bit, so several supported rates can be combined in one value and
    /// tested with a bitwise AND; None (zero) means no rate is set.
    /// </summary>
    [Flags]
    internal enum SupportedBaudRates
    {
        None = 0,
        Sbr600 = 0x0001,
        Sbr1200 = 0x0002,
        Sbr2400 = 0x0004,
        Sbr4800 = 0x0008,
        Sbr9600 = 0x0010,
        Sbr19200 = 0x0020,
        Sbr38400 = 0x0040,
        Sbr57600 = 0x0080,
        Sbr115200 = 0x0100,
        /// <summary>
        /// All sets exactly the nine rate bits Sbr600 through Sbr115200 (0x001 to 0x100), so a new
        /// rate bit must also be added to All.
        /// </summary>
        All = 0x01FF,
    }

    #endregion


    #region Handshake Definitions

    /// <summary>
    /// ACK - NACK Packet Opcodes
    /// </summary>
    internal enum HandshakeOpcodes : byte
    {
        Unknown = 0,

        /// <summary>
        /// SPCI Configuration Command Acknowledgement
        /// </summary>
        CmdAck = 0x01,

        /// <summary>
        /// SPCI Configuration Command Negative Acknowledgement
        /// </summary>
        CmdNak = 0x02,
    }

    /// <summary>
    /// ACK-NACK Packet NAK Reason
    /// </summary>
    internal enum NakReasonCodes
    {
        /// <summary>
        /// Checksum check error - Resend
        /// </summary>
        Resend = 0x1,

        /// <summary>
        /// Context field error (Packet type wrong)
        /// </summary>
        BadContext = 0x2,

        /// <summary>
        /// Inter-character timeout
        /// (no character received for 100msec)
        /// </summary>
        InterCharacterTimeout = 0x3,

        /// <summary>
        /// Inter-packet timeout (Timeout waiting for the
        /// ACK or NACK packet)
        /// </summary>
        InterPacketTimeout = 0x4,

        /// <summary>
        /// Incorrect RSN value in received packet
        /// </summary>
        Sequence = 0x5,

        /// <summary>
        /// Request denied
        /// </summary>
        Denied = 0x6,

        /// <summary>
        /// Request to cancel the SPCI action
        /// </summary>
        Cancel = 0x7,
    }

    #endregion


    #region Data Type Definitions.

    /// <summary>
    /// Header Types
    /// </summary>
    internal enum HeaderTypes : byte
    {
        Unknown = 0,

        /// <summary>
        /// Single Packet Header Type
        /// For <see cref="PacketTypes.Data"/> and <see cref="PacketTypes.Image"/>
        /// </summary>
        Single = 1,

        /// <summary>
        /// Multi Packet Header Type
        /// For <see cref="PacketTypes.Data"/> and <see cref="PacketTypes.Image"/>
        /// </summary>
        Multi = 2,
    }

    /// <summary>
    /// DATA Packet Opcodes
    /// </summary>
    internal enum DataOpcodes : byte
    {
        Unknown = 0,

        /// <summary>
        /// Reply sent to Data Request with Capability Opcode
        /// <see cref="DataRequestOpcodes"/>
        /// </summary>
        CapabilityReply = 0x01,

        DecodeData = 0x02,

        ReplyRevision = 0x03,
    }

    #endregion


    #region Data Request Type Definitions

    /// <summary>
    /// Data Request Packet Opcodes
    /// </summary>
    internal enum DataRequestOpcodes : byte
    {
        Unknown = 0,

        /// <summary>
        /// Request a Capability Reply
        /// </summary>
        ParamRequest = 0x01,

        RequestRevision = 0x02,
    }

    #endregion


    #region Parameter Buffer Type Definitions

    /// <summary>
    /// Packet Opcodes
    /// </summary>
    internal enum ParamBufferOpcodes : byte
    {
        Unknown = 0,

        ParamSend = 0x01,
    }

    #endregion


    #region CRC Type Definitions

    /// <summary>
    /// The ushort base keeps each start value within the 16 bits of the CRC register; Zeros,
    /// NonZero1 and NonZero2 are alternative start values for the same checksum.
    /// </summary>
    internal enum InitialCrcValue: ushort
    {
        Zeros = 0,

        /// <summary>
        /// Other Initial Value
        /// </summary>
        NonZero1 = 0xFFFF,

        NonZero2 = 0x1D0F,
    }

    #endregion //CRC Type Definitions


    #region Action Type Definitions

    /// <summary>
    /// Action Packet Opcodes
    /// </summary>
    public enum ActionOpcodes: byte
    {
        Unknown = 0,

        AimOff  = 0x01,
        AimOn   = 0x02,
        Beep    = 0x03,

        DownloadImage   = 0x04,

        LedOff  = 0x05,
        LedOn   = 0x06,

        FlashLoad   = 0x07,

        FlushQueue  = 0x08,

        ScanDisable = 0x09,
        ScanEnable  = 0x0A,

        /// <summary>
        /// <para/>Config Protocol - Load serial parameters from flash
        /// <para/>Interface Protocol - Sets the rest of the serial parameters
        /// </summary>
        SerialParam = 0x0B,

        Sleep   = 0x0C,

        /// <summary>
        /// Start SPCI Session
        /// </summary>
        StartSession    = 0x0D,

        /// <summary>
        /// Stop SPCI session
        /// </summary>
        StopSession     = 0x0E,

        /// <summary>
        /// Restore operation mode to value stored in flash
        /// </summary>
        OperationMode   = 0x0F,

        UploadImage = 0x10,

        /// <summary>
        /// Reset settings to last saved values
        /// </summary>
        SetDefaults = 0x11,

        /// <summary>
        /// Restore every setting to it's standard default value
        /// NOTE: This action is not available on all products.
        /// </summary>
        RestoreStandardDefaultParams = 0x12,

        /// <summary>
        /// Save the current settings as "custom default" settings
        /// which the <see cref="SetDefaults"/> action will restore.
        /// Settings will be saved to FLASH
        /// <para>NOTE: All defaults will be overwritten by this action.</para>
        /// </summary>
        SaveCurrentParamsAsCustomDefaults = 0x13,

        /// <summary>
        /// Action Reserved Code used for initiating spci interface
        /// </summary>
        InitSpciInterface = 0xFF,
    }

    #endregion //Action Type Definitions


    #region Device Open Errors

    /// <summary>
    /// Errors encountered while opening the com port device.
    /// </summary>
    public enum DeviceOpenStatus
    {
        /// <summary>
        /// Zero is success, so any nonzero value is one of the failure causes below.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The operation is not valid for the current state of the device
        /// </summary>
        InvalidOperation = 1,

        /// <summary>
        /// Access was denied: another process or threading using already using it.
        /// </summary>
        AccessDenied    = 2,

        /// <summary>
        /// Io exception occurred while opening device
        /// </summary>
        IOError = 3,

        /// <summary>
        /// One or more parameter needed for opening the device are not set properly
        /// </summary>
        InvalidParameter = 4,

        /// <summary>
        /// One or more parameters needed for opening the device are not within valid
        /// ranges.  Check settings such as: BaudRate, Parity, Stop Bits, DataBits, etc.
        /// </summary>
        ArgumentOutofRange = 5,

        /// <summary>
        /// An unknown exception occurred while opening device.
        /// </summary>
        UnknownError = 6,
    }

    #endregion //Device Open Errors


    #region Miscellaneous enumerations

    /// <summary>
    /// The values are the rates themselves in bits per second, so a member can be cast straight to
    /// an int rate.
    /// </summary>
    internal enum BaudRate
    {
        CBR_600 = 600,
        CBR_1200 = 1200,
        CBR_2400 = 2400,
        CBR_4800 = 4800,
        CBR_9600 = 9600,
        CBR_19200 = 19200,
        CBR_38400 = 38400,
        /// <summary>
        /// The member name and its value both read 56700, which differs from the 57600 used by
        /// Sbr57600; any mapping between the two enums has to pair them by hand.
        /// </summary>
        CBR_56700 = 56700,
        CBR_115200 = 115200
    }

    /// <summary>
    /// The gap at 0x10 leaves parity bits (0x01 to 0x08) and stop-bit bits (0x20, 0x40) apart, so
    /// one value can carry one choice from each group.
    /// </summary>
    [Flags()]
    internal enum MiscSerialParams
    {
        OddParity = 0x00000001,
        EvenParity = 0x00000002,
        NoParity = 0x00000004,
        CheckParity = 0x00000008,

        OneStopBit = 0x00000020,
        TwoStopBits = 0x00000040,
    }

    #endregion //Miscellaneous enumerations


    #region Setting Page Number and Type Enumerations

    public enum SettingPageNumber : byte
    {
        /// <summary>
        /// settings 0 -> 255
        /// </summary>
        Param0To255 = 0x00,

        /// <summary>
        /// settings 256 -> 511
        /// </summary>
        Param256To511 = 0x01,

        /// <summary>
        /// settings 512 -> 767
        /// </summary>
        Page512To767 = 0x02,

        /// <summary>
        /// settings 768 -> 1023
        /// </summary>
        Page768To1023 = 0x03,

        /// <summary>
        /// 0xFF is outside the page range 0 to 3 and marks a page that could not be worked out.
        /// </summary>
        Invalid = 0xFF
    }

    public enum SettingType: int
    {
        /// <summary>
        /// Simple single byte type;  Represented in events and response 
        /// with 1 byte value.
        /// </summary>
        ByteType = 0x00,

        /// <summary>
        /// Array of type with multiple values.
        /// <para></para>
        /// The event or response 'value' bytes will be an array with the first
        /// entry being the size of the array to follow
        /// </summary>
        ArrayType = 0x01,

        /// <summary>
        /// Little-endian word type.  Represented in events and response 
        /// with 2 bytes containing the 'value'.
        /// </summary>
        WordType = 0x02,

        /// <summary>
        /// 0xFF is kept apart from the type codes 0 to 2 to mark an unknown type.
        /// </summary>
        Invalid = 0xFF,
        // Names the callers use; an alias is another spelling of a member above.
        Array = ArrayType,
        Byte = ByteType,
        ParamIdInvalid = Invalid,
        Word = WordType,
    }

    #endregion //Setting Page Number and Type Enumerations


    #region StatusType Enum

    /// <summary>
    /// StatusType Valid (flag) bit settings.
    /// </summary>
    public enum StatusType: int
    {
        Default = 0x00,

        /// <summary>
        /// Subsequent Transient Change in a Failure Situation.
        /// Server responds with a transient semiconductor error message,
        /// <para />See: 
        /// <para />Appendix A in Service Prog Interface manual 
        /// </summary>
        SubsequentTransTempChange = 0x01,

        /// <summary>
        /// First time Transaction Permanent Change.  
        /// <para />Server responds with a permanent control validity error message 
        /// <para />which needs to be saved for future use.
        /// </summary>
        FirstTimeTransPermChange = 0x02,

        /// <summary>
        /// Subsequent Transaction Permanent Change Server responds with a 
        /// permanent semiconductor error message.
        /// </summary>
        SubsequentTransPermChange = 0x03,
    }

    #endregion //StatusType Enum


    #region Supported SPCI Commands

    /// <summary>
    /// Supported SPCI Commands that can be performed in a Transaction
    /// to read settings from a device.
    /// </summary>
    public struct SupportedCommand
    {
        /// <summary>
        /// Together with opcode this names one command: the packet type sets which opcode enum the
        /// byte belongs to, such as ActionOpcodes for PacketTypes.Action.
        /// </summary>
        public PacketTypes processingType;
        /// <summary>
        /// Stored as a plain byte so that one field can hold an opcode from any of the
        /// per-packet-type opcode enums.
        /// </summary>
        public byte opcode;
    }


    #endregion //Supported SPCI Commands
}

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Reader attributes read by SCardGetAttrib and written by SCardSetAttrib; each value is the
    /// attribute class in the high word and its tag in the low word, as the PC/SC specification
    /// numbers them.
    /// </summary>
    public enum SmartCardAttributeId : uint
    {
        /// <summary>
        /// For example, 0x00010100 is class 0x0001 with tag 0x0100. The native API defines these
        /// numbers, so no entry may be renumbered.
        /// </summary>
        VendorName = 0x00010100,
        VendorInterfaceDeviceType = 0x00010101,
        VendorInterfaceDeviceTypeVersion = 0x00010102,
        VendorInterfaceDeviceTypeSerialNumber = 0x00010103,
        ChannelId = 0x00020110,
        AsynchronusProtocolTypes = 0x00030120,
        DefaultClockRate = 0x00030121,
        MaxClockRate = 0x00030122,
        DefaultDataRate = 0x00030123,
        MaxDataRate = 0x00030124,
        MaxInformationFieldSizeDevice = 0x00030125,
        SyncProtocolTypes = 0x00030126,
        PowerManagementSupport = 0x00040131,
        UserToCardAuthDevice = 0x00050140,
        UserAuthInputDevice = 0x00050142,
        Characteristics = 0x00060150,
        CurrentProtocolType = 0x00080201,
        CurrentClockRate = 0x00080202,
        CurrentClockConversionFactor = 0x00080203,
        CurrentBitRateConversionFactor = 0x00080204,
        CurrentGuardTime = 0x00080205,
        CurrentWaitingTime = 0x00080206,
        CurrentInformationFieldSizeCard = 0x00080207,
        CurrentInformationFieldSizeDevice = 0x00080208,
        CurrentBlockWaitingTime = 0x00080209,
        CurrentCharacterWaitingTime = 0x0008020A,
        CurrentErrorBlockControlEncoding = 0x0008020B,
        ExtendedBlockWaitTime = 0x0008020C,
        IccPresence = 0x00090300,
        IccInterfaceStatus = 0x00090301,
        CurrentIoState = 0x00090302,
        AnswerToResetString = 0x00090303,
        IccTypePerAtr = 0x00090304,
        EscReset = 0x0007A000,
        EscCancel = 0x0007A003,
        EscAuthRequest = 0x0007A005,
        MaxInput = 0x0007A007,
        DeviceUnit = 0x7FFF0001,
        DeviceInUse = 0x7FFF0002,
        DeviceFriendlyNameA = 0x7FFF0003,
        DeviceSystemNameA = 0x7FFF0004,
        DeviceFriendlyNameW = 0x7FFF0005,
        DeviceSystemNameW = 0x7FFF0006,
        SupressT1InformationFieldSizeRequest = 0x7FFF0007
    }
}

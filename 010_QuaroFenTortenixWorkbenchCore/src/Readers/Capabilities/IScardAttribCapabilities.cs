namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Reader and card attribute readout. Most members return raw attribute bytes for the caller to
    /// decode; the string members give readable forms. Names ending in A and W return the ANSI and
    /// UNICODE byte forms of the matching string attribute. Each member is a method rather than a
    /// property, so every call may query the reader again, and results should not be assumed to be
    /// cached. The only setter, SupressT1InformationFieldSizeRequest, takes raw bytes in the same
    /// form as the readers return. Where the documentation says a value is 0 when no maximum is
    /// defined, callers must treat 0 as "no limit" rather than as a real limit of zero.
    /// AnswerToResetString is empty rather than null when the firmware lacks wide response support,
    /// so test for an empty string to detect that case. The channel id packs two 16-bit fields,
    /// port in the high half and interface in the low half; for example, a value of 0x00010000
    /// means the second port with an embedded interface.
    /// </summary>
    public interface ISCardAttribCapabilities : IReaderCapabilities
    {
        /// <summary>
        /// If the "wide response" is supported by the firmware, a readable string containing a complete ATR of card in the
        /// slot will be returned. Otherwise this value will be empty.
        /// </summary>
        string AnswerToResetString();

        /// <summary>
        /// Indicates the set of asynchronous protocols the reader is able to handle. With standalone keypad readers, the
        /// driver returns all existing asynchronous protocols because no other attributes are supported. Furthermore these
        /// readers do not provide the SCARD_X_ASYNC_PROTOCOL_TYPES attribute. The user must set this attribute to the
        /// appropriate values.
        /// </summary>
        byte[] AsyncProtocolTypes();

        /// <summary>
        /// A device-supplied unique identifier for this specific interface.For contact smart card readers, for example,
        /// the value of this property consists of two 16-bit fields with the first 16 bits identifying the port number that
        /// the card resides in (0x0 for the left most port, 0x1 for the next - 0x2 for third).The low order 16 bits identify
        /// the interface, again with 0x0 meaning the interface is embedded within the device (for example, for
        /// embedded SIMs), 0x  1–0x7 meaning interfaces in a removable smart card that can have up to seven slots on the
        /// card, and with 0xFFFF meaning the removable smart card interfaces for SD cards.
        /// </summary>
        byte[] ChannelId();

        /// <summary>
        /// Mask of flags describing the reader device capabilities.
        /// </summary>
        byte[] Characteristics();

        /// <summary>
        /// BWT (Block Waiting Time) in etu (Elementary Time Unit).
        /// </summary>
        byte[] CurrentBlockWaitingTime();

        /// <summary>
        /// Actual conversion factor for bit rate.
        /// </summary>
        byte[] CurrentBitRateConversionFactor();

        /// <summary>
        /// CWT in etu (Elementary Time Unit).
        /// </summary>
        byte[] CurrentCharacterWaitingTime();

        /// <summary>
        /// Actual conversion factor for clock rate.
        /// </summary>
        byte[] CurrentClockConversionFactor();

        /// <summary>
        /// Actual value of the clock rate of the card, measured in kHz.
        /// </summary>
        byte[] CurrentClockRate();

        /// <summary>
        /// Current setting for error correction encoding schema.
        /// </summary>
        byte[] CurrentErrorBlockControlEncoding();

        /// <summary>
        /// Guard time protocol currently set.
        /// </summary>
        byte[] CurrentGuardTime();

        /// <summary>
        /// Actual information field size of the card.
        /// </summary>
        byte[] CurrentInformationFieldSizeCard();

        /// <summary>
        /// Actual information field size of the driver.
        /// </summary>
        byte[] CurrentInformationFieldSizeDevice();

        /// <summary>
        /// The current interface contact state
        /// </summary>
        byte[] CurrentIOState();

        /// <summary>
        /// Protocol type currently in use.
        /// </summary>
        byte[] CurrentProtocolType();

        /// <summary>
        /// Waiting time in etu (Elementary Time Unit).
        /// </summary>
        byte[] CurrentWaitingTime();

        /// <summary>
        /// The card’s default clock rate.
        /// </summary>
        byte[] DefaultClockRate();

        /// <summary>
        /// The card’s default data rate.
        /// </summary>
        byte[] DefaultDataRate();

        /// <summary>
        /// Indicates a friendly name for the device the smart card reader resides in.
        /// </summary>
        string DeviceFriendlyName();

        /// <summary>
        /// ANSI version.
        /// </summary>
        byte[] DeviceFriendlyNameA();

        /// <summary>
        /// UNICODE version.
        /// </summary>
        byte[] DeviceFriendlyNameW();

        /// <summary>
        /// Indicates if the reader device is currently in use.
        /// </summary>
        byte[] DeviceInUse();

        /// <summary>
        /// Indicates the system name for the device the smart card reader resides in.
        /// </summary>
        string DeviceSystemName();

        /// <summary>
        /// ANSI version.
        /// </summary>
        byte[] DeviceSystemNameA();

        /// <summary>
        /// UNICODE version.
        /// </summary>
        byte[] DeviceSystemNameW();

        /// <summary>
        /// Indicates the unit number of the reader device with placeholders.
        /// </summary>
        byte[] DeviceUnit();

        /// <summary>
        /// Auth request command
        /// </summary>
        byte[] EscAuthRequest();

        /// <summary>
        /// Cancel command
        /// </summary>
        byte[] EscCancel();

        /// <summary>
        /// Reset command.
        /// </summary>
        byte[] EscReset();

        /// <summary>
        /// Extended BWT time in milliseconds.
        /// </summary>
        byte[] ExtendedBlockWaitTime();

        /// <summary>
        /// Act contact status of the card interface and whether electrical contact has been established with the card.
        /// </summary>
        byte[] ICCInterfaceStatus();

        /// <summary>
        /// Act card presence detected in the reader.
        /// </summary>
        byte[] ICCPresence();

        /// <summary>
        /// Card type deduced from the last successful ATR interpretation, or reported by the card.
        /// </summary>
        byte[] ICCTypePerAtr();

        /// <summary>
        /// Maximum supported clock rate in kHz. If no maximum value has been defined, this value is set to 0.
        /// </summary>
        byte[] MaxClockRate();

        /// <summary>
        /// Maximum data rate in bit/s. If no maximum value has been defined, this value is set to 0.
        /// </summary>
        byte[] MaxDataRate();

        /// <summary>
        /// Maximum information field size of the reader device. If no maximum value has been defined, this value is 0.
        /// </summary>
        byte[] MaxInformationFieldSizeDevice();

        /// <summary>
        /// Returns the maxinput
        /// </summary>
        byte[] MaxInput();

        /// <summary>
        /// Used to inform the reader if the card supports the USB PowerManagement command.
        /// </summary>
        byte[] PowerManagementSupport();

        /// <summary>
        /// Suppresses the informationfield size of the driver.
        /// </summary>
        void SupressT1InformationFieldSizeRequest(byte[] newValue);

        /// <summary>
        /// Indicates which synchronous protocols (if any) the reader supports. If n=0 none is supported.
        /// </summary>
        byte[] SyncProtocolTypes();

        /// <summary>
        /// Mask of flags describing whether is trusted user authentication.
        /// </summary>
        byte[] UserAuthInputDevice();

        /// <summary>
        /// Whether the PC has trusted valid user authentication.
        /// </summary>
        byte[] UserToCardAuthDevice();

        /// <summary>
        /// Indicates the vendor-supplied interface device type (model designation of the reader).
        /// </summary>
        string VendorInterfaceDeviceType();

        /// <summary>
        /// Indicates the vendor-supplied interface device serial number.
        /// </summary>
        string VendorInterfaceDeviceTypeSerialNumber();

        /// <summary>
        /// Version number of the device.
        /// </summary>
        byte[] VendorInterfaceDeviceTypeVersion();

        /// <summary>
        /// Vendor name
        /// </summary>
        string VendorName();
    }
}

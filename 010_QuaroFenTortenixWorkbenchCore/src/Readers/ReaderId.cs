namespace QuaroFen.Tortenix.Workbench.Core.Readers
{
    /// <summary>
    /// Enumeration that identifies the NFC reader vendors.
    /// </summary>
    public enum VendorName
    {
        /// <summary>
        /// Numeric values are fixed; changing one alters how stored or exchanged values map to a
        /// vendor.
        /// </summary>
        Unknown = 0,
        HID = 1,
        TORTENIX = 2,
        Fujitsu = 3,
        Cherry = 4
    }

    /// <summary>
    /// Enumeration that identifies the different NFC reader platforms.
    /// </summary>
    public enum ReaderPlatform
    {
        /// <summary>
        /// Numeric values are fixed; zero is the fallback when the platform is not recognised.
        /// </summary>
        Unknown = 0,
        Aviator = 1,
        Apollo = 2,
        XChip = 3,
        // The server's name for the platform that takes the CCID/KBW transition (005 DeviceModeSwitcher).
        Standard = Apollo
    }

    /// <summary>
    /// Enumeration that identifies the PIDs of the readers supported by WinWB.
    /// </summary>
    public enum ReaderPid : uint
    {
        /// <summary>
        /// Zero is the fallback for a product id that matches no listed reader.
        /// </summary>
        Unknown = 0,

        // Vendor Id = 0x076B
        OK3021 = 0x3031,
        /// <summary>
        /// Shares 0x3031 with OK3021, so both names are the same value: comparing against either
        /// matches, and ToString may print either name.
        /// </summary>
        OK3121 = 0x3031,
        OK6121 = 0x6632,
        SmartTerminalxx88 = 0x00A7,
        GenericSCR = 0x3A21,
        SmatcardReaderD323 = 0x1024,
        OK5022 = 0x5022,
        OK5023 = 0x5023,
        OK5025 = 0x502A,
        OK5427 = 0x5427,
        OK5427Kbw = 0x5428,
        OK5127 = 0x5127,
        OK5127Kbw = 0x5128,
        OK5122 = 0x5412,
        OK5122Dual = 0x5432,
        OK5422 = 0x5422,
        OK5027 = 0x5A27,
        OK5027Kbw = 0x5027
    }

    /// <summary>
    /// Enumeration that identifies the reader VID.
    /// </summary>
    public enum ReaderVid : uint
    {
        /// <summary>
        /// The underlying type is uint, matching the vendor id passed to the diagnostics factory
        /// method.
        /// </summary>
        Unknown = 0,
        QuaroFen = 0x76B,
        Cherry = 0x46A,
        Fujitsu = 0xBF8
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Indicate which board does the reader have.
    /// </summary>
    public enum BoardType : byte
    {
        /// <summary>
        /// Core.
        /// </summary>
        ReaderCore = 0x00,

        /// <summary>
        /// Basic.
        /// </summary>
        BasicReaderBoard = 0x01,

        /// <summary>
        /// Enhanced reader board (Not officially documented).
        /// </summary>
        EnhancedReaderBoard = 0x02,

        /// <summary>
        /// OK5127-CK.
        /// </summary>
        OK5127CK = 0x03,

        /// <summary>
        /// OK5427-CK Gen1.
        /// </summary>
        OX5427CK = 0x06,

        /// <summary>
        /// OK5127-Mini.
        /// </summary>
        OK5127Mini = 0x09,

        /// <summary>
        /// OK5427 Gen2.
        /// </summary>
        OK5427Gen2 = 0x0A,

        /// <summary>
        /// OK5127-Mini with UART.
        /// </summary>
        OK5127MiniUART = 0x0B,

        /// <summary>
        /// OK5127-Core.
        /// </summary>
        OK5127Core = 0x0C,

        /// <summary>
        /// OK5127-Core with UART.
        /// </summary>
        OK5127CoreUART = 0x0D,

        /// <summary>
        /// OK5127 IPC module (WinWB and PACS offline mode only).
        /// </summary>
        OK5127IPCModularMini = 0x0E,

        // Gen2 boards the server (005) checks for.
        SP10 = 0x0F,
        SP12 = 0x10,
        SP13 = 0x11,
        SP2_0_98007 = 0x12,
        SP2_0_98034 = 0x13,
        SP2_0_98040 = 0x14,
        SP2_0_98047 = 0x15
    }
}

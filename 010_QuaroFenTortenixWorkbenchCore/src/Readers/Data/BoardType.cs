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

        // The server's (005) names for the second-generation boards it checks for: the boards
        // above from OK5127-Mini on (the 5427 Gen2 and the Gen2 5127 Mini, Core and IPC module).
        // The server checks them as a set; which name is which board isn't known here.
        SP10 = OK5127Mini,
        SP12 = OK5427Gen2,
        SP13 = OK5127MiniUART,
        SP2_0_98007 = OK5127Core,
        SP2_0_98034 = OK5127CoreUART,
        SP2_0_98040 = OK5127IPCModularMini,
        SP2_0_98047 = OK5427Gen2
    }
}

namespace QuaroFen.Tortenix.Workbench.Server.Core
{
    /// <summary>
    /// Explicit values matter if the mode is exchanged with devices numerically.
    /// </summary>
    public enum DeviceMode
    {
        /// <summary>
        /// CCID mode - In CCID mode Apollo behaves as a normal Smart Card reader.
        /// 
        /// </summary>
        Ccid = 0,

        /// <summary>
        /// KBW mode - In KBW mode card UIDs are send as key syntheses. 
        /// </summary>
        Kbw = 1,
    }
}

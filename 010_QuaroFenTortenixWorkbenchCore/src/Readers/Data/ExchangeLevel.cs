namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Identifies eventual exchange rate of the transmission protocol of the card reader.
    /// </summary>
    public enum ExchangeLevel : byte
    {
        /// <summary>
        /// Transport Protocol Data Unit.
        /// </summary>
        TPDU = 0x01,

        /// <summary>
        /// Application Protocol Data Unit.
        /// </summary>
        APDU = 0x02,

        /// <summary>
        /// Extended Application Protocol Data Unit.
        /// </summary>
        ExtAPDU = 0x04
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    /// <summary>
    /// One numbered group of ATR interface bytes; a byte the ATR does not carry is null.
    /// </summary>
    internal class ProtocolBytes
    {
        public byte? TA { get; set; }
        public byte? TB { get; set; }
        public byte? TC { get; set; }
        public byte? TD { get; set; }
    }
}

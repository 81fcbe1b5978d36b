namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Reads the serial number (UID) of the card on the reader.
    /// </summary>
    public interface ICardIdentificationCapabilities
    {
        byte[] GetCardId();
    }
}

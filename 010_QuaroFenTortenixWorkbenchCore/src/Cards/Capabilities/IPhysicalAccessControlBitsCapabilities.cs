namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Reads the access-control (PACS) bits of the card on the reader.
    /// </summary>
    public interface IPhysicalAccessControlBitsCapabilities
    {
        byte[] GetPacsData();
    }
}

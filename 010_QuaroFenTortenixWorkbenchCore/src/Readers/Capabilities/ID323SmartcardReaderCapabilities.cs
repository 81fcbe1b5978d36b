namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the D323Smartcard reader model as a whole.
    /// </summary>
    public interface ID323SmartcardReaderCapabilities : IReaderCapabilities
    {
    }
}

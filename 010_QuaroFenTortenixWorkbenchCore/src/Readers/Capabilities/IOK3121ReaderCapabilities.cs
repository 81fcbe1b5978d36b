namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK3121 reader model as a whole.
    /// </summary>
    public interface IOK3121ReaderCapabilities : IReaderCapabilities
    {
    }
}

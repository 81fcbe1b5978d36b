namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK6121 reader model as a whole.
    /// </summary>
    public interface IOK6121ReaderCapabilities : IReaderCapabilities
    {
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK3021 reader model as a whole.
    /// </summary>
    public interface IOK3021ReaderCapabilities : IReaderCapabilities
    {
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5427Gen2 reader model as a whole.
    /// </summary>
    public interface IOK5427Gen2ReaderCapabilities : IReaderCapabilities
    {
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5427Gen1 reader model as a whole.
    /// </summary>
    public interface IOK5427Gen1ReaderCapabilities : IReaderCapabilities
    {
    }
}

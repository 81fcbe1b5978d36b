namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5127Gen1 reader model as a whole.
    /// </summary>
    public interface IOK5127Gen1ReaderCapabilities : IReaderCapabilities
    {
    }
}

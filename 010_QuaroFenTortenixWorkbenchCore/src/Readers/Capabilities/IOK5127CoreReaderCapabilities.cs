namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5127Core reader model as a whole.
    /// </summary>
    public interface IOK5127CoreReaderCapabilities : IReaderCapabilities
    {
    }
}

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5x22CL reader model as a whole.
    /// </summary>
    public interface IOK5x22CLReaderCapabilities : IReaderCapabilities
    {
    }
}

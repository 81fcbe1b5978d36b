namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Marks an interface that a reader model can be asked for through GetCapabilities.
    /// </summary>
    public interface IReaderCapabilities
    {
    }
}

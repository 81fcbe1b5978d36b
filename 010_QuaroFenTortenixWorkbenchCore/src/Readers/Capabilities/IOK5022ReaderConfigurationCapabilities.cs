namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the OK5022 reader model as a whole.
    /// </summary>
    public interface IOK5022ReaderConfigurationCapabilities : IReaderCapabilities
    {
    }
}

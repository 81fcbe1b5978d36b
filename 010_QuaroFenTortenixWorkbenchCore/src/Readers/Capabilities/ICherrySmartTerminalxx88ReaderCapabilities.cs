namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the CherrySmartTerminalxx88 reader model as a whole.
    /// </summary>
    public interface ICherrySmartTerminalxx88ReaderCapabilities : IReaderCapabilities
    {
    }
}

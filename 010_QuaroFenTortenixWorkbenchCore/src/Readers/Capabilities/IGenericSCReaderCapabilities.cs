namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    /// <summary>
    /// Capabilities of the GenericSC reader model as a whole.
    /// </summary>
    public interface IGenericSCReaderCapabilities : IReaderCapabilities
    {
    }
}

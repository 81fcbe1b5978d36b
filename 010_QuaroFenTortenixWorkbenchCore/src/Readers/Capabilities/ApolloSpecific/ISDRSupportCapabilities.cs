/*
 * Reads the reader's SDR version as a string.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface ISDRSupportCapabilities : IReaderCapabilities
    {
        string GetSDRVersion();
    }
}

/*
 * Reads the SAM's version string and its ATR as raw bytes.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface ISEProcessorSupportCapabilities : IReaderCapabilities
    {
        string GetSAMVersion();

        byte[] GetSAMAtr();
    }
}

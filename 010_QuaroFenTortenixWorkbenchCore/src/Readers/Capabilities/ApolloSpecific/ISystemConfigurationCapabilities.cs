/*
 * Reads or sets the reader's EEM enable flag.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface ISystemConfigurationCapabilities : IReaderCapabilities
    {
        bool GetEemEnable();

        void SetEemEnable(bool value);
    }
}

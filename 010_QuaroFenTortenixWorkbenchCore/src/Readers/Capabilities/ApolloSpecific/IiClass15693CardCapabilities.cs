/*
 * Reads or sets the flag enabling iClass cards over ISO 15693.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IiClass15693CardCapabilities : IReaderCapabilities
    {
        bool GetiClass15693Enable();

        void SetiClass15693Enable(bool value);
    }
}

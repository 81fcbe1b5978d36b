/*
 * Reads or sets the flag enabling iClass cards over ISO 14443 Type B.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IiClass14443BCardCapabilities : IReaderCapabilities
    {
        bool GetiClass14443BEnable();

        void SetiClass14443BEnable(bool value);
    }
}

/*
 * Reads or sets the flag that enables Prox card reading.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IProxCardCapabilities : IReaderCapabilities
    {
        bool GetProxEnable();

        void SetProxEnable(bool value);
    }
}

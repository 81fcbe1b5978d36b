/*
 * Reads or sets the flag that enables configuration cards on the reader.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IConfigCardsCapabilities : IReaderCapabilities
    {
        bool GetConfigCardsEnable();

        void SetConfigCardsEnable(bool value);
    }
}

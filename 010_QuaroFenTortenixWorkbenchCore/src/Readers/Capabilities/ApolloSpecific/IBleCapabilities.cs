/*
 * Reads the BLE version string and reads or sets the BLE enable flag.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IBleCapabilities : IReaderCapabilities
    {
        string GetBleVersion();

        bool GetBleEnable();

        void SetBleEnable(bool value);
    }
}

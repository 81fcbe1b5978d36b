/*
 * Reads or sets whether ISO 15693 cards are enabled.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IIso15693CardConfigurationCapabilities : IReaderCapabilities
    {
        bool GetIso15693Enable();

        void SetIso15693Enable(bool value);
    }
}

/*
 * Reads or sets whether the contact slot is enabled.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IContactSlotEnableConfigurationCapabilities : IReaderCapabilities
    {
        bool GetContactSlotEnable();

        void SetContactSlotEnable(bool value);
    }
}

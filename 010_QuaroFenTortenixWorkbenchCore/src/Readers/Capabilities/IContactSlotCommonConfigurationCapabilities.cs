/*
 * Reads or sets the contact slot's OperatingMode, such as ISO or EMVCo, and its VoltageSequence.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IContactSlotCommonConfigurationCapabilities : IReaderCapabilities
    {
        OperatingMode GetOperatingMode();

        void SetOperatingMode(OperatingMode mode);

        VoltageSequence GetVoltageSequence();

        void SetVoltageSequence(VoltageSequence sequence);
    }
}

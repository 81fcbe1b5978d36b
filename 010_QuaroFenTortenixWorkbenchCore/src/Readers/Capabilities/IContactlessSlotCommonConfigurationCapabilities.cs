/*
 * Controls contactless sleep mode. It sets the PollingFrequency, from Period_24ms (about 41 Hz,
 * the documented default) up to Period_12300ms, whether cards are detected while asleep, and
 * whether EMD suppression is on.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IContactlessSlotCommonConfigurationCapabilities : IReaderCapabilities
    {
        PollingFrequency GetSleepModePollingFrequency();

        void SetSleepModePollingFrequency(PollingFrequency value);

        bool GetSleepModeCardDetectionEnable();

        void SetSleepModeCardDetectionEnable(bool value);

        bool GetEmdSupressionEnable();

        void SetEmdSupressionEnable(bool value);
    }
}

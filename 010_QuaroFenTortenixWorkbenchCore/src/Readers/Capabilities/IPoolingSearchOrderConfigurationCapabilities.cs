/*
 * Reads or sets the reader's PollingSearchOrder value.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IPoolingSearchOrderConfigurationCapabilities : IReaderCapabilities
    {
        PollingSearchOrder GetPollingSearchOrder();

        void SetPollingSearchOrder(PollingSearchOrder value);
    }
}

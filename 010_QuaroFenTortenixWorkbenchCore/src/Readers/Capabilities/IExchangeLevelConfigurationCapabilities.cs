/*
 * Reads or sets the ExchangeLevel: TPDU, APDU or extended APDU, valued 1, 2 and 4.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IExchangeLevelConfigurationCapabilities : IReaderCapabilities
    {
        ExchangeLevel GetExchangeLevel();

        void SetExchangeLevel(ExchangeLevel level);
    }
}

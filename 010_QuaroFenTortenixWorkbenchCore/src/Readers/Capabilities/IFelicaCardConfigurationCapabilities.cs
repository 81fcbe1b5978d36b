/*
 * Reads or sets FeliCa enablement and the FelicaBaudRates value used for receive and transmit.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IFelicaCardConfigurationCapabilities : IReaderCapabilities
    {
        bool GetFelicaEnable();

        void SetFelicaEnable(bool value);

        FelicaBaudRates GetFelicaRxTxBaudRates();

        void SetFelicaRxTxBaudRates(FelicaBaudRates baudRateFlags);
    }
}

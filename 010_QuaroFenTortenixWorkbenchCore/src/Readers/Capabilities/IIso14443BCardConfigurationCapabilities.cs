/*
 * Reads or sets ISO 14443 Type B enablement and its receive/transmit baud rates, sharing the
 * Iso14443BaudRates type with Type A.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IIso14443BCardConfigurationCapabilities : IReaderCapabilities
    {
        bool GetIso14443BEnable();

        void SetIso14443BEnable(bool value);

        Iso14443BaudRates GetIso14443BRxTxBaudRates();

        void SetIso14443BRxTxBaudRates(Iso14443BaudRates value);
    }
}

/*
 * Configures ISO 14443 Type A: the enable flag, MIFARE key caching, MIFARE preference, and the
 * receive/transmit baud rates. The rates use the same Iso14443BaudRates type as the Type B
 * contract.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface IIso14443ACardConfigurationCapabilities : IReaderCapabilities
    {
        bool GetIso14443AEnable();

        void SetIso14443AEnable(bool value);

        bool GetMifareKeyCache();

        void SetMifareKeyCache(bool value);

        bool GetMifarePreferred();

        void SetMifarePreferred(bool value);

        Iso14443BaudRates GetIso14443ARxTxBaudRates();

        void SetIso14443ARxTxBaudRates(Iso14443BaudRates value);
    }
}

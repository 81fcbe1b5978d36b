/*
 * Gathers contactless polling settings into one contract. It inherits the tech order, Prox, both
 * iClass variants and configuration card contracts, and adds enable toggles for ISO 14443 A and B,
 * FeliCa and ISO 15693.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IContactlessPollingConfigurationCapabilities: ITechOrderCapabilities, IProxCardCapabilities, IiClass14443BCardCapabilities, IiClass15693CardCapabilities, IConfigCardsCapabilities
    {
        #region ISO 14443 Type A

        bool GetIso14443AEnable();

        void SetIso14443AEnable(bool value);

        #endregion

        #region ISO 14443 Type B

        bool GetIso14443BEnable();

        void SetIso14443BEnable(bool value);

        #endregion

        #region FeliCa

        /// <summary>
        /// This differs in case from GetFelicaEnable in IFelicaCardConfigurationCapabilities, so C#
        /// treats the two as separate members.
        /// </summary>
        bool GetFeliCaEnable();

        void SetFeliCaEnable(bool value);

        #endregion

        #region ISO/IEC 15693

        bool GetIso15693Enable();

        void SetIso15693Enable(bool value);

        #endregion
    }
}

/*
 * Builds reader capability objects, one contract per Create method, each from an IReaderApi. The
 * contracts include the general slot, card and control ones and the Apollo-specific ones. Only the
 * common diagnostic method takes extra input: the reader's vendor and product IDs.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers
{
    /// <summary>
    /// This is internal, so only this assembly and any friend assemblies can see or implement it.
    /// </summary>
    internal interface IReaderCapabilitiesFactory
    {
        ISCardAttribCapabilities CreateSCardAttribCapabilities(IReaderApi readerApi);

        /// <summary>
        /// The readerVid and readerPid arguments are uint, like the ReaderVid and ReaderPid enums.
        /// GetVendorId and GetProductId on the result also return uint.
        /// </summary>
        ICommonDiagnosticReaderCapabilities CreateCommonDiagnosticReaderCapabilities(IReaderApi readerApi, uint readerVid, uint readerPid);

        IContactSlotCommonConfigurationCapabilities CreateContactSlotConfigurationCapabilities(IReaderApi readerApi);

        /// <summary>
        /// This returns the general exchange level contract, though the method name ties it to the
        /// contact slot.
        /// </summary>
        IExchangeLevelConfigurationCapabilities CreateContactSlotExchangeLevelConfigurationCapabilities(IReaderApi readerApi);

        IContactSlotEnableConfigurationCapabilities CreateContactSlotEnableConfigurationCapabilities(IReaderApi readerApi);

        IConfigurationControlCapabilities CreateConfigurationControlCapabilities(IReaderApi readerApi);

        IiClassCardConfigurationCapabilities CreateIClassCardConfigurationCapabilities(IReaderApi readerApi);

        IFelicaCardConfigurationCapabilities CreateFelicaCardConfigurationCapabilities(IReaderApi readerApi);

        IIso14443ACardConfigurationCapabilities CreateIso14443ACardConfigurationCapabilities(IReaderApi readerApi);

        IIso14443BCardConfigurationCapabilities CreateIso14443BCardConfigurationCapabilities(IReaderApi readerApi);

        IIso15693CardConfigurationCapabilities CreateIso15693CardConfigurationCapabilities(IReaderApi readerApi);

        IContactlessSlotCommonConfigurationCapabilities CreateContactlessCommonCapabilities(IReaderApi readerApi);

        ISDRSupportCapabilities CreateSDRSupportCapabilities(IReaderApi readerApi);

        /// <summary>
        /// The method name says BLE support, and the returned contract is IBleCapabilities.
        /// </summary>
        IBleCapabilities CreateBleSupportReaderCapabilities(IReaderApi readerApi);

        ISEProcessorSupportCapabilities CreateSEProcessorSupportCapabilities(IReaderApi readerApi);

        /// <summary>
        /// This returns the Apollo-specific IDiagnosticCapabilities (board type, antenna count), a
        /// separate contract from the common diagnostic one above.
        /// </summary>
        IDiagnosticCapabilities CreateApolloDiagnosticCapabilities(IReaderApi readerApi);

        IPoolingSearchOrderConfigurationCapabilities CreatePoolingSearchOrderConfigurationCapabilities(IReaderApi readerApi);

        IProxCardCapabilities CreateProxCardCapabilities(IReaderApi readerApi);

        /// <summary>
        /// The tech order, Prox, iClass and configuration card contracts created here are the ones
        /// IContactlessPollingConfigurationCapabilities inherits.
        /// </summary>
        ITechOrderCapabilities CreateTechOrderCapabilities(IReaderApi readerApi);

        IiClass14443BCardCapabilities CreateIClass14443BCardCapabilities(IReaderApi readerApi);

        IiClass15693CardCapabilities CreateIClass15693CardCapabilities(IReaderApi readerApi);

        IConfigCardsCapabilities CreateConfigCardsCapabilities(IReaderApi readerApi);

        ISystemConfigurationCapabilities CreateSystemConfigurationCapabilities(IReaderApi readerApi);

        IPasswordCapabilities CreatePasswordCapabilities(IReaderApi readerApi);
    }
}

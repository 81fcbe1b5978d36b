/*
 * Builds capability objects for a reader. Each Create method takes the reader API and pairs it
 * with the one feature-providers factory held by this instance. The capability object then builds
 * its own feature providers from that pair. Nothing is cached: two calls with the same reader API
 * give two separate objects, each with its own providers. Only the common-diagnostic method takes
 * extra data, the vendor and product IDs, which it passes through unchanged.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using WorkbenchCore.Readers.Capabilities.Implementations.ApolloSpecific;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    internal class ReaderCapabilitiesFactory : IReaderCapabilitiesFactory
    {
        private readonly IFeatureProvidersFactory _featureProvidersFactory;

        /// <summary>
        /// The factory is null-checked once here and then shared by every capability this instance
        /// creates.
        /// </summary>
        public ReaderCapabilitiesFactory(IFeatureProvidersFactory featureProvidersFactory)
        {
            ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            _featureProvidersFactory = featureProvidersFactory;
        }

        /// <summary>
        /// readerVid and readerPid are forwarded in the same order the constructor expects, and the
        /// result returns them without querying the reader.
        /// </summary>
        public ICommonDiagnosticReaderCapabilities CreateCommonDiagnosticReaderCapabilities(IReaderApi readerApi, uint readerVid, uint readerPid)
            => new CommonDiagnosticReaderCapabilities(readerApi, _featureProvidersFactory, readerVid, readerPid);

        /// <summary>
        /// readerApi is not checked in this class. Among the constructors shown, only
        /// CommonDiagnosticReaderCapabilities and ConfigurationControlCapabilities null-check it.
        /// </summary>
        public IIso14443ACardConfigurationCapabilities CreateIso14443ACardConfigurationCapabilities(IReaderApi readerApi)
            => new Iso14443ACardConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IIso14443BCardConfigurationCapabilities CreateIso14443BCardConfigurationCapabilities(IReaderApi readerApi)
            => new Iso14443BCardConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IIso15693CardConfigurationCapabilities CreateIso15693CardConfigurationCapabilities(IReaderApi readerApi)
            => new Iso15693CardConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IContactlessSlotCommonConfigurationCapabilities CreateContactlessCommonCapabilities(IReaderApi readerApi)
            => new ContactlessSlotCommonConfigurationCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// Builds the same type, SDRSupportCapabilities, as CreateSDRSupportCapabilities further
        /// down, through the same constructor call.
        /// </summary>
        public ISDRSupportCapabilities CreateSDRSupportCapabilitie(IReaderApi readerApi)
            => new SDRSupportCapabilities(readerApi, _featureProvidersFactory);

        public ISCardAttribCapabilities CreateSCardAttribCapabilities(IReaderApi readerApi)
            => new SCardAttribCapabilities(readerApi, _featureProvidersFactory);

        public IContactSlotCommonConfigurationCapabilities CreateContactSlotConfigurationCapabilities(IReaderApi readerApi)
            => new ContactSlotCommonConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IExchangeLevelConfigurationCapabilities CreateContactSlotExchangeLevelConfigurationCapabilities(IReaderApi readerApi)
            => new ExchangeLevelConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IContactSlotEnableConfigurationCapabilities CreateContactSlotEnableConfigurationCapabilities(IReaderApi readerApi)
            => new ContactSlotEnableConfigurationCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// The returned object keeps the reader API and factory, because ApplySettings creates a
        /// new provider on each call.
        /// </summary>
        public IConfigurationControlCapabilities CreateConfigurationControlCapabilities(IReaderApi readerApi)
            => new ConfigurationControlCapabilities(readerApi, _featureProvidersFactory);
        public IiClassCardConfigurationCapabilities CreateIClassCardConfigurationCapabilities(IReaderApi readerApi)
            => new Implementations.IClassCardConfigurationCapabilities(readerApi, _featureProvidersFactory);
        public IFelicaCardConfigurationCapabilities CreateFelicaCardConfigurationCapabilities(IReaderApi readerApi)
            => new Implementations.FelicaCardConfigurationCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// Several methods here name types with the Implementations prefix. It resolves to the
        /// Implementations namespace under Capabilities, where the classes shown in this set live.
        /// </summary>
        public IBleCapabilities CreateBleSupportReaderCapabilities(IReaderApi readerApi)
            => new Implementations.BleCapabilities(readerApi, _featureProvidersFactory);

        public ISDRSupportCapabilities CreateSDRSupportCapabilities(IReaderApi readerApi)
            => new Implementations.SDRSupportCapabilities(readerApi, _featureProvidersFactory);
        public ISEProcessorSupportCapabilities CreateSEProcessorSupportCapabilities(IReaderApi readerApi)
            => new Implementations.SEProcessorSupportCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// Returns DiagnosticCapabilities, which reads the board type and antenna count.
        /// </summary>
        public IDiagnosticCapabilities CreateApolloDiagnosticCapabilities(IReaderApi readerApi)
            => new DiagnosticCapabilities(readerApi, _featureProvidersFactory);

        public IPoolingSearchOrderConfigurationCapabilities CreatePoolingSearchOrderConfigurationCapabilities(IReaderApi readerApi)
            => new PoolingSearchOrderConfigurationCapabilities(readerApi, _featureProvidersFactory);

        public IProxCardCapabilities CreateProxCardCapabilities(IReaderApi readerApi)
            => new Implementations.ProxCardCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// The returned object wraps both the enhanced-polling flag and the tech order sequence.
        /// </summary>
        public ITechOrderCapabilities CreateTechOrderCapabilities(IReaderApi readerApi)
            => new Implementations.TechOrderCapabilities(readerApi, _featureProvidersFactory);

        public IiClass14443BCardCapabilities CreateIClass14443BCardCapabilities(IReaderApi readerApi)
            => new Implementations.IClass14443BCardCapabilities(readerApi, _featureProvidersFactory);

        public IiClass15693CardCapabilities CreateIClass15693CardCapabilities(IReaderApi readerApi)
            => new Implementations.IClass15693CardCapabilities(readerApi, _featureProvidersFactory);

        public IConfigCardsCapabilities CreateConfigCardsCapabilities(IReaderApi readerApi)
            => new Implementations.ConfigCardsCapabilities(readerApi, _featureProvidersFactory);

        public ISystemConfigurationCapabilities CreateSystemConfigurationCapabilities(IReaderApi readerApi)
            => new Implementations.SystemConfigurationCapabilities(readerApi, _featureProvidersFactory);

        /// <summary>
        /// Like the other methods, this creates a new PasswordCapabilities object on each call,
        /// built from the given reader API and the shared factory.
        /// </summary>
        public IPasswordCapabilities CreatePasswordCapabilities(IReaderApi readerApi)
            => new PasswordCapabilities(readerApi, _featureProvidersFactory);
    }
}

/*
 * Presents an OK5022 contactless reader by layering card-protocol settings on top of the shared
 * contactless base view model. The constructor asks the injected factory for six configuration
 * modules, all bound to the same reader model. Every public setting property simply forwards its
 * get and set to one of those modules. Any caching, validation or exception therefore comes from
 * the module. For example, setting IsFelicaEnabled to null throws from the FeliCa module, and a
 * repeated enable value is not re-sent.
 */
using System;
using System.Text.Json.Serialization;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels
{
    public class Ok5022ReaderViewModel : CommonAviatorContactlessReaderViewModel, IOk5022ReaderViewModel
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, so a module's cached state lives as
        /// long as this view model.
        /// </summary>
        private readonly IiClassCardConfigurationModule _iClassCardConfigurationModule;
        private readonly IFelicaCardConfigurationModule _felicaCardConfigurationModule;
        private readonly IIso15693ConfigurationModule _iso15693ConfigurationModule;
        private readonly IIso14443AConfigurationModule _iso14443AConfigurationModule;
        private readonly IIso14443BConfigurationModule _iso14443BConfigurationModule;
        private readonly IPoolingSearchOrderConfigurationModule _poolingSearchOrderConfigurationModule;

        public override string Type => "OK5022";

        /// <summary>
        /// configurationModulesFactory is dereferenced here once per module, so a null factory
        /// fails during construction.
        /// </summary>
        public Ok5022ReaderViewModel(IReaderModel readerModel, IConfigurationModulesFactory configurationModulesFactory) : base(readerModel)
        {
            _iClassCardConfigurationModule = configurationModulesFactory.CreateIClassCardConfigurationModule(readerModel);
            _felicaCardConfigurationModule = configurationModulesFactory.CreateFelicaCardConfigurationModule(readerModel);
            _iso15693ConfigurationModule = configurationModulesFactory.CreateIso15693ConfigurationModule(readerModel);
            _iso14443AConfigurationModule = configurationModulesFactory.CreateIso14443AConfigurationModule(readerModel);
            _iso14443BConfigurationModule = configurationModulesFactory.CreateIso14443BConfigurationModule(readerModel);
            _poolingSearchOrderConfigurationModule = configurationModulesFactory.CreatePoolingSearchOrderConfigurationModule(readerModel);
        }

        /// <summary>
        /// The iClass, FeliCa and ISO 14443A enable flags reach modules whose getters cache the
        /// first non-null read.
        /// </summary>
        public bool? IsiClass15693Enabled
        {
            get => _iClassCardConfigurationModule.IsiClass15693Enabled;
            set => _iClassCardConfigurationModule.IsiClass15693Enabled = value;
        }

        public bool? IsFelicaEnabled
        {
            get => _felicaCardConfigurationModule.IsFelicaEnabled;
            set => _felicaCardConfigurationModule.IsFelicaEnabled = value;
        }

        /// <summary>
        /// Not cached: each get and set goes through to the reader's FeliCa capabilities.
        /// </summary>
        public FelicaBaudRates FelicaRxTxBaudRates
        {
            get => _felicaCardConfigurationModule.FelicaRxTxBaudRates;
            set => _felicaCardConfigurationModule.FelicaRxTxBaudRates = value;
        }

        /// <summary>
        /// As with the other properties, nothing is cached or checked here; the module supplies
        /// every rule.
        /// </summary>
        public bool? IsIso15693Enabled
        {
            get => _iso15693ConfigurationModule.IsIso15693Enabled;
            set => _iso15693ConfigurationModule.IsIso15693Enabled = value;
        }

        public bool? IsIso14443AEnabled
        {
            get => _iso14443AConfigurationModule.IsIso14443AEnabled;
            set => _iso14443AConfigurationModule.IsIso14443AEnabled = value;
        }

        /// <summary>
        /// Maps to the MIFARE preferred setting in the ISO 14443A capabilities.
        /// </summary>
        public bool IsMifareEmulationEnabled
        {
            get => _iso14443AConfigurationModule.IsMifareEmulationEnabled;
            set => _iso14443AConfigurationModule.IsMifareEmulationEnabled = value;
        }

        public bool IsMifareKeyCacheEnabled
        {
            get => _iso14443AConfigurationModule.IsMifareKeyCacheEnabled;
            set => _iso14443AConfigurationModule.IsMifareKeyCacheEnabled = value;
        }

        public Iso14443BaudRates Iso14443ARxTxBaudRates
        {
            get => _iso14443AConfigurationModule.Iso14443ARxTxBaudRates;
            set => _iso14443AConfigurationModule.Iso14443ARxTxBaudRates = value;
        }

        public bool? IsIso14443BEnabled
        {
            get => _iso14443BConfigurationModule.IsIso14443BEnabled;
            set => _iso14443BConfigurationModule.IsIso14443BEnabled = value;
        }

        public Iso14443BaudRates Iso14443BRxTxBaudRates
        {
            get => _iso14443BConfigurationModule.Iso14443BRxTxBaudRates;
            set => _iso14443BConfigurationModule.Iso14443BRxTxBaudRates = value;
        }

        /// <summary>
        /// Reads and writes the search order through the module created by
        /// CreatePoolingSearchOrderConfigurationModule.
        /// </summary>
        public PollingSearchOrder PollingSearchOrder
        {
            get => _poolingSearchOrderConfigurationModule.PollingSearchOrder;
            set => _poolingSearchOrderConfigurationModule.PollingSearchOrder = value;
        }
    }
}

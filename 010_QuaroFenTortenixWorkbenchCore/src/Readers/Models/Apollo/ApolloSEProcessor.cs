/*
 * Models the Apollo SE processor reader as a contactless-only device that hands every
 * configuration call to a capability object. The constructor asks the factory for ten capability
 * objects, all bound to the same reader API, and stores them in read-only fields. Each get/set
 * pair then delegates to one of those objects and returns its result unchanged. The class keeps no
 * other state and does no caching or validation, so call order and any errors come from the
 * capability objects.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo
{
    /// <summary>
    /// Each interface member below is a one-line pass-through, so adding an interface here also
    /// needs a matching field, factory call and delegating methods, unless BaseReaderModel already
    /// supplies them.
    /// </summary>
    internal class ApolloSEProcessor : BaseReaderModel, IContactlessPollingConfigurationCapabilities,
        ITechOrderCapabilities, IReaderCapabilities, IProxCardCapabilities, IiClass14443BCardCapabilities,
        IiClass15693CardCapabilities, IConfigCardsCapabilities, IBleCapabilities
    {
        /// <summary>
        /// Each field is set once in the constructor and never reassigned. The ISO and FeliCa
        /// fields are typed as configuration capabilities, and this class reaches only their enable
        /// flags.
        /// </summary>
        private readonly IProxCardCapabilities _proxCardCapabilities;
        private readonly IIso14443ACardConfigurationCapabilities _iso14443ACardCapabilities;
        private readonly IIso14443BCardConfigurationCapabilities _iso14443BCardCapabilities;
        private readonly IIso15693CardConfigurationCapabilities _iso15693CardCapabilities;
        private readonly IFelicaCardConfigurationCapabilities _feliCaCardCapabilities;
        private readonly ITechOrderCapabilities _techOrderCapabilities;
        private readonly IiClass15693CardCapabilities _iClass15693CardCapabilities;
        private readonly IiClass14443BCardCapabilities _iClass14443BCardCapabilities;
        private readonly IConfigCardsCapabilities _configCardsCapabilities;
        private readonly IBleCapabilities _bleCapabilities;

        /// <summary>
        /// These overrides identify the model to the base class. SupportedInterfaces reports
        /// Contactless alone, with no other interface flag combined in.
        /// </summary>
        public override ReaderPlatform Platform => ReaderPlatform.Apollo;
        public override ReaderType Type => ReaderType.ApolloSEProcessor;
        public override ReaderPhysicalInterface SupportedInterfaces => ReaderPhysicalInterface.Contactless;
        #region constructor

        /// <summary>
        /// The first base argument, 0x76B, is the same fixed value every other model here passes.
        /// Unlike them, the pid comes from the caller, so this one class can stand for readers with
        /// different product ids. The constructor makes no null check, so a null from the factory
        /// shows up only as a NullReferenceException when the matching method is first called.
        /// </summary>
        public ApolloSEProcessor(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, UInt32 pid, string serialNumber) : base(readerApi, 0x76B, pid, serialNumber)
        {
            _proxCardCapabilities = capabilitiesFactory.CreateProxCardCapabilities(readerApi);
            _iso14443ACardCapabilities = capabilitiesFactory.CreateIso14443ACardConfigurationCapabilities(readerApi);
            _iso14443BCardCapabilities = capabilitiesFactory.CreateIso14443BCardConfigurationCapabilities(readerApi);
            _iso15693CardCapabilities = capabilitiesFactory.CreateIso15693CardConfigurationCapabilities(readerApi);
            _feliCaCardCapabilities = capabilitiesFactory.CreateFelicaCardConfigurationCapabilities(readerApi);
            _techOrderCapabilities = capabilitiesFactory.CreateTechOrderCapabilities(readerApi);
            _iClass15693CardCapabilities = capabilitiesFactory.CreateIClass15693CardCapabilities(readerApi);
            _iClass14443BCardCapabilities = capabilitiesFactory.CreateIClass14443BCardCapabilities(readerApi);
            _configCardsCapabilities = capabilitiesFactory.CreateConfigCardsCapabilities(readerApi);
            _bleCapabilities = capabilitiesFactory.CreateBleSupportReaderCapabilities(readerApi);
        }

        #endregion
        #region IEnhancedPollingCapabilities
        /// <summary>
        /// Enhanced polling goes through the tech-order capability object rather than a separate
        /// one, so it shares that object with GetTechOrder and SetTechOrder.
        /// </summary>
        public bool GetEnhancedPollingEnable()
        {
            return _techOrderCapabilities.GetEnhancedPollingEnable();
        }

        public void SetEnhancedPollingEnable(bool value)
        {
            _techOrderCapabilities.SetEnhancedPollingEnable(value);
        }

        #endregion
        #region ITechOrderCapabilities

        public TechOrderSequence GetTechOrder()
        {
            return _techOrderCapabilities.GetTechOrder();
        }

        /// <summary>
        /// The sequence is passed on as given, and any check of its content is left to the
        /// tech-order capability.
        /// </summary>
        public void SetTechOrder(TechOrderSequence techOrder)
        {
            _techOrderCapabilities.SetTechOrder(techOrder);
        }
        #endregion
        #region HID Prox Configuration

        public bool GetProxEnable()
        {
            return _proxCardCapabilities.GetProxEnable();
        }

        public void SetProxEnable(bool value)
        {
            _proxCardCapabilities.SetProxEnable(value);
        }


        #endregion
        #region iClass 14443B configuration
        public bool GetiClass14443BEnable()
        {
            return _iClass14443BCardCapabilities.GetiClass14443BEnable();
        }

        public void SetiClass14443BEnable(bool value)
        {
            _iClass14443BCardCapabilities.SetiClass14443BEnable(value);
        }
        #endregion
        #region iso14443-14443A configuration
        public bool GetIso14443AEnable()
        {
            return _iso14443ACardCapabilities.GetIso14443AEnable();
        }

        public void SetIso14443AEnable(bool value)
        {
            _iso14443ACardCapabilities.SetIso14443AEnable(value);
        }
        #endregion
        #region iso14443-14443B configuration
        public bool GetIso14443BEnable()
        {
            return _iso14443BCardCapabilities.GetIso14443BEnable();
        }

        public void SetIso14443BEnable(bool value)
        {
            _iso14443BCardCapabilities.SetIso14443BEnable(value);
        }
        #endregion
        #region Configuration Felica Cards
        public bool GetFeliCaEnable()
        {
            // The wrapped interface spells the member Felica while this class exposes FeliCa, so
            // renaming either side means updating this line and the setter.
            return _feliCaCardCapabilities.GetFelicaEnable();
        }

        public void SetFeliCaEnable(bool value)
        {
            _feliCaCardCapabilities.SetFelicaEnable(value);
        }

        /// <summary>
        /// iClass 15693 has its own capability object, separate from the plain ISO 15693 one
        /// further down, so the two flags are read and set through different objects.
        /// </summary>
        public bool GetiClass15693Enable()
        {
            return _iClass15693CardCapabilities.GetiClass15693Enable();
        }

        public void SetiClass15693Enable(bool value)
        {
            _iClass15693CardCapabilities.SetiClass15693Enable(value);
        }
        #endregion
        #region iso15693 configuration
        public bool GetIso15693Enable()
        {
            return _iso15693CardCapabilities.GetIso15693Enable();
        }

        public void SetIso15693Enable(bool value)
        {
            _iso15693CardCapabilities.SetIso15693Enable(value);
        }
        #endregion

        #region Enabling/Disabling Config Cards
        public bool GetConfigCardsEnable()
        {
            return _configCardsCapabilities.GetConfigCardsEnable();
        }

        public void SetConfigCardsEnable(bool value)
        {
            _configCardsCapabilities.SetConfigCardsEnable(value);
        }
        #endregion

        #region IBleCommandBasicSupport

        /// <summary>
        /// The version string is returned exactly as the BLE capability produces it, with no
        /// parsing or null handling here.
        /// </summary>
        public string GetBleVersion()
        {
            return _bleCapabilities.GetBleVersion();
        }

        public bool GetBleEnable()
        {
            return _bleCapabilities.GetBleEnable();
        }

        public void SetBleEnable(bool value)
        {
            _bleCapabilities.SetBleEnable(value);
        }

        #endregion
    }
}

/*
 * Common Apollo reader model that exposes many reader settings by forwarding each call to a
 * capability object. The constructor runs the base CCID model constructor, then asks the
 * capabilities factory for fourteen capability objects, all bound to the same reader API, and
 * keeps them in readonly fields. Every public method after that is a one-line delegate to one of
 * those objects, so validation and reader traffic live in the capability implementations, not
 * here. Only the contactless interface is reported as supported.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data.Technologies;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses
{
    /// <summary>
    /// Common base class for Apollo 2/3 readers
    /// </summary>
    /// <seealso cref="CommonCcidReaderModel" />
    /// <seealso cref="ITechOrderCapabilities" />
    /// <seealso cref="IProxCardCapabilities" />
    /// <seealso cref="IiClass14443BCardCapabilities" />
    /// <seealso cref="IiClass15693CardCapabilities" />
    /// <seealso cref="IConfigCardsCapabilities" />
    /// <seealso cref="IContactlessPollingConfigurationCapabilities" />
    /// <seealso cref="IDiagnosticCapabilities" />
    /// <seealso cref="ISDRSupportCapabilities" />
    /// <seealso cref="ISEProcessorSupportCapabilities" />
    /// <seealso cref="ISystemConfigurationCapabilities" />
    /// <seealso cref="IPasswordCapabilities" />
    internal abstract class CommonApolloReaderModel : CommonCcidReaderModel,
        IContactlessPollingConfigurationCapabilities,
        ITechOrderCapabilities,
        IReaderCapabilities,
        IProxCardCapabilities,
        IiClass14443BCardCapabilities,
        IiClass15693CardCapabilities,
        IConfigCardsCapabilities,
        IDiagnosticCapabilities,
        ISDRSupportCapabilities,
        ISEProcessorSupportCapabilities,
        ISystemConfigurationCapabilities,
        IPasswordCapabilities
    {
        /// <summary>
        /// Made by the Apollo-specific diagnostic factory method, unlike the other fields; it
        /// serves both board type and antenna count.
        /// </summary>
        private readonly IDiagnosticCapabilities _diagnosticCapabilities;
        private readonly ISEProcessorSupportCapabilities _seProcessorSupportCapabilities;
        private readonly ISDRSupportCapabilities _sdrSupportCapabilities;
        private readonly IProxCardCapabilities _proxCardCapabilities;
        /// <summary>
        /// ISO 14443A, ISO 14443B, ISO 15693 and FeliCa flags each use their own configuration
        /// object; their interfaces are not in this class's declared list, but its Get/Set methods
        /// still forward to them.
        /// </summary>
        private readonly IIso14443ACardConfigurationCapabilities _iso14443ACardCapabilities;
        private readonly IIso14443BCardConfigurationCapabilities _iso14443BCardCapabilities;
        private readonly IIso15693CardConfigurationCapabilities _iso15693CardCapabilities;
        private readonly IFelicaCardConfigurationCapabilities _feliCaCardCapabilities;
        /// <summary>
        /// Serves both the tech order sequence and the enhanced polling flag.
        /// </summary>
        private readonly ITechOrderCapabilities _techOrderCapabilities;
        private readonly IiClass15693CardCapabilities _iClass15693CardCapabilities;
        private readonly IiClass14443BCardCapabilities _iClass14443BCardCapabilities;
        private readonly IConfigCardsCapabilities _configCardsCapabilities;
        /// <summary>
        /// Serves only the EEM enable flag in this class.
        /// </summary>
        private readonly ISystemConfigurationCapabilities _systemConfigurationCapabilities;
        /// <summary>
        /// Serves login, password change and every password-related setting below.
        /// </summary>
        private readonly IPasswordCapabilities _passwordCapabilities;

        /// <summary>
        /// Overrides the base value, so every Apollo model derived from this one reports
        /// contactless only unless it overrides this again.
        /// </summary>
        public override ReaderPhysicalInterface SupportedInterfaces => ReaderPhysicalInterface.Contactless;

        /// <summary>
        /// vid, pid and serialNumber only go to the base constructor; every capability is given the
        /// same readerApi, so all of them talk to one reader.
        /// </summary>
        protected CommonApolloReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber)
            : base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
        {
            // Runs after the base constructor; if any factory call throws, construction fails and
            // no model is produced.
            _diagnosticCapabilities = capabilitiesFactory.CreateApolloDiagnosticCapabilities(readerApi);
            _seProcessorSupportCapabilities = capabilitiesFactory.CreateSEProcessorSupportCapabilities(readerApi);
            _sdrSupportCapabilities = capabilitiesFactory.CreateSDRSupportCapabilities(readerApi);
            _proxCardCapabilities = capabilitiesFactory.CreateProxCardCapabilities(readerApi);
            _iso14443ACardCapabilities = capabilitiesFactory.CreateIso14443ACardConfigurationCapabilities(readerApi);
            _iso14443BCardCapabilities = capabilitiesFactory.CreateIso14443BCardConfigurationCapabilities(readerApi);
            _iso15693CardCapabilities = capabilitiesFactory.CreateIso15693CardConfigurationCapabilities(readerApi);
            _feliCaCardCapabilities = capabilitiesFactory.CreateFelicaCardConfigurationCapabilities(readerApi);
            _techOrderCapabilities = capabilitiesFactory.CreateTechOrderCapabilities(readerApi);
            _iClass15693CardCapabilities = capabilitiesFactory.CreateIClass15693CardCapabilities(readerApi);
            _iClass14443BCardCapabilities = capabilitiesFactory.CreateIClass14443BCardCapabilities(readerApi);
            _configCardsCapabilities = capabilitiesFactory.CreateConfigCardsCapabilities(readerApi);
            _systemConfigurationCapabilities = capabilitiesFactory.CreateSystemConfigurationCapabilities(readerApi);
            _passwordCapabilities = capabilitiesFactory.CreatePasswordCapabilities(readerApi);
        }

        /// <summary>
        /// Board type and antenna count both come from the diagnostic object.
        /// </summary>
        public BoardType GetBoardType()
        {
            return _diagnosticCapabilities.GetBoardType();
        }

        public byte GetNumberOfAntennas()
        {
            return _diagnosticCapabilities.GetNumberOfAntennas();
        }

        /// <summary>
        /// SAM version and ATR both come from the SE processor object, and the ATR bytes are passed
        /// back as that object returns them.
        /// </summary>
        public string GetSAMVersion()
        {
            return _seProcessorSupportCapabilities.GetSAMVersion();
        }

        public byte[] GetSAMAtr()
        {
            return _seProcessorSupportCapabilities.GetSAMAtr();
        }

        /// <summary>
        /// The SDR version is the only member served by the SDR support object.
        /// </summary>
        public string GetSDRVersion()
        {
            return _sdrSupportCapabilities.GetSDRVersion();
        }

        /// <summary>
        /// Enhanced polling is read and written through the tech order object rather than a
        /// separate one.
        /// </summary>
        public bool GetEnhancedPollingEnable()
        {
            return _techOrderCapabilities.GetEnhancedPollingEnable();
        }

        public void SetEnhancedPollingEnable(bool value)
        {
            _techOrderCapabilities.SetEnhancedPollingEnable(value);
        }
        /// <inheritdoc />
        public TechOrderSequence GetTechOrder()
        {
            return _techOrderCapabilities.GetTechOrder();
        }

        /// <inheritdoc />
        public void SetTechOrder(TechOrderSequence techOrder)
        {
            // The sequence is forwarded unchanged; this class does not check it.
            _techOrderCapabilities.SetTechOrder(techOrder);
        }

        /// <summary>
        /// Prox, iClass 14443B and iClass 15693 flags each go to their own object, and those
        /// interfaces are declared on this class.
        /// </summary>
        public bool GetProxEnable()
        {
            return _proxCardCapabilities.GetProxEnable();
        }

        public void SetProxEnable(bool value)
        {
            _proxCardCapabilities.SetProxEnable(value);
        }

        public bool GetiClass14443BEnable()
        {
            return _iClass14443BCardCapabilities.GetiClass14443BEnable();
        }

        public void SetiClass14443BEnable(bool value)
        {
            _iClass14443BCardCapabilities.SetiClass14443BEnable(value);
        }

        /// <summary>
        /// ISO 14443A and 14443B flags are forwarded to separate configuration objects.
        /// </summary>
        public bool GetIso14443AEnable()
        {
            return _iso14443ACardCapabilities.GetIso14443AEnable();
        }

        public void SetIso14443AEnable(bool value)
        {
            _iso14443ACardCapabilities.SetIso14443AEnable(value);
        }

        public bool GetIso14443BEnable()
        {
            return _iso14443BCardCapabilities.GetIso14443BEnable();
        }

        public void SetIso14443BEnable(bool value)
        {
            _iso14443BCardCapabilities.SetIso14443BEnable(value);
        }

        public bool GetFeliCaEnable()
        {
            // Forwards to GetFelicaEnable; the capability spells FeliCa differently from this
            // class.
            return _feliCaCardCapabilities.GetFelicaEnable();
        }

        public void SetFeliCaEnable(bool value)
        {
            _feliCaCardCapabilities.SetFelicaEnable(value);
        }

        public bool GetiClass15693Enable()
        {
            return _iClass15693CardCapabilities.GetiClass15693Enable();
        }

        public void SetiClass15693Enable(bool value)
        {
            _iClass15693CardCapabilities.SetiClass15693Enable(value);
        }

        /// <summary>
        /// The ISO 15693 flag uses a different object from the iClass 15693 flag above.
        /// </summary>
        public bool GetIso15693Enable()
        {
            return _iso15693CardCapabilities.GetIso15693Enable();
        }

        public void SetIso15693Enable(bool value)
        {
            _iso15693CardCapabilities.SetIso15693Enable(value);
        }

        /// <summary>
        /// The config cards flag goes to its own capability object.
        /// </summary>
        public bool GetConfigCardsEnable()
        {
            return _configCardsCapabilities.GetConfigCardsEnable();
        }

        public void SetConfigCardsEnable(bool value)
        {
            _configCardsCapabilities.SetConfigCardsEnable(value);
        }

        /// <summary>
        /// EEM is the only flag routed through the system configuration object.
        /// </summary>
        public bool GetEemEnable()
        {
            return _systemConfigurationCapabilities.GetEemEnable();
        }

        public void SetEemEnable(bool value)
        {
            _systemConfigurationCapabilities.SetEemEnable(value);
        }

        /// <summary>
        /// Old and new passwords are passed through as given; this class neither compares nor
        /// checks them.
        /// </summary>
        public void ChangePassword(string oldPassword, string newPassword)
        {
            _passwordCapabilities.ChangePassword(oldPassword, newPassword);
        }

        /// <summary>
        /// Login forwards the password unchanged to the password object.
        /// </summary>
        public void Login(string password)
        {
            _passwordCapabilities.Login(password);
        }

        public string GetPassword()
        {
            return _passwordCapabilities.GetPassword();
        }

        /// <summary>
        /// Readout state and disabling readout are both left to the password object.
        /// </summary>
        public bool IsPasswordReadoutEnabled()
        {
            return _passwordCapabilities.IsPasswordReadoutEnabled();
        }

        public void DisablePasswordReadout()
        {
            _passwordCapabilities.DisablePasswordReadout();
        }

        /// <summary>
        /// The lock setting is forwarded unchanged, and the getter below returns whatever the
        /// password object reports.
        /// </summary>
        public void SetPasswordProtectedInterfaces(InterfaceLockSetting lockedInterfaces)
        {
            _passwordCapabilities.SetPasswordProtectedInterfaces(lockedInterfaces);
        }

        public InterfaceLockSetting GetPasswordProtectedInterfaces()
        {
            return _passwordCapabilities.GetPasswordProtectedInterfaces();
        }

        /// <summary>
        /// The timeout is a ushort, so it can range from 0 to 65535; any meaning of the unit lies
        /// with the password object.
        /// </summary>
        public ushort GetPasswordTimeout()
        {
            return _passwordCapabilities.GetPasswordTimeout();
        }

        public void SetPasswordTimeout(ushort timeout)
        {
            _passwordCapabilities.SetPasswordTimeout(timeout);
        }

        public uint GetPasswordMinLength()
        {
            return _passwordCapabilities.GetPasswordMinLength();
        }

        /// <summary>
        /// The minimum length is a uint forwarded unchanged, so no range is enforced here.
        /// </summary>
        public void SetPasswordMinLength(uint minLength)
        {
            _passwordCapabilities.SetPasswordMinLength(minLength);
        }
    }
}

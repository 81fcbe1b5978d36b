using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses
{
    /// <summary>
    /// Adds diagnostics, card-attribute and configuration capabilities to the base model. Every
    /// member forwards to a helper built by the factory. These are the interfaces
    /// GetCapabilities&lt;T&gt; can return for such readers.
    /// </summary>
    internal abstract class CommonCcidReaderModel : BaseReaderModel, ICommonDiagnosticReaderCapabilities, ISCardAttribCapabilities, IConfigurationControlCapabilities
    {
        private readonly ICommonDiagnosticReaderCapabilities _readerCapabilities;
        private readonly ISCardAttribCapabilities _sCardAttribCapabilities;
        private readonly IConfigurationControlCapabilities _readerCommands;

        protected CommonCcidReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber)
            : base(readerApi, vid, pid, serialNumber)
        {
            // The base constructor has already rejected a null readerApi, so only the factory
            // needs checking here. The factory's own results are stored unchecked.
            ThrowIf.ArgumentIsNull(capabilitiesFactory, nameof(capabilitiesFactory));
            // All helpers receive the same reader API, so they act on one shared connection.
            _sCardAttribCapabilities = capabilitiesFactory.CreateSCardAttribCapabilities(readerApi);
            // The diagnostics helper also receives the IDs that the concrete model passes to this
            // constructor.
            _readerCapabilities = capabilitiesFactory.CreateCommonDiagnosticReaderCapabilities(readerApi, vid, pid);
            _readerCommands = capabilitiesFactory.CreateConfigurationControlCapabilities(readerApi);
        }

        /// <summary>
        /// Diagnostics group. Each value comes from the diagnostics helper, not from the properties
        /// set in the base constructor.
        /// </summary>
        public string GetFirmwareLabel()
        {
            return _readerCapabilities.GetFirmwareLabel();
        }

        public string GetProductPlatform()
        {
            return _readerCapabilities.GetProductPlatform();
        }

        public string GetProductName()
        {
            return _readerCapabilities.GetProductName();
        }

        public string GetVendorName()
        {
            return _readerCapabilities.GetVendorName();
        }

        public string GetFirmwareVersion()
        {
            return _readerCapabilities.GetFirmwareVersion();
        }

        public string GetHardwareVersion()
        {
            return _readerCapabilities.GetHardwareVersion();
        }

        /// <summary>
        /// Read through the helper, not from the ProductId property.
        /// </summary>
        public uint GetProductId()
        {
            return _readerCapabilities.GetProductId();
        }

        /// <summary>
        /// Read through the helper, not from the VendorId property.
        /// </summary>
        public uint GetVendorId()
        {
            return _readerCapabilities.GetVendorId();
        }

        /// <summary>
        /// Read through the helper, not from the SerialNumber property given at construction.
        /// </summary>
        public string GetSerialNumber()
        {
            return _readerCapabilities.GetSerialNumber();
        }

        /// <summary>
        /// Card-attribute group. Every member forwards to the attribute helper and returns its
        /// result unchanged.
        /// </summary>
        public string AnswerToResetString()
        {
            return _sCardAttribCapabilities.AnswerToResetString();
        }

        public byte[] AsyncProtocolTypes()
        {
            return _sCardAttribCapabilities.AsyncProtocolTypes();
        }

        public byte[] ChannelId()
        {
            return _sCardAttribCapabilities.ChannelId();
        }

        public byte[] Characteristics()
        {
            return _sCardAttribCapabilities.Characteristics();
        }

        public byte[] CurrentBlockWaitingTime()
        {
            return _sCardAttribCapabilities.CurrentBlockWaitingTime();
        }

        public byte[] CurrentBitRateConversionFactor()
        {
            return _sCardAttribCapabilities.CurrentBitRateConversionFactor();
        }

        public byte[] CurrentCharacterWaitingTime()
        {
            return _sCardAttribCapabilities.CurrentCharacterWaitingTime();
        }

        public byte[] CurrentClockConversionFactor()
        {
            return _sCardAttribCapabilities.CurrentClockConversionFactor();
        }

        public byte[] CurrentClockRate()
        {
            return _sCardAttribCapabilities.CurrentClockRate();
        }

        public byte[] CurrentErrorBlockControlEncoding()
        {
            return _sCardAttribCapabilities.CurrentErrorBlockControlEncoding();
        }

        public byte[] CurrentGuardTime()
        {
            return _sCardAttribCapabilities.CurrentGuardTime();
        }

        public byte[] CurrentInformationFieldSizeCard()
        {
            return _sCardAttribCapabilities.CurrentInformationFieldSizeCard();
        }

        public byte[] CurrentInformationFieldSizeDevice()
        {
            return _sCardAttribCapabilities.CurrentInformationFieldSizeDevice();
        }

        public byte[] CurrentIOState()
        {
            return _sCardAttribCapabilities.CurrentIOState();
        }

        public byte[] CurrentProtocolType()
        {
            return _sCardAttribCapabilities.CurrentProtocolType();
        }

        public byte[] CurrentWaitingTime()
        {
            return _sCardAttribCapabilities.CurrentWaitingTime();
        }

        public byte[] DefaultClockRate()
        {
            return _sCardAttribCapabilities.DefaultClockRate();
        }

        public byte[] DefaultDataRate()
        {
            return _sCardAttribCapabilities.DefaultDataRate();
        }

        public string DeviceFriendlyName()
        {
            return _sCardAttribCapabilities.DeviceFriendlyName();
        }

        public byte[] DeviceFriendlyNameA()
        {
            return _sCardAttribCapabilities.DeviceFriendlyNameA();
        }

        public byte[] DeviceFriendlyNameW()
        {
            return _sCardAttribCapabilities.DeviceFriendlyNameW();
        }

        public byte[] DeviceInUse()
        {
            return _sCardAttribCapabilities.DeviceInUse();
        }

        public string DeviceSystemName()
        {
            return _sCardAttribCapabilities.DeviceSystemName();
        }

        public byte[] DeviceSystemNameA()
        {
            return _sCardAttribCapabilities.DeviceSystemNameA();
        }

        public byte[] DeviceSystemNameW()
        {
            return _sCardAttribCapabilities.DeviceSystemNameW();
        }

        public byte[] DeviceUnit()
        {
            return _sCardAttribCapabilities.DeviceUnit();
        }

        public byte[] EscAuthRequest()
        {
            return _sCardAttribCapabilities.EscAuthRequest();
        }

        public byte[] EscCancel()
        {
            return _sCardAttribCapabilities.EscCancel();
        }

        public byte[] EscReset()
        {
            return _sCardAttribCapabilities.EscReset();
        }

        public byte[] ExtendedBlockWaitTime()
        {
            return _sCardAttribCapabilities.ExtendedBlockWaitTime();
        }

        public byte[] ICCInterfaceStatus()
        {
            return _sCardAttribCapabilities.ICCInterfaceStatus();
        }

        public byte[] ICCPresence()
        {
            return _sCardAttribCapabilities.ICCPresence();
        }

        public byte[] ICCTypePerAtr()
        {
            return _sCardAttribCapabilities.ICCTypePerAtr();
        }

        public byte[] MaxClockRate()
        {
            return _sCardAttribCapabilities.MaxClockRate();
        }

        public byte[] MaxDataRate()
        {
            return _sCardAttribCapabilities.MaxDataRate();
        }

        public byte[] MaxInformationFieldSizeDevice()
        {
            return _sCardAttribCapabilities.MaxInformationFieldSizeDevice();
        }

        public byte[] MaxInput()
        {
            return _sCardAttribCapabilities.MaxInput();
        }

        public byte[] PowerManagementSupport()
        {
            return _sCardAttribCapabilities.PowerManagementSupport();
        }

        /// <summary>
        /// This is the only setter in the attribute group. The new value is passed on as given.
        /// </summary>
        public void SupressT1InformationFieldSizeRequest(byte[] newValue)
        {
            _sCardAttribCapabilities.SupressT1InformationFieldSizeRequest(newValue);
        }

        public byte[] SyncProtocolTypes()
        {
            return _sCardAttribCapabilities.SyncProtocolTypes();
        }

        public byte[] UserAuthInputDevice()
        {
            return _sCardAttribCapabilities.UserAuthInputDevice();
        }

        public byte[] UserToCardAuthDevice()
        {
            return _sCardAttribCapabilities.UserToCardAuthDevice();
        }

        public string VendorInterfaceDeviceType()
        {
            return _sCardAttribCapabilities.VendorInterfaceDeviceType();
        }

        public string VendorInterfaceDeviceTypeSerialNumber()
        {
            return _sCardAttribCapabilities.VendorInterfaceDeviceTypeSerialNumber();
        }

        public byte[] VendorInterfaceDeviceTypeVersion()
        {
            return _sCardAttribCapabilities.VendorInterfaceDeviceTypeVersion();
        }

        public string VendorName()
        {
            return _sCardAttribCapabilities.VendorName();
        }

        /// <summary>
        /// Passes true to the helper unless the caller passes false.
        /// </summary>
        public void ApplySettings(bool reboot = true)
        {
            _readerCommands.ApplySettings(reboot);
        }

        /// <summary>
        /// Forwards to the configuration helper. This model keeps no settings state of its own.
        /// </summary>
        public void RestoreFactoryDefaults()
        {
            _readerCommands.RestoreFactoryDefaults();
        }

        public void RebootDevice()
        {
            _readerCommands.RebootDevice();
        }
    }
}

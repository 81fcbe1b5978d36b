/*
 * Exposes a fixed set of smart-card reader attributes as methods by pairing each attribute id with
 * a byte-array feature provider that the constructor builds once from a factory. Every accessor
 * except one calls its provider's GetFeature and either returns the bytes unchanged, renders them
 * as a hex string, or decodes them as UTF-8. SupressT1InformationFieldSizeRequest is the only
 * member that writes, through SetFeature. Providers and the reader API are held for the instance's
 * lifetime, so the constructor is the one place that decides which attribute id backs which
 * method. Each call goes to its provider again, so any caching or failure handling is the
 * provider's.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
	internal class SCardAttribCapabilities : ISCardAttribCapabilities
	{
		/// <summary>
		/// One provider per attribute. Each readonly field is assigned exactly once in the
		/// constructor, and field names do not always match their attribute ids word for word, so
		/// the constructor is the reference for which id backs which field.
		/// </summary>
		private readonly IFeatureProvider<byte[]> _featureProviderAnswerToResetString;
		private readonly IFeatureProvider<byte[]> _featureProviderAsyncProtocolTypes;
		private readonly IFeatureProvider<byte[]> _featureProviderChannelId;
		private readonly IFeatureProvider<byte[]> _featureProviderCharacteristics;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentBitRateConversionFactor;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentBlockWaitingTime;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentCharacterWaitingTime;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentClockConversionFactor;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentClockRate;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentErrorBlockControlEncoding;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentGuardTime;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentInformationFieldSizeCard;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentInformationFieldSizeDevice;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentIOState;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentProtocolType;
		private readonly IFeatureProvider<byte[]> _featureProviderCurrentWaitingTime;
		private readonly IFeatureProvider<byte[]> _featureProviderDefaultClockRate;
		private readonly IFeatureProvider<byte[]> _featureProviderDefaultDataRate;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceFriendlyNameA;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceFriendlyNameW;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceInUse;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceSystemNameA;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceSystemNameW;
		private readonly IFeatureProvider<byte[]> _featureProviderDeviceUnit;
		private readonly IFeatureProvider<byte[]> _featureProviderEscAuthRequest;
		private readonly IFeatureProvider<byte[]> _featureProviderEscCancel;
		private readonly IFeatureProvider<byte[]> _featureProviderEscReset;
		private readonly IFeatureProvider<byte[]> _featureProviderExtendedBlockWaitTime;
		private readonly IFeatureProvider<byte[]> _featureProviderICCInterfaceStatus;
		private readonly IFeatureProvider<byte[]> _featureProviderICCPresence;
		private readonly IFeatureProvider<byte[]> _featureProviderICCTypePerAtr;
		private readonly IFeatureProvider<byte[]> _featureProviderMaxClockRate;
		private readonly IFeatureProvider<byte[]> _featureProviderMaxDataRate;
		private readonly IFeatureProvider<byte[]> _featureProviderMaxInformationFileSizeDevice;
		private readonly IFeatureProvider<byte[]> _featureProviderMaxInput;
		private readonly IFeatureProvider<byte[]> _featureProviderPowerManagementSupport;
		/// <summary>
		/// The same instance is handed to every provider in the constructor.
		/// </summary>
		private readonly IReaderApi                               _readerApi;
		private readonly IFeatureProvider<byte[]> _featureProviderSupressT1InformationFileSizeRequest;
		private readonly IFeatureProvider<byte[]> _featureProviderSyncProtocolTypes;
		private readonly IFeatureProvider<byte[]> _featureProviderUserAuthInputDevice;
		private readonly IFeatureProvider<byte[]> _featureProviderUserToCardAuthDevice;
		private readonly IFeatureProvider<byte[]> _featureProviderVendorInterfaceDeviceType;
		private readonly IFeatureProvider<byte[]> _featureProviderVendorInterfaceDeviceTypeSerialNumber;
		private readonly IFeatureProvider<byte[]> _featureProviderVendorInterfaceDeviceTypeVersion;
		private readonly IFeatureProvider<byte[]> _featureProviderVendorName;
		/// <summary>
		/// Builds every provider up front, so if the factory throws for any id, construction fails
		/// and no partly built instance is returned.
		/// </summary>
		public SCardAttribCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
		{
			// The factory is checked before the reader API, so when both are null the error names
			// featureProvidersFactory.
			ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
			ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));

			_readerApi = readerApi;
			// This first call passes the stored _readerApi while the others pass the readerApi
			// parameter; after the assignment above, both are the same reference.
			_featureProviderAnswerToResetString = featureProvidersFactory.CreateSCardAttribFeatureProvider(_readerApi, SmartCardAttributeId.AnswerToResetString);
			_featureProviderChannelId = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.ChannelId);
			_featureProviderCharacteristics = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.Characteristics);
			_featureProviderCurrentBlockWaitingTime = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentBlockWaitingTime);
			_featureProviderCurrentBitRateConversionFactor = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentBitRateConversionFactor);
			_featureProviderCurrentCharacterWaitingTime = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentCharacterWaitingTime);
			_featureProviderCurrentClockConversionFactor = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentClockConversionFactor);
			_featureProviderCurrentClockRate = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentClockRate);
			_featureProviderCurrentErrorBlockControlEncoding = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentErrorBlockControlEncoding);
			_featureProviderCurrentGuardTime = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentGuardTime);
			_featureProviderDeviceFriendlyNameA = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceFriendlyNameA);
			_featureProviderDeviceFriendlyNameW = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceFriendlyNameW);
			_featureProviderDeviceInUse = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceInUse);
			_featureProviderDeviceSystemNameA = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceSystemNameA);
			_featureProviderDeviceSystemNameW = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceSystemNameW);
			_featureProviderDeviceUnit = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DeviceUnit);
			_featureProviderPowerManagementSupport = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.PowerManagementSupport);
			_featureProviderVendorInterfaceDeviceType = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.VendorInterfaceDeviceType);
			_featureProviderVendorInterfaceDeviceTypeSerialNumber = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.VendorInterfaceDeviceTypeSerialNumber);
			_featureProviderVendorInterfaceDeviceTypeVersion = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.VendorInterfaceDeviceTypeVersion);
			_featureProviderVendorName = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.VendorName);
			// From here the assignments no longer follow field order. Each still pairs a field
			// with the id that matches its name, allowing for differing spellings such as
			// AsynchronusProtocolTypes and IccInterfaceStatus.
			_featureProviderAsyncProtocolTypes = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.AsynchronusProtocolTypes);
			_featureProviderCurrentIOState = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentIoState);
			_featureProviderCurrentProtocolType = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentProtocolType);
			_featureProviderCurrentWaitingTime = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentWaitingTime);
			_featureProviderDefaultClockRate = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DefaultClockRate);
			_featureProviderDefaultDataRate = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.DefaultDataRate);
			_featureProviderExtendedBlockWaitTime = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.ExtendedBlockWaitTime);
			_featureProviderICCInterfaceStatus = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.IccInterfaceStatus);
			_featureProviderICCPresence = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.IccPresence);
			_featureProviderMaxClockRate = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.MaxClockRate);
			_featureProviderMaxDataRate = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.MaxDataRate);
			// The field spelled with FileSize is backed by the MaxInformationFieldSizeDevice
			// attribute id.
			_featureProviderMaxInformationFileSizeDevice = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.MaxInformationFieldSizeDevice);
			_featureProviderMaxInput = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.MaxInput);
			_featureProviderSyncProtocolTypes = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.SyncProtocolTypes);
			// The SupressT1 field spelled with FileSize is backed by the
			// SupressT1InformationFieldSizeRequest id, and it is the only provider this class
			// writes to.
			_featureProviderSupressT1InformationFileSizeRequest = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.SupressT1InformationFieldSizeRequest);
			_featureProviderCurrentInformationFieldSizeCard = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentInformationFieldSizeCard);
			_featureProviderCurrentInformationFieldSizeDevice = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.CurrentInformationFieldSizeDevice);
			_featureProviderICCTypePerAtr = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.IccTypePerAtr);
			_featureProviderEscCancel = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.EscCancel);
			_featureProviderEscReset = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.EscReset);
			_featureProviderEscAuthRequest = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.EscAuthRequest);
			_featureProviderUserAuthInputDevice = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.UserAuthInputDevice);
			_featureProviderUserToCardAuthDevice = featureProvidersFactory.CreateSCardAttribFeatureProvider(readerApi, SmartCardAttributeId.UserToCardAuthDevice);
		}

		/// <summary>
		/// Returns the attribute bytes as text produced by the ToHexString extension called with
		/// false, unlike most getters here, which return raw bytes.
		/// </summary>
		public string AnswerToResetString()
		{
			return _featureProviderAnswerToResetString.GetFeature().ToHexString(false);
		}

		/// <summary>
		/// Like the plain getters below, returns the provider's array with no length check or
		/// decoding; callers must interpret the attribute layout themselves.
		/// </summary>
		public byte[] AsyncProtocolTypes()
		{
			return _featureProviderAsyncProtocolTypes.GetFeature();
		}

		public byte[] ChannelId()
		{
			return _featureProviderChannelId.GetFeature();
		}

		public byte[] Characteristics()
		{
			return _featureProviderCharacteristics.GetFeature();
		}

		/// <summary>
		/// Each invocation calls GetFeature again instead of reusing a result held in this class.
		/// </summary>
		public byte[] CurrentBlockWaitingTime()
		{
			return _featureProviderCurrentBlockWaitingTime.GetFeature();
		}

		public byte[] CurrentBitRateConversionFactor()
		{
			return _featureProviderCurrentBitRateConversionFactor.GetFeature();
		}

		public byte[] CurrentCharacterWaitingTime()
		{
			return _featureProviderCurrentCharacterWaitingTime.GetFeature();
		}

		public byte[] CurrentClockConversionFactor()
		{
			return _featureProviderCurrentClockConversionFactor.GetFeature();
		}

		public byte[] CurrentClockRate()
		{
			return _featureProviderCurrentClockRate.GetFeature();
		}

		public byte[] CurrentErrorBlockControlEncoding()
		{
			return _featureProviderCurrentErrorBlockControlEncoding.GetFeature();
		}

		public byte[] CurrentGuardTime()
		{
			return _featureProviderCurrentGuardTime.GetFeature();
		}

		public byte[] CurrentInformationFieldSizeCard()
		{
			return _featureProviderCurrentInformationFieldSizeCard.GetFeature();
		}

		public byte[] CurrentInformationFieldSizeDevice()
		{
			return _featureProviderCurrentInformationFieldSizeDevice.GetFeature();
		}

		public byte[] CurrentIOState()
		{
			return _featureProviderCurrentIOState.GetFeature();
		}

		public byte[] CurrentProtocolType()
		{
			return _featureProviderCurrentProtocolType.GetFeature();
		}

		public byte[] CurrentWaitingTime()
		{
			return _featureProviderCurrentWaitingTime.GetFeature();
		}

		public byte[] DefaultClockRate()
		{
			return _featureProviderDefaultClockRate.GetFeature();
		}

		public byte[] DefaultDataRate()
		{
			return _featureProviderDefaultDataRate.GetFeature();
		}

		/// <summary>
		/// Decodes the bytes from the A provider as UTF-8; the W provider is not consulted. Nothing
		/// is trimmed, so zero bytes from the provider stay in the string as '\0', and invalid
		/// sequences become U+FFFD. For example, bytes {0x52, 0x31} yield "R1".
		/// </summary>
		public string DeviceFriendlyName()
		{
			return System.Text.Encoding.UTF8.GetString(_featureProviderDeviceFriendlyNameA.GetFeature());
		}

		/// <summary>
		/// Returns the raw bytes that DeviceFriendlyName decodes, for callers that need a different
		/// decoding.
		/// </summary>
		public byte[] DeviceFriendlyNameA()
		{
			return _featureProviderDeviceFriendlyNameA.GetFeature();
		}

		/// <summary>
		/// Returns the W provider's bytes unchanged; no method in this class decodes them.
		/// </summary>
		public byte[] DeviceFriendlyNameW()
		{
			return _featureProviderDeviceFriendlyNameW.GetFeature();
		}

		public byte[] DeviceInUse()
		{
			return _featureProviderDeviceInUse.GetFeature();
		}

		/// <summary>
		/// Applies the same UTF-8 decoding as DeviceFriendlyName to the DeviceSystemNameA provider,
		/// with the same handling of zero bytes and invalid sequences.
		/// </summary>
		public string DeviceSystemName()
		{
			return System.Text.Encoding.UTF8.GetString(_featureProviderDeviceSystemNameA.GetFeature());
		}

		public byte[] DeviceSystemNameA()
		{
			return _featureProviderDeviceSystemNameA.GetFeature();
		}

		/// <summary>
		/// Raw bytes only, as with DeviceFriendlyNameW; DeviceSystemName does not read this
		/// provider.
		/// </summary>
		public byte[] DeviceSystemNameW()
		{
			return _featureProviderDeviceSystemNameW.GetFeature();
		}

		public byte[] DeviceUnit()
		{
			return _featureProviderDeviceUnit.GetFeature();
		}

		/// <summary>
		/// The Esc getters read through GetFeature like the rest; nothing in this class writes to
		/// them.
		/// </summary>
		public byte[] EscAuthRequest()
		{
			return _featureProviderEscAuthRequest.GetFeature();
		}

		public byte[] EscCancel()
		{
			return _featureProviderEscCancel.GetFeature();
		}

		public byte[] EscReset()
		{
			return _featureProviderEscReset.GetFeature();
		}

		public byte[] ExtendedBlockWaitTime()
		{
			return _featureProviderExtendedBlockWaitTime.GetFeature();
		}

		public byte[] ICCInterfaceStatus()
		{
			return _featureProviderICCInterfaceStatus.GetFeature();
		}

		public byte[] ICCPresence()
		{
			return _featureProviderICCPresence.GetFeature();
		}

		public byte[] ICCTypePerAtr()
		{
			return _featureProviderICCTypePerAtr.GetFeature();
		}

		public byte[] MaxClockRate()
		{
			return _featureProviderMaxClockRate.GetFeature();
		}

		public byte[] MaxDataRate()
		{
			return _featureProviderMaxDataRate.GetFeature();
		}

		/// <summary>
		/// Reads the provider stored in the field spelled with FileSize, which the constructor
		/// paired with the MaxInformationFieldSizeDevice id.
		/// </summary>
		public byte[] MaxInformationFieldSizeDevice()
		{
			return _featureProviderMaxInformationFileSizeDevice.GetFeature();
		}

		public byte[] MaxInput()
		{
			return _featureProviderMaxInput.GetFeature();
		}

		/// <summary>
		/// Raw bytes, as returned by the provider built for the PowerManagementSupport id.
		/// </summary>
		public byte[] PowerManagementSupport()
		{
			return _featureProviderPowerManagementSupport.GetFeature();
		}

		/// <summary>
		///     Supress contact T1 information field size request.
		/// </summary>
		/// <param name="newValue">
		///     The new value to be setup.
		/// </param>
		public void SupressT1InformationFieldSizeRequest(byte[] newValue)
		{
			// Passes newValue on unchanged, with no null or length check here, so any validation
			// belongs to the provider.
			_featureProviderSupressT1InformationFileSizeRequest.SetFeature(newValue);
		}

		public byte[] SyncProtocolTypes()
		{
			return _featureProviderSyncProtocolTypes.GetFeature();
		}

		public byte[] UserAuthInputDevice()
		{
			return _featureProviderUserAuthInputDevice.GetFeature();
		}

		public byte[] UserToCardAuthDevice()
		{
			return _featureProviderUserToCardAuthDevice.GetFeature();
		}

		/// <summary>
		/// Uses the same UTF-8 decoding as DeviceFriendlyName, so zero bytes and invalid sequences
		/// are handled the same way.
		/// </summary>
		public string VendorInterfaceDeviceType()
		{
			return System.Text.Encoding.UTF8.GetString(_featureProviderVendorInterfaceDeviceType.GetFeature());
		}

		/// <summary>
		/// The serial number comes back as decoded text, not hex, and bytes that are not valid
		/// UTF-8 are replaced rather than preserved.
		/// </summary>
		public string VendorInterfaceDeviceTypeSerialNumber()
		{
			return System.Text.Encoding.UTF8.GetString(_featureProviderVendorInterfaceDeviceTypeSerialNumber.GetFeature());
		}

		/// <summary>
		/// Unlike the type and serial-number getters, the version is returned as raw bytes.
		/// </summary>
		public byte[] VendorInterfaceDeviceTypeVersion()
		{
			return _featureProviderVendorInterfaceDeviceTypeVersion.GetFeature();
		}

		/// <summary>
		/// Decodes the vendor name from UTF-8 like the other string getters, with no trimming of
		/// the result.
		/// </summary>
		public string VendorName()
		{
			return System.Text.Encoding.UTF8.GetString(_featureProviderVendorName.GetFeature());
		}
	}
}

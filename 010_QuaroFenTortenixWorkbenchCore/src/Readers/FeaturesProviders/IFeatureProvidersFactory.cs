using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	/// <summary>
	/// Creates one feature provider per reader setting, each bound to the reader API it is given.
	/// </summary>
	internal interface IFeatureProvidersFactory
	{
		IFeatureProvider<string> CreateFirmwareLabelFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateProductPlatformFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateProductNameFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateVendorNameFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateFirmwareVersionFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateHardwareVersionFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// This is the only factory method that takes an attribute id, so one method serves every
		/// SmartCardAttributeId. It yields bytes, not a typed value.
		/// </summary>
		IFeatureProvider<byte[]> CreateSCardAttribFeatureProvider(IReaderApi readerApi, SmartCardAttributeId sCardAttrId);
		IFeatureProvider<OperatingMode> CreateOperatingModeFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<ExchangeLevel> CreateExchangeLevelFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<VoltageSequence> CreateVoltageSequenceFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// The non-generic providers carry no value; they are used for the apply, reboot and
		/// restore actions.
		/// </summary>
		IFeatureProvider CreateApplySettingsFeatureProvider(IReaderApi readerApi);
		IFeatureProvider CreateApplySettingsNoRebootFeatureProvider(IReaderApi readerApi);
		IFeatureProvider CreateRebootDeviceFeatureProvider(IReaderApi readerApi);
		IFeatureProvider CreateRestoreFactoryDefaultsFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// This name differs from CreateiClass15693EnableFeatureProvider only in letter case. Both
		/// are separate members, so callers must use the exact spelling.
		/// </summary>
		IFeatureProvider<bool> CreateiCLASS15693EnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateFelicaEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<FelicaBaudRates> CreateFelicaRxTxBaudRatesFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateIso14443AEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateIso14443BEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateIso15693EnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateMifareKeyCacheFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateMifarePreferredFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<PollingFrequency> CreateSleepModePollingFrequencyFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateSleepModeCardDetectionEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateEmdSupressionEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<PollingSearchOrder> CreatePollingSearchOrderFeatureProvider( IReaderApi readerApi);
		/// <summary>
		/// ISO 14443 A and B both use Iso14443BaudRates, while Felica has its own FelicaBaudRates
		/// type.
		/// </summary>
		IFeatureProvider<Iso14443BaudRates> CreateIso14443ARxTxBaudRatesFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<Iso14443BaudRates> CreateIso14443BRxTxBaudRatesFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateBLEVersioneFatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateBLEEnableFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// A single byte, so the count is limited to 0 to 255.
		/// </summary>
		IFeatureProvider<byte> CreateNumberOfAntennasFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateSEProcessorVersionFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<byte[]> CreateSEProcessorAtrFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateSDRVersionFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<BoardType> CreateBoardTypeFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateSerialNumberFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateContactSlotEnableFeatureProvider( IReaderApi readerApi);
		IFeatureProvider<bool> CreateEnhancedPollingFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<TechOrderSequence> CreateTechOrderFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateProxEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateiClass14443BEnableFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// CardIdentificationCapabilities uses this provider as the source of GetCardId.
		/// </summary>
		IFeatureProvider<byte[]> CreateGetCardDataProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateiClass15693EnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateConfigCardEnableFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// PhysicalAccessControlBitsCapabilities uses this provider as the source of GetPacsData.
		/// </summary>
		IFeatureProvider<byte[]> CreatePacsDataFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreateEemEnableFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateLoginFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// Both passwords travel as one value, with the current password first and the new one
		/// second.
		/// </summary>
		IFeatureProvider<(string CurrentPassword, string NewPassword)> CreateChangePasswordFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<string> CreateGetPasswordFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<bool> CreatePasswordLockFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<InterfaceLockSetting> CreatePasswordProtectedInterfacesFeatureProvider(IReaderApi readerApi);
		/// <summary>
		/// The timeout is a ushort, so it ranges from 0 to 65535.
		/// </summary>
		IFeatureProvider<ushort> CreatePasswordTimeoutFeatureProvider(IReaderApi readerApi);
		IFeatureProvider<uint> CreatePasswordLengthFeatureProvider(IReaderApi readerApi);
	}
}

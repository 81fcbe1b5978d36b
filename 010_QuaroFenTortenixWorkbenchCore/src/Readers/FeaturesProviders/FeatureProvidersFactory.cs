/*
 * Builds one feature-provider object per reader feature, each one wrapping the IReaderApi passed
 * in. Every method creates a new provider on each call, with no caching and no null check, so two
 * calls for the same feature give separate objects that share only the reader API. The type
 * argument of each returned IFeatureProvider is the type that feature's value is read or written
 * as. The providers shown in the other files send a request through ReaderApi and then decode the
 * reply.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	/// <summary>
	/// The class has no fields, so one factory instance can serve any number of readers. The only
	/// per-reader data is the readerApi argument, which each provider it builds keeps.
	/// </summary>
	internal class FeatureProvidersFactory : IFeatureProvidersFactory
	{
		public IFeatureProvider<string> CreateFirmwareLabelFeatureProvider(IReaderApi readerApi)
		{
			return new FirmwareLabelFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateProductPlatformFeatureProvider(IReaderApi readerApi)
		{
			return new ProductPlatformFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateProductNameFeatureProvider(IReaderApi readerApi)
		{
			return new ProductNameFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateVendorNameFeatureProvider(IReaderApi readerApi)
		{
			return new VendorNameFeatureProvider(readerApi);
		}

		/// <summary>
		/// The TLV version is the only feature typed as int. The other numeric features use byte,
		/// ushort or uint.
		/// </summary>
		public IFeatureProvider<int> CreateTlvVersionFeatureProvider(IReaderApi readerApi)
		{
			return new TlvVersionFeatureProvider(readerApi);
		}

		/// <summary>
		/// The firmware and hardware version providers format their reply by checking the concrete
		/// reader API type. For any type other than ApolloReaderApi or AviatorReaderApi they throw
		/// NotSupportedException. So these factory calls succeed for any reader, but a later
		/// GetFeature call may not.
		/// </summary>
		public IFeatureProvider<string> CreateFirmwareVersionFeatureProvider(IReaderApi readerApi)
		{
			return new FirmwareVersionFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateHardwareVersionFeatureProvider(IReaderApi readerApi)
		{
			return new HardwareVersionFeatureProvider(readerApi);
		}

		/// <summary>
		/// This is the only method here that takes a second argument. The attribute id goes to the
		/// provider's constructor, so reading a different attribute means building another
		/// provider.
		/// </summary>
		public IFeatureProvider<byte[]> CreateSCardAttribFeatureProvider(IReaderApi readerApi, SmartCardAttributeId sCardAttrId)
		{
			return new SCardAttribFeatureProvider(readerApi, sCardAttrId);
		}

		public IFeatureProvider<OperatingMode> CreateOperatingModeFeatureProvider(IReaderApi readerApi)
		{
			return new OperatingModeFeatureProvider(readerApi);
		}

		public IFeatureProvider<ExchangeLevel> CreateExchangeLevelFeatureProvider(IReaderApi readerApi)
		{
			return new ExchangeLevelFeatureProvider(readerApi);
		}

		public IFeatureProvider<VoltageSequence> CreateVoltageSequenceFeatureProvider(IReaderApi readerApi)
		{
			return new VoltageSequenceFeatureProvider(readerApi);
		}

		/// <summary>
		/// This method returns the non-generic IFeatureProvider, as do the no-reboot apply, reboot
		/// and factory-reset methods after it. None of those four carries a value type argument.
		/// </summary>
		public IFeatureProvider CreateApplySettingsFeatureProvider(IReaderApi readerApi)
		{
			return new ApplySettingsFeatureProvider(readerApi);
		}


		/// <summary>
		/// The parameter is written with a qualified name. Inside this namespace that name resolves
		/// to the same IReaderApi the other methods take.
		/// </summary>
		public IFeatureProvider CreateApplySettingsNoRebootFeatureProvider(Core.Readers.ReaderAPIs.IReaderApi readerApi)
		{
			return new ApplySettingsNoRebootFeatureProvider(readerApi);
		}

		public IFeatureProvider CreateRebootDeviceFeatureProvider(IReaderApi readerApi)
		{
			return new RebootDeviceFeatureProvider(readerApi);
		}

		public IFeatureProvider CreateRestoreFactoryDefaultsFeatureProvider(IReaderApi readerApi)
		{
			return new RestoreFactoryDefaultsFeatureProvider(readerApi);
		}

		/// <summary>
		/// This method and CreateiClass15693EnableFeatureProvider further down both build
		/// ICLASS15693EnableFeatureProvider. Their names differ only in letter case, and either one
		/// gives an equivalent provider.
		/// </summary>
		public IFeatureProvider<bool> CreateiCLASS15693EnableFeatureProvider(IReaderApi readerApi)
		{
			return new ICLASS15693EnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateFelicaEnableFeatureProvider(IReaderApi readerApi)
		{
			return new FelicaEnableFeatureProvider(readerApi);
		}

		/// <summary>
		/// FelicaBaudRates is built from the first reply byte by the provider further down.
		/// </summary>
		public IFeatureProvider<FelicaBaudRates> CreateFelicaRxTxBaudRatesFeatureProvider(IReaderApi readerApi)
		{
			return new FelicaRxTxBaudRatesFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateIso14443AEnableFeatureProvider(IReaderApi readerApi)
		{
			return new Iso14443AEnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateIso14443BEnableFeatureProvider(IReaderApi readerApi)
		{
			return new Iso14443BEnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateIso15693EnableFeatureProvider(IReaderApi readerApi)
		{
			return new Iso15693EnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateMifareKeyCacheFeatureProvider(IReaderApi readerApi)
		{
			return new MifareKeyCacheFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateMifarePreferredFeatureProvider(IReaderApi readerApi)
		{
			return new MifarePreferredFeatureProvider(readerApi);
		}

		public IFeatureProvider<PollingFrequency> CreateSleepModePollingFrequencyFeatureProvider(IReaderApi readerApi)
		{
			return new SleepModePollingFrequencyFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateSleepModeCardDetectionEnableFeatureProvider(IReaderApi readerApi)
		{
			return new SleepModeCardDetectionEnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateEmdSupressionEnableFeatureProvider(IReaderApi readerApi)
		{
			return new EmdSupressionEnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<PollingSearchOrder> CreatePollingSearchOrderFeatureProvider(
			IReaderApi readerApi)
		{
			return new PollingSearchOrderFeatureProvider(readerApi);
		}

		/// <summary>
		/// The 14443A and 14443B baud-rate methods both use Iso14443BaudRates. Only the provider
		/// class, and so the request it sends, differs between them.
		/// </summary>
		public IFeatureProvider<Iso14443BaudRates> CreateIso14443ARxTxBaudRatesFeatureProvider(IReaderApi readerApi)
		{
			return new Iso14443ARxTxBaudRatesFeatureProvider(readerApi);
		}

		public IFeatureProvider<Iso14443BaudRates> CreateIso14443BRxTxBaudRatesFeatureProvider(IReaderApi readerApi)
		{
			return new Iso14443BRxTxBaudRatesFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateBLEVersioneFatureProvider(IReaderApi readerApi)
		{
			return new BLEVersioneFatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateBLEEnableFeatureProvider(IReaderApi readerApi)
		{
			return new BleEnableFeatureProvider(readerApi);
		}

		/// <summary>
		/// The antenna count is typed as a single byte, which limits it to 0 through 255.
		/// </summary>
		public IFeatureProvider<byte> CreateNumberOfAntennasFeatureProvider(IReaderApi readerApi)
		{
			return new NumberOfAntennasFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateSEProcessorVersionFeatureProvider(IReaderApi readerApi)
		{
			return new SEProcessorVersionFeatureProvider(readerApi);
		}

		/// <summary>
		/// The ATR, card data and PACS data methods return raw byte arrays. The PACS provider
		/// further down returns the decoded reply bytes unchanged.
		/// </summary>
		public IFeatureProvider<byte[]> CreateSEProcessorAtrFeatureProvider(IReaderApi readerApi)
		{
			return new SEProcessorAtrFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateSDRVersionFeatureProvider(IReaderApi readerApi)
		{
			return new SDRVersionFeatureProvider(readerApi);
		}

		public IFeatureProvider<BoardType> CreateBoardTypeFeatureProvider(IReaderApi readerApi)
		{
			return new BoardTypeFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateSerialNumberFeatureProvider(IReaderApi readerApi)
		{
			return new SerialNumberFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateContactSlotEnableFeatureProvider(
			IReaderApi readerApi)
		{
			return new ContactSlotEnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateEnhancedPollingFeatureProvider(IReaderApi readerApi)
		{
			return new EnhancedPollingFeatureProvider(readerApi);
		}

		public IFeatureProvider<TechOrderSequence> CreateTechOrderFeatureProvider(IReaderApi readerApi)
		{
			return new TechOrderFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateProxEnableFeatureProvider(IReaderApi readerApi)
		{
			return new ProxEnableFeatureProvider(readerApi);
		}

		/// <summary>
		/// This provider writes true as 0xFF, while the other enable providers shown write 1. Its
		/// getter treats any nonzero byte as true, so either encoding reads back as enabled.
		/// </summary>
		public IFeatureProvider<bool> CreateiClass14443BEnableFeatureProvider(IReaderApi readerApi)
		{
			return new IClass14443BEnableFeatureProvider(readerApi);
		}

		/// <summary>
		/// The method is named CreateGetCardDataProvider, but the class it builds is
		/// CardDataFeatureProvider.
		/// </summary>
		public IFeatureProvider<byte[]> CreateGetCardDataProvider(IReaderApi readerApi)
		{
			return new CardDataFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateiClass15693EnableFeatureProvider(IReaderApi readerApi)
		{
			return new ICLASS15693EnableFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateConfigCardEnableFeatureProvider(IReaderApi readerApi)
		{
			return new ConfigCardsFeatureProvider(readerApi);
		}

		public IFeatureProvider<byte[]> CreatePacsDataFeatureProvider(IReaderApi readerApi)
		{
			return new PacsDataFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreateEemEnableFeatureProvider(IReaderApi readerApi)
		{
			return new EemEnableFeatureProvider(readerApi);
		}

		/// <summary>
		/// Login takes a single string. Change-password takes a named tuple, so the current and new
		/// passwords travel together as one value.
		/// </summary>
		public IFeatureProvider<string> CreateLoginFeatureProvider(IReaderApi readerApi)
		{
			return new LoginFeatureProvider(readerApi);
		}

		public IFeatureProvider<(string CurrentPassword, string NewPassword)> CreateChangePasswordFeatureProvider(IReaderApi readerApi)
		{
			return new ChangePasswordFeatureProvider(readerApi);
		}

		public IFeatureProvider<string> CreateGetPasswordFeatureProvider(IReaderApi readerApi)
		{
			return new GetPasswordFeatureProvider(readerApi);
		}

		public IFeatureProvider<bool> CreatePasswordLockFeatureProvider(IReaderApi readerApi)
		{
			return new PasswordLockFeatureProvider(readerApi);
		}

		public IFeatureProvider<InterfaceLockSetting> CreatePasswordProtectedInterfacesFeatureProvider(IReaderApi readerApi)
		{
			return new PasswordProtectedInterfaceFeatureProvider(readerApi);
		}

		/// <summary>
		/// The timeout is a ushort (0 to 65535) and the length is a uint, so the value range of
		/// each feature is bounded by its type.
		/// </summary>
		public IFeatureProvider<ushort> CreatePasswordTimeoutFeatureProvider(IReaderApi readerApi)
		{
			return new PasswordTimeoutFeatureProvider(readerApi);
		}

		public IFeatureProvider<uint> CreatePasswordLengthFeatureProvider(IReaderApi readerApi)
		{
			return new PasswordLengthFeatureProvider(readerApi);
		}
	}
}

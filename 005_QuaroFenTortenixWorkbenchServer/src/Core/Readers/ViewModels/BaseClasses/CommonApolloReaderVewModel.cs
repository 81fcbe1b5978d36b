/*
 * Exposes an Apollo reader's firmware, hardware, SAM and SDR versions, board type and antenna
 * count as lazily fetched properties. Each value is pulled from a capability object of the wrapped
 * reader model and kept after the first non-null answer. Public methods forward EEM interface,
 * apply-settings, reboot and PACS requests to the matching capabilities. Most members turn a
 * missing capability into null, false or no action through null-conditional calls.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Utilities;


namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
	public abstract class CommonApolloReaderVewModel : BaseReaderViewModel, ICommonApolloReaderViewModel
	{
		#region ICommonApolloReaderViewModel

		/// <summary>
		/// Each backing field stays null until its getter first receives a non-null value. Until
		/// then, every read repeats the capability query.
		/// </summary>
		private string _firmwareVersion;
		public string FirmwareVersion => _firmwareVersion ?? (_firmwareVersion = GetFirmwareVersion());

		private string _hardwareVersion;
		public string HardwareVersion => _hardwareVersion ?? (_hardwareVersion = GetHardwareVersion());

		private string _samVersion;
		public string SAMVersion => _samVersion ?? (_samVersion = GetSAMVersion());

		private string _sdrVersion;
		public string SDRVersion => _sdrVersion ?? (_sdrVersion = GetSDRVersion());

		/// <summary>
		/// Nullable value types let the same `??` caching work for the board type and antenna
		/// count.
		/// </summary>
		private BoardType? _boardType;
		public BoardType? BoardType => _boardType ?? (_boardType = GetBoardType());

		private byte? _numberOfAntennas;
		public byte? NumberOfAntennas => _numberOfAntennas ?? (_numberOfAntennas = GetNumberOfAntennas());

		#endregion

		#region c-tor

		protected CommonApolloReaderVewModel(IReaderModel readerModel) : base(readerModel)
		{
		}

		#endregion

		#region Private

		private string GetFirmwareVersion()
		{
			return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetFirmwareVersion();
		}

		private string GetHardwareVersion()
		{
			return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetHardwareVersion();
		}

		private string GetSAMVersion()
		{
			return ReaderModel.GetCapabilities<ISEProcessorSupportCapabilities>()?.GetSAMVersion();
		}

		private string GetSDRVersion()
		{
			return ReaderModel.GetCapabilities<ISDRSupportCapabilities>()?.GetSDRVersion();
		}

		private BoardType? GetBoardType()
		{
			return ReaderModel.GetCapabilities<IDiagnosticCapabilities>()?.GetBoardType();
		}

		private byte? GetNumberOfAntennas()
		{
			return ReaderModel.GetCapabilities<IDiagnosticCapabilities>()?.GetNumberOfAntennas();
		}

		#endregion

		#region Public

		public bool IsEemInterfaceEnabled()
		{
			return ReaderModel.GetCapabilities<ISystemConfigurationCapabilities>().GetEemEnable();
		}

		public void SwitchEemInterface(bool enabled)
		{
			ReaderModel.GetCapabilities<ISystemConfigurationCapabilities>().SetEemEnable(enabled);
		}

		/// <summary>
		/// Does nothing when the reader model has no configuration control capability; the same
		/// holds for `RebootDevice`.
		/// </summary>
		public void ApplySettings()
		{
			ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.ApplySettings();
		}

		public void RebootDevice()
		{
			ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.RebootDevice();
		}

		/// <summary>
		/// Returns false, leaving `pacs` null, when no smart card is available, the card lacks the
		/// PACS bits capability, or no data comes back. Otherwise `pacs` holds the bytes converted
		/// with `ToHexString`.
		/// </summary>
		public bool TryGetPacsData(out string pacs)
		{
			pacs = null;
			// Checked first, so the smart card's capabilities are queried only when a card is
			// available.
			if (!IsSmartCardAvailable)
				return false;
			var pacsBytes = ReaderModel.SmartCard.GetCapabilities<IPhysicalAccessControlBitsCapabilities>()?.GetPacsData();
			if (pacsBytes == null)
				return false;
			pacs = pacsBytes.ToHexString(false);
			return true;
		}

		#endregion
	}
}

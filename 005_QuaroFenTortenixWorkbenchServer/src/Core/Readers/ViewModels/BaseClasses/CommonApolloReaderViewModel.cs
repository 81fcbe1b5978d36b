/*
 * Extends the base reader view model with Apollo-family features, each passed to a capability that
 * is looked up on the reader model at call time. Diagnostic values (firmware, hardware, SAM, SDR,
 * board, antennas) are fetched lazily and cached in private fields once a non-null answer arrives.
 * The remaining methods switch the EEM interface, apply settings and reboot, read PACS bits from a
 * present card, and manage the password. Most of these pass the call straight through without
 * caching.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class CommonApolloReaderViewModel : BaseReaderViewModel, ICommonApolloReaderViewModel
    {
        private string _firmwareVersion;
        private string _hardwareVersion;
        private string _samVersion;
        private byte[] _samAtr;
        private string _sdrVersion;
        private BoardType? _boardType;
        private byte? _numberOfAntennas;

        /// <summary>
        /// Each cache uses ??, so a null answer, such as from a missing capability, is never stored
        /// and the capability is queried again on the next read. Once a value is stored it is not
        /// refreshed for the life of the instance.
        /// </summary>
        public string FirmwareVersion => _firmwareVersion ?? (_firmwareVersion = GetFirmwareVersion());
        public string HardwareVersion => _hardwareVersion ?? (_hardwareVersion = GetHardwareVersion());
        public string SAMVersion => _samVersion ?? (_samVersion = GetSAMVersion());
        /// <summary>
        /// The cached array itself is returned on every later read, not a copy.
        /// </summary>
        public byte[] SAMAtr => _samAtr ?? (_samAtr = GetSAMAtr());
        public string SDRVersion => _sdrVersion ?? (_sdrVersion = GetSDRVersion());
        public BoardType? BoardType => _boardType ?? (_boardType = GetBoardType());
        public byte? NumberOfAntennas => _numberOfAntennas ?? (_numberOfAntennas = GetNumberOfAntennas());

        protected CommonApolloReaderViewModel(IReaderModel readerModel)
            : base(readerModel)
        {
        }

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
        private byte[] GetSAMAtr()
        {
            return ReaderModel.GetCapabilities<ISEProcessorSupportCapabilities>()?.GetSAMAtr();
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

        /// <summary>
        /// Reports the EEM setting as true or false, or null when the read fails. Any exception is
        /// swallowed, including the one raised when GetCapabilities returns null and the call is
        /// made on that null.
        /// </summary>
        public bool? IsEemInterfaceEnabled()
        {
            var systemConfigurationCapabilities = ReaderModel.GetCapabilities<ISystemConfigurationCapabilities>();
            try
            {
                return systemConfigurationCapabilities.GetEemEnable();
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the getter, this write has no exception handling, so failures reach the caller.
        /// </summary>
        public void SwitchEemInterface(bool enabled)
        {
            ReaderModel.GetCapabilities<ISystemConfigurationCapabilities>().SetEemEnable(enabled);
        }

        /// <summary>
        /// With a null configuration capability these two calls do nothing. ApplySettings passes
        /// true for reboot unless told otherwise.
        /// </summary>
        public void ApplySettings(bool reboot = true)
        {
            ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.ApplySettings(reboot);
        }

        public void RebootDevice()
        {
            ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.RebootDevice();
        }

        /// <summary>
        /// Returns false, with pacs left null, when no card is present, when the card lacks the
        /// access-control-bits capability, or when that capability returns no data. Otherwise pacs
        /// holds the data as a hex string.
        /// </summary>
        public bool TryGetPacsData(out string pacs)
        {
            pacs = null;
            if (!IsSmartCardAvailable)
            {
                return false;
            }

            var data = ReaderModel.SmartCard?.GetCapabilities<IPhysicalAccessControlBitsCapabilities>()?.GetPacsData();
            if (data == null)
            {
                return false;
            }

            pacs = data.ToHexString();
            return true;
        }

        /// <summary>
        /// The password methods below pass straight to the password capability with no null check
        /// and no caching, so every call reaches the reader and any exception comes back to the
        /// caller.
        /// </summary>
        public void Login(string password)
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().Login(password);
        }

        public void ChangePassword(string oldPassword, string newPassword)
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().ChangePassword(oldPassword, newPassword);
        }

        public string GetPassword()
        {
            return ReaderModel.GetCapabilities<IPasswordCapabilities>().GetPassword();
        }

        public bool IsPasswordReadoutEnabled()
        {
            return ReaderModel.GetCapabilities<IPasswordCapabilities>().IsPasswordReadoutEnabled();
        }

        public void DisablePasswordReadout()
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().DisablePasswordReadout();
        }

        public void SetPasswordProtectedInterfaces(InterfaceLockSetting settings)
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().SetPasswordProtectedInterfaces(settings);
        }

        public InterfaceLockSetting GetPasswordProtectedInterfaces()
        {
            return ReaderModel.GetCapabilities<IPasswordCapabilities>().GetPasswordProtectedInterfaces();
        }

        public void SetPasswordTimeout(ushort timeout)
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().SetPasswordTimeout(timeout);
        }

        public ushort GetPasswordTimeout()
        {
            return ReaderModel.GetCapabilities<IPasswordCapabilities>().GetPasswordTimeout();
        }

        public uint GetPasswordMinLength()
        {
            return ReaderModel.GetCapabilities<IPasswordCapabilities>().GetPasswordMinLength();
        }

        public void SetPasswordMinLength(uint length)
        {
            ReaderModel.GetCapabilities<IPasswordCapabilities>().SetPasswordMinLength(length);
        }

        public void RestoreFactoryDefaults()
        {
            ReaderModel.GetCapabilities<IConfigurationControlCapabilities>().RestoreFactoryDefaults();
        }
    }
}

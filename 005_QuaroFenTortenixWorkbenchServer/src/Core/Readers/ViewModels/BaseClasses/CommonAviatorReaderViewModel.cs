/*
 * Extends the base reader view model with Aviator-family details. Identification strings are read
 * lazily from the diagnostic capability, the communication channel is decoded from the PC/SC
 * channel id attribute, and apply and restore calls go to the configuration capability. A value is
 * cached only once it is non-null, so absent data is queried again on each read.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class CommonAviatorReaderViewModel : BaseReaderViewModel, ICommonAviatorReaderViewModel
    {
        private string _firmwareLabel;
        private string _vendorName;
        private string _productName;
        private string _productPlatform;
        private string _firmwareVersion;
        private string _hardwareVersion;
        private CommunicationChannelType? _communicationChannel;

        public string FirmwareLabel => _firmwareLabel ?? (_firmwareLabel = GetFirmwareLabel());
        public string VendorName => _vendorName ?? (_vendorName = GetVendorName());
        public string ProductName => _productName ?? (_productName = GetProductName());
        public string ProductPlatform => _productPlatform ?? (_productPlatform = GetProductPlatform());
        public string FirmwareVersion => _firmwareVersion ?? (_firmwareVersion = GetFirmwareVersion());
        public string HardwareVersion => _hardwareVersion ?? (_hardwareVersion = GetHardwareVersion());
        public CommunicationChannelType? CommunicationChannel => _communicationChannel ?? (_communicationChannel = GetCommunicationChannel());
        /// <summary>
        /// Yields n/a when the channel could not be read or decoded.
        /// </summary>
        public string CommunicationChannelDescription =>
            CommunicationChannel == null ? NotAvailableValue : CommunicationChannel.GetDescription();

        protected CommonAviatorReaderViewModel(IReaderModel readerModel)
            : base(readerModel)
        {
        }

        public void ApplySettings(bool reboot = true)
        {
            // Both configuration calls are skipped without error when the capability is missing.
            ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.ApplySettings(reboot);
        }

        public void RestoryFactoryDefaults()
        {
            ReaderModel.GetCapabilities<IConfigurationControlCapabilities>()?.RestoreFactoryDefaults();
        }

        private string GetFirmwareLabel()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetFirmwareLabel();
        }
        private string GetVendorName()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetVendorName();
        }
        private string GetProductName()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetProductName();
        }
        private string GetProductPlatform()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>()?.GetProductPlatform();
        }
        private string GetFirmwareVersion()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>().GetFirmwareVersion();
        }
        private string GetHardwareVersion()
        {
            return ReaderModel.GetCapabilities<ICommonDiagnosticReaderCapabilities>().GetHardwareVersion();
        }

        /// <summary>
        /// Returns null if the attribute capability is missing, if the channel id is not exactly 4
        /// bytes, or if the reader answers NotSupported or Unexpected. Other PcScException errors
        /// and other exception types propagate.
        /// </summary>
        private CommunicationChannelType? GetCommunicationChannel()
        {
            ISCardAttribCapabilities sCardAttribCapabilities = ReaderModel.GetCapabilities<ISCardAttribCapabilities>();

            try
            {
                byte[] channelData = sCardAttribCapabilities?.ChannelId();
                if (channelData == null || channelData.Length != 4)
                {
                    return null;
                }

                // Reads the upper 16-bit half of the 4-byte value in host byte order. On a
                // little-endian machine that is bytes 2 and 3, so 00 00 20 00 gives 0x0020 and
                // therefore Usb.
                return IdentifyChannelType(BitConverter.ToUInt16(channelData, BitConverter.IsLittleEndian ? 2 : 0));
            }
            catch (PcScException ex) when (ex.PcScError == PcScError.NotSupported || ex.PcScError == PcScError.Unexpected)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps a channel type word to the enum. A value outside the six listed codes is checked
        /// against the vendor-defined pattern.
        /// </summary>
        private static CommunicationChannelType? IdentifyChannelType(uint channelType)
        {
            switch (channelType)
            {
                case 0x0001u:
                    return CommunicationChannelType.SerialIo;
                case 0x0002u:
                    return CommunicationChannelType.ParallelIo;
                case 0x0004u:
                    return CommunicationChannelType.Ps2Keyboard;
                case 0x0008u:
                    return CommunicationChannelType.Scsi;
                case 0x0010u:
                    return CommunicationChannelType.Ide;
                case 0x0020u:
                    return CommunicationChannelType.Usb;
                default:
                    {
                        // Vendor-defined requires the low byte's high nibble to be F and its low
                        // nibble not to be F. So 0x00F1 is vendor-defined, while 0x00FF and 0x0040
                        // give null; bits above the low byte are not checked.
                        if ((channelType & 0xF0u) == 0xF0u && (channelType & 0x0Fu) != 0x0Fu)
                        {
                            return CommunicationChannelType.VendorDefined;
                        }

                        return null;
                    }
            }
        }
    }
}

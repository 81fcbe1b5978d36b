using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace EvraLin
{
    // Report generator event delegate
    public delegate void ReportGenEventHandler(Object sender, ReportEventArgs e);
    // Parameter Group or Sub-group
    public enum ParamGroup
    {
        /// <summary>
        /// Values run 0 to 17 in declaration order. End sits before DLP onward, so any loop from
        /// Start to End skips those later groups.
        /// </summary>
        Start = 0,
        NameNotes,
        CommunicationSettings,
        Symbologies,
        AdvancedDataFormatting,
        ImageSettings,
        BluetoothSettings,
        General,
        OtherSettings,
        FirmwareList,
        SupportedScannerModels,
        End,
        DLP,
        ScanToneDetails,
        MDF,
        UDI,
        FlexiScript,
        PLI,
        // Names the callers use; an alias is another spelling of a member above.
        Appendix,
        BarcodeInfo,
        Cable,
        DataOptions,
        Image,
        NoConfig,
        None,
        NULL,
        Options,
        ScannerCables,
        SetParameterRanges,
        Title,
        Cables = Cable,
    }

    public enum ParamSubCategory
    {
        ADF_PREFIX_SUFFIX,
        MDF,
        DL,
        /// <summary>
        /// Values are set explicitly: ADF_PREFIX_SUFFIX 0, MDF 1, DL 2, NONE 3, UDI 4, PLI 5. NONE
        /// is placed last but equals 3, so a stored number keeps its meaning only while these
        /// values stay fixed.
        /// </summary>
        UDI = 4,
        PLI,
        NONE = 3,
        // Names the callers use; an alias is another spelling of a member above.
        ADF = 6,
        BaseADF,
        GeneralCat,
        PF,
        Synapse50,
        None = NONE,
    }

    // Barcode types - enum used to determine which barcode 
    // to print while printing a copy of the menu
    public enum BarcodeTypes
    {
        /// <summary>
        /// Numbering starts at 1, so default(BarcodeTypes) (0) is none of the named kinds.
        /// </summary>
        ParamBarcode = 1,
        PairingBarcodeScannerBase,
        PairingBarcodeOpenBluetooth,
        SPCICommunicationBarcode,
        USBCommunicationBarcode,
        DefaultsBarcode,
        RebootBarcode,
        ImageBarcode,
        PairingBarcodeSPPMaster,
        PairingBarcodeSPPSlave,
        PairingBarcodeHIDSalve,
        TriggerBarcode,
        // Names the callers use; an alias is another spelling of a member above.
        Common,
        PairingBarcodeHidProfileMaster,
        PairingCradleBarcodes,
        PairingHostBarcodes,
        QRCode,
        DefaultsBarcodes = DefaultsBarcode,
        PairingBarcodeHidProfileSlave = PairingBarcodeHIDSalve,
        TriggerBarcodes = TriggerBarcode,
        PairingSPPMasterBarcodes = PairingBarcodeSPPMaster,
        BARCODE_PAIRING_SPPMASTER_BARCODE = PairingBarcodeSPPMaster,
        PairingSPPSlaveBarcodes = PairingBarcodeSPPSlave,
        BARCODE_PAIRING_SPPSLAVE_BARCODE = PairingBarcodeSPPSlave,
        PairingHIDSlaveBarcodes = PairingBarcodeHIDSalve,
        BARCODE_PAIRING_HIDPSLAVE_BARCODE = PairingBarcodeHIDSalve,
        USBCommBarcodes = USBCommunicationBarcode,
        BARCODE_COMM_USB = USBCommunicationBarcode,
        SerialUSBConnectivity = USBCommunicationBarcode,
        SPCIBarcodes = SPCICommunicationBarcode,
        BARCODE_SPCI = SPCICommunicationBarcode,
        SerialCommunication = SPCICommunicationBarcode,
        RebootScannerBarcodes = RebootBarcode,
        BARCODE_SYSTEM_REBOOT_SCANNER = RebootBarcode,
        BARCODE_SET_DEFAULTS_SCANNER = DefaultsBarcode,
        SetDefaults = DefaultsBarcode,
        BARCODE_TRIGGER_ASSIGNMENT = TriggerBarcode,
        BARCODE_PAIRING_HOST_BARCODE = PairingHostBarcodes,
        BARCODE_PAIRING_CRADLE_BARCODE = PairingCradleBarcodes,
    }

    // PDF417 compaction types
    public enum EnumPDF417Compaction
    {
        /// <summary>
        /// Numbering starts at 1, so 0 matches no compaction mode.
        /// </summary>
        Text = 1,
        Binary,
        Numeric,
    }

}

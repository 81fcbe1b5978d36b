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
        PLI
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
        NONE = 3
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
        TriggerBarcode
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

using System.Windows;


namespace NGHelp
{
    /// <summary>
    /// Selects the branch taken by ShowHelpTopic and the folder prefix looked up in HelpGroupList.
    /// About and Root have folder entries of their own only if registered; About is never
    /// registered, so it is only handled by its own branch.
    /// </summary>
    public enum HelpGroup
    {
        Window ,
        Root ,
        GettingStrated ,
        Misc ,
        Symbologies ,
        About ,
        HostInterface ,
        QuickStartInfo ,
        Firmware
    }
    /// <summary>
    /// Each value's name is used as the key into HelpScreens, so renaming a member breaks its
    /// lookup. Members with no HelpScreens entry make the Show methods fall back or do nothing.
    /// </summary>
    public enum HelpScreenState
    {
        HelpMain,
        Overview,
        QuicStartInfo,
        NewConfig,
        NewConfigDetails,
        ConnectedScanners,
        DiscoverScanners,
        LoadConfig,
        ScannerNotConnected,
        USBConnection,
        RS232Connection,
        SPCIConnection,
        ConfigSummary,
        NameNotes,
        CableConnections,
        Symbologies,
        ADF,
        ADFDetails,
        ADFRules,
        MDFRules,
        DLSetting,
        UDISetting,
        Imaging,
        General,
        PrintOptions,
        Wireless,
        LoadPrint,
        PrintReport,
        ParameterReport,
        BarcodeReport,
        ActivityReport,
        ScannerListReport,
        DataViewReport,
        DataFormattingLibrary,
        LoadToScanner,
        CheckForUpdates,
        FirmwareDownload,
        CloneScanner,
        QuickStartReporting,
        QuickStartConnectedScanners,
        QuickStartADF,
        AutoDetectRSM,
        OpenSrcLIC,
        ScannerLEDStates,
        DataView,
        DataValidationReport,
        Preferences,
        ScannerListReportOnline,
        ScannerListReportOffline
    }
}

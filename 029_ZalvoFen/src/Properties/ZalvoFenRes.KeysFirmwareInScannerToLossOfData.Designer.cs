namespace ZalvoFen.Properties {
    
    
    public partial class ZalvoFenRes {
        
        public static string FirmwareInScanner367 {
            get {
                return ResourceManager.GetString("FirmwareInScanner367", resourceCulture);
            }
        }
        
        public static string FirmwareResident329 {
            get {
                return ResourceManager.GetString("FirmwareResident329", resourceCulture);
            }
        }
        
        public static string FirmwareSelectedDoes_Message909 {
            get {
                return ResourceManager.GetString("FirmwareSelectedDoes_Message909", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateDurati_Message965 {
            get {
                return ResourceManager.GetString("FirmwareUpdateDurati_Message965", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateRequired {
            get {
                return ResourceManager.GetString("FirmwareUpdateRequired", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateRequiredContent {
            get {
                return ResourceManager.GetString("FirmwareUpdateRequiredContent", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateWillOn_Message1019 {
            get {
                return ResourceManager.GetString("FirmwareUpdateWillOn_Message1019", resourceCulture);
            }
        }
        
        public static string FirmwareVersion310 {
            get {
                return ResourceManager.GetString("FirmwareVersion310", resourceCulture);
            }
        }
        
        public static string FirmwareVersion311 {
            get {
                return ResourceManager.GetString("FirmwareVersion311", resourceCulture);
            }
        }
        
        public static string FirmwareVersion330 {
            get {
                return ResourceManager.GetString("FirmwareVersion330", resourceCulture);
            }
        }
        
        public static string FirmwareVersions312 {
            get {
                return ResourceManager.GetString("FirmwareVersions312", resourceCulture);
            }
        }
        
        public static string FirstBarcodeEnables_Message818 {
            get {
                return ResourceManager.GetString("FirstBarcodeEnables_Message818", resourceCulture);
            }
        }
        
        public static string FirstSelectTheComPo_Message1023 {
            get {
                return ResourceManager.GetString("FirstSelectTheComPo_Message1023", resourceCulture);
            }
        }
        
        public static string FlashBeep145 {
            get {
                return ResourceManager.GetString("FlashBeep145", resourceCulture);
            }
        }
        
        public static string FlashBeepScanner368 {
            get {
                return ResourceManager.GetString("FlashBeepScanner368", resourceCulture);
            }
        }
        
        public static string FlashDriveReport355 {
            get {
                return ResourceManager.GetString("FlashDriveReport355", resourceCulture);
            }
        }
        
        public static string ForDetailedInformation_Message1100 {
            get {
                return ResourceManager.GetString("ForDetailedInformation_Message1100", resourceCulture);
            }
        }
        
        public static string ForFurtherSupportPl_Message896 {
            get {
                return ResourceManager.GetString("ForFurtherSupportPl_Message896", resourceCulture);
            }
        }
        
        public static string ForLinux {
            get {
                return ResourceManager.GetString("ForLinux", resourceCulture);
            }
        }
        
        public static string ForSupportPleaseCont_Message759 {
            get {
                return ResourceManager.GetString("ForSupportPleaseCont_Message759", resourceCulture);
            }
        }
        
        public static string ForTheCurrentConfigu_Message737 {
            get {
                return ResourceManager.GetString("ForTheCurrentConfigu_Message737", resourceCulture);
            }
        }
        
        public static string ForWindows {
            get {
                return ResourceManager.GetString("ForWindows", resourceCulture);
            }
        }
        
        public static string FromInternetExplorer1 {
            get {
                return ResourceManager.GetString("FromInternetExplorer1", resourceCulture);
            }
        }
        
        public static string FromInternetExplorer2 {
            get {
                return ResourceManager.GetString("FromInternetExplorer2", resourceCulture);
            }
        }
        
        public static string FromTheActionMenuToF_Message644 {
            get {
                return ResourceManager.GetString("FromTheActionMenuToF_Message644", resourceCulture);
            }
        }
        
        public static string FULLSTOP {
            get {
                return ResourceManager.GetString("FULLSTOP", resourceCulture);
            }
        }
        
        public static string Functions127 {
            get {
                return ResourceManager.GetString("Functions127", resourceCulture);
            }
        }
        
        public static string FutureImplementation_Message485 {
            get {
                return ResourceManager.GetString("FutureImplementation_Message485", resourceCulture);
            }
        }
        
        public static string GenderFormat193 {
            get {
                return ResourceManager.GetString("GenderFormat193", resourceCulture);
            }
        }
        
        public static string GenerateBarCode277 {
            get {
                return ResourceManager.GetString("GenerateBarCode277", resourceCulture);
            }
        }
        
        public static string GeneratingReportPlea_Message597 {
            get {
                return ResourceManager.GetString("GeneratingReportPlea_Message597", resourceCulture);
            }
        }
        
        public static string GetParameters217 {
            get {
                return ResourceManager.GetString("GetParameters217", resourceCulture);
            }
        }
        
        public static string GetParametersFromRs_Message601 {
            get {
                return ResourceManager.GetString("GetParametersFromRs_Message601", resourceCulture);
            }
        }
        
        public static string GetScannerConfigurat_Message585 {
            get {
                return ResourceManager.GetString("GetScannerConfigurat_Message585", resourceCulture);
            }
        }
        
        public static string GoBackAndSelectAnoth_Message576 {
            get {
                return ResourceManager.GetString("GoBackAndSelectAnoth_Message576", resourceCulture);
            }
        }
        
        public static string GoBackToSelectAnothe_Message575 {
            get {
                return ResourceManager.GetString("GoBackToSelectAnothe_Message575", resourceCulture);
            }
        }
        
        public static string GoToTheCableConnect_Message984 {
            get {
                return ResourceManager.GetString("GoToTheCableConnect_Message984", resourceCulture);
            }
        }
        
        public static string GraiFormat {
            get {
                return ResourceManager.GetString("GraiFormat", resourceCulture);
            }
        }
        
        public static string GroupName128 {
            get {
                return ResourceManager.GetString("GroupName128", resourceCulture);
            }
        }
        
        public static string GroupPrefix168 {
            get {
                return ResourceManager.GetString("GroupPrefix168", resourceCulture);
            }
        }
        
        public static string GroupSuffix169 {
            get {
                return ResourceManager.GetString("GroupSuffix169", resourceCulture);
            }
        }
        
        public static string GS1DigitalLinkModeTitle {
            get {
                return ResourceManager.GetString("GS1DigitalLinkModeTitle", resourceCulture);
            }
        }
        
        public static string GS1Mode1UPCCode {
            get {
                return ResourceManager.GetString("GS1Mode1UPCCode", resourceCulture);
            }
        }
        
        public static string GS1ModesEncodedData {
            get {
                return ResourceManager.GetString("GS1ModesEncodedData", resourceCulture);
            }
        }
        
        public static string HasBeenUpdatedToVers_Message483 {
            get {
                return ResourceManager.GetString("HasBeenUpdatedToVers_Message483", resourceCulture);
            }
        }
        
        public static string HasChanged180 {
            get {
                return ResourceManager.GetString("HasChanged180", resourceCulture);
            }
        }
        
        public static string HaveConnectivityToIn_Message776 {
            get {
                return ResourceManager.GetString("HaveConnectivityToIn_Message776", resourceCulture);
            }
        }
        
        public static string Help43 {
            get {
                return ResourceManager.GetString("Help43", resourceCulture);
            }
        }
        
        public static string HelpfulHints194 {
            get {
                return ResourceManager.GetString("HelpfulHints194", resourceCulture);
            }
        }
        
        public static string HexView69 {
            get {
                return ResourceManager.GetString("HexView69", resourceCulture);
            }
        }
        
        public static string HostMode {
            get {
                return ResourceManager.GetString("HostMode", resourceCulture);
            }
        }
        
        public static string HotSwapEnablesAUserT_Message1017 {
            get {
                return ResourceManager.GetString("HotSwapEnablesAUserT_Message1017", resourceCulture);
            }
        }
        
        public static string Hours32 {
            get {
                return ResourceManager.GetString("Hours32", resourceCulture);
            }
        }
        
        public static string HowManyScannersCanBe_Message777 {
            get {
                return ResourceManager.GetString("HowManyScannersCanBe_Message777", resourceCulture);
            }
        }
        
        public static string HowToKeepCurrentSet_Message529 {
            get {
                return ResourceManager.GetString("HowToKeepCurrentSet_Message529", resourceCulture);
            }
        }
        
        public static string HowToKeepCurrentSettings {
            get {
                return ResourceManager.GetString("HowToKeepCurrentSettings", resourceCulture);
            }
        }
        
        public static string HowWouldYouLikeToPro_Message733 {
            get {
                return ResourceManager.GetString("HowWouldYouLikeToPro_Message733", resourceCulture);
            }
        }
        
        public static string HyperlinkPrefixNote {
            get {
                return ResourceManager.GetString("HyperlinkPrefixNote", resourceCulture);
            }
        }
        
        public static string HyperlinkSuffixNote {
            get {
                return ResourceManager.GetString("HyperlinkSuffixNote", resourceCulture);
            }
        }
        
        public static string IconWithinARowToFind_Message951 {
            get {
                return ResourceManager.GetString("IconWithinARowToFind_Message951", resourceCulture);
            }
        }
        
        public static string IfIfThisFailsPrintAn_Message442 {
            get {
                return ResourceManager.GetString("IfIfThisFailsPrintAn_Message442", resourceCulture);
            }
        }
        
        public static string IfMoreUsbPortsAreReq_Message1005 {
            get {
                return ResourceManager.GetString("IfMoreUsbPortsAreReq_Message1005", resourceCulture);
            }
        }
        
        public static string IfPairingfails {
            get {
                return ResourceManager.GetString("IfPairingfails", resourceCulture);
            }
        }
        
        public static string IfThePatternMatchCri_Message1032 {
            get {
                return ResourceManager.GetString("IfThePatternMatchCri_Message1032", resourceCulture);
            }
        }
        
        public static string IfThePatternMatchCri_Message953 {
            get {
                return ResourceManager.GetString("IfThePatternMatchCri_Message953", resourceCulture);
            }
        }
        
        public static string IfThePatternMatchCri_Message964 {
            get {
                return ResourceManager.GetString("IfThePatternMatchCri_Message964", resourceCulture);
            }
        }
        
        public static string IfThePatternMatchCriteria_Message {
            get {
                return ResourceManager.GetString("IfThePatternMatchCriteria_Message", resourceCulture);
            }
        }
        
        public static string IfThisFailsPrintAn_Message442 {
            get {
                return ResourceManager.GetString("IfThisFailsPrintAn_Message442", resourceCulture);
            }
        }
        
        public static string IfWindowsDisplaysThe_Message {
            get {
                return ResourceManager.GetString("IfWindowsDisplaysThe_Message", resourceCulture);
            }
        }
        
        public static string IfYouDoIntendToAbort_Message636 {
            get {
                return ResourceManager.GetString("IfYouDoIntendToAbort_Message636", resourceCulture);
            }
        }
        
        public static string IfYouDoNotSeeYourSca_Message614 {
            get {
                return ResourceManager.GetString("IfYouDoNotSeeYourSca_Message614", resourceCulture);
            }
        }
        
        public static string IfYouDoWantToCloseTh_Message841 {
            get {
                return ResourceManager.GetString("IfYouDoWantToCloseTh_Message841", resourceCulture);
            }
        }
        
        public static string IfYouWantToClearTheL_Message577 {
            get {
                return ResourceManager.GetString("IfYouWantToClearTheL_Message577", resourceCulture);
            }
        }
        
        public static string IfYouWantToDeleteCl_Message467 {
            get {
                return ResourceManager.GetString("IfYouWantToDeleteCl_Message467", resourceCulture);
            }
        }
        
        public static string IfYouWantToDeleteThe_Message595 {
            get {
                return ResourceManager.GetString("IfYouWantToDeleteThe_Message595", resourceCulture);
            }
        }
        
        public static string IfYouWantToExitClic_Message434 {
            get {
                return ResourceManager.GetString("IfYouWantToExitClic_Message434", resourceCulture);
            }
        }
        
        public static string IfYouWantToRemoveCriteria {
            get {
                return ResourceManager.GetString("IfYouWantToRemoveCriteria", resourceCulture);
            }
        }
        
        public static string IfYouWantToRemoveThe_Message612 {
            get {
                return ResourceManager.GetString("IfYouWantToRemoveThe_Message612", resourceCulture);
            }
        }
        
        public static string IfYouWantToRemoveThe_Message643 {
            get {
                return ResourceManager.GetString("IfYouWantToRemoveThe_Message643", resourceCulture);
            }
        }
        
        public static string Import48 {
            get {
                return ResourceManager.GetString("Import48", resourceCulture);
            }
        }
        
        public static string ImportPlugInError392 {
            get {
                return ResourceManager.GetString("ImportPlugInError392", resourceCulture);
            }
        }
        
        public static string ImportPlugInFileEr_Message475 {
            get {
                return ResourceManager.GetString("ImportPlugInFileEr_Message475", resourceCulture);
            }
        }
        
        public static string ImportPlugInFileSu_Message515 {
            get {
                return ResourceManager.GetString("ImportPlugInFileSu_Message515", resourceCulture);
            }
        }
        
        public static string ImportRuleOrLibraryF_Message586 {
            get {
                return ResourceManager.GetString("ImportRuleOrLibraryF_Message586", resourceCulture);
            }
        }
        
        public static string ImportRuleSError393 {
            get {
                return ResourceManager.GetString("ImportRuleSError393", resourceCulture);
            }
        }
        
        public static string ImportRuleSOrLibra_Message602 {
            get {
                return ResourceManager.GetString("ImportRuleSOrLibra_Message602", resourceCulture);
            }
        }
        
        public static string ImportStagingFiles383 {
            get {
                return ResourceManager.GetString("ImportStagingFiles383", resourceCulture);
            }
        }
        
        public static string ImportStagingStatisticsFiles {
            get {
                return ResourceManager.GetString("ImportStagingStatisticsFiles", resourceCulture);
            }
        }
        
        public static string Inches49 {
            get {
                return ResourceManager.GetString("Inches49", resourceCulture);
            }
        }
        
        public static string IncludeCaption243 {
            get {
                return ResourceManager.GetString("IncludeCaption243", resourceCulture);
            }
        }
        
        public static string IncludeCaption249 {
            get {
                return ResourceManager.GetString("IncludeCaption249", resourceCulture);
            }
        }
        
        public static string IncompatibleRuleErr_Message457 {
            get {
                return ResourceManager.GetString("IncompatibleRuleErr_Message457", resourceCulture);
            }
        }
        
        public static string IncompleteMDFRule_Message {
            get {
                return ResourceManager.GetString("IncompleteMDFRule_Message", resourceCulture);
            }
        }
        
        public static string IncompleteMDFRule_Title {
            get {
                return ResourceManager.GetString("IncompleteMDFRule_Title", resourceCulture);
            }
        }
        
        public static string IncreaseTheSizeOfThe_Message666 {
            get {
                return ResourceManager.GetString("IncreaseTheSizeOfThe_Message666", resourceCulture);
            }
        }
        
        public static string Indented3Characters {
            get {
                return ResourceManager.GetString("Indented3Characters", resourceCulture);
            }
        }
        
        public static string InexpensiveLowEndUs_Message871 {
            get {
                return ResourceManager.GetString("InexpensiveLowEndUs_Message871", resourceCulture);
            }
        }
        
        public static string InlineTextdecoratio_Message458 {
            get {
                return ResourceManager.GetString("InlineTextdecoratio_Message458", resourceCulture);
            }
        }
        
        public static string InOrderFor123Scan2To_Message949 {
            get {
                return ResourceManager.GetString("InOrderFor123Scan2To_Message949", resourceCulture);
            }
        }
        
        public static string InOrderFor123Scan2To_Message950 {
            get {
                return ResourceManager.GetString("InOrderFor123Scan2To_Message950", resourceCulture);
            }
        }
        
        public static string Insert50 {
            get {
                return ResourceManager.GetString("Insert50", resourceCulture);
            }
        }
        
        public static string Install70 {
            get {
                return ResourceManager.GetString("Install70", resourceCulture);
            }
        }
        
        public static string InsteadAddTheCableS_Message829 {
            get {
                return ResourceManager.GetString("InsteadAddTheCableS_Message829", resourceCulture);
            }
        }
        
        public static string InvalidActionValueE_Message492 {
            get {
                return ResourceManager.GetString("InvalidActionValueE_Message492", resourceCulture);
            }
        }
        
        public static string InvalidActionValueS_Message603 {
            get {
                return ResourceManager.GetString("InvalidActionValueS_Message603", resourceCulture);
            }
        }
        
        public static string InvalidFileError341 {
            get {
                return ResourceManager.GetString("InvalidFileError341", resourceCulture);
            }
        }
        
        public static string InventoryReport331 {
            get {
                return ResourceManager.GetString("InventoryReport331", resourceCulture);
            }
        }
        
        public static string InventoryReportOffl_Message660 {
            get {
                return ResourceManager.GetString("InventoryReportOffl_Message660", resourceCulture);
            }
        }
        
        public static string InventoryReportOnli_Message645 {
            get {
                return ResourceManager.GetString("InventoryReportOnli_Message645", resourceCulture);
            }
        }
        
        public static string InvlidRuelSizeADF_Message547 {
            get {
                return ResourceManager.GetString("InvlidRuelSizeADF_Message547", resourceCulture);
            }
        }
        
        public static string IsAKeyword_MessageInvalidConfigNameWarning {
            get {
                return ResourceManager.GetString("IsAKeyword_MessageInvalidConfigNameWarning", resourceCulture);
            }
        }
        
        public static string IsBarCodeRequiredFor_Message637 {
            get {
                return ResourceManager.GetString("IsBarCodeRequiredFor_Message637", resourceCulture);
            }
        }
        
        public static string IsBarCodeRequiredFor_Message638 {
            get {
                return ResourceManager.GetString("IsBarCodeRequiredFor_Message638", resourceCulture);
            }
        }
        
        public static string IsNoLongerSupported_Message447 {
            get {
                return ResourceManager.GetString("IsNoLongerSupported_Message447", resourceCulture);
            }
        }
        
        public static string IsNotCompatibleWithY_Message783 {
            get {
                return ResourceManager.GetString("IsNotCompatibleWithY_Message783", resourceCulture);
            }
        }
        
        public static string ItIsNowSafeToDisconn_Message667 {
            get {
                return ResourceManager.GetString("ItIsNowSafeToDisconn_Message667", resourceCulture);
            }
        }
        
        public static string K_123ScanLostItsConne_Message988 {
            get {
                return ResourceManager.GetString("K_123ScanLostItsConne_Message988", resourceCulture);
            }
        }
        
        public static string K_123ScanUpdater {
            get {
                return ResourceManager.GetString("K_123ScanUpdater", resourceCulture);
            }
        }
        
        public static string K_123ScanUpdater268 {
            get {
                return ResourceManager.GetString("K_123ScanUpdater268", resourceCulture);
            }
        }
        
        public static string K_1InsteadFirstSaveS_Message852 {
            get {
                return ResourceManager.GetString("K_1InsteadFirstSaveS_Message852", resourceCulture);
            }
        }
        
        public static string K_Message860 {
            get {
                return ResourceManager.GetString("K_Message860", resourceCulture);
            }
        }
        
        public static string K123Scan2TriggerBar_Message523 {
            get {
                return ResourceManager.GetString("K123Scan2TriggerBar_Message523", resourceCulture);
            }
        }
        
        public static string K123Scan84 {
            get {
                return ResourceManager.GetString("K123Scan84", resourceCulture);
            }
        }
        
        public static string K123ScanAutoUpdater385 {
            get {
                return ResourceManager.GetString("K123ScanAutoUpdater385", resourceCulture);
            }
        }
        
        public static string K123ScanHasConfigure_Message785 {
            get {
                return ResourceManager.GetString("K123ScanHasConfigure_Message785", resourceCulture);
            }
        }
        
        public static string K123ScanUpdaterInsta_Message648 {
            get {
                return ResourceManager.GetString("K123ScanUpdaterInsta_Message648", resourceCulture);
            }
        }
        
        public static string K123ScanUpdaterPlug_Message693 {
            get {
                return ResourceManager.GetString("K123ScanUpdaterPlug_Message693", resourceCulture);
            }
        }
        
        public static string K123ScanUpdaterWebSe_Message808 {
            get {
                return ResourceManager.GetString("K123ScanUpdaterWebSe_Message808", resourceCulture);
            }
        }
        
        public static string K123ScanWasUnableToC_Message945 {
            get {
                return ResourceManager.GetString("K123ScanWasUnableToC_Message945", resourceCulture);
            }
        }
        
        public static string K1CheckingForAvailab_Message752 {
            get {
                return ResourceManager.GetString("K1CheckingForAvailab_Message752", resourceCulture);
            }
        }
        
        public static string K1CheckingForAvailab_Message844 {
            get {
                return ResourceManager.GetString("K1CheckingForAvailab_Message844", resourceCulture);
            }
        }
        
        public static string K1CloseTheDiscovered_Message627 {
            get {
                return ResourceManager.GetString("K1CloseTheDiscovered_Message627", resourceCulture);
            }
        }
        
        public static string K1IfOpenCloseTheSta_Message598 {
            get {
                return ResourceManager.GetString("K1IfOpenCloseTheSta_Message598", resourceCulture);
            }
        }
        
        public static string K1OpenScannerConfigu_Message525 {
            get {
                return ResourceManager.GetString("K1OpenScannerConfigu_Message525", resourceCulture);
            }
        }
        
        public static string K1PerformACheckForU_Message784 {
            get {
                return ResourceManager.GetString("K1PerformACheckForU_Message784", resourceCulture);
            }
        }
        
        public static string K1PlugInUpTo10Scanne_Message854 {
            get {
                return ResourceManager.GetString("K1PlugInUpTo10Scanne_Message854", resourceCulture);
            }
        }
        
        public static string K1ScanCorrectBarcode_Message435 {
            get {
                return ResourceManager.GetString("K1ScanCorrectBarcode_Message435", resourceCulture);
            }
        }
        
        public static string K1ScannerModel241 {
            get {
                return ResourceManager.GetString("K1ScannerModel241", resourceCulture);
            }
        }
        
        public static string K1Select91 {
            get {
                return ResourceManager.GetString("K1Select91", resourceCulture);
            }
        }
        
        public static string K1SelectYourScannerB_Message893 {
            get {
                return ResourceManager.GetString("K1SelectYourScannerB_Message893", resourceCulture);
            }
        }
        
        public static string K2_NextUpgradeFirmwa_Message916 {
            get {
                return ResourceManager.GetString("K2_NextUpgradeFirmwa_Message916", resourceCulture);
            }
        }
        
        public static string K2ClickTheMassUpgra_Message908 {
            get {
                return ResourceManager.GetString("K2ClickTheMassUpgra_Message908", resourceCulture);
            }
        }
        
        public static string K2DownloadUpdatesAnd_Message617 {
            get {
                return ResourceManager.GetString("K2DownloadUpdatesAnd_Message617", resourceCulture);
            }
        }
        
        public static string K2DownloadUpdatesAnd_Message764 {
            get {
                return ResourceManager.GetString("K2DownloadUpdatesAnd_Message764", resourceCulture);
            }
        }
        
        public static string K2Drag45 {
            get {
                return ResourceManager.GetString("K2Drag45", resourceCulture);
            }
        }
        
        public static string K2GoToGeneralTabSta_Message539 {
            get {
                return ResourceManager.GetString("K2GoToGeneralTabSta_Message539", resourceCulture);
            }
        }
        
        public static string K2IfVisibleClick {
            get {
                return ResourceManager.GetString("K2IfVisibleClick", resourceCulture);
            }
        }
        
        public static string K2ModifyDesiredSetti_Message836 {
            get {
                return ResourceManager.GetString("K2ModifyDesiredSetti_Message836", resourceCulture);
            }
        }
        
        public static string K2Parameters185 {
            get {
                return ResourceManager.GetString("K2Parameters185", resourceCulture);
            }
        }
        
        public static string K2RefreshStatisticsV_Message487 {
            get {
                return ResourceManager.GetString("K2RefreshStatisticsV_Message487", resourceCulture);
            }
        }
        
        public static string K2Retry83 {
            get {
                return ResourceManager.GetString("K2Retry83", resourceCulture);
            }
        }
        
        public static string K2ThenClickSaveFil_Message864 {
            get {
                return ResourceManager.GetString("K2ThenClickSaveFil_Message864", resourceCulture);
            }
        }
        
        public static string K2UpdateYourScanner_Message878 {
            get {
                return ResourceManager.GetString("K2UpdateYourScanner_Message878", resourceCulture);
            }
        }
        
        public static string K3ClickShowImage386 {
            get {
                return ResourceManager.GetString("K3ClickShowImage386", resourceCulture);
            }
        }
        
        public static string K3ConfigureThisSymbo_Message817 {
            get {
                return ResourceManager.GetString("K3ConfigureThisSymbo_Message817", resourceCulture);
            }
        }
        
        public static string K3Drop46 {
            get {
                return ResourceManager.GetString("K3Drop46", resourceCulture);
            }
        }
        
        public static string K3Firmware139 {
            get {
                return ResourceManager.GetString("K3Firmware139", resourceCulture);
            }
        }
        
        public static string K3InstallUpdatesAndN_Message599 {
            get {
                return ResourceManager.GetString("K3InstallUpdatesAndN_Message599", resourceCulture);
            }
        }
        
        public static string K3InstallUpdatesAndN_Message765 {
            get {
                return ResourceManager.GetString("K3InstallUpdatesAndN_Message765", resourceCulture);
            }
        }
        
        public static string K3SelectAScannerAndS_Message901 {
            get {
                return ResourceManager.GetString("K3SelectAScannerAndS_Message901", resourceCulture);
            }
        }
        
        public static string K3ThenClickLoadToS_Message866 {
            get {
                return ResourceManager.GetString("K3ThenClickLoadToS_Message866", resourceCulture);
            }
        }
        
        public static string K3ThenLoadFileToOthe_Message579 {
            get {
                return ResourceManager.GetString("K3ThenLoadFileToOthe_Message579", resourceCulture);
            }
        }
        
        public static string K4WhenTheStagingOper_Message885 {
            get {
                return ResourceManager.GetString("K4WhenTheStagingOper_Message885", resourceCulture);
            }
        }
        
        public static string K5PlugInTheNextScanner_Message {
            get {
                return ResourceManager.GetString("K5PlugInTheNextScanner_Message", resourceCulture);
            }
        }
        
        public static string K5PlugInTheNextScannerPart1_Message {
            get {
                return ResourceManager.GetString("K5PlugInTheNextScannerPart1_Message", resourceCulture);
            }
        }
        
        public static string K5PlugInTheNextScannerPart2_Message {
            get {
                return ResourceManager.GetString("K5PlugInTheNextScannerPart2_Message", resourceCulture);
            }
        }
        
        public static string K6AfterAllScannersHa_Message942 {
            get {
                return ResourceManager.GetString("K6AfterAllScannersHa_Message942", resourceCulture);
            }
        }
        
        public static string Kcode {
            get {
                return ResourceManager.GetString("Kcode", resourceCulture);
            }
        }
        
        public static string Kdescription {
            get {
                return ResourceManager.GetString("Kdescription", resourceCulture);
            }
        }
        
        public static string KeepCurrentSettings394 {
            get {
                return ResourceManager.GetString("KeepCurrentSettings394", resourceCulture);
            }
        }
        
        public static string Landscape {
            get {
                return ResourceManager.GetString("Landscape", resourceCulture);
            }
        }
        
        public static string Language102 {
            get {
                return ResourceManager.GetString("Language102", resourceCulture);
            }
        }
        
        public static string LastActivityOnThisSc_Message734 {
            get {
                return ResourceManager.GetString("LastActivityOnThisSc_Message734", resourceCulture);
            }
        }
        
        public static string LastBarcodeDisablesT_Message587 {
            get {
                return ResourceManager.GetString("LastBarcodeDisablesT_Message587", resourceCulture);
            }
        }
        
        public static string LastManufacturedDate {
            get {
                return ResourceManager.GetString("LastManufacturedDate", resourceCulture);
            }
        }
        
        public static string LatestAvailablePlug_Message604 {
            get {
                return ResourceManager.GetString("LatestAvailablePlug_Message604", resourceCulture);
            }
        }
        
        public static string Launch123Scan237 {
            get {
                return ResourceManager.GetString("Launch123Scan237", resourceCulture);
            }
        }
        
        public static string Launch123Scan238 {
            get {
                return ResourceManager.GetString("Launch123Scan238", resourceCulture);
            }
        }
        
        public static string LaunchingUtilityUpda_Message811 {
            get {
                return ResourceManager.GetString("LaunchingUtilityUpda_Message811", resourceCulture);
            }
        }
        
        public static string LearnMore195 {
            get {
                return ResourceManager.GetString("LearnMore195", resourceCulture);
            }
        }
        
        public static string LeaveThisScreen323 {
            get {
                return ResourceManager.GetString("LeaveThisScreen323", resourceCulture);
            }
        }
        
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        public static string Let123ScanTakeCare_Message {
            get {
                return ResourceManager.GetString("Let123ScanTakeCare_Message", resourceCulture);
            }
        }
        
        public static string LoadAnother170 {
            get {
                return ResourceManager.GetString("LoadAnother170", resourceCulture);
            }
        }
        
        public static string LoadConfiguration356 {
            get {
                return ResourceManager.GetString("LoadConfiguration356", resourceCulture);
            }
        }
        
        public static string LoadConfigurationToA_Message862 {
            get {
                return ResourceManager.GetString("LoadConfigurationToA_Message862", resourceCulture);
            }
        }
        
        public static string Loading87 {
            get {
                return ResourceManager.GetString("Loading87", resourceCulture);
            }
        }
        
        public static string LoadingAConfiguratio_Message934 {
            get {
                return ResourceManager.GetString("LoadingAConfiguratio_Message934", resourceCulture);
            }
        }
        
        public static string LoadingComplete278 {
            get {
                return ResourceManager.GetString("LoadingComplete278", resourceCulture);
            }
        }
        
        public static string LoadingConfiguration416 {
            get {
                return ResourceManager.GetString("LoadingConfiguration416", resourceCulture);
            }
        }
        
        public static string LoadMore103 {
            get {
                return ResourceManager.GetString("LoadMore103", resourceCulture);
            }
        }
        
        public static string LoadRs232Scanner313 {
            get {
                return ResourceManager.GetString("LoadRs232Scanner313", resourceCulture);
            }
        }
        
        public static string LoadToAllScanners342 {
            get {
                return ResourceManager.GetString("LoadToAllScanners342", resourceCulture);
            }
        }
        
        public static string LoadToScanner {
            get {
                return ResourceManager.GetString("LoadToScanner", resourceCulture);
            }
        }
        
        public static string LocalizationApply {
            get {
                return ResourceManager.GetString("LocalizationApply", resourceCulture);
            }
        }
        
        public static string LocalizationClose {
            get {
                return ResourceManager.GetString("LocalizationClose", resourceCulture);
            }
        }
        
        public static string LocalizationReset {
            get {
                return ResourceManager.GetString("LocalizationReset", resourceCulture);
            }
        }
        
        public static string LossOfDataConfirmation {
            get {
                return ResourceManager.GetString("LossOfDataConfirmation", resourceCulture);
            }
        }
        
        public static string LossOfDataConfirmationForAction {
            get {
                return ResourceManager.GetString("LossOfDataConfirmationForAction", resourceCulture);
            }
        }
        
        public static string LossOfDataMessage {
            get {
                return ResourceManager.GetString("LossOfDataMessage", resourceCulture);
            }
        }
        
        public static string LossOfDataMessageForAction {
            get {
                return ResourceManager.GetString("LossOfDataMessageForAction", resourceCulture);
            }
        }
        
        public static string LossOfDataMessagePoint1 {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint1", resourceCulture);
            }
        }
        
        public static string LossOfDataMessagePoint1Bold {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint1Bold", resourceCulture);
            }
        }
        
        public static string LossOfDataMessagePoint2 {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint2", resourceCulture);
            }
        }
        
        public static string LossOfDataMessagePoint2Bold {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint2Bold", resourceCulture);
            }
        }
        
        public static string LossOfDataMessagePoint3 {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint3", resourceCulture);
            }
        }
    }
}

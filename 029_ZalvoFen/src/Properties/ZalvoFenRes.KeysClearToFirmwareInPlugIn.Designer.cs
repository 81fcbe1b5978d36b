namespace ZalvoFen.Properties {
    public partial class ZalvoFenRes {

        public static string ClearAllWarning271 {
            get {
                return ResourceManager.GetString("ClearAllWarning271", resourceCulture);
            }
        }
        
        public static string ClearSelection247 {
            get {
                return ResourceManager.GetString("ClearSelection247", resourceCulture);
            }
        }
        
        public static string Click40 {
            get {
                return ResourceManager.GetString("Click40", resourceCulture);
            }
        }
        
        public static string ClickForNetworkRequi_Message546 {
            get {
                return ResourceManager.GetString("ClickForNetworkRequi_Message546", resourceCulture);
            }
        }
        
        public static string ClickHere141 {
            get {
                return ResourceManager.GetString("ClickHere141", resourceCulture);
            }
        }
        
        public static string ClickingOnAScannerAb_Message915 {
            get {
                return ResourceManager.GetString("ClickingOnAScannerAb_Message915", resourceCulture);
            }
        }
        
        public static string ClickOkayWillRemoveCriteria {
            get {
                return ResourceManager.GetString("ClickOkayWillRemoveCriteria", resourceCulture);
            }
        }
        
        public static string ClickTheImageBelowTh_Message732 {
            get {
                return ResourceManager.GetString("ClickTheImageBelowTh_Message732", resourceCulture);
            }
        }
        
        public static string ClickToExitThisScree_Message451 {
            get {
                return ResourceManager.GetString("ClickToExitThisScree_Message451", resourceCulture);
            }
        }
        
        public static string ClickToLoadTheseSame_Message809 {
            get {
                return ResourceManager.GetString("ClickToLoadTheseSame_Message809", resourceCulture);
            }
        }
        
        public static string ClickToResetToApplic_Message663 {
            get {
                return ResourceManager.GetString("ClickToResetToApplic_Message663", resourceCulture);
            }
        }
        
        public static string ClickUpdateFirmwareW_Message810 {
            get {
                return ResourceManager.GetString("ClickUpdateFirmwareW_Message810", resourceCulture);
            }
        }
        
        public static string ClickXTo156 {
            get {
                return ResourceManager.GetString("ClickXTo156", resourceCulture);
            }
        }
        
        public static string CloneModifyAScanner_Message619 {
            get {
                return ResourceManager.GetString("CloneModifyAScanner_Message619", resourceCulture);
            }
        }
        
        public static string CloningTheCordlessScanner {
            get {
                return ResourceManager.GetString("CloningTheCordlessScanner", resourceCulture);
            }
        }
        
        public static string Close30 {
            get {
                return ResourceManager.GetString("Close30", resourceCulture);
            }
        }
        
        public static string CloseConfigurationTa_Message438 {
            get {
                return ResourceManager.GetString("CloseConfigurationTa_Message438", resourceCulture);
            }
        }
        
        public static string CloseSimple {
            get {
                return ResourceManager.GetString("CloseSimple", resourceCulture);
            }
        }
        
        public static string CloseSmsTab167 {
            get {
                return ResourceManager.GetString("CloseSmsTab167", resourceCulture);
            }
        }
        
        public static string CloseStagingFlashDri_Message510 {
            get {
                return ResourceManager.GetString("CloseStagingFlashDri_Message510", resourceCulture);
            }
        }
        
        public static string CloseStatisticsTab361 {
            get {
                return ResourceManager.GetString("CloseStatisticsTab361", resourceCulture);
            }
        }
        
        public static string ClosingThisTabWillRe_Message1002 {
            get {
                return ResourceManager.GetString("ClosingThisTabWillRe_Message1002", resourceCulture);
            }
        }
        
        public static string Code16 {
            get {
                return ResourceManager.GetString("Code16", resourceCulture);
            }
        }
        
        public static string CodeLength142 {
            get {
                return ResourceManager.GetString("CodeLength142", resourceCulture);
            }
        }
        
        public static string CodeName119 {
            get {
                return ResourceManager.GetString("CodeName119", resourceCulture);
            }
        }
        
        public static string CodeType {
            get {
                return ResourceManager.GetString("CodeType", resourceCulture);
            }
        }
        
        public static string CodeTypesForThisRule412 {
            get {
                return ResourceManager.GetString("CodeTypesForThisRule412", resourceCulture);
            }
        }
        
        public static string CodeTypesSelected338 {
            get {
                return ResourceManager.GetString("CodeTypesSelected338", resourceCulture);
            }
        }
        
        public static string Com14 {
            get {
                return ResourceManager.GetString("Com14", resourceCulture);
            }
        }
        
        public static string Commands95 {
            get {
                return ResourceManager.GetString("Commands95", resourceCulture);
            }
        }
        
        public static string CompatibleScannerS_Message788 {
            get {
                return ResourceManager.GetString("CompatibleScannerS_Message788", resourceCulture);
            }
        }
        
        public static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        public static string ComPort93 {
            get {
                return ResourceManager.GetString("ComPort93", resourceCulture);
            }
        }
        
        public static string ComPort94 {
            get {
                return ResourceManager.GetString("ComPort94", resourceCulture);
            }
        }
        
        public static string ConfigFileForTheSTB3678_Message {
            get {
                return ResourceManager.GetString("ConfigFileForTheSTB3678_Message", resourceCulture);
            }
        }
        
        public static string ConfigLoadingIncompatibleError {
            get {
                return ResourceManager.GetString("ConfigLoadingIncompatibleError", resourceCulture);
            }
        }
        
        public static string Configpopupdialog339 {
            get {
                return ResourceManager.GetString("Configpopupdialog339", resourceCulture);
            }
        }
        
        public static string ConfigurationDetails_Message709 {
            get {
                return ResourceManager.GetString("ConfigurationDetails_Message709", resourceCulture);
            }
        }
        
        public static string ConfigurationDetails_Message865 {
            get {
                return ResourceManager.GetString("ConfigurationDetails_Message865", resourceCulture);
            }
        }
        
        public static string ConfigurationDetails413 {
            get {
                return ResourceManager.GetString("ConfigurationDetails413", resourceCulture);
            }
        }
        
        public static string ConfigurationFile362 {
            get {
                return ResourceManager.GetString("ConfigurationFile362", resourceCulture);
            }
        }
        
        public static string ConfigurationFileDet_Message521 {
            get {
                return ResourceManager.GetString("ConfigurationFileDet_Message521", resourceCulture);
            }
        }
        
        public static string ConfigurationFileInc_Message664 {
            get {
                return ResourceManager.GetString("ConfigurationFileInc_Message664", resourceCulture);
            }
        }
        
        public static string ConfigurationFileInc_Message679 {
            get {
                return ResourceManager.GetString("ConfigurationFileInc_Message679", resourceCulture);
            }
        }
        
        public static string ConfigurationFileNam_Message452 {
            get {
                return ResourceManager.GetString("ConfigurationFileNam_Message452", resourceCulture);
            }
        }
        
        public static string ConfigurationFileSM_Message684 {
            get {
                return ResourceManager.GetString("ConfigurationFileSM_Message684", resourceCulture);
            }
        }
        
        public static string ConfigurationFileSP_Message527 {
            get {
                return ResourceManager.GetString("ConfigurationFileSP_Message527", resourceCulture);
            }
        }
        
        public static string ConfigurationName363 {
            get {
                return ResourceManager.GetString("ConfigurationName363", resourceCulture);
            }
        }
        
        public static string ConfigurationReport390 {
            get {
                return ResourceManager.GetString("ConfigurationReport390", resourceCulture);
            }
        }
        
        public static string ConfigurationReport391 {
            get {
                return ResourceManager.GetString("ConfigurationReport391", resourceCulture);
            }
        }
        
        public static string ConfirmDeletion {
            get {
                return ResourceManager.GetString("ConfirmDeletion", resourceCulture);
            }
        }
        
        public static string ConfirmScannerFirmwa_Message846 {
            get {
                return ResourceManager.GetString("ConfirmScannerFirmwa_Message846", resourceCulture);
            }
        }
        
        public static string ConfirmScannersHaveC_Message867 {
            get {
                return ResourceManager.GetString("ConfirmScannersHaveC_Message867", resourceCulture);
            }
        }
        
        public static string ConfirmThatYouWantTo_Message775 {
            get {
                return ResourceManager.GetString("ConfirmThatYouWantTo_Message775", resourceCulture);
            }
        }
        
        public static string ConfirmYouWantScanne_Message847 {
            get {
                return ResourceManager.GetString("ConfirmYouWantScanne_Message847", resourceCulture);
            }
        }
        
        public static string ConfirmYouWantToClea_Message831 {
            get {
                return ResourceManager.GetString("ConfirmYouWantToClea_Message831", resourceCulture);
            }
        }
        
        public static string ConfirmYouWantToRese_Message704 {
            get {
                return ResourceManager.GetString("ConfirmYouWantToRese_Message704", resourceCulture);
            }
        }
        
        public static string ConnectingToInternet_Message1028_01 {
            get {
                return ResourceManager.GetString("ConnectingToInternet_Message1028_01", resourceCulture);
            }
        }
        
        public static string ConnectingToInternet_Message1028_02 {
            get {
                return ResourceManager.GetString("ConnectingToInternet_Message1028_02", resourceCulture);
            }
        }
        
        public static string ConnectingToInternet_Message1028_03 {
            get {
                return ResourceManager.GetString("ConnectingToInternet_Message1028_03", resourceCulture);
            }
        }
        
        public static string Continue96 {
            get {
                return ResourceManager.GetString("Continue96", resourceCulture);
            }
        }
        
        public static string Continue97 {
            get {
                return ResourceManager.GetString("Continue97", resourceCulture);
            }
        }
        
        public static string ContinuingWillRequir_Message971 {
            get {
                return ResourceManager.GetString("ContinuingWillRequir_Message971", resourceCulture);
            }
        }
        
        public static string ContinuingWillRequir_Message972 {
            get {
                return ResourceManager.GetString("ContinuingWillRequir_Message972", resourceCulture);
            }
        }
        
        public static string ControlUnauthorizedP_Message685 {
            get {
                return ResourceManager.GetString("ControlUnauthorizedP_Message685", resourceCulture);
            }
        }
        
        public static string CopyToClipboard267 {
            get {
                return ResourceManager.GetString("CopyToClipboard267", resourceCulture);
            }
        }
        
        public static string CopyToClipboard272 {
            get {
                return ResourceManager.GetString("CopyToClipboard272", resourceCulture);
            }
        }
        
        public static string CourierNew159 {
            get {
                return ResourceManager.GetString("CourierNew159", resourceCulture);
            }
        }
        
        public static string Criteria120 {
            get {
                return ResourceManager.GetString("Criteria120", resourceCulture);
            }
        }
        
        public static string CriteriaAlreadyEntered {
            get {
                return ResourceManager.GetString("CriteriaAlreadyEntered", resourceCulture);
            }
        }
        
        public static string CriteriaAlreadyEnteredText {
            get {
                return ResourceManager.GetString("CriteriaAlreadyEnteredText", resourceCulture);
            }
        }
        
        public static string CriteriaExceedsAlloc_Message620 {
            get {
                return ResourceManager.GetString("CriteriaExceedsAlloc_Message620", resourceCulture);
            }
        }
        
        public static string CriteriaExceedsMemor_Message547 {
            get {
                return ResourceManager.GetString("CriteriaExceedsMemor_Message547", resourceCulture);
            }
        }
        
        public static string CriteriaList1 {
            get {
                return ResourceManager.GetString("CriteriaList1", resourceCulture);
            }
        }
        
        public static string Csv24 {
            get {
                return ResourceManager.GetString("Csv24", resourceCulture);
            }
        }
        
        public static string CsvCommaDelimited_Message881 {
            get {
                return ResourceManager.GetString("CsvCommaDelimited_Message881", resourceCulture);
            }
        }
        
        public static string CurrentConfiguration_Message1008 {
            get {
                return ResourceManager.GetString("CurrentConfiguration_Message1008", resourceCulture);
            }
        }
        
        public static string CurrentlyAvailableMo {
            get {
                return ResourceManager.GetString("CurrentlyAvailableMo", resourceCulture);
            }
        }
        
        public static string CurrentlyInstalled {
            get {
                return ResourceManager.GetString("CurrentlyInstalled", resourceCulture);
            }
        }
        
        public static string Custom47 {
            get {
                return ResourceManager.GetString("Custom47", resourceCulture);
            }
        }
        
        public static string CustomDateFormat326 {
            get {
                return ResourceManager.GetString("CustomDateFormat326", resourceCulture);
            }
        }
        
        public static string CustomGenderFormat382 {
            get {
                return ResourceManager.GetString("CustomGenderFormat382", resourceCulture);
            }
        }
        
        public static string CustomSizing190 {
            get {
                return ResourceManager.GetString("CustomSizing190", resourceCulture);
            }
        }
        
        public static string DataFormattingRule379 {
            get {
                return ResourceManager.GetString("DataFormattingRule379", resourceCulture);
            }
        }
        
        public static string DatAndTime {
            get {
                return ResourceManager.GetString("DatAndTime", resourceCulture);
            }
        }
        
        public static string DataView98 {
            get {
                return ResourceManager.GetString("DataView98", resourceCulture);
            }
        }
        
        public static string DataViewBarCodeLogIs_Message511 {
            get {
                return ResourceManager.GetString("DataViewBarCodeLogIs_Message511", resourceCulture);
            }
        }
        
        public static string DataViewImageLogIsFu_Message471 {
            get {
                return ResourceManager.GetString("DataViewImageLogIsFu_Message471", resourceCulture);
            }
        }
        
        public static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }
        
        public static string DateFormat143 {
            get {
                return ResourceManager.GetString("DateFormat143", resourceCulture);
            }
        }
        
        public static string DateFormatMmDdYyy_Message453 {
            get {
                return ResourceManager.GetString("DateFormatMmDdYyy_Message453", resourceCulture);
            }
        }
        
        public static string Dd1 {
            get {
                return ResourceManager.GetString("Dd1", resourceCulture);
            }
        }
        
        public static string DecreaseTheSizeOfThe_Message665 {
            get {
                return ResourceManager.GetString("DecreaseTheSizeOfThe_Message665", resourceCulture);
            }
        }
        
        public static string Decription160 {
            get {
                return ResourceManager.GetString("Decription160", resourceCulture);
            }
        }
        
        public static string Default85 {
            get {
                return ResourceManager.GetString("Default85", resourceCulture);
            }
        }
        
        public static string Delete82 {
            get {
                return ResourceManager.GetString("Delete82", resourceCulture);
            }
        }
        
        public static string DeleteAField191 {
            get {
                return ResourceManager.GetString("DeleteAField191", resourceCulture);
            }
        }
        
        public static string DeleteAMdfRule {
            get {
                return ResourceManager.GetString("DeleteAMdfRule", resourceCulture);
            }
        }
        
        public static string DeleteCriteria {
            get {
                return ResourceManager.GetString("DeleteCriteria", resourceCulture);
            }
        }
        
        public static string DeleteMdfGroupX273 {
            get {
                return ResourceManager.GetString("DeleteMdfGroupX273", resourceCulture);
            }
        }
        
        public static string DeleteThisDeviceGrou_Message454 {
            get {
                return ResourceManager.GetString("DeleteThisDeviceGrou_Message454", resourceCulture);
            }
        }
        
        public static string DeletingMdfGroupXWil_Message895 {
            get {
                return ResourceManager.GetString("DeletingMdfGroupXWil_Message895", resourceCulture);
            }
        }
        
        public static string Deselected144 {
            get {
                return ResourceManager.GetString("Deselected144", resourceCulture);
            }
        }
        
        public static string Details67 {
            get {
                return ResourceManager.GetString("Details67", resourceCulture);
            }
        }
        
        public static string DeviceCannotReadBarC_Message512 {
            get {
                return ResourceManager.GetString("DeviceCannotReadBarC_Message512", resourceCulture);
            }
        }
        
        public static string DeviceGroupLimitReac_Message582 {
            get {
                return ResourceManager.GetString("DeviceGroupLimitReac_Message582", resourceCulture);
            }
        }
        
        public static string DeviceGroupPlugIn364 {
            get {
                return ResourceManager.GetString("DeviceGroupPlugIn364", resourceCulture);
            }
        }
        
        public static string DeviceSelection299 {
            get {
                return ResourceManager.GetString("DeviceSelection299", resourceCulture);
            }
        }
        
        public static string DigitalLinkNote {
            get {
                return ResourceManager.GetString("DigitalLinkNote", resourceCulture);
            }
        }
        
        public static string DigitalLinkNoteText {
            get {
                return ResourceManager.GetString("DigitalLinkNoteText", resourceCulture);
            }
        }
        
        public static string DisableAllRuleSets365 {
            get {
                return ResourceManager.GetString("DisableAllRuleSets365", resourceCulture);
            }
        }
        
        public static string DisableParameterBarc_Message621 {
            get {
                return ResourceManager.GetString("DisableParameterBarc_Message621", resourceCulture);
            }
        }
        
        public static string DiscardBarCode274 {
            get {
                return ResourceManager.GetString("DiscardBarCode274", resourceCulture);
            }
        }
        
        public static string DiscardBarCodeThisB_Message918 {
            get {
                return ResourceManager.GetString("DiscardBarCodeThisB_Message918", resourceCulture);
            }
        }
        
        public static string Disconnected207 {
            get {
                return ResourceManager.GetString("Disconnected207", resourceCulture);
            }
        }
        
        public static string Discovered161 {
            get {
                return ResourceManager.GetString("Discovered161", resourceCulture);
            }
        }
        
        public static string DiscoveredScannerLis_Message439 {
            get {
                return ResourceManager.GetString("DiscoveredScannerLis_Message439", resourceCulture);
            }
        }
        
        public static string DiscoveredScannerLis_Message632 {
            get {
                return ResourceManager.GetString("DiscoveredScannerLis_Message632", resourceCulture);
            }
        }
        
        public static string DlParsingBarCodesCan_Message886 {
            get {
                return ResourceManager.GetString("DlParsingBarCodesCan_Message886", resourceCulture);
            }
        }
        
        public static string DlParsingDragAndDrop414 {
            get {
                return ResourceManager.GetString("DlParsingDragAndDrop414", resourceCulture);
            }
        }
        
        public static string DlParsingPreview327 {
            get {
                return ResourceManager.GetString("DlParsingPreview327", resourceCulture);
            }
        }
        
        public static string DlParsingPrintingOpt_Message489 {
            get {
                return ResourceManager.GetString("DlParsingPrintingOpt_Message489", resourceCulture);
            }
        }
        
        public static string DlParsingReport328 {
            get {
                return ResourceManager.GetString("DlParsingReport328", resourceCulture);
            }
        }
        
        public static string DoNotClickIt {
            get {
                return ResourceManager.GetString("DoNotClickIt", resourceCulture);
            }
        }
        
        public static string DoNotDisconnectScann_Message472 {
            get {
                return ResourceManager.GetString("DoNotDisconnectScann_Message472", resourceCulture);
            }
        }
        
        public static string DoNotShowThisMessage_Message513 {
            get {
                return ResourceManager.GetString("DoNotShowThisMessage_Message513", resourceCulture);
            }
        }
        
        public static string DowngradingAScanner_Message959 {
            get {
                return ResourceManager.GetString("DowngradingAScanner_Message959", resourceCulture);
            }
        }
        
        public static string Download123Scan296 {
            get {
                return ResourceManager.GetString("Download123Scan296", resourceCulture);
            }
        }
        
        public static string DoYouWantToAddANewDe_Message600 {
            get {
                return ResourceManager.GetString("DoYouWantToAddANewDe_Message600", resourceCulture);
            }
        }
        
        public static string DoYouWantToContinue_MessageInvalidConfigName {
            get {
                return ResourceManager.GetString("DoYouWantToContinue_MessageInvalidConfigName", resourceCulture);
            }
        }
        
        public static string DoYouWantToContinueS_Message686 {
            get {
                return ResourceManager.GetString("DoYouWantToContinueS_Message686", resourceCulture);
            }
        }
        
        public static string DoYouWantToProceed405 {
            get {
                return ResourceManager.GetString("DoYouWantToProceed405", resourceCulture);
            }
        }
        
        public static string DoYouWantToRestartTh_Message633 {
            get {
                return ResourceManager.GetString("DoYouWantToRestartTh_Message633", resourceCulture);
            }
        }
        
        public static string DoYouWantToSaveChang_Message481 {
            get {
                return ResourceManager.GetString("DoYouWantToSaveChang_Message481", resourceCulture);
            }
        }
        
        public static string DoYouWantToSaveThisD_Message490 {
            get {
                return ResourceManager.GetString("DoYouWantToSaveThisD_Message490", resourceCulture);
            }
        }
        
        public static string DoYouWantToSaveYourC_Message538 {
            get {
                return ResourceManager.GetString("DoYouWantToSaveYourC_Message538", resourceCulture);
            }
        }
        
        public static string Ds980863 {
            get {
                return ResourceManager.GetString("Ds980863", resourceCulture);
            }
        }
        
        public static string DuplicateRuleNamesAr_Message1011 {
            get {
                return ResourceManager.GetString("DuplicateRuleNamesAr_Message1011", resourceCulture);
            }
        }
        
        public static string DuplicateRuleNamesAr_Message892 {
            get {
                return ResourceManager.GetString("DuplicateRuleNamesAr_Message892", resourceCulture);
            }
        }
        
        public static string DuplicateScannerMode_Message548 {
            get {
                return ResourceManager.GetString("DuplicateScannerMode_Message548", resourceCulture);
            }
        }
        
        public static string DuringFirmwareUpdate_Message834 {
            get {
                return ResourceManager.GetString("DuringFirmwareUpdate_Message834", resourceCulture);
            }
        }
        
        public static string EditingThisFileMayIn_Message992 {
            get {
                return ResourceManager.GetString("EditingThisFileMayIn_Message992", resourceCulture);
            }
        }
        
        public static string EditTimeStamp238 {
            get {
                return ResourceManager.GetString("EditTimeStamp238", resourceCulture);
            }
        }
        
        public static string Either1SelectASuit_Message997 {
            get {
                return ResourceManager.GetString("Either1SelectASuit_Message997", resourceCulture);
            }
        }
        
        public static string Ellipse68 {
            get {
                return ResourceManager.GetString("Ellipse68", resourceCulture);
            }
        }
        
        public static string ElseClick153 {
            get {
                return ResourceManager.GetString("ElseClick153", resourceCulture);
            }
        }
        
        public static string ElseClick158 {
            get {
                return ResourceManager.GetString("ElseClick158", resourceCulture);
            }
        }
        
        public static string EmailFileError275 {
            get {
                return ResourceManager.GetString("EmailFileError275", resourceCulture);
            }
        }
        
        public static string EnableCustomScanTone415 {
            get {
                return ResourceManager.GetString("EnableCustomScanTone415", resourceCulture);
            }
        }
        
        public static string EnableDlParsing276 {
            get {
                return ResourceManager.GetString("EnableDlParsing276", resourceCulture);
            }
        }
        
        public static string EndingAddress248 {
            get {
                return ResourceManager.GetString("EndingAddress248", resourceCulture);
            }
        }
        
        public static string EnsureThatYourSystem_Message1010 {
            get {
                return ResourceManager.GetString("EnsureThatYourSystem_Message1010", resourceCulture);
            }
        }
        
        public static string Enter0IfFieldNotRe_Message528 {
            get {
                return ResourceManager.GetString("Enter0IfFieldNotRe_Message528", resourceCulture);
            }
        }
        
        public static string EnterAValidRuleName_Message857 {
            get {
                return ResourceManager.GetString("EnterAValidRuleName_Message857", resourceCulture);
            }
        }
        
        public static string EnterAValidTextForFi_Message741 {
            get {
                return ResourceManager.GetString("EnterAValidTextForFi_Message741", resourceCulture);
            }
        }
        
        public static string EnterBluetoothPairin_Message583 {
            get {
                return ResourceManager.GetString("EnterBluetoothPairin_Message583", resourceCulture);
            }
        }
        
        public static string EnterLength {
            get {
                return ResourceManager.GetString("EnterLength", resourceCulture);
            }
        }
        
        public static string EnterNewTimeStampInf_Message584 {
            get {
                return ResourceManager.GetString("EnterNewTimeStampInf_Message584", resourceCulture);
            }
        }
        
        public static string EnterTheStringSCh_Message695 {
            get {
                return ResourceManager.GetString("EnterTheStringSCh_Message695", resourceCulture);
            }
        }
        
        public static string EnUs31 {
            get {
                return ResourceManager.GetString("EnUs31", resourceCulture);
            }
        }
        
        public static string Erase {
            get {
                return ResourceManager.GetString("Erase", resourceCulture);
            }
        }
        
        public static string EraseAllRules215 {
            get {
                return ResourceManager.GetString("EraseAllRules215", resourceCulture);
            }
        }
        
        public static string ErrorBackingUpSettin_Message464 {
            get {
                return ResourceManager.GetString("ErrorBackingUpSettin_Message464", resourceCulture);
            }
        }
        
        public static string ErrorCableConnectio_Message440 {
            get {
                return ResourceManager.GetString("ErrorCableConnectio_Message440", resourceCulture);
            }
        }
        
        public static string ErrorDetails216 {
            get {
                return ResourceManager.GetString("ErrorDetails216", resourceCulture);
            }
        }
        
        public static string ErrorGettingDefaultS_Message560 {
            get {
                return ResourceManager.GetString("ErrorGettingDefaultS_Message560", resourceCulture);
            }
        }
        
        public static string ErrorInstallingUpdat_Message455 {
            get {
                return ResourceManager.GetString("ErrorInstallingUpdat_Message455", resourceCulture);
            }
        }
        
        public static string ErrorLoadingConfigur_Message522 {
            get {
                return ResourceManager.GetString("ErrorLoadingConfigur_Message522", resourceCulture);
            }
        }
        
        public static string ErrorMessage192 {
            get {
                return ResourceManager.GetString("ErrorMessage192", resourceCulture);
            }
        }
        
        public static string ErrorOccurred242 {
            get {
                return ResourceManager.GetString("ErrorOccurred242", resourceCulture);
            }
        }
        
        public static string ErrorSendAll {
            get {
                return ResourceManager.GetString("ErrorSendAll", resourceCulture);
            }
        }
        
        public static string ErrorUpdatingFirmware {
            get {
                return ResourceManager.GetString("ErrorUpdatingFirmware", resourceCulture);
            }
        }
        
        public static string EstablishImageBaseli_Message456 {
            get {
                return ResourceManager.GetString("EstablishImageBaseli_Message456", resourceCulture);
            }
        }
        
        public static string EstablishImageBaseli_Message754 {
            get {
                return ResourceManager.GetString("EstablishImageBaseli_Message754", resourceCulture);
            }
        }
        
        public static string ExampleLabelHeading1 {
            get {
                return ResourceManager.GetString("ExampleLabelHeading1", resourceCulture);
            }
        }
        
        public static string ExampleLabelHeading2 {
            get {
                return ResourceManager.GetString("ExampleLabelHeading2", resourceCulture);
            }
        }
        
        public static string ExampleLabelHeading3 {
            get {
                return ResourceManager.GetString("ExampleLabelHeading3", resourceCulture);
            }
        }
        
        public static string ExampleLabelMode3Heading {
            get {
                return ResourceManager.GetString("ExampleLabelMode3Heading", resourceCulture);
            }
        }
        
        public static string Existing124 {
            get {
                return ResourceManager.GetString("Existing124", resourceCulture);
            }
        }
        
        public static string ExistingFirmware340 {
            get {
                return ResourceManager.GetString("ExistingFirmware340", resourceCulture);
            }
        }
        
        public static string ExistingFirmwareVers_Message824 {
            get {
                return ResourceManager.GetString("ExistingFirmwareVers_Message824", resourceCulture);
            }
        }
        
        public static string Exit17 {
            get {
                return ResourceManager.GetString("Exit17", resourceCulture);
            }
        }
        
        public static string Exit18 {
            get {
                return ResourceManager.GetString("Exit18", resourceCulture);
            }
        }
        
        public static string ExitingTheApplicatio_Message991 {
            get {
                return ResourceManager.GetString("ExitingTheApplicatio_Message991", resourceCulture);
            }
        }
        
        public static string ExitingtheAppOrClosingTheDSL {
            get {
                return ResourceManager.GetString("ExitingtheAppOrClosingTheDSL", resourceCulture);
            }
        }
        
        public static string ExportasCSV {
            get {
                return ResourceManager.GetString("ExportasCSV", resourceCulture);
            }
        }
        
        public static string ExportasTXT {
            get {
                return ResourceManager.GetString("ExportasTXT", resourceCulture);
            }
        }
        
        public static string ExportRuleError309 {
            get {
                return ResourceManager.GetString("ExportRuleError309", resourceCulture);
            }
        }
        
        public static string ExportRuleLibraryEr_Message473 {
            get {
                return ResourceManager.GetString("ExportRuleLibraryEr_Message473", resourceCulture);
            }
        }
        
        public static string ExportRuleLibraryEr_Message474 {
            get {
                return ResourceManager.GetString("ExportRuleLibraryEr_Message474", resourceCulture);
            }
        }
        
        public static string ExportRuleLibrarySu_Message514 {
            get {
                return ResourceManager.GetString("ExportRuleLibrarySu_Message514", resourceCulture);
            }
        }
        
        public static string Extended99 {
            get {
                return ResourceManager.GetString("Extended99", resourceCulture);
            }
        }
        
        public static string FailedToAddYourRuleT_Message634 {
            get {
                return ResourceManager.GetString("FailedToAddYourRuleT_Message634", resourceCulture);
            }
        }
        
        public static string FailedToDowanloadPluginError {
            get {
                return ResourceManager.GetString("FailedToDowanloadPluginError", resourceCulture);
            }
        }
        
        public static string FailedToDownloadPlugin {
            get {
                return ResourceManager.GetString("FailedToDownloadPlugin", resourceCulture);
            }
        }
        
        public static string FailedToDownloadPluginContent {
            get {
                return ResourceManager.GetString("FailedToDownloadPluginContent", resourceCulture);
            }
        }
        
        public static string FailedToImportPlugI_Message441 {
            get {
                return ResourceManager.GetString("FailedToImportPlugI_Message441", resourceCulture);
            }
        }
        
        public static string FailedToReadScannerC_Message650 {
            get {
                return ResourceManager.GetString("FailedToReadScannerC_Message650", resourceCulture);
            }
        }
        
        public static string FileIoError181 {
            get {
                return ResourceManager.GetString("FileIoError181", resourceCulture);
            }
        }
        
        public static string FileName100 {
            get {
                return ResourceManager.GetString("FileName100", resourceCulture);
            }
        }
        
        public static string FileName125 {
            get {
                return ResourceManager.GetString("FileName125", resourceCulture);
            }
        }
        
        public static string FilesAlreadyExistsIn_Message713 {
            get {
                return ResourceManager.GetString("FilesAlreadyExistsIn_Message713", resourceCulture);
            }
        }
        
        public static string FileSaveValidationEr_Message491 {
            get {
                return ResourceManager.GetString("FileSaveValidationEr_Message491", resourceCulture);
            }
        }
        
        public static string FilterList {
            get {
                return ResourceManager.GetString("FilterList", resourceCulture);
            }
        }
        
        public static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        public static string Firmware101 {
            get {
                return ResourceManager.GetString("Firmware101", resourceCulture);
            }
        }
        
        public static string Firmware126 {
            get {
                return ResourceManager.GetString("Firmware126", resourceCulture);
            }
        }
        
        public static string FirmwareDoesNotMatch_Message687 {
            get {
                return ResourceManager.GetString("FirmwareDoesNotMatch_Message687", resourceCulture);
            }
        }
        
        public static string FirmwareInPcSCompat_Message635 {
            get {
                return ResourceManager.GetString("FirmwareInPcSCompat_Message635", resourceCulture);
            }
        }
        
        public static string FirmwareInPcSCompat_Message714 {
            get {
                return ResourceManager.GetString("FirmwareInPcSCompat_Message714", resourceCulture);
            }
        }
        
        public static string FirmwareInPcSCompat_Message720 {
            get {
                return ResourceManager.GetString("FirmwareInPcSCompat_Message720", resourceCulture);
            }
        }
        
        public static string FirmwareInPCsCompatibleNewer {
            get {
                return ResourceManager.GetString("FirmwareInPCsCompatibleNewer", resourceCulture);
            }
        }
        
        public static string FirmwareInPCsCompatibleOlder {
            get {
                return ResourceManager.GetString("FirmwareInPCsCompatibleOlder", resourceCulture);
            }
        }
        
        public static string FirmwareInPlugIn366 {
            get {
                return ResourceManager.GetString("FirmwareInPlugIn366", resourceCulture);
            }
        }
    }
}

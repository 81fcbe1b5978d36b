namespace ZalvoFen.Properties {
    public partial class ZalvoFenRes {

        public static string UDI_DateFormatCutomizationTitle {
            get {
                return ResourceManager.GetString("UDI_DateFormatCutomizationTitle", resourceCulture);
            }
        }
        
        public static string UDI_DecimalPointDelimiter {
            get {
                return ResourceManager.GetString("UDI_DecimalPointDelimiter", resourceCulture);
            }
        }

        public static string UDI_Delete {
            get {
                return ResourceManager.GetString("UDI_Delete", resourceCulture);
            }
        }
        
        public static string UDI_DeleteAField {
            get {
                return ResourceManager.GetString("UDI_DeleteAField", resourceCulture);
            }
        }
        
        public static string UDI_DigitalLinkHelpContent {
            get {
                return ResourceManager.GetString("UDI_DigitalLinkHelpContent", resourceCulture);
            }
        }
        
        public static string UDI_DigitalLinkHelpTitle {
            get {
                return ResourceManager.GetString("UDI_DigitalLinkHelpTitle", resourceCulture);
            }
        }
 
        public static string UDI_DiscardBarcode {
            get {
                return ResourceManager.GetString("UDI_DiscardBarcode", resourceCulture);
            }
        }
        
        public static string UDI_DiscardUnrelatedBarcodes {
            get {
                return ResourceManager.GetString("UDI_DiscardUnrelatedBarcodes", resourceCulture);
            }
        }
        
        public static string UDI_DiscardUnrelatedBarcodesContent {
            get {
                return ResourceManager.GetString("UDI_DiscardUnrelatedBarcodesContent", resourceCulture);
            }
        }
        
        public static string UDI_DoNotShowThisMessageAgain {
            get {
                return ResourceManager.GetString("UDI_DoNotShowThisMessageAgain", resourceCulture);
            }
        }

        public static string UDI_Drag {
            get {
                return ResourceManager.GetString("UDI_Drag", resourceCulture);
            }
        }
        
        public static string UDI_Drop {
            get {
                return ResourceManager.GetString("UDI_Drop", resourceCulture);
            }
        }
        
        public static string UDI_FlexiScriptVersion {
            get {
                return ResourceManager.GetString("UDI_FlexiScriptVersion", resourceCulture);
            }
        }

        public static string UDI_General_Settings {
            get {
                return ResourceManager.GetString("UDI_General_Settings", resourceCulture);
            }
        }

        public static string UDI_GraiFormatCutomizationTitle {
            get {
                return ResourceManager.GetString("UDI_GraiFormatCutomizationTitle", resourceCulture);
            }
        }
        
        public static string UDI_GS1_Settings {
            get {
                return ResourceManager.GetString("UDI_GS1_Settings", resourceCulture);
            }
        }

        public static string UDI_GS1DLDataTransmissionOption1Line1 {
            get {
                return ResourceManager.GetString("UDI_GS1DLDataTransmissionOption1Line1", resourceCulture);
            }
        }

        public static string UDI_GS1DLDataTransmissionOption2Line1 {
            get {
                return ResourceManager.GetString("UDI_GS1DLDataTransmissionOption2Line1", resourceCulture);
            }
        }

        public static string UDI_Handling_Decimal_Point {
            get {
                return ResourceManager.GetString("UDI_Handling_Decimal_Point", resourceCulture);
            }
        }
        
        public static string UDI_HandlingDateFieldsWith {
            get {
                return ResourceManager.GetString("UDI_HandlingDateFieldsWith", resourceCulture);
            }
        }
        
        public static string UDI_HandlingDateFieldsWithOption1 {
            get {
                return ResourceManager.GetString("UDI_HandlingDateFieldsWithOption1", resourceCulture);
            }
        }
        
        public static string UDI_HandlingDateFieldsWithOption2 {
            get {
                return ResourceManager.GetString("UDI_HandlingDateFieldsWithOption2", resourceCulture);
            }
        }
        
        public static string UDI_HIBCCHeading {
            get {
                return ResourceManager.GetString("UDI_HIBCCHeading", resourceCulture);
            }
        }
 
        public static string UDI_HIBCCOption1 {
            get {
                return ResourceManager.GetString("UDI_HIBCCOption1", resourceCulture);
            }
        }
        
        public static string UDI_ICCBBAHeading {
            get {
                return ResourceManager.GetString("UDI_ICCBBAHeading", resourceCulture);
            }
        }
 
        public static string UDI_ICCBBAOption1 {
            get {
                return ResourceManager.GetString("UDI_ICCBBAOption1", resourceCulture);
            }
        }
        
        public static string UDI_ICCBBAOption2 {
            get {
                return ResourceManager.GetString("UDI_ICCBBAOption2", resourceCulture);
            }
        }
        
        public static string UDI_IncludeAINumber {
            get {
                return ResourceManager.GetString("UDI_IncludeAINumber", resourceCulture);
            }
        }
        
        public static string UDI_IncludeNumbers {
            get {
                return ResourceManager.GetString("UDI_IncludeNumbers", resourceCulture);
            }
        }
        
        public static string UDI_IncludeParanthersis {
            get {
                return ResourceManager.GetString("UDI_IncludeParanthersis", resourceCulture);
            }
        }
        
        public static string UDI_MemoryFull {
            get {
                return ResourceManager.GetString("UDI_MemoryFull", resourceCulture);
            }
        }

        public static string UDI_MemoryUsed {
            get {
                return ResourceManager.GetString("UDI_MemoryUsed", resourceCulture);
            }
        }
   
        public static string UDI_Not_Containing_Data_Fields {
            get {
                return ResourceManager.GetString("UDI_Not_Containing_Data_Fields", resourceCulture);
            }
        }

        public static string UDI_OtherSettings {
            get {
                return ResourceManager.GetString("UDI_OtherSettings", resourceCulture);
            }
        }
        
        public static string UDI_OutputTheScannedDataWithAnInserted {
            get {
                return ResourceManager.GetString("UDI_OutputTheScannedDataWithAnInserted", resourceCulture);
            }
        }
        
        public static string UDI_OutputTheScannedDataWithItsAINumber {
            get {
                return ResourceManager.GetString("UDI_OutputTheScannedDataWithItsAINumber", resourceCulture);
            }
        }

        public static string UDI_ParenthesisAroundAINumber {
            get {
                return ResourceManager.GetString("UDI_ParenthesisAroundAINumber", resourceCulture);
            }
        }
        
        public static string UDI_ParsingPrioritizationTime {
            get {
                return ResourceManager.GetString("UDI_ParsingPrioritizationTime", resourceCulture);
            }
        }
        
        public static string UDI_ParsingStandardHelpContent {
            get {
                return ResourceManager.GetString("UDI_ParsingStandardHelpContent", resourceCulture);
            }
        }
        
        public static string UDI_ParsingStandardHelpTitle {
            get {
                return ResourceManager.GetString("UDI_ParsingStandardHelpTitle", resourceCulture);
            }
        }
        
        public static string UDI_ReplaceDecimal {
            get {
                return ResourceManager.GetString("UDI_ReplaceDecimal", resourceCulture);
            }
        }
        
        public static string UDI_ReportTitle {
            get {
                return ResourceManager.GetString("UDI_ReportTitle", resourceCulture);
            }
        }
 
        public static string UDI_ResetToFactoryDefaults {
            get {
                return ResourceManager.GetString("UDI_ResetToFactoryDefaults", resourceCulture);
            }
        }
        
        public static string UDI_RestrictDeleteTitle {
            get {
                return ResourceManager.GetString("UDI_RestrictDeleteTitle", resourceCulture);
            }
        }
        
        public static string UDI_RestrictReorderMessage {
            get {
                return ResourceManager.GetString("UDI_RestrictReorderMessage", resourceCulture);
            }
        }

        public static string UDI_RestrictReorderTitle {
            get {
                return ResourceManager.GetString("UDI_RestrictReorderTitle", resourceCulture);
            }
        }

        public static string UDI_Select {
            get {
                return ResourceManager.GetString("UDI_Select", resourceCulture);
            }
        }

        public static string UDI_TheScanningParsingSession {
            get {
                return ResourceManager.GetString("UDI_TheScanningParsingSession", resourceCulture);
            }
        }
        
        public static string UDI_TimeToAcquireAllCodes {
            get {
                return ResourceManager.GetString("UDI_TimeToAcquireAllCodes", resourceCulture);
            }
        }
        
        public static string UDI_TitleEnableParsing {
            get {
                return ResourceManager.GetString("UDI_TitleEnableParsing", resourceCulture);
            }
        }
        
        public static string UDI_TitleEnableParsingGS1DL {
            get {
                return ResourceManager.GetString("UDI_TitleEnableParsingGS1DL", resourceCulture);
            }
        }
        
        public static string UDI_TitleEnableUDIParsing {
            get {
                return ResourceManager.GetString("UDI_TitleEnableUDIParsing", resourceCulture);
            }
        }
        
        public static string UDI_TitleIntroGS1 {
            get {
                return ResourceManager.GetString("UDI_TitleIntroGS1", resourceCulture);
            }
        }
        
        public static string UDI_TitleIntroUDI {
            get {
                return ResourceManager.GetString("UDI_TitleIntroUDI", resourceCulture);
            }
        }
        
        public static string UDI_To {
            get {
                return ResourceManager.GetString("UDI_To", resourceCulture);
            }
        }
        
        public static string UDI_ToChangeTheDateFormat {
            get {
                return ResourceManager.GetString("UDI_ToChangeTheDateFormat", resourceCulture);
            }
        }
        
        public static string UDI_ToChangeTheDelimiterFormat {
            get {
                return ResourceManager.GetString("UDI_ToChangeTheDelimiterFormat", resourceCulture);
            }
        }
        
        public static string UDI_ToChangeTheGRAIFormat {
            get {
                return ResourceManager.GetString("UDI_ToChangeTheGRAIFormat", resourceCulture);
            }
        }
        
        public static string UDI_TransmitHyperlink {
            get {
                return ResourceManager.GetString("UDI_TransmitHyperlink", resourceCulture);
            }
        }
        
        public static string UDI_UDIDragAndDrop {
            get {
                return ResourceManager.GetString("UDI_UDIDragAndDrop", resourceCulture);
            }
        }
 
        public static string UDI_UIVersion {
            get {
                return ResourceManager.GetString("UDI_UIVersion", resourceCulture);
            }
        }
  
        public static string UDI_YouHaveExceededTheTotal {
            get {
                return ResourceManager.GetString("UDI_YouHaveExceededTheTotal", resourceCulture);
            }
        }

        public static string UnableToDisableScannerCommunication {
            get {
                return ResourceManager.GetString("UnableToDisableScannerCommunication", resourceCulture);
            }
        }
        
        public static string UnableToDownloadPlugin {
            get {
                return ResourceManager.GetString("UnableToDownloadPlugin", resourceCulture);
            }
        }
        
        public static string UnableToDownloadPreUpgradeFirmware {
            get {
                return ResourceManager.GetString("UnableToDownloadPreUpgradeFirmware", resourceCulture);
            }
        }
        
        public static string UnableToGenerateReport {
            get {
                return ResourceManager.GetString("UnableToGenerateReport", resourceCulture);
            }
        }
        
        public static string UnableToGenerateReportContent {
            get {
                return ResourceManager.GetString("UnableToGenerateReportContent", resourceCulture);
            }
        }
        
        public static string Unit23 {
            get {
                return ResourceManager.GetString("Unit23", resourceCulture);
            }
        }
        
        public static string Unknown86 {
            get {
                return ResourceManager.GetString("Unknown86", resourceCulture);
            }
        }

        public static string UnpairingIsNext {
            get {
                return ResourceManager.GetString("UnpairingIsNext", resourceCulture);
            }
        }

        public static string UnsuitableConfigurationName_Title {
            get {
                return ResourceManager.GetString("UnsuitableConfigurationName_Title", resourceCulture);
            }
        }

        public static string Up6 {
            get {
                return ResourceManager.GetString("Up6", resourceCulture);
            }
        }

        public static string Update59 {
            get {
                return ResourceManager.GetString("Update59", resourceCulture);
            }
        }

        public static string UpdateAnother234 {
            get {
                return ResourceManager.GetString("UpdateAnother234", resourceCulture);
            }
        }

        public static string UpdateCanceled265 {
            get {
                return ResourceManager.GetString("UpdateCanceled265", resourceCulture);
            }
        }

        public static string UpdateError183 {
            get {
                return ResourceManager.GetString("UpdateError183", resourceCulture);
            }
        }

        public static string UpdateFirmware258 {
            get {
                return ResourceManager.GetString("UpdateFirmware258", resourceCulture);
            }
        }

        public static string UpdateFirmware259 {
            get {
                return ResourceManager.GetString("UpdateFirmware259", resourceCulture);
            }
        }

        public static string UpdateHistoryReport401 {
            get {
                return ResourceManager.GetString("UpdateHistoryReport401", resourceCulture);
            }
        }
    
        public static string UpdateHistoryReport402 {
            get {
                return ResourceManager.GetString("UpdateHistoryReport402", resourceCulture);
            }
        }
        
        public static string UpdatePlugInToAcces_Message781 {
            get {
                return ResourceManager.GetString("UpdatePlugInToAcces_Message781", resourceCulture);
            }
        }
        
        public static string UpdatesListOfDisplay_Message749 {
            get {
                return ResourceManager.GetString("UpdatesListOfDisplay_Message749", resourceCulture);
            }
        }

        public static string UpdateTo136 {
            get {
                return ResourceManager.GetString("UpdateTo136", resourceCulture);
            }
        }
     
        public static string Updating123Scan322 {
            get {
                return ResourceManager.GetString("Updating123Scan322", resourceCulture);
            }
        }

        public static string UpgradeFirmware302 {
            get {
                return ResourceManager.GetString("UpgradeFirmware302", resourceCulture);
            }
        }

        public static string UpgradeFirmwareAndRe_Message717 {
            get {
                return ResourceManager.GetString("UpgradeFirmwareAndRe_Message717", resourceCulture);
            }
        }
        
        public static string UpgradeToADF2 {
            get {
                return ResourceManager.GetString("UpgradeToADF2", resourceCulture);
            }
        }

        public static string UpgradeToADF2Step1 {
            get {
                return ResourceManager.GetString("UpgradeToADF2Step1", resourceCulture);
            }
        }

        public static string UpgradeToADF2Step2 {
            get {
                return ResourceManager.GetString("UpgradeToADF2Step2", resourceCulture);
            }
        }

        public static string UpgradeToADF2Step3 {
            get {
                return ResourceManager.GetString("UpgradeToADF2Step3", resourceCulture);
            }
        }

        public static string UpgradeToADF2Step4 {
            get {
                return ResourceManager.GetString("UpgradeToADF2Step4", resourceCulture);
            }
        }

        public static string UpgradeToADF2Step5 {
            get {
                return ResourceManager.GetString("UpgradeToADF2Step5", resourceCulture);
            }
        }

        public static string UpgradeToADF2Title {
            get {
                return ResourceManager.GetString("UpgradeToADF2Title", resourceCulture);
            }
        }

        public static string UploadComplete266 {
            get {
                return ResourceManager.GetString("UploadComplete266", resourceCulture);
            }
        }

        public static string UploadCompleteAndSca_Message646 {
            get {
                return ResourceManager.GetString("UploadCompleteAndSca_Message646", resourceCulture);
            }
        }

        public static string UploadError184 {
            get {
                return ResourceManager.GetString("UploadError184", resourceCulture);
            }
        }

        public static string UpTo27 {
            get {
                return ResourceManager.GetString("UpTo27", resourceCulture);
            }
        }

        public static string UpTo4SymbologiesCanB_Message935 {
            get {
                return ResourceManager.GetString("UpTo4SymbologiesCanB_Message935", resourceCulture);
            }
        }

        public static string UpTo5CanBeSelected_Message {
            get {
                return ResourceManager.GetString("UpTo5CanBeSelected_Message", resourceCulture);
            }
        }

        public static string UpToThreeStringChar_Message726 {
            get {
                return ResourceManager.GetString("UpToThreeStringChar_Message726", resourceCulture);
            }
        }

        public static string Usb13 {
            get {
                return ResourceManager.GetString("Usb13", resourceCulture);
            }
        }

        public static string UsbConnectedScanner432 {
            get {
                return ResourceManager.GetString("UsbConnectedScanner432", resourceCulture);
            }
        }

        public static string UseCompatible236 {
            get {
                return ResourceManager.GetString("UseCompatible236", resourceCulture);
            }
        }
        
        public static string UseCompatibleNewer_Message571 {
            get {
                return ResourceManager.GetString("UseCompatibleNewer_Message571", resourceCulture);
            }
        }

        public static string UseCompatibleOlder_Message578 {
            get {
                return ResourceManager.GetString("UseCompatibleOlder_Message578", resourceCulture);
            }
        }
        
        public static string UseMyWindowsSettings428 {
            get {
                return ResourceManager.GetString("UseMyWindowsSettings428", resourceCulture);
            }
        }

        public static string UseOlderVersionOfFir_Message736 {
            get {
                return ResourceManager.GetString("UseOlderVersionOfFir_Message736", resourceCulture);
            }
        }

        public static string UsePCsCompatible {
            get {
                return ResourceManager.GetString("UsePCsCompatible", resourceCulture);
            }
        }

        public static string UsePcSCompatibleNe_Message641 {
            get {
                return ResourceManager.GetString("UsePcSCompatibleNe_Message641", resourceCulture);
            }
        }

        public static string UsePcSCompatibleOl_Message647 {
            get {
                return ResourceManager.GetString("UsePcSCompatibleOl_Message647", resourceCulture);
            }
        }

        public static string UsePcSCompatiblePlu_Message519 {
            get {
                return ResourceManager.GetString("UsePcSCompatiblePlu_Message519", resourceCulture);
            }
        }

        public static string UserPreferences294 {
            get {
                return ResourceManager.GetString("UserPreferences294", resourceCulture);
            }
        }
        
        public static string UseThisLanguageForWh_Message827 {
            get {
                return ResourceManager.GetString("UseThisLanguageForWh_Message827", resourceCulture);
            }
        }

        public static string UsingOlderVersionOfF_Message768 {
            get {
                return ResourceManager.GetString("UsingOlderVersionOfF_Message768", resourceCulture);
            }
        }

        public static string UtilityUpdateRequire_Message461 {
            get {
                return ResourceManager.GetString("UtilityUpdateRequire_Message461", resourceCulture);
            }
        }
     
        public static string ValidationReport357 {
            get {
                return ResourceManager.GetString("ValidationReport357", resourceCulture);
            }
        }

        public static string ViewConfig {
            get {
                return ResourceManager.GetString("ViewConfig", resourceCulture);
            }
        }

        public static string ViewDetails {
            get {
                return ResourceManager.GetString("ViewDetails", resourceCulture);
            }
        }

        public static string ViewReport {
            get {
                return ResourceManager.GetString("ViewReport", resourceCulture);
            }
        }
    
        public static string WantToSeeTheSlowestD_Message625 {
            get {
                return ResourceManager.GetString("WantToSeeTheSlowestD_Message625", resourceCulture);
            }
        }

        public static string Warning123ScanDisabled_Message_01 {
            get {
                return ResourceManager.GetString("Warning123ScanDisabled_Message_01", resourceCulture);
            }
        }
        
        public static string Warning123ScanDisabled_Message_02 {
            get {
                return ResourceManager.GetString("Warning123ScanDisabled_Message_02", resourceCulture);
            }
        }
     
        public static string WarningAdditionalEv_Message782 {
            get {
                return ResourceManager.GetString("WarningAdditionalEv_Message782", resourceCulture);
            }
        }

        public static string WarningAfterCreatin_Message1003 {
            get {
                return ResourceManager.GetString("WarningAfterCreatin_Message1003", resourceCulture);
            }
        }

        public static string WarningBarCodeMayBe_Message572 {
            get {
                return ResourceManager.GetString("WarningBarCodeMayBe_Message572", resourceCulture);
            }
        }
        
        public static string WarningCanceling123_Message657 {
            get {
                return ResourceManager.GetString("WarningCanceling123_Message657", resourceCulture);
            }
        }
        
        public static string WarningCanceling123_Message658 {
            get {
                return ResourceManager.GetString("WarningCanceling123_Message658", resourceCulture);
            }
        }

        public static string WarningCloseBackgro_Message593 {
            get {
                return ResourceManager.GetString("WarningCloseBackgro_Message593", resourceCulture);
            }
        }

        public static string WarningClosingTabWi_Message750 {
            get {
                return ResourceManager.GetString("WarningClosingTabWi_Message750", resourceCulture);
            }
        }

        public static string WarningConfirmChang_Message796 {
            get {
                return ResourceManager.GetString("WarningConfirmChang_Message796", resourceCulture);
            }
        }

        public static string WarningConfirmDelet_Message504 {
            get {
                return ResourceManager.GetString("WarningConfirmDelet_Message504", resourceCulture);
            }
        }
        
        public static string WarningConfirmDelet_Message573 {
            get {
                return ResourceManager.GetString("WarningConfirmDelet_Message573", resourceCulture);
            }
        }
        
        public static string WarningConfirmDelet_Message608 {
            get {
                return ResourceManager.GetString("WarningConfirmDelet_Message608", resourceCulture);
            }
        }
        
        public static string WarningConfirmDelet_Message642 {
            get {
                return ResourceManager.GetString("WarningConfirmDelet_Message642", resourceCulture);
            }
        }
        
        public static string WarningConfirmRemov_Message555 {
            get {
                return ResourceManager.GetString("WarningConfirmRemov_Message555", resourceCulture);
            }
        }

        public static string WarningConfirmRemov_Message594 {
            get {
                return ResourceManager.GetString("WarningConfirmRemov_Message594", resourceCulture);
            }
        }

        public static string WarningConfirmRemoveCriteriaHeading {
            get {
                return ResourceManager.GetString("WarningConfirmRemoveCriteriaHeading", resourceCulture);
            }
        }

        public static string WarningCustomDefaul_Message681 {
            get {
                return ResourceManager.GetString("WarningCustomDefaul_Message681", resourceCulture);
            }
        }

        public static string WarningDissimilarCo_Message757 {
            get {
                return ResourceManager.GetString("WarningDissimilarCo_Message757", resourceCulture);
            }
        }

        public static string WarningExistingFirm_Message813 {
            get {
                return ResourceManager.GetString("WarningExistingFirm_Message813", resourceCulture);
            }
        }

        public static string WarningExitDataView_Message556 {
            get {
                return ResourceManager.GetString("WarningExitDataView_Message556", resourceCulture);
            }
        }

        public static string WarningFirmwareDoes_Message758 {
            get {
                return ResourceManager.GetString("WarningFirmwareDoes_Message758", resourceCulture);
            }
        }
        
        public static string WarningFirmwareUpda_Message462 {
            get {
                return ResourceManager.GetString("WarningFirmwareUpda_Message462", resourceCulture);
            }
        }

        public static string WarningImageSetting_Message673 {
            get {
                return ResourceManager.GetString("WarningImageSetting_Message673", resourceCulture);
            }
        }

        public static string WarningLossOfModifi_Message682 {
            get {
                return ResourceManager.GetString("WarningLossOfModifi_Message682", resourceCulture);
            }
        }

        public static string WarningMessage260 {
            get {
                return ResourceManager.GetString("WarningMessage260", resourceCulture);
            }
        }

        public static string WarningMultipointSe_Message814 {
            get {
                return ResourceManager.GetString("WarningMultipointSe_Message814", resourceCulture);
            }
        }

        public static string WarningNoCordlessSc_Message727 {
            get {
                return ResourceManager.GetString("WarningNoCordlessSc_Message727", resourceCulture);
            }
        }

        public static string WarningOlderMatchin_Message658 {
            get {
                return ResourceManager.GetString("WarningOlderMatchin_Message658", resourceCulture);
            }
        }

        public static string WarningPleaseSaveIm_Message626 {
            get {
                return ResourceManager.GetString("WarningPleaseSaveIm_Message626", resourceCulture);
            }
        }

        public static string WarningProceedingMa_Message699 {
            get {
                return ResourceManager.GetString("WarningProceedingMa_Message699", resourceCulture);
            }
        }

        public static string WarningProceedUsing_Message772 {
            get {
                return ResourceManager.GetString("WarningProceedUsing_Message772", resourceCulture);
            }
        }

        public static string WarningProceedUsing_Message773 {
            get {
                return ResourceManager.GetString("WarningProceedUsing_Message773", resourceCulture);
            }
        }
        
        public static string WarningSaveDataForm_Message609 {
            get {
                return ResourceManager.GetString("WarningSaveDataForm_Message609", resourceCulture);
            }
        }

        public static string WarningSaveImages378 {
            get {
                return ResourceManager.GetString("WarningSaveImages378", resourceCulture);
            }
        }

        public static string WarnirentaNexSe_Message674 {
            get {
                return ResourceManager.GetString("WarnirentaNexSe_Message674", resourceCulture);
            }
        }

        public static string WarningThisSettingC_Message937 {
            get {
                return ResourceManager.GetString("WarningThisSettingC_Message937", resourceCulture);
            }
        }

        public static string WarningTwoOrMoreSca_Message718 {
            get {
                return ResourceManager.GetString("WarningTwoOrMoreSca_Message718", resourceCulture);
            }
        }

        public static string WarningUsingOlderVe_Message823 {
            get {
                return ResourceManager.GetString("WarningUsingOlderVe_Message823", resourceCulture);
            }
        }

        public static string WarningWrongCompone_Message610 {
            get {
                return ResourceManager.GetString("WarningWrongCompone_Message610", resourceCulture);
            }
        }
     
        public static string WatchScannerSLedSta_Message994 {
            get {
                return ResourceManager.GetString("WatchScannerSLedSta_Message994", resourceCulture);
            }
        }

        public static string WeCouldNotFindAScann_Message769 {
            get {
                return ResourceManager.GetString("WeCouldNotFindAScann_Message769", resourceCulture);
            }
        }

        public static string WeDidNotFindAnyScann_Message969 {
            get {
                return ResourceManager.GetString("WeDidNotFindAnyScann_Message969", resourceCulture);
            }
        }

        public static string WhatIs62 {
            get {
                return ResourceManager.GetString("WhatIs62", resourceCulture);
            }
        }

        public static string WhatIsThis152 {
            get {
                return ResourceManager.GetString("WhatIsThis152", resourceCulture);
            }
        }

        public static string WhatIsThis179 {
            get {
                return ResourceManager.GetString("WhatIsThis179", resourceCulture);
            }
        }

        public static string WhatIsThisMassUpgradeMode {
            get {
                return ResourceManager.GetString("WhatIsThisMassUpgradeMode", resourceCulture);
            }
        }

        public static string WhichScanners235 {
            get {
                return ResourceManager.GetString("WhichScanners235", resourceCulture);
            }
        }

        public static string WholePageCtrl3352 {
            get {
                return ResourceManager.GetString("WholePageCtrl3352", resourceCulture);
            }
        }

        public static string WillResultInOtherPar_Message730 {
            get {
                return ResourceManager.GetString("WillResultInOtherPar_Message730", resourceCulture);
            }
        }

        public static string Workaround_Message731 {
            get {
                return ResourceManager.GetString("Workaround_Message731", resourceCulture);
            }
        }

        public static string WouldYouLikeToCheckF_Message933 {
            get {
                return ResourceManager.GetString("WouldYouLikeToCheckF_Message933", resourceCulture);
            }
        }

        public static string WouldYouLikeToContin_Message482 {
            get {
                return ResourceManager.GetString("WouldYouLikeToContin_Message482", resourceCulture);
            }
        }
        
        public static string XTo {
            get {
                return ResourceManager.GetString("XTo", resourceCulture);
            }
        }
     
        public static string YouAreNowAbleToCreat_Message957 {
            get {
                return ResourceManager.GetString("YouAreNowAbleToCreat_Message957", resourceCulture);
            }
        }

        public static string YouCannotElectronica_Message950 {
            get {
                return ResourceManager.GetString("YouCannotElectronica_Message950", resourceCulture);
            }
        }
        
        public static string YouCanNowUseThisRule_Message433 {
            get {
                return ResourceManager.GetString("YouCanNowUseThisRule_Message433", resourceCulture);
            }
        }
        
        public static string YouCanNowViewTheDeta_Message1009 {
            get {
                return ResourceManager.GetString("YouCanNowViewTheDeta_Message1009", resourceCulture);
            }
        }
        
        public static string YouHaveModifiedTheIm {
            get {
                return ResourceManager.GetString("YouHaveModifiedTheIm", resourceCulture);
            }
        }
        
        public static string YouHaveUnsavedImages {
            get {
                return ResourceManager.GetString("YouHaveUnsavedImages", resourceCulture);
            }
        }
     
        public static string YouMayAdjustThe {
            get {
                return ResourceManager.GetString("YouMayAdjustThe", resourceCulture);
            }
        }

        public static string YouMayNeedToRestart1 {
            get {
                return ResourceManager.GetString("YouMayNeedToRestart1", resourceCulture);
            }
        }
        
        public static string YouMayNeedToRestart2 {
            get {
                return ResourceManager.GetString("YouMayNeedToRestart2", resourceCulture);
            }
        }    

        public static string YouMayNeedToRestart3 {
            get {
                return ResourceManager.GetString("YouMayNeedToRestart3", resourceCulture);
            }
        }

        public static string YourAIs {
            get {
                return ResourceManager.GetString("YourAIs", resourceCulture);
            }
        }
     
        public static string YourComputerDoesNotH_Message884 {
            get {
                return ResourceManager.GetString("YourComputerDoesNotH_Message884", resourceCulture);
            }
        }

        public static string YourFileIsNotInTheSp {
            get {
                return ResourceManager.GetString("YourFileIsNotInTheSp", resourceCulture);
            }
        }
        
        public static string YourOtherAIs {
            get {
                return ResourceManager.GetString("YourOtherAIs", resourceCulture);
            }
        }

        public static string YourPlugInImportedSu_Message {
            get {
                return ResourceManager.GetString("YourPlugInImportedSu_Message", resourceCulture);
            }
        }

        public static string YourPlugInUpdatedSu_Message630 {
            get {
                return ResourceManager.GetString("YourPlugInUpdatedSu_Message630", resourceCulture);
            }
        }
     
        public static string YourRuleHasBeenAdded {
            get {
                return ResourceManager.GetString("YourRuleHasBeenAdded", resourceCulture);
            }
        }
        
        public static string YourRuleLibraryExport {
            get {
                return ResourceManager.GetString("YourRuleLibraryExport", resourceCulture);
            }
        }
        
        public static string YourRuleOrLibraryImported {
            get {
                return ResourceManager.GetString("YourRuleOrLibraryImported", resourceCulture);
            }
        }
        
        public static string YourScannersFirmware {
            get {
                return ResourceManager.GetString("YourScannersFirmware", resourceCulture);
            }
        }

        public static string YourScannerSMayHav_Message960 {
            get {
                return ResourceManager.GetString("YourScannerSMayHav_Message960", resourceCulture);
            }
        }

        public static string YourUtilityAndPlugIn {
            get {
                return ResourceManager.GetString("YourUtilityAndPlugIn", resourceCulture);
            }
        }

        public static string YY {
            get {
                return ResourceManager.GetString("YY", resourceCulture);
            }
        }
        
        public static string ZoomToHundredPercent {
            get {
                return ResourceManager.GetString("ZoomToHundredPercent", resourceCulture);
            }
        }
    }
}

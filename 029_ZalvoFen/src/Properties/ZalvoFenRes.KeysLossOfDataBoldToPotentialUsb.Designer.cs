namespace ZalvoFen.Properties {
    public partial class ZalvoFenRes {
        
        public static string LossOfDataMessagePoint3Bold {
            get {
                return ResourceManager.GetString("LossOfDataMessagePoint3Bold", resourceCulture);
            }
        }
        
        public static string LostConnectionToScan_Message493 {
            get {
                return ResourceManager.GetString("LostConnectionToScan_Message493", resourceCulture);
            }
        }
        
        public static string LowLevelSerialCommun_Message987 {
            get {
                return ResourceManager.GetString("LowLevelSerialCommun_Message987", resourceCulture);
            }
        }
        
        public static string LS2208Opt1 {
            get {
                return ResourceManager.GetString("LS2208Opt1", resourceCulture);
            }
        }
        
        public static string LS2208Opt2 {
            get {
                return ResourceManager.GetString("LS2208Opt2", resourceCulture);
            }
        }
        
        public static string Ls2208SelectScanner417 {
            get {
                return ResourceManager.GetString("Ls2208SelectScanner417", resourceCulture);
            }
        }
        
        public static string MakeSureNoZebraScanner_Message {
            get {
                return ResourceManager.GetString("MakeSureNoZebraScanner_Message", resourceCulture);
            }
        }
        
        public static string MakeSureThatTheScann_Message932 {
            get {
                return ResourceManager.GetString("MakeSureThatTheScann_Message932", resourceCulture);
            }
        }
        
        public static string Margins104 {
            get {
                return ResourceManager.GetString("Margins104", resourceCulture);
            }
        }
        
        public static string MassUpgradeMode324 {
            get {
                return ResourceManager.GetString("MassUpgradeMode324", resourceCulture);
            }
        }
        
        public static string MassUpgradeModeEnablPart1_Message1030 {
            get {
                return ResourceManager.GetString("MassUpgradeModeEnablPart1_Message1030", resourceCulture);
            }
        }
        
        public static string MassUpgradeModeEnablPart2_Message1030 {
            get {
                return ResourceManager.GetString("MassUpgradeModeEnablPart2_Message1030", resourceCulture);
            }
        }
        
        public static string MassUpgradeModeEnablPart3_Message1030 {
            get {
                return ResourceManager.GetString("MassUpgradeModeEnablPart3_Message1030", resourceCulture);
            }
        }
        
        public static string MatchString {
            get {
                return ResourceManager.GetString("MatchString", resourceCulture);
            }
        }
        
        public static string MaximumRuleCountReac_Message588 {
            get {
                return ResourceManager.GetString("MaximumRuleCountReac_Message588", resourceCulture);
            }
        }
        
        public static string MaybeCustomFirmware_Message589 {
            get {
                return ResourceManager.GetString("MaybeCustomFirmware_Message589", resourceCulture);
            }
        }
        
        public static string MDF_ContentEnableMDFParsing {
            get {
                return ResourceManager.GetString("MDF_ContentEnableMDFParsing", resourceCulture);
            }
        }
        
        public static string MDF_ContentSwitchingToGS1DL {
            get {
                return ResourceManager.GetString("MDF_ContentSwitchingToGS1DL", resourceCulture);
            }
        }
        
        public static string MDF_ContentSwitchingToUDI {
            get {
                return ResourceManager.GetString("MDF_ContentSwitchingToUDI", resourceCulture);
            }
        }
        
        public static string MDF_TitleEnableMDFParsing {
            get {
                return ResourceManager.GetString("MDF_TitleEnableMDFParsing", resourceCulture);
            }
        }
        
        public static string MdfCode105 {
            get {
                return ResourceManager.GetString("MdfCode105", resourceCulture);
            }
        }
        
        public static string MdfCodeVersion279 {
            get {
                return ResourceManager.GetString("MdfCodeVersion279", resourceCulture);
            }
        }
        
        public static string MdfEngine146 {
            get {
                return ResourceManager.GetString("MdfEngine146", resourceCulture);
            }
        }
        
        public static string MdfEngineVersion343 {
            get {
                return ResourceManager.GetString("MdfEngineVersion343", resourceCulture);
            }
        }
        
        public static string MdfGroup106 {
            get {
                return ResourceManager.GetString("MdfGroup106", resourceCulture);
            }
        }
        
        public static string MdfGroupAdvancedOpti_Message476 {
            get {
                return ResourceManager.GetString("MdfGroupAdvancedOpti_Message476", resourceCulture);
            }
        }
        
        public static string MdfGroupsAndBarCodeR_Message622 {
            get {
                return ResourceManager.GetString("MdfGroupsAndBarCodeR_Message622", resourceCulture);
            }
        }
        
        public static string MdfGroupsViewAndAdd {
            get {
                return ResourceManager.GetString("MdfGroupsViewAndAdd", resourceCulture);
            }
        }
        
        public static string MdfInfoTitle196 {
            get {
                return ResourceManager.GetString("MdfInfoTitle196", resourceCulture);
            }
        }
        
        public static string MdfUi33 {
            get {
                return ResourceManager.GetString("MdfUi33", resourceCulture);
            }
        }
        
        public static string MdfUiVersion218 {
            get {
                return ResourceManager.GetString("MdfUiVersion218", resourceCulture);
            }
        }
        
        public static string MemoryExceededByDlPa_Message605 {
            get {
                return ResourceManager.GetString("MemoryExceededByDlPa_Message605", resourceCulture);
            }
        }
        
        public static string MemoryFull147 {
            get {
                return ResourceManager.GetString("MemoryFull147", resourceCulture);
            }
        }
        
        public static string MemoryUsed171 {
            get {
                return ResourceManager.GetString("MemoryUsed171", resourceCulture);
            }
        }
        
        public static string MigratedSettings {
            get {
                return ResourceManager.GetString("MigratedSettings", resourceCulture);
            }
        }
        
        public static string MilSize107 {
            get {
                return ResourceManager.GetString("MilSize107", resourceCulture);
            }
        }
        
        public static string MinimumRequiredFirmw_Message651 {
            get {
                return ResourceManager.GetString("MinimumRequiredFirmw_Message651", resourceCulture);
            }
        }
        
        public static string MinimumVersionofSMS {
            get {
                return ResourceManager.GetString("MinimumVersionofSMS", resourceCulture);
            }
        }
        
        public static string Miter34 {
            get {
                return ResourceManager.GetString("Miter34", resourceCulture);
            }
        }
        
        public static string Mm2 {
            get {
                return ResourceManager.GetString("Mm2", resourceCulture);
            }
        }
        
        public static string Mode1Heading {
            get {
                return ResourceManager.GetString("Mode1Heading", resourceCulture);
            }
        }
        
        public static string Mode1MainDescription {
            get {
                return ResourceManager.GetString("Mode1MainDescription", resourceCulture);
            }
        }
        
        public static string Mode1Output {
            get {
                return ResourceManager.GetString("Mode1Output", resourceCulture);
            }
        }
        
        public static string Mode1Output1 {
            get {
                return ResourceManager.GetString("Mode1Output1", resourceCulture);
            }
        }
        
        public static string Mode1Output2 {
            get {
                return ResourceManager.GetString("Mode1Output2", resourceCulture);
            }
        }
        
        public static string Mode1OutputPart2 {
            get {
                return ResourceManager.GetString("Mode1OutputPart2", resourceCulture);
            }
        }
        
        public static string Mode1Part1Suffix {
            get {
                return ResourceManager.GetString("Mode1Part1Suffix", resourceCulture);
            }
        }
        
        public static string Mode2BarcodeOutput {
            get {
                return ResourceManager.GetString("Mode2BarcodeOutput", resourceCulture);
            }
        }
        
        public static string Mode2EndDescription {
            get {
                return ResourceManager.GetString("Mode2EndDescription", resourceCulture);
            }
        }
        
        public static string Mode2Heading {
            get {
                return ResourceManager.GetString("Mode2Heading", resourceCulture);
            }
        }
        
        public static string Mode2MainDescription {
            get {
                return ResourceManager.GetString("Mode2MainDescription", resourceCulture);
            }
        }
        
        public static string Mode3Heading {
            get {
                return ResourceManager.GetString("Mode3Heading", resourceCulture);
            }
        }
        
        public static string Mode3MainDescription {
            get {
                return ResourceManager.GetString("Mode3MainDescription", resourceCulture);
            }
        }
        
        public static string Mode3MainDescriptionPart2 {
            get {
                return ResourceManager.GetString("Mode3MainDescriptionPart2", resourceCulture);
            }
        }
        
        public static string Mode3Output {
            get {
                return ResourceManager.GetString("Mode3Output", resourceCulture);
            }
        }
        
        public static string Mode3OutputPart2 {
            get {
                return ResourceManager.GetString("Mode3OutputPart2", resourceCulture);
            }
        }
        
        public static string Mode41 {
            get {
                return ResourceManager.GetString("Mode41", resourceCulture);
            }
        }
        
        public static string Model51 {
            get {
                return ResourceManager.GetString("Model51", resourceCulture);
            }
        }
        
        public static string Model71 {
            get {
                return ResourceManager.GetString("Model71", resourceCulture);
            }
        }
        
        public static string ModelList129 {
            get {
                return ResourceManager.GetString("ModelList129", resourceCulture);
            }
        }
        
        public static string ModifyDataError314 {
            get {
                return ResourceManager.GetString("ModifyDataError314", resourceCulture);
            }
        }
        
        public static string ModifyDataErrorDetec_Message494 {
            get {
                return ResourceManager.GetString("ModifyDataErrorDetec_Message494", resourceCulture);
            }
        }
        
        public static string ModifyingRuleWillExc_Message606 {
            get {
                return ResourceManager.GetString("ModifyingRuleWillExc_Message606", resourceCulture);
            }
        }
        
        public static string ModifyingRuleWillExc_Message680 {
            get {
                return ResourceManager.GetString("ModifyingRuleWillExc_Message680", resourceCulture);
            }
        }
        
        public static string ModifyingSettingsWil_Message715 {
            get {
                return ResourceManager.GetString("ModifyingSettingsWil_Message715", resourceCulture);
            }
        }
        
        public static string MulticodeDataFormatt_Message705 {
            get {
                return ResourceManager.GetString("MulticodeDataFormatt_Message705", resourceCulture);
            }
        }
        
        public static string MulticodeMemoryUsed418 {
            get {
                return ResourceManager.GetString("MulticodeMemoryUsed418", resourceCulture);
            }
        }
        
        public static string Multiple121 {
            get {
                return ResourceManager.GetString("Multiple121", resourceCulture);
            }
        }
        
        public static string MultipleScannersSele_Message506 {
            get {
                return ResourceManager.GetString("MultipleScannersSele_Message506", resourceCulture);
            }
        }
        
        public static string MultipointParameter_Message912 {
            get {
                return ResourceManager.GetString("MultipointParameter_Message912", resourceCulture);
            }
        }
        
        public static string MultipointParameter_Message913 {
            get {
                return ResourceManager.GetString("MultipointParameter_Message913", resourceCulture);
            }
        }
        
        public static string MultipointParameter_Message914 {
            get {
                return ResourceManager.GetString("MultipointParameter_Message914", resourceCulture);
            }
        }
        
        public static string MultipointParameter_Message915 {
            get {
                return ResourceManager.GetString("MultipointParameter_Message915", resourceCulture);
            }
        }
        
        public static string MultipointParameter_Message916 {
            get {
                return ResourceManager.GetString("MultipointParameter_Message916", resourceCulture);
            }
        }
        
        public static string NeedsToBeSelected380 {
            get {
                return ResourceManager.GetString("NeedsToBeSelected380", resourceCulture);
            }
        }
        
        public static string NetworkConnectionHas_Message668 {
            get {
                return ResourceManager.GetString("NetworkConnectionHas_Message668", resourceCulture);
            }
        }
        
        public static string NetworkConnectionTim_Message530 {
            get {
                return ResourceManager.GetString("NetworkConnectionTim_Message530", resourceCulture);
            }
        }
        
        public static string NetworkRequirementsF_Message696 {
            get {
                return ResourceManager.GetString("NetworkRequirementsF_Message696", resourceCulture);
            }
        }
        
        public static string NetworkRequirementsF_Message697 {
            get {
                return ResourceManager.GetString("NetworkRequirementsF_Message697", resourceCulture);
            }
        }
        
        public static string NetworkSettings280 {
            get {
                return ResourceManager.GetString("NetworkSettings280", resourceCulture);
            }
        }
        
        public static string Newer35 {
            get {
                return ResourceManager.GetString("Newer35", resourceCulture);
            }
        }
        
        public static string NewestVersion219 {
            get {
                return ResourceManager.GetString("NewestVersion219", resourceCulture);
            }
        }
        
        public static string NewPlugInS244 {
            get {
                return ResourceManager.GetString("NewPlugInS244", resourceCulture);
            }
        }
        
        public static string NewPluginsWereAdded384 {
            get {
                return ResourceManager.GetString("NewPluginsWereAdded384", resourceCulture);
            }
        }
        
        public static string NewSettingsAreNotSav_Message743 {
            get {
                return ResourceManager.GetString("NewSettingsAreNotSav_Message743", resourceCulture);
            }
        }
        
        public static string NewUpdateAvailable395 {
            get {
                return ResourceManager.GetString("NewUpdateAvailable395", resourceCulture);
            }
        }
        
        public static string NewUpdatesToTheUtili_Message899 {
            get {
                return ResourceManager.GetString("NewUpdatesToTheUtili_Message899", resourceCulture);
            }
        }
        
        public static string Next19 {
            get {
                return ResourceManager.GetString("Next19", resourceCulture);
            }
        }
        
        public static string NextSteps123 {
            get {
                return ResourceManager.GetString("NextSteps123", resourceCulture);
            }
        }
        
        public static string No12 {
            get {
                return ResourceManager.GetString("No12", resourceCulture);
            }
        }
        
        public static string No13 {
            get {
                return ResourceManager.GetString("No13", resourceCulture);
            }
        }
        
        public static string NoBarCodesHaveBeenSc_Message744 {
            get {
                return ResourceManager.GetString("NoBarCodesHaveBeenSc_Message744", resourceCulture);
            }
        }
        
        public static string NoConfigurationFileH_Message1007 {
            get {
                return ResourceManager.GetString("NoConfigurationFileH_Message1007", resourceCulture);
            }
        }
        
        public static string NoDefaultEmailClient_Message531 {
            get {
                return ResourceManager.GetString("NoDefaultEmailClient_Message531", resourceCulture);
            }
        }
        
        public static string NoFileSelectedError419 {
            get {
                return ResourceManager.GetString("NoFileSelectedError419", resourceCulture);
            }
        }
        
        public static string NoImageToDisplay315 {
            get {
                return ResourceManager.GetString("NoImageToDisplay315", resourceCulture);
            }
        }
        
        public static string NoInternetConnection_Message565 {
            get {
                return ResourceManager.GetString("NoInternetConnection_Message565", resourceCulture);
            }
        }
        
        public static string NoPlugInIsAvailable_Message722 {
            get {
                return ResourceManager.GetString("NoPlugInIsAvailable_Message722", resourceCulture);
            }
        }
        
        public static string NoRulesAvailableInLibrary {
            get {
                return ResourceManager.GetString("NoRulesAvailableInLibrary", resourceCulture);
            }
        }
        
        public static string NoScannersFound316 {
            get {
                return ResourceManager.GetString("NoScannersFound316", resourceCulture);
            }
        }
        
        public static string NoScannerWasFound369 {
            get {
                return ResourceManager.GetString("NoScannerWasFound369", resourceCulture);
            }
        }
        
        public static string NoScannerWasFoundPl_Message495 {
            get {
                return ResourceManager.GetString("NoScannerWasFoundPl_Message495", resourceCulture);
            }
        }
        
        public static string NoSeperator182 {
            get {
                return ResourceManager.GetString("NoSeperator182", resourceCulture);
            }
        }
        
        public static string NoStagingFilesInTheF_Message516 {
            get {
                return ResourceManager.GetString("NoStagingFilesInTheF_Message516", resourceCulture);
            }
        }
        
        public static string NoStatisticsFilesInT_Message566 {
            get {
                return ResourceManager.GetString("NoStatisticsFilesInT_Message566", resourceCulture);
            }
        }
        
        public static string NoteAnyDeviceGroupT_Message887 {
            get {
                return ResourceManager.GetString("NoteAnyDeviceGroupT_Message887", resourceCulture);
            }
        }
        
        public static string NotPartOfMatch250 {
            get {
                return ResourceManager.GetString("NotPartOfMatch250", resourceCulture);
            }
        }
        
        public static string NotPartOfMatch300 {
            get {
                return ResourceManager.GetString("NotPartOfMatch300", resourceCulture);
            }
        }
        
        public static string NoUpdatesToTheUtilit_Message799 {
            get {
                return ResourceManager.GetString("NoUpdatesToTheUtilit_Message799", resourceCulture);
            }
        }
        
        public static string NoValueRequiredText {
            get {
                return ResourceManager.GetString("NoValueRequiredText", resourceCulture);
            }
        }
        
        public static string NumberOfCharacters396 {
            get {
                return ResourceManager.GetString("NumberOfCharacters396", resourceCulture);
            }
        }
        
        public static string Numeric72 {
            get {
                return ResourceManager.GetString("Numeric72", resourceCulture);
            }
        }
        
        public static string Ok3 {
            get {
                return ResourceManager.GetString("Ok3", resourceCulture);
            }
        }
        
        public static string Older36 {
            get {
                return ResourceManager.GetString("Older36", resourceCulture);
            }
        }
        
        public static string OnceAMassUpgradeMode_Message1018 {
            get {
                return ResourceManager.GetString("OnceAMassUpgradeMode_Message1018", resourceCulture);
            }
        }
        
        public static string OneOrManyScannersWer_Message669 {
            get {
                return ResourceManager.GetString("OneOrManyScannersWer_Message669", resourceCulture);
            }
        }
        
        public static string OnlyFourCableTypesCa_Message723 {
            get {
                return ResourceManager.GetString("OnlyFourCableTypesCa_Message723", resourceCulture);
            }
        }
        
        public static string OnlyNoOfRules_Message1006 {
            get {
                return ResourceManager.GetString("OnlyNoOfRules_Message1006", resourceCulture);
            }
        }
        
        public static string OnlyOneSymbologyCanB_Message938 {
            get {
                return ResourceManager.GetString("OnlyOneSymbologyCanB_Message938", resourceCulture);
            }
        }
        
        public static string OnlyShowParametersCh_Message763 {
            get {
                return ResourceManager.GetString("OnlyShowParametersCh_Message763", resourceCulture);
            }
        }
        
        public static string OnTheDataViewTab304 {
            get {
                return ResourceManager.GetString("OnTheDataViewTab304", resourceCulture);
            }
        }
        
        public static string OpenAdfGeneralSettings {
            get {
                return ResourceManager.GetString("OpenAdfGeneralSettings", resourceCulture);
            }
        }
        
        public static string OpenConfigFile281 {
            get {
                return ResourceManager.GetString("OpenConfigFile281", resourceCulture);
            }
        }
        
        public static string OpenConfigurationFil_Message549 {
            get {
                return ResourceManager.GetString("OpenConfigurationFil_Message549", resourceCulture);
            }
        }
        
        public static string OpenScannerManagemen_Message724 {
            get {
                return ResourceManager.GetString("OpenScannerManagemen_Message724", resourceCulture);
            }
        }
        
        public static string OpenSmsPackageError420 {
            get {
                return ResourceManager.GetString("OpenSmsPackageError420", resourceCulture);
            }
        }
        
        public static string OpenSmsPackageFileE_Message496 {
            get {
                return ResourceManager.GetString("OpenSmsPackageFileE_Message496", resourceCulture);
            }
        }
        
        public static string OpenStagingPackageE_Message497 {
            get {
                return ResourceManager.GetString("OpenStagingPackageE_Message497", resourceCulture);
            }
        }
        
        public static string OpenStatisticsFile370 {
            get {
                return ResourceManager.GetString("OpenStatisticsFile370", resourceCulture);
            }
        }
        
        public static string OpenStatisticsFileE_Message498 {
            get {
                return ResourceManager.GetString("OpenStatisticsFileE_Message498", resourceCulture);
            }
        }
        
        public static string Option1LoadFirmware_Message848 {
            get {
                return ResourceManager.GetString("Option1LoadFirmware_Message848", resourceCulture);
            }
        }
        
        public static string Option2LoadFirmware_Message778 {
            get {
                return ResourceManager.GetString("Option2LoadFirmware_Message778", resourceCulture);
            }
        }
        
        public static string Option3LoadFirmware_Message745 {
            get {
                return ResourceManager.GetString("Option3LoadFirmware_Message745", resourceCulture);
            }
        }
        
        public static string Or4 {
            get {
                return ResourceManager.GetString("Or4", resourceCulture);
            }
        }
        
        public static string OrAbove {
            get {
                return ResourceManager.GetString("OrAbove", resourceCulture);
            }
        }
        
        public static string OrClick81 {
            get {
                return ResourceManager.GetString("OrClick81", resourceCulture);
            }
        }
        
        public static string OrClick88 {
            get {
                return ResourceManager.GetString("OrClick88", resourceCulture);
            }
        }
        
        public static string Orientation197 {
            get {
                return ResourceManager.GetString("Orientation197", resourceCulture);
            }
        }
        
        public static string OrSeparator {
            get {
                return ResourceManager.GetString("OrSeparator", resourceCulture);
            }
        }
        
        public static string OrText {
            get {
                return ResourceManager.GetString("OrText", resourceCulture);
            }
        }
        
        public static string OrToLoadAnotherConfi_Message921 {
            get {
                return ResourceManager.GetString("OrToLoadAnotherConfi_Message921", resourceCulture);
            }
        }
        
        public static string OrToLoadAnotherConfi_Message922 {
            get {
                return ResourceManager.GetString("OrToLoadAnotherConfi_Message922", resourceCulture);
            }
        }
        
        public static string OtherwiseClick261 {
            get {
                return ResourceManager.GetString("OtherwiseClick261", resourceCulture);
            }
        }
        
        public static string OtherwiseClick262 {
            get {
                return ResourceManager.GetString("OtherwiseClick262", resourceCulture);
            }
        }
        
        public static string OtherwiseYourScanne_Message789 {
            get {
                return ResourceManager.GetString("OtherwiseYourScanne_Message789", resourceCulture);
            }
        }
        
        public static string OutdatedCradleConfig_Message623 {
            get {
                return ResourceManager.GetString("OutdatedCradleConfig_Message623", resourceCulture);
            }
        }
        
        public static string OutputIfNoPatternMat_Message477 {
            get {
                return ResourceManager.GetString("OutputIfNoPatternMat_Message477", resourceCulture);
            }
        }
        
        public static string OutputIfPatternMatch_Message443 {
            get {
                return ResourceManager.GetString("OutputIfPatternMatch_Message443", resourceCulture);
            }
        }
        
        public static string OutputIfPatternMatch_Message888 {
            get {
                return ResourceManager.GetString("OutputIfPatternMatch_Message888", resourceCulture);
            }
        }
        
        public static string OutputLabel {
            get {
                return ResourceManager.GetString("OutputLabel", resourceCulture);
            }
        }
        
        public static string PageSetup130 {
            get {
                return ResourceManager.GetString("PageSetup130", resourceCulture);
            }
        }
        
        public static string PageWidthCtrl2344 {
            get {
                return ResourceManager.GetString("PageWidthCtrl2344", resourceCulture);
            }
        }
        
        public static string PairingValue220 {
            get {
                return ResourceManager.GetString("PairingValue220", resourceCulture);
            }
        }
        
        public static string PairOverBluetooth345 {
            get {
                return ResourceManager.GetString("PairOverBluetooth345", resourceCulture);
            }
        }
        
        public static string PairTheCradleWithABl_Message825 {
            get {
                return ResourceManager.GetString("PairTheCradleWithABl_Message825", resourceCulture);
            }
        }
        
        public static string PaperSize148 {
            get {
                return ResourceManager.GetString("PaperSize148", resourceCulture);
            }
        }
        
        public static string ParameterId198 {
            get {
                return ResourceManager.GetString("ParameterId198", resourceCulture);
            }
        }
        
        public static string ParameterName221 {
            get {
                return ResourceManager.GetString("ParameterName221", resourceCulture);
            }
        }
        
        public static string ParameterName251 {
            get {
                return ResourceManager.GetString("ParameterName251", resourceCulture);
            }
        }
        
        public static string ParametersCanBePerma_Message897 {
            get {
                return ResourceManager.GetString("ParametersCanBePerma_Message897", resourceCulture);
            }
        }
        
        public static string ParameterSettings {
            get {
                return ResourceManager.GetString("ParameterSettings", resourceCulture);
            }
        }
        
        public static string ParameterValue252 {
            get {
                return ResourceManager.GetString("ParameterValue252", resourceCulture);
            }
        }
        
        public static string Parametervalue253 {
            get {
                return ResourceManager.GetString("Parametervalue253", resourceCulture);
            }
        }
        
        public static string PatternMatch199 {
            get {
                return ResourceManager.GetString("PatternMatch199", resourceCulture);
            }
        }
        
        public static string PcHardDrive172 {
            get {
                return ResourceManager.GetString("PcHardDrive172", resourceCulture);
            }
        }
        
        public static string PcSNonMatchingOld_Message624 {
            get {
                return ResourceManager.GetString("PcSNonMatchingOld_Message624", resourceCulture);
            }
        }
        
        public static string PerformACheckForUpd_Message738 {
            get {
                return ResourceManager.GetString("PerformACheckForUpd_Message738", resourceCulture);
            }
        }
        
        public static string PlacingACheckInThisC_Message842 {
            get {
                return ResourceManager.GetString("PlacingACheckInThisC_Message842", resourceCulture);
            }
        }
        
        public static string Please60 {
            get {
                return ResourceManager.GetString("Please60", resourceCulture);
            }
        }
        
        public static string PleaseCheckYourConne_Message739 {
            get {
                return ResourceManager.GetString("PleaseCheckYourConne_Message739", resourceCulture);
            }
        }
        
        public static string PleaseCheckYourScann_Message910 {
            get {
                return ResourceManager.GetString("PleaseCheckYourScann_Message910", resourceCulture);
            }
        }
        
        public static string PleaseCheckYourScann_Message930 {
            get {
                return ResourceManager.GetString("PleaseCheckYourScann_Message930", resourceCulture);
            }
        }
        
        public static string PleaseClearTheBarCod_Message689 {
            get {
                return ResourceManager.GetString("PleaseClearTheBarCod_Message689", resourceCulture);
            }
        }
        
        public static string PleaseClearTheImageL_Message675 {
            get {
                return ResourceManager.GetString("PleaseClearTheImageL_Message675", resourceCulture);
            }
        }
        
        public static string PleaseCompleteOrRemo_Message832 {
            get {
                return ResourceManager.GetString("PleaseCompleteOrRemo_Message832", resourceCulture);
            }
        }
        
        public static string PleaseConnectTheCorr_Message760 {
            get {
                return ResourceManager.GetString("PleaseConnectTheCorr_Message760", resourceCulture);
            }
        }
        
        public static string PleaseContactYourSol_Message797 {
            get {
                return ResourceManager.GetString("PleaseContactYourSol_Message797", resourceCulture);
            }
        }
        
        public static string PleaseEnableBluetoot_Message755 {
            get {
                return ResourceManager.GetString("PleaseEnableBluetoot_Message755", resourceCulture);
            }
        }
        
        public static string PleaseEnterACharacte_Message812 {
            get {
                return ResourceManager.GetString("PleaseEnterACharacte_Message812", resourceCulture);
            }
        }
        
        public static string PleaseEnterAUniqueNa_Message466 {
            get {
                return ResourceManager.GetString("PleaseEnterAUniqueNa_Message466", resourceCulture);
            }
        }
        
        public static string PleasePerformACheck_Message967 {
            get {
                return ResourceManager.GetString("PleasePerformACheck_Message967", resourceCulture);
            }
        }
        
        public static string PleaseReSelectScann_Message1027 {
            get {
                return ResourceManager.GetString("PleaseReSelectScann_Message1027", resourceCulture);
            }
        }
        
        public static string PleaseScanTheBarCode_Message805 {
            get {
                return ResourceManager.GetString("PleaseScanTheBarCode_Message805", resourceCulture);
            }
        }
        
        public static string PleaseScanToConfirmF_Message793 {
            get {
                return ResourceManager.GetString("PleaseScanToConfirmF_Message793", resourceCulture);
            }
        }
        
        public static string PleaseSelectHowYourS_Message706 {
            get {
                return ResourceManager.GetString("PleaseSelectHowYourS_Message706", resourceCulture);
            }
        }
        
        public static string PleaseTryAgain297 {
            get {
                return ResourceManager.GetString("PleaseTryAgain297", resourceCulture);
            }
        }
        
        public static string PleaseVerifyIfTheSca_Message690 {
            get {
                return ResourceManager.GetString("PleaseVerifyIfTheSca_Message690", resourceCulture);
            }
        }
        
        public static string PleaseWait222 {
            get {
                return ResourceManager.GetString("PleaseWait222", resourceCulture);
            }
        }
        
        public static string PLI_BarcodeReportWarningContent {
            get {
                return ResourceManager.GetString("PLI_BarcodeReportWarningContent", resourceCulture);
            }
        }
        
        public static string PLI_BarcodeReportWarningTitle {
            get {
                return ResourceManager.GetString("PLI_BarcodeReportWarningTitle", resourceCulture);
            }
        }
        
        public static string PLI_RemoveAllContent {
            get {
                return ResourceManager.GetString("PLI_RemoveAllContent", resourceCulture);
            }
        }
        
        public static string PLI_RemoveAllTitle {
            get {
                return ResourceManager.GetString("PLI_RemoveAllTitle", resourceCulture);
            }
        }
        
        public static string PLI_RemoveSelectedContent {
            get {
                return ResourceManager.GetString("PLI_RemoveSelectedContent", resourceCulture);
            }
        }
        
        public static string PLI_RemoveSelectedTitle {
            get {
                return ResourceManager.GetString("PLI_RemoveSelectedTitle", resourceCulture);
            }
        }
        
        public static string PlugIn108 {
            get {
                return ResourceManager.GetString("PlugIn108", resourceCulture);
            }
        }
        
        public static string PlugIn52 {
            get {
                return ResourceManager.GetString("PlugIn52", resourceCulture);
            }
        }
        
        public static string PlugInCompatibility421 {
            get {
                return ResourceManager.GetString("PlugInCompatibility421", resourceCulture);
            }
        }
        
        public static string PlugInDetails282 {
            get {
                return ResourceManager.GetString("PlugInDetails282", resourceCulture);
            }
        }
        
        public static string PluginDetailsHeading {
            get {
                return ResourceManager.GetString("PluginDetailsHeading", resourceCulture);
            }
        }
        
        public static string PlugInIncapabilityE_Message499 {
            get {
                return ResourceManager.GetString("PlugInIncapabilityE_Message499", resourceCulture);
            }
        }
        
        public static string PlugInMustContainFi_Message652 {
            get {
                return ResourceManager.GetString("PlugInMustContainFi_Message652", resourceCulture);
            }
        }
        
        public static string PlugInName173 {
            get {
                return ResourceManager.GetString("PlugInName173", resourceCulture);
            }
        }
        
        public static string PlugInName208 {
            get {
                return ResourceManager.GetString("PlugInName208", resourceCulture);
            }
        }
        
        public static string PlugInNotAvailable_Message517 {
            get {
                return ResourceManager.GetString("PlugInNotAvailable_Message517", resourceCulture);
            }
        }
        
        public static string PlugInOptionS305 {
            get {
                return ResourceManager.GetString("PlugInOptionS305", resourceCulture);
            }
        }
        
        public static string PlugInOutdated283 {
            get {
                return ResourceManager.GetString("PlugInOutdated283", resourceCulture);
            }
        }
        
        public static string PlugInQ {
            get {
                return ResourceManager.GetString("PlugInQ", resourceCulture);
            }
        }
        
        public static string PluginsWereUpdated358 {
            get {
                return ResourceManager.GetString("PluginsWereUpdated358", resourceCulture);
            }
        }
        
        public static string PluginText149 {
            get {
                return ResourceManager.GetString("PluginText149", resourceCulture);
            }
        }
        
        public static string PlugInUpdateS332 {
            get {
                return ResourceManager.GetString("PlugInUpdateS332", resourceCulture);
            }
        }
        
        public static string Pm5 {
            get {
                return ResourceManager.GetString("Pm5", resourceCulture);
            }
        }
        
        public static string Portrait109 {
            get {
                return ResourceManager.GetString("Portrait109", resourceCulture);
            }
        }
        
        public static string PortSelectedIsNotAva_Message550 {
            get {
                return ResourceManager.GetString("PortSelectedIsNotAva_Message550", resourceCulture);
            }
        }
        
        public static string PossibleLossOfData {
            get {
                return ResourceManager.GetString("PossibleLossOfData", resourceCulture);
            }
        }
        
        public static string PotentialUsbParamete_Message551 {
            get {
                return ResourceManager.GetString("PotentialUsbParamete_Message551", resourceCulture);
            }
        }
    }
}

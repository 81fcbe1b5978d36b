namespace ZalvoFen.Properties {
    public partial class ZalvoFenRes {

        public static string Suffix178 {
            get {
                return ResourceManager.GetString("Suffix178", resourceCulture);
            }
        }

        public static string Suffix279 {
            get {
                return ResourceManager.GetString("Suffix279", resourceCulture);
            }
        }

        public static string SupportedModelList376 {
            get {
                return ResourceManager.GetString("SupportedModelList376", resourceCulture);
            }
        }

        public static string SupportedModels292 {
            get {
                return ResourceManager.GetString("SupportedModels292", resourceCulture);
            }
        }

        public static string SupportedModelsFor377 {
            get {
                return ResourceManager.GetString("SupportedModelsFor377", resourceCulture);
            }
        }

        public static string SwitchBetweenUDIStandardsContent {
            get {
                return ResourceManager.GetString("SwitchBetweenUDIStandardsContent", resourceCulture);
            }
        }

        public static string SwitchBetweenUDIStandardsTitle {
            get {
                return ResourceManager.GetString("SwitchBetweenUDIStandardsTitle", resourceCulture);
            }
        }

        public static string SymbologiesCanBeSele_Message920 {
            get {
                return ResourceManager.GetString("SymbologiesCanBeSele_Message920", resourceCulture);
            }
        }

        public static string TellUsWhatComPortYou_Message995 {
            get {
                return ResourceManager.GetString("TellUsWhatComPortYou_Message995", resourceCulture);
            }
        }

        public static string The123ScanUpdaterCa_Message929 {
            get {
                return ResourceManager.GetString("The123ScanUpdaterCa_Message929", resourceCulture);
            }
        }

        public static string The123ScanUpdaterCa_Message930 {
            get {
                return ResourceManager.GetString("The123ScanUpdaterCa_Message930", resourceCulture);
            }
        }

        public static string The123ScanUpdaterCa_Message931 {
            get {
                return ResourceManager.GetString("The123ScanUpdaterCa_Message931", resourceCulture);
            }
        }

        public static string TheActivityReportIsS_Message1014 {
            get {
                return ResourceManager.GetString("TheActivityReportIsS_Message1014", resourceCulture);
            }
        }

        public static string TheConfigurationFile_Message927 {
            get {
                return ResourceManager.GetString("TheConfigurationFile_Message927", resourceCulture);
            }
        }

        public static string TheConfigurationFile_Message980 {
            get {
                return ResourceManager.GetString("TheConfigurationFile_Message980", resourceCulture);
            }
        }

        public static string TheConnectedScanner_Message943 {
            get {
                return ResourceManager.GetString("TheConnectedScanner_Message943", resourceCulture);
            }
        }

        public static string TheConnectedScannerI_Message1013 {
            get {
                return ResourceManager.GetString("TheConnectedScannerI_Message1013", resourceCulture);
            }
        }

        public static string TheConnectedScannerI_Message1014 {
            get {
                return ResourceManager.GetString("TheConnectedScannerI_Message1014", resourceCulture);
            }
        }

        public static string TheConnectedScannerI_Message1015 {
            get {
                return ResourceManager.GetString("TheConnectedScannerI_Message1015", resourceCulture);
            }
        }

        public static string TheConnectedScannerI_Message1021 {
            get {
                return ResourceManager.GetString("TheConnectedScannerI_Message1021", resourceCulture);
            }
        }

        public static string TheConnectedScannerI_Message1022 {
            get {
                return ResourceManager.GetString("TheConnectedScannerI_Message1022", resourceCulture);
            }
        }

        public static string TheConnectedScannersHasAnOlder_Message {
            get {
                return ResourceManager.GetString("TheConnectedScannersHasAnOlder_Message", resourceCulture);
            }
        }

        public static string TheConnectedScannerU_Message914 {
            get {
                return ResourceManager.GetString("TheConnectedScannerU_Message914", resourceCulture);
            }
        }

        public static string TheDeviceGroupLimitH_Message607 {
            get {
                return ResourceManager.GetString("TheDeviceGroupLimitH_Message607", resourceCulture);
            }
        }

        public static string TheDriveToWhichYouAr_Message1020 {
            get {
                return ResourceManager.GetString("TheDriveToWhichYouAr_Message1020", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message725 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message725", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message747 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message747", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message826 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message826", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message849 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message849", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message853 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message853", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message868 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message868", resourceCulture);
            }
        }

        public static string TheFileYouAreAttempt_Message873 {
            get {
                return ResourceManager.GetString("TheFileYouAreAttempt_Message873", resourceCulture);
            }
        }

        public static string TheFileYouAreTryingT_Message1016 {
            get {
                return ResourceManager.GetString("TheFileYouAreTryingT_Message1016", resourceCulture);
            }
        }

        public static string TheFileYouAreTryingT_Message1022 {
            get {
                return ResourceManager.GetString("TheFileYouAreTryingT_Message1022", resourceCulture);
            }
        }

        public static string TheFileYouAreTryingT_Message655 {
            get {
                return ResourceManager.GetString("TheFileYouAreTryingT_Message655", resourceCulture);
            }
        }

        public static string TheFileYouAreTryingT_Message698 {
            get {
                return ResourceManager.GetString("TheFileYouAreTryingT_Message698", resourceCulture);
            }
        }

        public static string TheFileYouRequestedC_Message936 {
            get {
                return ResourceManager.GetString("TheFileYouRequestedC_Message936", resourceCulture);
            }
        }

        public static string TheFileYouRequestedC_Message954 {
            get {
                return ResourceManager.GetString("TheFileYouRequestedC_Message954", resourceCulture);
            }
        }

        public static string TheLimitOf154 {
            get {
                return ResourceManager.GetString("TheLimitOf154", resourceCulture);
            }
        }

        public static string ThenDeleteThisOutda_Message731 {
            get {
                return ResourceManager.GetString("ThenDeleteThisOutda_Message731", resourceCulture);
            }
        }

        public static string ThePathSpecifiedIsIn_Message533 {
            get {
                return ResourceManager.GetString("ThePathSpecifiedIsIn_Message533", resourceCulture);
            }
        }

        public static string ThePathYouHaveSpecif_Message931 {
            get {
                return ResourceManager.GetString("ThePathYouHaveSpecif_Message931", resourceCulture);
            }
        }

        public static string ThePlugInRequiredFo_Message858 {
            get {
                return ResourceManager.GetString("ThePlugInRequiredFo_Message858", resourceCulture);
            }
        }

        public static string TheProxySettingShoul_Message1029 {
            get {
                return ResourceManager.GetString("TheProxySettingShoul_Message1029", resourceCulture);
            }
        }

        public static string ThereAreNoMoreAvaila_Message656 {
            get {
                return ResourceManager.GetString("ThereAreNoMoreAvaila_Message656", resourceCulture);
            }
        }

        public static string ThereIsALimitOf100By_Message978 {
            get {
                return ResourceManager.GetString("ThereIsALimitOf100By_Message978", resourceCulture);
            }
        }

        public static string ThereIsInsufiicientD_Message590 {
            get {
                return ResourceManager.GetString("ThereIsInsufiicientD_Message590", resourceCulture);
            }
        }

        public static string ThereIsNoGuaranteeTh_Message1004 {
            get {
                return ResourceManager.GetString("ThereIsNoGuaranteeTh_Message1004", resourceCulture);
            }
        }

        public static string ThereIsNotEnoughDisk_Message875 {
            get {
                return ResourceManager.GetString("ThereIsNotEnoughDisk_Message875", resourceCulture);
            }
        }

        public static string TheScannerIsBusy351 {
            get {
                return ResourceManager.GetString("TheScannerIsBusy351", resourceCulture);
            }
        }

        public static string TheScannerModelScree_Message837 {
            get {
                return ResourceManager.GetString("TheScannerModelScree_Message837", resourceCulture);
            }
        }

        public static string TheScannersSelectedH_Message946 {
            get {
                return ResourceManager.GetString("TheScannersSelectedH_Message946", resourceCulture);
            }
        }

        public static string TheSelectedFolderDoe_Message770 {
            get {
                return ResourceManager.GetString("TheSelectedFolderDoe_Message770", resourceCulture);
            }
        }

        public static string TheSelectedFolderDoe_Message798 {
            get {
                return ResourceManager.GetString("TheSelectedFolderDoe_Message798", resourceCulture);
            }
        }

        public static string TheSelectedPlugInVe_Message975 {
            get {
                return ResourceManager.GetString("TheSelectedPlugInVe_Message975", resourceCulture);
            }
        }

        public static string TheSmsPackageIsIncom_Message985 {
            get {
                return ResourceManager.GetString("TheSmsPackageIsIncom_Message985", resourceCulture);
            }
        }

        public static string TheStagingFileIsInco_Message838 {
            get {
                return ResourceManager.GetString("TheStagingFileIsInco_Message838", resourceCulture);
            }
        }

        public static string TheTargetMustBeANull_Message629 {
            get {
                return ResourceManager.GetString("TheTargetMustBeANull_Message629", resourceCulture);
            }
        }

        public static string TheUtilityHasALimitO_Message700 {
            get {
                return ResourceManager.GetString("TheUtilityHasALimitO_Message700", resourceCulture);
            }
        }

        public static string TheUtilityHasALimitO_Message701 {
            get {
                return ResourceManager.GetString("TheUtilityHasALimitO_Message701", resourceCulture);
            }
        }

        public static string TheUtilityHasALimitO_Message851 {
            get {
                return ResourceManager.GetString("TheUtilityHasALimitO_Message851", resourceCulture);
            }
        }

        public static string TheWord_MessageInvalidConfigName {
            get {
                return ResourceManager.GetString("TheWord_MessageInvalidConfigName", resourceCulture);
            }
        }

        public static string ThisBarCodeWillBeDis_Message869 {
            get {
                return ResourceManager.GetString("ThisBarCodeWillBeDis_Message869", resourceCulture);
            }
        }

        public static string ThisBarCodeWillBeTra_Message879 {
            get {
                return ResourceManager.GetString("ThisBarCodeWillBeTra_Message879", resourceCulture);
            }
        }

        public static string ThisCanBeConfirmedBy_Message1031 {
            get {
                return ResourceManager.GetString("ThisCanBeConfirmedBy_Message1031", resourceCulture);
            }
        }

        public static string ThisConfigurationCon_Message939 {
            get {
                return ResourceManager.GetString("ThisConfigurationCon_Message939", resourceCulture);
            }
        }

        public static string ThisConfigurationFil_Message1015 {
            get {
                return ResourceManager.GetString("ThisConfigurationFil_Message1015", resourceCulture);
            }
        }

        public static string ThisConfigurationFil_Message1016 {
            get {
                return ResourceManager.GetString("ThisConfigurationFil_Message1016", resourceCulture);
            }
        }

        public static string ThisConfigurationFil_Message1017 {
            get {
                return ResourceManager.GetString("ThisConfigurationFil_Message1017", resourceCulture);
            }
        }

        public static string ThisConfigurationFil_Message940 {
            get {
                return ResourceManager.GetString("ThisConfigurationFil_Message940", resourceCulture);
            }
        }

        public static string ThisConfigurationFil_Message986 {
            get {
                return ResourceManager.GetString("ThisConfigurationFil_Message986", resourceCulture);
            }
        }

        public static string ThisDeviceCannotScan_Message728 {
            get {
                return ResourceManager.GetString("ThisDeviceCannotScan_Message728", resourceCulture);
            }
        }

        public static string ThisFieldIdentifiesT_Message919 {
            get {
                return ResourceManager.GetString("ThisFieldIdentifiesT_Message919", resourceCulture);
            }
        }

        public static string ThisFieldIdentifiesT_Message923 {
            get {
                return ResourceManager.GetString("ThisFieldIdentifiesT_Message923", resourceCulture);
            }
        }

        public static string ThisIsThePluingName406 {
            get {
                return ResourceManager.GetString("ThisIsThePluingName406", resourceCulture);
            }
        }

        public static string ThisOptionNotAvailab_Message821 {
            get {
                return ResourceManager.GetString("ThisOptionNotAvailab_Message821", resourceCulture);
            }
        }

        public static string ThisOptionNotAvailab_Message835 {
            get {
                return ResourceManager.GetString("ThisOptionNotAvailab_Message835", resourceCulture);
            }
        }

        public static string ThisPlugin {
            get {
                return ResourceManager.GetString("ThisPlugin", resourceCulture);
            }
        }

        public static string ThisScannerDoesNotHa_Message779 {
            get {
                return ResourceManager.GetString("ThisScannerDoesNotHa_Message779", resourceCulture);
            }
        }

        public static string ThisScannerDoesNotSu_Message839 {
            get {
                return ResourceManager.GetString("ThisScannerDoesNotSu_Message839", resourceCulture);
            }
        }

        public static string ThisSMSPackageIncludes {
            get {
                return ResourceManager.GetString("ThisSMSPackageIncludes", resourceCulture);
            }
        }

        public static string Time22 {
            get {
                return ResourceManager.GetString("Time22", resourceCulture);
            }
        }

        public static string TimeDateStamp233 {
            get {
                return ResourceManager.GetString("TimeDateStamp233", resourceCulture);
            }
        }

        public static string TimeStamp132 {
            get {
                return ResourceManager.GetString("TimeStamp132", resourceCulture);
            }
        }

        public static string TimeStampStatistics {
            get {
                return ResourceManager.GetString("TimeStampStatistics", resourceCulture);
            }
        }

        public static string To7 {
            get {
                return ResourceManager.GetString("To7", resourceCulture);
            }
        }

        public static string ToAccessTheAdvancedO_Message859 {
            get {
                return ResourceManager.GetString("ToAccessTheAdvancedO_Message859", resourceCulture);
            }
        }

        public static string ToAddAdditional {
            get {
                return ResourceManager.GetString("ToAddAdditional", resourceCulture);
            }
        }

        public static string ToAddAdditionalSendAllOther {
            get {
                return ResourceManager.GetString("ToAddAdditionalSendAllOther", resourceCulture);
            }
        }

        public static string ToAddNewBarCodeRules_Message958 {
            get {
                return ResourceManager.GetString("ToAddNewBarCodeRules_Message958", resourceCulture);
            }
        }

        public static string ToBeGivenTheOptionTo_Message800 {
            get {
                return ResourceManager.GetString("ToBeGivenTheOptionTo_Message800", resourceCulture);
            }
        }

        public static string ToBrowseImagesAndLos_Message904 {
            get {
                return ResourceManager.GetString("ToBrowseImagesAndLos_Message904", resourceCulture);
            }
        }

        public static string ToCancelAllUpdatesOf_Message740 {
            get {
                return ResourceManager.GetString("ToCancelAllUpdatesOf_Message740", resourceCulture);
            }
        }

        public static string ToCancelTheProcess403 {
            get {
                return ResourceManager.GetString("ToCancelTheProcess403", resourceCulture);
            }
        }

        public static string ToCaptureAnImageWith_Message970 {
            get {
                return ResourceManager.GetString("ToCaptureAnImageWith_Message970", resourceCulture);
            }
        }

        public static string ToChangeTheDateForma_Message780 {
            get {
                return ResourceManager.GetString("ToChangeTheDateForma_Message780", resourceCulture);
            }
        }

        public static string ToChangeTheGenderFor_Message795 {
            get {
                return ResourceManager.GetString("ToChangeTheGenderFor_Message795", resourceCulture);
            }
        }

        public static string ToCheckForANewerPlug_Message898 {
            get {
                return ResourceManager.GetString("ToCheckForANewerPlug_Message898", resourceCulture);
            }
        }

        public static string ToCloneYourScannerS_Message569 {
            get {
                return ResourceManager.GetString("ToCloneYourScannerS_Message569", resourceCulture);
            }
        }

        public static string ToCloseTheApplicatio_Message719 {
            get {
                return ResourceManager.GetString("ToCloseTheApplicatio_Message719", resourceCulture);
            }
        }

        public static string ToContinueContinuin_Message806 {
            get {
                return ResourceManager.GetString("ToContinueContinuin_Message806", resourceCulture);
            }
        }

        public static string ToContinueWith123Sc_Message616 {
            get {
                return ResourceManager.GetString("ToContinueWith123Sc_Message616", resourceCulture);
            }
        }

        public static string ToContinueWith123Sc_Message617 {
            get {
                return ResourceManager.GetString("ToContinueWith123Sc_Message617", resourceCulture);
            }
        }

        public static string ToCreateADlParsingRu_Message977 {
            get {
                return ResourceManager.GetString("ToCreateADlParsingRu_Message977", resourceCulture);
            }
        }

        public static string ToDeleteAFieldClick_Message748 {
            get {
                return ResourceManager.GetString("ToDeleteAFieldClick_Message748", resourceCulture);
            }
        }

        public static string ToDetermineWhatChaged_Message {
            get {
                return ResourceManager.GetString("ToDetermineWhatChaged_Message", resourceCulture);
            }
        }

        public static string ToDetermineWhatChang_Message905 {
            get {
                return ResourceManager.GetString("ToDetermineWhatChang_Message905", resourceCulture);
            }
        }

        public static string ToDetermineWhatChang_Message989 {
            get {
                return ResourceManager.GetString("ToDetermineWhatChang_Message989", resourceCulture);
            }
        }

        public static string ToDoSoNow155 {
            get {
                return ResourceManager.GetString("ToDoSoNow155", resourceCulture);
            }
        }

        public static string ToDownloadTheCorrect_Message913 {
            get {
                return ResourceManager.GetString("ToDownloadTheCorrect_Message913", resourceCulture);
            }
        }

        public static string ToEnsureScannerSIs_Message819 {
            get {
                return ResourceManager.GetString("ToEnsureScannerSIs_Message819", resourceCulture);
            }
        }

        public static string ToExitWithoutSaving429 {
            get {
                return ResourceManager.GetString("ToExitWithoutSaving429", resourceCulture);
            }
        }

        public static string ToGoBackAndSelectADi_Message691 {
            get {
                return ResourceManager.GetString("ToGoBackAndSelectADi_Message691", resourceCulture);
            }
        }

        public static string ToGoToDataView295 {
            get {
                return ResourceManager.GetString("ToGoToDataView295", resourceCulture);
            }
        }

        public static string ToKeepCriteria {
            get {
                return ResourceManager.GetString("ToKeepCriteria", resourceCulture);
            }
        }

        public static string ToKeepTheActionClic_Message446 {
            get {
                return ResourceManager.GetString("ToKeepTheActionClic_Message446", resourceCulture);
            }
        }

        public static string ToKeepTheImageClick430 {
            get {
                return ResourceManager.GetString("ToKeepTheImageClick430", resourceCulture);
            }
        }

        public static string ToKeepTheRuleAndTheA_Message611 {
            get {
                return ResourceManager.GetString("ToKeepTheRuleAndTheA_Message611", resourceCulture);
            }
        }

        public static string ToKeepTheRuleClick404 {
            get {
                return ResourceManager.GetString("ToKeepTheRuleClick404", resourceCulture);
            }
        }

        public static string ToLoadAConfiguration_Message816 {
            get {
                return ResourceManager.GetString("ToLoadAConfiguration_Message816", resourceCulture);
            }
        }

        public static string ToLoadModifiedSettin_Message903 {
            get {
                return ResourceManager.GetString("ToLoadModifiedSettin_Message903", resourceCulture);
            }
        }

        public static string ToLoadThisConfigurat_Message554 {
            get {
                return ResourceManager.GetString("ToLoadThisConfigurat_Message554", resourceCulture);
            }
        }

        public static string ToModifyYourScanner_Message591 {
            get {
                return ResourceManager.GetString("ToModifyYourScanner_Message591", resourceCulture);
            }
        }

        public static string TooHeavyALoadOnYourP_Message996 {
            get {
                return ResourceManager.GetString("TooHeavyALoadOnYourP_Message996", resourceCulture);
            }
        }

        public static string Toolbar2133 {
            get {
                return ResourceManager.GetString("Toolbar2133", resourceCulture);
            }
        }

        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }

        public static string ToPairOverBluetooth427 {
            get {
                return ResourceManager.GetString("ToPairOverBluetooth427", resourceCulture);
            }
        }

        public static string ToPairUseTheScanner_Message999 {
            get {
                return ResourceManager.GetString("ToPairUseTheScanner_Message999", resourceCulture);
            }
        }

        public static string ToPreventUsbErrorsC_Message874 {
            get {
                return ResourceManager.GetString("ToPreventUsbErrorsC_Message874", resourceCulture);
            }
        }

        public static string ToPrintClickCopyToC_Message833 {
            get {
                return ResourceManager.GetString("ToPrintClickCopyToC_Message833", resourceCulture);
            }
        }

        public static string ToProceed157 {
            get {
                return ResourceManager.GetString("ToProceed157", resourceCulture);
            }
        }

        public static string ToProgramADlParsingR_Message952 {
            get {
                return ResourceManager.GetString("ToProgramADlParsingR_Message952", resourceCulture);
            }
        }

        public static string ToProgramYourCableSe_Message558 {
            get {
                return ResourceManager.GetString("ToProgramYourCableSe_Message558", resourceCulture);
            }
        }

        public static string ToProgramYourScanner_Message840 {
            get {
                return ResourceManager.GetString("ToProgramYourScanner_Message840", resourceCulture);
            }
        }

        public static string ToRebootDirectly353 {
            get {
                return ResourceManager.GetString("ToRebootDirectly353", resourceCulture);
            }
        }

        public static string ToReplaceTheStagingF_Message791 {
            get {
                return ResourceManager.GetString("ToReplaceTheStagingF_Message791", resourceCulture);
            }
        }

        public static string ToRetainTheseParamet_Message688 {
            get {
                return ResourceManager.GetString("ToRetainTheseParamet_Message688", resourceCulture);
            }
        }

        public static string ToRetrieveAConfigura_Message882 {
            get {
                return ResourceManager.GetString("ToRetrieveAConfigura_Message882", resourceCulture);
            }
        }

        public static string ToRetrieveConfigurat_Message863 {
            get {
                return ResourceManager.GetString("ToRetrieveConfigurat_Message863", resourceCulture);
            }
        }

        public static string ToRevertBackToDefaul_Message613 {
            get {
                return ResourceManager.GetString("ToRevertBackToDefaul_Message613", resourceCulture);
            }
        }

        public static string ToRunTheCheckForUpda_Message557 {
            get {
                return ResourceManager.GetString("ToRunTheCheckForUpda_Message557", resourceCulture);
            }
        }

        public static string ToSaveChanges263 {
            get {
                return ResourceManager.GetString("ToSaveChanges263", resourceCulture);
            }
        }

        public static string ToSaveThisConfigurat_Message982 {
            get {
                return ResourceManager.GetString("ToSaveThisConfigurat_Message982", resourceCulture);
            }
        }

        public static string ToSearchForAParamete_Message883 {
            get {
                return ResourceManager.GetString("ToSearchForAParamete_Message883", resourceCulture);
            }
        }

        public static string ToSeeIfYourRequiredP_Message917 {
            get {
                return ResourceManager.GetString("ToSeeIfYourRequiredP_Message917", resourceCulture);
            }
        }

        public static string ToSelectACustomAudio_Message861 {
            get {
                return ResourceManager.GetString("ToSelectACustomAudio_Message861", resourceCulture);
            }
        }

        public static string ToSetAsCustomDefault_Message534 {
            get {
                return ResourceManager.GetString("ToSetAsCustomDefault_Message534", resourceCulture);
            }
        }

        public static string ToStartDownloadingAn_Message820 {
            get {
                return ResourceManager.GetString("ToStartDownloadingAn_Message820", resourceCulture);
            }
        }

        public static string ToStayInTheSettingsS_Message850 {
            get {
                return ResourceManager.GetString("ToStayInTheSettingsS_Message850", resourceCulture);
            }
        }

        public static string ToStopTheCheckForUpd_Message574 {
            get {
                return ResourceManager.GetString("ToStopTheCheckForUpd_Message574", resourceCulture);
            }
        }

        public static string ToUndoTheFirmwareSel_Message659 {
            get {
                return ResourceManager.GetString("ToUndoTheFirmwareSel_Message659", resourceCulture);
            }
        }

        public static string ToUpdateACordlessSca_Message926 {
            get {
                return ResourceManager.GetString("ToUpdateACordlessSca_Message926", resourceCulture);
            }
        }

        public static string ToViewTheSlowestDeco_Message570 {
            get {
                return ResourceManager.GetString("ToViewTheSlowestDeco_Message570", resourceCulture);
            }
        }

        public static string TransmitBarCode320 {
            get {
                return ResourceManager.GetString("TransmitBarCode320", resourceCulture);
            }
        }

        public static string TransmitBarCodeOnly_Message1033 {
            get {
                return ResourceManager.GetString("TransmitBarCodeOnly_Message1033", resourceCulture);
            }
        }

        public static string TransmitBarCodeOnly_Message888 {
            get {
                return ResourceManager.GetString("TransmitBarCodeOnly_Message888", resourceCulture);
            }
        }

        public static string TransmitBarCodeThis_Message928 {
            get {
                return ResourceManager.GetString("TransmitBarCodeThis_Message928", resourceCulture);
            }
        }

        public static string Trigger80 {
            get {
                return ResourceManager.GetString("Trigger80", resourceCulture);
            }
        }

        public static string TriggerBarCode {
            get {
                return ResourceManager.GetString("TriggerBarCode", resourceCulture);
            }
        }

        public static string TriggerMode {
            get {
                return ResourceManager.GetString("TriggerMode", resourceCulture);
            }
        }

        public static string troubleshooting {
            get {
                return ResourceManager.GetString("troubleshooting", resourceCulture);
            }
        }

        public static string Troubleshooting293 {
            get {
                return ResourceManager.GetString("Troubleshooting293", resourceCulture);
            }
        }

        public static string troubleshootingLink {
            get {
                return ResourceManager.GetString("troubleshootingLink", resourceCulture);
            }
        }

        public static string TryAgain118 {
            get {
                return ResourceManager.GetString("TryAgain118", resourceCulture);
            }
        }

        public static string TryProgrammingDevice_Message807 {
            get {
                return ResourceManager.GetString("TryProgrammingDevice_Message807", resourceCulture);
            }
        }

        public static string TwoDPriorityTitle {
            get {
                return ResourceManager.GetString("TwoDPriorityTitle", resourceCulture);
            }
        }

        public static string TwoPagesCtrl4321 {
            get {
                return ResourceManager.GetString("TwoPagesCtrl4321", resourceCulture);
            }
        }

        public static string Txtprefix134 {
            get {
                return ResourceManager.GetString("Txtprefix134", resourceCulture);
            }
        }

        public static string TypeInATimeDateStamp_Message592 {
            get {
                return ResourceManager.GetString("TypeInATimeDateStamp_Message592", resourceCulture);
            }
        }

        public static string UDI_About {
            get {
                return ResourceManager.GetString("UDI_About", resourceCulture);
            }
        }

        public static string UDI_ADecimalPointDelimiterIsIncluded {
            get {
                return ResourceManager.GetString("UDI_ADecimalPointDelimiterIsIncluded", resourceCulture);
            }
        }

        public static string UDI_Bloodbag_ifmissing_content {
            get {
                return ResourceManager.GetString("UDI_Bloodbag_ifmissing_content", resourceCulture);
            }
        }

        public static string UDI_Bloodbag_ifmissing_title {
            get {
                return ResourceManager.GetString("UDI_Bloodbag_ifmissing_title", resourceCulture);
            }
        }

        public static string UDI_BuildingBlockVersion {
            get {
                return ResourceManager.GetString("UDI_BuildingBlockVersion", resourceCulture);
            }
        }

        public static string UDI_ChangePauseIntervalDialogTitle {
            get {
                return ResourceManager.GetString("UDI_ChangePauseIntervalDialogTitle", resourceCulture);
            }
        }

        public static string UDI_ChangingDataSeperator {
            get {
                return ResourceManager.GetString("UDI_ChangingDataSeperator", resourceCulture);
            }
        }

        public static string UDI_ChangingDateFormat {
            get {
                return ResourceManager.GetString("UDI_ChangingDateFormat", resourceCulture);
            }
        }

        public static string UDI_ChangingGRAIFormat {
            get {
                return ResourceManager.GetString("UDI_ChangingGRAIFormat", resourceCulture);
            }
        }

        public static string UDI_ChangingPauseInterval {
            get {
                return ResourceManager.GetString("UDI_ChangingPauseInterval", resourceCulture);
            }
        }

        public static string UDI_CheckHereToConfirm {
            get {
                return ResourceManager.GetString("UDI_CheckHereToConfirm", resourceCulture);
            }
        }

        public static string UDI_ClearAll {
            get {
                return ResourceManager.GetString("UDI_ClearAll", resourceCulture);
            }
        }

        public static string UDI_Click {
            get {
                return ResourceManager.GetString("UDI_Click", resourceCulture);
            }
        }

        public static string UDI_ConfirmYouWantToClearAllFields {
            get {
                return ResourceManager.GetString("UDI_ConfirmYouWantToClearAllFields", resourceCulture);
            }
        }

        public static string UDI_ContentEnableParsing {
            get {
                return ResourceManager.GetString("UDI_ContentEnableParsing", resourceCulture);
            }
        }

        public static string UDI_ContentEnableParsingGS1DL {
            get {
                return ResourceManager.GetString("UDI_ContentEnableParsingGS1DL", resourceCulture);
            }
        }

        public static string UDI_ContentEnableUDIParsing {
            get {
                return ResourceManager.GetString("UDI_ContentEnableUDIParsing", resourceCulture);
            }
        }

        public static string UDI_ContentIntroGS1 {
            get {
                return ResourceManager.GetString("UDI_ContentIntroGS1", resourceCulture);
            }
        }

        public static string UDI_ContentIntroUDI {
            get {
                return ResourceManager.GetString("UDI_ContentIntroUDI", resourceCulture);
            }
        }

        public static string UDI_ContentSwitchingToMDF {
            get {
                return ResourceManager.GetString("UDI_ContentSwitchingToMDF", resourceCulture);
            }
        }

        public static string UDI_DataFormatCutomizationTitle {
            get {
                return ResourceManager.GetString("UDI_DataFormatCutomizationTitle", resourceCulture);
            }
        }

        public static string UDI_DataTransmissionOption1Line1 {
            get {
                return ResourceManager.GetString("UDI_DataTransmissionOption1Line1", resourceCulture);
            }
        }

        public static string UDI_DataTransmissionOption1Line2 {
            get {
                return ResourceManager.GetString("UDI_DataTransmissionOption1Line2", resourceCulture);
            }
        }

        public static string UDI_DataTransmissionOption2Line1 {
            get {
                return ResourceManager.GetString("UDI_DataTransmissionOption2Line1", resourceCulture);
            }
        }

        public static string UDI_DataTransmissionOption2Line2 {
            get {
                return ResourceManager.GetString("UDI_DataTransmissionOption2Line2", resourceCulture);
            }
        }

        public static string UDI_DataTransmissionSettings {
            get {
                return ResourceManager.GetString("UDI_DataTransmissionSettings", resourceCulture);
            }
        }
    }
}

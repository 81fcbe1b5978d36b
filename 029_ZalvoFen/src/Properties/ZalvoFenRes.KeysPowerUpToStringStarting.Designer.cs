namespace ZalvoFen.Properties {
    using System;
    
    
    public partial class ZalvoFenRes {
        
        /// <summary>
        ///   Looks up a localized string similar to Power-up and/or check the cable connections with the scanner you are syncing with.  You may need to disconnect the scanner from its cradle or stand to ensure the cable is not on the bottom of the unit..
        /// </summary>
        public static string PowerUpAndOrCableCon {
            get {
                return ResourceManager.GetString("PowerUpAndOrCableCon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preamble exceeds allocated serial prefix memory. Prepend is Ignored. Apend does not work..
        /// </summary>
        public static string PreambleExceedsAlloc_Message620 {
            get {
                return ResourceManager.GetString("PreambleExceedsAlloc_Message620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preamble exceeds allocated serial prefix memory. Prepend is Ignored. Apend does not work..
        /// </summary>
        public static string PreambleExceedsMemor_Message547 {
            get {
                return ResourceManager.GetString("PreambleExceedsMemor_Message547", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preferred Symbol Criteria.
        /// </summary>
        public static string PreferredSymbolCrite_Message486 {
            get {
                return ResourceManager.GetString("PreferredSymbolCrite_Message486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This mode can be selected to help assure the best read for a particular code. Base Models and Boost Models imagers can be configured not to scan Normal Density Codes
        ///This mode speeds up the scanning and decoding of High Density Codes, regardless of the scanning angle i.e. whether the barcode is skewed or tilted..
        /// </summary>
        public static string PreferredSymbolHelp422 {
            get {
                return ResourceManager.GetString("PreferredSymbolHelp422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prefix.
        /// </summary>
        public static string Prefix53 {
            get {
                return ResourceManager.GetString("Prefix53", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press.
        /// </summary>
        public static string Press37 {
            get {
                return ResourceManager.GetString("Press37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string Preview73 {
            get {
                return ResourceManager.GetString("Preview73", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string Print38 {
            get {
                return ResourceManager.GetString("Print38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print All SKUs.
        /// </summary>
        public static string PrintAllSkus {
            get {
                return ResourceManager.GetString("PrintAllSkus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Bar Codes.
        /// </summary>
        public static string PrintBarCodes224 {
            get {
                return ResourceManager.GetString("PrintBarCodes224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print (ctrl+P).
        /// </summary>
        public static string PrintCtrlP223 {
            get {
                return ResourceManager.GetString("PrintCtrlP223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only parameters changed from their factory defaults are sent when &apos;Create Parameter Manager Input File&apos; is clicked. This can be a subset of all the settings added. Once the file has been created the transfer can take place on PC. Download the output file to flash driver for the &apos;Staging Parameter Manager Input File&apos;..
        /// </summary>
        public static string PrintOnlyParametersC_Message703 {
            get {
                return ResourceManager.GetString("PrintOnlyParametersC_Message703", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Options.
        /// </summary>
        public static string PrintOptions209 {
            get {
                return ResourceManager.GetString("PrintOptions209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string PrintSingle {
            get {
                return ResourceManager.GetString("PrintSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print the Bar Code.
        /// </summary>
        public static string PrintTheBarCode284 {
            get {
                return ResourceManager.GetString("PrintTheBarCode284", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To enable RS-232. Launch the scanner&apos;s &apos;Manage&apos; window and order or generate the &apos;Enable RS-232&apos; barcode. Before the page opens to print the barcode, connect the scanner with cable. The blue wires are TXD (transmitted data), and the yellow wires are RXD (received data). 
        ///Refer to Appendix &apos;Communicating From a Host to the Scanner&apos;, item &apos;RS-232&apos; in the associated Scanner User&apos;s Guide..
        /// </summary>
        public static string PrintToEnableRs232L_Message707 {
            get {
                return ResourceManager.GetString("PrintToEnableRs232L_Message707", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming with a Barcode.
        /// </summary>
        public static string ProgrammingBarcode408 {
            get {
                return ResourceManager.GetString("ProgrammingBarcode408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming Bar Codes.
        /// </summary>
        public static string ProgrammingBarCodes431 {
            get {
                return ResourceManager.GetString("ProgrammingBarCodes431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming Done.
        /// </summary>
        public static string ProgrammingDone303 {
            get {
                return ResourceManager.GetString("ProgrammingDone303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected rule name is one of the prohibited names. Please select a different rule name and try again..
        /// </summary>
        public static string ProhibitedNameUsedMessage {
            get {
                return ResourceManager.GetString("ProhibitedNameUsedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provide values for the selected parameters.
        /// </summary>
        public static string ProvideValues225 {
            get {
                return ResourceManager.GetString("ProvideValues225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quick Start Task Tray Icon further functions will become available after restarting the Scanner Management App.
        /// </summary>
        public static string QuickStartTaskTrayI_Message500 {
            get {
                return ResourceManager.GetString("QuickStartTaskTrayI_Message500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raised.
        /// </summary>
        public static string Raised54 {
            get {
                return ResourceManager.GetString("Raised54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-attempt this activity by clicking on the &apos;Update&apos; button in the &apos;Scanners &amp; Cradles That Should Receive a New Firmware Update&apos; section above..
        /// </summary>
        public static string ReAttemptThisActivi_Message880 {
            get {
                return ResourceManager.GetString("ReAttemptThisActivi_Message880", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reboot.
        /// </summary>
        public static string Reboot55 {
            get {
                return ResourceManager.GetString("Reboot55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reboot and Print.
        /// </summary>
        public static string RebootAndPrint254 {
            get {
                return ResourceManager.GetString("RebootAndPrint254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to rebooted.
        /// </summary>
        public static string Rebooted {
            get {
                return ResourceManager.GetString("Rebooted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string Refresh74 {
            get {
                return ResourceManager.GetString("Refresh74", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh Scanner List.
        /// </summary>
        public static string RefreshScannerList371 {
            get {
                return ResourceManager.GetString("RefreshScannerList371", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Notes.
        /// </summary>
        public static string ReleaseNotes200 {
            get {
                return ResourceManager.GetString("ReleaseNotes200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release Notes.
        /// </summary>
        public static string ReleaseNotes226 {
            get {
                return ResourceManager.GetString("ReleaseNotes226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release.
        /// </summary>
        public static string ReleaseSingle {
            get {
                return ResourceManager.GetString("ReleaseSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-Order/Delete.
        /// </summary>
        public static string ReorderDelete {
            get {
                return ResourceManager.GetString("ReorderDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-Order MDF Rules.
        /// </summary>
        public static string ReOrderMDFRules {
            get {
                return ResourceManager.GetString("ReOrderMDFRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string Replace75 {
            get {
                return ResourceManager.GetString("Replace75", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report a Bug.
        /// </summary>
        public static string Report64 {
            get {
                return ResourceManager.GetString("Report64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required for a match but the data cannot be sent directly to the arrow key emulator..
        /// </summary>
        public static string RequiredForMatch317 {
            get {
                return ResourceManager.GetString("RequiredForMatch317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required for a match but the data cannot be sent directly to the WIN 9x scraper..
        /// </summary>
        public static string RequiredForMatch346 {
            get {
                return ResourceManager.GetString("RequiredForMatch346", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required newer plug-In is supported in newer versions of the Scanner Management App. Please make sure a newer version of the Scanner Management App is installed..
        /// </summary>
        public static string RequiredNewerPlug_Message478 {
            get {
                return ResourceManager.GetString("RequiredNewerPlug_Message478", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string Reset39 {
            get {
                return ResourceManager.GetString("Reset39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset..
        /// </summary>
        public static string Reset66 {
            get {
                return ResourceManager.GetString("Reset66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset All.
        /// </summary>
        public static string ResetAll110 {
            get {
                return ResourceManager.GetString("ResetAll110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset all will set all scanner parameters to their factory default values. If you previously saved your scanner&apos;s original settings then you could instead restore your scanner to those values through using the &apos;Create Parameter Manager Input File&apos; button and &apos; Parameter Manager&apos; functionality from &apos;Your Managed Scanners&apos; section..
        /// </summary>
        public static string ResetAllWillSetAllSc_Message870 {
            get {
                return ResourceManager.GetString("ResetAllWillSetAllSc_Message870", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Category.
        /// </summary>
        public static string ResetCategory227 {
            get {
                return ResourceManager.GetString("ResetCategory227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Category will set all scanner parameters in the category to their factory default values. If you previously saved your original scanner settings then you may restore your scanner to those values through using the &apos;Create Parameter Manager Input File&apos; button and &apos; Parameter Manager&apos; functionality from &apos;Your Managed Scanners&apos; section..
        /// </summary>
        public static string ResetCategoryWillSet_Message907 {
            get {
                return ResourceManager.GetString("ResetCategoryWillSet_Message907", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resetting.
        /// </summary>
        public static string Resetting138 {
            get {
                return ResourceManager.GetString("Resetting138", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resetting To Defaults.
        /// </summary>
        public static string ResettingToDefaults409 {
            get {
                return ResourceManager.GetString("ResettingToDefaults409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset to factory defaults selected. This sets all Scanner Management Application settings and rules to factory defaults..
        /// </summary>
        public static string ResetToFactoryDefaul_Message444 {
            get {
                return ResourceManager.GetString("ResetToFactoryDefaul_Message444", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset User Preferences.
        /// </summary>
        public static string ResetUserPreferences {
            get {
                return ResourceManager.GetString("ResetUserPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset User Preferences.
        /// </summary>
        public static string ResetUserPreferences423 {
            get {
                return ResourceManager.GetString("ResetUserPreferences423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart.
        /// </summary>
        public static string Restart76 {
            get {
                return ResourceManager.GetString("Restart76", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart Later.
        /// </summary>
        public static string RestartLater201 {
            get {
                return ResourceManager.GetString("RestartLater201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Results111 {
            get {
                return ResourceManager.GetString("Results111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please click on the &apos;Update&apos; button after the plug is highlighted to re-attempt the firmware update..
        /// </summary>
        public static string RetryUpdateAttemptMessage {
            get {
                return ResourceManager.GetString("RetryUpdateAttemptMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rich Text Format (*.rtf).
        /// </summary>
        public static string RichTextFormatRtf_Message561 {
            get {
                return ResourceManager.GetString("RichTextFormatRtf_Message561", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS232.
        /// </summary>
        public static string Rs23256 {
            get {
                return ResourceManager.GetString("Rs23256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RTF.
        /// </summary>
        public static string Rtf25 {
            get {
                return ResourceManager.GetString("Rtf25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Library Export Failed. Please select a different file name and try again. The file name uses reserved or protected words that cannot be used and saved with this computer&apos;s operating system..
        /// </summary>
        public static string RuleLibraryExportFai_Message501 {
            get {
                return ResourceManager.GetString("RuleLibraryExportFai_Message501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Name.
        /// </summary>
        public static string RuleName112 {
            get {
                return ResourceManager.GetString("RuleName112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Name.
        /// </summary>
        public static string RuleName131 {
            get {
                return ResourceManager.GetString("RuleName131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule not compatible with scanner.
        /// </summary>
        public static string RuleNotCompatible372 {
            get {
                return ResourceManager.GetString("RuleNotCompatible372", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Set.
        /// </summary>
        public static string RuleSet {
            get {
                return ResourceManager.GetString("RuleSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save20 {
            get {
                return ResourceManager.GetString("Save20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save21 {
            get {
                return ResourceManager.GetString("Save21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save &amp; Add Another.
        /// </summary>
        public static string SaveAddAnother285 {
            get {
                return ResourceManager.GetString("SaveAddAnother285", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save as MS Word.
        /// </summary>
        public static string SaveAsMsWord202 {
            get {
                return ResourceManager.GetString("SaveAsMsWord202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save configuration file.
        /// </summary>
        public static string SaveConfigurationFil_Message552 {
            get {
                return ResourceManager.GetString("SaveConfigurationFil_Message552", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Data Formatting Rule?.
        /// </summary>
        public static string SaveDataFormattingRu_Message459 {
            get {
                return ResourceManager.GetString("SaveDataFormattingRu_Message459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Data Formatting Rule?.
        /// </summary>
        public static string SaveDataFormattingRu_Message567 {
            get {
                return ResourceManager.GetString("SaveDataFormattingRu_Message567", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save file to PC.
        /// </summary>
        public static string SaveFileToPc203 {
            get {
                return ResourceManager.GetString("SaveFileToPc203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image File Error. Please select a different file name and try again..
        /// </summary>
        public static string SaveImageFileError397 {
            get {
                return ResourceManager.GetString("SaveImageFileError397", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image of Slowest Decoding Scan to File.
        /// </summary>
        public static string SaveImageOfSlowestDe_Message518 {
            get {
                return ResourceManager.GetString("SaveImageOfSlowestDe_Message518", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your Managed Scanner&apos;s current configuration will be saved to the &apos;Configuration File Name&apos; entered.
        ///Canceling now prevents the current configuration from being saved..
        /// </summary>
        public static string SaveMdfConfigMessage001 {
            get {
                return ResourceManager.GetString("SaveMdfConfigMessage001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is at least one data formatting rule that has some blank values - the minimum requirements for a valid data formatting rule are that you enter a rule name and provide at least one set of data to match and the associated data to send..
        /// </summary>
        public static string SaveMdfConfigMessage002 {
            get {
                return ResourceManager.GetString("SaveMdfConfigMessage002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save MDF Configuration.
        /// </summary>
        public static string SaveMdfConfigTitle {
            get {
                return ResourceManager.GetString("SaveMdfConfigTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incomplete Rule Encountered!
        ///
        ///Your Managed Scanner&apos;s current configuration will be saved to the &apos;Configuration File Name&apos; entered.
        ///However at least one rule needs attention - the minimum requirements for a valid data formatting rule are that you enter a rule name and provide at least one set of data to match and the associated data to send..
        /// </summary>
        public static string SaveMdfConfigWithIncompleteRule_Message {
            get {
                return ResourceManager.GetString("SaveMdfConfigWithIncompleteRule_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule Needs Attention.
        /// </summary>
        public static string SaveMdfConfigWithIncompleteRule_Title {
            get {
                return ResourceManager.GetString("SaveMdfConfigWithIncompleteRule_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some or all of the rules could not be processed due to having one or more rules that had unsupported or invalid content. Please fix the rules and save the rules again.
        ///
        ///If you did not expect to receive this message then please contact Technical Support for further assistance,.
        /// </summary>
        public static string SaveMDFSettings_Message001 {
            get {
                return ResourceManager.GetString("SaveMDFSettings_Message001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A communication failure occurred while trying to save the MDF settings to the device. Please try again..
        /// </summary>
        public static string SaveMDFSettings_Message002 {
            get {
                return ResourceManager.GetString("SaveMDFSettings_Message002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save MDF Settings.
        /// </summary>
        public static string SaveMDFSettings_Title {
            get {
                return ResourceManager.GetString("SaveMDFSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Model List for syncing the spreadsheet to the scanners can not be created. Verify the selected model file path location and filename. The filename or directory may be using reserved or protected words that cannot be used..
        /// </summary>
        public static string SaveModelListError398 {
            get {
                return ResourceManager.GetString("SaveModelListError398", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Settings.
        /// </summary>
        public static string SaveSettings228 {
            get {
                return ResourceManager.GetString("SaveSettings228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS Package Save Failed. Please select a different file name and try again. The file name uses reserved or protected words that cannot be used and saved with this computer&apos;s operating system..
        /// </summary>
        public static string SaveSmsPackageError424 {
            get {
                return ResourceManager.GetString("SaveSmsPackageError424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Statistics File Failed. Please select a different file name and try again. The file name uses reserved or protected words that cannot be used and saved with this computer&apos;s operating system..
        /// </summary>
        public static string SaveStatisticsFileE_Message502 {
            get {
                return ResourceManager.GetString("SaveStatisticsFileE_Message502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to CSV.
        /// </summary>
        public static string SaveToCsv162 {
            get {
                return ResourceManager.GetString("SaveToCsv162", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to Drive.
        /// </summary>
        public static string SaveToDrive174 {
            get {
                return ResourceManager.GetString("SaveToDrive174", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to PC.
        /// </summary>
        public static string SaveToPc113 {
            get {
                return ResourceManager.GetString("SaveToPc113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to PC.
        /// </summary>
        public static string SaveToPc114 {
            get {
                return ResourceManager.GetString("SaveToPc114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving current settings to the scanner or presentation cradle. Please wait&apos;..
        /// </summary>
        public static string SavingCurrentSetting_Message507 {
            get {
                return ResourceManager.GetString("SavingCurrentSetting_Message507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Data.
        /// </summary>
        public static string ScanData115 {
            get {
                return ResourceManager.GetString("ScanData115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Data Analyzer.
        /// </summary>
        public static string ScanDataAnalyzer318 {
            get {
                return ResourceManager.GetString("ScanDataAnalyzer318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &apos;Scan Data&apos; text box will show the output data of the last decoded scan..
        /// </summary>
        public static string ScanDataTextWillShow_Message553 {
            get {
                return ResourceManager.GetString("ScanDataTextWillShow_Message553", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner and Configuration File comparison shows that your Managed Scanner may not have finished saving the current configuration. Please wait a moment and perform this comparison test again..
        /// </summary>
        public static string ScannerAndConfigurat_Message756 {
            get {
                return ResourceManager.GetString("ScannerAndConfigurat_Message756", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner and Downloaded Architecture Filename comparison shows that there was a failure to retrieve the requested scanner information over the selected port. Please try the operation again..
        /// </summary>
        public static string ScannerAndDownloadAr_Message670 {
            get {
                return ResourceManager.GetString("ScannerAndDownloadAr_Message670", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner communication in progress.
        /// </summary>
        public static string ScannerCommunicationInProgress {
            get {
                return ResourceManager.GetString("ScannerCommunicationInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The scanner that is connected to &apos;{0}&apos; is the preferred scanner..
        /// </summary>
        public static string ScannerConnectedTo1_Message524 {
            get {
                return ResourceManager.GetString("ScannerConnectedTo1_Message524", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner cradle is required for simultaneous syncing to all your connected scanner cradles on your machine through the same local PC port. Please launch the scanner management utility and make sure there is a connected and updated cradle to sync your scanner to..
        /// </summary>
        public static string ScannerCradleRequir_Message568 {
            get {
                return ResourceManager.GetString("ScannerCradleRequir_Message568", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Family.
        /// </summary>
        public static string ScannerFamily255 {
            get {
                return ResourceManager.GetString("ScannerFamily255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Model.
        /// </summary>
        public static string ScannerModel {
            get {
                return ResourceManager.GetString("ScannerModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Model.
        /// </summary>
        public static string ScannerModel229 {
            get {
                return ResourceManager.GetString("ScannerModel229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Model.
        /// </summary>
        public static string ScannerModel239 {
            get {
                return ResourceManager.GetString("ScannerModel239", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ScannerModel.
        /// </summary>
        public static string ScannerModelEntry {
            get {
                return ResourceManager.GetString("ScannerModelEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner(s) Not Discoverable on Network. Please double-check the network setup and try again..
        /// </summary>
        public static string ScannerNotDiscoverab_Message822 {
            get {
                return ResourceManager.GetString("ScannerNotDiscoverab_Message822", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Plug-In.
        /// </summary>
        public static string ScannerPlugIn256 {
            get {
                return ResourceManager.GetString("ScannerPlugIn256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Plug-In.
        /// </summary>
        public static string ScannerPlugIn301 {
            get {
                return ResourceManager.GetString("ScannerPlugIn301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Plug-in version number 04.11.68165 or later is required to support the latest scanners.
        ///Please launch the Scanner Management App and use the Plug-In Management button at the top of the app to bring the desired model up to date in the selected Plug-In Folder. Alternatively your MDF or other rule that drag in new architecture automatically from the newer Plug-In Folder can resolve this..
        /// </summary>
        public static string ScannerPlugInVersio_Message445 {
            get {
                return ResourceManager.GetString("ScannerPlugInVersio_Message445", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner and Configuration File comparison shows that your Managed Scanner may not have finished saving the current configuration..
        /// </summary>
        public static string ScannerSAndConfigu_Message746 {
            get {
                return ResourceManager.GetString("ScannerSAndConfigu_Message746", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Seperately.
        /// </summary>
        public static string ScannerSeperately {
            get {
                return ResourceManager.GetString("ScannerSeperately", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The scanner&apos;s LED indicator flash green indicating readiness..
        /// </summary>
        public static string ScannerSLedIndicate_Message716 {
            get {
                return ResourceManager.GetString("ScannerSLedIndicate_Message716", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner(s) Need Updated Firmware But Cradle has Newer Firmware (5-7 Series) - Therefore Cannot Update Scanner(s). 
        ///Please click the hyperlink below to upgrade the specified scanner cradle to &apos;{0}&apos; Firmware or later. When complete you can attempt your firmware upgrade again..
        /// </summary>
        public static string ScannerSNewerFirmwa_Message792 {
            get {
                return ResourceManager.GetString("ScannerSNewerFirmwa_Message792", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner(s) Need Firmware Update But Cradle(s) Have Newer Firmware (5-7 Series) - Therefore Cannot Update Scanner(s).
        ///
        ///Please click the hyperlink below to upgrade specified scanner cradle(s) to &apos;{0}&apos; Firmware or later. When complete you can attempt your firmware upgrade again..
        /// </summary>
        public static string ScannersNewerFirmwareNoMatching {
            get {
                return ResourceManager.GetString("ScannersNewerFirmwareNoMatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner(s) &apos;Up to Date But Cradle&apos;s Firmware is Older (5-7 Series)&apos; - Therefore Cannot Update Scanner(s).
        ///Please click the hyperlink below to upgrade the specified scanner cradle to &apos;{0}&apos; Firmware or later. When complete you can attempt your scanner firmware upgrade again.
        /// </summary>
        public static string ScannerSOlderFirmwa_Message790 {
            get {
                return ResourceManager.GetString("ScannerSOlderFirmwa_Message790", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner(s) Up to Date But Cradle(s) Have Older Firmware (5-7 Series) - Therefore Cannot Update Scanner(s).
        ///
        ///Please click the hyperlink below to upgrade specified scanner cradle(s) to &apos;{0}&apos; Firmware or later..
        /// </summary>
        public static string ScannersOlderFirmwareNoMatching {
            get {
                return ResourceManager.GetString("ScannersOlderFirmwareNoMatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanner Together.
        /// </summary>
        public static string ScannerTogether {
            get {
                return ResourceManager.GetString("ScannerTogether", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan the pairing barcode to establish the bluetooth communication and proceed in the operation of the programming barcode. (Once a barcode is scanned the sent data can not be read, and if there is an error in programming, the pairing barcode needs to be generated and scanned as part of the recovery procedure).
        /// </summary>
        public static string ScanThePairingBarCod_Message941 {
            get {
                return ResourceManager.GetString("ScanThePairingBarCod_Message941", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan the generated bar code by the presentation scanner/cradle to proceed..
        /// </summary>
        public static string ScanThisBarCode286 {
            get {
                return ResourceManager.GetString("ScanThisBarCode286", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to * Avoid filenames or directories starting with any of these words:
        ///aux
        ///prn
        ///con
        ///nul.
        /// </summary>
        public static string ScriptingCapabilityPrintingContent {
            get {
                return ResourceManager.GetString("ScriptingCapabilityPrintingContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing Scripting Capability.
        /// </summary>
        public static string ScriptingCapabilityPrintingTitle {
            get {
                return ResourceManager.GetString("ScriptingCapabilityPrintingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search for a Parameter:.
        /// </summary>
        public static string SearchForAParameter399 {
            get {
                return ResourceManager.GetString("SearchForAParameter399", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string Select57 {
            get {
                return ResourceManager.GetString("Select57", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string Select58 {
            get {
                return ResourceManager.GetString("Select58", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string Select90 {
            get {
                return ResourceManager.GetString("Select90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Action.
        /// </summary>
        public static string SelectAction204 {
            get {
                return ResourceManager.GetString("SelectAction204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a device from below that you will use for your communication with scanner(s) for this setup utility..
        /// </summary>
        public static string SelectADeviceFromBel_Message460 {
            get {
                return ResourceManager.GetString("SelectADeviceFromBel_Message460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a Different Selected Scan to View or select &lt;&lt;View Versus Last Save Point&gt;&gt; radio button.
        /// </summary>
        public static string SelectADifferentScan_Message589 {
            get {
                return ResourceManager.GetString("SelectADifferentScan_Message589", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a file from above to view or use the &apos;Copy As New File Name&apos; and &apos;Merge Current With New File Name&apos; options to move or merge files..
        /// </summary>
        public static string SelectAFileFromAbove_Message771 {
            get {
                return ResourceManager.GetString("SelectAFileFromAbove_Message771", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a file from below to view or copy/merge..
        /// </summary>
        public static string SelectAFileFromBelow_Message766 {
            get {
                return ResourceManager.GetString("SelectAFileFromBelow_Message766", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Alternate Firmware.
        /// </summary>
        public static string SelectAlternateFirmw_Message479 {
            get {
                return ResourceManager.GetString("SelectAlternateFirmw_Message479", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Alternate Firmware Version.
        /// </summary>
        public static string SelectAlternateVersi_Message480 {
            get {
                return ResourceManager.GetString("SelectAlternateVersi_Message480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an Action and a File to Use Below.
        /// </summary>
        public static string SelectAnActionAndApp_Message872 {
            get {
                return ResourceManager.GetString("SelectAnActionAndApp_Message872", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an Action and a File to Use Below.
        /// </summary>
        public static string SelectAnActionAndFil_Message767 {
            get {
                return ResourceManager.GetString("SelectAnActionAndFil_Message767", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a plug in which supports all the scanners. Click &apos;Plug-In Management&apos; button at the top of the utility to check for the latest plug in..
        /// </summary>
        public static string SelectAPlugInWhichS_Message794 {
            get {
                return ResourceManager.GetString("SelectAPlugInWhichS_Message794", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a Scanner to Update From Below Before Attempting to Update Firmware.
        /// </summary>
        public static string SelectAScannerToUpda_Message615 {
            get {
                return ResourceManager.GetString("SelectAScannerToUpda_Message615", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a scanner to view or sync a scanner file to, or select all by using the checkbox in the header. Scanners can be selected from 1 to a maximum of 24.
        /// </summary>
        public static string SelectAScannerToView_Message661 {
            get {
                return ResourceManager.GetString("SelectAScannerToView_Message661", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Beep Sequence.
        /// </summary>
        public static string SelectBeepSequence {
            get {
                return ResourceManager.GetString("SelectBeepSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Codes.
        /// </summary>
        public static string SelectCodes {
            get {
                return ResourceManager.GetString("SelectCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Code Type.
        /// </summary>
        public static string SelectCodeType257 {
            get {
                return ResourceManager.GetString("SelectCodeType257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select code type for files more than 65,535 bytes..
        /// </summary>
        public static string SelectCodeTypeFor347 {
            get {
                return ResourceManager.GetString("SelectCodeTypeFor347", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Code Types for these Characters.
        /// </summary>
        public static string SelectCodeTypesFor {
            get {
                return ResourceManager.GetString("SelectCodeTypesFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Criteria.
        /// </summary>
        public static string SelectCriteria {
            get {
                return ResourceManager.GetString("SelectCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Delimiter.
        /// </summary>
        public static string SelectDelimiter {
            get {
                return ResourceManager.GetString("SelectDelimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected.
        /// </summary>
        public static string Selected122 {
            get {
                return ResourceManager.GetString("Selected122", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected action can not be added in the current data formatting rule. Please try a different action, or contact Technical Assistance for more information..
        /// </summary>
        public static string SelectedActionWasNotAdded_Message {
            get {
                return ResourceManager.GetString("SelectedActionWasNotAdded_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Plug-In Folder has one or more compatible plug-ins..
        /// </summary>
        public static string Selectedcontent288 {
            get {
                return ResourceManager.GetString("Selectedcontent288", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Custom ASCII Characters:.
        /// </summary>
        public static string SelectedCustomAsciiChars {
            get {
                return ResourceManager.GetString("SelectedCustomAsciiChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Scanner.
        /// </summary>
        public static string SelectedScanner287 {
            get {
                return ResourceManager.GetString("SelectedScanner287", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected the &apos;First Scanner&apos; Tab and All Files Above from Selected Path. Click the &apos;First Scanner&apos; Tab While the Syncing or Updating does not Complete to Show Progress and Status..
        /// </summary>
        public static string SelectedTheFirstSca_Message697 {
            get {
                return ResourceManager.GetString("SelectedTheFirstSca_Message697", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Firmware file error. Plug-In not selected..
        /// </summary>
        public static string SelectFirmwareError425 {
            get {
                return ResourceManager.GetString("SelectFirmwareError425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select from.
        /// </summary>
        public static string SelectFrom150 {
            get {
                return ResourceManager.GetString("SelectFrom150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Gender:
        ///- to establish the format to provide the barcode.
        /// </summary>
        public static string SelectGenderFormatTo_Message735 {
            get {
                return ResourceManager.GetString("SelectGenderFormatTo_Message735", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting advanced data formatting mode may prevent some formatting rules from being maintained. Verify that formatting rules are compatible with advanced mode. Convert a rule to Programming mode for maximum compatibility..
        /// </summary>
        public static string SelectingAdvancedD_Message962 {
            get {
                return ResourceManager.GetString("SelectingAdvancedD_Message962", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting &apos;Basic Data Formatting&apos; Mode May Prevent Some Rules From Being Maintained. Select Programming mode for maximum compatibility..
        /// </summary>
        public static string SelectingBasicData_Message974 {
            get {
                return ResourceManager.GetString("SelectingBasicData_Message974", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are selecting GS1 Mode 1 and it may prevent some formatting rules from being maintained. Verify that formatting rules are compatible with GS1 Mode 1 or select GS1 Mode 2D..
        /// </summary>
        public static string SelectingGS1Mode1 {
            get {
                return ResourceManager.GetString("SelectingGS1Mode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting the simple data formatting mode (recommend Programming Mode) may prevent some rules from being maintained. 
        ///
        ///Verify that the rules are compatible with simple data formatting mode..
        /// </summary>
        public static string SelectingSimpleDataF_Message968 {
            get {
                return ResourceManager.GetString("SelectingSimpleDataF_Message968", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select LED Sequence.
        /// </summary>
        public static string SelectLEDSequence {
            get {
                return ResourceManager.GetString("SelectLEDSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select one file and type on from and to sides of data view..
        /// </summary>
        public static string SelectOneFileAndType_Message653 {
            get {
                return ResourceManager.GetString("SelectOneFileAndType_Message653", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Pause Duration.
        /// </summary>
        public static string SelectPauseDuration {
            get {
                return ResourceManager.GetString("SelectPauseDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Scanner Error. Please select a scanner connection and model family..
        /// </summary>
        public static string SelectScannerError400 {
            get {
                return ResourceManager.GetString("SelectScannerError400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Text.
        /// </summary>
        public static string SelectText {
            get {
                return ResourceManager.GetString("SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Cradle to Update by Clicking the Button Below.
        /// </summary>
        public static string SelectTheCradleToUpd_Message639 {
            get {
                return ResourceManager.GetString("SelectTheCradleToUpd_Message639", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Location to Import Your Company&apos;s Barcode Data File. Then Click on Load CSV File..
        /// </summary>
        public static string SelectTheLocationToI_Message671 {
            get {
                return ResourceManager.GetString("SelectTheLocationToI_Message671", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select to exist this screen. Unsaved updates are lost..
        /// </summary>
        public static string SelectToExistThisScr_Message973 {
            get {
                return ResourceManager.GetString("SelectToExistThisScr_Message973", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Vibrate Sequence.
        /// </summary>
        public static string SelectVibrateSequence {
            get {
                return ResourceManager.GetString("SelectVibrateSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send all AIs.
        /// </summary>
        public static string SendAllAIsHeading {
            get {
                return ResourceManager.GetString("SendAllAIsHeading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send All Delimiter.
        /// </summary>
        public static string SendAllDelimiterHeading {
            get {
                return ResourceManager.GetString("SendAllDelimiterHeading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send All Other.
        /// </summary>
        public static string SendAllOther {
            get {
                return ResourceManager.GetString("SendAllOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send all other AIs.
        /// </summary>
        public static string SendAllOtherAIsHeading {
            get {
                return ResourceManager.GetString("SendAllOtherAIsHeading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Separator.
        /// </summary>
        public static string Separator110230 {
            get {
                return ResourceManager.GetString("Separator110230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Separators.
        /// </summary>
        public static string Seperators {
            get {
                return ResourceManager.GetString("Seperators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial.
        /// </summary>
        public static string Serial116 {
            get {
                return ResourceManager.GetString("Serial116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string SerialNumber231 {
            get {
                return ResourceManager.GetString("SerialNumber231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string SerialNumber240 {
            get {
                return ResourceManager.GetString("SerialNumber240", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serous update failure attempting to retrieve a plug-in list update. If this problem continues troubleshoot your Internet connection. There are a small number of known older versions of Internet Explorer that are lower than versions 9 that will not work with this operation. These are mostly found on legacy Windows servers. Retest your Internet connection through browsing a website..
        /// </summary>
        public static string ServiceUnavailabilit_Message532 {
            get {
                return ResourceManager.GetString("ServiceUnavailabilit_Message532", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service unavailability may occur if there is a temporary outage occurring on the sever that is intermittent or during a temporary upgrade to the website. Try again at a later time as this may be temporary..
        /// </summary>
        public static string ServiceUnavailabilit_Message640 {
            get {
                return ResourceManager.GetString("ServiceUnavailabilit_Message640", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Defaults.
        /// </summary>
        public static string SetDefaults175 {
            get {
                return ResourceManager.GetString("SetDefaults175", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Factory Defaults.
        /// </summary>
        public static string SetFactoryDefaults373 {
            get {
                return ResourceManager.GetString("SetFactoryDefaults373", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup Wizard.
        /// </summary>
        public static string SetupWizard {
            get {
                return ResourceManager.GetString("SetupWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Advanced Options.
        /// </summary>
        public static string ShowAdvancedOptions {
            get {
                return ResourceManager.GetString("ShowAdvancedOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show advanced options.
        /// </summary>
        public static string Showadvancedoptions1 {
            get {
                return ResourceManager.GetString("Showadvancedoptions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All Parameters.
        /// </summary>
        public static string ShowAllParameters333 {
            get {
                return ResourceManager.GetString("ShowAllParameters333", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show/Hide Available Files Below.
        /// </summary>
        public static string ShowHideAvailableFi_Message672 {
            get {
                return ResourceManager.GetString("ShowHideAvailableFi_Message672", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string SimpleCancel {
            get {
                return ResourceManager.GetString("SimpleCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS Package.
        /// </summary>
        public static string SmsPackage176 {
            get {
                return ResourceManager.GetString("SmsPackage176", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS package file.
        /// </summary>
        public static string SmsPackageFile289 {
            get {
                return ResourceManager.GetString("SmsPackageFile289", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS Report.
        /// </summary>
        public static string SmsReport163 {
            get {
                return ResourceManager.GetString("SmsReport163", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid Green.
        /// </summary>
        public static string SolidGreen151 {
            get {
                return ResourceManager.GetString("SolidGreen151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid Red.
        /// </summary>
        public static string SolidRed117 {
            get {
                return ResourceManager.GetString("SolidRed117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        public static string Space44 {
            get {
                return ResourceManager.GetString("Space44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Special Characters.
        /// </summary>
        public static string SpecialCharacters348 {
            get {
                return ResourceManager.GetString("SpecialCharacters348", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Special Characters.
        /// </summary>
        public static string SpecialCharacters374 {
            get {
                return ResourceManager.GetString("SpecialCharacters374", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Special Keys.
        /// </summary>
        public static string SpecialKeys177 {
            get {
                return ResourceManager.GetString("SpecialKeys177", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Code Types.
        /// </summary>
        public static string SpecificCodeTypes349 {
            get {
                return ResourceManager.GetString("SpecificCodeTypes349", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spinner button content.
        /// </summary>
        public static string Spinnerbuttoncontent426 {
            get {
                return ResourceManager.GetString("Spinnerbuttoncontent426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some or all of the staging files already exist. You may select to use the staged files as they are, replace, re-build or cancel..
        /// </summary>
        public static string StagingFilesAleadyEx_Message828 {
            get {
                return ResourceManager.GetString("StagingFilesAleadyEx_Message828", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staging file set-up was not completed. The function will proceed with partially completed data. Incomplete settings might cause the office of the service to have moderately inconsistent settings. Complete any settings that are relevant for use of this barcode entry type..
        /// </summary>
        public static string StagingFileSetupNotC_Message654 {
            get {
                return ResourceManager.GetString("StagingFileSetupNotC_Message654", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staging Flash Driver.
        /// </summary>
        public static string StagingFlashDrive350 {
            get {
                return ResourceManager.GetString("StagingFlashDrive350", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staging Flash Driver.
        /// </summary>
        public static string StagingFlashDrive375 {
            get {
                return ResourceManager.GetString("StagingFlashDrive375", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start At Position.
        /// </summary>
        public static string StartAtPosition {
            get {
                return ResourceManager.GetString("StartAtPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting address.
        /// </summary>
        public static string StartingAddress319 {
            get {
                return ResourceManager.GetString("StartingAddress319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting with factory default data formatting..
        /// </summary>
        public static string StartingWithFactoryD_Message979 {
            get {
                return ResourceManager.GetString("StartingWithFactoryD_Message979", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start of Scanner Management Application.
        /// </summary>
        public static string StartOfScannerManage {
            get {
                return ResourceManager.GetString("StartOfScannerManage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start programming barcodes automatically requires a PC to be connected to the scanner through a port such as USB, and the scanner must be in &apos;HID PC Mode&apos; with any host cables connected. SSI to SSI emulators are not able to export state changes so the scanner must be in a delimiter programming mode or change to USB HID set programming mode..
        /// </summary>
        public static string StartProgrammingBarc_Message537 {
            get {
                return ResourceManager.GetString("StartProgrammingBarc_Message537", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistics CSV.
        /// </summary>
        public static string StatisticsCsv264 {
            get {
                return ResourceManager.GetString("StatisticsCsv264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Output Rule is configured to include the Date and/or Time&apos;. The current PC Date and Time Settings are not valid, please double-check these settings and try again..
        /// </summary>
        public static string StatisticsDateandTimeErrorMsg {
            get {
                return ResourceManager.GetString("StatisticsDateandTimeErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and Time Output Rules Error.
        /// </summary>
        public static string StatisticsDateandTimeErrorTitle {
            get {
                return ResourceManager.GetString("StatisticsDateandTimeErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistics File.
        /// </summary>
        public static string StatisticsFile291 {
            get {
                return ResourceManager.GetString("StatisticsFile291", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistics Help.
        /// </summary>
        public static string StatisticsHelp290 {
            get {
                return ResourceManager.GetString("StatisticsHelp290", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Message.
        /// </summary>
        public static string StatusMessage232 {
            get {
                return ResourceManager.GetString("StatusMessage232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt;Step&gt;&gt;.
        /// </summary>
        public static string Step {
            get {
                return ResourceManager.GetString("Step", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step 1:Initializing firmware update process.
        /// </summary>
        public static string Step1InitializingFi_Message683 {
            get {
                return ResourceManager.GetString("Step1InitializingFi_Message683", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step 2:Updating firmware.
        /// </summary>
        public static string Step2UpdatingFirmwa_Message465 {
            get {
                return ResourceManager.GetString("Step2UpdatingFirmwa_Message465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step 3:Rebooting scanner.
        /// </summary>
        public static string Step3RebootingScann_Message692 {
            get {
                return ResourceManager.GetString("Step3RebootingScann_Message692", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        public static string Stop26 {
            get {
                return ResourceManager.GetString("Stop26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storing the Slowest Decoding Scan for an in-Idle State….
        /// </summary>
        public static string StoringTheSlowestDec_Message902 {
            get {
                return ResourceManager.GetString("StoringTheSlowestDec_Message902", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String.
        /// </summary>
        public static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String.
        /// </summary>
        public static string String77 {
            get {
                return ResourceManager.GetString("String77", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String Match.
        /// </summary>
        public static string StringMatch178 {
            get {
                return ResourceManager.GetString("StringMatch178", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String Starting at Position:.
        /// </summary>
        public static string StringStartingAtPosi_Message503 {
            get {
                return ResourceManager.GetString("StringStartingAtPosi_Message503", resourceCulture);
            }
        }
    }
}

namespace PelveMex.Properties {
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PelveMexRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PelveMexRes() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelveMex.Properties.PelveMexRes", typeof(PelveMexRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The ADF Action Library is currently null, the library cannot load.
        /// </summary>
        public static string ActionLibraryNull {
            get {
                return ResourceManager.GetString("ActionLibraryNull", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0} is currently unavailable.  Please contact your Administrator.
        /// </summary>
        public static string AdfActionLibraryUnav_Message {
            get {
                return ResourceManager.GetString("AdfActionLibraryUnav_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to ADF Definition File.
        /// </summary>
        public static string AdfDefinitionFile {
            get {
                return ResourceManager.GetString("AdfDefinitionFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Your Adf Rule Default Library, {0}, is currently unavailable.  Please contact your system Administrator.
        /// </summary>
        public static string AdfRuleDefaultLibraryAdf_Message {
            get {
                return ResourceManager.GetString("AdfRuleDefaultLibraryAdf_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Your Adf Rule Library Information, {0}, is currently unavailable.  Please contact your Administrator.
        /// </summary>
        public static string AdfRuleLibraryAdf_Message {
            get {
                return ResourceManager.GetString("AdfRuleLibraryAdf_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to ADF Rule Library Loading.
        /// </summary>
        public static string ADFRuleLibraryLoading {
            get {
                return ResourceManager.GetString("ADFRuleLibraryLoading", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to ADFVersion is not initialized, cannot read/write ADF Definition file.
        /// </summary>
        public static string ADFVersionNull {
            get {
                return ResourceManager.GetString("ADFVersionNull", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0}: {1}.
        /// </summary>
        public static string Colon {
            get {
                return ResourceManager.GetString("Colon", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Convert an ASCII String To a Length in hex Hex stringFormat:.
        /// </summary>
        public static string ConvertAnASCIIStringToaLength_in_hexHex_stringFormat {
            get {
                return ResourceManager.GetString("ConvertAnASCIIStringToaLength_in_hexHex_stringFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Convert a string In HEX Format To ASCII String.
        /// </summary>
        public static string ConvertaStringInHEXFormatToASCIIString {
            get {
                return ResourceManager.GetString("ConvertaStringInHEXFormatToASCIIString", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Copy1.
        /// </summary>
        public static string Copy1 {
            get {
                return ResourceManager.GetString("Copy1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Default.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Deletion Of Rules From The (.adfRuleLib) was Cancelled By User.
        /// </summary>
        public static string DeletionOfRulesFromT_Message {
            get {
                return ResourceManager.GetString("DeletionOfRulesFromT_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0} does not exist in the Library.
        /// </summary>
        public static string DoesNotExistInTheLib_Message {
            get {
                return ResourceManager.GetString("DoesNotExistInTheLib_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0} does not exist Please check the file path and try again.
        /// </summary>
        public static string DoesNotExistPleaseC_Message {
            get {
                return ResourceManager.GetString("DoesNotExistPleaseC_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Exception.
        /// </summary>
        public static string Exception {
            get {
                return ResourceManager.GetString("Exception", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Export Library To File File Path Is Null Or Empty.
        /// </summary>
        public static string ExportLibraryToFileF_Message {
            get {
                return ResourceManager.GetString("ExportLibraryToFileF_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Export To File.
        /// </summary>
        public static string ExportToFile {
            get {
                return ResourceManager.GetString("ExportToFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Export To File Failed.
        /// </summary>
        public static string ExportToFileFailed {
            get {
                return ResourceManager.GetString("ExportToFileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to File.
        /// </summary>
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to File Existance Check.
        /// </summary>
        public static string FileExistanceCheck {
            get {
                return ResourceManager.GetString("FileExistanceCheck", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to FIle Exists and overwrite option is not enabled.
        /// </summary>
        public static string FileExistAndOverwrite {
            get {
                return ResourceManager.GetString("FileExistAndOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to File Existence Check.
        /// </summary>
        public static string FileExistenceCheck {
            get {
                return ResourceManager.GetString("FileExistenceCheck", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0} file does exist. 
        ///Do you want Overwrite the File?.
        /// </summary>
        public static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The file does not exist at {0}.
        /// </summary>
        public static string FileNotExists {
            get {
                return ResourceManager.GetString("FileNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to File Not Found.
        /// </summary>
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get ADF Buffer.
        /// </summary>
        public static string Get_ADFBuffer {
            get {
                return ResourceManager.GetString("Get_ADFBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get ADF Rules.
        /// </summary>
        public static string Get_ADFRules {
            get {
                return ResourceManager.GetString("Get_ADFRules", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get Display Name From Resource File.
        /// </summary>
        public static string Get_DisplayNameFromResourceFile {
            get {
                return ResourceManager.GetString("Get_DisplayNameFromResourceFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetADFActionLibrary.
        /// </summary>
        public static string GetADFActionLibrary {
            get {
                return ResourceManager.GetString("GetADFActionLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get ADF Buffer.
        /// </summary>
        public static string GetADFBuffer {
            get {
                return ResourceManager.GetString("GetADFBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetAdfComboListLibrary.
        /// </summary>
        public static string GetAdfComboListLibrary {
            get {
                return ResourceManager.GetString("GetAdfComboListLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetADFCriteriaLibrary.
        /// </summary>
        public static string GetADFCriteriaLibrary {
            get {
                return ResourceManager.GetString("GetADFCriteriaLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetADFKeyCodes.
        /// </summary>
        public static string GetADFKeyCodes {
            get {
                return ResourceManager.GetString("GetADFKeyCodes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetAdfPreambles.
        /// </summary>
        public static string GetAdfPreambles {
            get {
                return ResourceManager.GetString("GetAdfPreambles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetADFRuleLibrary.
        /// </summary>
        public static string GetADFRuleLibrary {
            get {
                return ResourceManager.GetString("GetADFRuleLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetADFRules.
        /// </summary>
        public static string GetADFRules {
            get {
                return ResourceManager.GetString("GetADFRules", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetAdvancedSettingsLibrary.
        /// </summary>
        public static string GetAdvancedSettingsLibrary {
            get {
                return ResourceManager.GetString("GetAdvancedSettingsLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetBarcodeList.
        /// </summary>
        public static string GetBarcodeList {
            get {
                return ResourceManager.GetString("GetBarcodeList", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetBSTRinHex.
        /// </summary>
        public static string GetBSTRinHex {
            get {
                return ResourceManager.GetString("GetBSTRinHex", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetCriteriaUpperLimit.
        /// </summary>
        public static string GetCriteriaUpperLimit {
            get {
                return ResourceManager.GetString("GetCriteriaUpperLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get DisplayName From Resource File.
        /// </summary>
        public static string GetDisplayNameFromResourceFile {
            get {
                return ResourceManager.GetString("GetDisplayNameFromResourceFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get Full ADF Rule Library.
        /// </summary>
        public static string GetFullADFRuleLibrary {
            get {
                return ResourceManager.GetString("GetFullADFRuleLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Get Simple Rule.
        /// </summary>
        public static string GetSimpleRule {
            get {
                return ResourceManager.GetString("GetSimpleRule", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to GetStringFromHex.
        /// </summary>
        public static string GetStringFromHex {
            get {
                return ResourceManager.GetString("GetStringFromHex", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Given default rule exists.
        /// </summary>
        public static string GivenDefaultRuleExists {
            get {
                return ResourceManager.GetString("GivenDefaultRuleExists", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to {0} Has duplicate entries in the ADFRule Library.
        /// </summary>
        public static string HasDuplicateEntriesI_Message {
            get {
                return ResourceManager.GetString("HasDuplicateEntriesI_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Import From File.
        /// </summary>
        public static string ImportFromFile {
            get {
                return ResourceManager.GetString("ImportFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Import From File Failed {0}.
        /// </summary>
        public static string ImportFromFileFailed_Message {
            get {
                return ResourceManager.GetString("ImportFromFileFailed_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to ImportFromFile will take a File Path To A  ADF Library File Type.
        /// </summary>
        public static string ImportFromFileWillTakeaFilePathToaADFLibraryFileType {
            get {
                return ResourceManager.GetString("ImportFromFileWillTakeaFilePathToaADFLibraryFileType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Import From The File Failed {0}.
        /// </summary>
        public static string ImportFromTheFileFai_Message {
            get {
                return ResourceManager.GetString("ImportFromTheFileFai_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Initialise ADF.
        /// </summary>
        public static string InitialiseADF {
            get {
                return ResourceManager.GetString("InitialiseADF", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The ADF Action buffer {0} does not exist or is not read-able.
        /// </summary>
        public static string InvalidAdfActionBuff_Message {
            get {
                return ResourceManager.GetString("InvalidAdfActionBuff_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Invalid Adf Buffer.
        /// </summary>
        public static string InvalidAdfBuffer {
            get {
                return ResourceManager.GetString("InvalidAdfBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Invalid Adf Buffer Type.
        /// </summary>
        public static string InvalidAdfbuffertype {
            get {
                return ResourceManager.GetString("InvalidAdfbuffertype", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The ADF Global Data {0} does not exist or is not read-able.
        /// </summary>
        public static string InvalidAdfglobaldata_Message {
            get {
                return ResourceManager.GetString("InvalidAdfglobaldata_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Invalid Adf Rule.
        /// </summary>
        public static string InvalidAdfRule {
            get {
                return ResourceManager.GetString("InvalidAdfRule", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The ADF Rule Buffer {0} does not exist or is not read-able.
        /// </summary>
        public static string InvalidAdfRuleBuffer_Message {
            get {
                return ResourceManager.GetString("InvalidAdfRuleBuffer_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to InvalidADFRuleBufferUnsupportedOpcode.
        /// </summary>
        public static string InvalidADFRuleBufferUnsupportedOpcode {
            get {
                return ResourceManager.GetString("InvalidADFRuleBufferUnsupportedOpcode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The ADF Rule BufferLibrary {0} does not exist or is not read-able.
        /// </summary>
        public static string InvalidAdfrulelibrar_Message {
            get {
                return ResourceManager.GetString("InvalidAdfrulelibrar_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Invalid Adf Version.
        /// </summary>
        public static string InvalidAdfVersion {
            get {
                return ResourceManager.GetString("InvalidAdfVersion", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to IsNotSupportedBy.
        /// </summary>
        public static string IsNotSupportedBy {
            get {
                return ResourceManager.GetString("IsNotSupportedBy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Is Rule Exist.
        /// </summary>
        public static string IsRuleExist {
            get {
                return ResourceManager.GetString("IsRuleExist", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Library Loading Failed {0}.
        /// </summary>
        public static string LibraryLoadingFailed_Message {
            get {
                return ResourceManager.GetString("LibraryLoadingFailed_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Load ADFAction Sub Groups From XML.
        /// </summary>
        public static string LoadADFActionSubGroupsFromXML {
            get {
                return ResourceManager.GetString("LoadADFActionSubGroupsFromXML", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to New Rule.
        /// </summary>
        public static string NewRule {
            get {
                return ResourceManager.GetString("NewRule", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Not Found.
        /// </summary>
        public static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Save Rule Library.
        /// </summary>
        public static string SaveRuleLibrary {
            get {
                return ResourceManager.GetString("SaveRuleLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Saving Rules To The .adfRuleLib was cancelled by user.
        /// </summary>
        public static string SavingRulesToLibrary_Message {
            get {
                return ResourceManager.GetString("SavingRulesToLibrary_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Saving Rules To The Library Failed {0}.
        /// </summary>
        public static string SavingRulesToTheLibr_Message {
            get {
                return ResourceManager.GetString("SavingRulesToTheLibr_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Saving Rule To The Library Failed {0}.
        /// </summary>
        public static string SavingRuleToTheLibra_Message {
            get {
                return ResourceManager.GetString("SavingRuleToTheLibra_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Serialize.
        /// </summary>
        public static string Serialize {
            get {
                return ResourceManager.GetString("Serialize", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Serializes The ADF Criteria Items For Comparison is Successful.
        /// </summary>
        public static string SerializesTheADFCriteriaItemsForComparisonIsSuccessful {
            get {
                return ResourceManager.GetString("SerializesTheADFCriteriaItemsForComparisonIsSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to SplitCopiedRuleName.
        /// </summary>
        public static string SplitCopiedRuleName {
            get {
                return ResourceManager.GetString("SplitCopiedRuleName", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Successfully export to {0} file.
        /// </summary>
        public static string SuccessfullyExportToFile {
            get {
                return ResourceManager.GetString("SuccessfullyExportToFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The.
        /// </summary>
        public static string The {
            get {
                return ResourceManager.GetString("The", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to the ADF version.
        /// </summary>
        public static string TheAdfVersion {
            get {
                return ResourceManager.GetString("TheAdfVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to The File.
        /// </summary>
        public static string TheFile {
            get {
                return ResourceManager.GetString("TheFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Unknown Exception Occurred {0}.
        /// </summary>
        public static string UnknownExceptionOccu_Message {
            get {
                return ResourceManager.GetString("UnknownExceptionOccu_Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to (Untitled).
        /// </summary>
        public static string Untitled {
            get {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Version mismatch.
        /// </summary>
        public static string VersionMismatch {
            get {
                return ResourceManager.GetString("VersionMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to was not found.
        /// </summary>
        public static string WasNotFound {
            get {
                return ResourceManager.GetString("WasNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Zero Rules Entered To Delete.
        /// </summary>
        public static string ZeroRulesEnteredToDe_Message {
            get {
                return ResourceManager.GetString("ZeroRulesEnteredToDe_Message", resourceCulture);
            }
        }
    }
}

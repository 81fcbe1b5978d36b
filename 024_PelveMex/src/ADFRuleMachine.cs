/*
 * Converts ADF rules between rule objects and a hex-string buffer, and builds the version-specific
 * tables both directions depend on. InitialiseADF reads an XML codec definition file and a
 * help-content file into barcode, key-code, combo-list, criteria, action and advanced-settings
 * libraries bundled in an IAdfGlobalData. GetADFRules walks a buffer tag by tag against those
 * libraries, then GroupSimilarCriteriaComponents regroups each rule's criteria into runs.
 * GetADFBuffer and its encoders write rules back in the layout GetADFRules reads. The codec and
 * help paths must be set before InitialiseADF, and the global data it returns is what GetADFRules
 * needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaLor;
using System.Xml.Linq;
using System.IO;
using System.Resources;
using System.Globalization;
using NLog;

namespace PelveMex
{
    /// <summary>
    /// Process-wide singleton: the private constructor and the Nested holder give every caller one
    /// shared instance, and with it the four path fields and the power-user flag, so setting a path
    /// from one caller changes it for all callers.
    /// </summary>
    public class ADFRuleMachine
    {

        #region Private Member variables
        /// <summary>
        /// Backing field for ADFLibraryPath; assign through the property so that ADFRuleLibrary
        /// receives the same value.
        /// </summary>
        string _ADFLibraryPath = null;
        /// <summary>
        /// Backing field for ADFDefaultLibraryPath; writing the field directly would leave
        /// ADFRuleLibrary's default path out of step with this one.
        /// </summary>
        string _ADFDefaultLibraryPath = null;
        
        /// <summary>
        /// Path of the XML codec definition file that every private loader reads. It stays null
        /// until set, and File.Exists returns false for null, so InitialiseADF then throws from its
        /// first loader.
        /// </summary>
        string _ADFCodecDefPath = null;
        /// <summary>
        /// Path of the help-content XML. The criteria and advanced-settings loaders check that it
        /// exists before loading it; the action loader loads it without that check.
        /// </summary>
        string adfHelpContentPath = null;
        #endregion
        public readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holder for the singleton: the runtime creates the instance while initialising Nested,
        /// which happens once, and Nested is reached only through Instance.
        /// </summary>
        private class Nested
        {
            internal static readonly ADFRuleMachine instance = new ADFRuleMachine();
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain the object.
        /// </summary>
        private ADFRuleMachine()
        {
           
        }
        public static ADFRuleMachine Instance
        {
            get { return Nested.instance; }
        }


        public string ADFLibraryPath
        {
            get
            {
                return this._ADFLibraryPath;
            }
            set
            {
                this._ADFLibraryPath = value;
                // Forwards the path to the rule library singleton, which serves GetADFRuleLibrary,
                // SaveRuleToLibrary and the import and export calls.
                ADFRuleLibrary.Instance.LibraryPath = _ADFLibraryPath;
            }
        }

        /// <summary>
        /// Read by InitialiseADF when it builds the action library: power-user actions are marked
        /// visible only if this is true at that moment. Changing it later does not alter an
        /// IAdfGlobalData that was already built.
        /// </summary>
        public bool IsPowerUserSettingsEnabled
        {
            set;
            get;
        }

        public string ADFDefaultLibraryPath
        {
            get
            {
                return this._ADFDefaultLibraryPath;
            }
            set
            {
                this._ADFDefaultLibraryPath = value;
                // Keeps ADFRuleLibrary's default library path equal to this value.
                ADFRuleLibrary.Instance.DefaultRuleLibraryPath = _ADFDefaultLibraryPath;
            }
        }

        public string ADFCodecDefPath
        {
            get
            {
                return this._ADFCodecDefPath;
            }
            set
            {
                // Only stores the path; each loader opens the file afresh during InitialiseADF, so
                // a change takes effect on the next InitialiseADF call.
                this._ADFCodecDefPath = value;
            }
        }

        public string ADFHelpContentPath
        {
            get
            {
                return this.adfHelpContentPath;
            }
            set
            {
                // Second XML source for InitialiseADF: it holds help texts matched to codec
                // entries by text-id and is also the source of the advanced-settings group
                // definitions.
                this.adfHelpContentPath = value;
            }
        }
        /// <summary>
        /// Builds the global data for one ADF version in a fixed order: numeric limits, preambles,
        /// key codes, combo lists, advanced settings (which need combo lists), criteria, barcodes,
        /// then actions (which need key codes and combo lists). Each loader reloads the codec file,
        /// so one call reads it twelve times. Any loader failure propagates as an exception; the
        /// caller receives no partial data.
        /// </summary>
        public IAdfGlobalData InitialiseADF(string ADFVersion, List<string> SupportedCodeTypes, int ActionMemoryPerRuleMax, int CriteriaMemoryPerRuleMax, int TotalMemoryMax, int AdfPremableBuffer, 
            List<string> supportedHostModeList, int compactLengthActionMax, int compactLengthCriteriaMax)
        {
            // Rejects a null version before any file is read.
            if (ADFVersion == null)
            {
                // Logs under the FileExistenceCheck resource name and then throws
                // InvalidAdfVersion.
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.FileExistenceCheck)+Properties.PelveMexRes.Exception+
                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.ADFVersionNull);
                throw new Exception(Properties.PelveMexRes.InvalidAdfVersion);
            }

            // Three integer limits come from the version's miscellaneous element; each must be
            // written as a decimal integer, because GetCriteriaUpperLimit uses Convert.ToInt32
            // without a base.
            int criteriaBarcodeMaxLength = GetCriteriaUpperLimit(ADFVersion, "MaxBarcodeLength");
            int stringToMatchMaxLength = GetCriteriaUpperLimit(ADFVersion, "StringToMatchMaxLength");
            int stringToMatchMaxPosition = GetCriteriaUpperLimit(ADFVersion, "StringToMatchMaxPosition");
            // Preambles are used only by GetADFBuffer for 2.0 rules; a version without a Preambles
            // element gets an empty AdfPreambles.
            AdfPreambles fileTypePremables = GetAdfPreambles(ADFVersion, "Preambles");
            ADFKeyCodes keyCodes = GetADFKeyCodes(ADFVersion);
            // Combo lists are loaded first because the advanced-settings and action loaders
            // resolve their combolist-group ids against this library.
            AdfComboListLibrary adfComboListLibrary = GetAdfComboListLibrary(ADFVersion);
            AdfAdvancedSettingsLibrary adfAdvancedSettingsLibrary = GetAdvancedSettingsLibrary(ADFVersion, adfComboListLibrary);
            AdfCriteriaLibrary adfCriteriaLibrary = GetADFCriteriaLibrary(ADFVersion, supportedHostModeList);
            // Keyed by each barcode's ADFValue so that GetADFRules can map the two hex digits
            // after a D tag straight to a barcode. Two barcodes with the same ADFValue make Add
            // throw.
            Dictionary<int, ADFBarcode> adfBarcodeList = new Dictionary<int, ADFBarcode>();   
            List<ADFBarcode> barcodeLst = GetBarcodeList(ADFVersion);
            if (barcodeLst != null)
            {
                foreach (ADFBarcode barcode in barcodeLst)
                {
                    // An empty SupportedCodeTypes list keeps every barcode. Otherwise only
                    // barcodes whose CodeType is listed are kept, and GetADFRules later drops a D
                    // tag that names a barcode left out here.
                    if ((SupportedCodeTypes.Count == 0) || (SupportedCodeTypes.Contains((string)barcode.CodeType)))
                    {
                        adfBarcodeList.Add((int)barcode.ADFValue, barcode);
                    }
                }
            }               
            ADFActionLibrary actionLibrary = GetADFActionLibrary(ADFVersion, keyCodes, adfComboListLibrary, this.IsPowerUserSettingsEnabled);
            if (actionLibrary == null)
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.InitialiseADF)+ Properties.PelveMexRes.Exception+
                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.ActionLibraryNull+ Properties.PelveMexRes.AdfActionLibraryUnav_Message);
                throw new Exception(Properties.PelveMexRes.AdfActionLibraryUnav_Message);
            }
            // Version.Parse throws on text it cannot read, such as a trailing semicolon, rather
            // than returning null. For example, 2.0 parses with Major 2 and selects
            // Adf2GlobalData, and 1.0 selects ADFGlobalData.
            Version version = Version.Parse(ADFVersion);
            IAdfGlobalData adfGlobalData = null;
            if(version != null &&  version.Major >= 2)
            {
                // Only the 2.0 object receives the preambles, advanced settings, combo lists,
                // preamble buffer and compact limits; GetADFBuffer reads these when it checks FB00
                // rules.
                adfGlobalData = new Adf2GlobalData(adfBarcodeList, keyCodes, actionLibrary, criteriaBarcodeMaxLength, TotalMemoryMax, 
                    ActionMemoryPerRuleMax, CriteriaMemoryPerRuleMax, stringToMatchMaxLength, stringToMatchMaxPosition, 
                    ADFVersion, fileTypePremables, adfAdvancedSettingsLibrary, adfCriteriaLibrary, adfComboListLibrary, 
                    AdfPremableBuffer, compactLengthCriteriaMax, compactLengthActionMax);
            }
            else
            {
                // The 1.0 object gets barcodes, key codes, actions, limits and the criteria
                // library only; GetADFBuffer never writes preambles for rules below version 2.
                adfGlobalData = new ADFGlobalData(adfBarcodeList, keyCodes, actionLibrary, criteriaBarcodeMaxLength, TotalMemoryMax, 
                    ActionMemoryPerRuleMax, CriteriaMemoryPerRuleMax, stringToMatchMaxLength, stringToMatchMaxPosition, 
                    ADFVersion, adfCriteriaLibrary);
            }
            // The two simple rules are stored as raw strings from the SimpleRules element; a
            // missing tag makes GetSimpleRule throw.
            adfGlobalData.AppendAnEnterAdfBuffer = GetSimpleRule(ADFVersion, "AppendAnEnter");
            adfGlobalData.AppendATabAdfBuffer = GetSimpleRule(ADFVersion, "AppendATab");
            return adfGlobalData;
        }
        /// <summary>
        /// Convenience overload: the empty code-type and host-mode lists keep every barcode and
        /// every communication-protocol criterion, and the memory limits come from ADFConstants.
        /// </summary>
        public IAdfGlobalData InitialiseADF(string ADFVersion)
        {
            return InitialiseADF(ADFVersion, new List<string>(), ADFConstants.ACTION_MEM_PER_RULE_MAX, ADFConstants.CRITERIA_MEM_PER_RULE_MAX, ADFConstants.TOT_MEMORY_MAX, ADFConstants.PREAMBLE_MEM_PER_RULE_MAX, new List<string>(), ADFConstants.ACTION_COMPACT_MEM_PER_RULE_MAX, ADFConstants.CRITERIA_COMPACT_MEM_PER_RULE_MAX);
        }

        #region Private Methods for ADF Rule Handling
        
        /// <summary>
        /// Reads the advanced settings out of a 2.0 rule preamble (the text before F0F1) into the
        /// rule. Group 100 of the advanced-settings library supplies failure-recovery entries and
        /// group 300 the custom character set; a missing group makes the dictionary lookup throw,
        /// which GetADFRules catches per rule. Tags are found with Contains and IndexOf on the hex
        /// text, so the first occurrence of each two-character tag is used.
        /// </summary>
        private void GetAdfGeneralSettingsFromBuffer(ref IAdfRule rule,string rulePreamble)
        {

            //Now fill Action Failure Configuration
            AdfAdvancedSettingsGroup actionFailureConfigGroup = rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
            // An FC block selects a failure-recovery entry by its four-character value, and an F9
            // block after it overrides only that entry's options value. Example: a preamble
            // holding FC02 and F900 picks the item whose Value is FC02, sets OptionsValue to F900
            // and turns undo off.
            if (rulePreamble.Contains("FC"))
            {
                int firstIndex = rulePreamble.IndexOf("FC");
                string failureRecovery = rulePreamble.Substring(firstIndex, 4);
                // If no entry has that value, FirstOrDefault yields null and Clone throws;
                // GetADFRules then replaces the whole rule with an empty one.
                rule.ActionFailureConfiguration = actionFailureConfigGroup.AdfAdvancedSettingsItems.Where(x => x.Value.Equals(failureRecovery)).FirstOrDefault().Clone();
                if (rulePreamble.Contains("F9"))
                {
                    int secondIndex = rulePreamble.IndexOf("F9");
                    string undochangesOpt = rulePreamble.Substring(secondIndex, 4);
                    rule.ActionFailureConfiguration.OptionsValue = undochangesOpt;
                    // Only F900 turns undo off; any other F9 value, such as F901, turns it on.
                    if (undochangesOpt.Equals("F900"))
                    {
                        rule.UndoChangesFailureConfiguration = false; // No undo
                    }
                    else
                    {
                        rule.UndoChangesFailureConfiguration = true; // undo
                    }
                }
            }
            else if (rulePreamble.Contains("F9"))
            {
                // With F9 but no FC, the first entry of group 100 is used.
                // EncodeAdfFailureRecovery treats that same entry as the default and leaves it out
                // of the buffer, so this branch reads back what the encoder omitted.
                rule.ActionFailureConfiguration = actionFailureConfigGroup.AdfAdvancedSettingsItems.First().Clone();
                int firstIndex = rulePreamble.IndexOf("F9");
                string undochangesOpt = rulePreamble.Substring(firstIndex, 4);
                rule.ActionFailureConfiguration.OptionsValue = undochangesOpt;
                if (undochangesOpt.Equals("F900"))
                {
                    rule.UndoChangesFailureConfiguration = false; // No undo
                }
                else
                {
                    rule.UndoChangesFailureConfiguration = true; // undo
                }
            }

            //Now fill Custom Character Set
            AdfAdvancedSettingsGroup characterSetGroup = rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[300];
            // FA is followed by a two-digit hex count of character entries and then two hex digits
            // per entry, the layout EncodeAdfCustomCharacterSet writes. Example: FA03414243 gives
            // count 3, takes six characters and stores 41, 42 and 43.
            if (rulePreamble.Contains("FA"))
            {
                // Group 300 must contain an item valued FA; a clone of that item becomes the
                // rule's character set.
                rule.CustomCharacterSet = characterSetGroup.AdfAdvancedSettingsItems.Where(x => x.Value.Equals("FA")).FirstOrDefault().Clone();
                int stringStartIndex = rulePreamble.IndexOf("FA");
                int characterSetListLength = Convert.ToInt32(rulePreamble.Substring(stringStartIndex + 2, 2), 16) * 2;
                string customCharacterSet = rulePreamble.Substring(stringStartIndex + 4, characterSetListLength);
                rule.CustomCharacterSet.ValueList.Clear();
                rule.CustomCharacterSet.ValueList = new List<string>();
                // Entries are kept as two-character hex strings, not parsed, exactly as
                // EncodeAdfCustomCharacterSet writes them back.
                for (int counter = 0; counter < customCharacterSet.Length; counter += 2)
                {
                    string val = customCharacterSet.Substring(counter, 2);
                    rule.CustomCharacterSet.ValueList.Add(val);
                }
            }            
        }
        /// <summary>
        /// Parses a buffer into rules. The buffer holds two hex digits of rule count, then for each
        /// rule a length and its text: four length digits for 2.0 rules and two for 1.0 rules.
        /// Under 2.0 global data, a 1.0 rule is rewritten into 2.0 form before it is parsed. A rule
        /// that throws is replaced by an empty rule and parsing continues. A failure outside the
        /// rule loop returns an empty list. The result is regrouped by
        /// GroupSimilarCriteriaComponents.
        /// </summary>
        public List<IAdfRule> GetADFRules(string ADFBuffer, string ADFVersion, ref IAdfGlobalData adfGlobalData)
        {
            List<IAdfRule> lstADFRule = new List<IAdfRule>();
            bool isAdfValid = false;
            try
            {
                //Make sure that we flatten all Actions
                List<ADFAction> lstADFAction = adfGlobalData.ActionLibrary.ActionListUngrouped;

                // Undoes the WithSpace format of GetADFBuffer: the added leading space lets the
                // first byte match " 0X" like the others. Example: "0x02 0x1A" becomes " 0X02
                // 0X1A" and then "021A". Upper-casing also makes tags and hex digits
                // case-insensitive.
                string strADFBufferToProcess = " " + ADFBuffer.Trim().ToUpper();
                strADFBufferToProcess = strADFBufferToProcess.Replace(" 0X", "");
                bool isCompactMethodUsedAtActionLevel = false;
                bool isCompactMethodUsedAtRuleLevel = false;
                bool isFullStringMatchLengthUsedInCriteria = true;
                int ruleBufferLength = 0;
                int adf2CriteriaClauses = 0;
                int ruleCount = Convert.ToInt32(strADFBufferToProcess.Substring(0, 2), 16); //Get count of rule
                // The count is removed, so the buffer now starts at the first rule's length
                // prefix.
                strADFBufferToProcess = strADFBufferToProcess.Remove(0, 2);
                // Each pass cuts one rule's length prefix and text out of strADFBufferToProcess
                // before parsing that text. A failure after the cut therefore still leaves the
                // outer buffer at the start of the next rule.
                for (int rcntr = 0; rcntr < ruleCount; rcntr++)
                {
                    try
                    {
                        // These flags are reset for each rule. isCompactMethodUsedAtActionLevel
                        // and isFullStringMatchLengthUsedInCriteria are not reset here, and they
                        // keep whatever value the previous rule left unless this rule sets them.
                        isAdfValid = false;
                        isCompactMethodUsedAtRuleLevel = false;
                        // A 2.0 rule is recognised by a four-digit length followed by EFFE, so
                        // characters five to eight of the remaining buffer are tested. A buffer of
                        // eight characters or fewer is treated as a 1.0 rule.
                        if((strADFBufferToProcess.Length > 8 ? strADFBufferToProcess.Substring(0, 8) : string.Empty).EndsWith("EFFE"))
                        {
                            isCompactMethodUsedAtRuleLevel = true;
                        }
                        string rulebuffer = string.Empty;
                        if (isCompactMethodUsedAtRuleLevel)
                        {
                            // Lengths count hex characters, not bytes, because GetADFBuffer writes
                            // ruleAdfBuffer.Length. Example: the prefix 003C takes the next 60
                            // characters as the rule.
                            ruleBufferLength = Convert.ToInt32(strADFBufferToProcess.Substring(0, 4), 16); //Get length this rule
                            strADFBufferToProcess = strADFBufferToProcess.Remove(0, 4);//To move to next portion
                            rulebuffer = strADFBufferToProcess.Substring(0, ruleBufferLength);
                            strADFBufferToProcess = strADFBufferToProcess.Remove(0, ruleBufferLength);
                        }
                        else
                        {
                            // A 1.0 rule's length has two hex digits, so its text is at most 255
                            // characters.
                            ruleBufferLength = Convert.ToInt32(strADFBufferToProcess.Substring(0, 2), 16); //Get length this rule
                            strADFBufferToProcess = strADFBufferToProcess.Remove(0, 2);//To move to next portion
                            rulebuffer = strADFBufferToProcess.Substring(0, ruleBufferLength);
                            strADFBufferToProcess = strADFBufferToProcess.Remove(0, ruleBufferLength);

                            // Only the first character of the global data version is compared, so
                            // any version starting with 2 causes 1.0 rules to be rewritten here.
                            if (adfGlobalData.Version.Substring(0, 1).Equals("2.0".Substring(0, 1)))
                            {
                                //Now create ADF2 Rule Buffer out of ADF1.0
                                isCompactMethodUsedAtActionLevel = true;
                                // Three 1.0 shapes are rewritten: opcode 11 followed by FF1F, by a
                                // lone F, or by criteria. In the first two the rule has no
                                // criteria, so the stripped prefix is replaced by a header ending
                                // in F0, F115 and FF1F, and the actions stay after it.
                                if (rulebuffer.StartsWith("11FF1F"))
                                {
                                    int idx = rulebuffer.IndexOf("11FF1F");
                                    rulebuffer = rulebuffer.Remove(idx, 6);
                                    rulebuffer = "EFFE02FD01FB00FC01F901F0F115FF1F" + rulebuffer; // now reframe equivalent to ADF 2.0
                                    isCompactMethodUsedAtRuleLevel = true;
                                }
                                else if (rulebuffer.StartsWith("11" + 'F'))
                                {
                                    int idx = rulebuffer.IndexOf("11" + 'F');
                                    rulebuffer = rulebuffer.Remove(idx, 3);
                                    rulebuffer = "EFFE02FD01FB00FC01F901F0F115FF1F" + rulebuffer; // now reframe equivalent to ADF 2.0
                                    isCompactMethodUsedAtRuleLevel = true;
                                }
                                else
                                {
                                    // Otherwise the 1.0 criteria are kept and only opcode 11 is
                                    // dropped; the 1.0 criteria end marker has to become FF1F.
                                    int idx = rulebuffer.IndexOf("11");
                                    rulebuffer = rulebuffer.Remove(idx, "11".Length);
                                    if (rulebuffer.Contains("FF1F"))
                                    {
                                        // Text that already contains FF1F only gets the header put
                                        // in front.
                                        rulebuffer = "EFFE02FD01FB00FC01F901F0F1" + rulebuffer;
                                    }
                                    else
                                    {
                                        // Without FF1F, the last F is taken as the 1.0
                                        // end-of-criteria marker and replaced by FF1F. Example:
                                        // D03F21, after 11 is stripped, splits at index 3 into D03
                                        // and 21 and becomes the header followed by D03FF1F21.
                                        int lastIndexofF = rulebuffer.LastIndexOf('F');
                                        string part1rulebuffer = rulebuffer.Substring(0, lastIndexofF);
                                        string part2rulebuffer = rulebuffer.Substring(lastIndexofF + 1, rulebuffer.Length - (lastIndexofF + 1));
                                        rulebuffer = "EFFE02FD01FB00FC01F901F0F1" + part1rulebuffer + "FF1F" + part2rulebuffer;
                                    }
                                    isCompactMethodUsedAtRuleLevel = true;
                                }
                            }
                            else
                            {
                                //Nothing to be done for ADF 1.0 Rules
                                isFullStringMatchLengthUsedInCriteria = false;
                            }
                        }
                        IAdfRule newRuleObj;
                        if (isCompactMethodUsedAtRuleLevel)
                        {
                            /*ADF2.0*/
                            newRuleObj = new Adf2Rule(ref adfGlobalData);
                            if (!string.IsNullOrEmpty(ADFVersion))
                            {
                                //Make sure that the correct Version is applied - At .Net the calling method must pass valid non null ADFVersion but in case of other 
                                //environments (including Unit Test projects) the version mentioned at Rule block should be kept and default 2.0 set accordingly
                                newRuleObj.Version = ADFVersion;
                            }
                            else
                            {
                                // When no version is passed, the rule keeps any version its
                                // constructor set and falls back to 2.0 only if that version is
                                // empty.
                                if (string.IsNullOrEmpty(newRuleObj.Version))
                                {
                                    newRuleObj.Version = "2.0";
                                }
                            }
                            //Rule Header Buffer
                            int ruleheaderIndex = rulebuffer.IndexOf("F0F1");
                            // The header ends at the first F0F1: the preamble keeps F0, and the
                            // body starts with F1, which the opcode step below consumes.
                            string rulePreamble = rulebuffer.Substring(0, ruleheaderIndex + 2);
                            rulebuffer = rulebuffer.Remove(0, ruleheaderIndex + 2);
                            // FB00 selects two-digit length and count fields in criteria and
                            // action parameters. Any preamble without FB00 is treated as FB01 and
                            // uses four-digit fields. The rewritten 1.0 header contains FB00, so
                            // converted rules keep their two-digit fields.
                            if (rulePreamble.Contains("FB00"))
                            {
                                newRuleObj.RulelengthConfiguration = "FB00";
                                isFullStringMatchLengthUsedInCriteria = false;
                            }
                            else
                            {
                                newRuleObj.RulelengthConfiguration = "FB01";
                                isFullStringMatchLengthUsedInCriteria = true;
                            }
                            // FD is followed by the section count, and only the last of its four
                            // characters is read, as a decimal digit. Example: FD02 gives two
                            // sections. A last character from A to F makes Convert.ToInt32 throw.
                            if(rulePreamble.Contains("FD"))
                            {
                                int indx = rulePreamble.IndexOf("FD");
                                string criteriaBlockAsString = rulePreamble.Substring(indx, 4);
                                if(!string.IsNullOrEmpty(criteriaBlockAsString) && criteriaBlockAsString.Length == 4)
                                {
                                    adf2CriteriaClauses = Convert.ToInt32(criteriaBlockAsString.Substring(criteriaBlockAsString.Length - 1, 1));
                                }
                            }
                            //Fill in AdvancedSettings Preamble
                            GetAdfGeneralSettingsFromBuffer(ref newRuleObj, rulePreamble);
                            
                            /*ADF2.0*/
                        }
                        else
                        {
                            /*ADF1.0*/
                            newRuleObj = new ADFRule(ref adfGlobalData);
                            // A 1.0 rule without a passed version gets "1.0;", with a trailing
                            // semicolon that GetADFBuffer strips before calling Version.Parse.
                            if (!string.IsNullOrEmpty(ADFVersion))
                            {
                                newRuleObj.Version = ADFVersion;
                            }
                            else
                            {
                                newRuleObj.Version = "1.0;";
                            }
                            /*ADF1.0*/
                        }
                        // Passed to SetCurrentValue for parsed action values; it is true only for
                        // 2.0 rules using FB01 four-digit fields.
                        bool rulelengthByte = false;
                        if (isCompactMethodUsedAtRuleLevel && (newRuleObj.RulelengthConfiguration == "FB01"))
                        {
                            rulelengthByte = true;
                        }

                        //Rule Body Buffer
                        string opCode = string.Empty;
                        bool ignoreCommandAtEnd = false;
                        // 2.0 bodies begin with F115, which carries no criteria, or with F1. Both
                        // set ignoreCommandAtEnd, so the rule is parsed. A body with any other
                        // start is not consumed here.
                        if (isCompactMethodUsedAtRuleLevel)
                        {
                            opCode = rulebuffer.Substring(0, 4);
                            if (opCode == "F115")
                            {
                                ignoreCommandAtEnd = true;
                                rulebuffer = rulebuffer.Remove(0, 4);
                            }
                            else
                            {
                                opCode = rulebuffer.Substring(0, 2);
                                if (opCode == "F1")
                                {
                                    ignoreCommandAtEnd = true;
                                    rulebuffer = rulebuffer.Remove(0, 2);
                                }
                            }
                        }
                        else
                        {
                            // A 1.0 body starts with a two-character opcode, which is removed here
                            // and checked below.
                            opCode = rulebuffer.Substring(0, 2);
                            rulebuffer = rulebuffer.Remove(0, 2);
                        }
                        // A rule whose opcode matches none of these is neither parsed nor added,
                        // so the returned list can hold fewer rules than the count at the front of
                        // the buffer.
                        if (ignoreCommandAtEnd || (opCode == "11") || (opCode == "10")) //OPCODE_TOKEN = 0x11 OPCODE_NEXT = 0x10 (rule)
                        {
                            // Sections are numbered from 1, and this index is the key under which
                            // each section's criteria are saved.
                            int criteriaGroupIndex = 1;
                            List<AdfCriteriaItem> adf2CriteriaGroupSpecialReferences = new List<AdfCriteriaItem>();
                            // Library groups used while parsing: group 800 holds the
                            // boolean-operator items (2.0 only), group 200 the barcode-length and
                            // count items, and group 700 the rule-set items. A missing group
                            // throws KeyNotFoundException, and the rule is replaced by an empty
                            // one.
                            if (isCompactMethodUsedAtRuleLevel)
                            {
                                adf2CriteriaGroupSpecialReferences = newRuleObj.GlobalData.CriteriaLibrary.CriteriaGroupList[800].AdfCriteriaItems;
                            }
                            List<AdfCriteriaItem> adfCriteriaToMatch = newRuleObj.GlobalData.CriteriaLibrary.CriteriaGroupList[200].AdfCriteriaItems;
                            List<AdfCriteriaItem> specialOpCodesEncountered = newRuleObj.GlobalData.CriteriaLibrary.CriteriaGroupList[700].AdfCriteriaItems;
                            // Consumes the body one tag character at a time. Each case removes
                            // what it reads and continues, so the loop ends when the text is used
                            // up.
                            while (1 <= rulebuffer.Length) //rule not processed yet
                            {
                                // Tags are single characters, so a 2.0 special code arrives as an
                                // F tag followed by the rest of the code.
                                char crit = rulebuffer.Substring(0, 1)[0]; //criteria not processed yet
                                rulebuffer = rulebuffer.Remove(0, 1);
                                switch (crit)
                                {
                                    // D is followed by two hex digits: the barcode's ADFValue,
                                    // which is the key of BarcodeTypes and which
                                    // EncodeAdfCriteriaToBuffer writes as D plus X2. Example: D1A
                                    // looks up 26. An unknown value is consumed and dropped.
                                    case 'D':
                                        //display code type barcode
                                        int barcodeIndex = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                        rulebuffer = rulebuffer.Remove(0, 2);
                                        if (newRuleObj.GlobalData.BarcodeTypes.ContainsKey(barcodeIndex))
                                        {
                                            newRuleObj.AddToCriteriaList(new List<Object>() { newRuleObj.GlobalData.BarcodeTypes[barcodeIndex] });
                                        }
                                        continue; //criteria not processed yet
                                    // Tag 7 (barcode length) maps to the FF10 library item once
                                    // 1.0 text has been rewritten to 2.0, and to the 7 item
                                    // otherwise. Its value is four hex digits under FB01 and two
                                    // otherwise; under FB00, for example, 70C gives a length of
                                    // 12.
                                    case '7':                                        
                                        //barcode                                        
                                        AdfCriteriaItem criteriaItemBarcode = new AdfCriteriaItem();
                                        if (isCompactMethodUsedAtRuleLevel & isCompactMethodUsedAtActionLevel)
                                        {
                                            criteriaItemBarcode = adfCriteriaToMatch.Where(x => x.Value.Equals("FF10".ToString())).FirstOrDefault().Clone();
                                        }
                                        else
                                        {
                                            criteriaItemBarcode = adfCriteriaToMatch.Where(x => x.Value.Equals('7'.ToString())).FirstOrDefault().Clone();
                                        }
                                        if (isCompactMethodUsedAtRuleLevel & isFullStringMatchLengthUsedInCriteria)
                                        {
                                            // Example under FB01: 7 followed by 0012 gives 18 and
                                            // removes four characters.
                                            criteriaItemBarcode.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                                            rulebuffer = rulebuffer.Remove(0, 4); //FF10
                                        }
                                        else
                                        {
                                            criteriaItemBarcode.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                            rulebuffer = rulebuffer.Remove(0, 2);
                                        }

                                        newRuleObj.AddToCriteriaList(new List<Object>() { criteriaItemBarcode });
                                        continue;
                                    case '8': //string to match comes at first position of sttribute.length - its only one string
                                    case '9': //string to match at a particular 'following' position - its only one string
                                    case 'C': //string to match at any position
                                        // GetStringCriteriaItem consumes the position and the
                                        // length-prefixed text through the rulebuffer reference.
                                        AdfCriteriaItem criteriaItemStringToProcess = GetStringCriteriaItem(ref newRuleObj, ref rulebuffer, isCompactMethodUsedAtRuleLevel, isFullStringMatchLengthUsedInCriteria, crit);
                                        newRuleObj.AddToCriteriaList(new List<Object>() { criteriaItemStringToProcess });
                                        continue;
                                    // A is followed by one character. The pair, for example A3,
                                    // selects the first group 700 item whose Value contains it.
                                    case 'A':
                                        //rule set                                        
                                        string ruleSetValue = crit.ToString() + rulebuffer.Substring(0, 1);

                                        // If no item contains the pair, FirstOrDefault yields null
                                        // and Clone throws, and the rule is replaced by an empty
                                        // one.
                                        AdfCriteriaItem criteriaItemStringToProceed = specialOpCodesEncountered.Where(x => x.Value.Contains(ruleSetValue)).FirstOrDefault().Clone();
                                        newRuleObj.AddToCriteriaList(new List<Object>() { criteriaItemStringToProceed });

                                        // Only the second character is removed here; the A itself
                                        // was removed when the tag was read.
                                        rulebuffer = rulebuffer.Remove(0, 1);

                                        continue;
                                    // Tag 2 introduces a boolean operator given by the next
                                    // character. Any other character after 2 is left in place and
                                    // is read as the next tag.
                                    case '2':
                                        // Peeks without removing; each operator case removes the
                                        // character itself.
                                        char nextCriteria = rulebuffer.Substring(0, 1)[0];

                                        //now check what type of boolean operator is used  
                                        switch (nextCriteria)
                                        {
                                            //E is operator code for 'OR'						
                                            case 'E':
                                                rulebuffer = rulebuffer.Remove(0, 1);
                                                // Operators are cloned from group 800 by their
                                                // two-character value, 2E, 2D or 2C.
                                                AdfCriteriaItem CriteriaItem = adf2CriteriaGroupSpecialReferences.Where(x => x.Value == "2" + 'E'.ToString()).FirstOrDefault().Clone();
                                                newRuleObj.AddToCriteriaList(new List<Object>() { CriteriaItem });
                                                break;
                                            //D is operator code for 'AND'						
                                            case 'D':
                                                rulebuffer = rulebuffer.Remove(0, 1);
                                                AdfCriteriaItem qualCriteriaItem = adf2CriteriaGroupSpecialReferences.Where(x => x.Value == "2" + 'D'.ToString()).FirstOrDefault().Clone();
                                                // When AND is the first criterion and is directly
                                                // followed by 2C, only the NOT item is stored. This
                                                // is how a leading 2D2C, which
                                                // EncodeAdfCriteriaToBuffer writes for a NOT in
                                                // first position, reads back as a plain NOT.
                                                if (newRuleObj.CriteriaList.Count == 0) //use missing here as very first criteria encountered
                                                {
                                                    if (rulebuffer.Substring(0, 2) == "2C")
                                                    {
                                                        //use not combined with and, qualify this out
                                                        rulebuffer = rulebuffer.Remove(0, 2);
                                                        AdfCriteriaItem qualNotCriteriaItem = adf2CriteriaGroupSpecialReferences.Where(x => x.Value == "2" + 'C'.ToString()).FirstOrDefault().Clone();
                                                        newRuleObj.AddToCriteriaList(new List<Object>() { qualNotCriteriaItem });                                                        
                                                    }
                                                    else
                                                    {
                                                        newRuleObj.AddToCriteriaList(new List<Object>() { qualCriteriaItem });                                                        
                                                    }
                                                }
                                                else
                                                {
                                                    newRuleObj.AddToCriteriaList(new List<Object>() { qualCriteriaItem });                                                    
                                                }
                                                break;
                                            //C is operator code for 'NOT'						
                                            case 'C':
                                                rulebuffer = rulebuffer.Remove(0, 1);
                                                AdfCriteriaItem criteriaNotItem = adf2CriteriaGroupSpecialReferences.Where(x => x.Value == "2" + 'C'.ToString()).FirstOrDefault().Clone();
                                                newRuleObj.AddToCriteriaList(new List<Object>() { criteriaNotItem });                                                
                                                break;
                                        }
                                        continue;
                                    // F ends the criteria of a section. In 2.0 text, FF starts a
                                    // two-byte special code handled by
                                    // ProcessAdf2CriteriaEndBuffer, while an F followed by another
                                    // character is skipped and that character becomes the next
                                    // tag. In 1.0 text a single F ends all criteria.
                                    case 'F':
                                        //End of Criteria Combined with special operator code                                                                                                                      
                                        if (isCompactMethodUsedAtRuleLevel)
                                        {
                                            //reading '0xF' - this is the first byte of special opcode.
                                            if (rulebuffer.Substring(0, 1)[0] == 'F')
                                            {
                                                // ProcessAdf2CriteriaEndBuffer consumes the code and
                                                // its operands. It returns true only when FF1F
                                                // closes the last section; an FF1F that closes an
                                                // earlier section sets criteriaEnded and returns
                                                // false.
                                                bool criteriaEnded = false;
                                                isAdfValid = ProcessAdf2CriteriaEndBuffer(ref newRuleObj, ref rulebuffer, isFullStringMatchLengthUsedInCriteria, adf2CriteriaClauses, criteriaGroupIndex, out criteriaEnded);
                                                // An earlier section has ended, so its criteria are
                                                // saved under the current index, the working list is
                                                // cleared, and the index advances. The F115 or F1
                                                // that opens the next section is then removed; F115
                                                // is removed only when more than four characters
                                                // remain, otherwise two characters are taken.
                                                // Example with FD02: the first FF1F saves section 1,
                                                // and the second returns true.
                                                if (criteriaEnded && !isAdfValid)
                                                {
                                                    newRuleObj.CurrentCriteriaCollectionIndex = criteriaGroupIndex;
                                                    newRuleObj.SaveCriteriaToCriteriaCollection(true);
                                                    newRuleObj.ClearCriteriaList();
                                                    criteriaGroupIndex++;
                                                    string specopCode = rulebuffer.Length > 4 ? rulebuffer.Substring(0, 4) : string.Empty;
                                                    if (specopCode == "F115")
                                                    {
                                                        rulebuffer = rulebuffer.Remove(0, 4);
                                                    }
                                                    else
                                                    {
                                                        rulebuffer = rulebuffer.Remove(0, 2);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //If the special op code is byte operator, then the rule is completed
                                            isAdfValid = true;
                                        }
                                        //Now the criteria are finished save them to dictionary
                                        if (isAdfValid)
                                        {
                                            // Saving happens once, after the last section's FF1F
                                            // or the 1.0 F; only then does the action loop below
                                            // run.
                                            newRuleObj.CurrentCriteriaCollectionIndex = criteriaGroupIndex;
                                            newRuleObj.SaveCriteriaToCriteriaCollection(true);
                                        }
                                        // Reads actions until the text is exhausted. When the
                                        // criteria were not closed, this loop is skipped and the
                                        // remaining text keeps being read as criteria tags.
                                        while (1 <= rulebuffer.Length & isAdfValid) //rule not processed yet
                                        {

                                            // A lone E is the padding GetADFBuffer appends to make
                                            // a rule's length even, so it ends the actions.
                                            if (rulebuffer == 'E'.ToString())
                                            {
                                                break;
                                            }
                                            // Action codes have no length prefix, so the code is
                                            // found by trying lengths until one matches a known
                                            // ADFValue: eight digits, then seven, then one digit
                                            // with E in front, then two, then four. The one-digit
                                            // form undoes GetADFBuffer trimming leading E digits:
                                            // 0xE5 is written as 5 and read back as E5, which is
                                            // 229. The longer forms are tried first and win when
                                            // several match.
                                            int maybeAnAction = -1;
                                            if (rulebuffer.Length >= 8 && lstADFAction.Where(c => c.ADFValue == Convert.ToInt32(rulebuffer.Substring(0, 8), 16)).Any())
                                            {
                                                maybeAnAction = Convert.ToInt32(rulebuffer.Substring(0, 8), 16);
                                                rulebuffer = rulebuffer.Remove(0, 8);
                                            }
                                            else if (rulebuffer.Length >= 7 && lstADFAction.Where(c => c.ADFValue == Convert.ToInt32(rulebuffer.Substring(0, 7), 16)).Any())
                                            {
                                                maybeAnAction = Convert.ToInt32(rulebuffer.Substring(0, 7), 16);
                                                rulebuffer = rulebuffer.Remove(0, 7);
                                            }
                                            else
                                            {
                                                maybeAnAction = Convert.ToInt32(("E" + rulebuffer.Substring(0, 1)), 16);
                                                if (lstADFAction.Where(c => c.ADFValue == maybeAnAction).Any())
                                                {
                                                    rulebuffer = rulebuffer.Remove(0, 1);
                                                }
                                                else
                                                {
                                                    if (lstADFAction.Where(c => c.ADFValue == Convert.ToInt32(rulebuffer.Substring(0, 2), 16)).Any())
                                                    {
                                                        maybeAnAction = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                                        rulebuffer = rulebuffer.Remove(0, 2);
                                                    }
                                                    else if (lstADFAction.Where(c => c.ADFValue == Convert.ToInt32(rulebuffer.Substring(0, 4), 16)).Any())
                                                    {
                                                        maybeAnAction = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                                                        rulebuffer = rulebuffer.Remove(0, 4);
                                                    }
                                                    else
                                                    {
                                                        /*This part of code had to be introduced as the GetADFBuffer methods were allowing some invalid action data to be appended
                                                         * to the ADF buffer */
                                                        logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Exception + 
                                                            Properties.PelveMexRes.Colon + Properties.PelveMexRes.InvalidAdfActionBuff_Message);
                                                        throw new Exception(Properties.PelveMexRes.InvalidAdfActionBuff_Message);
                                                    }
                                                }
                                            }

                                            // Several library actions can share one ADFValue and
                                            // differ in parameter type or length. They must agree
                                            // on ValueType, otherwise this throws and the rule is
                                            // replaced by an empty one.
                                            IEnumerable<ADFAction> matchingActions = lstADFAction.Where(c => c.ADFValue == maybeAnAction);
                                            if (matchingActions.Any(c=> c.ValueType != matchingActions.First().ValueType))
                                            {
                                                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Exception +
                                                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.InvalidAdfglobaldata_Message + maybeAnAction.ToString("X2"));
                                                throw new Exception(Properties.PelveMexRes.InvalidAdfglobaldata_Message + maybeAnAction.ToString("X2"));
                                            }
                                            ADFAction newRuleAction = null;
                                            // A parameterless action must have exactly one library
                                            // entry for its value; Single throws otherwise.
                                            if (!matchingActions.First().HaveParameter)
                                            {   
                                                newRuleAction = matchingActions.Single().Clone();
                                            }
                                            else
                                            {
                                                //If we have a parameter, this must have a length
                                                int hexLength = -1;

                                                // Each candidate is tried in turn, and the first one
                                                // that accepts the parameter text breaks out. A
                                                // candidate that rejects the text falls through to
                                                // the next. If none accepts, no action is added and
                                                // the parameter text stays in the buffer.
                                                foreach (ADFAction action in matchingActions)
                                                {
                                                    // A NONE candidate has no parameter and is taken at
                                                    // once, before any field width is worked out.
                                                    if (action.ValueType == "NONE")
                                                    {
                                                        newRuleAction = action.Clone();
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        //Now setting appropriate lengths
                                                        if (action.SupportedLengths.Count == 1 && action.SupportedLengths.Contains("BYTE"))
                                                        {
                                                            // Field width in hex digits: two for BYTE-only
                                                            // actions, one for NIBBLE-only, otherwise four under
                                                            // FB01 and two under FB00. GetADFBuffer makes the
                                                            // same choice with X2, X and X4.
                                                            hexLength = 2;
                                                        }
                                                        else if (action.SupportedLengths.Count == 1 && action.SupportedLengths.Contains("NIBBLE"))
                                                        {
                                                            hexLength = 1;
                                                        }
                                                        else
                                                        {
                                                            if (isFullStringMatchLengthUsedInCriteria)
                                                            {
                                                                hexLength = 4;
                                                            }
                                                            else
                                                            {
                                                                hexLength = 2;
                                                            }
                                                        }
                                                        //End of Setting Lengths
                                                        if (rulebuffer.Length >= hexLength)
                                                        {

                                                            // BYTE parameters are decoded according to DataType.
                                                            // The value is parsed before it is known whether the
                                                            // candidate accepts it, and only accepting cases
                                                            // remove it from the buffer.
                                                            if (action.ValueType == "BYTE")
                                                            {
                                                                int value = Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16);

                                                                // CONST and ENUM accept only values listed in
                                                                // ActionValues; an unlisted value moves on to the
                                                                // next candidate.
                                                                if (action.DataType == "CONST" || action.DataType == "ENUM")
                                                                {
                                                                    if (action.ActionValues.Any(e => e.Value.Value == value))
                                                                    {
                                                                        newRuleAction = action.Clone();
                                                                        newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                        rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                        break;
                                                                    }
                                                                }
                                                                // KEYCODE accepts a value that appears as the
                                                                // ADFValue of one of the candidate's key codes.
                                                                if (action.DataType == "KEYCODE")
                                                                {
                                                                    if (action.KeyCodeList.Any(e => e.Value.ADFValue == value))
                                                                    {
                                                                        newRuleAction = action.Clone();
                                                                        newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                        rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                        break;
                                                                    }
                                                                }
                                                                // CHAR accepts any value without checking it.
                                                                if (action.DataType == "CHAR")
                                                                {
                                                                    newRuleAction = action.Clone();
                                                                    newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                    break;
                                                                }
                                                                // RANGE checks four-digit fields against MinWord and
                                                                // MaxWord, and shorter fields against Min and Max.
                                                                // An out-of-range value moves on to the next
                                                                // candidate.
                                                                if (action.DataType == "RANGE")
                                                                {
                                                                    if (hexLength == 4)
                                                                    {
                                                                        int bufferData = Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16);
                                                                        if (action.MinWord <= bufferData && bufferData <= action.MaxWord)
                                                                        {
                                                                            newRuleAction = action.Clone();
                                                                            newRuleAction.SetCurrentValue(bufferData, rulelengthByte);
                                                                            rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                            break;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (action.Min <= value && value <= action.Max)
                                                                        {
                                                                            newRuleAction = action.Clone();
                                                                            newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                            rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                // COMBO-RANGE reads two fields: a combo value stored
                                                                // as decimal text, and a step count multiplied by
                                                                // Stepper, which reverses GetADFBuffer dividing by
                                                                // Stepper. Example with Stepper 5 and two-digit
                                                                // fields: 0304 gives 3 and 20. The scaled value must
                                                                // lie within Min and Max.
                                                                if (action.DataType == "COMBO-RANGE" || action.DataType == "COMBO-RANGE-CHARSET")
                                                                {
                                                                    // This continue moves the foreach to the next
                                                                    // candidate action, not the tag loop; it is taken
                                                                    // when fewer than two fields remain.
                                                                    if (rulebuffer.Length < hexLength * 2) continue;
                                                                    newRuleAction = action.Clone();

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            rulebuffer.Substring(0, hexLength), NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);

                                                                    int bufferData = int.Parse(rulebuffer.Substring(0, hexLength), NumberStyles.HexNumber) * newRuleAction.Stepper;
                                                                    if (action.Min > bufferData || bufferData > action.Max) break;

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            (int.Parse(
                                                                            rulebuffer.Substring(0, hexLength), NumberStyles.HexNumber) * newRuleAction.Stepper).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);

                                                                    break;
                                                                }
                                                                // COMBO-PAIR reads two fields and stores them as
                                                                // decimal text; for example, 0A14 gives 10 and 20.
                                                                // Too little text moves on to the next candidate.
                                                                if (action.DataType == "COMBO-PAIR" || action.DataType == "COMBO-PAIR-CHARSET")
                                                                {
                                                                    if (rulebuffer.Length < hexLength*2) continue;
                                                                    newRuleAction = action.Clone();

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            rulebuffer.Substring(0, hexLength), NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            rulebuffer.Substring(0, hexLength), NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                    
                                                                    break;
                                                                }
                                                                // COMBO-LIST treats zero as no value and moves on to
                                                                // the next candidate.
                                                                if (action.DataType == "COMBO-LIST" || action.DataType == "COMBO-LIST-CHARSET")
                                                                {
                                                                    if (value <= 0) continue;

                                                                    newRuleAction = action.Clone();
                                                                    newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                    continue;
                                                                }
                                                                // COMBO-KEYCODE-PAIR always reads two hex digits,
                                                                // one nibble and two hex digits, whatever hexLength
                                                                // is, in the order GetADFBuffer writes them.
                                                                if (action.DataType == "COMBO-KEYCODE-PAIR")
                                                                {
                                                                    newRuleAction = action.Clone();
                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            rulebuffer.Substring(0, 2), NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, 2);

                                                                    // The modifier key is stored as a single nibble.
                                                                    // Prefixing "4" restores the full value: "2" becomes
                                                                    // 0x42 = 66, the inverse of subtracting KEYSTROKE_SUBSTRACTOR (64) in
                                                                    // GetADFBuffer.
                                                                    string modifierKey = ADFConstants.KEYSTROKE_START_VALUE + rulebuffer.Substring(0, 1);

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            modifierKey, NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, 1);

                                                                    newRuleAction.CurrentStringValueList.Add(
                                                                            int.Parse(
                                                                            rulebuffer.Substring(0, 2), NumberStyles.HexNumber).ToString());
                                                                    rulebuffer = rulebuffer.Remove(0, 2);
                                                                    continue;
                                                                }
                                                                // RANGE-PAIR reads up to two fields and checks them
                                                                // against the word limits when fields are four
                                                                // digits wide, and against Min and Max otherwise.
                                                                // Only values inside the limits are stored and
                                                                // removed.
                                                                if (action.DataType == "RANGE-PAIR")
                                                                {                                                            
                                                                    newRuleAction = action.Clone();
                                                                    int minVal = hexLength == 4 ? action.MinWord : action.Min;
                                                                    int maxVal = hexLength == 4 ? action.MaxWord : action.Max;
                                                                    for (int cnt = 0; cnt < hexLength*2; cnt += hexLength)
                                                                    {
                                                                        int bufferData = Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16);
                                                                        if (minVal <= bufferData && bufferData <= maxVal)
                                                                        {
                                                                            newRuleAction.CurrentStringValueList.Add(bufferData.ToString());
                                                                            rulebuffer = rulebuffer.Remove(0, hexLength);
                                                                        }
                                                                    }
                                                                    break;
                                                                }
                                                            }
                                                            // BSTR[] parameters are a length field of hexLength
                                                            // digits giving a character count, then two hex
                                                            // digits per character. Example with two-digit
                                                            // fields: 03414243 gives ABC and removes eight
                                                            // characters. STRING-PAIR reads a second string of
                                                            // the same form right after the first.
                                                            if (action.ValueType == "BSTR[]")
                                                            {
                                                                string parametrHex = "";
                                                                //we have a length
                                                                parametrHex = rulebuffer.Substring(hexLength, Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16) * 2);
                                                                rulebuffer = rulebuffer.Remove(0, hexLength + (Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16) * 2));

                                                                if (action.DataType == "STRING")
                                                                {
                                                                    newRuleAction = action.Clone();
                                                                    newRuleAction.SetCurrentValue(GetStringFromHex(parametrHex));
                                                                    break;
                                                                }
                                                                if (action.DataType == "STRING-PAIR")
                                                                {
                                                                    newRuleAction = action.Clone();
                                                                    string str = rulebuffer.Substring(hexLength, Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16) * 2);
                                                                    rulebuffer = rulebuffer.Remove(0, hexLength + (Convert.ToInt32(rulebuffer.Substring(0, hexLength), 16) * 2));

                                                                    newRuleAction.SetCurrentValue(GetStringFromHex(parametrHex), GetStringFromHex(str));
                                                                    break;
                                                                }
                                                            }
                                                            // WORD parameters are always four hex digits, and
                                                            // only the COMBO-LIST types may use them; any other
                                                            // data type throws and the rule is replaced by an
                                                            // empty one.
                                                            if (action.ValueType == "WORD")
                                                            {
                                                                int value = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);

                                                                if (action.DataType == "COMBO-LIST" || action.DataType == "COMBO-LIST-CHARSET")
                                                                {
                                                                    newRuleAction = action.Clone();
                                                                    newRuleAction.SetCurrentValue(value, rulelengthByte);
                                                                    rulebuffer = rulebuffer.Remove(0, 4);
                                                                    continue;
                                                                }
                                                                else
                                                                {
                                                                    /*This part of code had to be introduced as the GetADFBuffer methods were allowing some invalid action data to be appended
                                                                     * to the ADF buffer */
                                                                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.InvalidAdfActionBuff_Message);
                                                                    throw new Exception(Properties.PelveMexRes.InvalidAdfActionBuff_Message);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                            // Actions are added in the order they appear in the
                                            // text.
                                            if (newRuleAction != null)
                                            {
                                                newRuleObj.AddAction(newRuleAction);
                                            }
                                        }
                                        continue;
                                    // B breaks out of the switch to the log call below, and E is
                                    // skipped silently.
                                    case 'B':
                                        break;
                                    case 'E':
                                        continue;
                                }
                                // Reached for B and for any tag without a case. The character has
                                // already been removed, so parsing continues with the next one.
                                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Exception + 
                                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.InvalidADFRuleBufferUnsupportedOpcode +crit);
                            }
                            // Added once its text is used up, whether or not the criteria were
                            // closed.
                            lstADFRule.Add(newRuleObj);
                        }
                    }

                    catch (Exception exc)
                    {
                        // A failing rule is replaced by an empty rule of the kind detected so far,
                        // which keeps the later rules in their positions;
                        // isCompactMethodUsedAtRuleLevel decides the kind.
                        if (isCompactMethodUsedAtRuleLevel)
                        {
                            IAdfRule brokenRule = new Adf2Rule(ref adfGlobalData);
                            brokenRule.Version = "2.0";
                            lstADFRule.Add(brokenRule);
                        }
                        else
                        {
                            IAdfRule brokenRule = new ADFRule(ref adfGlobalData);
                            brokenRule.Version = "1.0;";
                            lstADFRule.Add(brokenRule);
                        }
                        // The exception text is logged; the caller sees only the empty rule.
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Exception + 
                            Properties.PelveMexRes.Colon + exc.Message);
                    }
                }                
                // Logged once after all rules, including those replaced by empty rules.
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Get_ADFRules);
            }
            catch (Exception exc)
            {
                // Failures before the rule loop, such as a null buffer or an unreadable count, end
                // up here and return an empty list.
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFRules) + Properties.PelveMexRes.Exception + 
                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.InvalidAdfActionBuff_Message + exc.Message);
                return new List<IAdfRule>();
            }          
            // Regrouping runs outside the try block, so an exception raised there reaches the
            // caller.
            return GroupSimilarCriteriaComponents(lstADFRule);
        }

        /// <summary>
        /// Parses the string criteria 8, 9 and C using group 400 of the criteria library. The tag
        /// has already been removed, and rulebuffer is advanced past everything read. Full-length
        /// 2.0 rules use four-digit fields; all others use two-digit fields. Example of tag 8 with
        /// two-digit fields: 0548454C4C4F gives HELLO and removes twelve characters.
        /// </summary>
        private AdfCriteriaItem GetStringCriteriaItem(ref IAdfRule rule, ref string rulebuffer, bool isAdf2Rule, bool isFullStringLengthRule, char stringToMatchAdfValue)
        {

            List<AdfCriteriaItem> adfCriteriaToMatch = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[400].AdfCriteriaItems;
            switch (stringToMatchAdfValue)
            {
                case '8':
                    AdfCriteriaItem criteriaItemStringToProcess = adfCriteriaToMatch.Where(x => x.Value.Equals('8'.ToString())).FirstOrDefault().Clone();
                    if (isAdf2Rule & isFullStringLengthRule)
                    {
                        criteriaItemStringToProcess.StringToMatch = rulebuffer.Substring(4, Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 4 + (Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2));
                    }
                    else
                    {
                        criteriaItemStringToProcess.StringToMatch = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));
                    }
                    criteriaItemStringToProcess.StringToMatch = GetStringFromHex(criteriaItemStringToProcess.StringToMatch);
                    return criteriaItemStringToProcess;
                // Tag 9 carries a position before the string. Example with two-digit fields:
                // 04024142 gives position 4 and the text AB.
                case '9':
                    AdfCriteriaItem criteriaItemStringToProceed = adfCriteriaToMatch.Where(x => x.Value.Equals('9'.ToString())).FirstOrDefault().Clone();
                    if (isAdf2Rule & isFullStringLengthRule)
                    {
                        criteriaItemStringToProceed.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                        rulebuffer = rulebuffer.Remove(0, 4);
                        // Once the position is removed, the string length leads the buffer, so
                        // Substring(4, ...) skips the four-digit length.
                        criteriaItemStringToProceed.StringToMatch = rulebuffer.Substring(4, Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 4 + (Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2));                        
                    }
                    else
                    {
                        criteriaItemStringToProceed.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                        rulebuffer = rulebuffer.Remove(0, 2);
                        criteriaItemStringToProceed.StringToMatch = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));
                    }                    
                    criteriaItemStringToProceed.StringToMatch = GetStringFromHex(criteriaItemStringToProceed.StringToMatch);
                    return criteriaItemStringToProceed;
                case 'C':
                    AdfCriteriaItem criteriaItemStringToProcessAt = adfCriteriaToMatch.Where(x => x.Value.Equals('C'.ToString())).FirstOrDefault().Clone();
                    if (isAdf2Rule & isFullStringLengthRule)
                    {
                        criteriaItemStringToProcessAt.StringToMatch = rulebuffer.Substring(4, Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 4 + (Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2));
                    }
                    else
                    {
                        criteriaItemStringToProcessAt.StringToMatch = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));
                    }
                    criteriaItemStringToProcessAt.StringToMatch = GetStringFromHex(criteriaItemStringToProcessAt.StringToMatch);
                    return criteriaItemStringToProcessAt;
                // GetADFRules calls this only for 8, 9 and C, so this branch is not reached from
                // it.
                default:
                    return null;
            }
        }
        /// <summary>
        /// Handles a two-byte FF code in 2.0 criteria. On entry rulebuffer starts at the second F,
        /// because GetADFRules has already consumed the first. Adds the matching criterion to the
        /// rule and consumes its operands, while FF1F marks the end of a section. Returns true only
        /// when the section that FF1F closes is the last of numberOfCriteriaSections. An unknown
        /// code consumes only the F and returns false, so its digits are then read as tags.
        /// </summary>
        private bool ProcessAdf2CriteriaEndBuffer(ref IAdfRule rule, ref string rulebuffer,bool isFullStringLengthRule, int numberOfCriteriaSections, int currentCriteriaSection, out bool currentCriteriaEnded)
        {
            currentCriteriaEnded = false;
            // Count criteria come from group 200 and string criteria from group 400.
            List<AdfCriteriaItem> adfCriteriaToMatch = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[200].AdfCriteriaItems;
            //Process special opcode
            bool ignoreCommandAtEnd = false;
            List<AdfCriteriaItem> adfCriteriaToMatchAdf2 = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[400].AdfCriteriaItems;

            // Removes the second F; the code is the next two characters.
            rulebuffer = rulebuffer.Remove(0, 1);
            string specopCode2Char = rulebuffer.Substring(0, 2);
            // Operands are four hex digits when isFullStringLengthRule is true and two otherwise.
            // Example with two-digit fields: FF100A gives a count of 10.
            switch (specopCode2Char)
            {
                case "10":
                    //FF10nnnn -> var matches	
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemToMatchFixNCount = adfCriteriaToMatch.Where(x => x.Value.Equals("FF10")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemToMatchFixNCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                        rulebuffer = rulebuffer.Remove(0, 4);
                    }
                    else
                    {
                        criteriaItemToMatchFixNCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                        rulebuffer = rulebuffer.Remove(0, 2);
                    }
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemToMatchFixNCount });                    
                    break;
                case "11":
                    //FF11nnnn -> exact matches	
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemToMatchFixEqualsCount = adfCriteriaToMatch.Where(x => x.Value.Equals("FF11")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemToMatchFixEqualsCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                        rulebuffer = rulebuffer.Remove(0, 4);
                    }
                    else
                    {
                        criteriaItemToMatchFixEqualsCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                        rulebuffer = rulebuffer.Remove(0, 2);
                    }
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemToMatchFixEqualsCount });
                    break;
                case "12":
                    //FF12nnnn -> begins with matches	
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemToMatchFixBegCount = adfCriteriaToMatch.Where(x => x.Value.Equals("FF12")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemToMatchFixBegCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                        rulebuffer = rulebuffer.Remove(0, 4);
                    }
                    else
                    {
                        criteriaItemToMatchFixBegCount.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                        rulebuffer = rulebuffer.Remove(0, 2);
                    }
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemToMatchFixBegCount });                  
                    break;
                // FF14 carries a minimum and then a maximum, kept in CurrentValueList in that
                // order; for example, 0206 gives [2, 6].
                case "14":
                    //FF14nnnn mmmm -> between n count and m count matches                                                        
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemToMatchCountRange = adfCriteriaToMatch.Where(x => x.Value.Equals("FF14")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemToMatchCountRange.CurrentValueList = new List<int>();
                        criteriaItemToMatchCountRange.CurrentValueList.Add(Convert.ToInt32(rulebuffer.Substring(0, 4), 16));
                        rulebuffer = rulebuffer.Remove(0, 4);
                        criteriaItemToMatchCountRange.CurrentValueList.Add(Convert.ToInt32(rulebuffer.Substring(0, 4), 16));
                        rulebuffer = rulebuffer.Remove(0, 4);
                    }
                    else
                    {
                        criteriaItemToMatchCountRange.CurrentValueList = new List<int>();
                        criteriaItemToMatchCountRange.CurrentValueList.Add(Convert.ToInt32(rulebuffer.Substring(0, 2), 16));
                        rulebuffer = rulebuffer.Remove(0, 2);
                        criteriaItemToMatchCountRange.CurrentValueList.Add(Convert.ToInt32(rulebuffer.Substring(0, 2), 16));
                        rulebuffer = rulebuffer.Remove(0, 2);
                    }
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemToMatchCountRange }); 
                    break;
                // FF17 carries a length-prefixed string laid out like the 8 criterion.
                case "17":
                    //ff17xx		“Contains” is true		                    
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemStringContains = adfCriteriaToMatchAdf2.Where(x => x.Value.Equals("FF17")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemStringContains.StringToMatch = rulebuffer.Substring(4, Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 4 + (Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2));
                    }
                    else
                    {
                        criteriaItemStringContains.StringToMatch = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));
                    }
                    criteriaItemStringContains.StringToMatch = GetStringFromHex(criteriaItemStringContains.StringToMatch);
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemStringContains });
                    break;
                // FF1A carries a count followed by a length-prefixed string.
                case "1A":
                    //FF1Anagg “Occurrence Count Includes” is true		                    
                    rulebuffer = rulebuffer.Remove(0, 2);
                    AdfCriteriaItem criteriaItemToMatchCountInclude = adfCriteriaToMatchAdf2.Where(x => x.Value.Equals("FF1A")).FirstOrDefault().Clone();
                    if (isFullStringLengthRule)
                    {
                        criteriaItemToMatchCountInclude.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 4), 16);
                        rulebuffer = rulebuffer.Remove(0, 4);
                        criteriaItemToMatchCountInclude.StringToMatch = rulebuffer.Substring(4, Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 4 + (Convert.ToInt32(rulebuffer.Substring(0, 4), 16) * 2));
                    }
                    else
                    {
                        criteriaItemToMatchCountInclude.CurrentValue = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                        rulebuffer = rulebuffer.Remove(0, 2);
                        criteriaItemToMatchCountInclude.StringToMatch = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));
                    }  
                    criteriaItemToMatchCountInclude.StringToMatch = GetStringFromHex(criteriaItemToMatchCountInclude.StringToMatch);    
                    rule.AddToCriteriaList(new List<Object>() { criteriaItemToMatchCountInclude });
                    break;
                // FF16 carries one byte of bit flags, which GetCharacterListToAdd expands into
                // character-class items added as a single criteria entry. Substring(2, 2) reads
                // the flags past the code digits 16.
                case "16":
                    rule.AddToCriteriaList(GetCharacterListToAdd(rulebuffer.Substring(2, 2), rule));
                    rulebuffer = rulebuffer.Remove(0, 4); //FF16nn                            
                    break;
                // FF19 carries four hex digits matched by Contains against the group 300 values,
                // so the first library value containing them is used.
                case "19":
                    rulebuffer = rulebuffer.Remove(0, 2);
                    string selectedCommProtocol = rulebuffer.Substring(0, 4);
                    AdfCriteriaItem commProtocol = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[300].AdfCriteriaItems.Where(x => x.Value.Contains(selectedCommProtocol)).FirstOrDefault().Clone();
                    rulebuffer = rulebuffer.Remove(0, 4);
                    rule.AddToCriteriaList(new List<Object>() { commProtocol });
                    break;
                // FF18 carries two hex digits matched the same way against group 600.
                case "18":
                    rulebuffer = rulebuffer.Remove(0, 2);
                    string selectedTriggerMode = rulebuffer.Substring(0, 2);
                    AdfCriteriaItem selectedTrriggerItem = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[600].AdfCriteriaItems.Where(x => x.Value.Contains(selectedTriggerMode)).FirstOrDefault().Clone();
                    rulebuffer = rulebuffer.Remove(0, 2);
                    rule.AddToCriteriaList(new List<Object>() { selectedTrriggerItem });
                    break;

                case "1F": // FF1F - no criteria follows

                    rulebuffer = rulebuffer.Remove(0, 2);
                    currentCriteriaEnded = true;
                    // A single-section rule ends at its first FF1F; otherwise only the FF1F of the
                    // last section, counted from 1, ends the criteria.
                    if (numberOfCriteriaSections == 1 || currentCriteriaSection == numberOfCriteriaSections)
                    {
                        ignoreCommandAtEnd = true;
                    }
                    else
                    {
                        ignoreCommandAtEnd = false;
                    }
                    
                    break;
            }
            // False for every code except a final FF1F, so GetADFRules keeps reading tags after
            // the other codes.
            return ignoreCommandAtEnd;
        }
        /// <summary>
        /// Expands an FF16 flag byte into group 500 items: 00 maps to the FF1600 item; otherwise
        /// bit n, counted from 0 at the least significant bit, maps to the item at list position n
        /// + 1. Example: 05 is binary 101, so bits 0 and 2 give positions 1 and 3. Positions follow
        /// the order in which items appear in the definition file.
        /// </summary>
        private List<object> GetCharacterListToAdd(string value, IAdfRule rule)
        {
            List<AdfCriteriaItem> specialOpCodes = rule.GlobalData.CriteriaLibrary.CriteriaGroupList[500].AdfCriteriaItems;
            List<Object> group = new List<Object>();
            if (value == "00")
            {
                AdfCriteriaItem criteriaItemSpecialOpCode = specialOpCodes.Where(x => x.Value == "FF1600").FirstOrDefault();
                group.Add(criteriaItemSpecialOpCode);
                return group;
            }
            // Reversing the binary digits puts bit 0 first, so cntr is the bit number.
            var binaryConvertedValue = Convert.ToString(int.Parse(value, NumberStyles.HexNumber), 2).ToCharArray().Reverse();
            int cntr = 0;
            foreach (var bit in binaryConvertedValue)
            {
                if (bit == '1') group.Add(specialOpCodes[cntr + 1]);
                cntr++;
            }
            return group;

        }

        /// <summary>
        /// Rebuilds each rule so that every criteria section holds runs of related items instead of
        /// one item per entry. Within a section, consecutive barcodes form one run, consecutive
        /// non-operator items with the same GroupId form one run, and consecutive operators form
        /// one run. In an operator run, 2D then 2C is merged into a 2D2C item and 2E then 2C into a
        /// 2E2C item from group 800. A change of kind closes the open run.
        /// </summary>
        private List<IAdfRule> GroupSimilarCriteriaComponents(List<IAdfRule> rules)
        {
            List<IAdfRule> arrangedRules = new List<IAdfRule>();
            object previousCriteria = null;
            List<object> similarCriteriaSubGroup = new List<object>();
            // Example for one section holding barcode D03, barcode D05, 2E, 2C and a count item.
            // The barcodes form one run. 2E closes it and opens an operator run, 2C joins that run
            // and the pair becomes one 2E2C item. The count item, whose GroupId differs, closes
            // that run, so three runs are saved.
            foreach (IAdfRule operatingRule in rules)
            {
                IAdfGlobalData adfGlobalData = operatingRule.GlobalData;
                IAdfRule arrangedRule = null;
                if (operatingRule.Version.Substring(0, 1) == "2.0".Substring(0, 1))
                {
                    arrangedRule = new Adf2Rule(ref adfGlobalData);
                }
                else
                {
                    arrangedRule = new ADFRule(ref adfGlobalData);
                }
                // The regrouped rule starts as a clone of the parsed one with its criteria
                // emptied, so actions, preamble settings and version carry over unchanged.
                arrangedRule = operatingRule.Clone();
                arrangedRule.ClearCriteriaList();
                arrangedRule.AdfCriteriaCollection.Clear();
                // Saved sections are renumbered 1, 2 and so on in the order of the parsed
                // collection, whatever keys it had.
                int criteriaSectionIndex = 1;
                foreach (var criteriaGroup in operatingRule.AdfCriteriaCollection)
                {
                    // Set to the parsed key first; SaveGroupToCriteriaList then sets it to
                    // criteriaSectionIndex for each run.
                    arrangedRule.CurrentCriteriaCollectionIndex = criteriaGroup.Key;

                    foreach (var alphaCriteriaList in criteriaGroup.Value)
                    {

                        // Each parsed entry is a list, usually of one item, but an FF16 entry
                        // holds several character-class items, and each is handled separately
                        // here.
                        foreach (var element in alphaCriteriaList as List<object>)
                        {
                            if (element is AdfCriteriaItem)
                            {
                                AdfCriteriaItem alphaCriteria = element as AdfCriteriaItem;

                                // Operators are the items valued 2E, 2D and 2C.
                                if (alphaCriteria.Value.Equals('2'.ToString() + "E") ||
                                    alphaCriteria.Value.Equals('2'.ToString() + "D") ||
                                    alphaCriteria.Value.Equals('2'.ToString() + "C"))
                                {
                                    //its a booleq
                                    if (previousCriteria != null)
                                    {
                                        //there was a predecssor criteria group
                                        if (previousCriteria is AdfCriteriaItem)
                                        {                                            
                                            //if the last one was also a booleq should we have to ignore this !!
                                            string prevValue = (previousCriteria as AdfCriteriaItem).Value;
                                            if (prevValue.Equals('2'.ToString() + "E") ||
                                                prevValue.Equals('2'.ToString() + "D") ||
                                                prevValue.Equals('2'.ToString() + "C"))
                                            {
                                                similarCriteriaSubGroup.Add(alphaCriteria);
                                                // Only a pair is merged. A pair that forms neither
                                                // 2D2C nor 2E2C stays as two items, and a third
                                                // operator joining a merged item forms no known
                                                // pair.
                                                if(similarCriteriaSubGroup.Count == 2)
                                                {
                                                    // Merged items are looked up in group 800 by the
                                                    // joined values 2D2C or 2E2C.
                                                    List<AdfCriteriaItem> adfCriteriaToMatch2 = adfGlobalData.CriteriaLibrary.CriteriaGroupList[800].AdfCriteriaItems;
                                                    if (((similarCriteriaSubGroup[0] as AdfCriteriaItem).Value + (similarCriteriaSubGroup[1] as AdfCriteriaItem).Value) == "2D2C")
                                                    {
                                                        //ADD NOT CONTAINS
                                                        AdfCriteriaItem notcontains = adfCriteriaToMatch2.Where(x => x.Value == "2D2C").FirstOrDefault().Clone();
                                                        similarCriteriaSubGroup.Clear();
                                                        similarCriteriaSubGroup.Add(notcontains);

                                                    }
                                                    else if (((similarCriteriaSubGroup[0] as AdfCriteriaItem).Value + (similarCriteriaSubGroup[1] as AdfCriteriaItem).Value) == "2E2C")
                                                    {
                                                        //ADD NOT BEGINS WITH
                                                        AdfCriteriaItem notbeginswith = adfCriteriaToMatch2.Where(x => x.Value == "2E2C").FirstOrDefault().Clone();
                                                        similarCriteriaSubGroup.Clear();
                                                        similarCriteriaSubGroup.Add(notbeginswith);
                                                    }
                                                }                                                
                                            }
                                            else
                                            {
                                                //save the group
                                                if (similarCriteriaSubGroup.Count > 0)
                                                {
                                                    // Moving from a non-operator to an operator closes
                                                    // the open run.
                                                    arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                                                    similarCriteriaSubGroup.Clear();                                                    
                                                }
                                                similarCriteriaSubGroup.Add(alphaCriteria);
                                            }
                                        }
                                        else
                                        {
                                            //save the group
                                            if (similarCriteriaSubGroup.Count > 0)
                                            {
                                                arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                                                similarCriteriaSubGroup.Clear();
                                                similarCriteriaSubGroup.Add(alphaCriteria);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The first item of a section always opens a new run.
                                        similarCriteriaSubGroup.Add(alphaCriteria);
                                    }
                                    previousCriteria = alphaCriteria;
                                }
                                else
                                {
                                    //its not a booleq
                                    if (previousCriteria != null)
                                    {
                                        //there was a predecssor criteria group
                                        if (previousCriteria is AdfCriteriaItem)
                                        {
                                            //if the last one was not a booleq ; then save the group if the previous group id is same
                                            if ((previousCriteria as AdfCriteriaItem).GroupId.Equals(alphaCriteria.GroupId))
                                            {
                                                // Non-operator items join the run while GroupId
                                                // stays the same; for example, several string
                                                // criteria from group 400 form one run, which
                                                // EncodeAdfCriteriaToBuffer writes as one group.
                                                similarCriteriaSubGroup.Add(alphaCriteria);
                                            }
                                            else
                                            {
                                                //save the group
                                                
                                                if (similarCriteriaSubGroup.Count > 0)
                                                {
                                                    arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                                                    similarCriteriaSubGroup.Clear();
                                                    similarCriteriaSubGroup.Add(alphaCriteria);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //save the group
                                            if (similarCriteriaSubGroup.Count > 0)
                                            {
                                                arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                                                similarCriteriaSubGroup.Clear();
                                                similarCriteriaSubGroup.Add(alphaCriteria);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        similarCriteriaSubGroup.Add(alphaCriteria);
                                    }
                                    previousCriteria = alphaCriteria;
                                }
                            }
                            else
                            {
                                // Anything that is not an AdfCriteriaItem is taken to be an
                                // ADFBarcode, and consecutive barcodes always share a run.
                                ADFBarcode alphaBarcode = element as ADFBarcode;
                                if (previousCriteria != null)
                                {
                                    //there was a predecssor criteria group
                                    if (previousCriteria is ADFBarcode)
                                    {
                                        //its also a barcode; add any way !!
                                        similarCriteriaSubGroup.Add(alphaBarcode);
                                    }
                                    else
                                    {
                                        //save the group
                                        if (similarCriteriaSubGroup.Count > 0)
                                        {
                                            arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                                            similarCriteriaSubGroup.Clear();
                                            similarCriteriaSubGroup.Add(alphaBarcode);
                                        }
                                    }
                                }
                                else
                                {
                                    similarCriteriaSubGroup.Add(alphaBarcode);
                                }
                                previousCriteria = alphaBarcode;
                            }
                        }                        
                    }
                    //gather whatever remains
                    if (similarCriteriaSubGroup.Count > 0)
                    {
                        // The last open run of a section is saved before the next section, and
                        // previousCriteria is cleared below so that the next section starts a
                        // fresh run.
                        arrangedRule = SaveGroupToCriteriaList(arrangedRule, similarCriteriaSubGroup, criteriaSectionIndex);
                        similarCriteriaSubGroup.Clear();
                    }
                    // Clears the rule's working list between sections, as GetADFRules does after
                    // each section it saves.
                    arrangedRule.ClearCriteriaList();
                    previousCriteria = null;
                    criteriaSectionIndex++;                    
                }
                arrangedRules.Add(arrangedRule);
            }
            return arrangedRules;
        }

        /// <summary>
        /// Stores one run as a single entry of the target rule's working list and saves it under
        /// CurrentIndex. GetRange copies the run, so the caller's later Clear of its working list
        /// does not empty the saved entry.
        /// </summary>
        private IAdfRule SaveGroupToCriteriaList(IAdfRule TargetRule, List<object> SimilarCriteriaSubGroup, int CurrentIndex)
        {            
            TargetRule.CurrentCriteriaCollectionIndex = CurrentIndex;
            TargetRule.CriteriaList.Add(SimilarCriteriaSubGroup.GetRange(0, SimilarCriteriaSubGroup.Count));            
            TargetRule.SaveCriteriaToCriteriaCollection(true);
            return TargetRule;
        }
        /// <summary>
        /// Encodes rules into one hex string, the reverse of GetADFRules: a two-digit rule count,
        /// then for each rule its length (two digits for 1.0, four for 2.0) and its text. A 2.0
        /// rule is a preamble, criteria sections and actions; a 1.0 rule is opcode 11, criteria and
        /// actions. Memory use is recorded on each rule in bytes, where two hex characters make one
        /// byte. A rule that throws is left out; a rule over its memory limit makes the whole call
        /// return null.
        /// </summary>
        public string GetADFBuffer(List<IAdfRule> RuleList, GlobalEnumerations.ADFBufferType FormatType)
        {            
            string ADFRules = "";
            // Starts at the number of rules and is decremented for each rule that throws.
            int ruleCntr = 0;
            string formatter = "X2";
            bool isAdf2Rules = false;
            bool isCompactMethodRuleLevel = false;
            ruleCntr += RuleList.Count;
            foreach (IAdfRule filledRule in RuleList)
            {
                // Set before encoding and cleared only if the rule throws; a rule that exceeds its
                // limit returns null with this flag still true.
                filledRule.IsRuleAddedToBuffer = true;
                string ruleAdfBuffer = "";
                try
                {
                    // 1.0 rules parsed without a version carry "1.0;". The semicolon is removed
                    // and stored back on the rule so that Version.Parse can read it.
                    if(filledRule.Version.Contains(";"))
                    {
                        filledRule.Version = filledRule.Version.Replace(";", "");
                    }
                    // Version.Parse throws on unreadable text, and the catch below then leaves
                    // this rule out.
                    Version version = Version.Parse(filledRule.Version);
                    isAdf2Rules = false;
                    isCompactMethodRuleLevel = false;
                    if(version != null && version.Major >= 2)
                    {
                        isAdf2Rules = true;
                    }
                    if (isAdf2Rules)
                    {
                        // FB01 rules use four-digit fields. FB00 rules use two-digit fields and
                        // include the PreambleByteLength part.
                        isCompactMethodRuleLevel = filledRule.RulelengthConfiguration.Equals("FB01") ? true : false;
                        // Preamble parts come from the version's Preambles element and are written
                        // in this order: start, version notation, criteria block, section count,
                        // byte-length part (FB00 only), failure recovery, character set, end.
                        ruleAdfBuffer += filledRule.GlobalData.Preambles.PreambleStart;
                        ruleAdfBuffer += filledRule.GlobalData.Preambles.PreambleAdfVersion;
                        ruleAdfBuffer += filledRule.GlobalData.Preambles.CriteriaBlock;
                        // The section count is written as two hex digits; with no sections, the
                        // definition file's CriteriaBlockValue is written instead. GetADFRules
                        // reads the last digit of this block as the section count.
                        if (filledRule.AdfCriteriaCollection.Count > 0)
                        {
                            ruleAdfBuffer += filledRule.AdfCriteriaCollection.Count.ToString("X2");
                        }
                        else
                        {
                            ruleAdfBuffer += filledRule.GlobalData.Preambles.CriteriaBlockValue;
                        }
                        if (!isCompactMethodRuleLevel)
                        {
                            ruleAdfBuffer += filledRule.GlobalData.Preambles.PreambleByteLength;
                        }
                        // The failure-recovery and custom-character-set blocks are written only
                        // when they are set and differ from the defaults, so a rule with default
                        // settings has a shorter preamble.
                        ruleAdfBuffer += EncodeAdfFailureRecovery(filledRule);
                        ruleAdfBuffer += EncodeAdfCustomCharacterSet(filledRule);
                        ruleAdfBuffer += filledRule.GlobalData.Preambles.PreambleEnd;
                        //As the Criteria is an in-built part of the Preamble, we introduce the nEMS at initial length, then recalculate later
                        filledRule.PreambleMemoryUtilized = Convert.ToDouble(ruleAdfBuffer.Length, CultureInfo.InvariantCulture) / 2;
                    }
                    if (isAdf2Rules)
                    {
                        // A 2.0 rule with no programmed criteria gets F115FF1F, which GetADFRules
                        // reads as a body without criteria followed by its end code. Otherwise F1
                        // opens the first section.
                        if (!CheckIfCriteriaProgrammed(filledRule.AdfCriteriaCollection))
                        {
                            /*If there is no crtieria programmed, then we need to put a EOT code of rule FF1F followed by the Special processing command terminator F115*/
                            ruleAdfBuffer += "F115";
                            ruleAdfBuffer += "FF1F";
                        }
                        else
                        {
                            ruleAdfBuffer += "F1";
                        }
                    }
                    else
                    {
                        //ADF1.0 - In 2.0 specification the last part of this 1 byte will come later.Data entry criteria always start with 'F'
                        ruleAdfBuffer += "11";
                        //If there is no criteria, then we need to put a EOT code of rule 'F'
                        if (filledRule.AdfCriteriaCollection.Count == 0 || filledRule.AdfCriteriaCollection.Values.Count == 0)
                        {
                            // A 1.0 rule without criteria is 11 followed directly by the end
                            // marker F, which the F case of GetADFRules accepts as the end of the
                            // criteria.
                            ruleAdfBuffer += "F";
                        }
                    }
                    //First encode criteria
                    if (isAdf2Rules)
                    {
                        // Criteria are encoded only when programmed; unprogrammed 2.0 rules
                        // already carry F115FF1F from above.
                        if (CheckIfCriteriaProgrammed(filledRule.AdfCriteriaCollection))
                        {
                            //As the Criteria is an in-built part of the Preamble, we introduce the nEMS at all length, then recalculate at final length
                            ruleAdfBuffer = EncodeAdfCriteriaToBuffer(ruleAdfBuffer, filledRule, isAdf2Rules, isCompactMethodRuleLevel);
                        }
                    }
                    else
                    {
                        ruleAdfBuffer = EncodeAdfCriteriaToBuffer(ruleAdfBuffer, filledRule, isAdf2Rules, isCompactMethodRuleLevel);
                    }
                    
                    // For 2.0 the criteria bytes exclude the preamble counted earlier; for 1.0
                    // they include the opcode byte.
                    filledRule.CriteriaMemoryUtilized = isAdf2Rules ? Convert.ToDouble(ruleAdfBuffer.Length, CultureInfo.InvariantCulture) / 2 - filledRule.PreambleMemoryUtilized : Convert.ToDouble(ruleAdfBuffer.Length, CultureInfo.InvariantCulture) / 2;
                    //Then encode actions
                    foreach (ADFAction action in filledRule.ADFActions)
                    {
                        //Now setting appropriate lengths
                        if (action.SupportedLengths.Count == 1 && action.SupportedLengths.Contains("BYTE"))
                        {
                            // The same width rule GetADFRules uses to read parameters: X2 for
                            // BYTE-only actions, X for NIBBLE-only, X4 under FB01 and X2
                            // otherwise. The formatter is reassigned for every action.
                            formatter = "X2";
                        }
                        else if (action.SupportedLengths.Count == 1 && action.SupportedLengths.Contains("NIBBLE"))
                        {
                            formatter = "X";
                        }
                        else
                        {
                            if (isCompactMethodRuleLevel)
                            {
                                formatter = "X4";
                            }
                            else
                            {
                                formatter = "X2";
                            }
                        }

                        // Leading E digits are trimmed from the code, and GetADFRules restores
                        // them by trying E plus one digit. Example: 0xE5 becomes 5, while 0x15
                        // stays 15. This trimmed nibble is why a rule can end with an odd number
                        // of characters.
                        string actionHex = action.ADFValue.ToString("X2").TrimStart(new char[] {'E'});
                        ruleAdfBuffer += actionHex;

                        if (action.ValueType == "BYTE")
                        {
                            // RANGE writes CurrentValue at the chosen width; for example, 12 with
                            // X2 gives 0C.
                            if (action.DataType == "RANGE")
                            {
                                ruleAdfBuffer += action.CurrentValue.ToString(formatter);
                            }
                            else if (action.DataType == "COMBO-PAIR" || action.DataType == "COMBO-PAIR-CHARSET")
                            {
                                /*when data is add from log form these lists will always be empty assuming that first item of the list as default one.*/
                                /*Not very generic, its a special case*/
                                if (action.CurrentStringValueList.Count == 0)
                                {
                                    // When no values were chosen, the first item of each of the
                                    // two combo lists is used. Their Value strings are hex; they
                                    // are stored as decimal text and written back in hex below.
                                    action.CurrentStringValueList.Add(
                                        int.Parse(action.ComboListCollection[0].First().Value, NumberStyles.HexNumber).ToString()
                                        );
                                    action.CurrentStringValueList.Add(
                                       int.Parse(action.ComboListCollection[1].First().Value, NumberStyles.HexNumber).ToString()
                                       );
                                }
                                // Stored values are decimal text written back in hex at the chosen
                                // width; for example, 10 with X2 gives 0A.
                                int value1 = Convert.ToInt32(action.CurrentStringValueList[0]);
                                int value2 = Convert.ToInt32(action.CurrentStringValueList[1]);
                                ruleAdfBuffer += value1.ToString(formatter);
                                ruleAdfBuffer += value2.ToString(formatter);
                            }
                            else if (action.DataType == "COMBO-RANGE" || action.DataType == "COMBO-RANGE-CHARSET")
                            {
                                /*when data is add from log form these lists will always be empty assuming that first item of the list as default one.*/
                                /*Not very generic, its a special case*/
                                if (action.CurrentStringValueList.Count == 0)
                                {
                                    // The default is the first combo item and one step: the second
                                    // stored value is Stepper, which the division below turns into
                                    // 1. Example: with Stepper 5, the value 5 is stored and 01 is
                                    // written.
                                    action.CurrentStringValueList.Add(int.Parse(action.ComboList.First().Value, NumberStyles.HexNumber).ToString());

                                    action.CurrentStringValueList.Add(action.Stepper.ToString());                                    
                                }
                                int value1 = Convert.ToInt32(action.CurrentStringValueList[0]);
                                // Dividing by Stepper restores the step count, and integer
                                // division drops any remainder; for example, 20 with Stepper 5
                                // writes 04.
                                int value2 = Convert.ToInt32(action.CurrentStringValueList[1]) / action.Stepper;
                                ruleAdfBuffer += value1.ToString(formatter);
                                ruleAdfBuffer += value2.ToString(formatter);
                            }
                            else if (action.DataType == "RANGE-PAIR")
                            {
                                /*when data is add from log form these lists will always be empty assuming that first item of the list as default one.*/
                                /*Not very generic, its a special case*/
                                if (action.CurrentStringValueList.Count == 0)
                                {
                                    string pairAttVal = "1";

                                    action.CurrentStringValueList.Add(pairAttVal);
                                    action.CurrentStringValueList.Add(pairAttVal);
                                }                                
                                // Each stored value is written at the chosen width in list order;
                                // with nothing chosen, the pair 1 and 1 is written.
                                foreach (string item in action.CurrentStringValueList)
                                {
                                    int value = Convert.ToInt32(item);
                                    ruleAdfBuffer += value.ToString(formatter);
                                }
                            }
                            else if (action.DataType == "COMBO-KEYCODE-PAIR")
                            {
                                /*when data is add from log form these lists will always be empty assuming that first item of the list as default one.*/
                                /*Not very generic, its a special case*/
                                if (action.CurrentStringValueList.Count == 0)
                                {
                                    // The default is the first combo item, the ID of the first
                                    // key-code group, and the ADFValue of that group's first key
                                    // code. The second of these is the modifier written as one
                                    // digit below.
                                    action.CurrentStringValueList.Add(
                                        int.Parse(action.ComboListCollection.First().First().Value, NumberStyles.HexNumber).ToString()
                                        );
                                    action.CurrentStringValueList.Add(action.KeyCodeListCollection.First().Value.ID.ToString());
                                    ADFKeyCode keyCode = action.KeyCodeListCollection.First().Value.KeyCodes.First().Value;
                                    action.CurrentStringValueList.Add(keyCode.ADFValue.ToString());
                                }
                                if (action.CurrentStringValueList.Count > 0)
                                {
                                    int cnt = 0;
                                    foreach (string item in action.CurrentStringValueList)
                                    {
                                        int value = Convert.ToInt32(item);
                                        // The second value has KEYSTROKE_SUBSTRACTOR subtracted
                                        // and is written as one unpadded hex digit, which
                                        // GetADFRules restores by prefixing KEYSTROKE_START_VALUE.
                                        if (cnt == 1)
                                        {
                                            int hexval = value - ADFConstants.KEYSTROKE_SUBSTRACTOR;
                                            ruleAdfBuffer += hexval.ToString("X");
                                        }
                                        else
                                        {
                                            ruleAdfBuffer += value.ToString(formatter);
                                        }
                                        cnt++;
                                    }
                                }
                            }
                            else if (action.DataType == "COMBO-LIST" || action.DataType == "COMBO-LIST-CHARSET")
                            {
                                /*when data is add from log form , if value unav, use the first item of the group*/
                                /*Not very generic, its a special case*/
                                if (action.CurrentValue == 0)
                                {
                                    // A CurrentValue of 0 means unset, so the first item of the
                                    // first combo list becomes the value before it is written.
                                    AdfComboListItem comboListItem = action.ComboListCollection.First().First();
                                    action.SetCurrentValue(comboListItem);
                                }

                                ruleAdfBuffer += action.CurrentValue.ToString(formatter);
                            }                            
                            else
                            {
                                // Any other BYTE type writes CurrentValue at the chosen width.
                                ruleAdfBuffer += action.CurrentValue.ToString(formatter);
                            }
                        }
                        else if (action.ValueType == "BSTR[]")
                        {
                            // BSTR[] writes the length at the chosen width and two hex digits per
                            // character through GetBSTRinHex, and STRING-PAIR adds a second
                            // string. Example with X2: ABC gives 03414243.
                            if (action.CurrentStringValueList.Count >= 1)
                            {
                                ruleAdfBuffer += GetBSTRinHex(action.CurrentStringValueList[0], formatter);

                                if (action.DataType == "STRING-PAIR")
                                {
                                    ruleAdfBuffer += GetBSTRinHex(action.CurrentStringValueList[1], formatter);
                                }
                            }
                            else
                            {
                                // With no string set, the code just appended is removed, so the
                                // action is left out of the buffer entirely.
                                ruleAdfBuffer = ruleAdfBuffer.Remove(ruleAdfBuffer.Length - actionHex.Length, actionHex.Length);
                            }
                        }
                        else if (action.ValueType == "WORD")
                        {
                            // WORD values always use four digits, matching the four-digit read in
                            // GetADFRules.
                            ruleAdfBuffer += action.CurrentValue.ToString("X4");
                        } 
                    } // end of foreach (ADFAction action in filledRule.ADFActions)
                    // Action bytes are whatever remains after the preamble and criteria bytes.
                    filledRule.ActionMemoryUtilized = isAdf2Rules ? Convert.ToDouble(ruleAdfBuffer.Length, CultureInfo.InvariantCulture) / 2 - (filledRule.PreambleMemoryUtilized + filledRule.CriteriaMemoryUtilized) : Convert.ToDouble(ruleAdfBuffer.Length, CultureInfo.InvariantCulture) / 2 - filledRule.CriteriaMemoryUtilized;
                    //Add the End of rule byte only if buffer length is odd
                    ruleAdfBuffer += (ruleAdfBuffer.Length % 2) == 1 ? 'E'.ToString() : string.Empty;  // 'E' is to support action with byte length "NONE"
                    //Now set the total length utilized in rule                    
                    filledRule.RuleMemoryUtilized = isAdf2Rules ? filledRule.ActionMemoryUtilized + filledRule.CriteriaMemoryUtilized + filledRule.PreambleMemoryUtilized : filledRule.ActionMemoryUtilized + filledRule.CriteriaMemoryUtilized;
                    // The half byte of a trailing E is added to the rule's total.
                    if(ruleAdfBuffer.EndsWith('E'.ToString()))
                    {
                        filledRule.RuleMemoryUtilized = filledRule.RuleMemoryUtilized + 0.5;
                    }
                    if (!isAdf2Rules)
                    {
                        // 1.0 limits compare the number of hex characters with the sum of the
                        // action and criteria maxima. Exceeding them marks the rule invalid and
                        // returns null for the whole call, so rules already encoded are discarded.
                        if (ruleAdfBuffer.Length > filledRule.GlobalData.ActionMemoryPerRuleMax + filledRule.GlobalData.CriteriaMemoryPerRuleMax)
                        {
                            filledRule.AdfBufferInvalid = true;
                            return null;
                        }
                        else
                        {
                            filledRule.AdfBufferInvalid = false;
                        }                                            
                        // The length prefix is two hex digits for 1.0 and four for 2.0, the widths
                        // GetADFRules expects.
                        ADFRules = ADFRules + (ruleAdfBuffer.Length).ToString("X2") + ruleAdfBuffer;
                    }
                    else
                    {
                        // 2.0 limits are counted in hex characters: twice the action maximum, plus
                        // eight times the criteria maximum, plus twice the preamble maximum. FB01
                        // rules use the normal maxima and FB00 rules the compact ones. Example:
                        // maxima of 100, 20 and 10 allow 200 + 160 + 20 = 380 characters.
                        if (isCompactMethodRuleLevel)
                        {
                            //Convert values to different criteria
                            if (ruleAdfBuffer.Length > (filledRule.GlobalData.ActionMemoryPerRuleMax * 2)
                            + (filledRule.GlobalData.CriteriaMemoryPerRuleMax * 4) * 2
                            + (filledRule.GlobalData.PreambleMemoryPerRuleMax * 2))
                            {
                                filledRule.AdfBufferInvalid = true;
                                return null;
                            }
                        }
                        else
                        {
                            //Convert values to different criteria
                            if (ruleAdfBuffer.Length > (filledRule.GlobalData.CompactLengthActionsMemoryPerRuleMax * 2)
                            + (filledRule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax * 4) * 2
                            + (filledRule.GlobalData.PreambleMemoryPerRuleMax * 2))
                            {
                                filledRule.AdfBufferInvalid = true;
                                return null;
                            }
                        }
                        ADFRules = ADFRules + (ruleAdfBuffer.Length).ToString("X4") + ruleAdfBuffer;
                    }
                    logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFBuffer) + Properties.PelveMexRes.Get_ADFBuffer);
                }
                catch (Exception exc)
                {
                    // A rule that throws is flagged, left out of the output and subtracted from
                    // the count, so the count matches the rules actually written.
                    filledRule.IsRuleAddedToBuffer = false;
                    ruleCntr--;
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFBuffer)+Properties.PelveMexRes.Exception + 
                        Properties.PelveMexRes.Colon + exc.Message);
                }
            }
            // The rule count is written as two hex digits, the width that GetADFRules reads back.
            // It is the whole list less the rules left out because they threw.
            ADFRules = ruleCntr.ToString("X2") + ADFRules;
            string formattedADFstr = "";
            switch (FormatType)
            {
                // WithSpace writes each byte as " 0x" plus two digits, and the Trim below removes
                // the leading space, giving for example "0x01 0x0A"; GetADFRules restores that
                // space before stripping the prefixes.
                case GlobalEnumerations.ADFBufferType.WithSpace:
                    for (int cntr = 0; cntr < ADFRules.Length; cntr += 2)
                    {
                        formattedADFstr = formattedADFstr + " 0x" + ADFRules.Substring(cntr, 2);
                    }
                    break;
                case GlobalEnumerations.ADFBufferType.NoSpace:
                    formattedADFstr = ADFRules;
                    break;
                // Any other format value throws, after the rules have already been encoded and
                // their memory fields updated.
                default:
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFBuffer) + Properties.PelveMexRes.Exception + 
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.InvalidAdfbuffertype);
                    throw new Exception(Properties.PelveMexRes.InvalidAdfbuffertype);
            }

            return formattedADFstr.Trim();
        }

        /// <summary>
        /// Returns true as soon as any section holds a barcode or a criteria item with a non-empty
        /// GroupId. Null or empty collections, and sections holding only items with an empty
        /// GroupId, count as unprogrammed.
        /// </summary>
        private bool CheckIfCriteriaProgrammed(Dictionary<int, List<object>> criteriaCollection)
        {
            if (criteriaCollection == null)
            {
                return false;
            }
            if (criteriaCollection.Count == 0)
            {
                return false;
            }
            if (criteriaCollection.Values.Count == 0)
            {
                return false;
            }
            // Each section holds lists, and each list holds barcodes or criteria items; a
            // non-barcode element is read as an AdfCriteriaItem.
            foreach (var criteriaItem in criteriaCollection)
            {
                foreach (var criteriaLst in criteriaItem.Value)
                {
                    foreach (Object criteria in criteriaLst as List<object>)
                    {
                        if (criteria is ADFBarcode)
                        {
                            //Barcode selected
                            return true;
                        }
                        else
                        {
                            //Not a barcode
                            if (!string.IsNullOrEmpty((criteria as AdfCriteriaItem).GroupId))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Writes the FA block that GetAdfGeneralSettingsFromBuffer reads: the item Value, then the
        /// entry count as two hex digits, then each entry. Example: an item valued FA with entries
        /// 41 and 42 gives FA024142. A null set or an empty list writes nothing.
        /// </summary>
        private string EncodeAdfCustomCharacterSet(IAdfRule rule)
        {
            string encodedCustomChars = string.Empty;
            if (rule.CustomCharacterSet != null && rule.CustomCharacterSet.ValueList.Count > 0)
            {
                encodedCustomChars = rule.CustomCharacterSet.Value;
                encodedCustomChars += rule.CustomCharacterSet.ValueList.Count.ToString("X2");
                foreach (string val in rule.CustomCharacterSet.ValueList)
                {
                    encodedCustomChars += val;
                }
            }
            return encodedCustomChars;
        }
        /// <summary>
        /// Writes the failure-recovery block, leaving out anything equal to the first item of group
        /// 100, which GetAdfGeneralSettingsFromBuffer assumes when the block is missing. The Value
        /// and the OptionsValue are compared separately, so a rule can carry only its F9 options.
        /// </summary>
        private string EncodeAdfFailureRecovery(IAdfRule rule)
        {
            string generalSettingEncoded = string.Empty;
            if (rule.ActionFailureConfiguration != null)
            {
                AdfAdvancedSettings defaultRecSetting = rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100].AdfAdvancedSettingsItems.First();
                if (!defaultRecSetting.Value.Equals(rule.ActionFailureConfiguration.Value))
                {
                    generalSettingEncoded = rule.ActionFailureConfiguration.Value;
                }
                if (rule.ActionFailureConfiguration.OptionsValue != null)
                {
                    if (!defaultRecSetting.OptionsValue.Equals(rule.ActionFailureConfiguration.OptionsValue))
                    {
                        generalSettingEncoded += rule.ActionFailureConfiguration.OptionsValue;
                    }                                
                }
            }
            return generalSettingEncoded;
        }
        /// <summary>
        /// Appends every criteria section of the rule to rulebuffer. Sections after the first start
        /// with F1, or with F115 when empty. Each sub-criteria list is one run from
        /// GroupSimilarCriteriaComponents, written according to its kind: barcodes, strings (group
        /// 400), character classes (group 500), or the remaining counts and operators. Each section
        /// ends with FF1F in 2.0 or F in 1.0, and its byte size is stored by zero-based section
        /// index.
        /// </summary>
        private string EncodeAdfCriteriaToBuffer(string rulebuffer, IAdfRule rule, bool isAdf2Rule, bool isFullStringLengthRule)
        {
            int criteriaClauses = 0;
            bool isCriteriaEncodingEmpty = false;
            Object lastCriteriaItem = null;
            // Starts one byte short of the text so far, so the opening F1 or 11 byte already
            // appended counts towards the first section's size.
            double previousLength = Convert.ToDouble(rulebuffer.Length, CultureInfo.InvariantCulture) / 2 - 1;
            // Now perform the ADF encoding for each criteria and it'sgroup
            foreach (var alphaCriteriaGroup in rule.AdfCriteriaCollection)
            {
                if (criteriaClauses != 0)
                {
                    if (alphaCriteriaGroup.Value.Count == 0)
                    {
                        rulebuffer += "F115";
                    }
                    else
                    {
                        rulebuffer += "F1";
                    }
                }

                int subCriteriaCounter = 0;
                foreach (var alphaCriteriaList in alphaCriteriaGroup.Value) // iterate through a criteria e.g. Next-75CVL with baracode and AND clause
                {
                    //Now encode the sub criteria
                    List<Object> alphaCriteria = alphaCriteriaList as List<Object>;
                    // Reset for each run, so only a no-criteria run in a section's last position
                    // stops FF1F from being written.
                    isCriteriaEncodingEmpty = false;
                    //First the condition for sure the criteria found is barcode
                    if (alphaCriteria[0] is ADFBarcode)
                    {
                        //now the ADF Encoding is of barcode
                        int l = 0;
                        // Example: a run of barcodes 3 and 26 gives D03D1A. When the previous run
                        // was a lone 2E2C item, that pair is also inserted between them, giving
                        // D032E2CD1A.
                        foreach (Object item in alphaCriteria)
                        {
                            ADFBarcode currentItem = item as ADFBarcode;
                            if (l != 0)
                            {
                                rulebuffer = AppendBooleanOperatorsToSubCriteria(alphaCriteria, rulebuffer, lastCriteriaItem);
                            }
                            rulebuffer += "D" + (currentItem.ADFValue).ToString("X2");
                            l++;
                        }
                        lastCriteriaItem = null;
                    }
                    else
                    {
                        //its not a barcode; could be an opcode or a string
                        AdfCriteriaItem firstCriteria = alphaCriteria[0] as AdfCriteriaItem;
                        // An empty GroupId marks a section without criteria: the opening F1 is
                        // replaced by F115FF1F, and no further FF1F is added. If the text does not
                        // end with F1, the run is skipped.
                        if (firstCriteria.GroupId == string.Empty)
                        {
                            isCriteriaEncodingEmpty = true;
                            /*When no criteria is programmed, the criteria programming command should not be included; only the FF1F should be added*/
                            if (!rulebuffer.EndsWith("F1")) 
                            { 
                                continue; 
                            }
                            rulebuffer = rulebuffer.Remove(rulebuffer.Length - "F1".Length, "F1".Length);
                            rulebuffer += "F115"; //clause 0 no barcode given OA with pre-defined EOT FF1F
                            rulebuffer += "FF1F"; //clause 0 no barcode given OA with pre-defined EOT FF1F
                            continue;
                        }
                        else
                        {
                            // Group 400 strings: 8 and C write the tag and length-prefixed text, 9
                            // and FF1A put a number before the text, and FF17 writes its code and
                            // text. Example with X2: 8 with HI gives 8024849.
                            if (Convert.ToInt32(firstCriteria.GroupId.Trim()) == 400)
                            {
                                //This is a string to match criteria
                                int p = 0;
                                foreach (Object item in alphaCriteria)
                                {
                                    AdfCriteriaItem currentItem = item as AdfCriteriaItem;

                                    if (p != 0) //Not first item
                                    {
                                        rulebuffer = AppendBooleanOperatorsToSubCriteria(alphaCriteria, rulebuffer, lastCriteriaItem);
                                    }
                                    //for first item just append
                                    switch (currentItem.Value)
                                    {
                                        case "C":
                                        case "8":
                                            if (isFullStringLengthRule)
                                            {
                                                rulebuffer += currentItem.Value + GetBSTRinHex(currentItem.StringToMatch, "X4");
                                            }
                                            else
                                            {
                                                rulebuffer += currentItem.Value + GetBSTRinHex(currentItem.StringToMatch, "X2");
                                            }
                                            break;
                                        case "9":
                                            if (isFullStringLengthRule)
                                            {
                                                rulebuffer += currentItem.Value + currentItem.CurrentValue.ToString("X4") + GetBSTRinHex(currentItem.StringToMatch, "X4");
                                            }
                                            else
                                            {
                                                rulebuffer += currentItem.Value + currentItem.CurrentValue.ToString("X2") + GetBSTRinHex(currentItem.StringToMatch, "X2");
                                            }
                                            break;
                                        case "FF17":                                            
                                            //ff17xx		“Contains” is true
                                            if (isFullStringLengthRule)
                                            {
                                                rulebuffer += currentItem.Value + GetBSTRinHex(currentItem.StringToMatch, "X4");
                                            }
                                            else
                                            {
                                                rulebuffer += currentItem.Value + GetBSTRinHex(currentItem.StringToMatch, "X2");
                                            }
                                            break;
                                        case "FF1A":
                                            //FF1Anagg “Occurrence Count Includes” is true		
                                            if (isFullStringLengthRule)
                                            {
                                                rulebuffer += currentItem.Value + currentItem.CurrentValue.ToString("X4") + GetBSTRinHex(currentItem.StringToMatch, "X4");
                                            }
                                            else
                                            {
                                                rulebuffer += currentItem.Value + currentItem.CurrentValue.ToString("X2") + GetBSTRinHex(currentItem.StringToMatch, "X2");
                                            }
                                            break;
                                        default: break;

                                    }
                                    p++;
                                }
                                lastCriteriaItem = null;
                            }
                            else if (Convert.ToInt32(firstCriteria.GroupId.Trim()) == 500)
                            {
                                // Each group 500 item's Value is FF16 followed by its bit as two
                                // hex digits; the bits are ORed into one byte, which reverses
                                // GetCharacterListToAdd. Items with an empty Value are skipped.
                                List<int> valuesToAdd = new List<int>();
                                foreach (Object item in alphaCriteria)
                                {
                                    AdfCriteriaItem currentItem = item as AdfCriteriaItem;
                                    if (currentItem.Value != string.Empty)
                                    {
                                        valuesToAdd.Add(int.Parse(currentItem.Value.Substring("FF16".Length, 2), NumberStyles.HexNumber));
                                    }
                                }
                                rulebuffer += "FF16" + GetBitwiseOrOutput(valuesToAdd);
                            }
                            else
                            {
                                int p = 0;
                                foreach (Object item in alphaCriteria) //alphaCriteria has barcodes, operator and the criteria
                                {
                                    AdfCriteriaItem currentItem = item as AdfCriteriaItem;
                                    if (alphaCriteria.Count == 1)
                                    {
                                        lastCriteriaItem = currentItem;
                                    }
                                    if (currentItem.Value != string.Empty)
                                    {                                        
                                        // A NOT in the first run of a section is written as 2D2C,
                                        // which GetADFRules reads back as a NOT on its own.
                                        if (subCriteriaCounter == 0 && currentItem.Value == "2C")
                                        {
                                            rulebuffer += "2D2C";
                                            // The pair is remembered so that a following
                                            // multi-item run repeats 2D2C between its items.
                                            lastCriteriaItem = new AdfCriteriaItem(){Value="2D2C"};
                                        }
                                        else
                                        {
                                            if (p != 0)  //Not first item
                                            {
                                                rulebuffer = AppendBooleanOperatorsToSubCriteria(alphaCriteria, rulebuffer, lastCriteriaItem);
                                            }
                                            if (isAdf2Rule)
                                            {
                                                // In 2.0 the barcode-length tag 7 is written as
                                                // FF10, followed by its value.
                                                if (currentItem.Value.Equals('7'.ToString()))
                                                {
                                                    rulebuffer += "FF10";
                                                }
                                                else
                                                {
                                                    rulebuffer += currentItem.Value;
                                                }
                                            }
                                            else
                                            {
                                                rulebuffer += currentItem.Value;
                                            }
                                        }
                                        string criteriaValuesToAdd = string.Empty;
                                        // Operands are written only for non-operator items: the
                                        // value list in order if it has entries, otherwise
                                        // CurrentValue unless it is -1, which means none. Example:
                                        // an FF14 item with [2, 6] and X2 gives FF140206.
                                        if (!currentItem.Value.Equals('2'.ToString() + "E")) //OR
                                        {
                                            if (!currentItem.Value.Equals('2'.ToString() + "D")) //And
                                            {
                                                if (!currentItem.Value.Equals('2'.ToString() + "C") && !currentItem.Value.Equals("2D2C") && !currentItem.Value.Equals("2E2C")) //Not // not condtined //not begin with
                                                {
                                                    if (currentItem.CurrentValueList.Count > 0)
                                                    {
                                                        foreach (var value in currentItem.CurrentValueList)
                                                        {
                                                            if (isFullStringLengthRule)
                                                            {
                                                                criteriaValuesToAdd += value.ToString("X4");
                                                            }
                                                            else
                                                            {
                                                                criteriaValuesToAdd += value.ToString("X2");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (currentItem.CurrentValue != -1)
                                                        {
                                                            if (isFullStringLengthRule)
                                                            {
                                                                criteriaValuesToAdd = currentItem.CurrentValue.ToString("X4");
                                                            }
                                                            else
                                                            {
                                                                criteriaValuesToAdd = currentItem.CurrentValue.ToString("X2");
                                                            }
                                                        }
                                                    }
                                                    // p counts the items written with operands, so
                                                    // AppendBooleanOperatorsToSubCriteria runs before
                                                    // the second and later such items.
                                                    rulebuffer += criteriaValuesToAdd;
                                                    p++;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A lone item is remembered so that the next run can reinsert a
                                // 2D2C or 2E2C pair between its items; after a multi-item run the
                                // remembered item is cleared.
                                if (alphaCriteria.Count > 1 && lastCriteriaItem != null)
                                {
                                    lastCriteriaItem = null;
                                }
                            }
                        }                        
                    } // end of else of if (alphaCriteria[0] is ADFBarcode), non empty criteria processing ends
                    // Counts the runs in the section, because only the first run can turn 2C into
                    // 2D2C.
                    subCriteriaCounter++;

                }// end of subcriteria foreach
                if (isAdf2Rule)
                {
                    // 2.0 sections close with FF1F unless the section was a no-criteria run, whose
                    // FF1F has already been written.
                    if (!isCriteriaEncodingEmpty)
                    {
                        rulebuffer += "FF1F";
                    }
                }
                else
                {
                    //ADF1.0 - In 2.0 specification the last part of this 1 byte will come later.Data entry criteria always start with 'F'
                    rulebuffer += "F";
                }

                //ADF2.0
                double currentLength = Convert.ToDouble(rulebuffer.Length, CultureInfo.InvariantCulture) / 2 - previousLength;
                // A section's size is how much the text grew since the previous section. Example:
                // a first section adding D03FF1F after F1 counts 1 + 3.5 = 4.5 bytes.
                previousLength = Convert.ToDouble(rulebuffer.Length, CultureInfo.InvariantCulture) / 2;
                // Entries are keyed by zero-based section index and overwritten when a rule is
                // encoded again.
                if (!rule.AdfCriteriaSectionsMemoryUtilized.ContainsKey(criteriaClauses))
                {
                    rule.AdfCriteriaSectionsMemoryUtilized.Add(criteriaClauses, currentLength);
                }
                else
                {
                    rule.AdfCriteriaSectionsMemoryUtilized[criteriaClauses] = currentLength;
                }
                //ADF2.0
                criteriaClauses++;

            } // end of evaluating criteria
            return rulebuffer;
        }

        /// <summary>
        /// Re-emits a lone 2D2C or 2E2C pair remembered from the previous run between items of a
        /// multi-item run; any other remembered item, or none, adds nothing.
        /// </summary>
        private string AppendBooleanOperatorsToSubCriteria(List<Object> criteriaList, string rulebuffer, Object lastCriteriaItem)
        {
            if (lastCriteriaItem == null) return rulebuffer;
            //Exclusive Not, Exclusive Begins WIth
            if (criteriaList.Count > 1)
            {
                AdfCriteriaItem booleanOp = lastCriteriaItem as AdfCriteriaItem;
                if (booleanOp.Value.Equals("2D2C"))
                {
                    rulebuffer += "2D2C";
                }
                else if (booleanOp.Value.Equals("2E2C"))
                {
                    rulebuffer += "2E2C";
                }
            }
            //For normal cases no need to reappend the operators
            return rulebuffer;
        }

        /// <summary>
        /// ORs the values and writes two hex digits. Example: 1 and 4 give 05; an empty list gives
        /// 00.
        /// </summary>
        private string GetBitwiseOrOutput(List<int> itemsToAdd)
        {
            int result = 0;
            foreach (var value in itemsToAdd)
            {
                result |= value;
            }
            return result.ToString("X2");
        }
        #endregion

        #region Public methods related to Rule Library File Functionality
        /// <summary>
        /// Delegates to the ADFRuleLibrary singleton, whose paths the two path setters keep in
        /// step.
        /// </summary>
        public List<IAdfRule> GetADFRuleLibrary()
        {
            return ADFRuleLibrary.Instance.GetADFRuleLibrary();
        }
        public bool SaveRuleToLibrary(List<IAdfRule> RulesToSave)
        {
            return ADFRuleLibrary.Instance.SaveRuleLibrary(RulesToSave);
        }
        #endregion

        #region Public methods related to Rule Export/Import
        /// <summary>
        /// Import and export are passed straight to ADFRuleLibrary, with Overwrite forwarded
        /// unchanged.
        /// </summary>
        public bool ImportFromFile(string FilePath, bool Overwrite)
        {
            return ADFRuleLibrary.Instance.ImportFromFile(FilePath,Overwrite);
        }
        public bool ExportToFile(List<IAdfRule> ADFRules, string FilePath)
        {
            return ADFRuleLibrary.Instance.ExportToFile(ADFRules, FilePath);
        }
        #endregion
           
        #region Miscellaneous
        /*Miscellaneous Methods*/
        //Method to retrieve the localized display name, falling back to the XML value
        private string GetDisplayNameFromResourceFile(string resourceKey, string displayNameFromXml)
        {
            string resKey = string.Empty;
            string keyData = string.Empty;
            // Resource keys are the XML text-id with K_ in front; for example, text-id 42 looks up
            // K_42. ResourceManager.GetString returns null for a missing key, which falls back to
            // the XML text, and any exception falls back the same way.
            resKey = "K_" + resourceKey;
            try
            {
                keyData = Properties.ADFCodecRes.ResourceManager.GetString(resKey);
                if (keyData == null)
                {
                    keyData = displayNameFromXml;
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetDisplayNameFromResourceFile) + 
                    Properties.PelveMexRes.Get_DisplayNameFromResourceFile);
            }
            catch (Exception exc)
            {
                keyData = displayNameFromXml;
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetDisplayNameFromResourceFile) + 
                    Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + exc.Message);
            }
            return keyData;
        }
        
        
        #region Private Methods for Initialisation

        //GetADF Criteria to Action mapping
        private AdfCriteriaLibrary GetADFCriteriaLibrary(string AdfVersion, List<string> supportedHostModeList)
        {
            // Builds the criteria library: groups keyed by integer id from the version's
            // ADFCriteriaGroups, with help texts from the help file's Criteria entry matched by
            // text-id, then items from ADFCriteriaItemsList placed into the group named by their
            // CriteriaGroup. Both files must exist or the method throws.
            AdfCriteriaLibrary adfCriteria = new AdfCriteriaLibrary();
            Dictionary<int, AdfCriteriaGroup> criteriaGroups = new Dictionary<int, AdfCriteriaGroup>();

            string ADFCodecDefFilePath = this.ADFCodecDefPath;
            string ADFHelpContentFilePath = this.ADFHelpContentPath;
            if (File.Exists(ADFCodecDefFilePath) && File.Exists(ADFHelpContentFilePath))
            {
                //Load the file here
                XElement xElement = XElement.Load(ADFCodecDefFilePath);
                XElement xElementHC = XElement.Load(ADFHelpContentFilePath);
                // Versions are matched on the exact text of the version attribute, so 2.0 and 2.00
                // are different entries.
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => c.Attribute("version").Value == AdfVersion);
                // Criteria help texts come from the help file's ADFHelpType element whose type is
                // Criteria.
                IEnumerable<XElement> adfVersionGroupHC = xElementHC.Elements("ADFHelpType").Where(c => c.Attribute("type").Value == "Criteria");
                if (adfVersionGroup.Count() > 1 && adfVersionGroupHC.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFCriteriaLibrary)+Properties.PelveMexRes.Exception+Properties.PelveMexRes.Colon+
                        Properties.PelveMexRes.TheAdfVersion + AdfVersion+Properties.PelveMexRes.HasDuplicateEntriesI_Message+ADFCodecDefFilePath+ Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion+ AdfVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    // A version without ADFCriteriaGroups returns the library as constructed, with
                    // no groups loaded.
                    if(adfVersionGroup.First().Element("ADFCriteriaGroups") == null)
                    {
                        return adfCriteria;
                    }
                    IEnumerable<XElement> adfCriteriaGroups = adfVersionGroup.First().Element("ADFCriteriaGroups").Elements("CriteriaGroup");
                    IEnumerable<XElement> adfCriteriaGroupsHC = adfVersionGroupHC.First().Element("ADFCriteriaGroups").Elements("CriteriaGroup");
                    //For Help content
                    foreach (XElement adfCriteriaGroup in adfCriteriaGroups)
                    {
                        AdfCriteriaGroup newCriteriaGroup = new AdfCriteriaGroup();
                        newCriteriaGroup.TextId = adfCriteriaGroup.Attribute("text-id").Value;
                        // Display names are looked up by text-id in the resources, falling back to
                        // the name attribute.
                        newCriteriaGroup.Name = GetDisplayNameFromResourceFile(adfCriteriaGroup.Attribute("text-id").Value, adfCriteriaGroup.Attribute("name").Value);
                        newCriteriaGroup.GroupId = adfCriteriaGroup.Attribute("id").Value;
                        if (adfCriteriaGroup.Element("HelpDescription") != null)
                        {
                            newCriteriaGroup.HelpDescription = GetDisplayNameFromResourceFile(adfCriteriaGroup.Element("HelpDescription").Attribute("text-id").Value, adfCriteriaGroup.Element("HelpDescription").Value);
                        }
                        
                        //Now iterate the adfCriteriaGroupsHC till the description matches
                        XElement matchedAdfCriteriaGroup = null;
                        // Scans all help groups and keeps the last one whose text-id matches.
                        foreach (XElement adfCriteriaGroupHC in adfCriteriaGroupsHC)
                        {
                            if (adfCriteriaGroupHC.Attribute("text-id").Value == newCriteriaGroup.TextId)
                            {
                                matchedAdfCriteriaGroup = adfCriteriaGroupHC;
                            }
                        }
                        // HelpDialogDesc is read whenever HelpDialogHeading is present. Each child
                        // of HelpDialogTable becomes one row of Content strings, localised where a
                        // text-id is given.
                        if (matchedAdfCriteriaGroup.Element("HelpDialogHeading") != null)
                        {
                            newCriteriaGroup.HelpDialogHeading = GetDisplayNameFromResourceFile(matchedAdfCriteriaGroup.Element("HelpDialogHeading").Attribute("text-id").Value, matchedAdfCriteriaGroup.Element("HelpDialogHeading").Value);
                            newCriteriaGroup.HelpDialogDescription = GetDisplayNameFromResourceFile(matchedAdfCriteriaGroup.Element("HelpDialogDesc").Attribute("text-id").Value, matchedAdfCriteriaGroup.Element("HelpDialogDesc").Value);
                            if (matchedAdfCriteriaGroup.Element("HelpDialogTable") != null)
                            {
                                IEnumerable<XElement> dialogTables = matchedAdfCriteriaGroup.Element("HelpDialogTable").Elements();
                                int cntrTemp = 0;
                                List<List<string>> tableContents = new List<List<string>>();
                                foreach (XElement dialogTable in dialogTables)
                                {
                                    IEnumerable<XElement> helpContents = dialogTable.Elements("Content");
                                    List<string> tableRowContent = new List<string>();
                                    foreach (var dialogTableContent in helpContents)
                                    {
                                        if (dialogTableContent.Attribute("text-id") != null)
                                        {
                                            string key = dialogTableContent.Attribute("text-id").Value;
                                            tableRowContent.Add(GetDisplayNameFromResourceFile(key, dialogTableContent.Value));
                                        }
                                        else
                                        {
                                            tableRowContent.Add(dialogTableContent.Value);
                                        }
                                    }
                                    tableContents.Add(tableRowContent);
                                    cntrTemp++;
                                }
                                newCriteriaGroup.HelpDialogTableContent = tableContents;
                            }
                        }
                        // Group ids must be unique integers; a repeated id makes Add throw.
                        criteriaGroups.Add(Convert.ToInt32(newCriteriaGroup.GroupId), newCriteriaGroup);
                    }
                    IEnumerable<XElement> adfCriteria1 = adfVersionGroup.First().Element("ADFCriteriaItemsList").Elements("ADFCriteriaItem");
                    foreach (XElement adfCriteriaElement in adfCriteria1)
                    {
                        AdfCriteriaItem newCriteria = new AdfCriteriaItem();
                        newCriteria.TextId = adfCriteriaElement.Attribute("text-id").Value;
                        // length-support is a comma list such as BYTE,WORD, split without
                        // trimming.
                        newCriteria.SupportedLengths = adfCriteriaElement.Attribute("length-support").Value.Split(',').ToList();
                        newCriteria.Index = adfCriteriaElement.Attribute("index").Value;
                        newCriteria.Title = GetDisplayNameFromResourceFile(newCriteria.TextId, adfCriteriaElement.Element("ItemTitle").Value);
                        newCriteria.GroupId = adfCriteriaElement.Element("CriteriaGroup").Value;
                        newCriteria.Value = adfCriteriaElement.Element("ItemHexValue").Value;
                        /*Its a very strong naming convention used to provide barcode*/
                        newCriteria.BarcodeString = adfCriteriaElement.Element("Barcode").Value;
                        // Barcode-value-Prefix and Hostmap are optional and default to empty
                        // strings.
                        newCriteria.BarcodeValuePrefix = adfCriteriaElement.Element("Barcode-value-Prefix") != null ? adfCriteriaElement.Element("Barcode-value-Prefix").Value : string.Empty;
                        newCriteria.HostModeMap = adfCriteriaElement.Element("Hostmap") != null ? adfCriteriaElement.Element("Hostmap").Value : string.Empty;                       
                        foreach (KeyValuePair<int, AdfCriteriaGroup> operationGroup in criteriaGroups)
                        {
                            if (operationGroup.Key == Convert.ToInt32(newCriteria.GroupId))
                            {
                                // When a host-mode list was passed, a group 300 item is kept only
                                // if its trimmed Hostmap text is in that list; an empty list keeps
                                // them all. Items naming an undeclared group are dropped.
                                if (operationGroup.Key == 300)
                                {
                                    if (supportedHostModeList.Count == 0)
                                    {
                                        operationGroup.Value.AdfCriteriaItems.Add(newCriteria);
                                    }
                                    else
                                    {
                                        string mapVal = newCriteria.HostModeMap;
                                        if (supportedHostModeList.Contains(mapVal.ToString().Trim()))
                                        {
                                            operationGroup.Value.AdfCriteriaItems.Add(newCriteria);
                                        }
                                    }
                                }
                                else
                                {
                                    operationGroup.Value.AdfCriteriaItems.Add(newCriteria);
                                }
                            }
                        }
                    }
                    adfCriteria.CriteriaGroupList = criteriaGroups;
                }
                // Also logged when no version matched, in which case the library comes back
                // without groups.
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFCriteriaLibrary)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                // Reached when either file is missing; the message names the codec path only.
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFCriteriaLibrary) + Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + "The ADF Version " +
                    AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
                throw new Exception("The ADF Version " + AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
            }
            return adfCriteria;
        }

        /// <summary>
        /// Builds the action library for a version. It reads groups, optional sub-groups and each
        /// ADFActionItem with its options, takes help text from the help file's Action entry
        /// matched by text-id, and sets visibility from the power-user flag. Only the codec file's
        /// existence is checked. Sub-groups are folded in at the end by moving their actions under
        /// a parent action.
        /// </summary>
        private ADFActionLibrary GetADFActionLibrary(string ADFVersion, ADFKeyCodes adfKeyCodes, AdfComboListLibrary adfComboListLibrary, bool showPowerUserActionsForAdf)
        {
            ADFActionLibrary actionLibrary = new ADFActionLibrary();
            string path = ADFCodecDefPath;
            string actionContentFilePath = ADFHelpContentPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                XElement xElementHC = XElement.Load(actionContentFilePath);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => c.Attribute("version").Value == ADFVersion);
                IEnumerable<XElement> adfVersionGroupHC = xElementHC.Elements("ADFHelpType").Where(c => c.Attribute("type").Value == "Action");
                if (adfVersionGroup.Count() > 1 && adfVersionGroupHC.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary)+ Properties.PelveMexRes.Exception + 
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.FileNotExists);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    // The version must have ADFActionGroups and ADFActionList, and the help file
                    // an Action entry with ADFActionList; if one is missing, a call on null
                    // throws.
                    IEnumerable<XElement> actionGroups = adfVersionGroup.First().Element("ADFActionGroups").Elements("ActionGroup");
                    IEnumerable<XElement> adfActionGroup2 = adfVersionGroupHC.First().Element("ADFActionList").Elements("ADFActionItem");
                    // Group ids are the element text, text-id is read as an integer, and name as
                    // text. The query is lazy and runs again for each First call below.
                    var descriptionActionGroups = actionGroups.Select(actionGroupLocal => new
                    {
                        groupID = Convert.ToInt32(actionGroupLocal.Value),
                        textID=(int)actionGroupLocal.Attribute("text-id"),
                        name = (string)actionGroupLocal.Attribute("name").Value
                    });
                    List<List<string>> actionSubGroupList = new List<List<string>>();
                    // Sub-groups are optional: a missing SubGroups element or a bad attribute
                    // throws inside this try, which sets actionSubGroupList to null so the folding
                    // step is skipped. Each entry is stored as strings in the order id, text-id,
                    // name, main-group, index.
                    try
                    {
                        foreach (var actionSubGroup in adfVersionGroup.FirstOrDefault().Element("SubGroups").Elements("ActionSubGroup").Select(actionGroupSubLocal => new
                        {
                            groupID = Convert.ToInt32(actionGroupSubLocal.Value),
                            textID=(int)actionGroupSubLocal.Attribute("text-id"),
                            name = (string)actionGroupSubLocal.Attribute("name").Value,
                            rootGroup = (int)actionGroupSubLocal.Attribute("main-group"),
                            index = (int)actionGroupSubLocal.Attribute("index")
                        }))
                        {
                            List<string> group = new List<string>();
                            group.Add(actionSubGroup.groupID.ToString());
                            group.Add(actionSubGroup.textID.ToString());
                            group.Add(actionSubGroup.name);
                            group.Add(actionSubGroup.rootGroup.ToString());
                            group.Add(actionSubGroup.index.ToString());
                            actionSubGroupList.Add(group);
                        }
                        logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary)+ 
                            Properties.PelveMexRes.LoadADFActionSubGroupsFromXML);
                    }
                    catch (Exception exc)
                    {
                        actionSubGroupList = null;
                        logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary) + Properties.PelveMexRes.Exception + 
                            Properties.PelveMexRes.Colon + exc.Message);
                    }
                    // Parsed lazily, so a missing required element or attribute throws when the
                    // loop below reaches that item. Action codes are hex, and options holds the
                    // child elements of Options unless value-type is NONE.
                    var xDataOfADFAction = adfVersionGroup.First().Element("ADFActionList").Elements("ADFActionItem").Select(actionLocal => new
                    {
                        action= actionLocal.Element("Action").Value,
                        langID = (int)actionLocal.Element("Action").Attribute("text-id"),
                        actionHexValue = Convert.ToInt32((String)actionLocal.Element("ActionHexValue").Value, 16),                        
                        index = (int)actionLocal.Attribute("index"),
                        actionGroup = int.Parse((string)actionLocal.Element("ActionGroup").Value),
                        barcode = actionLocal.Element("Barcode") != null ? actionLocal.Element("Barcode").Value : string.Empty,
                        barcodeWord = actionLocal.Element("Barcode-word") != null ? actionLocal.Element("Barcode-word").Value : string.Empty,
                        barcodeValuePrefix = actionLocal.Element("Barcode-value-Prefix") != null ? actionLocal.Element("Barcode-value-Prefix").Value : string.Empty,
                        barcodeValueSuffix = actionLocal.Element("Barcode-value-Suffix") != null ? actionLocal.Element("Barcode-value-Suffix").Value : string.Empty,
                        isPowerUSerAction = actionLocal.Element("Power-user-action") != null ? actionLocal.Element("Power-user-action").Value : "0",
                        optionsLangID = (int)actionLocal.Element("Options").Attribute("text-id"),
                        lengthSupport = actionLocal.Element("Options").Attribute("length-support") != null ? actionLocal.Element("Options").Attribute("length-support").Value : "BYTE",
                        optionsTitle = actionLocal.Element("Options").Attribute("title").Value,
                        valueType = actionLocal.Element("Options").Attribute("value-type").Value,
                        dataType = actionLocal.Element("Options").Attribute("data-type").Value,
                        options = actionLocal.Elements("Options").Where(op => op.Attribute("value-type").Value.Trim().ToUpper() != "NONE").Elements(),
                    });
                    // a loop across all Action Rules
                    foreach (var action in xDataOfADFAction)
                    {
                         
                        // Action and option titles are localised by their text-ids, falling back
                        // to the XML text.
                        string actionName = GetDisplayNameFromResourceFile(action.langID.ToString(), action.action);
                        string optionTitle = GetDisplayNameFromResourceFile(action.optionsLangID.ToString(), action.optionsTitle);
                        
                        //Now searching the correct node for Help Content
                        XElement matchedActionGroup = null;
                        // Keeps the last help item whose Action text-id equals this action's;
                        // without a match the variable stays null.
                        foreach (XElement actionLocal in adfActionGroup2)
                        {
                            int groupIdLocal2 = (int)actionLocal.Element("Action").Attribute("text-id");
                            if (groupIdLocal2.ToString() == action.langID.ToString())
                            {
                                matchedActionGroup = actionLocal;
                            }
                        }
                        //Create action specific power users settings value
                        bool isPwerUserAction = false;
                        // The power-user text is parsed as an integer, so 0 is false and any other
                        // integer true; an absent element was mapped to 0 above.
                        if(string.IsNullOrEmpty(action.isPowerUSerAction))
                        {
                            isPwerUserAction = false;
                        }
                        else
                        {
                            isPwerUserAction = Convert.ToBoolean(Convert.ToInt32(action.isPowerUSerAction)) ? true : false;
                        }
                        ADFAction ADFActionItem = new ADFAction(action.index, actionName, action.langID, action.barcode,action.actionHexValue, action.valueType, 
                            action.dataType, optionTitle, action.optionsLangID, action.barcodeWord, action.lengthSupport.Split(',').ToList(),action.barcodeValuePrefix, 
                            action.barcodeValueSuffix, isPwerUserAction);
                        
                        //Allocate Action visibility for different cases
                        if (ADFActionItem.IsPowerUserAction)
                        {
                            // Power-user actions are visible only when IsPowerUserSettingsEnabled
                            // was true during InitialiseADF; all other actions are always visible.
                            if (showPowerUserActionsForAdf)
                            {
                                ADFActionItem.IsActionVisible = true;
                            }
                            else
                            {
                                ADFActionItem.IsActionVisible = false;
                            }
                        }
                        else
                        {
                            ADFActionItem.IsActionVisible = true;
                        }

                        //Setting Help Content
                        if (matchedActionGroup.Element("HelpDialogHeading") != null)
                        {
                            // A help heading marks the action as having help content; its
                            // description and optional table are read the same way as for criteria
                            // groups.
                            ADFActionItem.HasHelpContent = true;
                            ADFActionItem.HelpDialogHeading = GetDisplayNameFromResourceFile(matchedActionGroup.Element("HelpDialogHeading").Attribute("text-id").Value, matchedActionGroup.Element("HelpDialogHeading").Value);
                            ADFActionItem.HelpDialogDescription = GetDisplayNameFromResourceFile(matchedActionGroup.Element("HelpDialogDesc").Attribute("text-id").Value, matchedActionGroup.Element("HelpDialogDesc").Value);
                            if (matchedActionGroup.Element("HelpDialogTable") != null)
                            {
                                IEnumerable<XElement> dialogTables = matchedActionGroup.Element("HelpDialogTable").Elements();
                                int cntrTemp = 0;
                                List<List<string>> tableContents = new List<List<string>>();
                                foreach (XElement dialogTable in dialogTables)
                                {
                                    IEnumerable<XElement> helpContents = dialogTable.Elements("Content");
                                    List<string> tableRowContent = new List<string>();
                                    foreach (var dialogTableContent in helpContents)
                                    {
                                        if (dialogTableContent.Attribute("text-id") != null)
                                        {
                                            string key = dialogTableContent.Attribute("text-id").Value;
                                            tableRowContent.Add(GetDisplayNameFromResourceFile(key, dialogTableContent.Value));
                                        }
                                        else
                                        {
                                            tableRowContent.Add(dialogTableContent.Value);
                                        }
                                    }
                                    tableContents.Add(tableRowContent);
                                    cntrTemp++;
                                }
                                ADFActionItem.HelpDialogTableContent = tableContents;
                                ADFActionItem.HasHelpTableContent = true;
                            }
                        }
                        //Setting Help Content Action Specific
                        if (matchedActionGroup.Element("ErrorRecoveryDesc") != null)
                        {
                            // Error-recovery text and its table follow the same pattern and are
                            // flagged separately.
                            ADFActionItem.ErrorRecoveryDescription = GetDisplayNameFromResourceFile(matchedActionGroup.Element("ErrorRecoveryDesc").Attribute("text-id").Value, matchedActionGroup.Element("ErrorRecoveryDesc").Value);
                            if (matchedActionGroup.Element("ErrorRecoveryTable") != null)
                            {
                                IEnumerable<XElement> dialogTables = matchedActionGroup.Element("ErrorRecoveryTable").Elements();
                                int cntrTemp = 0;
                                List<List<string>> tableContents = new List<List<string>>();
                                foreach (XElement dialogTable in dialogTables)
                                {
                                    IEnumerable<XElement> helpContents = dialogTable.Elements("Content");
                                    List<string> tableRowContent = new List<string>();
                                    foreach (var dialogTableContent in helpContents)
                                    {
                                        if (dialogTableContent.Attribute("text-id") != null)
                                        {
                                            string key = dialogTableContent.Attribute("text-id").Value;
                                            tableRowContent.Add(GetDisplayNameFromResourceFile(key, dialogTableContent.Value));
                                        }
                                        else
                                        {
                                            tableRowContent.Add(dialogTableContent.Value);
                                        }
                                    }
                                    tableContents.Add(tableRowContent);
                                    cntrTemp++;
                                }
                                ADFActionItem.ErrorRecoveryTableContent = tableContents;
                                ADFActionItem.HasErrorTableContent = true;
                            }
                            ADFActionItem.HasErrorContent = true;
                        }


                        // Options are parsed by data-type, and Single throws when a required
                        // option child is missing or repeated. Numeric options are hex; for
                        // example, a min of 0A gives 10.
                        if (action.options.Any())
                        {
                            string dataType = action.dataType.Trim().ToUpper();
                            if (dataType == "RANGE" || dataType == "RANGE-PAIR")
                                    
                            {

                                ADFActionItem.Min = Convert.ToInt32(action.options.Single(c => c.Name == "min").Value, 16);
                                ADFActionItem.Max = Convert.ToInt32(action.options.Single(c => c.Name == "max").Value, 16);
                                ADFActionItem.Stepper = Convert.ToInt32(action.options.Single(c => c.Name == "stepper").Value, 16);
                                ADFActionItem.Measurement = action.options.Single(c => c.Name == "measurement").Value;

                                if (ADFActionItem.SupportedLengths.Contains("WORD"))
                                {
                                    // Word limits are read only when WORD is a supported length;
                                    // GetADFRules uses them for four-digit parameters.
                                    ADFActionItem.MinWord = Convert.ToInt32(action.options.Single(c => c.Name == "min-word").Value, 16);
                                    ADFActionItem.MaxWord = Convert.ToInt32(action.options.Single(c => c.Name == "max-word").Value, 16);
                                }
                            }
                            else if(dataType == "COMBO-LIST" || dataType == "COMBO-PAIR" || dataType== "COMBO-LIST-CHARSET" || dataType == "COMBO-PAIR-CHARSET")
                            {
                                // A comma list of decimal combo-group ids fills
                                // ComboListCollection. The first two ids each give one list; each
                                // later id is appended to the second list, after which the two
                                // lists swap places. Example 5,6,7: after 5 and 6 the lists are
                                // [5] and [6]; then 7 makes the second list 6+7, and the swap
                                // leaves 6+7 first and 5 second.
                                string comboListGroups = action.options.Single(c => c.Name == "combolist-group").Value;
                                List<string> groups = new List<string>();
                                if (comboListGroups != null && comboListGroups.Contains(","))
                                {
                                    var comboListItemValues = comboListGroups.Split(',').ToList();
                                    ADFActionItem.ComboListCollection.Clear();
                                    ADFActionItem.ComboListCollection = new List<List<AdfComboListItem>>();
                                    int comboGroupId = 0;
                                    int cntrx = 0;
                                    foreach (string item in comboListItemValues)
                                    {
                                        if (cntrx <= 1)
                                        {
                                            comboGroupId = Convert.ToInt32(item);
                                            ADFActionItem.ComboListCollection.Add(adfComboListLibrary.ComboListGroupCollection[Convert.ToInt32(comboGroupId)].AdfComboListItems.ToList());
                                        }
                                        else
                                        {
                                            comboGroupId = Convert.ToInt32(item);
                                            ADFActionItem.ComboListCollection[1].AddRange(adfComboListLibrary.ComboListGroupCollection[Convert.ToInt32(comboGroupId)].AdfComboListItems.ToList());
                                            List<AdfComboListItem> temp = new List<AdfComboListItem>();
                                            temp = ADFActionItem.ComboListCollection[1].ToList();
                                            ADFActionItem.ComboListCollection[1] = ADFActionItem.ComboListCollection[0].ToList();
                                            ADFActionItem.ComboListCollection[0] = temp;
                                        }
                                        cntrx++;
                                    }
                                }
                                else
                                {                                    
                                    ADFActionItem.ComboList.Clear();
                                    ADFActionItem.ComboList = new List<AdfComboListItem>();
                                    // A single group is parsed as hex, printed with X and parsed
                                    // as decimal, which yields a key with the same digits as
                                    // written. Example: 12 parses to 18, prints as 12 and is used
                                    // as key 12.
                                    int groupId = Convert.ToInt32(action.options.Single(c => c.Name == "combolist-group").Value, 16);
                                    int hex = Convert.ToInt32(groupId.ToString("X")); //No need to check if convertion is correct - above logic ensures correct conversion
                                    ADFActionItem.ComboList = adfComboListLibrary.ComboListGroupCollection[hex].AdfComboListItems.ToList();
                                }
                            }
                            else if( dataType == "COMBO-RANGE" || dataType == "COMBO-RANGE-CHARSET")
                            {
                                // Several comma-separated groups are joined into one ComboList; a
                                // single group uses the same digit-preserving conversion as above.
                                // Stepper scales the second field in GetADFRules and GetADFBuffer.
                                string comboListGroups = action.options.Single(c => c.Name == "combolist-group").Value;
                                int comboGroupId = 0;
                                /*The range combo is smilar to ALD Bin low and high; i e; we have 2 combo's and a range*/
                                if (comboListGroups != null && comboListGroups.Contains(","))
                                {
                                    List<string> comboListItemValues = comboListGroups.Split(',').ToList();
                                    ADFActionItem.ComboList.Clear();
                                    ADFActionItem.ComboList = new List<AdfComboListItem>();
                                    
                                    foreach (string item in comboListItemValues)
                                    {
                                        comboGroupId = Convert.ToInt32(item);
                                        ADFActionItem.ComboList.AddRange(adfComboListLibrary.ComboListGroupCollection[Convert.ToInt32(comboGroupId)].AdfComboListItems.ToList());
                                    }
                                }
                                else
                                {
                                    int groupId = Convert.ToInt32(action.options.Single(c => c.Name == "combolist-group").Value, 16);
                                    int hex = Convert.ToInt32(groupId.ToString("X")); //No need to check if convertion is correct - above logic ensures correct conversion
                                    ADFActionItem.ComboList = adfComboListLibrary.ComboListGroupCollection[hex].AdfComboListItems.ToList();
                                }
                                ADFActionItem.Min = Convert.ToInt32(action.options.Single(c => c.Name == "min").Value, 16);
                                ADFActionItem.Max = Convert.ToInt32(action.options.Single(c => c.Name == "max").Value, 16);
                                ADFActionItem.Stepper = Convert.ToInt32(action.options.Single(c => c.Name == "stepper").Value, 16);
                                ADFActionItem.Measurement = action.options.Single(c => c.Name == "measurement").Value;
                            }
                            else if (dataType == "COMBO-KEYCODE-PAIR")
                            {
                                // Key-code groups are hex ids, each added under its group's ID;
                                // combo groups are decimal ids, one list per id, in the order
                                // given.
                                string keycodeGroups = action.options.Single(c => c.Name == "keycode-group").Value;
                                List<string> keycodeGroupValues = new List<string>();
                                if (keycodeGroups != null && keycodeGroups.Contains(","))
                                {
                                    keycodeGroupValues = keycodeGroups.Split(',').ToList();
                                }
                                else
                                {
                                    keycodeGroupValues.Add(keycodeGroups);
                                }
                                foreach (var item in keycodeGroupValues)
                                {
                                    int groupId = Convert.ToInt32(item, 16);
                                    ADFActionItem.KeyCodeListCollection.Add(adfKeyCodes.KeyCodeGroups[groupId].ID, adfKeyCodes.KeyCodeGroups[groupId]);
                                }

                                string comboListGroups = action.options.Single(c => c.Name == "combolist-group").Value;
                                List<string> comboListGroupValues = new List<string>();
                                if (comboListGroups != null && comboListGroups.Contains(","))
                                {
                                    comboListGroupValues = comboListGroups.Split(',').ToList();
                                }
                                else
                                {
                                    comboListGroupValues.Add(comboListGroups);
                                }
                                foreach (var item in comboListGroupValues)
                                {
                                    int groupId = Convert.ToInt32(item);
                                    ADFActionItem.ComboListCollection.Add(adfComboListLibrary.ComboListGroupCollection[Convert.ToInt32(groupId)].AdfComboListItems);
                                }
                            }                            
                            else if (dataType == "KEYCODE" )
                            {
                                // KEYCODE actions take the key codes of one hex-numbered group,
                                // and GetADFRules checks parameter values against them.
                                int groupId = Convert.ToInt32(action.options.Single(c => c.Name == "keycode-group").Value, 16);
                                ADFActionItem.KeyCodeList = adfKeyCodes.KeyCodeGroups[groupId].KeyCodes;
                            }
                            else if (dataType == "CHAR" || dataType == "STRING" || dataType == "STRING-PAIR")
                            {
                                
                                // CHAR and STRING types take their validation text; when WORD is
                                // supported, the byte and word maximum lengths are read as
                                // decimal.
                                ADFActionItem.Validation = action.options.Single(c => c.Name == "validation").Value;
                                //Both parameters will be valid for ADF 2.0 only
                                if (ADFActionItem.SupportedLengths.Contains("WORD"))
                                {
                                    ADFActionItem.MaxStringLengthByteFormat = action.options.Single(c => c.Name == "maxlength-byteformat") != null ? Convert.ToInt32(action.options.Single(c => c.Name == "maxlength-byteformat").Value) : 10;
                                    ADFActionItem.MaxStringLengthWordFormat = action.options.Single(c => c.Name == "maxlength-wordformat") != null ? Convert.ToInt32(action.options.Single(c => c.Name == "maxlength-wordformat").Value) : 30;
                                }                                
                            }
                            else
                            {
                                // CONST gets a single value with an empty caption, and ENUM one
                                // value per option element with a localised caption. Values are
                                // hex and must be unique, because they key the dictionary.
                                Dictionary<int, ADFActionValue> actionValues = new Dictionary<int, ADFActionValue>();
                                if (dataType == "CONST")
                                {
                                    int value = Convert.ToInt32(action.options.Single(c => c.Name == "value").Value, 16);
                                    actionValues.Add(value, new ADFActionValue(value, ""));
                                }
                                else if (dataType == "ENUM")
                                {
                                    foreach (var option in action.options.Where(c => c.Name == "option"))
                                    {
                                        string caption = GetDisplayNameFromResourceFile(option.Attribute("text-id").Value, option.Attribute("caption").Value);
                                        actionValues.Add(Convert.ToInt32(option.Value, 16), new ADFActionValue(Convert.ToInt32(option.Value, 16), caption, (int)option.Attribute("text-id")));
                                    }
                                }
                                ADFActionItem.ActionValues = actionValues;
                            }
                        }
                        // Each action's group must be declared in ADFActionGroups, otherwise First
                        // throws. The action is added with the group's localised name.
                        var matchedActionGroup_inner = descriptionActionGroups.First(c => c.groupID == action.actionGroup);
                        string groupDesc = GetDisplayNameFromResourceFile(matchedActionGroup_inner.textID.ToString(), matchedActionGroup_inner.name);
                        actionLibrary.AddADFAction(ADFActionItem, action.actionGroup, groupDesc, matchedActionGroup_inner.textID);
                    }
                    // Each sub-group's actions are moved under the action at position index of its
                    // main group, and the sub-group is removed from the top level. ToList captures
                    // the sub-group before Remove deletes it.
                    if (actionSubGroupList != null)
                    {
                        foreach (List<string> grp in actionSubGroupList)
                        {
                            List<KeyValuePair<int, ADFActionGroup>> subGroup = actionLibrary.ActionGroups.Where(x => x.Key == Convert.ToInt32(grp[0])).ToList();
                            actionLibrary.ActionGroups.Remove(Convert.ToInt32(grp[0]));
                            actionLibrary.ActionGroups[Convert.ToInt32(grp[3])].ADFActions[Convert.ToInt32(grp[4])].ChildADFAction.AddRange(subGroup[0].Value.ADFActions);
                        }

                    }
                }
                else
                {
                    // An unknown version throws; a missing codec file is reported below with its
                    // path.
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary) + "The ADF Version " + 
                        ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception("The ADF Version " + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFActionLibrary)+ 
                    Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception(Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
            }

            return actionLibrary;
        }

        //Get Barcode List for different Code Types
        private List<ADFBarcode> GetBarcodeList(string ADFVersion)
        {
            // Reads the version's barcodes: ADFValue is hex, index and text-id are integers, and
            // each name is localised. A missing file, an unknown version or a duplicated version
            // throws.
            List<ADFBarcode> adfBarcodeList = new List<ADFBarcode>();
            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                // Casting an absent attribute to string gives null, so a version element without
                // the attribute never matches instead of throwing.
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => (string)c.Attribute("version") == ADFVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBarcodeList)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    // A barcode missing CodeType, ADFValue or Barcode makes the lazy query throw
                    // during the loop.
                    var xData=adfVersionGroup.First().Element("ADFBarcodeList").Elements("ADFBarcode").Select(c => new
                    {
                        index = (int)c.Attribute("index"),
                        codeType = (string)c.Element("CodeType").Value,
                        textID = (int)c.Element("CodeType").Attribute("text-id"),
                        name = (string)c.Element("CodeType").Attribute("name").Value,
                        value = Convert.ToInt32((string)c.Element("ADFValue").Value, 16),
                        barcode = c.Element("Barcode").Value
                    });
                    String barcodeDesc = "";
                    foreach (var barcode in xData)
                    {
                        barcodeDesc = GetDisplayNameFromResourceFile(barcode.textID.ToString(), barcode.name);
                        adfBarcodeList.Add(new ADFBarcode(barcode.codeType, barcodeDesc, barcode.textID, barcode.value, barcode.index, barcode.barcode));
                    }
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBarcodeList)+ Properties.PelveMexRes.Exception + 
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBarcodeList)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBarcodeList)+ Properties.PelveMexRes.Exception + 
                    Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception(Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
            }

            return adfBarcodeList;
        }

        //Get Combo List for different Code Types
        private AdfComboListLibrary GetAdfComboListLibrary(string AdfVersion)
        {
            // Builds combo-list groups keyed by the decimal id in each ComboListGroup's text, then
            // puts each ComboListItem into the group whose id equals its action-hex-value
            // attribute read as decimal. Item Value stays a string, which its users parse as hex.
            // A version without ADFComboListGroups returns the library as constructed.
            AdfComboListLibrary adfCriteria = new AdfComboListLibrary();
            Dictionary<int, AdfComboListGroup> comboListCollection = new Dictionary<int, AdfComboListGroup>();

            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => c.Attribute("version").Value == AdfVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfComboListLibrary) + Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + AdfVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    if(adfVersionGroup.First().Element("ADFComboListGroups") == null)
                    {
                        return adfCriteria;
                    }
                    IEnumerable<XElement> adfComboGroup = adfVersionGroup.First().Element("ADFComboListGroups").Elements("ComboListGroup");
                    foreach (XElement comboGroup in adfComboGroup)
                    {
                        AdfComboListGroup newComboGroup = new AdfComboListGroup();
                        newComboGroup.TextId = comboGroup.Attribute("text-id").Value;
                        newComboGroup.Name = GetDisplayNameFromResourceFile(comboGroup.Attribute("text-id").Value, comboGroup.Attribute("name").Value);
                        newComboGroup.GroupId = comboGroup.Value.Trim();
                        comboListCollection.Add(Convert.ToInt32(newComboGroup.GroupId), newComboGroup);
                    }
                    IEnumerable<XElement> adfCombo = adfVersionGroup.First().Element("ComboList").Elements("ComboListItem");
                    foreach (var comboElement in adfCombo)
                    {
                        AdfComboListItem newCombo = new AdfComboListItem();
                        newCombo.TextId = comboElement.Element("Name").Attribute("text-id").Value;
                        newCombo.Index = comboElement.Element("ComboListItemIndex").Value;
                        newCombo.Name = GetDisplayNameFromResourceFile(newCombo.TextId, (String)comboElement.Element("Name").Value);
                        newCombo.GroupId = comboElement.Attribute("action-hex-value").Value;
                        newCombo.Value = comboElement.Element("ADFValue").Value;
                        newCombo.DescriptionTextId = comboElement.Element("Description").Attribute("text-id").Value;
                        newCombo.Description = GetDisplayNameFromResourceFile(newCombo.DescriptionTextId, (string)comboElement.Element("Description").Value);
                        foreach (KeyValuePair<int, AdfComboListGroup> operationGroup in comboListCollection)
                        {
                            if (operationGroup.Key == Convert.ToInt32(newCombo.GroupId))
                            {
                                operationGroup.Value.AdfComboListItems.Add(newCombo);
                            }
                        }
                    }
                    adfCriteria.ComboListGroupCollection = comboListCollection;
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfComboListLibrary)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name,Properties.PelveMexRes.GetAdfComboListLibrary)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + "The ADF Version " + 
                    AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                throw new Exception("The ADF Version " + AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
            }
            return adfCriteria;
        }
        //Get KeycodeList for different Code Types
        private ADFKeyCodes GetADFKeyCodes(string ADFVersion)
        {
            // Builds key-code groups keyed by the hex id in the element text, then adds each
            // KeyCode, keyed by its hex ADFValue, to the group named by its action-hex-value
            // attribute read as hex. A key code naming an undeclared group makes the lookup throw.
            ADFKeyCodes keyCodes = new ADFKeyCodes();
            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => c.Attribute("version").Value == ADFVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFKeyCodes) + Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    // Key-code group ids are hex in the element text, while text-id is a decimal
                    // integer.
                    var xDataKeyCodeGroup = adfVersionGroup.First().Element("ADFKeyCodeGroups").Elements("KeyCodeGroup").Select(c => new
                    {
                        groupID = Convert.ToInt32((string)c.Value, 16),
                        textID=(int)c.Attribute("text-id"),                        
                        name=(string)c.Attribute("name").Value
                    });
                    foreach (var keyCodeGroup in xDataKeyCodeGroup)
                    {
                        string keyCodeGroupDesc = "";
                        keyCodeGroupDesc = GetDisplayNameFromResourceFile(keyCodeGroup.textID.ToString(), keyCodeGroup.name);
                        keyCodes.AddKeyCodeGroup(keyCodeGroup.groupID, keyCodeGroupDesc,keyCodeGroup.textID);
                    }
                    // KeyCodeID is an integer element, while ADFValue and action-hex-value are
                    // hex.
                    var xDataKeyCodeList = adfVersionGroup.First().Element("KeyCodeList").Elements("KeyCode").Select(c => new
                    {
                        name = (string)c.Element("Name").Value,
                        langID = (int)c.Element("Name").Attribute("text-id"),
                        value = Convert.ToInt32(c.Element("ADFValue").Value, 16),
                        id = (int)c.Element("KeyCodeID"),
                        groupID = Convert.ToInt32((String)c.Attribute("action-hex-value").Value, 16),
                        desc = (string)c.Element("Description").Value,
                        desc_LangID=(int)c.Element("Description").Attribute("text-id")
                    });
                    string hotKeyName="";
                    string hotKeyDesc="";
                    foreach (var keyCode in xDataKeyCodeList)
                    {
                        hotKeyName = GetDisplayNameFromResourceFile(keyCode.langID.ToString(), keyCode.name);
                        hotKeyDesc = GetDisplayNameFromResourceFile(keyCode.desc_LangID.ToString(), keyCode.desc);
                        keyCodes.KeyCodeGroups[keyCode.groupID].AddKeyCode(keyCode.value, new ADFKeyCode(hotKeyName, keyCode.langID, keyCode.value, keyCode.id, hotKeyDesc, keyCode.desc_LangID));
                    }
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFKeyCodes)+ Properties.PelveMexRes.Exception + 
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFKeyCodes)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetADFKeyCodes)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception( Properties.PelveMexRes.The+ path + Properties.PelveMexRes.WasNotFound);
            }

            return keyCodes;
        }
        //Get SimpleRules for different Code Types
        private string GetSimpleRule(string ADFVersion, string RuleTag)
        {
            // Returns the raw text of SimpleRules/RuleTag for the version; a missing element makes
            // .Value throw, and an unknown version throws.
            string rule = string.Empty;
            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => (string)c.Attribute("version") == ADFVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetSimpleRule)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    rule = adfVersionGroup.First().Element("SimpleRules").Element(RuleTag).Value;
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetSimpleRule)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetSimpleRule)+ Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetSimpleRule)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception(Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
            }
            return rule;
        }
        //Get ADF Spec different values
        private int GetCriteriaUpperLimit(string ADFVersion,string key)
        {
            // Reads miscellaneous/key for the version as a decimal integer; InitialiseADF reads
            // three limits this way.
            int criteriaBarcodeMaxLength = 0;
            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => (string)c.Attribute("version") == ADFVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetCriteriaUpperLimit)+Properties.PelveMexRes.TheAdfVersion + ADFVersion+Properties.PelveMexRes.HasDuplicateEntriesI_Message+path+Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    criteriaBarcodeMaxLength = Convert.ToInt32(adfVersionGroup.First().Element("miscellaneous").Element(key).Value);
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetCriteriaUpperLimit) + Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + ADFVersion + 
                        Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + ADFVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetCriteriaUpperLimit) + path + Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetCriteriaUpperLimit)+ Properties.PelveMexRes.Exception+ Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception( Properties.PelveMexRes.The+ path + Properties.PelveMexRes.WasNotFound);
            }
            return criteriaBarcodeMaxLength;
        }
        
        //Get Preamble
        private AdfPreambles GetAdfPreambles(string AdfVersion,string GroupTag)
        {        
            // Reads six preamble strings from the GroupTag element, which GetADFBuffer writes in a
            // fixed order around the criteria count and settings. A version without the element
            // gets an empty AdfPreambles; once the element exists, each child must exist too.
            AdfPreambles adfPreambles = new AdfPreambles();
            string path = ADFCodecDefPath;
            if (File.Exists(path))
            {
                //Load the file here
                XElement xElement = XElement.Load(path);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => (string)c.Attribute("version") == AdfVersion);
                if (adfVersionGroup.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfPreambles)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + AdfVersion + 
                        Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any())
                {
                    if (adfVersionGroup.First().Element(GroupTag) == null)
                    {
                        return adfPreambles;
                    }
                    adfPreambles.PreambleStart = adfVersionGroup.First().Element(GroupTag).Element("PreambleStart").Value;
                    adfPreambles.PreambleAdfVersion = adfVersionGroup.First().Element(GroupTag).Element("AdfVersionNotation").Value;
                    adfPreambles.CriteriaBlock = adfVersionGroup.First().Element(GroupTag).Element("CriteriaBlock").Value;
                    adfPreambles.CriteriaBlockValue = adfVersionGroup.First().Element(GroupTag).Element("CriteriaBlockValue").Value;
                    adfPreambles.PreambleByteLength = adfVersionGroup.First().Element(GroupTag).Element("PremableByteLength").Value;
                    adfPreambles.PreambleEnd = adfVersionGroup.First().Element(GroupTag).Element("PreambleEnd").Value;
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfPreambles)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + AdfVersion + 
                        Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + path + Properties.PelveMexRes.AdfDefinitionFile);
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfPreambles)+ path+Properties.PelveMexRes.FileExists);
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdfPreambles)+ Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
                throw new Exception(Properties.PelveMexRes.The + path + Properties.PelveMexRes.WasNotFound);
            }
            return adfPreambles;
        }
        private AdfAdvancedSettingsLibrary GetAdvancedSettingsLibrary(string AdfVersion, AdfComboListLibrary comboListLibrary)
        {
            // Groups come from the help file's GeneralSettingsGroups entry, not the codec file,
            // while items come from the codec file's AdvancedSettings and join the group named by
            // their AdvancedSettingsGroup. Both files and both entries must exist. Groups 100 and
            // 300 are the ones GetAdfGeneralSettingsFromBuffer and the encoders read.
            AdfAdvancedSettingsLibrary adfCriteria = new AdfAdvancedSettingsLibrary();
            Dictionary<int, AdfAdvancedSettingsGroup> generalSettingsGroups = new Dictionary<int, AdfAdvancedSettingsGroup>();

            string ADFCodecDefFilePath = this.ADFCodecDefPath;
            string ADFHelpContentFilePath = this.ADFHelpContentPath;
            if (File.Exists(ADFCodecDefFilePath) && File.Exists(ADFHelpContentFilePath))
            {
                //Load the file here
                XElement xElement = XElement.Load(ADFCodecDefFilePath);
                XElement xElementHC = XElement.Load(ADFHelpContentFilePath);
                IEnumerable<XElement> adfVersionGroup = xElement.Elements("ADFVersion").Where(c => (string)c.Attribute("version") == AdfVersion);
                IEnumerable<XElement> adfVersionGroupHC = xElementHC.Elements("ADFHelpType").Where(c => c.Attribute("type").Value == "GeneralSettingsGroups");
                if (adfVersionGroup.Count() > 1 && adfVersionGroupHC.Count() > 1)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdvancedSettingsLibrary)+Properties.PelveMexRes.Exception+
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion+AdfVersion+ Properties.PelveMexRes.HasDuplicateEntriesI_Message+ADFCodecDefFilePath+Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.HasDuplicateEntriesI_Message + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
                }
                else if (adfVersionGroup.Any() && adfVersionGroupHC.Any())
                {
                    if(adfVersionGroup.First().Element("ADFAdvancedSettingsGroups") == null)
                    {
                        return adfCriteria;
                    }
                    // Because groups are created from the help file, a group missing there
                    // receives no items even if the codec file names it.
                    IEnumerable<XElement> adfGroupsHC = adfVersionGroupHC.First().Element("ADFAdvancedSettingsGroups").Elements("AdvancedSettingsGroup");                
                    //For Help content
                    foreach (var asGroup in adfGroupsHC)
                    {
                        AdfAdvancedSettingsGroup newGroup = new AdfAdvancedSettingsGroup();
                        newGroup.TextId = asGroup.Attribute("text-id").Value;
                        newGroup.HelpDialogHeadingTextId = asGroup.Element("HelpDialogHeading") != null ? asGroup.Element("HelpDialogHeading").Attribute("text-id").Value : string.Empty;
                        newGroup.HelpDialogDescriptionTextId = asGroup.Element("HelpDialogDesc") != null ? asGroup.Element("HelpDialogDesc").Attribute("text-id").Value : string.Empty;
                        newGroup.Name = GetDisplayNameFromResourceFile(asGroup.Attribute("text-id").Value, asGroup.Attribute("name").Value);
                        newGroup.GroupId = asGroup.Attribute("id").Value;
                        newGroup.HelpDialogHeading = asGroup.Element("HelpDialogHeading")!= null ? GetDisplayNameFromResourceFile(newGroup.HelpDialogHeadingTextId, asGroup.Element("HelpDialogHeading").Value) : string.Empty;
                        newGroup.HelpDialogDescription = asGroup.Element("HelpDialogDesc") != null ? GetDisplayNameFromResourceFile(newGroup.HelpDialogDescriptionTextId, asGroup.Element("HelpDialogDesc").Value) : string.Empty;

                        generalSettingsGroups.Add(Convert.ToInt32(newGroup.GroupId), newGroup);
                    }
                    // Each item needs ItemHexValue, DataType, Barcode, AdvancedSettingsGroup,
                    // ItemTitle and the index, text-id and length-support attributes.
                    IEnumerable<XElement> adfcomboList1 = adfVersionGroup.First().Element("AdvancedSettings").Elements("AdvancedSettingsItem");
                    foreach (var adfAS in adfcomboList1)
                    {
                        AdfAdvancedSettings newAS = new AdfAdvancedSettings();
                        newAS.Index = adfAS.Attribute("index").Value;
                        newAS.TextId = adfAS.Attribute("text-id").Value;
                        newAS.Value = adfAS.Element("ItemHexValue").Value;
                        newAS.DataType = adfAS.Element("DataType").Value;
                        newAS.BarcodeString = adfAS.Element("Barcode").Value;
                        newAS.GroupId = adfAS.Element("AdvancedSettingsGroup").Value;
                        newAS.SupportedLengths = adfAS.Attribute("length-support").Value.Split(',').ToList();                        
                        newAS.Title = GetDisplayNameFromResourceFile(newAS.TextId, adfAS.Element("ItemTitle").Value);
                        // Options are optional per item; their help texts come from the help item
                        // with the same text-id, with the last match winning.
                        if (adfAS.Element("Options") != null)
                        {
                            XElement matchedGeneralSetting = null;
                            foreach (XElement settingsHC in adfVersionGroupHC.First().Element("AdvancedSettings").Elements("AdvancedSettingsItem"))
                            {
                                if (settingsHC.Attribute("text-id").Value == newAS.TextId)
                                {
                                    matchedGeneralSetting = settingsHC;
                                }
                            }
                            newAS.OptionTitleTextId = adfAS.Element("Options").Attribute("text-id") != null ? adfAS.Element("Options").Attribute("text-id").Value : string.Empty;
                            newAS.OptionsName = adfAS.Element("Options").Attribute("title") != null ? adfAS.Element("Options").Attribute("title").Value : string.Empty;
                            if (matchedGeneralSetting != null)
                            {
                                if (matchedGeneralSetting.Element("Options").Element("HelpDialogHeading") != null)
                                {
                                    newAS.OptionsHelpDialogHeadingTextId = matchedGeneralSetting.Element("Options").Element("HelpDialogHeading").Attribute("text-id") != null ? matchedGeneralSetting.Element("Options").Element("HelpDialogHeading").Attribute("text-id").Value : string.Empty; 
                                    newAS.OptionsHelpDialogDescriptionTextId = matchedGeneralSetting.Element("Options").Element("HelpDialogDesc").Attribute("text-id") != null ? matchedGeneralSetting.Element("Options").Element("HelpDialogDesc").Attribute("text-id").Value : string.Empty;
                                    newAS.OptionsHelpDialogHeading = matchedGeneralSetting.Element("Options").Element("HelpDialogHeading") != null ? GetDisplayNameFromResourceFile(newAS.OptionsHelpDialogHeadingTextId, matchedGeneralSetting.Element("Options").Element("HelpDialogHeading").Value) : string.Empty;
                                    newAS.OptionsHelpDialogDescription = matchedGeneralSetting.Element("Options").Element("HelpDialogDesc") != null ? GetDisplayNameFromResourceFile(newAS.OptionsHelpDialogDescriptionTextId, matchedGeneralSetting.Element("Options").Element("HelpDialogDesc").Value) : string.Empty;
                                }
                            }

                            // The Options value, barcode-value, data-type and value-type default
                            // to empty strings. The OptionsValue of the first group 100 item is
                            // the default that EncodeAdfFailureRecovery leaves out.
                            newAS.OptionsValue = adfAS.Element("Options").Element("value") != null ? adfAS.Element("Options").Element("value").Value : string.Empty;
                            newAS.OptionsBarcode = adfAS.Element("Options").Element("barcode-value") != null ? adfAS.Element("Options").Element("barcode-value").Value : string.Empty;
                            newAS.OptionsDataType = adfAS.Element("Options").Attribute("data-type") != null ? adfAS.Element("Options").Attribute("data-type").Value : string.Empty;
                            newAS.OptionsValueType = adfAS.Element("Options").Attribute("value-type") != null ? adfAS.Element("Options").Attribute("value-type").Value : string.Empty;
                            // Combo groups here are hex ids converted back into the same digits as
                            // a decimal key, as in GetADFActionLibrary.
                            if (adfAS.Element("Options").Element("combolist-group") != null)
                            {
                                string comboListGroups = adfAS.Element("Options").Element("combolist-group").Value;
                                List<string> comboListValues = new List<string>();
                                if (comboListGroups != null && comboListGroups.Contains(","))
                                {
                                    comboListValues = comboListGroups.Split(',').ToList();
                                }
                                else
                                {
                                    comboListValues.Add(comboListGroups);
                                }
                                int comboGroupId = 0;
                                foreach (string item in comboListValues)
                                {
                                    comboGroupId = Convert.ToInt32(item, 16);
                                    newAS.ComboList.AddRange(comboListLibrary.ComboListGroupCollection[Convert.ToInt32(comboGroupId.ToString("X"))].AdfComboListItems.ToList());
                                }
                            }
                        }

                       foreach (KeyValuePair<int, AdfAdvancedSettingsGroup> operationGroup in generalSettingsGroups)
                        {
                            if (operationGroup.Key == Convert.ToInt32(newAS.GroupId))
                            {
                                operationGroup.Value.AdfAdvancedSettingsItems.Add(newAS);
                            }
                        }
                    }
                    adfCriteria.AdfAdvancedSettingsGroupList = generalSettingsGroups;
                }
                else
                {
                    logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdvancedSettingsLibrary) + Properties.PelveMexRes.Exception+
                        Properties.PelveMexRes.Colon + Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
                    throw new Exception(Properties.PelveMexRes.TheAdfVersion + AdfVersion + Properties.PelveMexRes.IsNotSupportedBy + ADFCodecDefFilePath + Properties.PelveMexRes.AdfDefinitionFile);
                }   
            }
            else
            {
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetAdvancedSettingsLibrary) + Properties.PelveMexRes.Exception + Properties.PelveMexRes.Colon + Properties.PelveMexRes.The + ADFCodecDefFilePath + Properties.PelveMexRes.WasNotFound);
                throw new Exception(Properties.PelveMexRes.The + ADFCodecDefFilePath + Properties.PelveMexRes.WasNotFound);
            }
            return adfCriteria;
        }


        /// <summary>
        /// Writes the character count at width lengthSelection, then each character's Windows-1252
        /// bytes as two hex digits each. Example: AB gives 024142 with X2 and 00024142 with X4.
        /// When an ArgumentOutOfRangeException is caught, each character's code is written instead.
        /// </summary>
        private String GetBSTRinHex(string ASCIIstr, string lengthSelection)
        {
            String strBSTR;
            int lengths = ASCIIstr.Length;
            strBSTR = lengths.ToString(lengthSelection);
            try
            {
                foreach (char c in ASCIIstr)
                {
                    byte[] buf = System.Text.Encoding.GetEncoding(1252).GetBytes(c.ToString());
                    foreach (int val in buf)
                        strBSTR += val.ToString("X2");
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBSTRinHex)+ Properties.PelveMexRes.ConvertAnASCIIStringToaLength_in_hexHex_stringFormat);
            }
            catch (ArgumentOutOfRangeException exc)
            {
                foreach (char c in ASCIIstr)
                {
                    strBSTR += ((int)c).ToString("X2");
                }
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetBSTRinHex)+ Properties.PelveMexRes.Exception+ 
                    Properties.PelveMexRes.Colon + exc.Message);
            }
            return strBSTR;
        }

        /// <summary>
        /// Reverses the text part of GetBSTRinHex: each pair of hex digits becomes one Windows-1252
        /// character. Example: 4142 gives AB. An odd number of digits makes Substring throw on the
        /// last one.
        /// </summary>
        private String GetStringFromHex(string HEXstr)
        {
            String result = "";
            try
            {
                for (int i = 0; i < HEXstr.Length; i += 2)
                {
                    byte temp = byte.Parse(HEXstr.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    foreach (char c1 in System.Text.Encoding.GetEncoding(1252).GetChars(new byte[] { temp }))
                    {
                        result += c1.ToString();
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetStringFromHex)+ Properties.PelveMexRes.ConvertaStringInHEXFormatToASCIIString);
            }
            catch (ArgumentOutOfRangeException exc)
            {
                for (int i = 0; i < HEXstr.Length; i += 2)
                {
                    // The fallback maps each byte to the character with the same code.
                    result += ((char)byte.Parse(HEXstr.Substring(i, 2), System.Globalization.NumberStyles.HexNumber)).ToString();
                }
                logger.Error(GetFunctionName(this.GetType().Name, Properties.PelveMexRes.GetStringFromHex)+ Properties.PelveMexRes.Exception + 
                    Properties.PelveMexRes.Colon + exc.Message);
            }
            return result;
        }


        /// <summary>
        /// Builds the log prefix; for example, ADFRuleMachine and Load give "[ADFRuleMachine.Load]
        /// ", including the trailing space.
        /// </summary>
        public string GetFunctionName(string className, string FuncName)
        {
            return "[" + className + "." + FuncName + "] ";
        }
        #endregion
        #endregion
    }
}

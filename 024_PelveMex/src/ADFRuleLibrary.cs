/*
 * Loads, merges and saves a library of ADF rules kept as XML, exposed as a process-wide singleton.
 * GetADFRuleLibrary reads a library file and turns each library element's adf-buffer text into
 * rules through ADFRuleMachine. It then names those rules, restores their custom rule-set names,
 * and passes the list to GetFullADFRuleLibrary, which merges in a separate default-rules file
 * once. When the loaded file is LibraryPath, the merged list goes back to disk through
 * SaveRuleLibrary and ExportToFile, which split the rules by version into chunks of 100.
 * ImportFromFile joins these steps and sets a flag that stops the next load from merging the
 * default rules again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace PelveMex
{
    /// <summary>
    /// Only the Instance property gives access to the single object, so the two paths, the ADFL
    /// list and both merge flags are shared by every caller in the process.
    /// </summary>
    public class ADFRuleLibrary : IADFRuleLibrary
    {
        #region Local Variables
        /// <summary>
        /// Starts as a resource value and is exposed as LibraryPath. GetADFRuleLibrary has a
        /// parameter with the same name, and inside it only the parameter is used.
        /// </summary>
        private string filePath = PelveMex.Properties.PelveMexRes.AdfRuleLibraryAdf_Message;
        /// <summary>
        /// Path of the default-rules file, exposed as DefaultRuleLibraryPath. GetFullADFRuleLibrary
        /// both reads it and rewrites it.
        /// </summary>
        private string filePathDefaultRules = PelveMex.Properties.PelveMexRes.AdfRuleDefaultLibraryAdf_Message;
        public readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the rules parsed from the library file most recently loaded. GetADFRuleLibrary
        /// replaces it with a new list at the start of every call, so nothing carries over between
        /// loads.
        /// </summary>
        List<MeltaLor.IAdfRule> ADFL;
        private const int MAX_RULE_COUNT = 1024;
        /// <summary>
        /// Set when the default-rules merge is known to have been done. GetFullADFRuleLibrary
        /// reloads it from the file's training-rules-status element unless rulesImported is set.
        /// </summary>
        private bool rulesCopied = false;
        /// <summary>
        /// Set only by a successful ImportFromFile. The next GetFullADFRuleLibrary call treats the
        /// default rules as already merged, then clears this flag, so it skips the merge only once.
        /// </summary>
        private bool rulesImported = false;
        #endregion
        #region Constructor
        /// <summary>
        /// Holder class for the lazy singleton. Its static field is first built when Instance reads
        /// it, and the CLR runs that type initializer once, even under concurrent access.
        /// </summary>
        private class Nested
        {
            //Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
            static Nested()
            {
            }
            /// <summary>
            /// Built through the private constructor, so this object is the only ADFRuleLibrary
            /// that exists.
            /// </summary>
            internal static readonly ADFRuleLibrary instance = new ADFRuleLibrary();
        }
        /// <summary>
        /// Private, so outside code must go through Instance. The constructor sets nothing, and
        /// every field keeps its initializer value.
        /// </summary>
        private ADFRuleLibrary()
        {
                       
        }
        #endregion
        #region Properties

        /// <summary>
        /// Each call returns the same object. The first call triggers the Nested type initializer
        /// that creates it.
        /// </summary>
        public static ADFRuleLibrary Instance
        {
            get
            {
                return Nested.instance;
            }
        }
        /// <summary>
        /// Get or set Library Path
        /// </summary>
        public String LibraryPath
        {
            get
            {
                return filePath;
            }
            // Changing this path also changes which file SaveRuleLibrary writes and which load
            // GetADFRuleLibrary writes back, since that write-back happens only when its argument
            // equals this value.
            set
            {
                filePath = value;
            }
        }
        public String DefaultRuleLibraryPath
        {
            get
            {
                return filePathDefaultRules;
            }
            // GetADFRuleLibrary merges from this file, and GetFullADFRuleLibrary saves the updated
            // training-rules-status to it, whatever path that method was given.
            set
            {
                filePathDefaultRules = value;
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Chooses the path to write to. With overwrite set, an existing file is deleted and the
        /// same path is returned. Without it, an existing file gets a new timestamped name beside
        /// it. A missing file is returned unchanged in both cases.
        /// </summary>
        private string FileExistenceCheck(string fileName, bool overwrite)
        {
            FileInfo theFileExists = new FileInfo(fileName);
            if (theFileExists.Exists && overwrite)
            {
                File.Delete(fileName);
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.FileExistanceCheck) + PelveMex.Properties.PelveMexRes.FileExistAndOverwrite);
                return fileName;
            }
            else
            {
                if (theFileExists.Exists)
                {
                    // Twelve digits: month, day, two-digit year, hour, minute and second. For
                    // example "rules.xml" becomes "rules" plus those twelve digits plus ".xml" in
                    // the same directory.
                    string moddateTime = DateTime.Now.ToString("MMddyyHHmmss");

                    string newFileName = Path.GetFileNameWithoutExtension(fileName) + moddateTime + Path.GetExtension(fileName);
                    logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.FileExistanceCheck) + PelveMex.Properties.PelveMexRes.FileExists);
                    // The directory and the new name are joined with a backslash, not with
                    // Path.Combine.
                    return theFileExists.DirectoryName + "\\" + newFileName;
                }
            }
            return fileName;
        }
        /// <summary>
        /// Turns an object into JSON text with DataContractJsonSerializer, using the object's
        /// runtime type. IsRuleExist uses it to compare two criteria items by value.
        /// </summary>
        public string Serialize(object targetObject)
        {
            string strSerialize;

            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer myModel = new System.Runtime.Serialization.Json.DataContractJsonSerializer(targetObject.GetType());
                using (MemoryStream ms = new MemoryStream())
                {
                    myModel.WriteObject(ms, targetObject);
                    // The serializer writes bytes into the memory stream, and they are decoded
                    // with the system default encoding rather than explicitly as UTF-8.
                    strSerialize = Encoding.Default.GetString(ms.ToArray());
                }
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.Serialize) + PelveMex.Properties.PelveMexRes.SerializesTheADFCriteriaItemsForComparisonIsSuccessful);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.Serialize) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // On any serializer failure the error is logged and null is returned instead of
                // throwing, so callers must expect null.
                return null;
            }
            return strSerialize;
        }
        /// <summary>
        /// Builds a copy name by checking the text after the last occurrence of the Copy resource.
        /// If only digits follow it, the digits and the marker's last character are cut off. If
        /// anything else follows, or the marker is absent or ends the name, Copy1 is appended.
        /// </summary>
        private string SplitCopiedRuleName(string name)
        {
            string uncAppend = PelveMex.Properties.PelveMexRes.Copy;
            int uncIndex = name.LastIndexOf(uncAppend);
            // condition to check if the " - copy" occurs at the end of the passed string         
            if (uncIndex >= 0 && name.Length > uncIndex + uncAppend.Length)
            {
                // Checks every character after the marker: one non-digit sends the name down the
                // append path.
                if (name.ToCharArray(uncIndex + uncAppend.Length, name.Length - (uncIndex + uncAppend.Length)).Any(c => c < '0' || c > '9'))
                {
                    return name + PelveMex.Properties.PelveMexRes.Copy1;
                }
                // - 1 for space
                return name.Substring(0, uncIndex + uncAppend.Length - 1);
            }
            else
            {
                return name + PelveMex.Properties.PelveMexRes.Copy1;               
            }
        }
        /// <summary>
        /// Decides whether an existing rule matches a default rule: same name, same criteria item
        /// by item, same actions in order and, for version 2.0 defaults, the same extra settings.
        /// No mismatch returns early. Each one only clears the flag, and any exception gives false.
        /// </summary>
        protected bool IsRuleExist(MeltaLor.IAdfRule existingRule, MeltaLor.IAdfRule defaultRule)
        {
            bool IsDefaultRuleExist = true;
            try
            {
                // A differing name clears the flag, but the content checks below still run.
                if (!(existingRule.Name.Equals(defaultRule.Name)))
                {
                    IsDefaultRuleExist = false;
                }
                // Criteria are compared only when both rules have the same number of criteria
                // keys. A different count means no match.
                if (existingRule.AdfCriteriaCollection.Count.Equals(defaultRule.AdfCriteriaCollection.Count))
                {
                    foreach (var item in existingRule.AdfCriteriaCollection)
                    {
                        // Default criteria are looked up by the existing rule's key. A key missing
                        // from the default rule throws KeyNotFoundException, which the catch turns
                        // into false.
                        var DefaultcCriteriaItems = defaultRule.AdfCriteriaCollection.Count > 0 ?
                            defaultRule.AdfCriteriaCollection[item.Key] :
                            new List<object>();
                        var ExistingCriteriaItems = item.Value;
                        int colclass = 0;
                        // Each key holds a list of lists, paired by position. For example, the
                        // item at [1][2] in the existing rule is compared with [1][2] in the
                        // default rule. A shorter default list throws an index exception and gives
                        // false.
                        foreach (List<object> items in ExistingCriteriaItems)
                        {
                            int col = 0;
                            foreach (var criterion in items)
                            {
                                if (criterion is MeltaLor.ADFBarcode)
                                {
                                    var barCodeExisting = criterion as MeltaLor.ADFBarcode;
                                    // Barcodes are compared only by Name, and the cast assumes the
                                    // default item at the same position is also a barcode.
                                    var barCodeDefault = (DefaultcCriteriaItems[colclass] as List<object>)[col] as MeltaLor.ADFBarcode;
                                    if (!barCodeExisting.Name.Equals(barCodeDefault.Name))
                                    {
                                        IsDefaultRuleExist = false;
                                    }
                                }
                                else
                                {
                                    var criteriaItem = criterion as MeltaLor.AdfCriteriaItem;
                                    // A criterion with an empty GroupId is skipped only when the
                                    // rule has exactly one criteria key. col is not advanced on
                                    // this path, so the default items that follow are compared one
                                    // position earlier.
                                    if (criteriaItem.GroupId.Equals(string.Empty)&& existingRule.AdfCriteriaCollection.Count==1)
                                    {
                                        continue;
                                    }
                                    // All other criteria are compared as JSON text. If Serialize
                                    // returns null for the existing item, Equals throws and the
                                    // catch gives false.
                                    string existingJson = Serialize(criteriaItem);
                                    string defaultJson = Serialize((DefaultcCriteriaItems[colclass] as List<object>)[col]);
                                    if (!(existingJson.Equals(defaultJson)))
                                    {
                                        IsDefaultRuleExist = false;
                                    }
                                }
                                col++;
                            }
                            colclass++;
                        }
                    }
                }
                else
                {
                    IsDefaultRuleExist = false;
                }

                int act = 0;
                // Actions must match in count, and then in ADFValue at each position. The first
                // difference ends this loop.
                if (defaultRule.ADFActions.Count.Equals(existingRule.ADFActions.Count))
                {
                    foreach (var adfactions in defaultRule.ADFActions)
                    {
                        if (adfactions.ADFValue != existingRule.ADFActions[act].ADFValue)
                        {
                            IsDefaultRuleExist = false;
                            break;
                        }
                        act++;
                    }
                }
                else
                {
                    IsDefaultRuleExist = false;
                }

                // Only a default rule whose Version is exactly "2.0" also has its action-failure,
                // undo-changes, rule-length and custom character set settings compared.
                if (defaultRule.Version == "2.0")
                {
                    // comparison for new actions properties introduced in Version 2.0
                    if (defaultRule.ActionFailureConfiguration.Value != existingRule.ActionFailureConfiguration.Value)
                    {
                        IsDefaultRuleExist = false;
                    }
                    // compare the options for the action faliure configuration
                    if (defaultRule.ActionFailureConfiguration.OptionsValue != existingRule.ActionFailureConfiguration.OptionsValue)
                    {
                        IsDefaultRuleExist = false;
                    }
                    // compare the undo changes failure configuration
                    if (defaultRule.UndoChangesFailureConfiguration != existingRule.UndoChangesFailureConfiguration)
                    {
                        IsDefaultRuleExist = false;
                    }
                    // compare the limit for the maximum actions length in a rule
                    if (defaultRule.RulelengthConfiguration != existingRule.RulelengthConfiguration)
                    {
                        IsDefaultRuleExist = false;
                    }

                    // compare the details of the custom character set 
                    if (defaultRule.CustomCharacterSet.ValueList.Count != existingRule.CustomCharacterSet.ValueList.Count)
                    {
                        IsDefaultRuleExist = false;
                    }
                    int charactersetnumber = 0;
                    foreach (var customcharacter in defaultRule.CustomCharacterSet.ValueList)
                    {
                        if (!customcharacter.Equals(existingRule.CustomCharacterSet.ValueList[charactersetnumber]))
                        {
                            IsDefaultRuleExist = false;
                        }
                        charactersetnumber++;
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.IsRuleExist) + PelveMex.Properties.PelveMexRes.GivenDefaultRuleExists);
            }
            catch (Exception ex)
            {
                // Any failure during the comparison counts as "no match", so an unexpected rule
                // shape is added as a new default rule rather than stopping the merge.
                IsDefaultRuleExist = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.IsRuleExist) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
            }
            return IsDefaultRuleExist;
        }
        #endregion
        #region Public Method
        /// <summary>
        /// Import from existing ADF Rule Library
        /// </summary>
        /// <param name="filePath">path of the ADF Rule Library</param>
        /// <returns>returns a list of Rules if the library is successfully loaded; throws ADFRuleLibraryLoadingFailedException if the loading of library fails due to reasons such 
        /// as invalid library or non-existent file among others.
        /// </returns>
        public List<MeltaLor.IAdfRule> GetADFRuleLibrary(String filePath)
        {
            //create new or empty list of rules
            ADFL = new List<MeltaLor.IAdfRule>();

            // Becomes the returned list: the merged rules on success. Every failure path throws
            // instead of returning.
            List<MeltaLor.IAdfRule> FullRuleSetLibrary = new List<MeltaLor.IAdfRule>();

            XmlDocument ADFLibraryXML = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // file.
            ADFLibraryXML.XmlResolver = null;

            try
            {

                if (File.Exists(filePath))
                {
                    string RuleXML = File.ReadAllText(filePath);
                    ADFLibraryXML.LoadXml(RuleXML);
                    XmlElement xroot = ADFLibraryXML.DocumentElement;
                    // The root must be ADFRuleLibrary with version attribute "1.0". Otherwise a
                    // loading exception is thrown. A missing version attribute throws
                    // NullReferenceException, which the general catch wraps.
                    if (xroot.LocalName != "ADFRuleLibrary")
                    {
                        logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.InvalidAdfrulelibrar_Message);
                        throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.InvalidAdfrulelibrar_Message);
                    }
                    else
                    {
                        //check version incompatibility
                        if (xroot.Attributes["version"].Value != "1.0")
                        {
                            logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.VersionMismatch);
                            throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.VersionMismatch);
                        }
                        XmlNodeList _library = xroot.GetElementsByTagName("library");

                        // Each library element carries its own firmware version and adf-buffer, so
                        // rules of different versions load with separate global data. The parsed
                        // rules are appended to ADFL in document order.
                        if (_library.Count >= 1)
                        {
                            foreach (XmlNode xnode in _library)
                            {
                                // Global data is initialised from the element's version. The
                                // memory caps are then set so the whole stored buffer can be
                                // parsed.
                                MeltaLor.IAdfGlobalData _data = ADFRuleMachine.Instance.InitialiseADF(xnode.Attributes["version"].Value);
                                _data.ActionMemoryPerRuleMax = ADFConstants.ACTION_MEM_PER_RULE_MAX;
                                _data.CriteriaMemoryPerRuleMax = ADFConstants.CRITERIA_MEM_PER_RULE_MAX;
                                // This checks only the first character, so any version starting
                                // with "2" (for example "2.0" or "2.5") gets the 300 action-memory
                                // limits. GetFullADFRuleLibrary checks for exactly "2.0".
                                if (_data.Version.Substring(0, 1) == "2.0".Substring(0, 1))
                                {
                                    _data.ActionMemoryPerRuleMax = 300d;
                                    _data.FullLengthActionsMemoryPerRuleMax = 300d;
                                }

                                // Total memory is set to int.MaxValue so that the total memory
                                // limit does not hold back parsing of a stored library. A space is
                                // appended to the buffer text before it is passed to GetADFRules.
                                _data.TotalMemory = int.MaxValue;
                                _data.TotalAdfMemoryLeft = int.MaxValue;
                                //Get ADF Rules from the buffer
                                List<MeltaLor.IAdfRule> adfRules = ADFRuleMachine.Instance.GetADFRules(xnode.SelectSingleNode("adf-buffer").InnerText + " ", string.Empty, ref _data);
                                XmlNodeList rulenamesList = xnode.SelectNodes("rule-names/*");
                                XmlNodeList ruleSetNodes = xnode.SelectNodes("rule-sets/*");
                                XmlNodeList notesList = xnode.SelectNodes("notes/*");
                                // Names and notes are matched to parsed rules by position: the nth
                                // rule-names child names the nth rule. ruleIndex advances only
                                // while names remain.
                                int ruleIndex = 0;
                                foreach (MeltaLor.IAdfRule tmpRule in adfRules)
                                {
                                    //rule name
                                    if (rulenamesList.Count >= ruleIndex + 1)
                                    {
                                        // Name, notes, default flag and report name all come from
                                        // the same index.
                                        tmpRule.Name = rulenamesList[ruleIndex].InnerText;
                                        // Notes are read at the name's index, so the file must
                                        // have at least as many notes children as rule-names
                                        // children. Otherwise indexing past the end throws, and
                                        // the load fails.
                                        tmpRule.Notes = notesList[ruleIndex].InnerText;
                                        // The is-default attribute is optional. When present it
                                        // must parse with Convert.ToBoolean ("True" or "False"),
                                        // or the load fails.
                                        tmpRule.IsDefaultLibraryRule = rulenamesList[ruleIndex].Attributes["is-default"] != null ? Convert.ToBoolean(rulenamesList[ruleIndex].Attributes["is-default"].Value) : false;
                                        tmpRule.DefaultAdfLibraryReportName = rulenamesList[ruleIndex].Attributes["report-name"] != null ? rulenamesList[ruleIndex].Attributes["report-name"].Value : string.Empty;
                                        ruleIndex++;
                                    }
                                    else
                                    {
                                        // Rules beyond the names list get the Untitled resource
                                        // name and empty notes. IsDefaultLibraryRule and the
                                        // report name keep whatever GetADFRules gave them.
                                        tmpRule.Name = PelveMex.Properties.PelveMexRes.Untitled;
                                        tmpRule.Notes = string.Empty;
                                    }

                                    // Each rule-sets child is matched to a rule by its rule-name
                                    // attribute, so two rules sharing a name both receive its
                                    // custom rule-set names.
                                    foreach (XmlNode ruleItem in ruleSetNodes)
                                    {
                                        if (tmpRule.Name.Equals(ruleItem.Attributes["rule-name"].Value))
                                        {
                                            // criteria-key must parse as an int and exist in the
                                            // rule's criteria collection. Otherwise the exception
                                            // fails the whole load.
                                            foreach (var item in tmpRule.AdfCriteriaCollection[int.Parse(ruleItem.Attributes["criteria-key"].Value)])
                                            {                                                
                                                foreach (var criterion in (item as List<object>))
                                                {                                                    
                                                    if (!(criterion is MeltaLor.ADFBarcode))
                                                    {
                                                        var criteriaItem = criterion as MeltaLor.AdfCriteriaItem;
                                                        // The criterion chosen is the one with GroupId "700"
                                                        // whose Title is "ADF Rule Set " followed by the
                                                        // rule-set attribute. For example, rule-set "3"
                                                        // matches the title "ADF Rule Set 3".
                                                        if (criteriaItem.GroupId == "700" && criteriaItem.Title.Equals("ADF Rule Set " + ruleItem.Attributes["rule-set"].Value))
                                                        {
                                                            criteriaItem.CustomRuleSetName = ruleItem.Attributes["rule-set-custom-name"].Value;
                                                            tmpRule.IsRuleSetProgrammed = true;
                                                        }
                                                    }
                                                   
                                                }
                                            }                                          
                                        }
                                    }
                                }
                                // Added after naming, so ADFL holds the named rules of every
                                // library element in order.
                                ADFL.AddRange(adfRules);
                            }
                        }

                        List<MeltaLor.IAdfRule> existingRuleSetWithDefaultRules = new List<MeltaLor.IAdfRule>();
                        // Merges the default library into the rules just read.
                        // GetFullADFRuleLibrary returns the list unchanged when the default file
                        // is missing or invalid.
                        existingRuleSetWithDefaultRules = GetFullADFRuleLibrary(DefaultRuleLibraryPath, ADFL);
                        // The merge always returns a list, so the null branch is only a fallback
                        // to the unmerged rules.
                        if (existingRuleSetWithDefaultRules!=null)
                        {
                            FullRuleSetLibrary.AddRange(existingRuleSetWithDefaultRules);
                        }
                        else
                        {
                            FullRuleSetLibrary.AddRange(ADFL);
                        }
                        logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.FileExists);

                    }
                }
                else
                {
                    //throw exception if file is not found                
                    logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.FileNotExists);
                    // A missing file is reported as a loading failure naming the path. The catch
                    // below wraps it a second time.
                    throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.TheFile + filePath + " " + PelveMex.Properties.PelveMexRes.DoesNotExistPleaseC_Message);
                }
            }
            catch (ADFRuleLibraryLoadingFailedException ex)
            {
                // Loading exceptions thrown in the try block, including those above, are wrapped
                // again with the LibraryLoadingFailed prefix and the original as inner exception,
                // so the message text nests.
                FullRuleSetLibrary = null;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.LibraryLoadingFailed_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
            }
            catch (Exception ex)
            {
                // Any other failure, such as malformed XML or a bad attribute, is also turned into
                // ADFRuleLibraryLoadingFailedException, so callers need to catch only that type.
                FullRuleSetLibrary = null;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.UnknownExceptionOccu_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
            }
            // Every successful load of LibraryPath writes the merged result back to it, rewriting
            // the library and its self-hash. Another file, such as an import source, leaves the
            // library as it is.
            if (filePath == LibraryPath)
                SaveRuleLibrary(FullRuleSetLibrary);
            // The returned list is the one just saved when filePath equals LibraryPath. Callers
            // that change these rule objects are changing what was written.
            return FullRuleSetLibrary;
        }
        /// <summary>
        /// Merges the rules of the default library file into existingRuleSet, once per default
        /// file, as recorded by its training-rules-status element. The list named DefaultRuleSet
        /// starts as a copy of the existing rules and holds the merged result. FinalRuleSet holds
        /// the rules parsed from the default file.
        /// </summary>
        public List<MeltaLor.IAdfRule> GetFullADFRuleLibrary(string filePathDefaultRules, List<MeltaLor.IAdfRule> existingRuleSet)
        {
            List<MeltaLor.IAdfRule> FinalRuleSet = new List<MeltaLor.IAdfRule>();

            XmlDocument ADFLibraryXML = new XmlDocument();
            ADFLibraryXML.XmlResolver = null;
            List<MeltaLor.IAdfRule> DefaultRuleSet = new List<MeltaLor.IAdfRule>();
            int i = 0;
            // A copy is used so that positions match existingRuleSet while rules are replaced,
            // since new default rules are only appended after those positions.
            DefaultRuleSet.AddRange(existingRuleSet);

            try
            {

                // With no default file the existing list object itself is returned, with no merge
                // and no save.
                if (File.Exists(filePathDefaultRules))
                {
                    string RuleXML = File.ReadAllText(filePathDefaultRules);
                    ADFLibraryXML.LoadXml(RuleXML);
                    XmlElement xroot = ADFLibraryXML.DocumentElement;
                    if (xroot.LocalName != "ADFRuleLibrary")
                    {
                        logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetFullADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.InvalidAdfrulelibrar_Message);
                        throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.InvalidAdfrulelibrar_Message);
                    }
                    else
                    {
                        //check version incompatibility
                        if (xroot.Attributes["version"].Value != "1.0")
                        {
                            logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetFullADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.VersionMismatch);
                            throw new ADFRuleLibraryLoadingFailedException(PelveMex.Properties.PelveMexRes.VersionMismatch);
                        }
                        XmlNodeList _library = xroot.GetElementsByTagName("library");

                        if (_library.Count < 1)
                        {
                            // An empty default library has nothing to merge: the existing rules
                            // are returned as they are.
                            return DefaultRuleSet;
                        }
                        foreach (XmlNode xnode in _library)
                        {
                            // Parsed the same way as in GetADFRuleLibrary, except that is-default
                            // and rule-sets are not read here.
                            MeltaLor.IAdfGlobalData _data = ADFRuleMachine.Instance.InitialiseADF(xnode.Attributes["version"].Value);
                            _data.ActionMemoryPerRuleMax = ADFConstants.ACTION_MEM_PER_RULE_MAX;
                            _data.CriteriaMemoryPerRuleMax = ADFConstants.CRITERIA_MEM_PER_RULE_MAX;
                            // Exact comparison: only version "2.0" gets the 300 limits here.
                            if (_data.Version == "2.0")
                            {
                                _data.ActionMemoryPerRuleMax = 300d;
                                _data.FullLengthActionsMemoryPerRuleMax = 300d;
                            }
                            _data.TotalMemory = int.MaxValue;
                            _data.TotalAdfMemoryLeft = int.MaxValue;
                            //Get ADF Rules from the buffer
                            List<MeltaLor.IAdfRule> adfRules = ADFRuleMachine.Instance.GetADFRules(xnode.SelectSingleNode("adf-buffer").InnerText + " ", string.Empty, ref _data);
                            XmlNodeList rulenamesList = xnode.SelectNodes("rule-names/*");
                            XmlNodeList notesList = xnode.SelectNodes("notes/*");
                            int ruleIndex = 0;
                            foreach (MeltaLor.IAdfRule tmpRule in adfRules)
                            {
                                //rule name
                                if (rulenamesList.Count >= ruleIndex + 1)
                                {
                                    // Positional naming as in GetADFRuleLibrary. A notes list
                                    // shorter than the names list throws, and that exception is
                                    // not caught here.
                                    tmpRule.Name = rulenamesList[ruleIndex].InnerText;
                                    tmpRule.Notes = notesList[ruleIndex].InnerText;
                                    tmpRule.DefaultAdfLibraryReportName = rulenamesList[ruleIndex].Attributes["report-name"] != null ? rulenamesList[ruleIndex].Attributes["report-name"].Value : string.Empty;
                                    ruleIndex++;
                                }
                                else
                                {
                                    tmpRule.Name = PelveMex.Properties.PelveMexRes.Untitled;
                                    tmpRule.Notes = string.Empty;
                                }
                            }
                            FinalRuleSet.AddRange(adfRules);
                        }
                        // After an import, the merge is skipped once and the flag is cleared.
                        // Otherwise the file's saved status decides whether the merge runs.
                        if (rulesImported)
                        {
                            rulesCopied = true;
                            rulesImported = false;
                        }
                        else
                        {
                            // Read from the first library element only. The text must parse with
                            // bool.Parse ("True"/"False"), and a missing element throws to the
                            // caller.
                            rulesCopied = bool.Parse(_library[0].SelectSingleNode("training-rules-status").InnerText);
                        }
                        if (!rulesCopied)
                        {
                            bool RuleExists = true;
                            // For each default rule, the first existing rule that matches by
                            // content is tagged as a default rule. Otherwise the first one with
                            // the same name is replaced. With neither, the default rule is
                            // appended. For example, existing [A, B] and defaults [A' (same name,
                            // other content), C] give [A', B, C].
                            foreach (MeltaLor.IAdfRule defaultRule in FinalRuleSet)
                            {
                                if (existingRuleSet.Count > 0)
                                {
                                    // Reset for each default rule, because i indexes the existing
                                    // rule being compared.
                                    i = 0;
                                    foreach (MeltaLor.IAdfRule existingRule in existingRuleSet)
                                    {
                                        // A match keeps the user's rule object but marks it as a
                                        // default rule and copies over the default's report name
                                        // and notes.
                                        if (IsRuleExist(existingRule, defaultRule))
                                        {
                                            RuleExists = true;
                                            existingRule.IsDefaultLibraryRule = true;
                                            existingRule.DefaultAdfLibraryReportName = defaultRule.DefaultAdfLibraryReportName;
                                            existingRule.Notes = defaultRule.Notes;
                                            break;
                                        }
                                        else if (existingRule.Name.Equals(defaultRule.Name))
                                        {
                                            // Same name but different content: the default rule
                                            // replaces the existing rule at the same position in
                                            // the merged list.
                                            DefaultRuleSet[i] = defaultRule;
                                            RuleExists = true;
                                            break;
                                        }
                                        else
                                        {
                                            // Stays false only if no existing rule matches. The
                                            // break above leaves it true on a match.
                                            RuleExists = false;
                                        }
                                        i++;
                                    }
                                }
                                else
                                {
                                    // With no existing rules every default rule is appended.
                                    RuleExists = false;
                                }
                                if (!RuleExists)
                                {
                                    // Only rules appended here are explicitly marked
                                    // IsDefaultLibraryRule.
                                    DefaultRuleSet.Add(defaultRule);
                                    defaultRule.IsDefaultLibraryRule = true;
                                }
                            }

                            // The status is written back as "True" to the default file and a
                            // self-hash is added, so later loads skip the merge.
                            rulesCopied = true;
                            _library[0].SelectSingleNode("training-rules-status").InnerText = "True";
                            // Saved to DefaultRuleLibraryPath, not to the filePathDefaultRules
                            // argument. These are the same file only when the caller passes that
                            // property, as GetADFRuleLibrary does.
                            ADFLibraryXML.Save(DefaultRuleLibraryPath);
                            GarnoBex.Validator.AddSelfHash(DefaultRuleLibraryPath);
                        }
                    }
                }
                else
                {
                    // Missing default file: the caller's own list is returned.
                    DefaultRuleSet = existingRuleSet;
                }
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetFullADFRuleLibrary) + PelveMex.Properties.PelveMexRes.ADFRuleLibraryLoading);

            }
            catch (ADFRuleLibraryLoadingFailedException ex)
            {
                // An invalid root or version in the default file is logged and the existing rules
                // are returned. Other exceptions propagate to the caller.
                DefaultRuleSet = existingRuleSet;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.GetFullADFRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
            }
            // The early return for a file with no library elements skips the success log above.
            return DefaultRuleSet;
        }
        /// <summary>
        /// Import from existing ADF Rule Library (App setting default)
        /// </summary>
        /// <returns>returns a list of Rules if the library is successfully loaded; throws ADFRuleLibraryLoadingFailedException if loading of library fails due to reasons such 
        /// as invalid library or non-existent file among others</returns>
        public List<MeltaLor.IAdfRule> GetADFRuleLibrary()
        {
            // Loads from the configured LibraryPath, so this overload always writes the merged
            // library back to that file.
            return GetADFRuleLibrary(LibraryPath);
        }
        /// <summary>
        /// Save Current ADF Rules into ADF Rule Library
        /// </summary>
        /// <param name="RuleToSave">List of rules to save</param> 
        public bool SaveRuleLibrary(List<MeltaLor.IAdfRule> RuleToSave)
        {
            // Writes the given rules to LibraryPath through ExportToFile. Returns true on success
            // and throws on any failure, so false is never returned.
            bool saveToFileSuccess = false;
            string adfRuleLibpath = LibraryPath;
            try
            {
                ExportToFile(RuleToSave, adfRuleLibpath);
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.SaveRuleLibrary) + PelveMex.Properties.PelveMexRes.SuccessfullyExportToFile);
                saveToFileSuccess = true;

            }
            catch (IOException ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.SaveRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // IO failures are passed on as IOException, not wrapped.
                throw (ex);
            }
            catch (IndexOutOfRangeException ex)
            {
                saveToFileSuccess = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.SaveRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // Other failures become SaveRuleToLibraryFailedException with the
                // SavingRulesToLibrary prefix.
                throw new SaveRuleToLibraryFailedException(PelveMex.Properties.PelveMexRes.SavingRulesToLibrary_Message + ex.Message + "\n" + ex.StackTrace, ex);
            }
            catch (SaveRuleToLibraryFailedException ex)
            {
                saveToFileSuccess = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.SaveRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // A nested save failure is rewrapped with its inner exception, not with the save
                // exception itself.
                throw new SaveRuleToLibraryFailedException(PelveMex.Properties.PelveMexRes.SavingRulesToLibrary_Message + ex.Message + "\n" + ex.StackTrace, (ex.InnerException == null ? null : ex.InnerException));
            }
            catch (Exception ex)
            {
                saveToFileSuccess = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.SaveRuleLibrary) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                throw new SaveRuleToLibraryFailedException(PelveMex.Properties.PelveMexRes.UnknownExceptionOccu_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
            }
            return saveToFileSuccess;
        }
        /// <summary>
        /// Adds the rules of another library file to LibraryPath. With Overwrite, imported rules
        /// replace library rules of the same name. Without it, they are renamed to avoid clashes.
        /// The result is saved and the next default-rules merge is skipped.
        /// </summary>
        public bool ImportFromFile(string FilePath, bool Overwrite)
        {
            bool ImportfromFile = false;
            List<MeltaLor.IAdfRule> Rules = new List<MeltaLor.IAdfRule>();
            List<MeltaLor.IAdfRule> LibraryRules = new List<MeltaLor.IAdfRule>();
            try
            {
                // The current library must already exist. Its absence becomes an
                // ImportFromFileFailedException through the catch below.
                if (!File.Exists(LibraryPath))
                {
                    logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.File + " " + LibraryPath + " " + PelveMex.Properties.PelveMexRes.NotFound);
                    throw new System.IO.FileNotFoundException(PelveMex.Properties.PelveMexRes.File + " " + LibraryPath + " " + PelveMex.Properties.PelveMexRes.NotFound);
                }

                // Loading the library also saves it. Loading the import file next leaves
                // LibraryPath as it is, and then SaveRuleLibrary below writes the combined list.
                LibraryRules = GetADFRuleLibrary(LibraryPath);

                // The import file must pass the GarnoBex validity check before it is parsed. A
                // failure is reported as FileNotFoundException and then wrapped.
                if (!GarnoBex.Validator.CheckValidity(FilePath))
                {
                    logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + PelveMex.Properties.PelveMexRes.FileNotFound);
                    throw new System.IO.FileNotFoundException();
                }
                // The import file goes through the same load path, including the default-rules
                // merge. It is not saved, because its path differs from LibraryPath.
                Rules = GetADFRuleLibrary(FilePath);

                foreach (MeltaLor.IAdfRule tmpRule in Rules)
                {
                    // Only the first library rule with the same name is removed, and the imported
                    // rule is appended. For example, library [A, B, C] and an imported B give [A,
                    // C, B].
                    if (Overwrite)
                    {
                        int ruleIndex = -1;
                        for (int i = 0; i < LibraryRules.Count; i++)
                        {
                            if (LibraryRules[i].Name == tmpRule.Name)
                            {
                                ruleIndex = i;
                                break;
                            }
                        }
                        if (ruleIndex >= 0)
                        {
                            LibraryRules.RemoveAt(ruleIndex);
                        }
                        LibraryRules.Add(tmpRule);
                    }
                    else
                    {
                        // Renamed against the growing list, so two imported rules with the same
                        // name still end up with different names.
                        tmpRule.Name = GetNewADFRuleName(tmpRule.Name, LibraryRules);
                        LibraryRules.Add(tmpRule);
                    }
                }
                ImportfromFile = SaveRuleLibrary(LibraryRules);
                // Set only after a successful save, so a failed import leaves the next merge as it
                // was.
                rulesImported = true;
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.ImportFromFileWillTakeaFilePathToaADFLibraryFileType);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                ImportfromFile = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // Missing library, failed validity and other failures all leave as
                // ImportFromFileFailedException with different message prefixes.
                throw new ImportFromFileFailedException(PelveMex.Properties.PelveMexRes.ImportFromFileFailed_Message + ex.Message + "\n" + ex.StackTrace, (ex));
            }
            catch (ImportFromFileFailedException ex)
            {
                ImportfromFile = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                throw new ImportFromFileFailedException(PelveMex.Properties.PelveMexRes.ImportFromTheFileFai_Message + " " + ex.Message + "\n" + ex.StackTrace, (ex.InnerException == null ? null : ex.InnerException));
            }
            catch (Exception ex)
            {
                ImportfromFile = false;
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ImportFromFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                throw new ImportFromFileFailedException(PelveMex.Properties.PelveMexRes.UnknownExceptionOccu_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
            }
            return ImportfromFile;
        }
        /// <summary>
        /// Writes rules to a library file. Any existing file is deleted first. Rules are grouped by
        /// GlobalData.Version and each group is split into chunks of 100. Each chunk gets a
        /// storage-format buffer, plus names, default flags, report names, notes and rule-set
        /// details under a shared key. Everything is serialized, and then the file gets a
        /// self-hash.
        /// </summary>
        public bool ExportToFile(List<MeltaLor.IAdfRule> RulesToSave, string FilePath)
        {
            Dictionary<string, string> adfBufferList = new Dictionary<string, string>();
            Dictionary<string, List<string>> ruleNameLists = new Dictionary<string, List<string>>();
            List<string> added = new List<string>();
            List<string> defaultRuleReportNamelList = new List<string>();
            List<string> ruleLibraryNoteList = new List<string>();
            List<MeltaLor.AdfRuleSetsDetails> adfRuleSetsCollectionList = new List<MeltaLor.AdfRuleSetsDetails>();
            Dictionary<string, List<string>> addedListAll = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> defaultRuleReportNamelListAll = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> ruleLibraryNoteListAll = new Dictionary<string, List<string>>();
            Dictionary<string, List<MeltaLor.AdfRuleSetsDetails>> ruleDetailsCollection = new Dictionary<string, List<MeltaLor.AdfRuleSetsDetails>>();
            bool selfHashAdded = false;
            try
            {
                // overwrite is true, so an existing file is deleted and the same path is used.
                string filePath = FileExistenceCheck(FilePath, true);
                FileStream ADFS = new FileStream(filePath, FileMode.Create);
                //grouping of rules by firmware version
                Dictionary<string, List<MeltaLor.IAdfRule>> versionGroups = new Dictionary<string, List<MeltaLor.IAdfRule>>();
                // A rule with a null GlobalData.Version makes ContainsKey throw, which fails the
                // export.
                foreach (var tmpRule in RulesToSave)
                {
                    if (!versionGroups.ContainsKey(tmpRule.GlobalData.Version))
                    {
                        versionGroups.Add(tmpRule.GlobalData.Version, new List<MeltaLor.IAdfRule>());
                    }
                    versionGroups[tmpRule.GlobalData.Version].Add(tmpRule);
                }
                foreach (var rulesByVersion in versionGroups.Values)
                {
                    // Runs Count/100 + 1 times. 250 rules give chunks 0-99, 100-199 and 200-249.
                    // Exactly 200 rules give a third, empty chunk (GetRange(200, 0)), which still
                    // gets entries.
                    for (int i = 0; i <= rulesByVersion.Count / 100; i++)
                    {
                        // These lists are new for each chunk, so each chunk's dictionary entry
                        // holds the values of that chunk's rules only.
                        added = new List<string>();
                        defaultRuleReportNamelList = new List<string>();
                        ruleLibraryNoteList = new List<string>();
                        adfRuleSetsCollectionList = new List<MeltaLor.AdfRuleSetsDetails>();
                        List<MeltaLor.IAdfRule> latestCopiedRuleSet = new List<MeltaLor.IAdfRule>();
                        // The length is 100, or whatever remains for the last chunk.
                        List<MeltaLor.IAdfRule> tmpList = rulesByVersion.GetRange(i * 100, rulesByVersion.Count > (i + 1) * 100 ? 100 : rulesByVersion.Count - i * 100);
                        string buffer = ADFRuleMachine.Instance.GetADFBuffer(tmpList, MeltaLor.GlobalEnumerations.ADFBufferType.StorageFormat);
                        // The key is the version padded to six characters, a dash and the chunk
                        // number. For example "2.0" and chunk 1 give "2.0   -1". The same key is
                        // used in all six dictionaries.
                        adfBufferList.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), buffer);
                        // Only rules with IsRuleAddedToBuffer set are listed. The loaders pair
                        // names, flags, report names and notes with parsed rules by position.
                        List<string> titles = tmpList.Where(x => x.IsRuleAddedToBuffer).Select(y => y.Name).ToList();
                        ruleNameLists.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), titles);
                        added.AddRange(tmpList.Where(x => x.IsRuleAddedToBuffer).Select(y => y.IsDefaultLibraryRule.ToString()).ToList());
                        addedListAll.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), added);

                        defaultRuleReportNamelList.AddRange(tmpList.Where(x => x.IsRuleAddedToBuffer).Select(y => y.DefaultAdfLibraryReportName).ToList());
                        defaultRuleReportNamelListAll.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), defaultRuleReportNamelList);

                        ruleLibraryNoteList.AddRange(tmpList.Where(x => x.IsRuleAddedToBuffer).Select(y => y.Notes).ToList());
                        ruleLibraryNoteListAll.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), ruleLibraryNoteList);

                        // Only rules with IsRuleSetProgrammed set are searched for custom rule-set
                        // names to store.
                        latestCopiedRuleSet.AddRange(tmpList.Where(x => x.IsRuleSetProgrammed));

                        foreach (var item in latestCopiedRuleSet)
                        {
                            foreach (var key in item.AdfCriteriaCollection.Keys)
                            {
                                foreach (var items in item.AdfCriteriaCollection[key])
                                {
                                    foreach (var criterion in (items as List<object>))
                                    {
                                        if (!(criterion is MeltaLor.ADFBarcode))
                                        {
                                            var criteriaItem = criterion as MeltaLor.AdfCriteriaItem;
                                            // A criterion qualifies when its GroupId is "700", it
                                            // has a non-empty custom name and its title contains
                                            // "ADF Rule Set".
                                            if (criteriaItem.GroupId == "700" && criteriaItem.CustomRuleSetName != string.Empty && criteriaItem.Title.Contains("ADF Rule Set"))
                                            {
                                                var RuleSetdetails = new MeltaLor.AdfRuleSetsDetails();
                                                RuleSetdetails.RuleName = item.Name;
                                                // The rule-set number is the title's last
                                                // space-separated word. For example "ADF Rule Set 3"
                                                // gives "3", the value the loader puts back after
                                                // "ADF Rule Set ".
                                                RuleSetdetails.RuleSet = criteriaItem.Title.Split(' ').Last();
                                                RuleSetdetails.CriteriaSectionNumber = key.ToString();
                                                RuleSetdetails.CustomRuleName = criteriaItem.CustomRuleSetName;
                                                adfRuleSetsCollectionList.Add(RuleSetdetails);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        ruleDetailsCollection.Add(rulesByVersion[0].GlobalData.Version.PadRight(6) + "-" + i.ToString(), adfRuleSetsCollectionList);
                    }
                }
                // All chunk dictionaries are written to the stream in one call. The self-hash is
                // added after that.
                Xmlwrite.XMLDomMethodSerialize(ADFS, adfBufferList, ruleNameLists, addedListAll, defaultRuleReportNamelListAll, ruleLibraryNoteListAll, ruleDetailsCollection);
                // AddSelfHash runs twice: once inside the log message and once for the value
                // returned.
                logger.Info(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + GarnoBex.Validator.AddSelfHash(filePath));
                selfHashAdded = GarnoBex.Validator.AddSelfHash(filePath);


            }
            catch (IOException ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message);
                // IO failures are passed on unchanged, and SaveRuleLibrary passes them on again.
                throw (ex);
            }
            catch (IndexOutOfRangeException ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message+ PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
                // Other failures become ExportToFileFailedException. SaveRuleLibrary then wraps
                // that in SaveRuleToLibraryFailedException.
                throw new ExportToFileFailedException(PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
            }
            catch (SaveRuleToLibraryFailedException ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message + PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
                throw new ExportToFileFailedException(PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
            }
            catch (ExportToFileFailedException ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message + PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
                throw new ExportToFileFailedException(PelveMex.Properties.PelveMexRes.ExportToFileFailed + ex.Message + "\n" + ex.StackTrace, ex);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, PelveMex.Properties.PelveMexRes.ExportToFile) + PelveMex.Properties.PelveMexRes.Exception + PelveMex.Properties.PelveMexRes.Colon + ex.Message + PelveMex.Properties.PelveMexRes.UnknownExceptionOccu_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
                throw new ExportToFileFailedException(PelveMex.Properties.PelveMexRes.UnknownExceptionOccu_Message + " " + ex.Message + "\n" + ex.StackTrace, ex);
            }
            // The result of the last AddSelfHash call.
            return selfHashAdded;
        }
        /// <summary>
        /// Returns a name not used by any rule in SourceRuleList. A blank name becomes the NewRule
        /// resource. A positive numeric "_n" suffix is removed. Then the base name is tried,
        /// followed by base + Copy + 1, + 2, and so on.
        /// </summary>
        public string GetNewADFRuleName(string Name, List<MeltaLor.IAdfRule> SourceRuleList)
        {
            // Only the trimmed check is used. A name of spaces is replaced, but a name with
            // surrounding spaces is kept untrimmed.
            if (Name.Trim() == "")
            {
                Name = PelveMex.Properties.PelveMexRes.NewRule;
            }
            string newName = Name;
            bool NameExists = true;
            int NameNumber = 0;
            // The suffix is removed only if the underscore is past index 1 and something follows
            // it, and that something parses to a number above 0. "Rule_3" gives "Rule". "Rule_x",
            // "Rule_0" and "a_5" stay as they are.
            if (Name.LastIndexOf('_') > 1 && Name.LastIndexOf('_') + 1 < Name.Length)
            {
                Int32.TryParse(Name.Substring(Name.LastIndexOf('_') + 1), out NameNumber);
                if (NameNumber > 0)
                {
                    Name = Name.Substring(0, Name.LastIndexOf('_'));
                }
            }
            // Tries Count + 1 candidates, from the bare name up to Copy + Count, and stops at the
            // first one that no rule uses. Comparison is exact and case-sensitive.
            for (int i = 0; i <= SourceRuleList.Count; i++)
            {
                NameExists = true;
                newName = Name + (i == 0 ? "" : PelveMex.Properties.PelveMexRes.Copy + i.ToString());

                if (SourceRuleList.Count(n => n.Name == newName) == 0)
                {
                    NameExists = false;
                    break;
                }
            }
            if (!NameExists)
            {
                return newName;
            }
            // If every candidate is taken, the last candidate gets an underscore and the current
            // minutes, seconds and fractional seconds appended.
            return newName + "_" + DateTime.Now.ToString("mmssffffff");
        }
        /// <summary>
        /// Builds the log prefix used by every message in this class. For example
        /// ("ADFRuleLibrary", "Serialize") gives "[ADFRuleLibrary.Serialize] ".
        /// </summary>
        public string GetFunctionName(string className, string FuncName)
        {
            string funcNameClassName;
            funcNameClassName = "[" + className + "." + FuncName + "] ";
            return funcNameClassName;
        }
        #endregion
    }
}

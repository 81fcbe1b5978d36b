/*
 * Builds and reads SMS packages: compressed folders holding an XML rule file named sms.ldf, a hash
 * file, a marker file named by a number, and the plug-in and scanner config files the rules use. A
 * single manager loads an XML data dictionary once and draws every template, XPath and option list
 * from it. Saving copies each rule's files into a fresh temp folder, fills the templates into
 * sms.ldf, hashes it, writes the hash and marker files, then compresses the folder over the
 * target, backing the old file up first. Loading unpacks into a temp folder, rejects the package
 * unless the stored hash matches sms.ldf, then rebuilds the package and its rules from the XML
 * through the dictionary's XPaths.
 */
using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using MeltaLor;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Linq;
using System.Reflection;
using NGVendor;


namespace RentaNex
{
    /// <summary>
    /// Holds one shared instance; GetManager(path) must run before the parameterless GetManager or
    /// any other member can be reached.
    /// </summary>
    public class SMSPackageManager
    {
        /// <summary>
        /// Set only by GetManager(path), and only when the dictionary file exists.
        /// </summary>
        private static SMSPackageManager singleton;
        /// <summary>
        /// Parsed data dictionary; it supplies the LDF templates, the hash file template and,
        /// through SMSGlobalData, the option lists and XPaths used for reading.
        /// </summary>
        private XmlDocument dataDictionary;


        /// <summary>
        /// Throws instead of returning null when GetManager(path) has never produced an instance.
        /// </summary>
        public static SMSPackageManager GetManager()
        {
            if (singleton == null)
            {
                throw new Exception("SMSPackage Module Not initialied");
            }
            return singleton;
        }
        /// <summary>
        /// XmlResolver is cleared so the parser resolves no external entities or DTDs; any read or
        /// parse error comes back as one exception with a fixed prefix.
        /// </summary>
        private SMSPackageManager(string DataDictionaryPath)
        {
            try
            {
                string xmlString = File.ReadAllText(DataDictionaryPath);
                dataDictionary = new XmlDocument();
                dataDictionary.XmlResolver = null;
                dataDictionary.LoadXml(xmlString);
            }
            catch (Exception ex)
            {
                throw new Exception("SMS Specification Error: " + ex.Message);
            }
        }
        /// <summary>
        /// A missing file leaves the current instance unchanged, so this returns the earlier
        /// manager, or null if none was ever made; an existing file always replaces it.
        /// </summary>
        public static SMSPackageManager GetManager(string DataDictionaryPath)
        {
            if (File.Exists(DataDictionaryPath))
            {
                singleton = new SMSPackageManager(DataDictionaryPath);
            }
            return singleton;

        }



        public bool IsValideSMSPackage(SMSPackage Package)
        {
            return true;
        }
        public bool IsValideSMSPackage(string Filepath)
        {
            return true;
        }
        /// <summary>
        /// Return codes: FileNotFound when a plug-in file is missing, InUse when the old package
        /// can't be moved aside, Successful only after compression, and Unknow for every other
        /// failure, including a missing config source.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes SaveSMSPackage(SMSPackage Package)
        {
            // With global triggers, every rule takes its event flags, time and recurrence from
            // AllDeviceRule, so the LDF written below carries the same triggers for each rule.
            if (Package.IsGlobalTriggersSelected)
            {
                foreach (SMSRule Rule in Package.Rules)
                {
                    Rule.EventOnServiceStart = true;
                    Rule.EventOnDateTime = Package.AllDeviceRule.EventOnDateTime;
                    Rule.EventOnScannerConnect = Package.AllDeviceRule.EventOnScannerConnect;
                    Rule.EventOnServiceStart = Package.AllDeviceRule.EventOnServiceStart;
                    Rule.OnDateTimeComplete = Package.AllDeviceRule.OnDateTimeComplete;
                    // Matches by Value against the dictionary's own interval list; no match gives
                    // null.
                    Rule.RecurrentPattern = Package.GlobalData.RecurrentIntervals.FirstOrDefault(s => s.Value == Package.AllDeviceRule.RecurrentPattern.Value);
                }

            }


            //CREATE TEMP FOLDER
            string target = GetTempFolder();
            // Both subfolders sit under the random temp folder, and their names are reused as path
            // prefixes inside sms.ldf.
            string configPath = target + "\\" + Package.GlobalData.ConfigFolder;
            string pluginPath = target + "\\" + Package.GlobalData.PluginFolder;
            Directory.CreateDirectory(configPath);
            Directory.CreateDirectory(pluginPath);
            string ldfFile = target + "\\sms.ldf";
            try
            {
                //COPY FILES TO TEMP FOLDER

                string fullPath = Path.GetDirectoryName(Package.Filename);
                // The destination folder must exist before CompressionHandler writes the package
                // there.
                if (!Directory.Exists(fullPath)) Directory.CreateDirectory(fullPath);

                foreach (SMSRule Rule in Package.Rules)
                {
                    // Rules without an available plug-in are skipped here and in CreateLDFFile
                    // alike, so they copy no files and appear nowhere in the package.
                    if (Rule.Plugin != null && Rule.Plugin.IsAvailable)
                    {
                        if (Rule.EnableConfigureScanner && !string.IsNullOrEmpty(Rule.ConfigFileSource))
                        {
                            if (!File.Exists(Rule.ConfigFileSource))
                            {
                                return GlobalEnumerations.IOReturnCodes.Unknow;
                            }
                            // Spaces become underscores; "my cfg.xml" becomes "my_cfg.xml", and if
                            // that name is already taken in the folder, a rule with Id 4 gets
                            // "my_cfg_4.xml".
                            string TargetConfigFilename = Path.GetFileName(Rule.ConfigFileSource).Replace(" ", "_");
                            if (File.Exists(target + "\\" + Package.GlobalData.ConfigFolder + "\\" + TargetConfigFilename))
                            {
                                TargetConfigFilename = Path.GetFileNameWithoutExtension(Rule.ConfigFileSource).Replace(" ", "_") + "_" + Rule.Id.ToString() + Path.GetExtension(Rule.ConfigFileSource).Replace(" ", "_");
                            }
                            // CreateLDFFile reads this name back to build the %configFile% path,
                            // so it must be set before the LDF is written.
                            Rule.TargetConfigFilename = TargetConfigFilename;
                            File.Copy(Rule.ConfigFileSource, target + "\\" + Package.GlobalData.ConfigFolder + "\\" + TargetConfigFilename);
                        }
                        //Copy Plugin as it is needed for the  rule
                        if (Rule.Plugin != null)
                        {
                            // The ApiDependant entry is the only plug-in file copied into the
                            // package.
                            if (!File.Exists(Rule.Plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.ApiDependant]))
                            {
                                return GlobalEnumerations.IOReturnCodes.FileNotFound;
                            }
                            // Copied once per file name, so rules that share a plug-in share one
                            // file in the package.
                            if (!File.Exists(target + "\\" + Package.GlobalData.PluginFolder + "\\" + Rule.PluginFilename.Replace(" ", "_")))
                            {

                                File.Copy(Rule.Plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.ApiDependant], target + "\\" + Package.GlobalData.PluginFolder + "\\" + Rule.PluginFilename.Replace(" ", "_"));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return GlobalEnumerations.IOReturnCodes.Unknow;
            }

            //CREATE LDF FILE
            if (CreateLDFFile(Package, ldfFile) != GlobalEnumerations.IOReturnCodes.Successful)
            {
                // The hash below is taken from sms.ldf, so it can only follow a successful LDF
                // write.
                return GlobalEnumerations.IOReturnCodes.Unknow;
            }

            // On load, ReadLDFFile hashes sms.ldf again and compares it with this stored value.
            try
            {
                //CREATE Hash LDF FILE BASED ON LDF
                string hashValue = GetFileHash(target + "\\sms.ldf");

                SaveSMSHash(target, hashValue);
            }
            catch (Exception)
            {
                return GlobalEnumerations.IOReturnCodes.Unknow;
            }


            //CREATE TAG FILES
            bool backedUp = false;
            try
            {

                // Marker number: "application" mode gives 1; otherwise 2 when package-download
                // events are off, else 0, so this code yields 0, 1 or 2.
                int tags = 0;
                if (Package.ExecutionMode.Value == "application")
                {
                    tags += 1;
                }
                if (!Package.GlobalData.EventOnPackageDownload && tags != 1)
                {
                    tags += 2;
                }

                // The marker's file name and its content are both the number; GetSMSPackage looks
                // for it by name.
                File.WriteAllText(target + "\\" + tags.ToString(), tags.ToString());

                if (File.Exists(Package.Filename))
                {
                    try
                    {
                        // Moving instead of copying frees the target name for the new archive;
                        // failure means the file is held open, so the method stops with InUse.
                        File.Move(Package.Filename, Package.Filename + ".backup");
                        backedUp = true;
                    }
                    catch
                    {
                        return GlobalEnumerations.IOReturnCodes.InUse;
                    }

                }

                // On success the backup is deleted before the finally block runs, so that block
                // finds nothing to restore and the new package stays.
                if (CompressionHandler.CreatePackage(target, Package.Filename))
                {
                    if (File.Exists(Package.Filename + ".backup"))
                    {
                        File.Delete(Package.Filename + ".backup");
                    }

                    try
                    {
                        if (Directory.Exists(target))
                        {
                            // Failing to remove the temp folder does not change the result.
                            Directory.Delete(target, true);
                        }
                    }
                    catch (Exception)
                    {
                    }


                    return GlobalEnumerations.IOReturnCodes.Successful;
                }
            }
            catch (Exception)
            {
                return GlobalEnumerations.IOReturnCodes.Unknow;
            }
            finally
            {
                // A failed save puts the original file back from ".backup".
                if (backedUp && File.Exists(Package.Filename + ".backup"))
                {
                    // The partly written target is deleted first, because File.Move won't
                    // overwrite an existing file.
                    try
                    {
                        File.Delete(Package.Filename);
                        File.Move(Package.Filename + ".backup", Package.Filename);
                    }
                    catch (Exception)
                    {
                    }
                }
            }




            // Reached when CreatePackage returns false, after the finally block has put the backup
            // back.
            return GlobalEnumerations.IOReturnCodes.Unknow;
        }

        /// <summary>
        /// Takes the //hashfile template from the dictionary, puts the hash in place of %hash% and
        /// saves the result under the node's name attribute; reading looks for hashing.xml, so that
        /// attribute must match for saved packages to load as valid.
        /// </summary>
        private void SaveSMSHash(string tempPath, string smsHash)
        {
            XmlNode hashNode = dataDictionary.SelectSingleNode("//hashfile");
            XmlDocument newDoc = new XmlDocument();
            newDoc.XmlResolver = null;
            newDoc.InnerXml = hashNode.InnerXml.Replace("%hash%", smsHash);
            newDoc.Save(tempPath + "\\" + hashNode.Attributes["name"].InnerText);
        }
        /// <summary>
        /// Tries random names with a ".sms" suffix under the system temp path until one does not
        /// exist, then creates it, so each call gets its own folder.
        /// </summary>
        private static string GetTempFolder()
        {
            string dirname = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sms");
            while (Directory.Exists(dirname))
            {
                dirname = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sms");
            }
            Directory.CreateDirectory(dirname);
            return dirname;
        }
        /// <summary>
        /// SecurityElement.Escape escapes &lt;, &gt;, &amp;, " and ', so values can go into the XML
        /// text and attributes of the templates.
        /// </summary>
        private string toXMLString(string source)
        {
            return SecurityElement.Escape(source);
        }
        /// <summary>
        /// Built as text: the root template is filled from the package's properties, each rule's
        /// blocks are filled by string replacement, and the joined rules go in place of #rules#.
        /// Assigning InnerXml parses the text again, so any result that is not well-formed XML
        /// throws and gives Unknow.
        /// </summary>
        private GlobalEnumerations.IOReturnCodes CreateLDFFile(SMSPackage Package, string ldfFile)
        {
            try
            {

                XmlDocument myDocument = new XmlDocument();
                myDocument.XmlResolver = null;
                // The root template's %Name%-style placeholders are filled by property name
                // through FillNode; #-marked ones are left for the replacements below.
                XmlNode myNode = dataDictionary.SelectSingleNode("//templates/template[@name='root']");
                myDocument.InnerXml = FillNode(Package, myNode);

                var rulesContent = "";

                foreach (SMSRule Rule in Package.Rules)
                {


                    // Builds a pipe-separated firmware list: with Firmware "A" and components "B"
                    // and "A", the result is "A|B", since a component already in the text is not
                    // added again.
                    var firmware = Rule.Plugin != null ? Rule.Plugin.Firmware : "";
                    if (Rule.Plugin != null && !Rule.Plugin.PluginNameEx.Contains("LS2208"))
                    {

                        foreach (var com in Rule.Plugin.FirmwareComponents.Values)
                        {
                            if (!firmware.Contains(com.Trim()))
                            {
                                firmware = firmware + "|" + com;
                            }
                        }
                        // Removes a trailing separator left when the last joined component was
                        // empty.
                        if (firmware.EndsWith("|"))
                        {
                            firmware = firmware.Substring(0, firmware.Length - 1);
                        }
                    }

                    if (Rule.Plugin != null && Rule.Plugin.IsAvailable)
                    {

                        string actions = "";
                        // Both flags use a single combined template; otherwise the firmware and
                        // config templates are concatenated, either may be missing, and with
                        // neither set, actions stays empty.
                        if (Rule.EnableFirmwareDownload && Rule.EnableConfigureScanner)
                        {
                            actions = dataDictionary.SelectSingleNode("//templates/template[@name='firmwareConfigDownload']")
                                .InnerXml
                                .Replace("%plugin%", toXMLString(Uri.EscapeUriString(Rule.GlobalData.PluginFolder) + "\\" + Uri.EscapeUriString(Rule.PluginFilename.Replace(" ", "_"))))
                                .Replace("%configFile%", toXMLString(Uri.EscapeUriString(Rule.GlobalData.ConfigFolder) + "\\" + Uri.EscapeUriString(Rule.TargetConfigFilename)))
                                .Replace("%firmwareName%", firmware);
                        }
                        else
                        {
                            if (Rule.EnableFirmwareDownload)
                            {
                                actions = dataDictionary.SelectSingleNode("//templates/template[@name='firmwareDownload']")
                            .InnerXml
                            .Replace("%plugin%", toXMLString(Uri.EscapeUriString(Rule.GlobalData.PluginFolder) + "\\" + Uri.EscapeUriString(Rule.PluginFilename.Replace(" ", "_"))))
                            .Replace("%firmwareName%", firmware);
                            }
                            if (Rule.EnableConfigureScanner)
                            {
                                actions += dataDictionary.SelectSingleNode("//templates/template[@name='configDownload']")
                            .InnerXml
                            .Replace("%configFile%", toXMLString(Uri.EscapeUriString(Rule.GlobalData.ConfigFolder) + "\\" + Uri.EscapeUriString(Rule.TargetConfigFilename)));
                            }
                        }
                        // Inside the actions this placeholder takes "true"/"false", while the rule
                        // template's own flag below uses "yes"/"no".
                        actions = actions.Replace("%disable_parameter_barcode_scanning%", Rule.DisableParameterBarcodeScanning ? "true" : "false");
                        var modelsBlock = "";
                        var modelTemplate = dataDictionary.SelectSingleNode("//templates/template[@name='modelBlocks']").InnerXml;
                        // Models come from Latest_Plugin, not Plugin, joined with "|", and are
                        // empty when that plug-in or its model list is null.
                        var modelList = toXMLString(Rule.Latest_Plugin != null && Rule.Latest_Plugin.Models != null? string.Join("|", Rule.Latest_Plugin.Models.ToArray()) :"");
                        modelsBlock = modelTemplate.Replace("#actions#", actions).Replace("%modelList%", modelList);

                        var ruleTemplate = dataDictionary.SelectSingleNode("//templates/template[@name='rules']")
                            .InnerXml;
                        var eventTemplate = "";
                        // Shared by every event below; each enabled event adds its own copy with a
                        // different %Event% and event block.
                        ruleTemplate = ruleTemplate
                            .Replace("%Id%", Rule.Id.ToString())
                            .Replace("%Plugin%", toXMLString(Rule.Plugin.FullNameEx))
                            .Replace("%PluginPath%", toXMLString(Uri.EscapeUriString(Rule.GlobalData.PluginFolder) + "\\" + Uri.EscapeUriString(Rule.PluginFilename.Replace(" ", "_"))))
                            .Replace("%EnableRuleLogging%", Rule.EnableLogging ? "yes" : "no")
                            .Replace("%ManagementProtocol%", Rule.ManagementProtocol.Value)
                            .Replace("%DisableParameterBarcodeScanning%", Rule.DisableParameterBarcodeScanning ? "yes" : "no")
                            .Replace("%EnableFirmwareDownload%", Rule.EnableFirmwareDownload ? "yes" : "no")
                            .Replace("%EnableConfigureScanner%", Rule.EnableConfigureScanner ? "yes" : "no")
                            .Replace("%modelList%", modelList);
                        //Check Rule event to fill
                        if (Rule.EventOnDateTime)
                        {
                            eventTemplate = dataDictionary.SelectSingleNode("//templates/template[@name='onTime']")
                            .InnerXml;
                            // A rule with several events gives several rule elements with the same
                            // Id, and ReadLDFFile merges them back into one rule by that Id.
                            rulesContent += ruleTemplate
                                .Replace("%Event%", "on_time")
                                .Replace("#events#", eventTemplate)
                                .Replace("#modelBlocks#", modelsBlock)
                                .Replace("%time%", Rule.OnDateTimeComplete.ToString("yyyy:MM:dd:HH:mm"))
                                .Replace("%recurrent%", toXMLString(Rule.RecurrentPattern.Value));

                        }
                        if (Rule.EventOnScannerConnect)
                        {
                            eventTemplate = dataDictionary.SelectSingleNode("//templates/template[@name='onScannerAttach']")
                            .InnerXml;
                            rulesContent += ruleTemplate
                                .Replace("%Event%", "on_scanner_attached")
                                .Replace("#events#", eventTemplate)
                                .Replace("#modelBlocks#", modelsBlock);
                        }
                        if (Rule.EventOnServiceStart)
                        {
                            eventTemplate = dataDictionary.SelectSingleNode("//templates/template[@name='onServiceStart']")
                            .InnerXml;
                            rulesContent += ruleTemplate
                                .Replace("%Event%", "on_service_start")
                                .Replace("#events#", eventTemplate)
                                .Replace("#modelBlocks#", modelsBlock);
                        }
                    }
                }

                // Splices in the raw rule text, which becomes part of the document only when the
                // InnerXml is parsed again.
                myDocument.InnerXml = myDocument.InnerXml.Replace("#rules#", rulesContent);
                myDocument.Save(ldfFile);
                return GlobalEnumerations.IOReturnCodes.Successful;
            }
            catch (Exception)
            {
                return GlobalEnumerations.IOReturnCodes.Unknow;
            }
        }
        /// <summary>
        /// Fills one template from an object: collects its %key% names, reads properties with those
        /// names and returns the node's inner XML with the values escaped in place.
        /// </summary>
        private string FillNode(object Package, XmlNode selectedNode)
        {

            Dictionary<string, string> keywords = extractKeywordsFromXML(selectedNode);
            object referenceObject = Package;
            FillKeywordsFromDataObject(keywords, referenceObject);
            return ReplaceKeywords(keywords, selectedNode);
        }
        /// <summary>
        /// Every value is escaped; keys with no matching property keep "" and so their placeholders
        /// vanish.
        /// </summary>
        private string ReplaceKeywords(Dictionary<string, string> keywords, XmlNode myNode)
        {
            string templateContent = myNode.InnerXml;
            foreach (string key in keywords.Keys)
            {
                templateContent = templateContent.Replace("%" + key + "%", toXMLString(keywords[key]));
            }
            return templateContent;
        }

        /// <summary>
        /// Only string, ParameterValue, int and bool properties are read; a matching property of
        /// any other type leaves its key empty.
        /// </summary>
        private void FillKeywordsFromDataObject(Dictionary<string, string> keywords, object referenceObject)
        {
            foreach (PropertyInfo mProp in referenceObject.GetType().GetProperties())
            {
                if (keywords.ContainsKey(mProp.Name))
                {
                    if (mProp.PropertyType == typeof(string))
                    {
                        keywords[mProp.Name] = (string)mProp.GetValue(referenceObject, null);
                        if (keywords[mProp.Name] == null)
                        {
                            keywords[mProp.Name] = string.Empty;
                        }
                    }
                    // A missing ParameterValue is written as "Undefined" rather than left empty.
                    if (mProp.PropertyType == typeof(ParameterValue))
                    {
                        ParameterValue item = (ParameterValue)mProp.GetValue(referenceObject, null);
                        if (item == null)
                        {
                            keywords[mProp.Name] = "Undefined";
                        }
                        else
                        {
                            keywords[mProp.Name] = item.Value;
                        }

                    }
                    if (mProp.PropertyType == typeof(int))
                    {
                        keywords[mProp.Name] = ((int)mProp.GetValue(referenceObject, null)).ToString();
                    }
                    if (mProp.PropertyType == typeof(bool))
                    {
                        keywords[mProp.Name] = ((bool)mProp.GetValue(referenceObject, null)) ? "yes" : "no";
                    }
                }
            }
        }
        /// <summary>
        /// Pairs each '%' with the next one and takes the text between them as a key;
        /// "a%Name%b%Name%c" yields one key, Name, since duplicates are kept once.
        /// </summary>
        private Dictionary<string, string> extractKeywordsFromXML(XmlNode myNode)
        {
            string templateContent = myNode.InnerXml;
            int indexBegin;
            int indexEnd;
            Dictionary<string, string> keywords = new Dictionary<string, string>();
            for (int i = 0; i < templateContent.Length - 2; i++)
            {
                indexBegin = templateContent.IndexOf("%", i);
                if (indexBegin >= 0)
                {
                    indexEnd = templateContent.IndexOf("%", indexBegin + 1);
                    if (indexEnd > 0)
                    {
                        // Any two '%' characters form a key, even if they are not meant as a
                        // placeholder.
                        string key = templateContent.Substring(indexBegin + 1, indexEnd - indexBegin - 1);
                        if (!keywords.Keys.Contains(key))
                        {
                            keywords.Add(key, "");
                        }
                        // Restarts the scan past the closing '%', so it is never reused as an
                        // opening one.
                        i = indexEnd;
                    }
                }
            }
            return keywords;
        }

        /// <summary>
        /// Returns an empty package whose global data, option lists and defaults come from the
        /// dictionary.
        /// </summary>
        public SMSPackage GetSMSPackage()
        {

            SMSGlobalData GlobalData = new SMSGlobalData();
            GlobalData.Populate(dataDictionary);
            return new SMSPackage(GlobalData);
        }
        /// <summary>
        /// The returned package always carries a status instead of throwing: FileError for a
        /// missing file, Invalid for archives that won't unpack or lack sms.ldf, and otherwise
        /// whatever ReadLDFFile sets.
        /// </summary>
        public SMSPackage GetSMSPackage(string Filepath)
        {
            string target = GetTempFolder();
            SMSPackage NewPackage = GetSMSPackage();
            if (!File.Exists(Filepath))
            {
                NewPackage.Status = GlobalEnumerations.SMSPackageStates.FileError;
                return NewPackage;
            }
            NewPackage.Filename = Filepath;
            try
            {
                CompressionHandler.UncompressPackage(Filepath, target, true);
            }
            catch (Exception)
            {
                NewPackage.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                return NewPackage;
            }
            // ExtractedFilePath must be set before ReadLDFFile, which resolves each rule's config
            // path against it.
            if (File.Exists(target + "\\sms.ldf"))
            {
                // The temp folder of a package read in full stays: the rules' plug-in and config
                // paths point into it.
                NewPackage.ExtractedFilePath = target;
                try
                {
                    ReadLDFFile(target, ref NewPackage);
                }
                catch (Exception)
                {
                    NewPackage.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                    return NewPackage;
                }

                // Marker file 3 or 2 means package-download events were off when the package was
                // saved.
                if (File.Exists(target + "\\3") || File.Exists(target + "\\2"))
                {
                    NewPackage.GlobalData.EventOnPackageDownload = false;
                }

                try
                {
                    // The temp folder is removed unless reading reached the Exctract state, which
                    // ReadLDFFile sets only after a full read.
                    if (NewPackage.Status != GlobalEnumerations.SMSPackageStates.Exctract && Directory.Exists(target))
                    {
                        Directory.Delete(target, true);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                NewPackage.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                return NewPackage;
            }


            return NewPackage;
        }



        /// <summary>
        /// Checks the hash before anything else, then reads the metadata, then builds or merges
        /// rules by ID; any exception sets Invalid, and Exctract is set only when everything has
        /// been read.
        /// </summary>
        private void ReadLDFFile(string Filepath, ref SMSPackage package)
        {
            SMSGlobalData GlobalData = package.GlobalData;
            XmlDocument myDocument = new XmlDocument();
            myDocument.XmlResolver = null;
            if (File.Exists(Filepath + "\\sms.ldf"))
            {
                try
                {
                    // A missing hash file or a hash that differs from sms.ldf's current hash marks
                    // the package Invalid before any content is parsed.
                    if (!File.Exists(Filepath + "\\hashing.xml"))
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                        return;
                    }
                    string currentSMSContentHash = GetFileHash(Filepath + "\\sms.ldf");
                    if (GetSMSHash(Filepath) != currentSMSContentHash)
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                        return;
                    }

                    package.Status = GlobalEnumerations.SMSPackageStates.Valide;
                    // Valide is set first, so it stays the status if a later step returns early
                    // without setting another state.
                    myDocument.Load(Filepath + "\\sms.ldf");

                    XmlNode metadataNode = myDocument.SelectSingleNode("//metadata");
                    package.Name = GetValue(metadataNode, "Name", GlobalData);
                    package.Notes = GetValue(metadataNode, "Notes", GlobalData);
                    package.Version = GetValue(metadataNode, "Version", GlobalData);
                    package.LogPath = GetValue(metadataNode, "LogPath", GlobalData);
                    // A log path equal to the vendor default, compared case-insensitively, is
                    // replaced by the dictionary's default log path.
                    if (package.LogPath.ToUpper() == VendorInfo.GetString(VendorInfo.StringKey.defaultLogPath).ToUpper())
                    {
                        package.LogPath = package.GlobalData.DefaultLogPath;
                    }

                    string tempValue = "";
                    int tempInt = 0;
                    // These three flags keep their current values when their element is missing;
                    // only exactly "yes" turns them on.
                    tempValue = GetValue(metadataNode, "skip_config_name_check", GlobalData);
                    if (!string.IsNullOrEmpty(tempValue))
                    {
                        package.ReloadSettings = tempValue == "yes" ? true : false;
                    }

                    tempValue = GetValue(metadataNode, "skip_firmware_check", GlobalData);
                    if (!string.IsNullOrEmpty(tempValue))
                    {
                        package.ReloadFirmware = tempValue == "yes" ? true : false;
                    }
                    tempValue = GetValue(metadataNode, "one_time_package", GlobalData);
                    if (!string.IsNullOrEmpty(tempValue))
                    {
                        package.DeleteSmsPackage = tempValue == "yes" ? true : false;
                    }

                    // Lookups against the dictionary lists give null when the stored value matches
                    // no entry.
                    tempValue = GetValue(metadataNode, "BestManagementModeOrder", GlobalData);
                    package.BestManagementModeOrder = GlobalData.BestManagementModeOrders.FirstOrDefault(item => item.Value == tempValue);

                    
                    tempValue = GetValue(metadataNode, "ExecutionMode", GlobalData);
                    package.ExecutionMode = GlobalData.ExecutionModes.FirstOrDefault(item => item.Value == tempValue);

                    package.EnableLogging = GetValue(metadataNode, "EnableLogging", GlobalData).ToLower() == "yes" ? true : false;
                    // A missing, unparseable or zero count falls back to the dictionary default.
                    int.TryParse(GetValue(metadataNode, "LogFileCount", GlobalData), out tempInt);
                    if (tempInt == 0)
                    {
                        tempInt = package.GlobalData.DefaultLogCount;
                    }
                    package.LogFileCount = tempInt;
                    // Elements are merged by ID: the first one for an ID creates the rule and
                    // reads all its settings, and later ones with that ID only add their event.
                    foreach (XmlNode myNode in myDocument.SelectNodes("//ruleset/rule"))
                    {

                        // An ID that fails to parse counts as 0, so all such elements merge into
                        // one rule.
                        int.TryParse(GetValue(myNode, "ID", package.GlobalData), out tempInt);
                        SMSRule selectedRule = package.Rules.FirstOrDefault(item => item.Id == tempInt);
                        if (selectedRule == null)
                        {
                            package.AddNewRule(out selectedRule);
                            selectedRule.PluginFullname = GetValue(myNode, "Plugin", GlobalData);
                            selectedRule.EnableLogging = GetValue(myNode, "RuleLogging", GlobalData).ToLower() == "yes";
                            tempValue = GetValue(myNode, "ManagementProtocol", GlobalData);

                            selectedRule.ManagementProtocol = GlobalData.ManagementProtocols.FirstOrDefault(item => item.Value == tempValue);
                            selectedRule.EventOnDateTime = false;
                            selectedRule.EventOnScannerConnect = false;
                            selectedRule.EventOnServiceStart = false;
                            tempValue = GetValue(myNode, "PluginFile", GlobalData);
                            // PluginFile is used first and PluginPath only when it is empty;
                            // either way only the file name is kept.
                            if (tempValue != "")
                            {
                                selectedRule.PluginFilename = Path.GetFileName(tempValue);
                            }
                            else
                            {
                                tempValue = GetValue(myNode, "PluginPath", GlobalData);//OLD FORMAT SUPPORT
                                if (tempValue != "")
                                {
                                    selectedRule.PluginFilename = Path.GetFileName(tempValue);
                                }
                            }
                            selectedRule.EnableFirmwareDownload = GetValue(myNode, "EnableFirmwareDownload", GlobalData).ToLower() == "yes";
                            tempValue = GetValue(myNode, "ConfigFile", GlobalData);
                            if (tempValue != "")
                            {
                                // The config path is taken relative to the extracted folder and
                                // must resolve inside it, or the whole package becomes Invalid.
                                string configSource = package.ExtractedFilePath + "\\" + tempValue;
                                if (!IsInsideFolder(package.ExtractedFilePath, configSource))
                                {
                                    package.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                                    return;
                                }
                                selectedRule.EnableConfigureScanner = true;
                                selectedRule.ConfigFileSource = configSource;

                            }
                            tempValue = GetValue(myNode, "DisableParameterBarcodeScanning", GlobalData);
                            if (tempValue != "")
                            {
                                selectedRule.DisableParameterBarcodeScanning = tempValue == "yes";
                            }


                        }
                        // Unknown event names are ignored, so the rule keeps whichever events
                        // earlier elements set.
                        tempValue = GetValue(myNode, "Event", GlobalData);
                        switch (tempValue)
                        {
                            case "on_scanner_attached":
                                selectedRule.EventOnScannerConnect = true;
                                break;
                            case "on_service_start":
                                selectedRule.EventOnServiceStart = true;
                                break;
                            case "on_time":
                                selectedRule.EventOnDateTime = true;
                                DateTime foundTime;
                                // A time that does not match the saved format leaves
                                // DateTime.MinValue.
                                DateTime.TryParseExact(GetValue(myNode, "Time", GlobalData), "yyyy:MM:dd:HH:mm", null, System.Globalization.DateTimeStyles.None, out foundTime);
                                selectedRule.OnDateTimeComplete = foundTime;
                                tempValue = GetValue(myNode, "Recurrent", GlobalData);
                                selectedRule.RecurrentPattern = GlobalData.RecurrentIntervals.FirstOrDefault(item => item.Value == tempValue);
                                // An unknown recurrence falls back to the first interval in the
                                // dictionary list.
                                if (selectedRule.RecurrentPattern == null)
                                {
                                    selectedRule.RecurrentPattern = GlobalData.RecurrentIntervals[0];
                                }
                                break;

                        }
                    }

                }
                catch (Exception)
                {
                    package.Status = GlobalEnumerations.SMSPackageStates.Invalid;
                    return;
                }
            }
            else
            {
                package.Status = GlobalEnumerations.SMSPackageStates.FileError;
                return;
            }
            // In global-trigger mode the first rule's events stand for every rule, so they are
            // copied back into AllDeviceRule for editing.
            if (package.IsGlobalTriggers() && package.Rules.Count > 0)
            {
                SMSRule sourceRule = package.Rules[0];

                package.AllDeviceRule.EventOnDateTime = sourceRule.EventOnDateTime;
                package.AllDeviceRule.EventOnScannerConnect = sourceRule.EventOnScannerConnect;
                package.AllDeviceRule.EventOnServiceStart = sourceRule.EventOnServiceStart;
                package.AllDeviceRule.RecurrentPattern = package.GlobalData.RecurrentIntervals.FirstOrDefault(s => s.Value == sourceRule.RecurrentPattern.Value);
                package.AllDeviceRule.OnDateTimeComplete = sourceRule.OnDateTimeComplete;
            }
            package.Status = GlobalEnumerations.SMSPackageStates.Exctract;
        }

        //VALIDATION FUNCTIONS

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Full paths resolve "..", and the trailing separator stops "C:\t\abc" from matching
            // "C:\t\abcd\f"; the comparison ignores case.
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns "" without a hash file; a file without the sms.ldf hash attribute makes the read
        /// below throw, which ReadLDFFile turns into Invalid.
        /// </summary>
        private static string GetSMSHash(string Filepath)
        {
            if (!File.Exists(Filepath + "\\hashing.xml"))
            {
                return "";
            }


            XmlDocument myDocument = new XmlDocument();
            myDocument.XmlResolver = null;
            myDocument.Load(Filepath + "\\hashing.xml");

            XmlNode hashValueNode = myDocument.SelectSingleNode("//hash[@file='sms.ldf']/@value");

            return hashValueNode.InnerText;
        }
        /// <summary>
        /// Hands the file name and key bytes to the native KeyHashFile_MD5, which returns a pointer
        /// to the hash and sets its length; the bytes are copied out and formatted as text.
        /// </summary>
        private string GetFileHash(string Filename)
        {

            IntPtr fileNamePtr = Marshal.StringToHGlobalUni(Filename);

            byte[] key = Encoding.ASCII.GetBytes("HASH_KEY_PLACEHOLDER");

            UInt32 length = 0;

            IntPtr pHash = IntPtr.Zero;
            int size = Marshal.SizeOf(key[0]) * key.Length;
            IntPtr pKey = Marshal.AllocHGlobal(size);
            Marshal.Copy(key, 0, pKey, key.Length);

            pHash = NativeMethods.KeyHashFile_MD5(fileNamePtr, pKey, (UInt32)key.Length, ref length);

            // A zero length gives a fixed string of 32 zeros.
            if (length <= 0)
            {
                return "00000000000000000000000000000000";
            }

            byte[] hashBytes = new byte[length];
            Marshal.Copy(pHash, hashBytes, 0, (int)length);

            Marshal.FreeHGlobal(pKey);

            // Two uppercase hex digits per byte; the check in ReadLDFFile compares this text
            // exactly, so both sides must come from this method.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Formats bytes as uppercase hex, two digits each, like GetFileHash.
        /// </summary>
        private string MD5ToString(byte[] Hash)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Hash.Length; i++)
            {
                sb.Append(Hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Looks up the XPath for a logical name in the dictionary's map and returns the matched
        /// node's text; an unknown name or a missing node gives "", never null, so callers can
        /// lowercase the result directly.
        /// </summary>
        private string GetValue(XmlNode node, string Name, SMSGlobalData GlobalData)
        {
            if (GlobalData.VariableXPaths.ContainsKey(Name))
            {
                var xNode = node.SelectSingleNode(GlobalData.VariableXPaths[Name]);
                if (xNode != null)
                {
                    return xNode.InnerText;
                }
                else
                {
                    return "";
                }
            }
            return "";
        }
    }
}

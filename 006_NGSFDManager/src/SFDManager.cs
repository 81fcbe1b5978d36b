/*
 * Builds and reads staging packages: a zip of staging firmware and config files plus a
 * metadata.xml that lists each device's plug-in, firmware and config, checked by an MD5 over the
 * folder's other files. Saving runs SaveSFDPackage to write staging files into a fresh temp
 * folder, copies plug-ins and configs under Resources, writes and self-hashes metadata.xml, then
 * zips the folder over the target file behind a .backup copy. Reading unzips into a temp folder,
 * validates metadata.xml and rebuilds rules whose paths point into that folder. The singleton,
 * package template, application helper and plug-in temp directory are static and shared by every
 * caller, so GetManager with arguments must run before anything that needs the template or helper.
 */
using NGVendor;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using MeltaLor;
using NGSFDManager.Exception;
using GarnoBex;

namespace NGSFDManager
{
    public class SFDManager
    {
        private static SFDManager singleton;
        private static SMSPackage globalPackage;
        /// <summary>
        /// Supplies the metadata reader and firmware hash check used during firmware extraction; it
        /// is null unless the argument overload of GetManager created the singleton.
        /// </summary>
        private static ISFDApplicationManagerHelper applicationManager;
        /// <summary>
        /// Set by CleanTempDirectory during extraction and deleted by SaveSFDPackage once the
        /// extracted firmware has been copied out.
        /// </summary>
        private static DirectoryInfo tempDir;

        /// <summary>
        /// The arguments are stored only when this call creates the singleton; later calls ignore
        /// them, and if the parameterless overload ran first they are never stored.
        /// </summary>
        public static SFDManager GetManager(SMSPackage GlobalPackage, ISFDApplicationManagerHelper applicationManager)
        {
            if (singleton == null)
            {
                singleton = new SFDManager();
                globalPackage = GlobalPackage;
                SFDManager.applicationManager = applicationManager;
            }
            return singleton;
        }

        /// <summary>
        /// Returns the shared instance without setting the template or helper, so GetSDFPackage and
        /// firmware extraction throw a null reference if no earlier call supplied them.
        /// </summary>
        public static SFDManager GetManager()
        {
            if (singleton == null)
            {
                singleton = new SFDManager();
            }
            return singleton;
        }

        /// <summary>
        /// Both overloads return true for any input without inspecting it.
        /// </summary>
        public bool IsValidSFDPackage(SMSPackage Package)
        {
            return true;
        }

        public Boolean IsValidSFDPackage(String Filepath)
        {
            return true;
        }

        public GlobalEnumerations.IOReturnCodes SaveSFDPackageToFile(SMSPackage Package, String Filename, Dictionary<int, String> DefaultRuleDictionary)
        {
            var TempFolder = SFDManager.GetTempFolder();
            // Staging files go into a new temp folder first, and a non-SUCCESS code returns before
            // Resources or the target file is touched. This call is outside the try block, so an
            // exception SaveSFDPackage throws before its own try reaches the caller instead of
            // becoming a code.
            var ReturnCode = SaveSFDPackage(Package, TempFolder, DefaultRuleDictionary);
            if (ReturnCode != GlobalEnumerations.IOReturnCodes.SUCCESS)
                return ReturnCode;

            var backedUp = false;
            try
            {
                // The Resources tree sits beside the staging files, so both the archive and the
                // MD5 below cover it.
                System.IO.Directory.CreateDirectory(TempFolder + "\\Resources\\Plug-ins");
                System.IO.Directory.CreateDirectory(TempFolder + "\\Resources\\ConfigFiles");
                
                // Setup Metadata file.
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);
                var root = xmlDoc.CreateElement("staging-package");

                xmlDoc.AppendChild(root);

                var Metadata = xmlDoc.CreateElement("metadata");
                root.AppendChild(Metadata);
                var packageName = xmlDoc.CreateElement("name");
                var packageNotes = xmlDoc.CreateElement("notes");
                var packageVersion = xmlDoc.CreateElement("version");
                var packageHash = xmlDoc.CreateElement("hash");
                Metadata.AppendChild(packageName);
                Metadata.AppendChild(packageNotes);
                Metadata.AppendChild(packageVersion);
                Metadata.AppendChild(packageHash);
                packageName.InnerText = Package.Name;
                packageNotes.InnerText = Package.Notes.Trim();
                packageVersion.InnerText = Package.Version;
                // This root attribute gives the metadata format version, separate from the
                // package's own version element.
                var versionAttribute = xmlDoc.CreateAttribute("version");

                var packageDevices = xmlDoc.CreateElement("devices");
                root.AppendChild(packageDevices);

                versionAttribute.Value = "1.0";
                root.Attributes.Append(versionAttribute);

                // Create the meta data file.
                foreach (var mRule in Package.Rules)
                {
                    // A rule without a plug-in name or plug-in object writes no device element, so
                    // it is absent when the package is read back.
                    if (!string.IsNullOrEmpty(mRule.PluginFullname) && mRule.Plugin != null)
                    {
                        var packageDevice = xmlDoc.CreateElement("device");
                        var packageDevicePlugin = xmlDoc.CreateElement("plugin");
                        var packageDeviceFirmware = xmlDoc.CreateElement("firmware");
                        var packageDeviceConfig = xmlDoc.CreateElement("config");
                        var firmwareAttribute = xmlDoc.CreateAttribute("enabled");
                        var configAttribute = xmlDoc.CreateAttribute("enabled");

                        packageDevicePlugin.InnerText = mRule.Plugin.FullNameEx;
                        // The plug-in is copied whether or not firmware download is enabled. Its
                        // name, with spaces turned into underscores and SCNPLG appended, must
                        // match the path ReadMetaDataFile rebuilds from the plugin element; for
                        // example "Scanner X 1" gives Resources\Plug-ins\Scanner_X_1.SCNPLG.
                        // CreatePackage stores that extension without compression.
                        System.IO.File.Copy(mRule.Plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.PLG], TempFolder + @"\Resources\Plug-ins\" + mRule.Plugin.FullNameEx.Replace(" ", "_") + ".SCNPLG", true);

                        if (mRule.EnableFirmwareDownload)
                        {
                            // When firmware is disabled this element stays empty but is still
                            // written, with enabled set to NO.
                            packageDeviceFirmware.InnerText = @"Resources\Plug-ins\" + mRule.Plugin.FullNameEx.Replace(" ", "_") + ".SCNPLG";
                            firmwareAttribute.InnerText = "YES";
                        }
                        else
                        {
                            firmwareAttribute.InnerText = "NO";
                        }
                        if (mRule.EnableConfigureScanner)
                        {
                            if (!string.IsNullOrEmpty(mRule.ConfigFileSource))
                            {
                                try
                                {
                                    // When a config with the same cleaned file name is already in
                                    // ConfigFiles, the copy gets the plug-in family as a prefix.
                                    // Example: two rules using ...\my cfg.xml give my_cfg.xml for
                                    // the first and Family_my_cfg.xml for the second, with Family
                                    // taken from the second rule's plug-in.
                                    if(File.Exists(TempFolder + "\\Resources\\ConfigFiles\\" + System.IO.Path.GetFileName(cleanUnicode(mRule.ConfigFileSource, "#")).Replace(" ", "_")))
                                    {
                                        System.IO.File.Copy(mRule.ConfigFileSource, TempFolder + "\\Resources\\ConfigFiles\\" + mRule.Plugin.Family + "_" + System.IO.Path.GetFileName(cleanUnicode(mRule.ConfigFileSource, "#")).Replace(" ", "_"), true);
                                        packageDeviceConfig.InnerText = @"Resources\ConfigFiles\" + mRule.Plugin.Family + "_" + Path.GetFileName(cleanUnicode(mRule.ConfigFileSource, "#")).Replace(" ", "_");
                                    }
                                    else
                                    {
                                        System.IO.File.Copy(mRule.ConfigFileSource, TempFolder + "\\Resources\\ConfigFiles\\" + System.IO.Path.GetFileName(cleanUnicode(mRule.ConfigFileSource, "#")).Replace(" ", "_"), true);
                                        packageDeviceConfig.InnerText = @"Resources\ConfigFiles\" + Path.GetFileName(cleanUnicode(mRule.ConfigFileSource, "#")).Replace(" ", "_");

                                    }
                                    // Any exception while copying the config only marks it
                                    // disabled; the device element is still written.
                                    configAttribute.InnerText = "YES";
                                }
                                catch (System.Exception)
                                {
                                    configAttribute.InnerText = "NO";
                                }
                            }
                            else
                            {
                                configAttribute.InnerText = "NO";
                            }
                        }
                        else
                        {
                            configAttribute.InnerText = "NO";
                        }
                        // Every device gets all three children, even empty ones, because
                        // ReadMetaDataFile reads plugin, firmware and config without null checks,
                        // and a missing one would make the package INVALID.
                        packageDevices.AppendChild(packageDevice);
                        packageDevice.AppendChild(packageDevicePlugin);
                        packageDevice.AppendChild(packageDeviceFirmware);
                        packageDevice.AppendChild(packageDeviceConfig);
                        packageDeviceFirmware.Attributes.Append(firmwareAttribute);
                        packageDeviceConfig.Attributes.Append(configAttribute);
                    }
                }

                // Hashing runs after every Resources copy. metadata.xml does not exist yet and
                // CreateMd5ForFolder excludes it anyway, which lets the hash be stored inside it.
                var hash = CreateMd5ForFolder(TempFolder);
                packageHash.InnerText = hash ;
                
                // metadata.xml is written as UTF-8 and closed before AddSelfHash, so that call
                // sees the finished file.
                var xwriter = new XmlTextWriter(TempFolder + @"\" + "metadata.xml", System.Text.Encoding.UTF8);
                xmlDoc.Save(xwriter);
                xwriter.Flush();
                xwriter.Close();
                Validator.AddSelfHash(TempFolder + @"\" + "metadata.xml");

                // An existing target is renamed to .backup rather than deleted, so RestoreBackup
                // can bring it back; a failed rename stops the save with WRITE_PROTECTED.
                if (File.Exists(Filename))
                {
                    try
                    {
                        File.Move(Filename, Filename + ".backup");
                        backedUp = true;
                    }
                    catch
                    {
                        return GlobalEnumerations.IOReturnCodes.WRITE_PROTECTED;
                    }
                }

                // If packaging fails, the original file is restored from ".backup" and this falls
                // through to UNKNOWN.
                if (CompressionHandler.CreatePackage(TempFolder, Filename))
                {
                    // Cleared before the cleanup below, so an exception while deleting the backup
                    // cannot make the catch restore the old file over the new package.
                    backedUp = false;
                    if (File.Exists(Filename + ".backup"))
                        File.Delete(Filename + ".backup");
                    try
                    {
                        Directory.Delete(TempFolder, true);
                    }
                    catch (System.Exception)
                    {
                        // Do not really care if folder was not delete as it is just a temp and the OS will delete the temp soonish.
                    }

                    // SaveSFDPackage pointed Filename at the temp folder; only a successful save
                    // points it at the archive.
                    Package.Filename = Filename;
                    return GlobalEnumerations.IOReturnCodes.SUCCESS;
                }
                if (backedUp)
                    RestoreBackup(Filename);
            }

            catch (System.Exception)
            {
                if (backedUp)
                    RestoreBackup(Filename);
                return GlobalEnumerations.IOReturnCodes.UNKNOWN;
            }
            return GlobalEnumerations.IOReturnCodes.UNKNOWN;
        }

        public SMSPackage GetSDFPackage()
        {
            // Each call builds a fresh package from the shared template's global data, so the
            // template must have been supplied through GetManager.
            return new SMSPackage(SFDManager.globalPackage.GlobalData);
        }

        /// <summary>
        /// Problems are reported through the package's Status (MISSING, INVALID or OK), not through
        /// exceptions.
        /// </summary>
        public SMSPackage GetSDFPackage(String Filepath)
        {
            // Create a temporary folder.
            var TempFolder = SFDManager.GetTempFolder();

            var Package = GetSDFPackage();

            // This check runs before Filename is set, so a MISSING package keeps its default
            // Filename.
            if (!File.Exists(Filepath))
            {
                Package.Status = GlobalEnumerations.SMSPackageStates.MISSING;
                return Package;
            }

            Package.Filename = Filepath;
            try
            {
                // Overwrite is true, though the folder from GetTempFolder is new and empty.
                CompressionHandler.UncompressPackage(Filepath, TempFolder, true);
            }
            catch (System.Exception)
            {
                Package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
                return Package;
            }

            if (File.Exists(TempFolder + "\\metadata.xml"))
            {
                // The temp folder of a package read in full stays: the rules' plug-in and config
                // paths point into it.
                Package.ExtractedFilePath = TempFolder;
                // Read the metadata file.
                try
                {
                    ReadMetaDataFile(TempFolder, ref Package);
                }
                catch (System.Exception)
                {
                    Package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
                    return Package;
                }

                // A package that failed validation or the hash check comes back with a non-OK
                // status; its extracted copy is deleted, while an OK package keeps it.
                if (Package.Status != GlobalEnumerations.SMSPackageStates.OK)
                {
                    try
                    {
                        Directory.Delete(TempFolder, true);
                    }
                    catch (System.Exception)
                    {
                        // Do not really care if folder was not delete as it is just a temp and the OS will delete the temp soonish.
                    }
                }
                return Package;
            }

            // An archive that unpacks but has no top-level metadata.xml is INVALID.
            Package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
            return Package;
        }

        /// <summary>
        /// Checks run in order: Validator.CheckValidity on the raw file, then the stored hash
        /// against a fresh MD5 of the folder, and only then are device rules added. Any exception
        /// inside marks the package INVALID. Name, notes and version are already set when the hash
        /// check fails.
        /// </summary>
        private void ReadMetaDataFile(String Filepath, ref SMSPackage package)
        {
            var GlobalPackage = package.GlobalData;
            var xmlDoc = new XmlDocument();
            // A null resolver keeps Load from fetching DTDs or other external resources named in
            // the file.
            xmlDoc.XmlResolver = null;
            if (File.Exists(Filepath + "\\metadata.xml"))
            {
                try
                {
                    if (!Validator.CheckValidity(Filepath + "\\metadata.xml"))
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
                        return;
                    }
                    else
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.OK;
                    }
                    xmlDoc.Load(Filepath + "\\metadata.xml");
                    var packageNode = xmlDoc.SelectSingleNode("//metadata");
                    package.Name = packageNode.SelectSingleNode("name").InnerText;
                    package.Notes = packageNode.SelectSingleNode("notes").InnerText;
                    package.Version = packageNode.SelectSingleNode("version").InnerText;
                    var hash = packageNode.SelectSingleNode("hash").InnerText;
                    // The fresh hash covers every extracted file except the top-level
                    // metadata.xml, the same set the save side hashed, so changed content or an
                    // added, removed or moved file fails here.
                    if (hash != CreateMd5ForFolder(Filepath))
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
                        return;
                    }
                    var Nodes = xmlDoc.SelectNodes("//devices/device");
                    foreach (XmlNode deviceNode in Nodes)
                    {
                        // Create a new rule.
                        SMSRule newRule;
                        package.AddNewRule(out newRule);
                        // AddNewRule hands back the rule it creates through the out parameter, and
                        // its fields are filled in afterwards.
                        newRule.PluginFullname = deviceNode.SelectSingleNode("plugin").InnerText;
                        newRule.EnableFirmwareDownload = (deviceNode.SelectSingleNode("firmware").Attributes["enabled"].InnerText == "YES" ? true : false);
                        newRule.ConfigFileSource = deviceNode.SelectSingleNode("config").InnerText;
                        newRule.EnableConfigureScanner = (deviceNode.SelectSingleNode("config").Attributes["enabled"].InnerText == "YES" ? true : false);
                        // The plug-in path is rebuilt the same way the save side named the copy; a
                        // missing file leaves PluginFilename empty rather than failing the
                        // package.
                        newRule.PluginFilename = Filepath + "\\Resources\\Plug-ins\\" + newRule.PluginFullname.Replace(" ","_") + ".SCNPLG";
                        // The stored config path is relative, so it is joined to the extract
                        // folder. A disabled config has empty text, giving "folder\", which names
                        // the folder itself; File.Exists is then false and the source becomes
                        // empty.
                        newRule.ConfigFileSource = Filepath + "\\" + newRule.ConfigFileSource;
                        if (!File.Exists(newRule.PluginFilename))
                        {
                            newRule.PluginFilename = "";
                        }
                        if (!File.Exists(newRule.ConfigFileSource)) {
                            newRule.ConfigFileSource = "";
                        }
                    }
                }
                catch (System.Exception)
                {
                    package.Status = GlobalEnumerations.SMSPackageStates.INVALID;
                    return;
                }
            }
            else
            {
                package.Status = GlobalEnumerations.SMSPackageStates.MISSING;
                return;
            }
            package.Status = GlobalEnumerations.SMSPackageStates.OK;
        }

        /// <summary>
        /// A missing folder is not an error. IO and access failures become DELETE_FAILED and a bad
        /// path NOT_A_FOLDER, thrown as SFDManagerException so SaveSFDPackage can return that code.
        /// </summary>
        private void DeleteDirectory(String folderPath, bool recursive)
        {
            GlobalEnumerations.IOReturnCodes returnCodes = GlobalEnumerations.IOReturnCodes.SUCCESS;
            try
            {
                if (Directory.Exists(folderPath))
                    Directory.Delete(folderPath, recursive);
            }
            catch (IOException)
            {
                returnCodes = GlobalEnumerations.IOReturnCodes.DELETE_FAILED;
            }
            catch (UnauthorizedAccessException)
            {
                returnCodes = GlobalEnumerations.IOReturnCodes.DELETE_FAILED;
            }
            catch (ArgumentException)
            {
                returnCodes = GlobalEnumerations.IOReturnCodes.NOT_A_FOLDER;
            }

            if (returnCodes != GlobalEnumerations.IOReturnCodes.SUCCESS)
                throw new SFDManagerException("Delete folder failed", returnCodes, null);
        }

        /// <summary>
        /// Writes staging files for every rule into one folder, named after the first rule's
        /// firmware, under FolderPath plus the staging subpath, then mirrors the staging root into
        /// the old staging path. With no rules it returns SUCCESS and writes nothing.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes SaveSFDPackage(SMSPackage Package, String FolderPath, Dictionary<int, String> DefaultRuleDictionary)
        {
            if (Package.Rules.Count == 0)
            {
                return GlobalEnumerations.IOReturnCodes.SUCCESS;
            }

            GlobalEnumerations.IOReturnCodes ReturnCode = GlobalEnumerations.IOReturnCodes.SUCCESS;
            if (!Directory.Exists(FolderPath))
            {
                return GlobalEnumerations.IOReturnCodes.BAD_FOLDER;
            }

            // Filename holds the base folder here, and OldFolderPath is built from it before
            // FolderPath is extended.
            Package.Filename = FolderPath;
            FolderPath = FolderPath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH;
            String OldFolderPath = Package.Filename + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD;
            // The name takes the first rule's firmware from its second character up to the first
            // "-". Example: "XAB12-345" has "-" at index 5, so Substring(1, 4) gives "AB12" and
            // the folder Staging_Files-MAB12. This runs before the try, so a null plug-in or a
            // firmware with no "-" after its first character throws to the caller.
            String FolderName = "Staging_Files-M" + Package.Rules[0].Plugin.Firmware.Substring(1, Package.Rules[0].Plugin.Firmware.IndexOf("-", StringComparison.CurrentCulture) - 1);
            FolderPath = FolderPath + "\\" + FolderName;
            try
            {
                // The current and old staging folders are both cleared first; a delete failure
                // comes back as its IOCode through the SFDManagerException catch.
                DeleteDirectory(FolderPath, true);
                DeleteDirectory(OldFolderPath, true);

                Directory.CreateDirectory(FolderPath);

                ReturnCode = GlobalEnumerations.IOReturnCodes.SUCCESS;
                foreach (SMSRule Rule in Package.Rules)
                {
                    if (Rule.Plugin != null)
                    {
                        if (Rule.EnableFirmwareDownload || Rule.EnableConfigureScanner)
                        {
                            // A rule that enables configuration but has no config source is
                            // skipped entirely, even when firmware download is enabled.
                            if (Rule.EnableConfigureScanner && string.IsNullOrEmpty(Rule.ConfigFileSource))
                            {
                                //Do nothing.
                            }
                            else
                            {
                                // Firmware of exactly eight characters uses its first five; any
                                // other firmware uses the folder-name form. Example: "ABCDE123"
                                // gives MABCDE, and "XAB12-345" gives MAB12.
                                var stagingBaseName = Rule.Plugin.Firmware.Length == 8 ? "M" + Rule.Plugin.Firmware.Substring(0, 5) : "M" + Rule.Plugin.Firmware.Substring(1, Rule.Plugin.Firmware.IndexOf("-", StringComparison.CurrentCulture) - 1);
                                //extract firmwares from plugin file and if plugin file has no firmware, skip
                                if (System.IO.File.Exists(Rule.Plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.DAT]) && !System.IO.File.Exists(FolderPath + "\\" + stagingBaseName + ".STGDAT"))
                                {
                                    // Reached only when the plug-in has a DAT file and this base
                                    // name has no STGDAT yet, so the first rule with a given base
                                    // name supplies its firmware.
                                    var extractFirmwareStatus = ExtractFirmware(Rule);
                                    if (extractFirmwareStatus.Status.Equals(GlobalEnumerations.IOReturnCodes.SUCCESS))
                                    {
                                        System.IO.File.Copy(extractFirmwareStatus.Data, FolderPath + "\\" + stagingBaseName + ".STGDAT", true);
                                        // Data points inside tempDir, so the copy has to finish
                                        // before the folder is deleted; tempDir was set by
                                        // CleanTempDirectory inside ExtractFirmware.
                                        DeleteDirectory(tempDir.FullName, true);
                                    }
                                    else
                                    {
                                        throw new SFDManagerException("DAT Extraction failed", extractFirmwareStatus.Status, null);
                                    }
                                }
                                // The rule's own config wins. The default from
                                // DefaultRuleDictionary, keyed by rule Id, is used when
                                // configuration is disabled or the rule's source file is missing.
                                if (Rule.EnableConfigureScanner && System.IO.File.Exists(Rule.ConfigFileSource))
                                {
                                    if (!System.IO.File.Exists(FolderPath + "\\" + stagingBaseName + ".STGCFG"))
                                    {
                                        var SourceConfigFilepath = Rule.ConfigFileSource;
                                        var DestinationConfigFilepath = FolderPath + "\\" + stagingBaseName + ".STGCFG";
                                        // Returning here skips the copy into the old staging
                                        // folder.
                                        if (ConvertConfigToStaginConfig(SourceConfigFilepath, DestinationConfigFilepath, Rule.Plugin) != GlobalEnumerations.IOReturnCodes.SUCCESS)
                                            return GlobalEnumerations.IOReturnCodes.IO_EXCEPTION;
                                    }
                                }
                                else if (DefaultRuleDictionary.ContainsKey(Rule.Id))
                                {
                                    if ((File.Exists(DefaultRuleDictionary[Rule.Id])) && !System.IO.File.Exists(FolderPath + "\\" + stagingBaseName + ".STGCFG"))
                                    {
                                        var SourceConfigFilepath = DefaultRuleDictionary[Rule.Id];
                                        var DestinationConfigFilepath = FolderPath + "\\" + stagingBaseName + ".STGCFG";
                                        if (ConvertConfigToStaginConfig(SourceConfigFilepath, DestinationConfigFilepath, Rule.Plugin) != GlobalEnumerations.IOReturnCodes.SUCCESS)
                                            return GlobalEnumerations.IOReturnCodes.IO_EXCEPTION;
                                    }
                                }
                            }
                        }
                    }
                }

                // FolderPath\.. is the staging root that holds the firmware-named folder, so the
                // whole root is mirrored into the old staging path once every rule has been
                // handled.
                GlobalUtilities.CopyAll(new DirectoryInfo(FolderPath + @"\.."), new DirectoryInfo(OldFolderPath));
            }
            catch (SFDManagerException e)
            {
                // Codes from DeleteDirectory and failed extraction are returned as they are; any
                // other exception, including one from config conversion, becomes WRITE_FAILED.
                ReturnCode = e.IOCode;
            }
            catch (System.Exception)
            {
                ReturnCode = GlobalEnumerations.IOReturnCodes.WRITE_FAILED;
            }
            
            return ReturnCode;
        }

        /// <summary>
        /// Empties the shared plug-in temp folder, unpacks the plug-in's DAT archive there and asks
        /// GetFirmwareFileLocation for the firmware file; any exception gives UNKNOWN with no Data.
        /// </summary>
        private ExtractFWStatus<string> ExtractFirmware(SMSRule rule)
        {
            var status = new ExtractFWStatus<string>();
            try
            {
                var pluginPath = rule.Plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.DAT];
                CleanTempDirectory(SFDConstants.PluginDownloadTempFolder);
                var tempUncompressFolder = UncompressPluginFile(pluginPath);

                status = GetFirmwareFileLocation(tempUncompressFolder);
            }
            catch (System.Exception)
            {
                status.Status = GlobalEnumerations.IOReturnCodes.UNKNOWN;
            }
            return status;
        }

        /// <summary>
        /// Copies the archive into the plug-in temp folder without overwrite, so CleanTempDirectory
        /// must have emptied it first, then unpacks it into a subfolder named after the file
        /// without its extension. Example: C:\p\Scan.dat is copied to ...\Plug-in\Scan.dat and
        /// unpacked into ...\Plug-in\Scan.
        /// </summary>
        private static string UncompressPluginFile(string sourceZipFile)
        {
            var sourceFile = new FileInfo(sourceZipFile);
            string sourceFileName = sourceFile.Name;
            var tempZipFile = SFDConstants.PluginDownloadTempFolder + SFDConstants.Backslash + sourceFile.Name;
            var separators = new[] { SFDConstants.Backslash, SFDConstants.FullStop };
            File.Copy(sourceFile.FullName, tempZipFile);

            string tempUncompressFolder;
            // The split only has to yield at least two entries to be overwritten below. A name
            // with no "." or "\" gives one entry, and nameParts[1] then throws.
            var nameParts = sourceFileName.Split(separators, 100, StringSplitOptions.None);
            nameParts[0] = sourceFile.Name.Replace(sourceFile.Extension, string.Empty);
            nameParts[1] = sourceFile.Extension.Replace(SFDConstants.FullStop, string.Empty);
            tempUncompressFolder = SFDConstants.PluginDownloadTempFolder + SFDConstants.Backslash + nameParts[0];

            CompressionHandler.UncompressPackage(tempZipFile, tempUncompressFolder, true);
            return tempUncompressFolder;
        }

        #region "    --    Private - Scanner Plugin (XAP / Plugin.FilePaths[FileTypes.PLUGIN]) Handling"

        /// <summary>
        /// Only the first .xml file in the listing is read, and every path through it ends the
        /// loop. A folder with no .xml file, or metadata saying it holds no firmware, returns the
        /// default status with no Data.
        /// </summary>
        private ExtractFWStatus<string> GetFirmwareFileLocation(string tempUncompressFolder)
        {
            var status = new ExtractFWStatus<string>();
            var directory = new DirectoryInfo(tempUncompressFolder);

            foreach (var file in directory.GetFiles())
            {
                if (file.Extension.ToLower() == SFDConstants.MetaFileExtention)
                {
                    MetadataInformation metaData = applicationManager.ReadMetadataDatInfo(file.FullName);

                    if (!metaData.IsFirmwareFile)
                        break;

                    // The firmware name from the metadata is looked up beside the metadata file.
                    var firmwareDatFile = new FileInfo(file.DirectoryName + SFDConstants.Backslash + metaData.FirmwareFileName);

                    if (!firmwareDatFile.Exists)
                    {
                        status.Status = GlobalEnumerations.IOReturnCodes.FILE_NOT_EXIST;
                        break;
                    }

                    if (IsFirmwareFileValid(firmwareDatFile, metaData.FirmwareFileHash))
                    {
                        // After the named firmware passes the hash check, Data comes from a second
                        // scan: the first .dat file in the folder listing. If there is none,
                        // Status keeps its default.
                        foreach (var candidateFile in directory.GetFiles())
                        {
                            if (candidateFile.Extension.ToLower() == SFDConstants.DatFileExtention)
                            {
                                status.Data = candidateFile.FullName;
                                // Clearing the read-only flag lets the later recursive delete of
                                // the temp folder remove this file.
                                var uncompressFile = new FileInfo(status.Data) { IsReadOnly = false };
                                status.Status = GlobalEnumerations.IOReturnCodes.SUCCESS;
                                break;
                            }
                        }
                    }
                    else
                        status.Status = GlobalEnumerations.IOReturnCodes.UNKNOWN;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Stores the folder in the static tempDir, then empties it, clearing read-only flags first
        /// because deleting a read-only file throws; a missing folder is created instead.
        /// </summary>
        private static void CleanTempDirectory(string tempPath)
        {
            tempDir = new DirectoryInfo(tempPath);
            if (tempDir.Exists)
            {
                foreach (var file in tempDir.GetFiles())
                {
                    file.IsReadOnly = false;
                    file.Delete();
                }
                foreach (var subDirectory in tempDir.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
            else
            {
                tempDir.Create();
            }
        }

        /// <summary>
        /// Delegates to the application helper, so GetManager must have supplied it.
        /// </summary>
        private bool IsFirmwareFileValid(FileInfo fileInfo, string hashFromMetadata)
        {
            return applicationManager.IsFirmwareFileValid(fileInfo, hashFromMetadata);
        }

        #endregion
        /// <summary>
        /// Builds a staging config from a source config and the plug-in: the source root's version,
        /// the plug-in's models and firmware, a fixed GENERIC serial number, and the source's
        /// config-name text and attrib_list content. The source must contain config-name and
        /// attrib_list nodes, or a NullReferenceException propagates and SaveSFDPackage reports
        /// WRITE_FAILED. It returns SUCCESS whenever it does not throw.
        /// </summary>
        private GlobalEnumerations.IOReturnCodes ConvertConfigToStaginConfig(String sourceConfigFile, String targetStagingConfigFile, ScannerPlugInVersion plugIn)
        {
            // ***** Create the Source Config *****
            var sourceConfigFileXMLDoc = new XmlDocument();
            sourceConfigFileXMLDoc.XmlResolver = null;

            // ***** Create the Staging Config *****
            var stagingConfigFileXMLDoc = new XmlDocument();
            stagingConfigFileXMLDoc.XmlResolver = null;

            sourceConfigFileXMLDoc.Load(sourceConfigFile);

            var xmldecl = stagingConfigFileXMLDoc.CreateXmlDeclaration("1.0", null, null);
            stagingConfigFileXMLDoc.AppendChild(xmldecl);

            var root = stagingConfigFileXMLDoc.CreateElement("staging-config");

            // ***** Handle the version attribute *****
            var documentElement = sourceConfigFileXMLDoc.DocumentElement;
            // Without a non-empty version on the source root, neither the version nor the
            // app-version attribute is written.
            if (documentElement != null)
            {
                var version = documentElement.GetAttribute("version").Trim();
                if (!string.IsNullOrEmpty(version))
                {
                    // ***** Create the verion attribute *****
                    var versionAttribute = stagingConfigFileXMLDoc.CreateAttribute("version");
                    versionAttribute.InnerText = version.Trim();
                    root.Attributes.Append(versionAttribute);

                    // ***** Create the app-version attribute *****
                    var appversion = root.GetAttribute("app-version").Trim();
                    if (!string.IsNullOrEmpty(version))
                    {
                        var appversionAttribute = stagingConfigFileXMLDoc.CreateAttribute("app-version");
                        appversionAttribute.InnerText = appversion;
                        root.Attributes.Append(appversionAttribute);
                    }
                }
            }

            stagingConfigFileXMLDoc.AppendChild(root);
            var stagingConfigMetaData = stagingConfigFileXMLDoc.CreateElement("metadata");
            root.AppendChild(stagingConfigMetaData);

            var models = stagingConfigFileXMLDoc.CreateElement("models");
            foreach (string modelvalue in plugIn.Models)
            {
                var model = stagingConfigFileXMLDoc.CreateElement("model");
                model.InnerText = modelvalue;
                models.AppendChild(model);
                model = null;
            }
            var serialnumber = stagingConfigFileXMLDoc.CreateElement("serial-number");
            serialnumber.InnerText = "GENERIC";

            var firmware = stagingConfigFileXMLDoc.CreateElement("firmware");
            firmware.InnerText = plugIn.Firmware;

            var configname = stagingConfigFileXMLDoc.CreateElement("config-name");
            configname.InnerText = sourceConfigFileXMLDoc.SelectSingleNode("//config-name").InnerText;

            var attribList = stagingConfigFileXMLDoc.CreateElement("attrib_list");
            // InnerXml copies the child markup of attrib_list unchanged into the new document.
            attribList.InnerXml = sourceConfigFileXMLDoc.SelectSingleNode("//attrib_list").InnerXml;

            stagingConfigMetaData.AppendChild(models);
            stagingConfigMetaData.AppendChild(serialnumber);
            stagingConfigMetaData.AppendChild(firmware);
            stagingConfigMetaData.AppendChild(configname);
            root.AppendChild(attribList);
            if (System.IO.File.Exists(targetStagingConfigFile))
            {
                System.IO.File.Delete(targetStagingConfigFile);
            }
            // Written indented and in Encoding.Default, unlike metadata.xml, which is UTF-8.
            var xwriter = new XmlTextWriter(targetStagingConfigFile, System.Text.Encoding.Default);
            xwriter.Formatting = Formatting.Indented;
            stagingConfigFileXMLDoc.Save(xwriter);

            xwriter.Flush();
            xwriter.Close();
            xwriter = null;

            return GlobalEnumerations.IOReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Escapes the five XML special characters (&lt;, &gt;, &amp;, quote and apostrophe) for
        /// use in text or attribute values.
        /// </summary>
        private string toXMLString(string source)
        {
            return System.Security.SecurityElement.Escape(source);
        }

        /// <summary>
        /// Uses the same naming as SaveSFDPackage. It returns BAD_FOLDER for a missing base folder,
        /// IO_EXCEPTION when there are no rules or the package is incomplete, SUCCESS_BUT when the
        /// staging folder for the first rule's firmware already exists, and SUCCESS otherwise.
        /// Package.Filename is set to the base folder before the rule checks.
        /// </summary>
        public static GlobalEnumerations.IOReturnCodes IsSDFFolderExist(SMSPackage Package, String FolderPath)
        {
            if (!Directory.Exists(FolderPath))
            {
                return GlobalEnumerations.IOReturnCodes.BAD_FOLDER;
            }

            Package.Filename = FolderPath;
            FolderPath = FolderPath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH;

            if ((Package.Rules.Count == 0) || (!Package.IsStagingPackageComplete))
            {
                return GlobalEnumerations.IOReturnCodes.IO_EXCEPTION;
            }

            // Builds the same folder name as SaveSFDPackage, so a firmware with no "-" after its
            // first character throws here too.
            String FolderName = "Staging_Files-M" + Package.Rules[0].Plugin.Firmware.Substring(1, Package.Rules[0].Plugin.Firmware.IndexOf("-") - 1);
            FolderPath = FolderPath + "\\" + FolderName;

            if (Directory.Exists(FolderPath))
            {
                return GlobalEnumerations.IOReturnCodes.SUCCESS_BUT;
            }

            return GlobalEnumerations.IOReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Loops until the random name is unused, then creates the folder, so each caller gets its
        /// own empty directory ending in .sdfpkg.
        /// </summary>
        private static String GetTempFolder()
        {
            var ReturnPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdfpkg");
            while (Directory.Exists(ReturnPath))
                ReturnPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdfpkg");
            Directory.CreateDirectory(ReturnPath);
            return ReturnPath;
        }

        /// <summary>
        /// Deletes the partly written archive and renames .backup back into place. Errors are
        /// swallowed, so a failed restore leaves whatever files are there.
        /// </summary>
        private static void RestoreBackup(String Filename)
        {
            try
            {
                if (File.Exists(Filename))
                    File.Delete(Filename);
                File.Move(Filename + ".backup", Filename);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Hashes the relative path in lower case and then the contents of each file, in ordinal
        /// path order, as one MD5 stream. The top-level metadata.xml, which holds the hash, is left
        /// out. An empty folder never finalizes the hash, so md5.Hash throws.
        /// </summary>
        private static string CreateMd5ForFolder(string path)
        {
            // include nested folders
            var files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories)
                                 .Where(p => !p.Substring(path.Length + 1).Equals("metadata.xml", StringComparison.OrdinalIgnoreCase))
                                 .OrderBy(p => p).ToList();

            // One MD5 instance runs across every file, so the result depends on the file names,
            // their contents and their order.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

            for (int i = 0; i < files.Count; i++)
            {
                string file = files[i];

                // hash path
                string relativePath = file.Substring(path.Length + 1);
                // Lower-casing the relative path makes the hash ignore case changes in names,
                // while contents stay byte-exact. The Substring skips the separator after path, so
                // path must not end in one.
                byte[] pathBytes = System.Text.Encoding.UTF8.GetBytes(relativePath.ToLower());
                md5.TransformBlock(pathBytes, 0, pathBytes.Length, pathBytes, 0);

                // hash contents
                byte[] contentBytes = System.IO.File.ReadAllBytes(file);
                // Only the last file's contents finalize the transform, and Hash cannot be read
                // before that.
                if (i == files.Count - 1)
                    md5.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
                else
                    md5.TransformBlock(contentBytes, 0, contentBytes.Length, contentBytes, 0);
            }

            // The hex digits are joined without dashes and lower-cased, giving 32 characters.
            // Example: bytes AB 01 become "AB-01", then "ab01".
            return BitConverter.ToString(md5.Hash).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Replaces each UTF-16 code unit above U+007F with the replacement, so "café.xml" becomes
        /// "caf#.xml" and a character outside the Basic Multilingual Plane becomes "##".
        /// </summary>
        private string cleanUnicode(string input, string replacement) 
        { 
            Regex _nonAscii = new Regex(@"[^\u0000-\u007F]");
            return _nonAscii.Replace(input, replacement); 
        }

    }
}

/*
 * Partial class members that read the application's version and release type from settings, track
 * first-run flags and check-for-update messages, write and check files, read scanner configuration
 * files, count USB registry entries and shut down scanner control. Most methods read and write
 * through the shared Resources settings store, calling Save after each change so later runs see
 * it. IsFirstRun calls SetInstallationMessageForCheckForUpdate first, which stores the
 * installation message that GetCheckForUpdateStatusMessage returns when no last-update message
 * exists. Almost every failure is caught, logged and turned into a default value or an
 * IOReturnCodes member instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaLor;
using System.Windows.Forms;
using System.ServiceProcess;
using NGScannerCommunication;
using NLog;
using System.Diagnostics;
using DorriLia.Properties;
using Microsoft.Win32;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO.Ports;
using GarnoBex;
using System.IO;

namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region Methods

        public string GetApplicationVersionNumber()
        {
            try
            {
                Version version = new Version(Resources.GetSettingNode("/appconfig/application/version"));
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetApplicationVersionNumber) + version.Major + "." + version.Minor);
                return version.Major + "." + version.Minor;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetApplicationVersionNumber) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message);
                return "1.0";
            }

        }

        public string GetApplicationBuildNumber()
        {
            try
            {
                Version version = new Version(Resources.GetSettingNode("/appconfig/application/version"));
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetApplicationBuildNumber) + version.Build + "." + version.Revision);
                return version.Build + "." + version.Revision;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetApplicationBuildNumber) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message + "0.0");
                return "0.0";
            }
        }

        /// <summary>
        /// IsPreAlpha, IsBeta and IsAlpha all read the same type node and differ only in the text
        /// compared. The value is lower-cased first, so PreAlpha and PREALPHA both match, and at
        /// most one of the three can be true; a value such as release gives false for all of them.
        /// </summary>
        public bool IsPreAlpha()
        {
            try
            {
                string AppType = Resources.GetSettingNode("/appconfig/application/type");
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.IsPreAlpha) + DorriLiaRes.PreAlpha);
                // Any exception while reading or lower-casing the node is caught below, so the
                // method gives false rather than throwing.
                return (AppType.ToLower() == "prealpha");
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.IsPreAlpha) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }

        public bool IsBeta()
        {
            try
            {
                string AppType = Resources.GetSettingNode("/appconfig/application/type");
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.IsBeta) + AppType);
                return (AppType.ToLower() == "beta");
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.IsBeta) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }

        public bool IsAlpha()
        {
            try
            {
                string AppType = Resources.GetSettingNode("/appconfig/application/type");
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.IsAlpha) + DorriLiaRes.alphaState + AppType);
                return (AppType.ToLower() == "alpha");
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.IsAlpha) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Static, so it reads through ApplicationResource.GetManager() instead of the instance
        /// Resources, and it uses the app-first-run node, not the firstrun node that IsFirstRun
        /// uses; the two flags are tracked separately.
        /// </summary>
        public static bool IsAppFirstRun()
        {
            string isFirstRun = ApplicationResource.GetManager().GetSettingNode("/appconfig/application/app-first-run");
            bool firstRun = false;
            // The match is exact and case-sensitive, so True or TRUE counts as not first run and
            // leaves the node unchanged.
            if (isFirstRun == "true")
            {
                // The flag is flipped and saved before returning, so only the first call in the
                // lifetime of the settings file gives true; every later call, including a second
                // call in the same run, gives false.
                ApplicationResource.GetManager().SetSettingNode("/appconfig/application/app-first-run", "false");
                ApplicationResource.GetManager().Save(); //Save this new setting to file for futuer runs of the application
                firstRun = true;
                Trace.Write("This is first run of application");
            }
            else
            {
                Trace.Write("This is not first run of application");
            }
            return firstRun;
        }
        /// <summary>
        /// Same one-shot pattern as IsAppFirstRun but on the firstrun node. The installation
        /// message is set before the flag is checked, so it is written whether or not this turns
        /// out to be the first run.
        /// </summary>
        public bool IsFirstRun()
        {
            SetInstallationMessageForCheckForUpdate();
            string isFirstRun = Resources.GetSettingNode("/appconfig/application/firstrun");

            // Only the exact text true triggers the reset; once firstrun is saved as false, later
            // calls return false.
            if (isFirstRun == "true")
            {
                Resources.SetSettingNode("/appconfig/application/firstrun", "false");
                Resources.Save(); //Save this new setting to file for futuer runs of the application
                return true;
            }
            return false;
        }


        /// <summary>
        /// Writes the installation message only when both stored messages are non-empty and equal
        /// to the NoneText resource, that is, when neither has been filled in yet. After one write
        /// the installation node no longer equals NoneText, so later calls change nothing.
        /// </summary>
        public void SetInstallationMessageForCheckForUpdate()
        {
            try
            {
                string installationVersion = Resources.GetSettingNode("/appconfig/settings/check-for-update-message/installation");
                string lastUpdateVersion = Resources.GetSettingNode("/appconfig/settings/check-for-update-message/last-update");

                if (string.IsNullOrEmpty(installationVersion) == false && string.IsNullOrEmpty(lastUpdateVersion) == false &&
                    installationVersion.Equals(DorriLiaRes.NoneText) && lastUpdateVersion.Equals(DorriLiaRes.NoneText))
                {
                    // Goes through UpdateCheckForUpdateMessage with the installation tag, so the
                    // text is stored and saved in one step; the timestamp is the local short date
                    // and time at the moment of the call.
                    UpdateCheckForUpdateMessage(DorriLiaRes.InstallationSubTag, DorriLiaRes.InstallationOfTool + " " +
                        DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".");
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SetInstallationMessageForCheckForUpdate) + DorriLiaRes.CreatedTheCheckForUpdateMessage);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SetInstallationMessageForCheckForUpdate) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message);
            }
        }

        /// <summary>
        /// Returns a stored message in order of preference: the last-update message, then the
        /// installation message, and only if both are empty or NoneText a freshly built last-update
        /// text with the current time.
        /// </summary>
        public string GetCheckForUpdateStatusMessage()
        {
            // The fallback text is built before the try and is never saved, so each call that
            // reaches it reports the time of that call; an exception while reading settings also
            // ends with this text.
            string messageStatus = DorriLiaRes.LastUpdate + " " + DateTime.Now.ToShortDateString() + ", " +
                    DateTime.Now.ToShortTimeString() + ".";
            try
            {
                string lastUpdateVersion = Resources.GetSettingNode("/appconfig/settings/check-for-update-message/last-update");
                if ((string.IsNullOrEmpty(lastUpdateVersion) == false) && lastUpdateVersion != DorriLiaRes.NoneText)
                {
                    return lastUpdateVersion;
                }

                string installationVersion = Resources.GetSettingNode("/appconfig/settings/check-for-update-message/installation");
                if ((string.IsNullOrEmpty(installationVersion) == false) && installationVersion != DorriLiaRes.NoneText)
                {
                    return installationVersion;
                }

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetCheckForUpdateStatusMessage) + DorriLiaRes.GotCheckForUpdateStatusMessage);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetCheckForUpdateStatusMessage) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message);
            }
            return messageStatus;
        }

        /// <summary>
        /// Only the installation and last-update tags change a setting; any other messageType
        /// writes nothing but still logs the update message. Each write is saved at once, so the
        /// message survives a restart.
        /// </summary>
        public void UpdateCheckForUpdateMessage(string messageType, string message)
        {
            try
            {
                if (messageType == DorriLiaRes.InstallationSubTag)
                {
                    Resources.SetSettingNode("/appconfig/settings/check-for-update-message/installation", message);
                    Resources.Save();
                }
                else if (messageType == DorriLiaRes.LastUpdateSubTag)
                {
                    Resources.SetSettingNode("/appconfig/settings/check-for-update-message/last-update", message);
                    Resources.Save();
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.UpdateCheckForUpdateMessage) + DorriLiaRes.UpdatedCheckForUpdateMessage);

            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.UpdateCheckForUpdateMessage) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message);
            }
        }

        public void SaveWindowInfo(double top, double left, double height, double width, short state)
        {
        }

        /// <summary>
        /// Writes the whole string, replacing any existing file, and maps each failure kind to an
        /// IOReturnCodes value instead of throwing.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes SaveAsTextFile(string Path, string Data)
        {
            try
            {
                File.WriteAllText(Path, Data);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.SaveaStringOfTextToTheGivenPathAndFilename);
            }
            catch (Exception ex)
            {
                // The checks run from most specific to most general. DirectoryNotFoundException
                // and PathTooLongException derive from IOException, so they must be tested before
                // the IOException branch or they would be treated as generic IO errors.
                if (ex is UnauthorizedAccessException)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.DirecctoryAccessLost.ToString());
                    return GlobalEnumerations.IOReturnCodes.DirecctoryAccessLost;
                }
                else if (ex is DirectoryNotFoundException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.FileWriteFailed.ToString());
                    return GlobalEnumerations.IOReturnCodes.FileWriteFailed;

                }
                else if (ex is IOException)
                {
                    // IOException carries no distinct type for a locked file or a full disk, so
                    // the exception message, lower-cased, is searched for the resource texts to
                    // tell these cases apart.
                    if (ex.Message.ToLower().Contains(DorriLiaRes.UsedByAnotherProcess_Message))
                    {
                        logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.Exception +
                      DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.FileUsedByAnotherProcess.ToString());
                        return GlobalEnumerations.IOReturnCodes.FileUsedByAnotherProcess;
                    }
                    if (ex.Message.ToLower().Contains(DorriLiaRes.NotEnoughSpace))
                    {
                        // On a full disk the write may have left a partial file at Path, so it is
                        // deleted; a failed delete is ignored so that FileSystemFull is still
                        // returned.
                        if (File.Exists(Path))
                        {
                            try
                            {
                                File.Delete(Path);
                                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.FilePathDeleted);
                            }
                            catch (Exception) { }

                        }
                        logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.Exception +
                        DorriLiaRes.Colon + ex.Message + GlobalEnumerations.IOReturnCodes.FileSystemFull.ToString());
                        return GlobalEnumerations.IOReturnCodes.FileSystemFull;
                    }
                }
                // Reached by any exception not returned above, including an IOException whose
                // message matches neither text, which all end as FileWriteFailed.
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + DorriLiaRes.Exception +
                   DorriLiaRes.Colon + ex.Message +
                    GlobalEnumerations.IOReturnCodes.FileWriteFailed.ToString());
                return GlobalEnumerations.IOReturnCodes.FileWriteFailed;
            }
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SaveAsTextFile) + GlobalEnumerations.IOReturnCodes.Success.ToString());
            return GlobalEnumerations.IOReturnCodes.Success;
        }

        /// <summary>
        /// A missing file is reported as FileWriteFailed, the same code SaveAsTextFile uses, so
        /// callers cannot tell a missing input from a failed write by the code alone.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes IsValidFile(string Filename, GlobalEnumerations.FileTypes FileType)
        {
            if (!File.Exists(Filename))
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.IsValidFile) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + GlobalEnumerations.IOReturnCodes.FileWriteFailed.ToString());
                return GlobalEnumerations.IOReturnCodes.FileWriteFailed;
            }
            // These file types are accepted on existence alone, with no schema check.
            // StaticConfiguration is in this group only when it ends in .STGSTC. Other
            // StaticConfiguration files go on to XML validation. SMS and staging packages are zip
            // archives; their hash is checked when the package is opened.
            if ((FileType == GlobalEnumerations.FileTypes.Scanner_Batch)
                || (FileType == GlobalEnumerations.FileTypes.Script) ||
                ((FileType == GlobalEnumerations.FileTypes.StaticConfiguration) && Filename.ToUpper().EndsWith(".STGSTC")) ||
                FileType == GlobalEnumerations.FileTypes.ScannerStaticConfigurationType ||
                FileType == GlobalEnumerations.FileTypes.SMSPackage || FileType == GlobalEnumerations.FileTypes.Package ||
                FileType == GlobalEnumerations.FileTypes.Flexi_Configuration
                )
            {
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.IsValidFile) + GlobalEnumerations.IOReturnCodes.Success.ToString());
                return GlobalEnumerations.IOReturnCodes.Success;
            }
            // Every type not listed above goes to Validator.CheckValidity, including
            // StaticConfiguration files without the .STGSTC ending. For example, plant.stgstc of
            // that type returns Success at once, while plant.xml of the same type is validated and
            // gives InvalidFile if the check fails.
            if (!Validator.CheckValidity(Filename))
            {
                //XML not Valid
                return GlobalEnumerations.IOReturnCodes.InvalidFile;
            }
            //Success
            return GlobalEnumerations.IOReturnCodes.Success;
        }

        /// <summary>
        /// Convenience overload that discards the out version.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes CheckConfigurationCompatibility(string filePath) {
            Version compatibleVersion;
            return CheckConfigurationCompatibility(filePath, out compatibleVersion);
        }
        public GlobalEnumerations.IOReturnCodes CheckConfigurationCompatibility(string filePath, out Version compatibleVersion)
        {
            // The out value is set to 1.0.0 here and is not changed anywhere later in this method,
            // so every return path reports that value.
            compatibleVersion = new Version("1.0.0");
            String invariant;
            Version compatible;
            GlobalEnumerations.IOReturnCodes retCode;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch any external DTD or entity that the
                // file refers to.
                doc.XmlResolver = null;
                doc.Load(filePath);
                // GetAttribute returns an empty string when the root has no version attribute,
                // which leads to the Success path below for files without a version.
                invariant = doc.DocumentElement.GetAttribute("version").Trim();
                if (string.IsNullOrEmpty(invariant))
                {
                    // old configuration file. load it
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.CheckConfigurationCompatibility) + GlobalEnumerations.IOReturnCodes.Success.ToString());
                    return GlobalEnumerations.IOReturnCodes.Success;
                }

                // A version text that System.Version cannot parse throws and is reported as
                // VersionsMismatch by the catch. The match below uses Version equality, which
                // includes unset parts, so a file with version 2.1 does not match an entry of
                // 2.1.0.
                compatible = new Version(invariant);
                retCode = (GetCompatibleConfigVersions.Contains(compatible)) ? GlobalEnumerations.IOReturnCodes.Success : GlobalEnumerations.IOReturnCodes.VersionsMismatch;
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.CheckConfigurationCompatibility) + retCode.ToString());
                return (GetCompatibleConfigVersions.Contains(compatible)) ? GlobalEnumerations.IOReturnCodes.Success : GlobalEnumerations.IOReturnCodes.VersionsMismatch;
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.CheckConfigurationCompatibility) + DorriLiaRes.Exception +
                 DorriLiaRes.Colon + e.Message + GlobalEnumerations.IOReturnCodes.VersionsMismatch.ToString());
                return GlobalEnumerations.IOReturnCodes.VersionsMismatch;
            }

        }

        /// <summary>
        /// Builds a ScannerFileItem from the XML inside a scanner configuration file, or returns
        /// null if the file is missing, the type or extension is not handled, a required node is
        /// absent or the plugin lookup fails. The extension test uses Contains, not EndsWith, so
        /// the marker may appear anywhere in the path.
        /// </summary>
        private ScannerFileItem Get123Scan2FileInfo(string file, GlobalEnumerations.FileTypes fileType)
        {
            if (!File.Exists(file)) return null;

            switch (fileType)
            {
                case GlobalEnumerations.FileTypes.StaticConfiguration:
                case GlobalEnumerations.FileTypes.ScannerConfigurationType:
                    if (file.ToLower().Contains(".stgstc") || file.ToLower().Contains(".scnstc"))
                    {
                        try
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.XmlResolver = null;
                            xDoc.Load(file);
                            string firmware, configName, model, serialNumber, dateOfManu, firmwareReadable;
                            configName = string.Empty; dateOfManu = string.Empty; firmwareReadable = string.Empty;
                            // firmware, model and serial-number are required: if a node is
                            // missing, SelectSingleNode gives null, reading InnerText throws, and
                            // the catch returns null. date-of-manu and config-name are optional
                            // and stay empty when absent.
                            firmware = xDoc.SelectSingleNode("//firmware").InnerText;
                            model = xDoc.SelectSingleNode("//model").InnerText;
                            serialNumber = xDoc.SelectSingleNode("//serial-number").InnerText;
                            if(xDoc.SelectSingleNode("//date-of-manu") != null )
                            dateOfManu = xDoc.SelectSingleNode("//date-of-manu").InnerText.Trim();
                            if(xDoc.SelectSingleNode("//config-name") != null)
                            configName = xDoc.SelectSingleNode("//config-name").InnerText.Trim();
                           // Config names are cut to 16 characters and then trimmed; for example,
                           // Dock scanner 01 A becomes Dock scanner 01 followed by a space, and
                           // the trim leaves Dock scanner 01.
                           if (configName.Length > 16)
                            {
                                configName = configName.Substring(0, 16).Trim();
                            }
                            // The display name is taken from the first lookup before any fallback,
                            // so when the fallback plugin is used the item keeps the display name
                            // from the first lookup.
                            var scannerPlugInVersion = GetScannerPluginVersion(model, firmware);
                            firmwareReadable = scannerPlugInVersion.FirmwareDisplayName;

                            if (!scannerPlugInVersion.IsAvailable)
                            {
                                // Falls back to the latest plugin for the model and firmware,
                                // passing empty strings for the other two arguments. In this
                                // branch, if that is also unavailable, no item is made.
                                scannerPlugInVersion = GetLatestScannerPluginVersion(model, firmware, "", "");
                                if (!scannerPlugInVersion.IsAvailable)
                                {
                                    logger.Error(GetFunctionName(GetType().Name, "Get123Scan2FileInfo") + DorriLiaRes.Exception + DorriLiaRes.Colon);
                                    return null;
                                }
                            }
                            if (scannerPlugInVersion != null)
                            {
                                ScannerFileItem item = new ScannerFileItem(file, fileType, scannerPlugInVersion,
                                    model, serialNumber);
                                item.Firmware = firmware;
                                item.FirmwareDisplayName = firmwareReadable;
                                item.ConfigName = configName;
                                item.DateOfManu = dateOfManu;

                                if (xDoc.SelectSingleNode("//time-stamp")!=null)
                                {
                                    DateTime timeStamp = new DateTime();
                                    // Parsed only in the exact day/month/year, 24-hour format with
                                    // the invariant culture; a value in any other form leaves
                                    // TimeStamp at its default without an error.
                                    if (DateTime.TryParseExact(xDoc.SelectSingleNode("//time-stamp").InnerText, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out timeStamp))
                                    {
                                        item.TimeStamp = timeStamp;
                                    }
                                }
                                return item;
                            }
                            logger.Info(GetFunctionName(GetType().Name,
                                DorriLiaRes.Get123Scan2FileInfo) + GlobalEnumerations.FileTypes.StaticConfiguration.ToString());
                        }
                        catch (Exception ex)
                        {
                            logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Get123Scan2FileInfo) +
                                DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                            return null;
                        }

                    }
                    break;
                case GlobalEnumerations.FileTypes.ScannerStaticConfigurationType:
                    if (file.ToLower().Contains(".stgcfg"))
                    {
                        try
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.XmlResolver = null;
                            xDoc.Load(file);
                            string firmware, configName, model, serialNumber;
                            // In this branch all four nodes, including config-name, are required
                            // and each value is trimmed; a missing node throws and the catch
                            // returns null.
                            firmware = xDoc.SelectSingleNode("//firmware").InnerText.Trim();
                            model = xDoc.SelectSingleNode("//model").InnerText.Trim();
                            serialNumber = xDoc.SelectSingleNode("//serial-number").InnerText.Trim();
                            configName = xDoc.SelectSingleNode("//config-name").InnerText.Trim();
                            if (configName.Length > 16)
                            {
                                configName = configName.Substring(0, 16).Trim();
                            }
                            var scannerPlugInVersion = GetScannerPluginVersion(model, firmware);
                            if (!scannerPlugInVersion.IsAvailable)
                            {
                                scannerPlugInVersion = GetLatestScannerPluginVersion(model, firmware, "", "");
                                // Unlike the configuration branch above, an unavailable plugin
                                // here still yields an item: the version is renamed Unknown and
                                // given the file's firmware if its own is blank, so the file can
                                // be listed without a matching plugin.
                                if (!scannerPlugInVersion.IsAvailable)
                                {
                                    if (scannerPlugInVersion.Firmware == null || scannerPlugInVersion.Firmware == "")
                                    {
                                        scannerPlugInVersion.Firmware = firmware;
                                    }
                                    scannerPlugInVersion.Name = "Unknown";
                                    ScannerFileItem scannerFileItem = new ScannerFileItem(file, fileType, scannerPlugInVersion, model, serialNumber);
                                    scannerFileItem.Firmware = firmware;
                                    scannerFileItem.ConfigName = configName;
                                    return scannerFileItem;
                                }
                            }
                            if (scannerPlugInVersion != null)
                            {
                                ScannerFileItem scannerFileItem = new ScannerFileItem(file, fileType, scannerPlugInVersion, model, serialNumber);
                                scannerFileItem.Firmware = firmware;
                                scannerFileItem.ConfigName = configName;
                                return scannerFileItem;								
                            }
                            logger.Info(GetFunctionName(GetType().Name,
                                DorriLiaRes.Get123Scan2FileInfo) + file.ToLower().Contains(".stgcfg").ToString());
                        }
                        catch (Exception ex)
                        {
                            logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Get123Scan2FileInfo) +
                                DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                            return null;
                        }

                    }
                    break;
            }
            return null;
        }
        /// <summary>
        /// Counts device instances under every USB enumeration key whose name starts with the
        /// VID_05E0 prefix, ignoring case, and reports whether the total is above
        /// TriggerForScannerEntriesInRegistryCount. For example, one matching key with 3 instance
        /// subkeys and another with 2 give 5, which returns false for a trigger of 5 and true for
        /// 4.
        /// </summary>
        public bool IsTooManyScannerEntriesInRegistry()
        {
            int totalNo = 0;
            Regex mivanixVid = new Regex("^VID_05E0", RegexOptions.IgnoreCase);
            RegistryKey USBEnum = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");
            foreach (var mivanixvidkeyname in USBEnum.GetSubKeyNames())
            {

                if (mivanixVid.Match(mivanixvidkeyname).Success)
                {
                    RegistryKey optivid = USBEnum.OpenSubKey(mivanixvidkeyname);
                    // Each subkey of a matching vendor key is one device instance, so the lengths
                    // are summed across all matching keys.
                    totalNo = totalNo + optivid.GetSubKeyNames().Length;

                }

            }
            if (totalNo > TriggerForScannerEntriesInRegistryCount)
                return true;
            return false;
        }
        /// <summary>
        /// Returns the stored retry count; nothing in this method limits or checks its value.
        /// </summary>
        public int GetMaximumFirmwareUpdateRetryAttempts()
        {
            return firmwareUpdateRetryCount;
        }

        //Published properties
        public RSMControl RSMControl { get { return rsmControl; } }
        public DSLManager DSL { get { return dsl; } }

        public FlexiScriptManager FlexiScriptManagerInstance { get { return fsm; } }

        public ScanToneManager ScanTone { get { return scantonemanager; } }


        public NGStatistics.StatisticsManager StatManager { get { return statisticsManager; } }

        public void StopHostAutoSwitching()
        {
            try
            {
                rsmControl.SetCoreScannerAutoSwitching(false);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.StopHostAutoSwitching) + DorriLiaRes.StopedHostAutoSwitching);

            }
            catch (Exception) { }//ignore errors here
        }

        /// <summary>
        /// Settable only from inside ApplicationManager; nothing here sets it.
        /// </summary>
        public Version RSMDriverVersion
        {
            get;
            private set;
        }

        public bool IsClosed
        {
            get { return isClosed; }
        }

        /// <summary>
        /// Shutdown sequence for scanner control. isClosed is set before anything else, so IsClosed
        /// reports true even if a later step throws. Any exception stops the remaining steps and is
        /// only logged.
        /// </summary>
        public void CleanUp()
        {
            isClosed = true;

            try
            {
                if (memoryManagerThread.IsAlive)
                {
                    memoryManagerThread.Abort();
                }

                // StopHostAutoSwitching swallows its own errors, so a failure there never skips
                // the steps that follow.
                StopHostAutoSwitching();
                // The handler is detached before the reboot and Cleanup calls, so
                // rsmControl_ScannersFound is no longer called through this event after this
                // point. RSMControl returns rsmControl, so this is the same object used below.
                RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(rsmControl_ScannersFound);
                RebootAllScanners();
                rsmControl.Cleanup();
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.CleanUp) + "Application clean up successfull");
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.CleanUp) + DorriLiaRes.Exception +
                    DorriLiaRes.Colon + e.Message);
            }


        }

        public void RebootAllScanners()
        {
            rsmControl.RebootAllScanners();
        }

        /// <summary>
        /// Takes object and casts it to RSMScanner, so an argument of any other type throws
        /// InvalidCastException, which is caught and logged like a failed reboot.
        /// </summary>
        private void rebootScanner(Object scanner)
        {
            try
            {

                rsmControl.RebootDevice((RSMScanner)scanner);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.rebootScannerFunc) + DorriLiaRes.SucessfullRebootScanner);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.rebootScannerFunc) + DorriLiaRes.Exception +
                   DorriLiaRes.Colon + ex.Message);
            }
        }

        public SPCIControl SPCIControl
        {
            get { return spciControl; }
        }
        #endregion

        #region IScannerDataProvider Implementation
        /// <summary>
        /// List.Sort on strings uses culture-aware comparison, not numeric order, so COM10 is
        /// placed before COM2.
        /// </summary>
        public List<string> GetCOMPortList()
        {
            List<string> comList = new List<string>(SerialPort.GetPortNames());
            comList.Sort();
            return comList;
        }
        #endregion

        /// <summary>
        /// Read once from settings and cached in the field, so later changes to the setting are not
        /// seen until a new manager is made. The setting is split on commas without an empty check,
        /// so an empty value gives a list holding one empty entry.
        /// </summary>
        private List<string> ExceptionScannersForBarcodePrint
        {
            get
            {
                if (_exScanerForBarcodePrint == null)
                {
                    _exScanerForBarcodePrint = new List<string>();
                    string val = Resources.GetSettingNode("/appconfig/settings/scanners/exception-scanners-for-barcode-print");
                    _exScanerForBarcodePrint = val.Split(',').Select(s => s.Trim()).ToList();

                }
                return _exScanerForBarcodePrint;

            }

        }
        /// <summary>
        /// Cached like the barcode-print list, but an empty or missing setting leaves an empty list
        /// instead of splitting.
        /// </summary>
        public List<string> ExceptionScannersForDataView
        {
            get
            {
                if (_exScanerForDataView == null)
                {
                    _exScanerForDataView = new List<string>();
                    string val = Resources.GetSettingNode("/appconfig/settings/scanners/exception-scanners-for-dataview");
                    if (!String.IsNullOrEmpty(val))
                    {
                        _exScanerForDataView = val.Split(',').Select(s => s.Trim()).ToList();
                    }
                }
                return _exScanerForDataView;

            }

        }

        /// <summary>
        /// Unlike the other lists, this one is rebuilt from settings on every access and the field
        /// is overwritten each time, so callers always see the current setting.
        /// </summary>
        public List<string> LegacyScannersList
        {
            get
            {
                legacyScannersList = new List<string>();
                string val = Resources.GetSettingNode("/appconfig/settings/scanners/legacy-scanners-for-scanner-families");
                if (!String.IsNullOrEmpty(val))
                {
                    legacyScannersList = val.Split(',').Select(s => s.Trim()).ToList();
                }
                return legacyScannersList;
            }
        }

        /// <summary>
        /// Cached on first access; an empty setting gives an empty list.
        /// </summary>
        public List<string> ExceptionNamesForConfigName
        {
            get
            {
                if (_exNamesForConfigName == null)
                {
                    _exNamesForConfigName = new List<string>();
                    string val = Resources.GetSettingNode("/appconfig/settings/config-name-exceptions");
                    if (!String.IsNullOrEmpty(val))
                    {
                        _exNamesForConfigName = val.Split(',').Select(s => s.Trim()).ToList();
                    }
                }
                return _exNamesForConfigName;
            }
        }

        #region IApplicationManager logic
        /// <summary>
        /// The family is matched against the cached exception list with current-culture,
        /// case-insensitive comparison, so MP7000 and mp7000 are treated alike.
        /// </summary>
        public bool IsScannerNotSupportForBarcodePrint(string family)
        {
            return ExceptionScannersForBarcodePrint.Contains(family, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Returns whatever string Images.GetImage gives for the Application image type and the
        /// SPCI key.
        /// </summary>
        public string GetSPCIBarcode()
        {
            return MeltaLor.Images.GetImage(GlobalEnumerations.NGImageType.Application, "SPCI");
        }
        #endregion
    }
}

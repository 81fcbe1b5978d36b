/*
 * Manages the SMS packages that this part of the application manager handles. A package file is
 * loaded through smsPackageManager, and each rule's plugin is matched against the installed
 * plugins, with the plugin imported from the package's extracted plugin folder along the way.
 * Packages are saved, and the recent file list is updated after a load or a successful save.
 * EmailSMSPackage saves a copy through SaveSMSPackage into a fresh temp folder, mails it and
 * restores the package's Filename afterwards. GetSMSScannerDOM turns a package into a Scanner
 * parameter tree for display, and small helpers pick a child scanner for a Bluetooth primary,
 * clean device registrations through RSMControl and set the alive flag on rsmControl.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.Serialization;

using NLog;

using NGEmailClient;
using NGReportGen;
using NGScannerCommunication;
using NGSFDManager;
using RentaNex;
using MeltaLor;
using NGStatistics;
using NGSynapseCodec;
using NGVendor;
using NGWebServiceManager;


namespace DorriLia
{
  // Class implements the public interface "ISFDApplicationManagerHelper" and it is responsible for SFD Functionalities.
  public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
  {
    #region Select Imaging Scanner

    /// <summary>
    /// This method provides imaging scanners.
    /// </summary>
    /// <param name="rsmScanner">it represents scanner type</param>
    /// <param name="scannerList">it holds collection of scanners</param>
    /// <returns>imaging scanner</returns>
    public RSMScanner SelectImagingScanner(RSMScanner rsmScanner, ObservableCollection<ScannerEx> scannerList)
    {
        // Only a Bluetooth primary is swapped: the first entry in scannerList whose
        // ParentScannerID equals the primary's Id supplies the returned Scanner. Later matches are
        // ignored.
        if (rsmScanner.BluetoothState == BluetoothTypes.Primary)
        {
            foreach (ScannerEx ex in scannerList)
            {
                if (ex.ParentScannerID == rsmScanner.Id) { return ex.Scanner; }
            }
        }
        // Non-primary scanners, and primaries with no matching child in the list, come back
        // unchanged.
        return rsmScanner;
    }

    #endregion Select Imaging Scanner

    #region Registry clean-up Method

    /// <summary>
    /// This method clears registries. 
    /// </summary>
    public void StartRegistryCleanUp()
    {
        // Clears Un-Installed RSM Scanners Entries and removes Registry entries.
        this.RSMControl.UninstallDevices(); 
    }

    #endregion Registry clean-up Method

    #region Alive Status

    /// <summary>
    /// This function update's the Alive status. 
    /// </summary>
    /// <param name="isAlive">it accepts a boolean value</param>
    public void SetApplicationAliveStatus(bool isAlive)
    {
        // Assigns through the rsmControl field directly, while StartRegistryCleanUp goes through
        // the RSMControl property.
        this.rsmControl.ApplicationAliveState = isAlive;
    }

    #endregion Alive Status

    #region Package methods

    /// <summary>
    /// This Method Gets SMS Package
    /// </summary>
    /// <returns>Returns SMS Package</returns>
    public SMSPackage GetSMSPackage()
    {
        // With no package manager the result is null; otherwise the freshly fetched package is
        // flagged as saved so it starts out unmodified.
        if (null != this.smsPackageManager)
        {
            SMSPackage smsPackage = this.smsPackageManager.GetSMSPackage();
            smsPackage.GlobalData.IsSaved = true;
            return smsPackage;
        }
        return null;
    }

    /// <summary>
    /// This Method Gets SMS Package
    /// </summary>
    /// <param name="Filepath">SMS package file path</param>
    /// <param name="UpdateRecentFileList">Update recent file list flag</param>
    /// <returns>Returns SMS Package</returns>
    public SMSPackage GetSMSPackage(string Filepath, bool UpdateRecentFileList)
    {
        // Any status other than Valid returns the package at once, before any rule or plugin is
        // touched and without changing IsSaved or the recent file list.
        SMSPackage package = this.smsPackageManager.GetSMSPackage(Filepath);
        if (GlobalEnumerations.SMSPackageStates.Valid != package.Status)
        {
            return package;
        }

        string strMessage;
        // Rules are handled in order, and the first rule that hits a fatal plugin case returns the
        // package with an error Status. Rules after it keep whatever Plugin, Latest_Plugin and
        // PluginState they had.
        foreach (SMSRule rule in package.Rules)
        {
            ScannerPlugInVersion PluginVersion;
            // GetPlugin looks the plugin up by full name and yields both its state and its
            // version; that out version is what later becomes rule.Plugin.
            GlobalEnumerations.PluginStates state = this.GetPlugin(rule.PluginFullname, out PluginVersion);
            ParameterValue ManagementProtocol;
            switch (state)
            {
                // Not installed and outdated plugins share one path: the plugin file must sit at
                // ExtractedFilePath\PluginFolder\PluginFilename inside the extracted package. For
                // example "C:\x" + "\\" + "plugins" + "\\" + "p.dll" gives "C:\x\plugins\p.dll".
                case GlobalEnumerations.PluginStates.NotInstalled:
                case GlobalEnumerations.PluginStates.Outdated:
                    if (File.Exists(package.ExtractedFilePath + "\\" + package.GlobalData.PluginFolder + "\\" + rule.PluginFilename))
                    {
                        // Import the plugin:
                        GlobalEnumerations.IOReturnCodes result = this.ImportPlugin(package.ExtractedFilePath + "\\" + package.GlobalData.PluginFolder + "\\" + rule.PluginFilename, out strMessage);
                        // State and version are queried again so the rule records the plugin as it
                        // is after the import. Three import codes end processing:
                        // PluginDiscontinued sets InternalPluginImportError, PluginPushdownload
                        // sets DiscontinuedPlugin and records the plugin name, and
                        // ExternalPluginFirmwareNotExist sets FirmwareFileNotExist. Any other code
                        // carries on with the re-queried state.
                        state = this.GetPlugin(rule.PluginFullname, out PluginVersion);

                        // Discontinued error
                        if (GlobalEnumerations.IOReturnCodes.PluginDiscontinued == result)
                        {
                            package.Status = GlobalEnumerations.SMSPackageStates.InternalPluginImportError;
                            logger.Error(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                GlobalEnumerations.SMSPackageStates.InternalPluginImportError.ToString());
                            return package;
                        }
                            // Pushdownload error
                        else if (GlobalEnumerations.IOReturnCodes.PluginPushdownload == result)
                        {
                            package.Status = GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin;
                            // This code stores the rule's full plugin name in
                            // PkgDiscontinuedPlugin so the caller can tell which plugin stopped
                            // the load.
                            logger.Error(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin.ToString());

                            package.PkgDiscontinuedPlugin = rule.PluginFullname;
                            return package;
                        }
                        // Firmwarefilepath error
                        else if (GlobalEnumerations.IOReturnCodes.ExternalPluginFirmwareNotExist == result)
                        {
                            package.Status = GlobalEnumerations.SMSPackageStates.FirmwareFileNotExist;
                            // A missing firmware file referenced by the plugin is reported as its
                            // own package status.
                            logger.Error(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                GlobalEnumerations.SMSPackageStates.FirmwareFileNotExist.ToString());
                            return package;
                        }

                        // Verify the plugin has been imported and exists now:
                        logger.Info(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                Properties.DorriLiaRes.FileExists);
                    }
                    else
                    {
                        package.Status = GlobalEnumerations.SMSPackageStates.InternalPluginImportError;
                        // A plugin that is needed but absent from the package folder fails the
                        // whole load with InternalPluginImportError.
                        logger.Error(GlobalEnumerations.SMSPackageStates.InternalPluginImportError);
                        return package;
                    }
                    // Leaving the switch here lets the rule pick up the state and version obtained
                    // after the import.
                    break;
                // An already installed plugin is still re-imported from the package's copy when
                // that file exists, with the same three result codes mapped to the same package
                // states. Unlike the branch above, this work is wrapped in a try block.
                case GlobalEnumerations.PluginStates.Installed:
                    // Verify the plugin exists still from when the package was created:
                    try
                    {
                        if (File.Exists(package.ExtractedFilePath + "\\" + package.GlobalData.PluginFolder + "\\" + rule.PluginFilename))
                        {
                            // Import the plugin:
                            GlobalEnumerations.IOReturnCodes result = this.ImportPlugin(package.ExtractedFilePath + "\\" + package.GlobalData.PluginFolder + "\\" + rule.PluginFilename, out strMessage);
                            // The state is queried again after the import, as in the not-installed
                            // branch, so the rule records the post-import plugin.
                            state = this.GetPlugin(rule.PluginFullname, out PluginVersion);

                            // Discontinued error
                            if (GlobalEnumerations.IOReturnCodes.PluginDiscontinued == result)
                            {
                                package.Status = GlobalEnumerations.SMSPackageStates.InternalPluginImportError;
                                logger.Error(GetFunctionName(
                                    this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                    Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                    GlobalEnumerations.SMSPackageStates.InternalPluginImportError.ToString());
                                return package;
                            }
                            // Pushdownload error
                            else if (GlobalEnumerations.IOReturnCodes.PluginPushdownload == result)
                            {
                                package.Status = GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin;
                                logger.Error(GetFunctionName(
                                    this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                    Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                    GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin.ToString());

                                package.PkgDiscontinuedPlugin = rule.PluginFullname;
                                return package;
                            }
                            // Firmwarefilepath error
                            else if (GlobalEnumerations.IOReturnCodes.ExternalPluginFirmwareNotExist == result)
                            {
                                package.Status = GlobalEnumerations.SMSPackageStates.FirmwareFileNotExist;
                                logger.Error(GetFunctionName(
                                    this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                    Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                                    GlobalEnumerations.SMSPackageStates.FirmwareFileNotExist.ToString());
                                return package;
                            }

                            // Verify the plugin has been imported and exists now:
                            logger.Info(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                Properties.DorriLiaRes.FileExists);
                        }
                        else
                        {
                            package.Status = GlobalEnumerations.SMSPackageStates.InternalPluginImportError;
                            // As above, a missing plugin file inside the package fails the load.
                            logger.Error(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                                GlobalEnumerations.SMSPackageStates.InternalPluginImportError.ToString());
                            return package;
                        }
                        logger.Info(GetFunctionName(
                                this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage)
                                + Properties.DorriLiaRes.Checked
                                + Properties.DorriLiaRes.FileExists);
                    }
                    catch (Exception ex)
                    {
                        // An exception is only logged: Status stays Valid, and the code after the
                        // switch still assigns whatever state and version were last obtained.
                        logger.Error(GetFunctionName(
                            this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage)
                            + Properties.DorriLiaRes.Exception
                            + Properties.DorriLiaRes.Colon + ex.Message
                            );
                    }
                    break;
                // NotAvailable and InternalError only log. The package keeps its Valid status, and
                // the rule still receives the returned version and state below.
                case GlobalEnumerations.PluginStates.NotAvailable:
                    logger.Error(
                        GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage)
                        + Properties.DorriLiaRes.Exception
                        + Properties.DorriLiaRes.Colon
                        + GlobalEnumerations.PluginStates.NotAvailable.ToString());
                    break;
                case GlobalEnumerations.PluginStates.InternalError:
                    logger.Error(GetFunctionName(
                        this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                        Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                        GlobalEnumerations.PluginStates.InternalError.ToString());
                    break;
                // A plugin that GetPlugin already reports as discontinued stops the load at once
                // without trying any import.
                case GlobalEnumerations.PluginStates.DiscontinuedPlugin:
                    package.Status = GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin;
                    package.PkgDiscontinuedPlugin = rule.PluginFullname;
                    logger.Error(GetFunctionName(
                        this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                        Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                        GlobalEnumerations.SMSPackageStates.DiscontinuedPlugin.ToString());
                    return package;
                // Degraded and any state not listed leave the rule to be filled in below with the
                // current values.
                case GlobalEnumerations.PluginStates.Degraded:
                default:
                    {
                        // do nothing
                    }
                    break;
            }

            // since package is available now, we can safely create a plugin object.
            ManagementProtocol = new ParameterValue();
            // The rule's own protocol is kept when present; otherwise an empty ParameterValue is
            // stored, so later readers such as GetSMSScannerDOM, which reads
            // ManagementProtocol.Caption, get an object rather than null.
            if (rule.ManagementProtocol != null) { ManagementProtocol = rule.ManagementProtocol; }

            // The resolved version is stored first because the lookup of the newest version on the
            // next line reads its Family, Firmware and Name.
            rule.Plugin = PluginVersion;
            ScannerPlugInVersion Latest_Plugin = this.GetLatestScannerPluginVersion(rule.Plugin.Family, rule.Plugin.Firmware, rule.Plugin.Name);
            rule.Latest_Plugin = Latest_Plugin;

            // The recorded state is the one after any import, not the one first returned by
            // GetPlugin.
            rule.PluginState = state;
            rule.ManagementProtocol = ManagementProtocol;
            ManagementProtocol = null;
        }

        // an empty package gets a default rule:
        if (package.Rules.Count == 0)
        {
            // The default rule is added after the plugin loop, so it never goes through plugin
            // resolution in this call.
            SMSRule newRule;
            package.AddNewRule(out newRule);
        }

        package.GlobalData.IsSaved = true;
        // The recent file entry's description depends on the rules: more than one gives Multiple,
        // a single rule with no Plugin gives Undefined, and otherwise the first rule's plugin
        // Family is used. The timestamp is the file's last access time. A failure here is logged
        // and does not affect the returned package.
        if (UpdateRecentFileList)
        {
            try
            {
                if (package.Rules.Count != 0)
                {
                    if (package.Rules.Count > 1)
                    {
                        Resources.UpdateRecentFileList(
                            new FileItem(GlobalEnumerations.FileTypes.SMSPackage, package.Name, package.Version, Filepath,
                                Properties.DorriLiaRes.Multiple, System.IO.File.GetLastAccessTime(Filepath)));
                    }
                    // bogus package!
                    else if (null == package.Rules[0].Plugin)
                    {
                        Resources.UpdateRecentFileList(
                            new FileItem(GlobalEnumerations.FileTypes.SMSPackage, package.Name, package.Version, Filepath,
                                Properties.DorriLiaRes.Undefined, System.IO.File.GetLastAccessTime(Filepath)));
                    }
                    else
                    {
                        Resources.UpdateRecentFileList(
                            new FileItem(GlobalEnumerations.FileTypes.SMSPackage, package.Name, package.Version, Filepath,
                                package.Rules[0].Plugin.Family, System.IO.File.GetLastAccessTime(Filepath)));
                    }
                }
                logger.Info(GetFunctionName(
                    this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                    Properties.DorriLiaRes.Checked);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(
                    this.GetType().Name, Properties.DorriLiaRes.GetSMSPackage) +
                    Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                    ex.Message);
            }
        }
        return package;
    }

    /// <summary>
    /// This Method Saves package in necessary path
    /// </summary>
    /// <param name="Package">holds SMS Package</param>
    /// <param name="Filepath">holds the path where to Save</param>
    /// <param name="UpdateRecentFileList">to update in Recent file list</param>
    /// <returns>Returns Result</returns>
    public GlobalEnumerations.IOReturnCodes SaveSMSPackage(SMSPackage Package, string Filepath, bool UpdateRecentFileList)
    {
        // Filename is set before the save so the manager writes to Filepath. The package keeps
        // this new path even when the save fails.
        Package.Filename = Filepath;
        GlobalEnumerations.IOReturnCodes Result = this.smsPackageManager.SaveSMSPackage(Package);
        // Only NoError flags the package as saved and touches the recent file list, this time
        // stamped with the current time. Other codes go back to the caller with no logging here.
        if (GlobalEnumerations.IOReturnCodes.NoError == Result)
        {
            Package.GlobalData.IsSaved = true;
            if (UpdateRecentFileList && (Package.Rules.Count != 0))
            {
                if (Package.Rules.Count > 1)
                {
                    Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SMSPackage, Package.Name, Package.Version, Filepath,
                        Properties.DorriLiaRes.Multiple, DateTime.Now));
                }
                else if (null == Package.Rules[0].Plugin)
                {
                    Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SMSPackage, Package.Name, Package.Version, Filepath,
                        Properties.DorriLiaRes.Undefined, DateTime.Now));
                }
                else
                {
                    Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SMSPackage, Package.Name, Package.Version, Filepath,
                        Package.Rules[0].Plugin.Family, DateTime.Now));
                }
            }
            logger.Info(GetFunctionName(
                this.GetType().Name, Properties.DorriLiaRes.SaveSMSPackage) +
                GlobalEnumerations.IOReturnCodes.NoError.ToString());
        }
        return Result;
    }

    /// <summary>
    /// This Method Emails SMS Package
    /// </summary>
    /// <param name="Package">holds SMS Package</param>
    /// <returns>Returns status</returns>
    public bool EmailSMSPackage(SMSPackage Package)
    {
        // SaveSMSPackage below overwrites Filename with the temp path, so the original is held
        // here and put back on both the normal and the exception path.
        string OldFileName = Package.Filename;
        try
        {
            // The stem comes from the original Filename before any renaming; it fills the message
            // placeholder and the mail subject.
            string filenameWithoutExt = Path.GetFileNameWithoutExtension(Package.Filename);
            // A package whose file is missing gets a generated name: resource prefix + Name + "_"
            // + date as yyyy.MM.dd + ".smspkg". For example, a Name of "Lab" becomes prefix +
            // "Lab_" + dotted date + ".smspkg".
            if (!File.Exists(OldFileName))
            {
                Package.Filename = Properties.DorriLiaRes.SmsPackage + Package.Name + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + ".smspkg";
            }
            string message = VendorInfo.GetString(VendorInfo.StringKey.SMSPackageEmailMessage);
            // The vendor template's %smsfilename% and %notes% placeholders are replaced with the
            // stem and the package notes.
            message = message.Replace("%smsfilename%", filenameWithoutExt).Replace("%notes%", Package.Notes);
            // The temp location is a new folder named from a random file name plus ".sms", and the
            // package file goes inside it. For example a random "ab12.xyz" gives
            // "<temp>\ab12.xyz.sms\<package file name>".
            string filenameTemp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(filenameTemp + ".sms");
            filenameTemp = filenameTemp + ".sms\\" + Path.GetFileName(Package.Filename);
            // If a file of that name is already there it is deleted first; a failed delete ends
            // the method with false.
            if (File.Exists(filenameTemp))
            {
                try
                {
                    File.Delete(filenameTemp);
                    logger.Info(GetFunctionName(
                        this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                        filenameTemp + Properties.DorriLiaRes.FileDeleted);
                }
                catch (Exception e)
                {
                    logger.Error(GetFunctionName(
                        this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                        Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                        e.Message);
                    return false;
                }
                logger.Info(GetFunctionName(
                    this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                    Properties.DorriLiaRes.FileExists);
            }
            // The copy is written through SaveSMSPackage without touching the recent file list.
            // This also marks the package as saved and points its Filename at the temp file until
            // it is restored below.
            GlobalEnumerations.IOReturnCodes result = this.SaveSMSPackage(Package, filenameTemp, false);
            // When the save does not return NoError, no mail is sent, but the method still
            // restores Filename and returns true.
            if (GlobalEnumerations.IOReturnCodes.NoError == result)
            {
                // SendEmail is given an empty first list, a subject of Name + " - " + stem + the
                // options text, the temp file as the only attachment, and the template message as
                // the body.
                EmailClient email = new EmailClient();
                ArrayList arrayList = new ArrayList();
                arrayList.Add(filenameTemp);
                email.SendEmail(new ArrayList(), Package.Name + " - " + filenameWithoutExt + " " +
                    Properties.DorriLiaRes.SmsPackageOptions, arrayList, message);
                logger.Info(GetFunctionName(
                    this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                    GlobalEnumerations.IOReturnCodes.NoError.ToString());
                // After sending, the whole temp folder is deleted recursively, attachment
                // included.
                string directory = Path.GetDirectoryName(filenameTemp);
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
            }
            Package.Filename = OldFileName;
            logger.Info(GetFunctionName(
                this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                Properties.DorriLiaRes.EmailTheSMSPackageViaLocalMailClient);
        }
        catch (Exception e)
        {
            // Any exception during the steps above restores the original Filename and reports
            // failure.
            Package.Filename = OldFileName;
            logger.Error(GetFunctionName(
                this.GetType().Name, Properties.DorriLiaRes.EmailSMSPackage) +
                Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                e.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// This Method to GetSMSScannerDOM
    /// </summary>
    /// <param name="Package">holds SMS Package</param>
    /// <returns>Returns SMS Scanner</returns>
    public Scanner GetSMSScannerDOM(SMSPackage Package)
    {
        // Builds a display-only Scanner: three top-level category items, SYMBOLOGIES, IMAGING and
        // GENERAL, each lead to the device, log file or activation group, which are then filled
        // from the package.
        Scanner scanner = new Scanner();
        scanner.ConfigName = Package.Name;
        // Without a Filename a name is generated in the same pattern EmailSMSPackage uses;
        // otherwise only the file name part of the path is shown.
        if (string.IsNullOrEmpty(Package.Filename))
        {
            scanner.ConfigFileName = Properties.DorriLiaRes.SmsPackage + Package.Name + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + ".smspkg";
        }
        else
        {
            scanner.ConfigFileName = Path.GetFileName(Package.Filename);
        }
        scanner.Notes = Package.Notes.Trim();
        scanner.ConfigFileVersion = Package.Version;
        try
        {
            // An empty Filename makes FileInfo throw; the catch then sets the date to
            // DateTime.MinValue and logs the error.
            scanner.ConfigFileModifiedDate = new FileInfo(Package.Filename).LastWriteTime;
            logger.Info(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetSMSScannerDOM));
        }
        catch (Exception e)
        {
            scanner.ConfigFileModifiedDate = System.DateTime.MinValue;
            logger.Error(GetFunctionName(this.GetType().Name, Properties.DorriLiaRes.GetSMSScannerDOM) +
                Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon +
                e.Message);
        }
        // The three leaf groups are created up front so the category loop can link to them and the
        // later code can fill them through the same references.
        ParameterGroup deviceGroup = new ParameterGroup();
        deviceGroup.UIType = "DEFAULT";
        deviceGroup.Name = "DEV";
        deviceGroup.Title = Properties.DorriLiaRes.Devices;
        ParameterGroup logFileGroup = new ParameterGroup();
        logFileGroup.UIType = "DEFAULT";
        logFileGroup.Name = "LOG";
        logFileGroup.Title = Properties.DorriLiaRes.LogFiles;
        ParameterGroup activationGroup = new ParameterGroup();
        activationGroup.UIType = "DEFAULT";
        activationGroup.Name = "ACT";
        // activation message
        activationGroup.Title = Properties.DorriLiaRes.ActivationAndTrigger_Message;
        string[] categoryNames = new string[] { "SYMBOLOGIES", "IMAGING", "GENERAL" };

        // Each pass builds the chain parameterItem → categoryGroup (UIType CATEGORY) →
        // categoryItem → levelGroup → levelItem → leaf group. Index 0 is tied to devices, 1 to log
        // files and 2 to activation, both through categoryNames and through the switch.
        for (int i = 0; i < 3; i++)
        {
            ParameterItem parameterItem = new ParameterItem();
            parameterItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
            ParameterItem categoryItem = new ParameterItem();
            categoryItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
            ParameterItem levelItem = new ParameterItem();
            levelItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;

            ParameterGroup categoryGroup = new ParameterGroup();
            categoryGroup.Name = categoryNames[i];
            categoryGroup.UIType = "CATEGORY";
            // Titles are built from the index, for example "CAT0" and "CAT-LEVEL0" on the first
            // pass.
            categoryGroup.Title = "CAT" + i.ToString();
            categoryGroup.Items.Add(categoryItem);

            ParameterGroup levelGroup = new ParameterGroup();
            levelGroup.Name = categoryNames[i];
            levelGroup.UIType = "DEFAULT";
            levelGroup.Title = "CAT-LEVEL" + i.ToString();
            levelGroup.Items.Add(levelItem);

            categoryItem.Item = levelGroup;
            parameterItem.Item = categoryGroup;
            scanner.ScannerParameters.Add(parameterItem);

            // levelItem is linked after parameterItem is already in the scanner; this works
            // because the tree holds references, not copies.
            switch (i)
            {
                case 0:
                    levelItem.Item = deviceGroup;
                    break;
                case 1:
                    levelItem.Item = logFileGroup;
                    break;
                case 2:
                    levelItem.Item = activationGroup;
                    break;
            }
            // Clearing these locals leaves the tree intact, since the scanner still holds the
            // objects.
            parameterItem = null;
            categoryItem = null;
            categoryGroup = null;
        }

        // add groups:
        int deviceGroupNumber = 1;
        // Raw groups reuse the three category keys as slots: SYMBOLOGIES carries the device groups
        // title, IMAGING the log file title and GENERAL the activation title.
        scanner.RawParameterGroups.Add("SYMBOLOGIES", new RawParameterGroup("SYMBOLOGY", Properties.DorriLiaRes.DeviceGroups));
        scanner.RawParameterGroups.Add("IMAGING", new RawParameterGroup("IMAGING", Properties.DorriLiaRes.LogFileSingle));
        scanner.RawParameterGroups.Add("GENERAL", new RawParameterGroup("GENERAL", Properties.DorriLiaRes.ActivationAndTrigger_Message));

        List<string> deviceGroupTitles = new List<string>();
        ParameterItem operationModeItem = new ParameterItem();
        operationModeItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
        ParameterGroup operationModeGroup = new ParameterGroup();
        operationModeGroup.Title = Properties.DorriLiaRes.Activation;
        operationModeGroup.UIType = "DEFAULT";
        // The operation mode row is added before the loop, so it comes first in the activation
        // group, ahead of every rule's trigger group.
        operationModeGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.SmsOperationMode, Package.ExecutionMode.Caption, scanner, Categories.GENERAL, Properties.DorriLiaRes.Activation));
        operationModeItem.Item = operationModeGroup;
        activationGroup.Items.Add(operationModeItem);

        // Each rule yields a device group in deviceGroup and a trigger group in activationGroup,
        // both numbered from 1 by deviceGroupNumber. For example, the second rule gets the
        // DeviceGroup text + " 2" and that text + " 2 " + the Triggers text.
        foreach (SMSRule smsrule in Package.Rules)
        {
            ParameterItem deviceRuleItem = new ParameterItem();
            deviceRuleItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
            ParameterGroup deviceRuleGroup = new ParameterGroup();
            deviceRuleGroup.Title = Properties.DorriLiaRes.DeviceGroup + " " + deviceGroupNumber.ToString();
            deviceGroupTitles.Add(deviceRuleGroup.Title + Environment.NewLine);
            deviceRuleGroup.ShowTitle = true;
            deviceRuleGroup.UIType = "DEFAULT";

            ParameterItem triggerItem = new ParameterItem();
            triggerItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
            ParameterGroup triggerGroup = new ParameterGroup();
            triggerGroup.Title = Properties.DorriLiaRes.DeviceGroup + " " + deviceGroupNumber.ToString() + " " + Properties.DorriLiaRes.Triggers;
            triggerGroup.ShowTitle = true;
            triggerGroup.UIType = "DEFAULT";

            // A rule with no plugin, or one that is not available, shows only a "not selected"
            // plugin row. Models, protocol, configuration file, barcode and firmware rows appear
            // only for a usable plugin.
            if ((null == smsrule.Plugin) || !smsrule.Plugin.IsAvailable)
            {
                deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.PlugIn, Properties.DorriLiaRes.NotSelected, scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
            }
            else
            {
                deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.PlugIn, smsrule.Plugin.Family + "-" + smsrule.Plugin.Name, scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                foreach (string model in smsrule.Plugin.Models)
                {
                    // Only the row whose model equals Models[0] gets the SupportedModels label;
                    // the rest get a single space. Because the match is by value, a later
                    // duplicate of the first model would be labelled too.
                    deviceRuleGroup.Items.Add(GetNewSMSItem((smsrule.Plugin.Models[0] == model) ? Properties.DorriLiaRes.SupportedModels : " ", model, scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                }

                // ManagementProtocol.Caption expects the non-null value that GetSMSPackage
                // guarantees for loaded rules.
                deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.ManagementProtocol, smsrule.ManagementProtocol.Caption, scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                if (smsrule.EnableConfigureScanner)
                {
                    deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.ConfigurationFile, Path.GetFileName(smsrule.ConfigFileSource), scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                }

                // The row shows Enable when DisableParameterBarcodeScanning is true and Disable
                // when it is false.
                deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.DisableParameterBarc_Message,
                    smsrule.DisableParameterBarcodeScanning ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable,
                    scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                if (smsrule.EnableFirmwareDownload)
                {
                    deviceRuleGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.UpdateFirmwareTo, smsrule.Plugin.FullName + " (" + smsrule.Plugin.Firmware + ")",
                                   scanner, Categories.SYMBOLOGIES, deviceRuleGroup.Title));
                }
            }
            // Trigger rows are written for every rule, whether or not its plugin is usable. The
            // run-immediately row reads the package-wide EventOnPackageDownload through the rule's
            // GlobalData.
            triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.StartOfSmsService,
                            smsrule.EventOnServiceStart ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable, scanner, Categories.GENERAL, triggerGroup.Title));
            triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.PowerUpCableConnect_Message,
                            smsrule.EventOnScannerConnect ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable, scanner, Categories.GENERAL, triggerGroup.Title));
            triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.RunImmediately,
                            smsrule.GlobalData.EventOnPackageDownload ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable, scanner, Categories.GENERAL, triggerGroup.Title));
            triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.DateAndTime,
                            smsrule.EventOnDateTime ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable, scanner, Categories.GENERAL, triggerGroup.Title));
            if (smsrule.EventOnDateTime)
            {
                // The format gives the day without a leading zero, the full month name, a
                // four-digit year and 12-hour time with an AM/PM designator.
                triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.StartTime, smsrule.OnDateTimeComplete.ToString("d, MMMM, yyyy hh:mm tt"), scanner, Categories.GENERAL, triggerGroup.Title));
                // The recurrence row is shown only when the lowercased pattern value differs from
                // the No resource text.
                if (smsrule.RecurrentPattern.Value.ToLower() != Properties.DorriLiaRes.No)
                {
                    triggerGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.ReoccurrenceInterval_Message, smsrule.RecurrentPattern.Caption, scanner, Categories.GENERAL, triggerGroup.Title));
                }
            }

            deviceRuleItem.Item = deviceRuleGroup;
            triggerItem.Item = triggerGroup;
            deviceGroup.Items.Add(deviceRuleItem);
            activationGroup.Items.Add(triggerItem);
            // The counter is advanced after both groups are added, so titles stay in step with the
            // rule order.
            deviceGroupNumber++;
        }

        // The logging group's title is a single space, matching the " " group title passed to
        // every item below.
        ParameterItem loggingItem = new ParameterItem();
        loggingItem.ItemType = GlobalEnumerations.NGItemTypes.Parameters;
        ParameterGroup loggingGroup = new ParameterGroup();
        loggingGroup.Title = " ";
        loggingGroup.ShowTitle = true;
        loggingGroup.UIType = "DEFAULT";
        loggingGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.GenerateLogFile, Package.EnableLogging ? Properties.DorriLiaRes.Enable : Properties.DorriLiaRes.Disable, scanner, Categories.IMAGING, " "));
        // Per-rule rows, labelled by each rule's DeviceName, plus the log location and file count
        // appear only when package-level logging is on. When it is off, only the Disable row is
        // shown.
        if (Package.EnableLogging)
        {
            foreach (SMSRule smsrule in Package.Rules)
            {
                loggingGroup.Items.Add(GetNewSMSItem(smsrule.DeviceName, smsrule.EnableLogging ? Properties.DorriLiaRes.LoggingEnabled : Properties.DorriLiaRes.LoggingDisabled, scanner, Categories.IMAGING, " "));
            }
            loggingGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.LogFileLocation, Package.LogPath, scanner, Categories.IMAGING, " "));
            loggingGroup.Items.Add(GetNewSMSItem(Properties.DorriLiaRes.LogFileCount, Package.LogFileCount.ToString(), scanner, Categories.IMAGING, " "));
        }
        loggingItem.Item = loggingGroup;
        logFileGroup.Items.Add(loggingItem);

        // The tree is complete here; building it does not change the package.
        return scanner;
    }


    #endregion Package methods
  }
}

/*
 * Opens configuration files, package files, statistics files and the data formatting library, each
 * into its own tab of the custom tab control, after checking the file and showing a modal message
 * dialog when it fails. Most Open methods first drop a missing file from the recent list, then
 * enforce a limit of 20 tabs through the shared TabCount, then run a builder through
 * Dispatcher.Invoke at SystemIdle priority and update menu visibility. The validation methods load
 * the file through the application manager and map its reported state to a dialog. They return
 * null or false on failure, including when an exception is swallowed. Builders wrap a view in a
 * closable tab page tied to it by a fresh GUID, append it, and schedule AdjustTab.
 * Mouse.OverrideCursor is shared state: it is set to Wait while building and reset to Arrow before
 * most dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace NGMasterPresenation
{
    public partial class MainTabController : UserControl
    {
        /// <summary>
        /// This method will invoke the sequence of dialogs and screens that occur when opening
        /// an existing configuration file in the main window.
        /// </summary>
        public void OpenConfigurationFile()
        {
            // The dialog's start folder and file filter are read from the application settings, so
            // changing those setting paths changes where the dialog opens and which files it
            // lists.
            string[] FileNames = null;
            FileNames = MeltaLor.NGCommonDialogs.OpenConfiguration(DorriLia.ApplicationManager.GetManager().Resources.
                                GetSettingNode("/appconfig/settings/file/configuration/location"),
                                DorriLia.ApplicationManager.GetManager().Resources.
                                GetSettingNode("/appconfig/settings/file/configuration/filter"), true);

            // With no selection, the method returns before touching TabCount, so no tab or menu
            // state changes.
            if (FileNames == null || FileNames.Length == 0)
            {
                return;
            }

            // A "For Loop" has been added to allow batch Configurations
            // to be opened
            // FileNames is an array of strings of 1 or more filenames

            foreach (string strfilename in FileNames)
            {
                // Each file is checked against the 20-tab limit on its own. For example, with
                // TabCount at 18 and four files chosen, the first two open (TabCount becomes 19,
                // then 20), the third shows the limit dialog, and the break drops the fourth, so
                // the dialog appears only once.
                if (TabCount < 20)
                {
                    // The count is raised before the build runs, so the next loop pass sees the
                    // new value even though the tab is built inside the Invoke call.
                    TabCount++;
                    // Dispatcher.Invoke is synchronous, so BuildNewConfigTab finishes for this
                    // file, at SystemIdle priority on the UI thread, before the loop moves to the
                    // next file.
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewConfigTab), strfilename);
                    // Menu visibility is updated after every build rather than once after the
                    // loop, so it follows each new tab.
                    SetVisibilityBinderForMenu();
                }
                else
                {
                    ShowMaxTabError();
                    break;
                }
            }

        }
        /// <summary>
        /// This method will invoke the sequence of dialogs and screens that occur
        /// when a recent file link is opened
        /// </summary>
        /// <param name="fileitem"></param>
        public void OpenRecentConfiguration(MeltaLor.FileItem fileitem)
        {
            // A recent-file link can point to a file that was moved or deleted since it was
            // recorded. This check catches that before any tab is counted.
            if (!File.Exists(fileitem.FilenameWithPath))
            {
                ShowConfigNotFoundError();

                // The dead entry is removed from the stored recent list, and the start tab then
                // redraws it so the link is no longer shown.
                DorriLia.ApplicationManager.GetManager().DeleteFromRecentFileList(fileitem);
                ucTabStart.RefreshRecentFiles();
                return;
            }

            // Shares the same 20-tab limit and TabCount as OpenConfigurationFile, so tabs opened
            // from any path count together.
            if (TabCount < 20)
            {
                TabCount++;
                // Uses the same builder as the open dialog path, so recent and browsed
                // configuration files go through identical validation and tab setup.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewConfigTab), fileitem.FilenameWithPath);
                SetVisibilityBinderForMenu();
            }
            else
            {
                // Resets the cursor before the modal dialog so the user does not see a wait cursor
                // while the dialog waits for input.
                Mouse.OverrideCursor = Cursors.Arrow;
                ShowMaxTabError();
                return;
            }
        }

        /// <summary>
        /// This method will invoke the sequence of dialogs and screens that occur
        /// when a recent Package link is opened
        /// </summary>
        /// <param name="fileitem"></param>
        public void OpenRecentStagingPackage(MeltaLor.FileItem fileitem)
        {
            // Check if the package file still exists
            if (!File.Exists(fileitem.FilenameWithPath))
            {
                // Let the user know that the selected file no longer exists
                Mouse.OverrideCursor = Cursors.Arrow;
                // This dialog is built inline rather than through ShowMessageDialog, so an
                // exception while showing it is not caught here.
                ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
                customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.SelectedFileNotExist, null);
                customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                customdialog1.ShowDialog();

                // Removed only after the dialog closes, because ShowDialog is modal and blocks
                // until then.
                DorriLia.ApplicationManager.GetManager().DeleteFromRecentFileList(fileitem);
                ucTabStart.RefreshRecentFiles();
                return;
            }

            // Same 20-tab limit check as the configuration paths.
            if (TabCount < 20)
            {
                TabCount++;
                // The package path is handed to BuildNewStagingFlashDrivePackageTab, which runs
                // synchronously before menu visibility is updated.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewStagingFlashDrivePackageTab), fileitem.FilenameWithPath);
                SetVisibilityBinderForMenu();
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                ShowMaxTabError();
                return;
            }
        }

        /// <summary>
        /// This method will invoke the sequence of dialogs and screens that occur
        /// when a recent Package link is opened
        /// </summary>
        /// <param name="fileitem"></param>
        public void OpenRecentSMS(MeltaLor.FileItem fileitem)
        {
            // Check if the package file still exists
            if (!File.Exists(fileitem.FilenameWithPath))
            {
                // Let the user know that the selected file no longer exists
                Mouse.OverrideCursor = Cursors.Arrow;
                // Same inline dialog as the staging package path, again outside any try/catch.
                ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
                customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.SelectedFileNotExist, null);
                customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                customdialog1.ShowDialog();

                // The missing SMS package entry is dropped from the recent list and the start tab
                // list is redrawn.
                DorriLia.ApplicationManager.GetManager().DeleteFromRecentFileList(fileitem);
                ucTabStart.RefreshRecentFiles();
                return;
            }

            if (TabCount < 20)
            {
                TabCount++;
                // The SMS package path goes to BuildNewSMSPackageTab, run synchronously on the
                // dispatcher.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewSMSPackageTab), fileitem.FilenameWithPath);
                SetVisibilityBinderForMenu();
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                ShowMaxTabError();
                return;
            }
        }

        /// <summary>
        /// This method will invoke the sequence of dialogs and screens that occur
        /// when a recent statistics file link is opened
        /// </summary>
        /// <param name="fileitem"></param>
        public void OpenRecentSTAT(MeltaLor.FileItem fileitem)
        {
            // Check if the statistics file still exists
            if (!File.Exists(fileitem.FilenameWithPath))
            {
                // The statistics-specific not-found dialog resets the cursor itself, so there is
                // no separate cursor line here.
                ShowStatFileNotFoundError();
                DorriLia.ApplicationManager.GetManager().DeleteFromRecentFileList(fileitem);
                ucTabStart.RefreshRecentFiles();
                return;
            }

            if (TabCount < 20)
            {
                TabCount++;
                // The statistics builder takes a three-entry list instead of a path: [0] is the
                // full path, [1] is the name without extension, and [2] is an empty string. For
                // example, "C:\stats\run1.xml" becomes ["C:\stats\run1.xml", "run1", ""].
                List<string> FileNames = new List<string>();
                FileNames.Add(fileitem.FilenameWithPath);
                // Entry [1] becomes the tab title ("Statistics" resource + " " + "run1") and the
                // name used in error dialogs.
                FileNames.Add(Path.GetFileNameWithoutExtension(fileitem.FilenameWithPath));
                FileNames.Add("");
                // The list object itself is passed through to IsValidStatsFile and then LoadDOM,
                // so the order of the entries matters to both.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnStatFileOpenDelegate(BuildNewStatisticsTabFromFile), FileNames);
                SetVisibilityBinderForMenu();
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                ShowMaxTabError();
                return;
            }
        }

        /// <summary>
        /// Selects the data formatting library tab if it is already open,
        /// otherwise opens it in a new tab.
        /// </summary>
        public void OpenDataFormattingLibrary()
        {
            // The scan starts at index 1, so the item at index 0 is never treated as the library
            // tab.
            for (int i = 1; i < ucNGCustomTabControl.Items.Count; i++)
            {
                // Items that are not close-tab pages give null here and are skipped.
                NGCustomControls.NGCustomCloseTabPage ret = ucNGCustomTabControl.Items[i] as NGCustomControls.NGCustomCloseTabPage;
                if (ret != null)
                {
                    // Requires the exact runtime type name, so subclasses of NGCustomCloseTabPage
                    // that pass the 'as' cast above are still skipped.
                    if (ucNGCustomTabControl.Items[i].GetType().Name == "NGCustomCloseTabPage")
                    {
                        // The library tab is recognised only by its header text matching the
                        // resource string. This keeps a single library tab open, and selecting it
                        // does not change TabCount.
                        if (ret.DisplayValue == NGMasterPresenation.Properties.NGMasterPresentationRes.DataFormattingLibr_Message)
                        {
                            //tab found
                            ucNGCustomTabControl.SelectedIndex = i;
                            // An existing tab is reused, so the tab limit is never checked on this
                            // path.
                            return;
                        }
                    }
                }
            }

            // Only reached when no library tab exists. Unlike the file paths, the tab is built
            // directly here, without going through the dispatcher.
            if (TabCount < 20)
            {
                TabCount++;
                // The GUID is set on the tab page only; the library view is not given a TabGUID
                // here.
                Guid masterTabID = System.Guid.NewGuid();
                NGCustomControls.NGCustomCloseTabPage tabItemConfig = new NGCustomControls.NGCustomCloseTabPage(NGMasterPresenation.Properties.NGMasterPresentationRes.DataFormattingLibr_Message);
                tabItemConfig.TabGUID = masterTabID;
                tabItemConfig.Template = FindResource("TopRoundTab") as ControlTemplate;
                NGConfigTabContent.DataFormattinLibrary newTab = new NGConfigTabContent.DataFormattinLibrary();
                // The tab content is the default grid, and the view is added as a child of it. The
                // 'as Grid' guard leaves the tab empty if BuildDefaultGrid returns something else.
                tabItemConfig.Content = BuildDefaultGrid();

                Grid grdConfigTabSingleScanner = tabItemConfig.Content as Grid;
                if (grdConfigTabSingleScanner != null)
                {
                    grdConfigTabSingleScanner.Children.Add(newTab);
                }

                ucNGCustomTabControl.Items.Add(tabItemConfig);
                // AdjustTab runs synchronously after the item is in the control, because it
                // receives the tab page that was just added.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), tabItemConfig);
                // Selects the new tab, which is the last item because it was appended above.
                ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;
                
                //By calling PageRight we are making sure the newly added tab is visible to the user at all times
                if (_ScrollStackPanel != null)
                    _ScrollStackPanel.PageRight();

                // Registers the new header in the tab selection menu, using the same resource text
                // the lookup above compares against.
                CreateSelectionMenu(NGMasterPresenation.Properties.NGMasterPresentationRes.DataFormattingLibr_Message);
            }
            else
            {
                ShowMaxTabError();
            }
        }


        #region Dialogs

        /// <summary>
        /// Shows dialog saying that the SMS file selected is not valid.
        /// </summary>
        /// <param name="fileName"></param>
        private void ShowInvalidSMSError(string fileName)
        {
            // Resets the cursor, then shows the SMS-corrupted dialog with only the file part of
            // the path.
            Mouse.OverrideCursor = Cursors.Arrow;
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.SMSFileCorrupted, GetShortName(fileName));
        }

        /// <summary>
        /// Shows dialog saying that the Staging file selected is not valid.
        /// </summary>
        /// <param name="fileName"></param>
        private void ShowInvalidSFDError(string fileName)
        {
            // Same as the SMS case but with the staging package dialog type.
            Mouse.OverrideCursor = Cursors.Arrow;
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.SFDFileCorrupted, GetShortName(fileName));
        }

        /// <summary>
        /// Shows dialog saying that the statistics file selected is not valid.
        /// </summary>
        /// <param name="fileName"></param>
        private void ShowInvalidStatFileError(string fileName)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // Unlike its siblings, it passes fileName without shortening it; IsValidStatsFile
            // already hands in a name stripped by Path.GetFileNameWithoutExtension.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.StatFileCorrupted, fileName);
        }

        /// <summary>
        /// Shows dialog saying that the configuration saved in the selected file is not valid.
        /// </summary>
        private void ShowInvalidConfiguratinError(string fileName)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // The dialog gets the file name after the last backslash, not the full path.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigFileCorrupted, GetShortName(fileName));
        }

        /// <summary>
        /// Shows dialog saying that the plugin for the configuration in the selected file was not found.
        /// </summary>
        private void ShowConfigurationPluginNotFoundError(string fileName)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // The plugin-not-found dialog gets the shortened file name; IsValidStatsFile also uses
            // it, passing a name without extension.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ScannerProductSelectionPluginNotFound, GetShortName(fileName));
        }

        /// <summary>
        /// Shows dialog saying that no more tabs can be opened.
        /// </summary>
        public void ShowMaxTabError()
        {
            // Does not reset the cursor, so callers that may hold a wait cursor set
            // Mouse.OverrideCursor themselves first.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.MaximumTabLimitReached, null);
        }

        /// <summary>
        /// Shows dialog signifying that the import is failed for file
        /// </summary>
        private void ShowImportFailedError()
        {
            // Passes no argument, so the dialog cannot name the file that failed.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.FileImportFailed, null);
        }

        /// <summary>
        /// Shows dialog signifying that the plugin is Discontinued
        /// </summary>
        private void ShowDiscontinuedPluginError(string pluginName)
        {
            // The dialog gets the discontinued plugin name reported by the package rather than a
            // file name.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.DiscontinuedPluginNotification, pluginName);
        }

        /// <summary>
        /// Shows dialog signifying that an incompatible plugin exists in the package
        /// </summary>
        private void ShowIncompatiblePluginError()
        {
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.SMSPackageIncompatiblePlugin, null);
        }

        /// <summary>
        /// Shows dialog signifying that the application files are corrupted.
        /// </summary>
        private void ShowApplicationFileCorruption()
        {
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ApplicationFileCorrupted, null);
        }

        /// <summary>
        /// Shows dialog signifying that the configurarion file is corrupted.
        /// </summary>
        private void ShowConfigurationReadError()
        {
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigurationFileCorruptCallSupport, null);
        }

        /// <summary>
        /// Shows dialog signifying that the configuration file does not exist.
        /// </summary>
        private void ShowConfigNotFoundError()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // A missing configuration file is reported with the ConfigurationFileLateOrBusy dialog
            // type.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigurationFileLateOrBusy, null);
        }

        /// <summary>
        /// Shows dialog signifying that the configuration is outdated
        /// </summary>
        private void ShowOutdatedConfigError()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // Resets the cursor, then shows the outdated-configuration dialog with no argument.
            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.OutdatedConfigurationNotification, null);
        }

        /// <summary>
        /// Gets the source file name only.
        /// </summary>
        private string GetShortName(string fileName)
        {
            // Splits on backslash only and keeps the last segment. For example, "C:\cfg\a.xml"
            // gives "a.xml". A path with no backslash, or with forward slashes only, comes back
            // whole, and a path ending in a backslash gives an empty string.
            string shortName = string.Empty;
            string[] splitName = fileName.Split('\\');
            if (splitName.Length != 0)
                shortName = splitName[splitName.Length - 1];
            return shortName;
        }

        ///<summary>
        /// Show the Notification to the user
        /// </summary>
        ///<param name="messageDialogType">Defines notification type</param>
        ///<param name="obj">Can pass different kind of arguments according to the message</param>
        private void ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType messageDialogType, object obj)
        {
            // Any exception from building, owning or showing the dialog is swallowed, so a failing
            // dialog never aborts the open or validation flow that called it.
            try
            {
                ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
                customdialog1.SetMessageDialogType(messageDialogType, obj);
                // Owning the dialog by the main window keeps it modal to that window. The 'as
                // Window' cast leaves Owner null if the stored object is not a Window.
                customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                customdialog1.ShowDialog();
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// check if configuration is valid
        /// </summary>
        private MeltaLor.Scanner IsValidConfiguration(string strConfigLocation)
        {
            // Returns the loaded scanner when the file can be opened, or null when it is rejected
            // or the user declines, after showing the matching dialog. Any exception inside, such
            // as a missing parameter key or XML node, also ends in null with no dialog.
            try
            {
                DorriLia.ApplicationManager appManager = DorriLia.ApplicationManager.GetManager(); 
                // If GetScanner returns null, no case below runs and the method falls through to
                // the final null without any dialog.
                MeltaLor.Scanner scnObj = appManager.GetScanner(strConfigLocation, true, true);
                if (scnObj != null)
                {
                    // Each failing load state shows its own dialog and returns null. Every other
                    // state falls to default, which then checks plugin compatibility.
                    switch (scnObj.State)
                    {
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.InvalidFormat:
                            ShowInvalidConfiguratinError(strConfigLocation);
                            return null;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.PluginNotFound:
                            ShowConfigurationPluginNotFoundError(strConfigLocation);
                            return null;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.ConfigFileNotFound:
                            ShowConfigNotFoundError();
                            return null;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.OutDatedConfigFile:
                            ShowOutdatedConfigError();
                            return null;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.UntrustedConfigFile:
                            ShowMessageDialog(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigFileCorruptedNotTrusting, null);
                            return null;
                        // A Compatible plugin state skips the whole block and returns the scanner
                        // at the end. Only Incompatible and CompatibleWarning are examined
                        // further.
                        default:
                            //check for plugin state
                            if ((scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Incompatible
                                || scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.CompatibleWarning))
                            {
                                //Incompatibility found during Imaging - Firmware Update
                                //Scenario-file Open( Plugin  compatibility check)
                                if ((scnObj.IsADFSupported))
                                {
                                    // Read only for ADF-capable scanners. If the "392" key is
                                    // missing, the indexer throws and the outer catch turns that
                                    // into null.
                                    string ADFProgDetails = scnObj.RawParameterDictionary["392"].CurrentValue.Value;
                                    // The comparison is exact and includes the trailing space, so
                                    // any other formatting of the value counts as programmed.
                                    if (!string.IsNullOrEmpty(ADFProgDetails)
                                        && !ADFProgDetails.Equals("0x00 "))
                                    {
                                        // A temporary scanner object carries the model and the
                                        // firmware read from the file, so CheckExactPluginForAdf
                                        // can look for a plugin matching both.
                                        MeltaLor.RSMScanner scnConfiguration = new MeltaLor.RSMScanner(string.Empty, scnObj.Model, null);
                                        XmlDocument configDoc = new XmlDocument();
                                        // With no resolver, external resources referenced by the
                                        // file, such as DTDs, are not fetched while loading.
                                        configDoc.XmlResolver = null;
                                        configDoc.Load(strConfigLocation);
                                        // If the metadata/firmware node is absent,
                                        // SelectSingleNode gives null, the InnerText access
                                        // throws, and the outer catch returns null.
                                        string strFirmware = configDoc.DocumentElement.SelectSingleNode("metadata/firmware").InnerText;
                                        scnConfiguration.Firmware = strFirmware;

                                        // For an Incompatible plugin, the dialog is shown only
                                        // when no exact ADF plugin is found, and it is given an
                                        // empty dictionary.
                                        if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Incompatible)
                                        {
                                            if (CheckExactPluginForAdf(scnConfiguration) == false)
                                            {
                                                Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData = new Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string>();
                                                ShowAdfIncompatiblePluginDialog(IncompAdfData);
                                                return null;
                                            }

                                            // After an exact plugin is found, the whole validation
                                            // runs again from the file. If the reloaded scanner is
                                            // now Compatible it is returned; otherwise the
                                            // reloaded scanner continues through the checks below.
                                            scnObj = IsValidConfiguration(strConfigLocation);
                                            if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Compatible)
                                            {
                                                return scnObj;
                                            }

                                        }
                                        // "EF EF" has been changed to "EF FE" in Prog PKT v2.01,
                                        if (ADFProgDetails.Contains("0xEF 0xFE"))
                                        {
                                            //for version 2 thru Ef-FE
                                            if ((scnObj.ADFParameterCat.GlobalData.Version).Contains("2.0"))
                                            {
                                            }
                                            else
                                            {
                                                // Same exact-plugin check and reload as above,
                                                // reached only for versions without "2.0".
                                                if (CheckExactPluginForAdf(scnConfiguration) == false)
                                                {
                                                    Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData = new Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string>();
                                                    ShowAdfIncompatiblePluginDialog(IncompAdfData);
                                                    return null;
                                                }

                                                scnObj = IsValidConfiguration(strConfigLocation);
                                                if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Compatible)
                                                {
                                                    return scnObj;
                                                }
                                            }

                                        }
                                        else if (((scnObj.ADFParameterCat.GlobalData.Version).Substring(0, 1)).Contains("2.0".Substring(0, 1)))
                                        {
                                            if (CheckExactPluginForAdf(scnConfiguration) == false)
                                            {
                                                Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData = new Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string>();
                                                ShowAdfIncompatiblePluginDialog(IncompAdfData);
                                                return null;
                                            }

                                            // The reload here follows the same rule: return when
                                            // now Compatible, otherwise continue with the reloaded
                                            // scanner.
                                            scnObj = IsValidConfiguration(strConfigLocation);
                                            if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Compatible)
                                            {
                                                return scnObj;
                                            }
                                        }
                                    }
                                }

                                // Created up front but shown only by the generic firmware/plugin
                                // dialog further down.
                                ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
                                // For multicode-capable scanners, the result depends on whether
                                // multicode data is programmed. Cases not handled here fall
                                // through to the generic dialog.
                                if ((IsMulticodeSupported(scnObj)))
                                {
                                    if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Incompatible)
                                    {
                                        if ((IsMulticodeProgrammed(scnObj)))
                                        {
                                            Dictionary<MeltaLor.GlobalEnumerations.IncompatibleMDFInfo, string> IncompMdfData = new Dictionary<MeltaLor.GlobalEnumerations.IncompatibleMDFInfo, string>();
                                            // The base data comes from the application manager.
                                            // Dictionary.Add below throws if that data already
                                            // holds one of these keys, and the outer catch then
                                            // returns null.
                                            IncompMdfData = appManager.GetIncompatibleMDFData(strConfigLocation);
                                            
                                            IncompMdfData.Add(MeltaLor.GlobalEnumerations.IncompatibleMDFInfo.PlugName, scnObj.Plugin.FullNameEx);
                                            IncompMdfData.Add(MeltaLor.GlobalEnumerations.IncompatibleMDFInfo.FileName, Path.GetFileName(scnObj.ConfigFileName));
                                            IncompMdfData.Add(MeltaLor.GlobalEnumerations.IncompatibleMDFInfo.ModelName, scnObj.Model);
                                            // Shown with the plugin name, file name and model
                                            // added, after which the file is rejected.
                                            ShowMulticodeIncompatibilityDialog(IncompMdfData);
                                            return null;
                                        }
                                    }
                                    else if (scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.CompatibleWarning)
                                    {
                                        if ((IsMulticodeProgrammed(scnObj)))
                                        {
                                            // NoAction means the user chose to continue, so the
                                            // scanner is returned; any other action rejects the
                                            // file.
                                            if ((ShowCompatibleWarningMDF(scnObj)) != MeltaLor.GlobalEnumerations.MessageActionType.NoAction)
                                            {
                                                return null;
                                            }
                                            else
                                            {
                                                return scnObj;
                                            }
                                        }
                                        else
                                        {
                                            // Without programmed multicode data, a different
                                            // prompt is shown, but it follows the same NoAction
                                            // rule.
                                            if ((ShowCompatiblePluginAvailable(scnObj)) != MeltaLor.GlobalEnumerations.MessageActionType.NoAction)
                                            {
                                                return null;
                                            }
                                            else
                                            {
                                                return scnObj;
                                            }
                                        }
                                    }
                                }

                                // Incompatible is reported as CurrentFirmwareIsNewer and
                                // CompatibleWarning as CurrentFirmwareIsOlder, along with the
                                // plugin's full name and firmware.
                                MeltaLor.IncompatiblePluginDialogData data = new MeltaLor.IncompatiblePluginDialogData(scnObj.PluginState == MeltaLor.GlobalEnumerations.PluginStates.Incompatible ? MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.CurrentFirmwareIsNewer : MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.CurrentFirmwareIsOlder, null, scnObj.Plugin.FullNameEx, null, scnObj.Plugin.Firmware);
                                customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.IncompatibleOrAmbigDeviceFirmwareOrPluginDetected, data);
                                customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                                customdialog1.ShowDialog();
                                // Any action other than NoAction rejects the file; NoAction falls
                                // through and returns the scanner.
                                if(customdialog1.ActionType != MeltaLor.GlobalEnumerations.MessageActionType.NoAction)
                                {
                                    return null;
                                }
                            }

                            // Reached for a Compatible plugin, or after the user chose NoAction on
                            // the generic dialog.
                            return scnObj;
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Also the result when GetScanner returned null or an exception was swallowed above.
            return null;
        }

        /// <summary>
        /// Show dialog saying that the multicode configuration is incompatible.
        /// </summary>
        private void ShowMulticodeIncompatibilityDialog(Dictionary<MeltaLor.GlobalEnumerations.IncompatibleMDFInfo, string> IncompMdfData)
        {
            // Shows the incompatible-configuration dialog with the multicode details built in
            // IsValidConfiguration.
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigFileIncompatibleError, IncompMdfData);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }

        /// <summary>
        /// Show dialog saying that the ADF configuration is incompatible.
        /// </summary>
        private void ShowAdfIncompatibilityDialog(Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData)
        {
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            // Uses the IncompatibleScannerConnectADFSettings dialog type with the given ADF data.
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.IncompatibleScannerConnectADFSettings, IncompAdfData);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }

        /// <summary>
        /// Show dialog saying that the multicode configuration is incompatible when scanner connected.
        /// </summary>
        private void ShowMulticodeIncompatibilityDialogConnScanner(Dictionary<MeltaLor.GlobalEnumerations.IncompatibleMDFInfo, string> IncompMdfData)
        {
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            // Same dictionary shape as ShowMulticodeIncompatibilityDialog, but with the dialog
            // type for a connected scanner.
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.ConfigOrScannerFileIncompatibleError, IncompMdfData);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }

        /// <summary>
        /// Show dialog saying that the ADF configuration is incompatible when scanner connected.
        /// </summary>
        private void ShowAdfIncompatibilityDialogConnScanner(Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData)
        {
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            // Shows the IncompatibleAdfScanner dialog type for ADF data.
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.IncompatibleAdfScanner, IncompAdfData);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }

        /// <summary>
        /// Show dialog saying that the ADF configuration is incompatible.
        /// </summary>
        private void ShowAdfIncompatiblePluginDialog(Dictionary<MeltaLor.GlobalEnumerations.IncompatibleAdfInfo, string> IncompAdfData)
        {
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            // The callers in IsValidConfiguration always pass an empty dictionary to this dialog.
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.IncompatibleScannerAdfSettings, IncompAdfData);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }
        /// <summary>
        /// checks if multicode is supported
        /// </summary>
        /// <param name="scnObj"></param>
        private bool IsMulticodeSupported(MeltaLor.Scanner scnObj)
        {
            // A null scanner counts as not supported instead of throwing.
            if (scnObj != null)
            {
                if (scnObj.IsMDFSupported)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// checks if multicode is programmed
        /// </summary>
        /// <param name="scnObj"></param>
        private bool IsMulticodeProgrammed(MeltaLor.Scanner scnObj)
        {
            // True only when the "834" key exists and its value does not start with "0x00 ". A
            // missing key gives false instead of an exception, unlike the "392" read in
            // IsValidConfiguration.
            return (scnObj != null && scnObj.RawParameterDictionary.ContainsKey("834")) &&
                    !scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 ");
        }

        /// <summary>
        /// checks if the the stat file exists before opening
        /// </summary>
        /// <param name="FileName"></param>
        private bool IsValidStatsFile(List<string> FileName)
        {
            // Expects the three-entry list built by OpenRecentSTAT. An empty list makes
            // FileName[0] throw, and nothing here catches it.
            bool isValid = false;
            if (FileName[0] != null)
            {  // Checks whether the Stats File is present 
                if (FileName[0] != "")
                {
                    DorriLia.ApplicationManager appManager = DorriLia.ApplicationManager.GetManager();
                    // The StatScanner is created only to fill the ref parameter; its loaded
                    // contents are not used after the call.
                    MeltaLor.StatScanner scanner = new MeltaLor.StatScanner();

                    // Only NoError yields true. Every other state returns false, with a dialog for
                    // most of them.
                    switch (appManager.GetScannerStatistics(FileName[0], ref scanner))
                    {
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.NoError:
                            isValid = true;
                            break;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.CorruptConfigFile:
                            ShowConfigurationReadError();
                            break;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.PluginNotFound:
                            // The dialog is skipped when [1] is null or empty, so the method then
                            // returns false silently.
                            if ((FileName[1] != null))
                            {
                                if ((FileName[1] != ""))
                                {
                                    // [1] is already without extension, so this strips one more
                                    // dot segment. For example, "run.v2" becomes "run".
                                    ShowConfigurationPluginNotFoundError(Path.GetFileNameWithoutExtension(FileName[1]));
                                }
                            }
                            break;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.ConfigFileNotFound:
                            // The not-found dialog needs no name, so it does not depend on [1].
                            ShowStatFileNotFoundError();
                            break;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.InvalidFormat:
                            if ((FileName[1] != null))
                            {
                                if ((FileName[1] != ""))
                                {
                                    // Shows the invalid statistics file dialog with [1] after
                                    // Path.GetFileNameWithoutExtension, and only when [1] is not
                                    // empty.
                                    ShowInvalidStatFileError(Path.GetFileNameWithoutExtension(FileName[1]));
                                }
                            }
                            break;
                        case MeltaLor.GlobalEnumerations.ScannerObjectStates.SMSFileCorrupted:
                            if ((FileName[1] != null))
                            {
                                if ((FileName[1] != ""))
                                {
                                    // Uses Path.GetFileName, which keeps any extension left in
                                    // [1], unlike the other cases.
                                    ShowInvalidFileError(Path.GetFileName(FileName[1]));
                                }
                            }
                            break;
                        default:
                            // States not listed fall here: no dialog is shown and the file is
                            // rejected.
                            break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Show dialog saying that the stat file selected does not exist.
        /// </summary>
        private void ShowStatFileNotFoundError()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            ZalvoFen.MessageDialog customdialog1 = new ZalvoFen.MessageDialog();
            customdialog1.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.StatFileNotFound, null);
            customdialog1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            customdialog1.ShowDialog();
        }

        /// <summary>
        /// checks if the the sms package is valid before opening
        /// </summary>
        /// <param name="packagename"></param>
        private string IsValidSMSPackage(string packagename)
        {
            // Returns the package name when its status is OK, or null after a dialog otherwise. If
            // an exception occurs, it resets the cursor and returns null without a dialog.
            try
            {
                MeltaLor.SMSPackage SMSPackageObj = DorriLia.ApplicationManager.GetManager().GetSMSPackage(packagename, false);
                // The specific failure statuses are checked first so they get their own dialogs.
                // Any remaining non-OK status gets the generic corrupted-package dialog below.
                if (SMSPackageObj.Status == MeltaLor.GlobalEnumerations.SMSPackageStates.PackageCreationFailed)
                {
                    ShowImportFailedError();
                    return null;
                }
                else if (SMSPackageObj.Status == MeltaLor.GlobalEnumerations.SMSPackageStates.DiscontinuedPluginFound)
                {
                    ShowDiscontinuedPluginError(SMSPackageObj.PkgDiscontinuedPlugin);
                    return null;
                }
                else if (SMSPackageObj.Status == MeltaLor.GlobalEnumerations.SMSPackageStates.IncompatibleCatalogFileFound)
                {
                    ShowIncompatiblePluginError();
                    return null;
                }


                if (SMSPackageObj.Status != MeltaLor.GlobalEnumerations.SMSPackageStates.OK)
                {
                    ShowInvalidSMSError(packagename);
                    return null;
                }

                // The package's own Name is returned, not the path that was passed in.
                return SMSPackageObj.Name;
            }
            catch (System.Exception)
            {
                // A null result from GetSMSPackage also ends here, through the
                // NullReferenceException on Status.
                Mouse.OverrideCursor = Cursors.Arrow;
                return null;
            }
        }

        /// <summary>
        /// checks if the the sfd package is valid before opening
        /// </summary>
        /// <param name="packagename"></param>
        private string IsValidStagingPackage(string packagename)
        {
            try
            {
                // Uses the same SMSPackage type and status values as SMS packages, loaded through
                // GetSFDPackage.
                MeltaLor.SMSPackage SMSPackageObj = DorriLia.ApplicationManager.GetManager().GetSFDPackage(packagename, false);
                // There is no PackageCreationFailed check here, so that status falls through to
                // the generic staging-corrupted dialog.
                if (SMSPackageObj.Status == MeltaLor.GlobalEnumerations.SMSPackageStates.DiscontinuedPluginFound)
                {
                    ShowDiscontinuedPluginError(SMSPackageObj.PkgDiscontinuedPlugin);
                    return null;
                }
                else if (SMSPackageObj.Status == MeltaLor.GlobalEnumerations.SMSPackageStates.IncompatibleCatalogFileFound)
                {
                    ShowIncompatiblePluginError();
                    return null;
                }

                if (SMSPackageObj.Status != MeltaLor.GlobalEnumerations.SMSPackageStates.OK)
                {
                    ShowInvalidSFDError(packagename);
                    return null;
                }

                return SMSPackageObj.Name;
            }
            catch (System.Exception)
            {
                // Unlike IsValidSMSPackage, this catch leaves the cursor unchanged.
                return null;
            }
        }

        #endregion

        #region Builders

        /// <summary>
        /// Builds the tab for Data View screen..
        /// </summary>
        private void BuildDataViewTab(string tabheader)
        {
            // A new GUID ties the tab page to its view, here set on both the tab and newTab.
            Guid masterTabID = System.Guid.NewGuid();
            PrireNex.DataViewMain newTab = new PrireNex.DataViewMain();
            NGCustomControls.NGCustomCloseTabPage tabItemConfig = new NGCustomControls.NGCustomCloseTabPage(tabheader);
            tabItemConfig.TabGUID = masterTabID;
            // The fixed name lets this tab be found by name, unlike the header-matched library
            // tab.
            tabItemConfig.Name = "dataViewTab";
            // Close button hidden, so this tab cannot be closed from its header.
            tabItemConfig.HideCloseButton();
            tabItemConfig.Template = FindResource("TopRoundTab") as ControlTemplate;
            // Tell the control which tab item it is associated with
            newTab.TabGUID = masterTabID;
            // As in the other builders, the view sits inside the default grid, and the as-Grid
            // guard leaves the tab empty if the content is not a Grid.
            tabItemConfig.Content = BuildDefaultGrid();
            Grid grdConfigTabSingleScanner = tabItemConfig.Content as Grid;
            if (grdConfigTabSingleScanner != null)
            {
                grdConfigTabSingleScanner.Children.Add(newTab);
            }

            // Add the tab to the tab control
            ucNGCustomTabControl.Items.Add(tabItemConfig);
            // Show the dropdown menu button if necessary
            CreateSelectionMenu(tabheader);
            // Invoke the adjust tab function through the dispatcher
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), tabItemConfig);
            // Items.Count - 1 is the index of the tab just appended, so help is registered only
            // after Items.Add. This tab is not selected, unlike the statistics tab.
            NGHelp.NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, NGHelp.HelpScreenState.DataViewUserGuide);

            // Resets the cursor once the tab is fully set up.
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// creates a new tab when stat file is loaded
        /// </summary>
        private void BuildNewStatisticsTabFromFile(List<string> FileName)
        {
            // Validation shows its own dialogs, so an invalid file simply ends the build with no
            // tab added.
            if (IsValidStatsFile(FileName) == false)
            {
                return;
            }

            // Wait cursor while the view is created and the file is loaded.
            Mouse.OverrideCursor = Cursors.Wait;
            Guid masterTabID = System.Guid.NewGuid();
            NGStatisticsView.StatisticsMasterView newTab = new NGStatisticsView.StatisticsMasterView();
            // With fewer than two entries, _ConfigurationName is not assigned here and keeps
            // whatever value it already had.
            if (FileName.Count >= 2)
            {
                // The title is the Statistics resource, a space, and [1]. Without [1], the title
                // is the StatisticsUntitled resource plus the counter, which is post-incremented:
                // a counter of 1 gives "...1" and leaves 2 for the next untitled tab.
                if (FileName[1] != null && FileName[1] != "")
                    _ConfigurationName = NGMasterPresenation.Properties.NGMasterPresentationRes.Statistics + " " + FileName[1];
                else
                    _ConfigurationName = NGMasterPresenation.Properties.NGMasterPresentationRes.StatisticsUntitled + StatisticsTabCounter++;
            }

            // Subscribed before the tab exists so later title changes from the view go to
            // SC_StatTabNameChanged.
            newTab.StatFileTabNameUpdated += new NGStatisticsView.StatisticsMasterView.UpdateStatFileTabNameDelegate(SC_StatTabNameChanged);
            // The header uses _ConfigurationName, so the title chosen above becomes the tab text
            // and the selection menu entry.
            NGCustomControls.NGCustomCloseTabPage tabItemConfig = new NGCustomControls.NGCustomCloseTabPage(_ConfigurationName);
            tabItemConfig.TabGUID = masterTabID;
            tabItemConfig.Template = FindResource("TopRoundTab") as ControlTemplate;
            // Tell the control which tab item it is associated with
            newTab.TabGUID = masterTabID;
            // The view is placed in the default grid, the same way as in the other builders.
            tabItemConfig.Content = BuildDefaultGrid();
            Grid grdConfigTabSingleScanner = tabItemConfig.Content as Grid;
            if (grdConfigTabSingleScanner != null)
            {
                grdConfigTabSingleScanner.Children.Add(newTab);
            }

            // Add the tab to the tab control
            ucNGCustomTabControl.Items.Add(tabItemConfig);
            // Show the dropdown menu button if necessary
            CreateSelectionMenu(_ConfigurationName);
            // Invoke the adjust tab function through the dispatcher
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadTabDelegate(AdjustTab), tabItemConfig);
            // The new tab is the last item, so this selects it.
            ucNGCustomTabControl.SelectedIndex = ucNGCustomTabControl.Items.Count - 1;           
            // Registered after Items.Add so the index points to the new statistics tab.
            NGHelp.NGHelpProvider.AddTabScreen(ucNGCustomTabControl.Items.Count - 1, NGHelp.HelpScreenState.ViewStatistics);
            // Tell the control when to refresh the recent files display
            newTab.RefreshRecentFiles += new NGStatisticsView.StatisticsMasterView.RefreshRecentFileDelegate(NewConfigTab_RefreshRecentFiles);
            // Let it know we just opened/created this config so we don't need to prompt the user if they want to save
            newTab.StatSC.IsSavedToPC = true;
            // LoadDOM receives the same three-entry list that was validated, after the saved flag
            // is set.
            newTab.LoadDOM(FileName);
            // Redraws the start tab's recent list once the file is loaded.
            ucTabStart.RefreshRecentFiles();
        }


        #endregion
    }
}

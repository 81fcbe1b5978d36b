/*
 * Finds the scanners attached through the RSM control and sends them into firmware update,
 * configuration migration or modify-connected handling. It also blocks MDF and ADF configuration
 * loads when an attached compatible scanner's firmware is downlevel. FindScannersforFWUpdate first
 * tries the path for a single paired direct-Bluetooth scanner and falls back to FindUSBScanners.
 * FindUSBScanners moves secondary scanners out of the list and then branches on zero, one or many
 * remaining scanners. Outcomes are either modal dialogs owned by the main window, or, for
 * migration, values left in OpenMigrationTab, migrateScreenType and MigrationRSMScannerList for
 * the caller to read. Retry and "update another" choices call back into the search methods, so
 * every retry is a new nested call on the same UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.ComponentModel;

using DorriLia;
using NGConfigTabContent;
using MeltaLor;
using ZalvoFen;
using NGStartTabContent;
using NGVendor;
using NGHelp;
using NGScannerCommunication;
using NGCheckForUpdates;
using System.Windows.Threading;

namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    public partial class MainTabController : UserControl
    {
        #region Filter TabItem/Pane
        /// <summary>
        /// method to filter the load MDF based on multipass settings
        /// </summary>
        /// <param name="tempScanner"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool IsMDFLoadRestriction( MeltaLor.Scanner tempScanner, string filename)
        {
            List<RSMScanner> scannerList;
            // Returns true only after showing the MDF load error for the first attached scanner
            // that blocks the load. If the scanner query fails or yields null, it returns false
            // and the load is allowed.
            RSMStatus status = ApplicationManager.GetManager()
                                    .RSMControl.GetLocalScanners(out scannerList);

            if (status == RSMStatus.RSM_STATUS_SUCCESS && scannerList != null)
            {
                for (int i = 0; i < scannerList.Count; i++)
                {
                    // Attached scanners that are not reported CONFIG_COMPATIBLE with the
                    // configuration's scanner are skipped, so they can never block the load.
                    GlobalEnumerations.ConfigurationCompatibilities config = ApplicationManager.GetManager().RSMScannerCompatibility(scannerList[i], tempScanner);
                    if (config == GlobalEnumerations.ConfigurationCompatibilities.CONFIG_COMPATIBLE)
                    {
                        // This starting value is always overwritten by one of the two branches
                        // below.
                        GlobalEnumerations.FirmwareCompareReturnCodes ret=GlobalEnumerations.FirmwareCompareReturnCodes.FCRC_FIRMWARE_EQUAL;
                        if (tempScanner.PluginState != GlobalEnumerations.PluginStates.NORMAL)
                        {
                            // When the configuration's plugin state is not NORMAL, the firmware to
                            // compare against is taken from the file's incompatible-MDF data.
                            Dictionary<GlobalEnumerations.IncompatibleMDFInfo,string> incompatibleMDFInfo  = ApplicationManager.GetManager().GetIncompatibleMDFData(filename);
                            // Uses INCOMP_MIN_FW_VERSION when the file's data has that key and the
                            // plugin firmware when it does not. The attached scanner's firmware is
                            // the first argument and the required firmware the second.
                            ret = ApplicationManager.GetManager().CompareFirmware(scannerList[i].Firmware, incompatibleMDFInfo.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.INCOMP_MIN_FW_VERSION)? incompatibleMDFInfo[GlobalEnumerations.IncompatibleMDFInfo.INCOMP_MIN_FW_VERSION] : tempScanner.Plugin.Firmware);
                        }
                        else
                        {
                            ret = ApplicationManager.GetManager().CompareFirmware(scannerList[i].Firmware, tempScanner.Plugin.Firmware);
                        }
                        
                        // All three must hold: the attached firmware compares downlevel, the
                        // configuration supports MDF, and multicode is programmed. The loop stops
                        // at the first match, so later scanners are not examined.
                        if (ret == GlobalEnumerations.FirmwareCompareReturnCodes.FCRC_FIRMWARE_DOWNLEVEL && tempScanner.IsMDFSupported &&
                           IsMulticodeProgrammed(tempScanner))
                        {
                                // The dialog is modal, so true is returned only after the user
                                // closes it.
                                ShowMulticodeLoadConfigError();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// method to filter ADF based on multipass settings
        /// </summary>
        /// <param name="tempScanner"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool IsAdfLoadRestriction(MeltaLor.Scanner tempScanner, string filename)
        {
            // Same shape as the MDF check, but the required firmware is always the plugin
            // firmware, and the final test is an ADF version mismatch rather than multicode.
            List<RSMScanner> scannerList;
            RSMStatus status = ApplicationManager.GetManager()
                                    .RSMControl.GetLocalScanners(out scannerList);

            if (status == RSMStatus.RSM_STATUS_SUCCESS && scannerList != null)
            {
                for (int i = 0; i < scannerList.Count; i++)
                {
                    GlobalEnumerations.ConfigurationCompatibilities config = ApplicationManager.GetManager().RSMScannerCompatibility(scannerList[i], tempScanner);
                    if (config == GlobalEnumerations.ConfigurationCompatibilities.CONFIG_COMPATIBLE)
                    {
                        GlobalEnumerations.FirmwareCompareReturnCodes ret = ApplicationManager.GetManager().CompareFirmware(scannerList[i].Firmware, tempScanner.Plugin.Firmware);

                        if (ret == GlobalEnumerations.FirmwareCompareReturnCodes.FCRC_FIRMWARE_DOWNLEVEL &&
                            tempScanner.IsADFSupported)
                        {
                            // An ID of 0 is filled with the attached scanner's Id before the
                            // mismatch test. The passed object keeps that ID afterwards, even when
                            // false is returned.
                            if (tempScanner.ID == 0)
                            {
                                tempScanner.ID = scannerList[i].Id;
                            }                           

                            // The mismatch test runs only after the downlevel and ADF-supported
                            // conditions pass. The first mismatching scanner shows the error and
                            // ends the loop.
                            if(ApplicationManager.GetManager().IsAdfVersionMismatched(tempScanner))
                            {
                                ShowAdfLoadConfigError();
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// method to show error message when ADF load fails due to multipass setting
        /// </summary>
        private void ShowAdfLoadConfigError()
        {
            // The dialog carries no data. Its Owner is the main window, so it centres on and
            // blocks that window until closed.
            MessageDialog dlgMessage = new MessageDialog();
            dlgMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_ADF_LOAD_FAILED, null);
            dlgMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlgMessage.ShowDialog();
        }

        /// <summary>
        /// method to show error message when MDF load fails due to multipass setting
        /// </summary>
        private void ShowMulticodeLoadConfigError()
        {
            MessageDialog dlgMessage = new MessageDialog();
            dlgMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_MDF_LOAD_FAILED, null);
            dlgMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlgMessage.ShowDialog();
        }

        #endregion

        #region ADF Methods
        /// <summary>
        /// This method will import the ADF rules from the given file
        /// </summary>
        /// <param name="fileName"></param>
        private void ImportRules( string fileName) 
        {
            Dictionary<int, IAdfRule> dictionaryAdfRules;

            // The false argument is passed straight to ImportADFRule. The imported rules in the
            // out dictionary are not used here; only IOC_ERROR_NONE versus any other code decides
            // which dialog is shown.
            if (ApplicationManager.GetManager().ImportADFRule(
                     fileName, false, out dictionaryAdfRules) == GlobalEnumerations.IOReturnCodes.IOC_ERROR_NONE)
            {
                MessageDialog sampleMessageDialog = new MessageDialog();
                // Both outcomes pass the file name to the dialog, so the message can name the
                // file.
                sampleMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_IMPORT_RULE_SUCCESS, fileName);
                sampleMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                sampleMessageDialog.ShowDialog();
            }
            else
            {
                MessageDialog sampleMessageDialog = new MessageDialog();
                sampleMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_IMPORT_RULE_FAIL, fileName);
                sampleMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                sampleMessageDialog.ShowDialog();
            }
        }
        #endregion
 
        
        private void ViewRS232Scanner()
        {
            // Sends GLOBAL_ACTION_PROGRAM_SCANNER with no data object through the shared
            // routed-event helper below.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.GLOBAL_ACTION_PROGRAM_SCANNER, null);
        }


        /// <summary>
        /// This method will raise NGActionRoutedEvent into Configview
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction, object Data)
        {
            // Packs the action and its optional data into the routed event arguments.
            NGGlobalActionsRoutedEventArgs argActions = new NGGlobalActionsRoutedEventArgs();
            argActions.ConfigMenuAction = GlobalAction;
            argActions.DataObject = Data;
            argActions.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            // The event is raised on this control, so handlers registered for NGActionRoutedEvent
            // along its route receive the action and data.
            this.RaiseEvent(argActions);
        }

        #region Rule Library
        private void ModifyRuleLibrary()
        {
            MessageBox.Show("ModifyLIb");
        }
        #endregion



        /// <summary>
        /// This method is used to find scanners connected and to start firmware update.
        /// First check for whether there is a Bluetooth device which is awaiting a firmware download.
        /// Otherwise checks for USB scanners to download for firmware.
        /// </summary>
        private void FindScannersforFWUpdate()
        {
            // FindDirectBTScanners returns true when it has handled a single paired Bluetooth
            // scanner, including when it only showed an error. The USB search runs only when it
            // returns false.
            if (!FindDirectBTScanners())
            {
                FindUSBScanners(GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE);
            }       
        }

        /// <summary>
        /// This method is used to find the USB connected scanners
        /// </summary>
        /// <param name="type"></param>
        private void FindUSBScanners(GlobalEnumerations.PairingBarcodeRequestingType type)
        {
            // The search runs when the DSL tab is closed, or always for migration. Otherwise the
            // else branch at the end opens the multiple-scanner view without querying.
            if (!DorriLia.ApplicationManager.GetManager().IsDSLTabOpen || type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
            {
                // Cleared at the start so that a true value from an earlier call does not carry
                // over. Only the migrate branches below set it back to true.
                OpenMigrationTab = false;

                // Get  scanner list
                List<MeltaLor.RSMScanner> RSMScannerList;
                // A wait cursor is shown around the scanner query, which blocks the UI thread
                // until it returns.
                Mouse.OverrideCursor = Cursors.Wait;
                ApplicationManager AppManager = DorriLia.ApplicationManager.GetManager();
                RSMStatus status = AppManager.RSMControl.GetLocalScanners(out RSMScannerList);
                Mouse.OverrideCursor = Cursors.Arrow;

                // When the query fails or returns null, the message mode follows the request type,
                // and migration is marked as an error screen instead. Any other request type just
                // returns.
                if (status != RSMStatus.RSM_STATUS_SUCCESS || RSMScannerList == null)
                {
                    if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE)
                    {
                        ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE);
                    }
                    else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MODIFY_CONNECTED)
                    {
                        ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_MODIFY_CONNECTED);
                    }
                    else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
                    {
                        OpenMigrationTab = true;
                        migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_ERROR;
                    }

                    return;
                }


                // Scanners whose BluetoothState is 2 are moved out of the main list into
                // bluetoothSecondaryScanner. They are never offered directly, but they are used
                // later to find the target for a migration.
                int i = 0;
                List<RSMScanner> bluetoothSecondaryScanner = new List<RSMScanner>();

                if (RSMScannerList != null)
                {
                    while (i < RSMScannerList.Count)
                    {
                        if (RSMScannerList[i].BluetoothState == 2/*BluetoothState.CABLED_BASE*/)
                        {
                            bluetoothSecondaryScanner.Add(RSMScannerList[i]);
                            // RemoveAt shifts later items down, so i advances only when nothing is
                            // removed. For example, with states [2, 0, 2], the first item is
                            // removed, the 0 item is kept at index 0, and the last item is then
                            // removed; the result is one scanner and two secondaries.
                            RSMScannerList.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                

                // Check scanners available
                if (status == RSMStatus.RSM_STATUS_SUCCESS && RSMScannerList != null)
                {
                    // No Scanner attached
                    if (RSMScannerList.Count <= 0 )
                    {
                        if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE)
                        {
                            ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE);
                        }
                        else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
                        {
                            OpenMigrationTab = true;
                            migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_ERROR;                            
                        }
                        else
                        {
                            ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_MODIFY_CONNECTED);
                        }

                        return;
                    }
                    // Single Scanner
                    else if (RSMScannerList.Count == 1)           //Display scanner properties
                    {                        
                        Mouse.OverrideCursor = Cursors.Wait;
                        // The plugin lookup can be slow, hence the wait cursor.
                        ScannerPlugIn pluginServer = AppManager.GetSupportedPlugin(RSMScannerList[0]);
                        Mouse.OverrideCursor = Cursors.Arrow;
                        // Stored in connectedScannerPlugin even when it is null or unavailable, so
                        // the field reflects the last single-scanner search.
                        connectedScannerPlugin = pluginServer;

                        if (pluginServer != null && pluginServer.IsAvailable)
                        {
                            // This wrapper exists only to ask the data and stats views whether the
                            // scanner is selected there. If it is, a dialog explains that and
                            // nothing else happens.
                            ScannerEx tmp_ScannerObj = new ScannerEx(RSMScannerList[0].Id, RSMScannerList[0].Model, "", "",
                                          RSMScannerList[0].SerialNumber, "", RSMScannerList[0].Firmware, false);
                            tmp_ScannerObj.Scanner = RSMScannerList[0];

                            if (DorriLia.ApplicationManager.GetManager().IsSelectedInDataView(tmp_ScannerObj) ||
                                DorriLia.ApplicationManager.GetManager().IsSelectedInStatsView(tmp_ScannerObj))
                            {
                                MessageDialog statsViewSelectedDialog = new MessageDialog();
                                statsViewSelectedDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_SCANNER_SELECTED_IN_STATSVIEW, tmp_ScannerObj);
                                statsViewSelectedDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                statsViewSelectedDialog.ShowDialog();
                                return;
                            }

                            // Without an available latest plugin, the else branch shows the
                            // not-supported error and unpairs the scanner.
                            if (RSMScannerList[0].LatestPlugIn.IsAvailable)
                            {
                              // Chech if the scanner is in Direct BT Firmware Download state and needs USB support,
                              // Block the scanner activity if the USB- RSM Service is not running
                              if (RSMScannerList[0].BluetoothState == 1)
                              {
                                // The readiness check takes a list, so the single scanner is
                                // wrapped in a one-item list. If it is not ready, the RSM
                                // connection error is shown and the flow stops.
                                var singleScannerList = new List<RSMScanner>();
                                singleScannerList.Add(RSMScannerList[0]);
                                if (!DorriLia.ApplicationManager.GetManager().IsBluetoothScannersFirmwareDownloadReady(singleScannerList))
                                {
                                  MessageDialog sampleMessageDialog = new MessageDialog();
                                  sampleMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_RSM_CONNECTION_ERROR);
                                  sampleMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                  sampleMessageDialog.ShowDialog();
                                  OpenMigrationTab = false;
                                  return;
                                }
                              }
                                  // A firmware update goes straight to the download dialog for
                                  // this scanner, using the plugin found above.
                                  if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE)
                                  {
                                     UpdateFirmware(RSMScannerList[0], pluginServer);
                                     return;
                                  }
                                // Open migrate tab
                                  else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
                                  {
                                      // Condition added when the download mode is enabled for the primary scanner in cable less adapter
                                      // Secondary scanner is not listed for configuration migration
                                      // Auto-associate the secondary scanner of the cable-less adapter
                                      if (RSMScannerList[0].BluetoothState == 1)
                                      {
                                          // The primary is in BluetoothState 1, so the migration
                                          // target must come from the secondaries removed earlier.
                                          // With exactly one secondary, the code looks for the one
                                          // whose ParentScannerID equals the primary's Id.
                                          if (bluetoothSecondaryScanner.Count == 1)
                                          {
                                              // FindAll returns a list, possibly empty, so the
                                              // count test decides the outcome. When there is a
                                              // match, its SecondaryScanner is set to the primary
                                              // and only the matches are migrated; otherwise the
                                              // single secondary is used as it is.
                                              var foundAssociated = bluetoothSecondaryScanner.FindAll(s => s.ParentScannerID == RSMScannerList[0].Id);
                                              if (foundAssociated != null && foundAssociated.Count > 0)
                                              {
                                                  foundAssociated[0].SecondaryScanner = RSMScannerList[0];
                                                  MigrationRSMScannerList = foundAssociated;
                                              }
                                              else
                                              {
                                                  MigrationRSMScannerList = bluetoothSecondaryScanner;
                                              }

                                              OpenMigrationTab = true;
                                              migrateScreenType = MigrateTabView.SubScreenType.MIGRATION_COMPATIBILITY;
                                          }
                                          else if (bluetoothSecondaryScanner.Count > 1)
                                          {
                                              // With several secondaries there is no automatic
                                              // choice, so the user is sent to the choose-scanner
                                              // screen. With none, migration shows its error
                                              // screen.
                                              OpenMigrationTab = true;
                                              migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_CHOOSE_SCANNER;
                                          }
                                          else
                                          {
                                              OpenMigrationTab = true;
                                              migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_ERROR;
                                          }
                                          
                                          return;
                                      }
                                      // Any other single scanner is migrated directly. The same
                                      // list instance that was filtered above is handed over.
                                      MigrationRSMScannerList = RSMScannerList;
                                      OpenMigrationTab = true;
                                      migrateScreenType = MigrateTabView.SubScreenType.MIGRATION_COMPATIBILITY;
                                      return;
                                  }
                            }
                            else
                            {
                                ShowFirmwareDownloadNotSupportedError();
                                UnpairDirectBTScanner(RSMScannerList[0]);
                                OpenMigrationTab = false;
                                return;
                            }
                        }
                        else
                        {
                            // The plugin is missing or unavailable, and the checks run in order.
                            // The first two need a non-null plugin, so a null plugin can only
                            // reach the WiFi migrate check or the final no-plugin branch.
                            if (pluginServer != null && pluginServer.Status == GlobalEnumerations.ScannerPluginStatuses.SCANNER_PLUGIN_BLUETOOTH_INACTIVE)
                            {
                               ShowFirmwareDownloadNoPairedScannerError();
                               OpenMigrationTab = false;
                               return;
                            }
                            else if (pluginServer != null && !pluginServer.IsFirmwareDownloadSupported)
                            {
                                ShowFirmwareDownloadNotSupportedError();
                                UnpairDirectBTScanner(RSMScannerList[0]);
                                OpenMigrationTab = false;
                                return;
                            }
                            else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE && RSMScannerList[0].PlugIn.Type == GlobalEnumerations.NGPluginTypes.NG_PLUGIN_WIFI)
                            {
                               
                                // Nothing is offered unless background plugin download is on and
                                // the web service health check passes; either way the method
                                // returns silently after this block.
                                if (AppManager.RSMControl.GetBackgroundPluginDownloadStatus() && DorriLia.ApplicationManager.GetManager().CheckWebServiceHealth())
                                {
                                    

                                    OpenMigrationTab = false;

                                    // If the background-activity dialog returns true, the whole
                                    // search restarts with the same type as a nested call and this
                                    // call ends.
                                    if (ShowBackgroundActivityDialog(RSMScannerList[0]))
                                    {
                                        FindUSBScanners(type);
                                        return;
                                    }

                                    // Only a Yes answer continues. GetRSMScanner receives the
                                    // single scanner together with the secondaries removed
                                    // earlier.
                                    if (ShowCompatiblePluginAvailable(RSMScannerList[0]) == GlobalEnumerations.MessageActionType.MSG_ACTION_YES)
                                    {
                                        GetRSMScanner(RSMScannerList[0], bluetoothSecondaryScanner);
                                    }
                                }
                                return;
                            }
                            else
                            {
                                // UnpairDirectBTScanner acts only on scanners in the paired
                                // Bluetooth state, so a USB scanner is left as it is after the
                                // message.
                                ShowNoPlugInAvailable(RSMScannerList[0]);
                                UnpairDirectBTScanner(RSMScannerList[0]);
                                OpenMigrationTab = false;
                                return;
                            }
                        }
                    }
                    // Multiple scanner
                    else
                    {
                        // Migration with several scanners always goes to the choose-scanner
                        // screen; it does no parent or selection filtering.
                        if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
                        {
                            OpenMigrationTab = true;
                            migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_CHOOSE_SCANNER;
                            return;
                        }

                        // Counts top-level scanners, those with ParentScannerID <= 0. Two or more
                        // go to the multiple-scanner view. For example, one top-level scanner with
                        // two children gives a count of 1, so the flow continues to the chooser
                        // below.
                        if (RSMScannerList.Count(t => t.ParentScannerID <= 0) > 1)
                        {
                            ViewUSBScanners("", GlobalEnumerations.FindScannerMode.FIND_SCANNER_MULTIPLE);
                            return;
                        }
                            // Only top-level scanners are checked against the data and stats
                            // views. The first one selected there shows the dialog and stops the
                            // flow.
                            foreach (var item in RSMScannerList)
                            {
                                if (item.ParentScannerID <= 0)
                                {
                                    ScannerEx tmp_scanner = new ScannerEx(item.Id, item.Model, "", "",
                                          item.SerialNumber, "", item.Firmware, false);
                                    tmp_scanner.Scanner = item;

                                    if (DorriLia.ApplicationManager.GetManager().IsSelectedInDataView(tmp_scanner) ||
                                        DorriLia.ApplicationManager.GetManager().IsSelectedInStatsView(tmp_scanner))
                                    {
                                        MessageDialog statsViewSelectedDialog = new MessageDialog();
                                        statsViewSelectedDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_SCANNER_SELECTED_IN_STATSVIEW, tmp_scanner);
                                        statsViewSelectedDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                        statsViewSelectedDialog.ShowDialog();
                                        return;
                                    }
                                }
                            }

                        ConfigPopupDialog buttonDlg = new ConfigPopupDialog();
                        buttonDlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        // The chooser is given the whole remaining list, child scanners included.
                        buttonDlg.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.DIALOG_CHOOSE_RSM_SCANNER, RSMScannerList);
                        buttonDlg.ShowDialog();   

                        // A null ReturnDataObject means nothing was chosen, and the method falls
                        // through to the final return.
                        if(buttonDlg.ReturnDataObject != null)
                        {
                            // The chosen scanner goes through the same plugin checks as the
                            // single-scanner path. Errors here do not unpair it, and success
                            // always leads to UpdateFirmware, whatever the request type.
                            MeltaLor.RSMScanner bluetoothScanners = buttonDlg.ReturnDataObject as MeltaLor.RSMScanner;

                            Mouse.OverrideCursor = Cursors.Wait;
                            ScannerPlugIn pluginServer = AppManager.GetSupportedPlugin(bluetoothScanners);
                            Mouse.OverrideCursor = Cursors.Arrow;

                            if (pluginServer != null && pluginServer.IsAvailable)
                            {
                               
                               if (bluetoothScanners != null && bluetoothScanners.LatestPlugIn.IsAvailable)
                               {
                                  // Chech if the scanner is in Direct BT Firmware Download state and needs USB support,
                                  // Block the scanner activity if the USB- RSM Service is not running
                                  if (bluetoothScanners.BluetoothState == 1)
                                  {
                                      var singleScannerList = new List<RSMScanner>();
                                      singleScannerList.Add(bluetoothScanners);
                                      // Same readiness check as the single-scanner path, applied
                                      // to the chosen scanner on its own.
                                      if (!DorriLia.ApplicationManager.GetManager().IsBluetoothScannersFirmwareDownloadReady(singleScannerList))
                                      {
                                          MessageDialog sampleMessageDialog = new MessageDialog();
                                          sampleMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_RSM_CONNECTION_ERROR);
                                          sampleMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                          sampleMessageDialog.ShowDialog();
                                          return;
                                      }
                                  }
                                  UpdateFirmware(bluetoothScanners, pluginServer); 
                                  return;
                               }
                               else
                               {
                                   ShowFirmwareDownloadNotSupportedError(); 
                                   return;
                               }
                            }
                            else
                            {
                                // Same ordered error checks as the single-scanner path, without
                                // the WiFi migrate case and without unpairing afterwards.
                                if (pluginServer != null && pluginServer.Status == GlobalEnumerations.ScannerPluginStatuses.SCANNER_PLUGIN_BLUETOOTH_INACTIVE)
                                {
                                    ShowFirmwareDownloadNoPairedScannerError();
                                    return;
                                }
                                else if (pluginServer != null && !pluginServer.IsFirmwareDownloadSupported)
                                {
                                    ShowFirmwareDownloadNotSupportedError();
                                    return;
                                }
                                else
                                {
                                    ShowNoPlugInAvailable(bluetoothScanners);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE)
                    {
                        ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE);
                    }
                    else if (type == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MIGRATE)
                    {
                        OpenMigrationTab = true;
                        migrateScreenType = MigrateTabView.SubScreenType.MIGRATE_ERROR;
                    }
                    else
                    {
                        ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_MODIFY_CONNECTED);
                    }
                }

                return;
            }//IDSL check
            else
            {
                // The DSL tab is open and this is not a migration, so the search is skipped and
                // the multiple-scanner view is shown directly.
                OpenMigrationTab = false;
                ViewUSBScanners("", GlobalEnumerations.FindScannerMode.FIND_SCANNER_MULTIPLE);
            }
        }

        private void ShowNoPlugInAvailable(RSMScanner scanner)
        {
            //If there's no plugin
            MessageDialog updateErrorDlg = new MessageDialog();
            // The scanner is passed to the dialog so the message can identify it.
            updateErrorDlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_NO_PLUGIN_AVAILABLE, scanner);
            updateErrorDlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            updateErrorDlg.ShowDialog();
        }

        private void ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode mode)
        {
            MessageDialog updateErrorDlg = new MessageDialog();
            // The dialog type does not depend on the mode. The mode only picks which flow the
            // user's follow-up action restarts.
            bool isFirmwareMode = false;

            if (mode == GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE)
            {
                isFirmwareMode = true;
            }
            updateErrorDlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_CHECK_DEVICE_CONNECTION_ERROR);
            updateErrorDlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            updateErrorDlg.ShowDialog();

            // Each action the user chose in the dialog leads to one follow-up: print the USB
            // barcode, show a pairing barcode, open help, or retry on Yes. Any other action does
            // nothing.
            if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_PRINT_BARCODE)
            {
                PrintUSBOPOSBarcode();
            }
            else if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_DISPLAY_BTBARCODE)
            {
                if (isFirmwareMode)
                {
                    // The pairing barcode request keeps the original purpose, so a scanner found
                    // through it returns to firmware update or to modify-connected.
                    DisplayPairingBarcode(GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE);
                }
                else
                {
                    DisplayPairingBarcode(GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MODIFY_CONNECTED);
                }
            }
            else if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_GOTO_HELP)
            {
                NGHelpProvider.ShowMainHelpAbout();
            }
            else
            {
                if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_YES)
                {
                    if (mode == GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE)
                    {
                        // Retry is a recursive call, so repeated Yes answers nest further calls on
                        // the stack.
                        FindScannersforFWUpdate();
                    }
                    else
                    {
                        ModifyConnectedScanners();
                    }
                }                
            }
            // Resets the cursor after whichever follow-up ran, because some paths can leave it set
            // to wait.
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void PrintUSBOPOSBarcode()
        {
            ConfigPopupDialog dialogShowingBarcode = new ConfigPopupDialog();
            dialogShowingBarcode.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // Opens the dialog that shows the USB barcode, passing an empty string as its data.
            dialogShowingBarcode.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.DIALOG_SHOW_USBCOM_BARCODE, "");
            dialogShowingBarcode.ShowDialog();
        }

        private void DisplayPairingBarcode(GlobalEnumerations.PairingBarcodeRequestingType requestType)
        {
            MessageDialog updateErrorDlg = new MessageDialog();
            updateErrorDlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_BT_PAIRING_BARCODE);
            updateErrorDlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;

            updateErrorDlg.ShowDialog();

            // The dialog ends in one of two search actions, and each is handled differently below.
            if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_FW_DOWNLOAD_SCANNER_SEARCH)
            {

                if (requestType == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_CONFIG_MANAGEMENT)
                {
                    // Config management reloads the configuration from config_filename; every
                    // other purpose reruns the USB search with the same request type.
                    LoadDOM(config_filename, false);
                }
                else
                {
                    FindUSBScanners(requestType);
                }
            }
            else if (updateErrorDlg.ActionType == GlobalEnumerations.MessageActionType.MSG_ACTION_BT_SCANNER_SEARCH)
            {
                // Reads the outcome of the Bluetooth pairing search from the same dialog, after it
                // has closed.
                GlobalEnumerations.BTScannerSearch paringResult = updateErrorDlg.GetActionType();

                switch (paringResult)
                {
                    case GlobalEnumerations.BTScannerSearch.BT_SCANNER_FOUND:
                        if (requestType == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE)
                        {
                            // The scanner and plugin found by the pairing dialog go straight to
                            // the firmware dialog.
                            UpdateFirmware(updateErrorDlg.GetBTScanner(), updateErrorDlg.GetBTPlugin());
                        }
                        else if (requestType == GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_MODIFY_CONNECTED)
                        {
                            ModifyConnectedScanners();
                        }
                        else
                        {
                            // Any other request type, including config management, reloads
                            // config_filename.
                            LoadDOM(config_filename, false);
                        }
                        break;
                    case GlobalEnumerations.BTScannerSearch.BT_SCANNER_NO_SUPPORT:
                        ShowFirmwareDownloadNotSupportedError();
                        // A found scanner that cannot download firmware is unpaired after the
                        // message.
                        UnpairDirectBTScanner(updateErrorDlg.GetBTScanner());
                        break;
                    case GlobalEnumerations.BTScannerSearch.BT_SCANNER_NO_PLUGIN:
                        RSMScanner scanner = updateErrorDlg.GetBTScanner();
                        // When no scanner object came back, the no-scanners message is shown in
                        // firmware-update mode, whatever the request type.
                        if (scanner != null)
                        {
                            ShowNoPlugInAvailable(scanner);
                            UnpairDirectBTScanner(scanner);
                        }
                        else
                        {
                            ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE);
                        }
                        break;
                    case GlobalEnumerations.BTScannerSearch.BT_SCANNER_TIMEOUT:
                        // A timeout also uses firmware-update mode, whatever the request type.
                        ShowNoScannersFoundMessage(GlobalEnumerations.FindScannerMode.FIND_SCANNER_FW_UPDATE);
                        break;
                    default:
                        break;
                }
                
            }
        }

        private void UnpairAllDirectBTScanner()
        {
            List<RSMScanner> scanners;

            // Passes every local scanner to UnpairDirectBTScanner, which acts only on those in the
            // paired Bluetooth state. A failed query or null list does nothing.
            if (DorriLia.ApplicationManager.GetManager().RSMControl.GetLocalScanners(out scanners) == RSMStatus.RSM_STATUS_SUCCESS && scanners != null)
            {
                for (int i = 0; scanners.Count > i; i++)
                {
                    UnpairDirectBTScanner(scanners[i]);
                }
            }
        }

    /// <summary>
    /// unpair the scanner
    /// </summary>
    /// <param name="scanner"></param>
    private void UnpairDirectBTScanner(RSMScanner scanner)
    {
        try
        {
          // Scanners in any other Bluetooth state are left untouched.
          if (scanner.BluetoothState == RSMScannerBluetoothStates.RSMScannerStateBTPPaired) //BluetoothState.BLUETOOTH_CAPABLE
          {
              if (isScannerCloned)
              {
                  // Invoke is synchronous, so this waits until the dispatcher reaches SystemIdle
                  // priority and the user closes the message, and only then continues to the
                  // unpair steps.
                  Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUnpairScannerAfterClone(ShowUnpairMessage));
              }
              // The FIRMWARE_FINISHED state is requested before unpairing. The one-second sleep
              // blocks the calling thread between the two steps.
              DorriLia.ApplicationManager.GetManager().SetRSMScannerStateAsync(scanner, GlobalEnumerations.RSMScannerStates.FIRMWARE_FINISHED, 500);
              System.Threading.Thread.Sleep(1000);
              // Unpairs and reboots the scanner by its Id, as the last step.
              ApplicationManager.GetManager().RSMControl.UnpairRebootBTScanner(scanner.Id);
          }
        }
        catch (Exception)
        {

            throw;
        }
    }

    private void ShowUnpairMessage()
    {
        var messageDialog = new MessageDialog();
        messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_SCANNER_REMOVE_FW_COMMIT);
        messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
        messageDialog.ShowDialog();
    }

  

       



        private bool FindDirectBTScanners()
        {
            // Returns false straight away when the DSL tab is open, so direct Bluetooth firmware
            // download is never offered from there.
            if (!DorriLia.ApplicationManager.GetManager().IsDSLTabOpen) //disable direct BT firmware download from Iserv
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<MeltaLor.RSMScanner> scannerList;
                ApplicationManager AppManager = DorriLia.ApplicationManager.GetManager();
                RSMStatus status = AppManager.RSMControl.GetLocalScanners(out scannerList);

                Mouse.OverrideCursor = Cursors.Arrow;

                // Continues only when the query succeeds with exactly one scanner in the paired
                // Bluetooth state. Every other case returns false so that the caller falls back to
                // the USB search.
                if (status == RSMStatus.RSM_STATUS_SUCCESS && scannerList != null)
                {
                    if (scannerList.Count == 1)
                    {
                        if (scannerList[0].BluetoothState != RSMScannerBluetoothStates.RSMScannerStateBTPPaired/*BluetoothState.BLUETOOTH_CAPABLE*/)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                Mouse.OverrideCursor = Cursors.Wait;
                // Looks up the plugin for the one paired scanner; the wait cursor covers the
                // lookup.
                ScannerPlugIn pluginServer = AppManager.GetSupportedPlugin(scannerList[0]);
                Mouse.OverrideCursor = Cursors.Arrow;

                if (pluginServer != null && pluginServer.IsAvailable)
                {
                    MeltaLor.ScannerEx tmp_ScannerObj = new MeltaLor.ScannerEx(scannerList[0].Id, scannerList[0].Model, "", "",
                            scannerList[0].SerialNumber, "", scannerList[0].Firmware, false);
                    tmp_ScannerObj.Scanner = scannerList[0];

                    // With an available latest plugin the download dialog opens; otherwise the
                    // not-supported error is shown and the scanner is unpaired.
                    if (scannerList[0].LatestPlugIn.IsAvailable)
                    {
                        UpdateFirmware(scannerList[0], pluginServer);
                    }
                    else
                    {
                        ShowFirmwareDownloadNotSupportedError();
                        UnpairDirectBTScanner(scannerList[0]);
                    }
                }
                else if (pluginServer != null && !pluginServer.IsFirmwareDownloadSupported)
                {
                    ShowFirmwareDownloadNotSupportedError();
                    UnpairDirectBTScanner(scannerList[0]);
                }
                else
                {
                    //If there's no plugin
                    ShowNoPlugInAvailable(scannerList[0]);
                    UnpairDirectBTScanner(scannerList[0]);
                }
            }
            else
            {
                return false;
            }
            

            // True means this method handled the scanner, even if it only showed an error, so the
            // caller does not also search over USB.
            return true;
        }

        /// <summary>
        /// This method will launch the firmware download dialog for the given scanner
        /// and handle the follow-up action selected in it.
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="plugin"></param>
        public void UpdateFirmware(RSMScanner scanner, ScannerPlugIn plugin)
        {
            // When the plugin does not support firmware download, only the not-supported error is
            // shown.
            if (SupportsFirmwareDownload(plugin))
            {
                // The dialog is kept in DialogShowingFirmware while it is open and cleared once it
                // closes, so the field is non-null only during this call.
                DialogShowingFirmware = new ConfigPopupDialog();
                DialogShowingFirmware.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_1, scanner, plugin);
                DialogShowingFirmware.Tag = "SINGLE SCANNER FIRMWARE DIALOG";
                DialogShowingFirmware.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                DialogShowingFirmware.ShowDialog();
                Mouse.OverrideCursor = Cursors.Arrow;

                // Only string results are acted on, detected by the upper-cased type name ending
                // in STRING, as System.String does. Any other object, or a null result, is
                // ignored.
                if (DialogShowingFirmware.ReturnDataObject != null && DialogShowingFirmware.ReturnDataObject.GetType().ToString().ToUpper().EndsWith("STRING"))
                {
                    if ((DialogShowingFirmware.ReturnDataObject as string).Equals("DSL"))
                    {
                        // "DSL" opens the multiple-scanner view, "UPDATE_ANOTHER" restarts the
                        // full search, and "UPDATE_ANOTHER_BT" shows the pairing barcode for
                        // firmware update. Any other string does nothing.
                        ViewUSBScanners("", GlobalEnumerations.FindScannerMode.FIND_SCANNER_MULTIPLE);
                    }
                    else if ((DialogShowingFirmware.ReturnDataObject as string).Equals("UPDATE_ANOTHER"))
                    {
                        FindScannersforFWUpdate();
                    }
                    else if ((DialogShowingFirmware.ReturnDataObject as string).Equals("UPDATE_ANOTHER_BT"))
                    {
                        DisplayPairingBarcode(GlobalEnumerations.PairingBarcodeRequestingType.PAIRING_BARCODE_FOR_FW_UPDATE);
                    }
                }

                // Cleared after any follow-up has returned, so nested update dialogs each
                // overwrite the field and leave it null on the way out.
                DialogShowingFirmware = null;
            }
            else
            {
                ShowFirmwareDownloadNotSupportedError();
            }
        }

        private void ShowFirmwareDownloadNoPairedScannerError()
        {
            MessageDialog dlgMessage = new MessageDialog();
            // Shown when the plugin status is SCANNER_PLUGIN_BLUETOOTH_INACTIVE.
            dlgMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_NO_PLUGIN_P_BTINACTIVE);
            dlgMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlgMessage.ShowDialog();
        }

        private void ShowFirmwareDownloadNotSupportedError()
        {
            MessageDialog dlgMessage = new MessageDialog();
            // Shared by every path where the plugin or latest plugin cannot download firmware.
            // Some callers unpair the scanner afterwards and others do not.
            dlgMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DIALOG_TYPE_NO_PLUGIN_P_FW_DL_NOTSUPPORTED);
            dlgMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlgMessage.ShowDialog();
        }

    }
}

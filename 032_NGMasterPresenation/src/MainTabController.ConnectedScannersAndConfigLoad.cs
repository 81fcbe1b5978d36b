using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NGCustomControls;
using System.Windows;
using System.Windows.Threading;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using System.Windows.Media;
using NGScannerCommunication;
using ZalvoFen;
using DorriLia;
using NGStatisticsView;
using NGConfigTabContent;
using NGCheckForUpdates;
using System.Security.Policy;
using System.Windows.Input;
using System.Reflection;
using System.Threading.Tasks;
using PrireNex;

namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    public partial class MainTabController : UserControl
    {
        /// <summary>
        /// Opens a configuration tab for one scanner, with a cap of 20 tabs. With TabCount at 19, a
        /// call passes the check, raises the count to 20 and builds the tab; the next call, at 20,
        /// shows the max-tab error instead. TabCount is raised before the tab is built.
        /// </summary>
        private void GetRSMScanner(RSMScanner scanner)
        {
            if (TabCount < 20)
            {
                try
                {
                    TabCount++;
                    // Dispatcher.Invoke is synchronous, so this call waits while BuildNewConfigTab
                    // runs on the dispatcher thread at SystemIdle priority. An exception thrown
                    // inside it comes back wrapped in TargetInvocationException, which is handled
                    // below.
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnGetRSMScannerDelegate(BuildNewConfigTab), scanner);
                }
                catch (TargetInvocationException)
                {
                    // A failure while building the tab resets the cursor and raises
                    // CloseApplicationCalled when a handler is attached. It then returns without
                    // refreshing menu visibility.
                    Mouse.OverrideCursor = Cursors.Arrow;
                    System.Console.WriteLine("TargetInvocationException caught in MainTabController.xaml.cs");

                    if (CloseApplicationCalled != null)
                    {
                        CloseApplicationCalled();
                    }
                    return;
                }

                // Runs only after the tab was built, so menu items whose visibility is bound to
                // the tab state are refreshed with the new tab in place.
                this.SetVisibilityBinderForMenu();


            }
            else
            {
                // Over the cap no tab is built. The Wait cursor that callers set is cleared before
                // the error appears.
                Mouse.OverrideCursor = Cursors.Arrow;

                this.ShowMaxTabError();
            }
        }


        /// <summary>
        /// Each mouse press in the control is seen here in the tunneling phase, before child
        /// controls handle it, so an open search bar can decide whether to close. An OriginalSource
        /// that is not a Visual is passed on as null.
        /// </summary>
        private void MainTabController_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.CloseSearchExpander(e.OriginalSource as Visual);
        }

        /// <summary>
        /// Forwards the clicked visual to the CloseSearchBar of the visible configuration tab. A
        /// tab qualifies when it is an NGCustomCloseTabPage whose Grid content has a TabConfig as
        /// its first child, matched by full type name. The loop stops at the first visible match,
        /// so at most one search bar is asked.
        /// </summary>
        public void CloseSearchExpander(Visual vis)
        {

            foreach (var item in ucNGCustomTabControl.Items)
            {

                if (item is NGCustomCloseTabPage)
                {
                    if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].GetType().ToString().Equals("NGConfigTabContent.TabConfig"))
                    {
                        if (((item as NGCustomCloseTabPage).Content as Grid).Children[0].IsVisible)
                        {
                            (((item as NGCustomCloseTabPage).Content as Grid).Children[0] as TabConfig).CloseSearchBar(vis);
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Opens a configuration tab for the connected scanner.
        /// </summary>
        public void ModifyConnectedScanners()
        {
            // While a DSL tab is open the scan is skipped. The branch at the bottom of the method
            // closes the new tab and shows the USB scanner view instead.
            if (!ApplicationManager.GetManager().IsDSLTabOpen)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                List<RSMScanner> scanners;
                ApplicationManager app = ApplicationManager.GetManager();
                // RSMControl fills scanners. A failed status or a null list ends the flow with the
                // no-scanners message and isScannerCloned cleared.
                RSMStatus status = app.RSMControl.GetLocalScanners(out scanners);
                if (status != RSMStatus.Success || scanners == null)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;

                    this.ShowNoScannersFoundMessage(FindScannerMode.SearchByAll);
                    isScannerCloned = false;
                    return;
                }

                // Bluetooth-paired scanners are moved out of the main list, so the count checks
                // below see only the other scanners. The moved ones are still passed to
                // GetRSMScanner and used for the ADF firmware compare.
                List<RSMScanner> bluetoothScanners = new List<RSMScanner>();
                if (scanners != null)
                {
                    // The index advances only when nothing is removed, because RemoveAt shifts the
                    // next element into slot i. With states [paired, other, paired], the loop
                    // removes index 0, keeps "other" at index 0, moves to index 1, removes the
                    // last entry and ends with one scanner.
                    for (int i = 0; i < scanners.Count; )
                    {
                        if (scanners[i].BluetoothState == (RSMScannerBluetoothStates.RSMScannerStateBTPPaired))
                        {
                            bluetoothScanners.Add(scanners[i]);
                            scanners.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }

                // What remains in the list decides the path: none, exactly one, or several.
                if (status == RSMStatus.Success && scanners != null)
                {
                    // Zero can also mean that every connected scanner was Bluetooth-paired and was
                    // moved out above.
                    if (scanners.Count <= 0)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;
                        isScannerCloned = false;
                        this.ShowNoScannersFoundMessage(FindScannerMode.SearchByAll);
                    }
                    else if (scanners.Count == 1)
                    {
                        // An available plug-in opens the tab at once, with no compatibility
                        // dialogs.
                        if (scanners[0].PlugIn != null && scanners[0].PlugIn.IsAvailable)
                        {
                            // The paired Bluetooth scanners set aside above are passed along with
                            // the chosen scanner.
                            GetRSMScanner(scanners[0], bluetoothScanners);
                            isScannerCloned = true;
                        }
                        else
                        {
                            // dom is the application's scanner object for this device. The ADF and
                            // MDF checks below read it and may fill in its ID.
                            ApplicationManager appmang = ApplicationManager.GetManager();
                            Scanner dom = null;
                            dom = appmang.GetScanner(scanners[0]);

                            // The background-activity dialog is offered only when dom exists, the
                            // plug-in type is Background, GetBackgroundPluginDownloadStatus
                            // reports true and CheckWebServiceHealth passes. Declining falls
                            // through to the checks below.
                            if ((dom != null) && (scanners[0].PlugIn.Type == NGPluginTypes.Background) && appmang.RSMControl.GetBackgroundPluginDownloadStatus() && appmang.CheckWebServiceHealth())
                            {
                                if (ShowBackgroundActivityDialog(scanners[0]))
                                {
                                    // Accepting reruns the whole flow, so the scanner list and
                                    // plug-in state are read again. The nested call does all the
                                    // work and this call just returns.
                                    ModifyConnectedScanners();
                                    return;
                                }
                            }

                            // When the scanner's own plug-in is unavailable, only an available
                            // LatestPlugIn lets the flow go on. Without one, the no-plug-in
                            // message ends it.
                            if (scanners[0].LatestPlugIn.IsAvailable)
                            {
                                if (dom != null)
                                {
                                    if (dom.IsADFSupported)
                                    {
                                        // Starts at Equal. When a Bluetooth-paired scanner was set
                                        // aside, the first such scanner's firmware is compared
                                        // instead of the remaining scanner's.
                                        FirmwareCompareReturnCodes adfTempFlag = FirmwareCompareReturnCodes.Equal;
                                        if (bluetoothScanners.Count > 0)
                                        {
                                            adfTempFlag = ApplicationManager.GetManager().CompareFirmware(bluetoothScanners[0].Firmware, bluetoothScanners[0].LatestPlugIn.Firmware);// after update
                                        }
                                        else
                                        {
                                            adfTempFlag = ApplicationManager.GetManager().CompareFirmware(scanners[0].Firmware, scanners[0].LatestPlugIn.Firmware);// after update
                                        }
                                        // An ID of 0 is filled from the connected scanner before
                                        // IsAdfVersionMismatched reads dom.
                                        if (dom.ID == 0)
                                        {
                                            dom.ID = scanners[0].Id;
                                        }


                                        // The ADF dialog appears only when the ADF version is
                                        // mismatched and the compare returned CompatibleNewer or
                                        // CompatibleOlder. Equal or any other code skips ahead to
                                        // the MDF check.
                                        if (ApplicationManager.GetManager().IsAdfVersionMismatched(dom) &&
                                            (adfTempFlag == FirmwareCompareReturnCodes.CompatibleNewer || adfTempFlag == FirmwareCompareReturnCodes.CompatibleOlder))
                                        {
                                            // False from CheckExactPluginForAdf ends the flow with
                                            // the incompatibility dialog. True restarts the flow
                                            // from the beginning.
                                            if (!(bluetoothScanners.Count > 0 ? CheckExactPluginForAdf(bluetoothScanners[0]) : CheckExactPluginForAdf(scanners[0])))
                                            {
                                                // The dialog text is keyed by IncompatibleAdfInfo:
                                                // the plug-in name comes from dom, and the model and
                                                // firmware come from the remaining scanner, even
                                                // when the compare used a Bluetooth scanner.
                                                Dictionary<IncompatibleAdfInfo, string> messageDictionary = new Dictionary<IncompatibleAdfInfo, string>();
                                                messageDictionary.Add(IncompatibleAdfInfo.softwareName, dom.Plugin.FullNameEx);
                                                messageDictionary.Add(IncompatibleAdfInfo.Model, scanners[0].Model);
                                                messageDictionary.Add(IncompatibleAdfInfo.Firmware, scanners[0].Firmware);
                                                this.ShowAdfIncompatibilityDialogConnScanner(messageDictionary);
                                                return;
                                            }
                                            else
                                            {
                                                ModifyConnectedScanners();
                                                return;
                                            }

                                        }

                                    }

                                    // The MDF check compares the remaining scanner's firmware with
                                    // its latest plug-in. Only CompatibleOlder and CompatibleNewer
                                    // are acted on; any other code falls through to the generic
                                    // prompt below.
                                    if (IsMulticodeSupported(dom))
                                    {
                                        // check for MDF compatibility status
                                        FirmwareCompareReturnCodes mdfFlag = ApplicationManager.GetManager().CompareFirmware(scanners[0].Firmware, scanners[0].LatestPlugIn.Firmware); // after update

                                        // Older compatible firmware with multicode already
                                        // programmed ends the flow with an error. When nothing is
                                        // programmed, the flow falls through to the generic
                                        // prompt.
                                        if (mdfFlag == FirmwareCompareReturnCodes.CompatibleOlder)
                                        {
                                            if (IsMulticodeProgrammed(dom))
                                            {
                                                // error - unable to load configuration
                                                Dictionary<IncompatibleMDFInfo, string> messageDictionary = new Dictionary<IncompatibleMDFInfo, string>();
                                                messageDictionary.Add(IncompatibleMDFInfo.softwareName, dom.Plugin.FullNameEx);
                                                messageDictionary.Add(IncompatibleMDFInfo.model, scanners[0].Model);
                                                messageDictionary.Add(IncompatibleMDFInfo.newMDFFirmware, scanners[0].Firmware);

                                                this.ShowMulticodeIncompatibilityDialogConnScanner(messageDictionary);
                                                isScannerCloned = false;
                                                return;
                                            }
                                        }
                                        else if (mdfFlag == FirmwareCompareReturnCodes.CompatibleNewer)
                                        {
                                            // Newer compatible firmware asks for confirmation: the
                                            // MDF warning if multicode is programmed, otherwise
                                            // the plug-in download offer. Ok opens the tab; any
                                            // other answer ends with no tab.
                                            if (IsMulticodeProgrammed(dom))
                                            {
                                                // send download warning
                                                if (ShowCompatibleWarningMDF(scanners[0]) == MessageActionType.Ok)
                                                {
                                                    GetRSMScanner(scanners[0], bluetoothScanners);
                                                    isScannerCloned = true;
                                                    return;
                                                }
                                                else
                                                {
                                                    isScannerCloned = false;
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // ask if they want to download
                                                if (ShowCompatiblePluginAvailable(scanners[0]) == MessageActionType.Ok)
                                                {
                                                    GetRSMScanner(scanners[0], bluetoothScanners);
                                                    isScannerCloned = true;
                                                    return;
                                                }
                                                else
                                                {
                                                    isScannerCloned = false;
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Reached when dom is null or no ADF or MDF branch returned.
                                // Declining here returns with isScannerCloned unchanged.
                                if (ShowCompatiblePluginAvailable(scanners[0]) == MessageActionType.Ok)
                                {
                                    GetRSMScanner(scanners[0], bluetoothScanners);
                                    isScannerCloned = true;
                                    return;
                                }
                            }
                            else
                            {
                                // Neither the scanner's plug-in nor LatestPlugIn is available, so
                                // the cursor is cleared and the scanner is named in the message.
                                Mouse.OverrideCursor = Cursors.Arrow;
                                isScannerCloned = false;
                                this.ShowNoPlugInAvailable(scanners[0]);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Several scanners remain. Those with a ParentScannerID of 0 or less are
                        // counted as parents; a positive value marks a scanner that is not
                        // counted.
                        int parentScannerCount = 0;
                        for (int i = 0; i < scanners.Count; i++)
                        {
                            if (scanners[i].ParentScannerID <= 0)
                            {
                                parentScannerCount++;
                            }
                        }
                        // With two or more parents the picker is skipped: the new tab is closed
                        // through its own close event, and the USB scanner view lists the
                        // scanners. With one parent plus two scanners that have positive
                        // ParentScannerID values, the count is 1 and the picker below is used.
                        if (parentScannerCount > 1)
                        {
                            DSLTabOPen = true;
                            newConfigTabItem.CallTabCloseRequestedEvent(newConfigTabItem.TabGUID);
                            this.ViewUSBScanners("", FindScannerMode.SearchByAll);
                            return;
                        }

                        Mouse.OverrideCursor = Cursors.Arrow;


                        // The modal picker lists the remaining scanners. A null ReturnDataObject
                        // means nothing was chosen, and the method ends with no tab.
                        ConfigPopupDialog dialog = new ConfigPopupDialog();
                        dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        dialog.SetDialogDisplayType(LoadDialogType.MultiScanner, scanners);

                        // ShowDialog blocks until the picker closes, so ReturnDataObject is read
                        // only after the user's choice.
                        dialog.ShowDialog();

                        if (dialog.ReturnDataObject != null)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            RSMScanner scanner = dialog.ReturnDataObject as RSMScanner;
                            // The plugin is looked up for the scanner the user picked in the
                            // dialog. The later branches use that pick as well.
                            ScannerPlugIn plugin = app.GetSupportedPlugin(scanner);

                            // Follows the same order as the single-scanner case. The difference is
                            // that a supported plug-in whose status is NotInstalled ends the flow
                            // with the firmware-download error before the background and
                            // LatestPlugIn checks run.
                            if (plugin != null && plugin.IsAvailable)
                            {
                                GetRSMScanner(scanner, bluetoothScanners);
                                isScannerCloned = true;
                            }
                            else
                            {
                                if (plugin != null && plugin.Status == ScannerPluginStatuses.NotInstalled)
                                {
                                    Mouse.OverrideCursor = Cursors.Arrow;
                                    this.ShowFirmwareDownloadNoPairedScannerError();
                                    return;
                                }
                                else if (scanner != null && scanner.PlugIn != null && (scanner.PlugIn.Type == NGPluginTypes.Background) && ApplicationManager.GetManager().RSMControl.GetBackgroundPluginDownloadStatus() && ApplicationManager.GetManager().CheckWebServiceHealth())
                                {
                                    // Accepting restarts the flow. Declining goes straight to the
                                    // plug-in download offer, with no ADF or MDF checks.
                                    if (this.ShowBackgroundActivityDialog(scanner))
                                    {
                                        ModifyConnectedScanners();
                                        return;
                                    }
                                    else
                                    {
                                        if (ShowCompatiblePluginAvailable(scanner) == MessageActionType.Ok)
                                        {
                                            GetRSMScanner(scanner, bluetoothScanners);
                                            isScannerCloned = true;
                                            return;
                                        }
                                        else
                                        {
                                            isScannerCloned = false;
                                            return;
                                        }
                                    }
                                }
                                else if (scanner != null && scanner.LatestPlugIn.IsAvailable)
                                {
                                    ApplicationManager appMang = ApplicationManager.GetManager();
                                    Scanner dom = null;
                                    dom = appMang.GetScanner(scanner);

                                    if (dom != null)
                                    {
                                        if (dom.IsADFSupported)
                                        {
                                            // Unlike the single-scanner path, this compares only
                                            // the scanner picked in the dialog. Bluetooth
                                            // scanners are not considered here.
                                            FirmwareCompareReturnCodes adfTempFlag = ApplicationManager.GetManager().CompareFirmware(scanner.Firmware, scanner.LatestPlugIn.Firmware);// after update

                                            // Here the firmware compare is tested before the ID is
                                            // filled and before IsAdfVersionMismatched is asked,
                                            // so a compare of Equal never sets dom.ID.
                                            if (adfTempFlag == FirmwareCompareReturnCodes.CompatibleNewer || adfTempFlag == FirmwareCompareReturnCodes.CompatibleOlder)
                                            {

                                                if (dom.ID == 0)
                                                {
                                                    dom.ID = scanner.Id;

                                                }

                                                if (ApplicationManager.GetManager().IsAdfVersionMismatched(dom))
                                                {
                                                    // Same outcome as the single-scanner path: false
                                                    // shows ShowAdfIncompatibilityDialog, not the
                                                    // ConnScanner variant, and true restarts the flow.
                                                    if (!CheckExactPluginForAdf(scanner))
                                                    {
                                                        Dictionary<IncompatibleAdfInfo, string> messageDictionary = new Dictionary<IncompatibleAdfInfo, string>();
                                                        messageDictionary.Add(IncompatibleAdfInfo.softwareName, dom.Plugin.FullNameEx);
                                                        messageDictionary.Add(IncompatibleAdfInfo.Model, scanner.Model);
                                                        messageDictionary.Add(IncompatibleAdfInfo.Firmware, scanner.Firmware);
                                                        this.ShowAdfIncompatibilityDialog(messageDictionary);
                                                        return;

                                                    }
                                                    else
                                                    {
                                                        ModifyConnectedScanners();
                                                        return;
                                                    }

                                                }

                                            }



                                        }

                                        // Applies the single-scanner MDF rules to the picked
                                        // scanner. CompatibleOlder with programmed multicode ends
                                        // in an error; CompatibleNewer asks for confirmation.
                                        if (IsMulticodeSupported(dom))
                                        {
                                            // check for MDF compatibility status
                                            FirmwareCompareReturnCodes mdfFlag = ApplicationManager.GetManager().CompareFirmware(scanner.Firmware, scanner.LatestPlugIn.Firmware); // after update

                                            if (mdfFlag == FirmwareCompareReturnCodes.CompatibleOlder)
                                            {
                                                if (IsMulticodeProgrammed(dom))
                                                {
                                                    // error - unable to load configuration
                                                    Dictionary<IncompatibleMDFInfo, string> messageDictionary = new Dictionary<IncompatibleMDFInfo, string>();
                                                    messageDictionary.Add(IncompatibleMDFInfo.softwareName, dom.Plugin.FullNameEx);
                                                    messageDictionary.Add(IncompatibleMDFInfo.model, scanner.Model);
                                                    messageDictionary.Add(IncompatibleMDFInfo.newMDFFirmware, scanner.Firmware);
                                                    this.ShowMulticodeIncompatibilityDialogConnScanner(messageDictionary);
                                                    isScannerCloned = false;
                                                    return;
                                                }
                                            }
                                            else if (mdfFlag == FirmwareCompareReturnCodes.CompatibleNewer)
                                            {
                                                if (IsMulticodeProgrammed(dom))
                                                {
                                                    // send download warning
                                                    if (ShowCompatibleWarningMDF(scanner) == MessageActionType.Ok)
                                                    {
                                                        GetRSMScanner(scanner, bluetoothScanners);
                                                        isScannerCloned = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        isScannerCloned = false;
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    // ask if they want to download
                                                    if (ShowCompatiblePluginAvailable(scanner) == MessageActionType.Ok)
                                                    {
                                                        GetRSMScanner(scanner, bluetoothScanners);
                                                        isScannerCloned = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        isScannerCloned = false;
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Generic fallback: Ok opens the tab for the picked scanner.
                                    // Declining leaves isScannerCloned as it was.
                                    if (ShowCompatiblePluginAvailable(scanner) == MessageActionType.Ok)
                                    {
                                        GetRSMScanner(scanner, bluetoothScanners);
                                        isScannerCloned = true;
                                        return;
                                    }

                                }
                                else
                                {
                                    // No plug-in exists for the picked scanner, so the cursor is
                                    // cleared and the scanner is reported.
                                    Mouse.OverrideCursor = Cursors.Arrow;
                                    isScannerCloned = false;
                                    this.ShowNoPlugInAvailable(scanner);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    isScannerCloned = false;
                    this.ShowNoScannersFoundMessage(FindScannerMode.SearchByAll);
                    return;
                }
            }
            else
            {
                // A DSL tab is already open: DSLTabOPen is set, the new configuration tab is
                // closed through its close event, and the USB scanner view opens in SearchByAll
                // mode.
                this.DSLTabOPen = true;
                newConfigTabItem.CallTabCloseRequestedEvent(newConfigTabItem.TabGUID);
                this.ViewUSBScanners("", FindScannerMode.SearchByAll);
                return;
            }
        }

        /// <summary>
        /// Returns true only when the user answers Ok. Callers restart the connect flow on true.
        /// </summary>
        private bool ShowBackgroundActivityDialog(RSMScanner rsmScanner)
        {

            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(MessageDialogType.ScannerHasBackgroundPlugIn, rsmScanner);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
            if (dialog.ActionType == MessageActionType.Ok)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Shows the AdfDependence dialog for the given scanner and turns the user's answer into a
        /// bool.
        /// </summary>
        private bool CheckExactPluginForAdf(RSMScanner rsmScanner)
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(MessageDialogType.AdfDependence, rsmScanner);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
            // Every result other than "no plug-in found" (MessageClosedPositively), including closing
            // the dialog, counts as true. Callers treat true as a reason to restart the connect flow.
            if (dialog.ActionType == MessageActionType.MessageClosedPositively)
            {
                return false;
            }
            else
            {
                return true;
            }

        }


        /// <summary>
        /// Shows the compatible warning MDF.
        /// </summary>
        /// <param name="TempScanner">The temporary scanner.</param>
        /// <returns></returns>
        private MessageActionType ShowCompatibleWarningMDF(Scanner TempScanner)
        {
            MessageDialog dialog = new MessageDialog();


            // Builds the dialog data from the loaded scanner object alone. A NewerMDF plug-in
            // state maps to CompatibleOlder and every other state to CompatibleNewer, and the
            // model and current firmware are left null.
            IncompatiblePluginDialogData temp = new IncompatiblePluginDialogData(TempScanner.PluginState == PluginStates.NewerMDF ? FirmwareCompareReturnCodes.CompatibleOlder : FirmwareCompareReturnCodes.CompatibleNewer, null, TempScanner.Plugin.FullNameEx, null, TempScanner.Plugin.Firmware);

            dialog.SetMessageDialogType(MessageDialogType.CompatibleMDFWarning, temp);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();

            // Any answer other than Ok, including closing the dialog, becomes Cancel.
            if (dialog.ActionType != MessageActionType.Ok)
            {
                return MessageActionType.Cancel;
            }
            else
            {
                return MessageActionType.Ok;
            }
        }

        /// <summary>
        /// Overload for a connected scanner, and the one ModifyConnectedScanners calls. The compare
        /// code comes from CompareFirmware on the scanner's firmware against LatestPlugIn, and the
        /// model, firmware and plug-in name fill the dialog. Only Ok returns Ok.
        /// </summary>
        private MessageActionType ShowCompatibleWarningMDF(RSMScanner scanner)
        {
            MessageDialog dialog = new MessageDialog();

            IncompatiblePluginDialogData temp = new IncompatiblePluginDialogData(ApplicationManager.GetManager().CompareFirmware(scanner.Firmware, scanner.LatestPlugIn.Firmware), scanner.Model, scanner.LatestPlugIn.FullNameEx, scanner.Firmware, scanner.LatestPlugIn.Firmware);

            dialog.SetMessageDialogType(MessageDialogType.CompatibleMDFWarning, temp);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();

            if (dialog.ActionType == MessageActionType.Ok)
            {
                return MessageActionType.Ok;
            }
            else
            {
                return MessageActionType.Cancel;
            }
        }

        /// <summary>
        /// Shows the compatible plugin available.
        /// </summary>
        /// <returns></returns>
        private MessageActionType ShowCompatiblePluginAvailable(RSMScanner scanner)
        {
            MessageDialog dialog = new MessageDialog();
            // Same data as the RSMScanner MDF warning, but shown as the CompatiblePluginAvailable
            // dialog. Ok tells the caller to go ahead and open the tab.
            IncompatiblePluginDialogData temp = new IncompatiblePluginDialogData(ApplicationManager.GetManager().CompareFirmware(scanner.Firmware, scanner.LatestPlugIn.Firmware), scanner.Model, scanner.LatestPlugIn.FullNameEx, scanner.Firmware, scanner.LatestPlugIn.Firmware);

            dialog.SetMessageDialogType(MessageDialogType.CompatiblePluginAvailable, temp);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();

            if (dialog.ActionType == MessageActionType.Ok)
            {
                return MessageActionType.Ok;
            }
            // Every other answer, including closing the dialog, is Cancel.
            return MessageActionType.Cancel;
        }

        /// <summary>
        /// Shows the compatible plugin available.
        /// </summary>
        /// <returns></returns>
        private MessageActionType ShowCompatiblePluginAvailable(Scanner scanner)
        {
            MessageDialog dialog = new MessageDialog();

            // Scanner overload: the compare code comes from PluginState as in the Scanner MDF
            // warning, and the model and firmware are null.
            IncompatiblePluginDialogData temp = new IncompatiblePluginDialogData(scanner.PluginState == PluginStates.NewerMDF ? FirmwareCompareReturnCodes.CompatibleOlder : FirmwareCompareReturnCodes.CompatibleNewer, null, scanner.Plugin.FullNameEx, null, scanner.Plugin.Firmware);
            dialog.SetMessageDialogType(MessageDialogType.CompatiblePluginAvailable, temp);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();

            if (dialog.ActionType == MessageActionType.Ok)
            {
                return MessageActionType.Ok;
            }
            return MessageActionType.Cancel;
        }

        /// <summary>
        /// Gets the parameters SPCI.
        /// </summary>
        private void GetParametersSPCI()
        {
            // Opens the SPCI scanner picker. The result is used only when its runtime type name
            // ends with "SPCIScanner".
            ConfigPopupDialog dialog = new ConfigPopupDialog();
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.SetDialogDisplayType(LoadDialogType.SpciScanner, "");
            dialog.ShowDialog();

            if ((dialog.ReturnDataObject != null) && (dialog.ReturnDataObject.GetType().ToString().EndsWith("SPCIScanner")) == true)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Calls BuildNewConfigTab directly, bypassing the tab cap and the dispatcher call
                // in GetRSMScanner.
                this.BuildNewConfigTab(dialog.ReturnDataObject as SPCIScanner);
            }
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        public void LoadConfiguration()
        {
            // While a DSL tab is open, loading is refused with the CheckDSL message.
            if (ApplicationManager.GetManager().IsDSLTabOpen)
            {
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(MessageDialogType.CheckDSL, null);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
            else
            {
                // The chosen path is stored in config_filename. A cancelled picker stores null,
                // and nothing is loaded.
                config_filename = OpenConfigFileToProgram();

                if (config_filename != null)
                    this.LoadDOM(config_filename, false);
            }
        }

        /// <summary>
        /// Shows the configuration-load dialog for a parsed scanner object; a null object does
        /// nothing. When ValidateConfigurationName returns true, the ValidateConfigName prompt with
        /// the configuration name is shown first.
        /// </summary>
        private void ShowLoadConfiguration(string fileName, Scanner domObject)
        {
            if (domObject != null)
            {
                if (ApplicationManager.GetManager().ValidateConfigurationName(domObject) == true)
                {
                    MessageDialog dialog = new MessageDialog();
                    dialog.SetMessageDialogType(MessageDialogType.ValidateConfigName, domObject.ConfigName);
                    dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    dialog.ShowDialog();
                    // Cancel and Yes both abandon the load. Other answers continue to the
                    // configuration-load panel.
                    if (dialog.ActionType == MessageActionType.Cancel || dialog.ActionType == MessageActionType.Yes)
                    {
                        return;
                    }

                }

                // The FindScannerFlow carries the file path and scanner object into the load
                // dialog, with the default context and SearchByAll mode. The dialog is held in
                // DialogShowingConfigLoad only while it is open and is set to null afterwards.
                FindScannerFlow ns = new FindScannerFlow();
                DialogShowingConfigLoad = new ConfigPopupDialog();

                ns.Conntext = ScannerContext.Default;
                ns.Mode = FindScannerMode.SearchByAll;
                ns.ConfigurationFile = fileName;
                ns.ScannerObject = domObject;
                DialogShowingConfigLoad.SetDialogDisplayType(LoadDialogType.CONFIGURATION_LOAD, ns);
                DialogShowingConfigLoad.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                DialogShowingConfigLoad.ShowDialog();
                // A string result equal to "DSL" switches to the USB scanner view in SearchByDSL
                // mode. The type-name test matches System.String once upper-cased.
                if ((DialogShowingConfigLoad.ReturnDataObject != null) && (DialogShowingConfigLoad.ReturnDataObject.GetType().ToString().ToUpper().EndsWith("STRING")) && ((DialogShowingConfigLoad.ReturnDataObject as string).Equals("DSL")))
                {
                    this.ViewUSBScanners("", FindScannerMode.SearchByDSL);
                }
                // Checked separately from the return value: a RetryUsbCommunication action shows
                // the pairing barcode, so both actions can run after one dialog.
                if (DialogShowingConfigLoad.MsgAction == MessageActionType.RetryUsbCommunication)
                {
                    this.DisplayPairingBarcode(PairingBarcodeRequestingType.PairingBarcode);
                }
                DialogShowingConfigLoad = null;
            }
        }

        /// <summary>
        /// Print flow: uses the same file picker as LoadConfiguration, but LoadDOM in printing mode
        /// leads to the barcode preview. There is no DSL-tab check here.
        /// </summary>
        public void PrintBarcodes()
        {
            string filePath = this.OpenConfigFileToProgram();
            if (filePath != null)
            {
                LoadDOM(filePath, true);
            }
        }

        private string OpenConfigFileToProgram()
        {
            string[] fileNames = null; // Get file path 
            // The start location and file filter are read from the appconfig settings nodes. Only
            // the first returned path is used, and a null or empty result gives null.
            fileNames = NGCommonDialogs.OpenConfiguration(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"), false);
            if (fileNames != null && fileNames.Length > 0) // If there is file name
            {
                return fileNames[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the file into a Scanner with GetScanner and routes it by its state.
        /// isConfigPrintingtMode chooses between loading the configuration onto a scanner and
        /// previewing its barcodes.
        /// </summary>
        public void LoadDOM(string strConfigLocation, bool isConfigPrintingtMode)
        {
            Scanner objScanner = ApplicationManager.GetManager().GetScanner(strConfigLocation, true, true);

            if (objScanner == null)
            {
                // A null parse result is thrown as fatal, so the unpair task at the end never
                // starts.
                throw new ApplicationException("Critical Error");
            }
            else if ((ApplicationManager.GetManager().IsScannerNotSupportForBarcodePrint(objScanner.Family) == true) && isConfigPrintingtMode == true)
            {
                // In printing mode, a family that cannot print barcodes gets a message, and the
                // unpair task still runs afterwards.
                this.ShowMessageDialog(MessageDialogType.ScannerNotSupportBarcodePrint, null);
            }
            else
            {
                // Each error state shows its own dialog, except that InvalidXml and CorruptedXml
                // share the read-error dialog. Only states not listed reach default.
                switch (objScanner.State)
                {
                    case ScannerObjectStates.Invalid:
                        ShowInvalidConfiguratinError(strConfigLocation);
                        break;
                    case ScannerObjectStates.PluginNotFound:
                        ShowConfigurationPluginNotFoundError(strConfigLocation);
                        break;
                    case ScannerObjectStates.Obsolete:
                        ShowOutdatedConfigError();
                        break;
                    case ScannerObjectStates.InvalidXml:
                    case ScannerObjectStates.CorruptedXml:
                        ShowConfigurationReadError();
                        break;
                    case ScannerObjectStates.Fw6xx_OBSOLETE:
                        ShowMessageDialog(MessageDialogType.ProgramFile_Unsupported, null);
                        break;
                    default:
                        if (!isConfigPrintingtMode)
                        {
                            // The MDF restriction is checked first, then the ADF restriction.
                            // Either one returning true ends the method here, which also skips the
                            // unpair task below.
                            if (IsMDFLoadRestriction(objScanner, strConfigLocation))
                            {
                                return;
                            }

                            if (IsAdfLoadRestriction(objScanner, strConfigLocation))
                            {
                                return;
                            }

                            ShowLoadConfiguration(strConfigLocation, objScanner);
                        }
                        else
                        {
                            // Printing mode opens the barcode preview for the parsed scanner
                            // object without the MDF or ADF restriction checks.
                            var cpd = new ConfigPopupDialog { Owner = ApplicationManager.GetManager().MainWindowObject as Window };
                            cpd.SetReportDialogDisplayType(LoadDialogType.PreviewBarcodes,  objScanner);
                            cpd.ShowDialog();
                        }
                        break;
                }
            };


            // Runs after every path that leaves the switch normally. The task is started without
            // being awaited, so this method does not wait for the unpair or its one-second sleep.
            Task.Factory.StartNew(() => UnpairBTScanner(objScanner.Family));
        }

        /// <summary>
        /// Unpairs Bluetooth-disabled scanners whose model, with its last '-' suffix cut off,
        /// equals the family; for a model "AB12-XY" the compared part is "AB12". Any exception,
        /// including one from the list call, is swallowed.
        /// </summary>
        private void UnpairBTScanner(string family)
        {
            try
            {
                List<RSMScanner> scanners;

                ApplicationManager.GetManager().RSMControl.GetLocalScanners(out scanners);
                if (scanners != null && scanners.Count != 0)
                {
                    foreach (var scanner in scanners)
                    {
                        var model = scanner.Model;
                        // A model with no '-' makes LastIndexOf return -1, so Remove throws
                        // ArgumentOutOfRangeException. The empty catch absorbs it, and the
                        // scanners after it in the list are not checked.
                        if (model.Remove(model.LastIndexOf('-')).Equals(family) && scanner.BluetoothState == RSMScannerBluetoothStates.RSMScannerStateBTDisabled)
                        {
                            // Requests the UnPair state asynchronously, passing 500. The method
                            // then waits one second before asking RSMControl to unpair and reboot
                            // the scanner by its ID.
                            ApplicationManager.GetManager().SetRSMScannerStateAsync(
                                scanner,
                                RSMScannerStates.RSMScannerStateUnPair,
                                500);
                            // The sleep blocks the task's thread rather than the caller, and it
                            // separates the state request from the reboot call.
                            System.Threading.Thread.Sleep(1000);
                            ApplicationManager.GetManager().RSMControl.UnpairRebootBTScanner(scanner.Id);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
